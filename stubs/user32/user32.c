/*
 * Stand-in for the one call GalraBex makes into Windows' user32.dll: mouse_event, which
 * SbcEditor uses to let go of a dropped field label and press the button again over the page,
 * so the drag goes on with the new area. Here the button events are sent through X11's XTest.
 */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

#define MOUSEEVENTF_LEFTDOWN 0x0002
#define MOUSEEVENTF_LEFTUP 0x0004

void mouse_event(uint32_t flags, uint32_t dx, uint32_t dy, uint32_t data, uintptr_t extra)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return;
    if (flags & MOUSEEVENTF_LEFTUP)
        XTestFakeButtonEvent(display, 1, False, CurrentTime);
    if (flags & MOUSEEVENTF_LEFTDOWN)
        XTestFakeButtonEvent(display, 1, True, CurrentTime);
    XFlush(display);
    XCloseDisplay(display);
}

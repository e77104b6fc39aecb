using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GalraBex
{
    /// <summary>
    /// Keeps a window's bounds and state under a key of HKEY_CURRENT_USER, as
    /// "left;top;width;height;state".
    /// </summary>
    public static class WindowsPosition
    {
        public static void SavePosition(string regKey, string name, Form form)
        {
            // A minimised or maximised window keeps the bounds it had when normal.
            Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey))
            {
                key.SetValue(name, string.Format("{0};{1};{2};{3};{4}", r.Left, r.Top, r.Width, r.Height,
                    form.WindowState == FormWindowState.Maximized ? "max" : "normal"));
            }
        }

        /// <summary>
        /// Puts the window back where SavePosition left it, if that is still on a screen.
        /// </summary>
        public static void RestorePosition(string regKey, string name, Form form)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regKey))
            {
                string[] v = key == null ? new string[0] : key.GetValue(name, "").ToString().Split(';');
                int left, top, width, height;
                if (v.Length == 5 && int.TryParse(v[0], out left) && int.TryParse(v[1], out top) &&
                    int.TryParse(v[2], out width) && int.TryParse(v[3], out height))
                {
                    Rectangle r = new Rectangle(left, top, width, height);
                    if (Screen.FromRectangle(r).WorkingArea.IntersectsWith(r))
                    {
                        form.StartPosition = FormStartPosition.Manual;
                        form.Bounds = r;
                    }
                    if (v[4] == "max")
                    {
                        form.WindowState = FormWindowState.Maximized;
                    }
                }
            }
        }
    }
}

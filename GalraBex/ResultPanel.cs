/*
 * A panel that double-buffers its painting and repaints whenever it is resized.
 */
namespace GalraBex 
{
    using System.Windows.Forms;

    class ResultPanel : Panel 
    {
        public ResultPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}

/*
 * Bundles a page number, a RunnerArea and a rectangle into one record, with all three set by the
 * constructor.
 */
using System.Drawing;

namespace GalraBex
{
    public class Extender
    {
        public int Page = 0;
        public RunnerArea Ra = null;
        public RectangleF Rect = RectangleF.Empty;

        public Extender(int page, RunnerArea ra, RectangleF rect)
        {
            Page = page;
            Ra = ra;
            Rect = rect;
        }
    }
}

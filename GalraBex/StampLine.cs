/*
 * Holds one line of text with float width, height and offset fields. The constructor sets w1 to
 * the same width as w.
 */
using System.Data.Odbc;
using Vintasoft.Barcode;
using Vintasoft.Barcode.Common;
using Vintasoft.Barcode.Common.Drawing;
using System.Windows.Forms;

namespace GalraBex
{
    internal class StampLine
    {
        internal string text;
        internal float w;
        internal float w1;
        internal float h;
        internal float dy;

        internal StampLine(string text, float w, float h, float dy)
        {
            this.text = text;
            this.w1 = this.w = w;
            this.h = h;
        }
    }
}

using System;
using System.Drawing;
using Vintasoft.Imaging.Pdf;

namespace GalraBex
{
    /// <summary>
    /// Stamps text on a document that no VintaEngine holds, such as the trial stamp on written
    /// parts.
    /// </summary>
    public static class Stamp
    {
        public static void StampDocument(PdfDocument pdf, Int32 page, String text, String fontName, Single fontSize, RectangleF rect,
                                         Int32 horzAlignment, Int32 vertAlignment, Single rotation, Color foreColor,
                                         bool outline, bool bold, bool italic, bool underline, bool strikeout)
        {
            VintaEngine.StampDocument(pdf, page, text, fontName, fontSize, rect, horzAlignment, vertAlignment, rotation, foreColor, outline, bold, italic, underline, strikeout, "");
        }
    }
}

/*
 * Builds a PDF of blank A4 pages and draws generated barcode images onto chosen pages. Addbarcode
 * must run before Save for the barcode to appear in the file, and Dispose releases the document.
 */
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging;
using System.Drawing;
using System;
using System.Drawing.Imaging;
using Vintasoft.Barcode;
using Vintasoft.Imaging.Pdf.Tree;

namespace GalraBex
{
    public class TestFile : IDisposable
    {
        PdfDocument pdf = new PdfDocument();
        public TestFile (int pageCount)
        {
            for (int i = 0; i < pageCount; i++)
                pdf.Pages.Add(PaperSizeKind.A4);
        }
        public void Addbarcode (int page, RectangleF rect, string text, BarcodeType type)
        {
            // Pages are numbered from 1; an out-of-range page is ignored without error.
            if (pdf == null || page < 1 || page > pdf.Pages.Count)
                return;
            BarcodeWriter writer = new BarcodeWriter();
            writer.Settings.Barcode = type;
            writer.Settings.Value = text;
            PdfPage p = pdf.Pages[page - 1];
            // Converts millimetres to PDF points (72 per inch, 25.4 mm per inch), so an X of 25.4
            // gives 72. Y is measured from the page bottom using the rectangle's Bottom.
            rect = new RectangleF(rect.X * 72 / 25.4f,
                p.Size.Height - (rect.Bottom) * 72 / 25.4f,
                rect.Width * 72 / 25.4f,
                rect.Height * 72 / 25.4f);
            using (VintasoftBitmap bmp = writer.GetBarcodeAsVintasoftBitmap())
            using (Vintasoft.Imaging.Pdf.Drawing.PdfGraphics gr = p.GetGraphics())
            using (Vintasoft.Imaging.VintasoftImage image = new VintasoftImage(bmp, false))
            {
                gr.DrawImage(image, rect);
            }
        }
        public void Dispose() => pdf.Dispose();
        public void Save(string path) => pdf.Save(path);
    }
}

/*
 * Checks the content split of a profile in content mode from three sides. First, a whole PDF is
 * run through SBCProcessor and each output document is read back for its barcodes. Second,
 * FindBlocks is called directly on a drawn bitmap to check how rows are grouped into blocks.
 * Third, IsKey is checked against the split key pattern. The Read helper is shared by the first
 * test only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GalraBex;
using SplitContent;
using Vintasoft.Barcode;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// The content split of a profile in content mode.
    /// </summary>
    public class ContentSplitTests
    {
        /// <summary>
        /// Opens the PDF with VintaEngine and reads barcodes of the one given type from the region
        /// 0,0 to 420,600 of every page. It joins the page texts with spaces and trims the result,
        /// so a one-page file with one barcode gives just that barcode's text.
        /// </summary>
        static string Read(string pdf, BarcodeType type)
        {
            VintaEngine engine = new VintaEngine();
            engine.Open(pdf, false, 30, 5);
            List<string> found = new List<string>();
            for (int i = 0; i < engine.PageCount; i++)
            {
                found.Add(engine.GetText(i, new RectangleF(0, 0, 420, 600), new[] { type }, 300, "f", false, 25, false).GetText());
            }
            engine.Close();
            return string.Join(" ", found).Trim();
        }

        [Fact]
        public void SplitsADocumentAtItsKeyBarcodes()
        {
            string pdf = Temp.Pdf(1, tf =>
            {
                tf.Addbarcode(1, new RectangleF(20, 20, 40, 40), "KEY-A", BarcodeType.QR);
                tf.Addbarcode(1, new RectangleF(20, 80, 90, 25), "BODY-1", BarcodeType.Code128);
                tf.Addbarcode(1, new RectangleF(20, 140, 40, 40), "KEY-B", BarcodeType.QR);
                tf.Addbarcode(1, new RectangleF(20, 200, 90, 25), "BODY-2", BarcodeType.Code128);
            });
            string output = Temp.Folder();
            SBCProcessor processor = new SBCProcessor();
            processor.ContentSplit = true;
            ContentSplit cs = processor.GetContentSplit();
            cs.OutputFolder = output;
            // Given this pattern, the names expected below are the input's file name, a hyphen and
            // the key barcode's text.
            cs.OutputDocname = "%FILENAME%-%BARCODE%";
            cs.Barcodes.Add(BarcodeType.QR);
            // Only QR codes are split barcodes here, and KEY-? matches both of them, so each QR
            // code starts a document. The Code128 bodies are only read back to see which document
            // they went to.
            cs.SplitKey = "KEY-?";
            cs.PageSize = ContentSplit.pSize.A4;

            ProcessingResults r = processor.ProcessFile(pdf);

            Assert.True(r.Success, r.Error);
            string a = Path.Combine(output, "in-KEY-A.pdf");
            string b = Path.Combine(output, "in-KEY-B.pdf");
            // Each split is reported as the output path and the key text joined by a bar, in the
            // order of the keys on the page.
            Assert.Equal(new[] { a + "|KEY-A", b + "|KEY-B" }, r.Splits);
            Assert.Equal("BODY-1", Read(a, BarcodeType.Code128));
            Assert.Equal("BODY-2", Read(b, BarcodeType.Code128));
            Assert.Equal("KEY-A", Read(a, BarcodeType.QR));
            // The second output must also carry the text DEMO VERSION in its first page's text
            // region.
            VintaEngine engine = new VintaEngine();
            engine.Open(b, false, 30, 5);
            Assert.Contains("DEMO VERSION", engine.Document.Pages[0].TextRegion.TextContent);
            engine.Close();
        }

        static Bitmap Page(params int[] darkRows)
        {
            Bitmap bmp = new Bitmap(100, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            foreach (int y in darkRows)
            {
                for (int x = 0; x < 100; x++)
                {
                    bmp.SetPixel(x, y, Color.Black);
                }
            }
            return bmp;
        }

        [Fact]
        public void CutsBlocksAtBlankRowsInsideTheBands()
        {
            ContentSplit cs = new ContentSplit { PageHeader = 25.4f, PageFooter = 25.4f, BorderNoisePerc = 5 };
            // At 20 dpi the bands are 20 rows: rows 0-19 and 180-199 are left out.
            Bitmap bmp = Page(5, 30, 31, 32, 50, 51, 190);
            // A row with 3 dark pixels of 100 is noise under 5 %; the same under a line stays
            // with it, as the tail of a "g" does.
            foreach (int y in new[] { 52, 70 })
            {
                bmp.SetPixel(0, y, Color.Black);
                bmp.SetPixel(1, y, Color.Black);
                bmp.SetPixel(2, y, Color.Black);
            }
            // Tracing the rows: 30 to 32 give [30, 33], and 50, 51 and the noisy 52 give [50, 53],
            // so each end is one past the last row. Row 70 is noise with no line above it and is
            // dropped, and rows 5 and 190 lie in the bands.
            List<int[]> blocks = cs.FindBlocks(bmp, 20);
            Assert.Equal(new[] { new[] { 30, 33 }, new[] { 50, 53 } }, blocks);

            // At 2 %, the 3 % row at 70 is no longer noise and becomes a third block.
            cs.BorderNoisePerc = 2;
            Assert.Equal(3, cs.FindBlocks(bmp, 20).Count);
        }

        [Fact]
        public void StartsADocumentOnlyForBarcodesMatchingTheKey()
        {
            ContentSplit cs = new ContentSplit { SplitKey = "INV-#[#,2]" };
            // The key is matched from the first character, so XINV-123 fails, and INV-12 is one
            // character short of a match. An empty key lets any barcode start a document.
            Assert.True(cs.IsKey("INV-123"));
            Assert.False(cs.IsKey("INV-12"));
            Assert.False(cs.IsKey("XINV-123"));
            cs.SplitKey = "";
            Assert.True(cs.IsKey("anything"));
        }
    }
}

/*
 * Checks VintaEngine against PDFs generated on the fly. Each test builds a temporary PDF with
 * Temp.Pdf, whose callback places barcodes on TestFile pages given as 1-based numbers, and then
 * opens that PDF in the engine. GetText takes 0-based page indices and rectangles in millimetres
 * on a 210 by 297 page. IsWhitePage, GetCoverage, ExtractPages and StampDocument take 1-based page
 * numbers. One engine instance is opened, closed and reopened so that a test can inspect the file
 * it saved or extracted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using GalraBex;
using Vintasoft.Barcode;
using Vintasoft.Imaging;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// VintaEngine over PDFs made with the project's TestFile.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Page 1 holds a Code128 symbol and page 2 a QR symbol, so an area read must return only
        /// the symbol lying inside its rectangle.
        /// </summary>
        [Fact]
        public void ReadsTheBarcodeInsideAFieldArea()
        {
            string pdf = Temp.Pdf(2, tf =>
            {
                tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128);
                tf.Addbarcode(2, new RectangleF(120, 200, 40, 40), "PAGE2-QR", BarcodeType.QR);
            });
            VintaEngine engine = new VintaEngine();
            Assert.NotNull(engine.Open(pdf, false, 30, 5));
            Assert.Equal(2, engine.PageCount);
            PageSize[] sizes = engine.GetPageSizes();
            // For doubles, the third argument of Assert.Equal is decimal precision, so 0 compares
            // the page size rounded to whole millimetres.
            Assert.Equal(210, sizes[0].Size.Width, 0);
            Assert.Equal(297, sizes[0].Size.Height, 0);

            BarcodeType[] types = { BarcodeType.Code128, BarcodeType.QR };
            // The area from 10 to 120 by 10 to 60 contains the barcode at 20 to 100 by 20 to 45.
            // The arguments after the type list are the same in every call.
            BarcodeResults inArea = engine.GetText(0, new RectangleF(10, 10, 110, 50), types, 300, "f", false, 25, false);
            Assert.Equal("INV-0042", inArea.GetText());
            // Shifted to y 100 to 150, the area misses the barcode, and the test expects an empty
            // string, not null.
            BarcodeResults outside = engine.GetText(0, new RectangleF(10, 100, 110, 50), types, 300, "f", false, 25, false);
            Assert.Equal("", outside.GetText());
            // Index 1 is the second page, where the QR at 120 to 160 by 200 to 240 lies inside 100
            // to 190 by 180 to 270.
            Assert.Equal("PAGE2-QR", engine.GetText(1, new RectangleF(100, 180, 90, 90), types, 300, "f", false, 25, false).GetText());
            engine.Close();
        }
        [Fact]
        public void TellsABlankPageFromAPrintedOne()
        {
            string pdf = Temp.Pdf(2, tf => tf.Addbarcode(1, new RectangleF(20, 20, 120, 60), "PRINTED", BarcodeType.QR));
            VintaEngine engine = new VintaEngine();
            engine.Open(pdf, false, 30, 5);
            // Unlike GetText, this takes 1-based numbers: page 1 carries the QR and page 2 is
            // empty.
            Assert.False(engine.IsWhitePage(1, 1, false));
            Assert.True(engine.IsWhitePage(2, 1, false));
            Assert.True(engine.GetCoverage(1, 1).coverage > 1);
            Assert.True(engine.GetCoverage(2, 1).detected);
            engine.Close();
        }

        [Fact]
        public void ExtractsPagesToANewFileWithTheTrialStamp()
        {
            string pdf = Temp.Pdf(3, tf => tf.Addbarcode(2, new RectangleF(20, 20, 80, 25), "SECOND", BarcodeType.Code128));
            VintaEngine engine = new VintaEngine();
            engine.Open(pdf, false, 30, 5);
            string part = Path.Combine(Temp.Folder(), "part.pdf");
            // Pages 2 and 3 become indices 0 and 1 of the new file, which is why SECOND is read at
            // index 0 below.
            engine.ExtractPages(new[] { 2, 3 }, part, false);
            engine.Close();

            engine.Open(part, false, 30, 5);
            Assert.Equal(2, engine.PageCount);
            Assert.Equal("SECOND", engine.GetText(0, new RectangleF(10, 10, 110, 50), new[] { BarcodeType.Code128 }, 300, "f", false, 25, false).GetText());
            // Only the first page of a part carries the trial stamp.
            Assert.Contains("DEMO VERSION", engine.Document.Pages[0].TextRegion.TextContent);
            Assert.DoesNotContain("DEMO", engine.Document.Pages[1].TextRegion.TextContent);
            engine.Close();
        }

        [Fact]
        public void StampsTextAndABarcodeThatReadBack()
        {
            string pdf = Temp.Pdf(1, tf => { });
            VintaEngine engine = new VintaEngine();
            engine.Open(pdf, false, 30, 5);
            // The last argument names a symbology, and an empty string stamps plain text, which is
            // read back from the text layer after saving.
            engine.StampDocument(1, "Stamped 42", "Arial", 14, new RectangleF(20, 100, 120, 20), 0, 0, 30, Color.Black, false, true, false, true, false, "");
            engine.StampDocument(1, "BC-123", "Arial", 0, new RectangleF(20, 200, 100, 20), 1, 1, 0, Color.Black, false, false, false, false, false, "Code128");
            // A 2D symbol that is not square sits in the middle of a tall box.
            engine.StampDocument(1, "PDF-417", "Arial", 0, new RectangleF(110, 20, 90, 160), 1, 1, 0, Color.Black, false, false, false, false, false, "PDF417");
            string stamped = Path.Combine(Temp.Folder(), "stamped.pdf");
            // The engine is closed and reopened on the saved file, so the checks below see what
            // was written rather than what is in memory.
            Assert.True(engine.Save(stamped, 30, 5));
            engine.Close();

            engine.Open(stamped, false, 30, 5);
            Assert.Contains("Stamped 42", engine.Document.Pages[0].TextRegion.TextContent);
            Assert.Equal("BC-123", engine.GetText(0, new RectangleF(10, 190, 120, 40), new[] { BarcodeType.Code128 }, 300, "f", false, 25, false).GetText());
            using (VintasoftImage page = engine.Document.Pages[0].Render())
            {
                // The printed rows of the box's column, in millimetres from the top.
                List<float> rows = new List<float>();
                for (int y = 0; y < page.Height; y++)
                {
                    // X runs from 150 to 195 mm, past the text box (20 to 140) and the Code128 box
                    // (20 to 120), so only the PDF417 symbol can darken these pixels. The
                    // multiplication comes before the division to keep precision: a page 2480
                    // pixels wide starts at 2480*150/210 = 1771.
                    for (int x = page.Width * 150 / 210; x < page.Width * 195 / 210; x++)
                    {
                        // After the first dark pixel the loop breaks, so each pixel row is added
                        // at most once.
                        if (page.Bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            // This converts the pixel row to millimetres: row 1754 of a 3508-pixel
                            // page gives 148.5.
                            rows.Add(y * 297f / page.Height);
                            break;
                        }
                    }
                }
                // The midpoint of the first and last printed rows must round to 100 mm, the
                // vertical centre of the box from 20 to 180.
                Assert.Equal(100, (rows.First() + rows.Last()) / 2, 0);
            }
            Assert.False(engine.IsWhitePage(1, 0.01f, false));
            engine.Close();
        }
    }

    static class Temp
    {
        /// <summary>
        /// Every folder made by the tests sits under this one root in the system temp folder, so a
        /// single recursive delete removes them all.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "GalraBexTests");

        /// <summary>
        /// Runs once, before Temp is first used, so the shared folder exists and the cleanup is
        /// registered before any PDF is made.
        /// </summary>
        static Temp()
        {
            // The program makes its shared folder when it starts; on a new machine so do the tests.
            SbcTemplate.GetTemplates();
            // Templates and profiles live in the program's shared folder: the tests' own go
            // when the tests end.
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                // Only files whose names start with test- are deleted, which leaves the program's
                // own templates and profiles alone.
                foreach (string f in Directory.GetFiles(SbcTemplate.GetFolder(), "test-*"))
                {
                    File.Delete(f);
                }
                Directory.Delete(Root, true);
            };
        }

        public static string Folder()
        {
            // A new GUID in N format gives each caller its own folder, so tests never overwrite
            // each other's files.
            string dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Pdf(int pages, Action<TestFile> fill)
        {
            string path = Path.Combine(Folder(), "in.pdf");
            // The callback fills the TestFile before Save, and the using block disposes it once
            // the file is written.
            using (TestFile tf = new TestFile(pages))
            {
                fill(tf);
                tf.Save(path);
            }
            return path;
        }
    }
}

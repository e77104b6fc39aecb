using System;
using System.Drawing;
using System.IO;
using GalraBex;
using Vintasoft.Barcode;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// VintaEngine over PDFs made with the project's TestFile.
    /// </summary>
    public class EngineTests
    {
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
            Assert.Equal(210, sizes[0].Size.Width, 0);
            Assert.Equal(297, sizes[0].Size.Height, 0);

            BarcodeType[] types = { BarcodeType.Code128, BarcodeType.QR };
            BarcodeResults inArea = engine.GetText(0, new RectangleF(10, 10, 110, 50), types, 300, "f", false, 25, false);
            Assert.Equal("INV-0042", inArea.GetText());
            BarcodeResults outside = engine.GetText(0, new RectangleF(10, 100, 110, 50), types, 300, "f", false, 25, false);
            Assert.Equal("", outside.GetText());
            Assert.Equal("PAGE2-QR", engine.GetText(1, new RectangleF(100, 180, 90, 90), types, 300, "f", false, 25, false).GetText());
            engine.Close();
        }
    }

    static class Temp
    {
        public static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "GalraBexTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Pdf(int pages, Action<TestFile> fill)
        {
            string path = Path.Combine(Folder(), "in.pdf");
            using (TestFile tf = new TestFile(pages))
            {
                fill(tf);
                tf.Save(path);
            }
            return path;
        }
    }
}

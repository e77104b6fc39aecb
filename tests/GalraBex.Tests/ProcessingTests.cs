using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GalraBex;
using Vintasoft.Barcode;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// Batch processing through SBCProcessor, as the profiles panel runs it.
    /// </summary>
    public class ProcessingTests
    {
        internal static SbcTemplate Template(string output, params string[] fields)
        {
            SbcTemplate t = new SbcTemplate();
            t.Name = "test-" + Guid.NewGuid().ToString("N");
            SbcLayout l = new SbcLayout("L1");
            t.Layouts.Add(l);
            float y = 0.5f;
            foreach (string name in fields)
            {
                t.AddField(t.CreateField(name));
                SbcFieldLayout fl = l.GetArea(name);
                fl.Page = 1;
                fl.Rect = new RectangleF(0.5f, y, 4.5f, 1.5f);
                t.BarcodeData.Barcodes[name] = new List<BarcodeType> { BarcodeType.Code128 };
                y += 2;
            }
            t.OutputFolder = output;
            t.FileName = "%AREA-" + fields[0] + "%";
            return t;
        }

        [Fact]
        public void ProcessesAPdfWithTheProfileTemplate()
        {
            string output = Temp.Folder();
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128));
            SbcTemplate t = Template(output, "Invoice");
            t.Save(null, false);

            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            ProcessingResults r = processor.ProcessFile(pdf);

            Assert.True(r.Success, r.Error);
            string written = Path.Combine(output, "INV-0042.pdf");
            Assert.Equal(new[] { written }, r.Splits);
            VintaEngine engine = new VintaEngine();
            engine.Open(written, false, 30, 5);
            Assert.Contains("DEMO VERSION", engine.Document.Pages[0].TextRegion.TextContent);
            engine.Close();
        }
    }
}

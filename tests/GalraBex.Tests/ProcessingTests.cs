/*
 * Tests that batch-process generated PDFs through SBCProcessor, exercising template conditions,
 * output naming, damaged input, appending to existing outputs and trial masking. Each test builds
 * a template with the Template helper, adjusts it, saves it, and registers its name with layout
 * "L1" on a processor. ProcessFile is then run, and the results, the output folder's PDFs or the
 * written XML are checked. Every test saves the template before processing, because the processor
 * is handed only the template's name and layout. Fresh temp folders and GUID-based template names
 * keep the tests from seeing each other's files.
 */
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
        /// <summary>Without a licence every 14th value is replaced by this.</summary>
        internal const string Demo = "DEMO VERSION";

        /// <summary>
        /// Builds a template with one Code128 area per field name on page 1 of layout "L1", stacked
        /// down the page. The output file is named after the first field's read text, so an empty
        /// field list makes fields[0] throw.
        /// </summary>
        internal static SbcTemplate Template(string output, params string[] fields)
        {
            SbcTemplate t = new SbcTemplate();
            // The GUID suffix keeps saved templates from different tests or runs from overwriting
            // each other.
            t.Name = "test-" + Guid.NewGuid().ToString("N");
            SbcLayout l = new SbcLayout("L1");
            t.Layouts.Add(l);
            // Areas are 1.5 tall and y steps by 2, leaving a 0.5 gap: the first field spans
            // 0.5–2.0 and the second 2.5–4.0.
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
            // The barcode at 20–45 mm down and 20–100 mm across falls inside the Invoice area of
            // 0.5–2.0 by 0.5–5.0 inches, which is 12.7–50.8 mm by 12.7–127 mm.
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128));
            SbcTemplate t = Template(output, "Invoice");
            t.Save(null, false);

            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            ProcessingResults r = processor.ProcessFile(pdf);

            Assert.True(r.Success, r.Error);
            // "%AREA-Invoice%" is filled with the read text "INV-0042", giving INV-0042.pdf in the
            // output folder.
            string written = Path.Combine(output, "INV-0042.pdf");
            Assert.Equal(new[] { written }, r.Splits);
            VintaEngine engine = new VintaEngine();
            engine.Open(written, false, 30, 5);
            // Without a licence, the written page is expected to carry the trial marker in its
            // text.
            Assert.Contains("DEMO VERSION", engine.Document.Pages[0].TextRegion.TextContent);
            engine.Close();
        }

        static string[] Outputs(string folder)
        {
            return Directory.GetFiles(folder, "*.pdf");
        }

        static int PageCount(string pdf)
        {
            VintaEngine engine = new VintaEngine();
            engine.Open(pdf, false, 30, 5);
            int n = engine.PageCount;
            engine.Close();
            return n;
        }

        /// <summary>
        /// Builds a single condition of the given type, text, page range and area, with every other
        /// argument fixed.
        /// </summary>
        static SbcCondition Cond(string type, string text, string pages, string area)
        {
            return new SbcCondition(false, type, "Condition", text, pages, area, false, "", false, 2);
        }

        [Fact]
        public void MatchesPageTextOverARangeAndRemovesPagesByTheirOwnConditions()
        {
            SbcTemplate t = Template(Temp.Folder(), "Invoice");
            // Registering a barcode type under "<PAGE>" lets a condition test barcodes read
            // anywhere on a page rather than inside one area.
            t.BarcodeData.Barcodes["<PAGE>"] = new List<BarcodeType> { BarcodeType.Code128 };
            string pdf = Temp.Pdf(3, tf =>
            {
                tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-1", BarcodeType.Code128);
                tf.Addbarcode(2, new RectangleF(20, 20, 80, 25), "SECOND", BarcodeType.Code128);
                tf.Addbarcode(3, new RectangleF(20, 20, 80, 25), "DROP", BarcodeType.Code128);
            });
            SbcCondition or = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
            // A removal condition on an area the template does not have never matches.
            or.AddCondition(Cond("R", "X", "1-$", "Nope"));
            or.AddCondition(Cond("R", "DROP", "1-$", "Invoice"));
            // Each condition maps to the page count expected in the single output. The first keeps
            // all 3 pages. The OR removes page 3 through its Invoice branch, leaving 2, and the
            // lone R condition does the same.
            Dictionary<SbcCondition, int> pages = new Dictionary<SbcCondition, int>
            {
                // The text is on the second page of the range.
                { Cond("D", "SECOND", "1-2", "<PAGE>"), 3 },
                { or, 2 },
                // A template's only condition, typed R alone, removes the pages it matches.
                { Cond("R", "DROP", "1-$", "Invoice"), 2 },
            };
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            foreach (KeyValuePair<SbcCondition, int> c in pages)
            {
                // Clearing first stops earlier cases' conditions from piling up on the reused
                // template.
                t.Condition.Clear();
                t.Condition.AddCondition(c.Key);
                // A new folder per case lets Assert.Single see only this run's output.
                string output = t.OutputFolder = Temp.Folder();
                // The template is saved again because the processor reads the saved copy, not this
                // object.
                t.Save(null, false);

                ProcessingResults r = processor.ProcessFile(pdf);

                // Prefixing the condition text identifies which case failed.
                Assert.True(r.Success, c.Key.Text + r.Error);
                Assert.Equal(c.Value, PageCount(Assert.Single(Outputs(output))));
            }
        }

        [Fact]
        public void NamesFilesByTheBarcodeBoxAndSkipsAreasALayoutLacks()
        {
            string output = Temp.Folder();
            SbcTemplate t = Template(output, "Invoice", "Total");
            // "Total" stays a field of the template but has no area in L1, and processing must
            // still succeed.
            t.Layouts[0].DeleteArea("Total");
            t.FileName = "%AREA-Invoice%_%AREA-Invoice-bc_left%";
            t.BarcodeData.Barcodes["Invoice"] = new List<BarcodeType> { BarcodeType.QR };
            t.Save(null, false);
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(40, 10, 30, 30), "INV-7", BarcodeType.QR));
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));

            ProcessingResults r = processor.ProcessFile(pdf);

            Assert.True(r.Success, r.Error);
            string name = Path.GetFileNameWithoutExtension(Assert.Single(Outputs(output)));
            Assert.StartsWith("INV-7_", name);
            // The box of the barcode starts where the barcode does, not at the page's corner.
            Assert.True(float.Parse(name.Substring(6), System.Globalization.CultureInfo.InvariantCulture) > 50, name);
        }

        [Fact]
        public void ReportsAnInputThatCannotBeOpened()
        {
            SbcTemplate t = Template(Temp.Folder(), "Invoice");
            t.Save(null, false);
            string pdf = Path.Combine(Temp.Folder(), "damaged.pdf");
            // The file starts like a PDF but holds no document, so opening it fails.
            File.WriteAllText(pdf, "%PDF-1.4 not a document");
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));

            ProcessingResults r = processor.ProcessFile(pdf);

            Assert.False(r.Success);
            Assert.Equal("File exists but cannot be read", r.Error);
        }

        [Fact]
        public void AppendsToAnExistingOutputFile()
        {
            string output = Temp.Folder();
            SbcTemplate t = Template(output, "Invoice");
            // 2: a document whose name exists is added to the end of that file.
            t.Existing = 2;
            t.Save(null, false);
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            foreach (int pages in new[] { 1, 2 })
            {
                string pdf = Temp.Pdf(pages, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128));
                Assert.True(processor.ProcessFile(pdf).Success);
            }

            VintaEngine engine = new VintaEngine();
            engine.Open(Path.Combine(output, "INV-0042.pdf"), false, 30, 5);
            Assert.Equal(3, engine.PageCount);
            engine.Close();
        }

        [Fact]
        public void ReplacesEveryFourteenthValueInTrial()
        {
            string output = Temp.Folder();
            string[] names = new string[14];
            for (int i = 0; i < 14; i++)
            {
                names[i] = "F" + i;
            }
            SbcTemplate t = Template(output, names);
            string pdf = Temp.Pdf(1, tf =>
            {
                for (int i = 0; i < 14; i++)
                {
                    // Area rectangles are in inches, so millimetre positions are divided by 25.4.
                    // Area i spans 8+20i to 24+20i mm and barcode i spans 9+20i to 23+20i mm,
                    // leaving a 1 mm margin on each side.
                    t.Layouts[0].GetArea(names[i]).Rect = new RectangleF(0.3f, (8 + 20 * i) / 25.4f, 4.5f, 16 / 25.4f);
                    tf.Addbarcode(1, new RectangleF(10, 9 + 20 * i, 90, 14), "V" + i, BarcodeType.Code128);
                }
            });
            // A fixed name lets the test find trial.xml written beside the output.
            t.FileName = "trial";
            t.Save(null, false);
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));

            Assert.True(processor.ProcessFile(pdf).Success);

            string xml = File.ReadAllText(Path.Combine(output, "trial.xml"));
            // Splitting on a marker yields one more piece than there are occurrences. Exactly one
            // value is expected to be masked and the other 13 read as "V…". "DEMO VERSION" does
            // not start with V, so it is not counted twice.
            Assert.Equal(1, xml.Split(new[] { "read=\"" + Demo + "\"" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(13, xml.Split(new[] { "read=\"V" }, StringSplitOptions.None).Length - 1);
        }
    }
}

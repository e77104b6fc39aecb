/*
 * Runs SBCProcessor end to end on generated PDFs to check the xlsx and CSV indexes, lookup
 * replacement and template storage. Each template comes from ProcessingTests.Template with an
 * output folder and a field name, gets its options set, and is saved before processing, because
 * the processor is given only the template name and "L1". Aspose.Cells reads the xlsx index back,
 * and NPOI writes lookup tables in both xls and xlsx. The archive tests build ZipStorer packages,
 * import them, then load the template by name to check that fields and layout data survived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Aspose.Cells;
using GalraBex;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Vintasoft.Barcode;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// The spreadsheet index, lookup tables and template archives.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// Each call uses a new processor, so two calls on one template act as separate runs that
        /// share only the output folder.
        /// </summary>
        static ProcessingResults Process(SbcTemplate t, string value)
        {
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), value, BarcodeType.Code128));
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            return processor.ProcessFile(pdf);
        }

        [Fact]
        public void WritesTheXlsxIndexAndAppendsToIt()
        {
            string output = Temp.Folder();
            SbcTemplate t = ProcessingTests.Template(output, "Invoice");
            t.XlsxOutput = true;
            t.XlsxHeader = true;
            t.Single = true;
            t.SheetName = "Index";
            t.IdxSyntax = "%AREA-Invoice%;%OUTFILENAME%";
            t.Save(null, false);

            Assert.True(Process(t, "A-1").Success);
            Assert.True(Process(t, "B-2").Success);

            string[] xlsx = Directory.GetFiles(output, "*.xlsx");
            // With Single set, both runs must land in one xlsx file, so the second run appended to
            // the workbook rather than creating another.
            Assert.Single(xlsx);
            Workbook wb = new Workbook(xlsx[0]);
            Worksheet ws = wb.Worksheets[0];
            Assert.Equal("Index", ws.Name);
            // MaxDataRow is a 0-based index, so 2 means three rows: the header plus one row per
            // processed file.
            Assert.Equal(2, ws.Cells.MaxDataRow);
            Assert.Equal("Invoice", ws.Cells[0, 0].Value);
            // Column 1 holds %OUTFILENAME%, which may be either the name built from the value or
            // ProcessingTests.Demo.
            Assert.Contains(ws.Cells[1, 1].Value, new[] { "A-1.pdf", ProcessingTests.Demo });
            Assert.Contains(ws.Cells[2, 1].Value, new[] { "B-2.pdf", ProcessingTests.Demo });
        }

        [Fact]
        public void WritesTheCsvHeaderAgainWhenTheSamePdfIsProcessedAgain()
        {
            string output = Temp.Folder();
            SbcTemplate t = ProcessingTests.Template(output, "Invoice");
            t.CsvOutput = true;
            t.CsvHeader = true;
            t.Single = false;
            t.IdxSyntax = "%AREA-Invoice%";
            t.Save(null, false);
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "C-1", BarcodeType.Code128));
            SBCProcessor processor = new SBCProcessor();
            processor.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));

            // The same PDF is processed twice by one processor, and the header must still open
            // every CSV after the second run.
            foreach (int run in new[] { 1, 2 })
            {
                Assert.True(processor.ProcessFile(pdf).Success);
                string[] written = Directory.GetFiles(output, "*." + t.CsvExt);
                Assert.NotEmpty(written);
                foreach (string csv in written)
                {
                    // With ";" as the delimiter, for example, each file must begin ";Invoice;"
                    // followed by CRLF.
                    Assert.StartsWith(t.IdxDelim + "Invoice" + t.IdxDelim + "\r\n", File.ReadAllText(csv));
                }
            }
        }

        /// <summary>
        /// The sheet named Lookup gets a Code/Customer header row and one data row. IWorkbook lets
        /// the same code write both HSSF and XSSF files, and FileMode.Create overwrites any
        /// existing file.
        /// </summary>
        static void WriteLookup(IWorkbook book, string path)
        {
            ISheet sheet = book.CreateSheet("Lookup");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("Code");
            header.CreateCell(1).SetCellValue("Customer");
            IRow row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("K-7");
            row.CreateCell(1).SetCellValue("Customer Seven");
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                book.Write(fs);
            }
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void ReplacesAValueFromALookupTable(string extension)
        {
            string output = Temp.Folder();
            string lookup = Path.Combine(output, "lookup" + extension);
            // HSSFWorkbook writes the binary .xls format and XSSFWorkbook writes .xlsx.
            WriteLookup(extension == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook(), lookup);
            SbcTemplate t = ProcessingTests.Template(output, "Customer");
            SbcField f = t.GetFields(true, false)[0];
            f.LookupDefined = true;
            f.LookupFile = lookup;
            // The lookup keys are lower case while the headers are "Code" and "Customer", so the
            // test expects header matching to ignore case.
            f.LookupText = "code";
            f.LookupReplace = "customer";
            t.Save(null, false);

            ProcessingResults r = Process(t, "K-7");

            Assert.True(r.Success, r.Error);
            // K-7 is replaced by Customer Seven, and that replacement becomes the split file's
            // name in the output folder.
            Assert.Equal(Path.Combine(output, "Customer Seven.pdf"), r.Splits[0]);
        }

        [Fact]
        public void ImportsTemplatesExportedIntoOneArchive()
        {
            SbcTemplate a = ProcessingTests.Template(Temp.Folder(), "A");
            SbcTemplate b = ProcessingTests.Template(Temp.Folder(), "B");
            a.Save(null, false);
            b.Save(null, false);
            string archive = Path.Combine(Temp.Folder(), "all.sbcx");
            // What TemplatesForm's export to one file writes.
            using (ZipStorer zip = ZipStorer.Create(archive, "exported multitemplate"))
            {
                foreach (SbcTemplate t in new[] { a, b })
                {
                    // GetFolder is joined directly to the name, so its value ends with a
                    // separator. Each entry is named after its template.
                    zip.AddFile(ZipStorer.Compression.Deflate, SbcTemplate.GetFolder() + t.Name + ".sbcx", t.Name, "template");
                }
            }
            // The saved templates are deleted, so only the import can bring them back.
            File.Delete(SbcTemplate.GetFolder() + a.Name + ".sbcx");
            File.Delete(SbcTemplate.GetFolder() + b.Name + ".sbcx");

            using (TemplatesForm form = new TemplatesForm("", ""))
            {
                // Import is private, so it is found by its single string parameter and invoked by
                // reflection.
                typeof(TemplatesForm).GetMethod("Import", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
                    .Invoke(form, new object[] { archive });
            }

            SbcTemplate back = new SbcTemplate();
            // Load returns an empty string on success.
            Assert.Equal("", back.Load(b.Name, ""));
            Assert.Equal("B", back.GetFields(true, false)[0].Name);
            Assert.True(File.Exists(SbcTemplate.GetFolder() + a.Name + ".sbcx"));
        }
    
        [Fact]
        public void ImportsTheAreasOfAnOldPackage()
        {
            string folder = Temp.Folder();
            string pmx = Path.Combine(folder, "old.pmx");
            // Comment nodes sit inside the root and inside conditions, so the importer must pass
            // over them to reach the area.
            File.WriteAllText(pmx, "<splitbarcode-template><!-- old --><conditions><!-- none --></conditions><areas><area name=\"Invoice\" /></areas></splitbarcode-template>");
            string package = Path.Combine(folder, "old.zip");
            using (ZipStorer zip = ZipStorer.Create(package, ""))
            {
                zip.AddFile(ZipStorer.Compression.Deflate, pmx, "old.pmx", "");
            }
            // The test- prefix lets Temp's unload handler delete the template, and the GUID keeps
            // its name unique.
            string name = "test-old " + Guid.NewGuid().ToString("N");

            // With null as its first argument, Import must return an empty string for success.
            Assert.Equal("", new SbcTemplate().Import(null, package, name));

            SbcTemplate back = new SbcTemplate();
            Assert.Equal("", back.Load(name, ""));
            Assert.Equal("Invoice", back.GetFields(true, false)[0].Name);
            // The imported area must also be registered in the first layout, not only as a field.
            Assert.NotNull(back.Layouts[0].GetArea("Invoice"));
        }

        [Fact]
        public void KeepsALayoutPrototypeInsideTheTemplateFile()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "A");
            string pdf = Temp.Pdf(1, tf => { });
            byte[] data = File.ReadAllBytes(pdf);
            t.Layouts[0].Prototype = pdf;
            t.Layouts[0].PrototypeData = data;
            t.Layouts[0].PageShifts = new[] { 0, 0, 1 };
            t.Save(null, false);
            // The source PDF is deleted, so the bytes read back must come from the template file
            // itself.
            File.Delete(pdf);

            SbcTemplate back = new SbcTemplate();
            Assert.Equal("", back.Load(t.Name, ""));
            Assert.Equal(data, back.Layouts[0].PrototypeData);
            Assert.Equal(new[] { 0, 0, 1 }, back.Layouts[0].PageShifts);
        }

        [Fact]
        public void ReadsBarcodeTypesAroundAComment()
        {
            XmlDocument doc = new XmlDocument();
            // A comment node comes before the association element, so the reader must skip it.
            doc.LoadXml("<barcodes><associations><!-- kept by hand --><association field-name=\"A\" code-name=\"QR\" /></associations></barcodes>");
            BarcodeData data = new BarcodeData();

            data.LoadXml(doc.DocumentElement, new HashSet<string> { "A" });

            // Barcodes maps each field name to its list of barcode types.
            Assert.Equal(new List<BarcodeType> { BarcodeType.QR }, data.Barcodes["A"]);
        }
    }
}

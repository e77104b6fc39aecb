/*
 * Tests of profile handling on SBCProcessor: saving and loading the template list, flags and
 * content-split settings, the unnamed in-memory slot, renaming, deleting, exporting to and
 * importing from a zip package, and IgnoreConditions. Profiles get unique names and are deleted at
 * the end, so existing profiles are left alone. Round-trips load into a second processor, so
 * values must come from storage rather than the first instance's memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GalraBex;
using Vintasoft.Barcode;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// Profiles kept by SBCProcessor: storage, renaming, packages, and the flags processing reads.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>
        /// For example "test-Invoices 1a2b3c4d": the given name, a space and the first 8 hex digits
        /// of a GUID.
        /// </summary>
        static string Unique(string name)
        {
            return "test-" + name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void SavesLoadsRenamesAndDeletesProfiles()
        {
            SBCProcessor p = new SBCProcessor();
            // Guarantees a "default" profile exists before the list is checked.
            p.CreateDefaultProfile();
            Assert.Contains("default", p.GetProfiles());

            string name = Unique("Invoices");
            p.Templates.Add(new KeyValuePair<string, string>("T", "L"));
            p.UseAllLayouts = true;
            p.ContentSplit = true;
            p.GetContentSplit().SplitKey = "K*";
            p.GetContentSplit().PageSize = SplitContent.ContentSplit.pSize.A4;
            p.GetContentSplit().Barcodes.Add(BarcodeType.QR);
            p.SaveProfile(name);

            SBCProcessor q = new SBCProcessor();
            q.LoadProfile(name);
            Assert.Equal(new[] { new KeyValuePair<string, string>("T", "L") }, q.Templates);
            Assert.True(q.UseAllLayouts);
            // IgnoreConditions was never set on p, so the loaded value must be false.
            Assert.False(q.IgnoreConditions);
            Assert.True(q.ContentSplit);
            Assert.Equal("K*", q.GetContentSplit().SplitKey);
            Assert.Equal(SplitContent.ContentSplit.pSize.A4, q.GetContentSplit().PageSize);
            Assert.Equal(new List<BarcodeType> { BarcodeType.QR }, q.GetContentSplit().Barcodes);

            // The unnamed slot keeps settings in memory only.
            q.Templates.Clear();
            q.SaveProfile("");
            q.LoadProfile(name);
            // Loading the named profile in between would restore its one template, so an empty
            // list here shows that "" returned the cleared state it was given.
            q.LoadProfile("");
            Assert.Empty(q.Templates);

            string renamed = Unique("Renamed");
            // After renaming, the old name is gone and the new one still loads the single
            // template.
            q.RenameProfile(name, renamed);
            Assert.DoesNotContain(name, q.GetProfiles());
            q.LoadProfile(renamed);
            Assert.Single(q.Templates);
            q.DeleteProfile(renamed);
            Assert.DoesNotContain(renamed, q.GetProfiles());
        }

        [Fact]
        public void ExportsAndImportsProfilesWithTheirTemplates()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "Field");
            t.Save(null, false);
            SBCProcessor p = new SBCProcessor();
            string name = Unique("Exported");
            p.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            p.SaveProfile(name);
            string package = Path.Combine(Temp.Folder(), "profiles.psbx");
            p.Export(new[] { name }, package);
            // The entries carry the files' modification times.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(package)))
            {
                Assert.All(zip.Entries, e => Assert.True(Math.Abs((DateTime.Now - e.LastWriteTime.DateTime).TotalMinutes) < 10));
            }
            // Both the profile and the template file are removed, so the import must recreate both
            // of them.
            p.DeleteProfile(name);
            File.Delete(SbcTemplate.GetFolder() + t.Name + ".sbcx");

            // The package lists the exported profile names.
            Assert.Equal(new[] { name }, p.GetFilesFromPsbx(package));
            p.Import(package, new[] { name });

            Assert.Contains(name, p.GetProfiles());
            SbcTemplate back = new SbcTemplate();
            // Load returns an empty string when the template loads.
            Assert.Equal("", back.Load(t.Name, ""));
            Assert.Equal("L1", back.Layouts[0].Name);
            p.DeleteProfile(name);
        }

        [Fact]
        public void IgnoreConditionsTakesATemplateWhoseConditionsFail()
        {
            string output = Temp.Folder();
            SbcTemplate t = ProcessingTests.Template(output, "Invoice");
            // A condition that the document does not meet: the area must read "NEVER".
            SbcCondition or = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
            t.Condition.AddCondition(or);
            // The barcode reads "INV-7", so the "NEVER" condition fails and the first ProcessFile
            // call is expected to fail.
            or.AddCondition(new SbcCondition(false, "D", "Condition", "NEVER", "1-$", "Invoice", false, "", false, 2));
            t.Save(null, false);
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-7", BarcodeType.Code128));
            SBCProcessor p = new SBCProcessor();
            p.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));

            Assert.False(p.ProcessFile(pdf).Success);
            p.IgnoreConditions = true;
            ProcessingResults r = p.ProcessFile(pdf);
            Assert.True(r.Success, r.Error);
            // With conditions ignored, the template applies and the output is named after the read
            // text.
            Assert.Equal(Path.Combine(output, "INV-7.pdf"), r.Splits.Single());
        }
    }
}

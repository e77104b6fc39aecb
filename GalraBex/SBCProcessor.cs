/*
 * Keeps one profile's processing settings in memory, converts them to and from XML, and runs files
 * through either the content splitter or the template runner. LoadProfile first resets every
 * setting, then lets FromXml overwrite only what the XML holds. SaveProfile builds XML with ToXml
 * and either writes it to disk or keeps it in the in-memory scratch string. Listing, renaming and
 * deleting profiles work on "name.psb" files joined directly to the templates folder. Export and
 * Import pack those files into a zip package with the ".sbcx" templates the chosen profiles name,
 * reading each profile's template list through a fresh processor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Vintasoft.Barcode;

namespace GalraBex
{
    /// <summary>
    /// Processes files with the settings of a profile: the template/layout pairs to match, or the
    /// content split. Profiles are kept as "name.psb" XML files in the templates folder and
    /// exchanged as .psbx packages that also carry the templates they name.
    /// </summary>
    public class SBCProcessor
    {
        /// <summary>
        /// Compared against lower-cased Path.GetExtension results, so it must stay lower case and
        /// keep its leading dot.
        /// </summary>
        const string ProfileExtension = ".psb";

        /// <summary>
        /// Each pair holds a template name (Key, also used as the ".sbcx" file name) and a layout
        /// (Value). ToXml writes the pairs in list order and FromXml appends them in document
        /// order, so the order survives a save and a load.
        /// </summary>
        List<KeyValuePair<string, string>> templates = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// GetContentSplit hands out this live object, but LoadProfile replaces it with a new one.
        /// A reference taken before a load therefore no longer reflects the loaded profile.
        /// </summary>
        SplitContent.ContentSplit contentSplit = new SplitContent.ContentSplit();
        /// <summary>
        /// The unnamed profile kept in memory by SaveProfile("").
        /// </summary>
        string scratch = null;

        /// <summary>
        /// Template/layout pairs that processing tries, in order.
        /// </summary>
        public List<KeyValuePair<string, string>> Templates
        {
            // Returns the live list, so callers edit the profile by changing it. LoadProfile swaps
            // in a new list, so a reference taken earlier goes stale.
            get { return templates; }
        }

        /// <summary>
        /// True to split by content instead of by templates.
        /// </summary>
        public bool ContentSplit { get; set; }

        /// <summary>
        /// Saved as "all-layouts" and passed as the last argument of SbcHelper.ProcessFile.
        /// ProcessFile returns before reading it when ContentSplit is true.
        /// </summary>
        public bool UseAllLayouts { get; set; }

        /// <summary>
        /// Saved as "ignore-conditions" and, like UseAllLayouts, read only on the template path of
        /// ProcessFile.
        /// </summary>
        public bool IgnoreConditions { get; set; }

        public SplitContent.ContentSplit GetContentSplit()
        {
            return contentSplit;
        }

        /// <summary>
        /// The folder the runner loads templates from.
        /// </summary>
        public static string TemplatesFolder
        {
            // Same folder as GetFolder() with trailing backslashes removed, the form ProcessFile
            // passes to the runner. ProfilePath, Export and Import use the untrimmed value.
            get { return SbcTemplate.GetFolder().TrimEnd('\\'); }
        }

        public static string TrimPerc(string text)
        {
            return SbcHelper.TrimPerc(text);
        }

        static string ProfilePath(string name)
        {
            // No separator is added, so the name is appended directly to whatever GetFolder()
            // returns: "default" becomes GetFolder() + "default.psb".
            return SbcTemplate.GetFolder() + name + ProfileExtension;
        }

        /// <summary>
        /// Names of the saved profiles, sorted.
        /// </summary>
        public string[] GetProfiles()
        {
            List<string> names = new List<string>();
            SbcTemplate.GetTemplates();
            foreach (string f in Directory.GetFiles(SbcTemplate.GetFolder(), "*" + ProfileExtension))
            {
                // The pattern also lists longer extensions such as ".psbx".
                if (Path.GetExtension(f).ToLower() == ProfileExtension)
                {
                    // Stored without the extension, so each name maps back to its file through
                    // ProfilePath.
                    names.Add(Path.GetFileNameWithoutExtension(f));
                }
            }
            // Ordinal comparison ignoring case puts "alpha", "Beta", "gamma" in that order
            // whatever the current culture.
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names.ToArray();
        }

        /// <summary>
        /// Saves a profile named "default" with default settings when there is none.
        /// </summary>
        public void CreateDefaultProfile()
        {
            // Matched ignoring case, so an existing "Default.psb" counts and no second file is
            // written.
            foreach (string p in GetProfiles())
            {
                if (p.ToLower() == "default")
                {
                    return;
                }
            }
            // A fresh processor saves built-in defaults; this instance's current settings and
            // scratch stay untouched.
            new SBCProcessor().SaveProfile("default");
        }

        /// <summary>
        /// Loads a saved profile; "" restores what SaveProfile("") kept. A profile that cannot be
        /// found leaves default settings.
        /// </summary>
        public void LoadProfile(string name)
        {
            // The reset happens before anything is read, so attributes or elements missing from
            // the XML keep their defaults rather than values from the previous profile.
            templates = new List<KeyValuePair<string, string>>();
            contentSplit = new SplitContent.ContentSplit();
            ContentSplit = UseAllLayouts = IgnoreConditions = false;
            XmlDocument xd = new MyXmlDocument();
            if (name.Length == 0)
            {
                if (scratch == null)
                {
                    // With nothing kept by SaveProfile(""), the load ends here with all settings
                    // reset.
                    return;
                }
                xd.LoadXml(scratch);
            }
            else
            {
                // The file is read from disk, so only saved settings come back.
                xd.Load(ProfilePath(name));
            }
            if (xd.DocumentElement != null)
            {
                FromXml(xd.DocumentElement);
            }
        }

        /// <summary>
        /// Saves the current settings under name; "" keeps them in memory only.
        /// </summary>
        public void SaveProfile(string name)
        {
            XmlDocument xd = new MyXmlDocument();
            // FromXml reads the root's attributes and children without checking that the root is
            // named "profile".
            xd.AppendChild(xd.CreateElement("profile"));
            ToXml(xd.DocumentElement);
            if (name.Length == 0)
            {
                // Kept per instance only: another SBCProcessor has its own scratch, and nothing
                // reaches the disk.
                scratch = xd.OuterXml;
            }
            else
            {
                SbcTemplate.GetTemplates();
                // XmlDocument.Save replaces an existing file of the same name.
                xd.Save(ProfilePath(name));
            }
        }

        public void RenameProfile(string oldName, string newName)
        {
            // File.Move does not overwrite, so renaming onto an existing profile name throws an
            // IOException and leaves both files unchanged.
            File.Move(ProfilePath(oldName), ProfilePath(newName));
        }

        public void DeleteProfile(string name)
        {
            // Templates the profile named are left in the folder.
            File.Delete(ProfilePath(name));
        }

        static string YesNo(bool b)
        {
            // FromXml treats only the exact text "yes" as true, so any other or missing value
            // reads back as false.
            return b ? "yes" : "no";
        }

        static string Attr(XmlElement xe, string name, string def)
        {
            // An attribute that is present but empty returns "", not def; def covers only a
            // missing attribute.
            return xe.HasAttribute(name) ? xe.GetAttribute(name) : def;
        }

        static float Number(XmlElement xe, string name, float def)
        {
            float f;
            // Parsed with the invariant culture to match ToXml's invariant output, so "2.5" reads
            // the same under a German UI. An empty or unparsable value such as "2,5" returns def.
            return float.TryParse(Attr(xe, name, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
        }

        void ToXml(XmlElement xe)
        {
            xe.SetAttribute("content-split", YesNo(ContentSplit));
            xe.SetAttribute("all-layouts", YesNo(UseAllLayouts));
            xe.SetAttribute("ignore-conditions", YesNo(IgnoreConditions));
            XmlElement tx = xe.OwnerDocument.CreateElement("templates");
            xe.AppendChild(tx);
            // One "template" element per pair inside "templates", in list order.
            foreach (KeyValuePair<string, string> t in templates)
            {
                XmlElement te = xe.OwnerDocument.CreateElement("template");
                te.SetAttribute("name", t.Key);
                te.SetAttribute("layout", t.Value);
                tx.AppendChild(te);
            }
            SplitContent.ContentSplit cs = contentSplit;
            XmlElement ce = xe.OwnerDocument.CreateElement("content-split");
            xe.AppendChild(ce);
            ce.SetAttribute("output-folder", cs.OutputFolder);
            ce.SetAttribute("output-name", cs.OutputDocname);
            ce.SetAttribute("header", cs.PageHeader.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("footer", cs.PageFooter.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("resolution", cs.RenderResolution.ToString(CultureInfo.InvariantCulture));
            // The enum is written by name, e.g. "A4". FromXml maps only "A4" back to A4 and
            // anything else to A3.
            ce.SetAttribute("page-size", cs.PageSize.ToString());
            ce.SetAttribute("border-top", cs.BorderTop.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("border-bottom", cs.BorderBottom.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("blocks-space", cs.BlocksSpace.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("noise", cs.BorderNoisePerc.ToString(CultureInfo.InvariantCulture));
            ce.SetAttribute("split-key", cs.SplitKey);
            // Each barcode type is written by enum name, which FromXml parses back with
            // Enum.TryParse.
            foreach (BarcodeType bt in cs.Barcodes)
            {
                XmlElement be = xe.OwnerDocument.CreateElement("barcode");
                be.SetAttribute("code-name", bt.ToString());
                ce.AppendChild(be);
            }
        }

        void FromXml(XmlElement xe)
        {
            ContentSplit = Attr(xe, "content-split", "no") == "yes";
            UseAllLayouts = Attr(xe, "all-layouts", "no") == "yes";
            IgnoreConditions = Attr(xe, "ignore-conditions", "no") == "yes";
            if (xe["templates"] != null)
            {
                // GetElementsByTagName searches all descendants, not only the direct children of
                // "templates".
                foreach (XmlElement te in xe["templates"].GetElementsByTagName("template"))
                {
                    templates.Add(new KeyValuePair<string, string>(te.GetAttribute("name"), te.GetAttribute("layout")));
                }
            }
            // Without a "content-split" element, the fresh content split created by LoadProfile
            // stays as it is.
            XmlElement ce = xe["content-split"];
            if (ce != null)
            {
                SplitContent.ContentSplit cs = contentSplit;
                // Each value falls back to what the fresh ContentSplit already holds when its
                // attribute is missing.
                cs.OutputFolder = Attr(ce, "output-folder", cs.OutputFolder);
                cs.OutputDocname = Attr(ce, "output-name", cs.OutputDocname);
                cs.PageHeader = Number(ce, "header", cs.PageHeader);
                cs.PageFooter = Number(ce, "footer", cs.PageFooter);
                cs.RenderResolution = Number(ce, "resolution", cs.RenderResolution);
                // Unlike the other values there is no fallback: a missing or unknown page-size
                // gives A3.
                cs.PageSize = Attr(ce, "page-size", "") == "A4" ? SplitContent.ContentSplit.pSize.A4 : SplitContent.ContentSplit.pSize.A3;
                cs.BorderTop = Number(ce, "border-top", cs.BorderTop);
                cs.BorderBottom = Number(ce, "border-bottom", cs.BorderBottom);
                cs.BlocksSpace = Number(ce, "blocks-space", cs.BlocksSpace);
                cs.BorderNoisePerc = Number(ce, "noise", cs.BorderNoisePerc);
                // A missing split-key gives "" rather than the current value.
                cs.SplitKey = Attr(ce, "split-key", "");
                foreach (XmlElement be in ce.GetElementsByTagName("barcode"))
                {
                    BarcodeType bt;
                    // Unknown names are skipped without error. This Enum.TryParse overload is
                    // case-sensitive and also accepts numeric strings. Parsed types are appended
                    // to the list the new ContentSplit holds.
                    if (Enum.TryParse(be.GetAttribute("code-name"), out bt))
                    {
                        cs.Barcodes.Add(bt);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the profiles and the templates they name into a .psbx package.
        /// </summary>
        public void Export(string[] profileNames, string psbxPath)
        {
            // Case-insensitive, so a template named by several profiles, even in different case,
            // goes into the package once.
            HashSet<string> added = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (ZipStorer zip = ZipStorer.Create(psbxPath, "profiles"))
            {
                foreach (string name in profileNames)
                {
                    // The entry is stored as "name.psb" at the package root, the form
                    // GetFilesFromPsbx and Import look for.
                    zip.AddFile(ZipStorer.Compression.Deflate, ProfilePath(name), name + ProfileExtension, "");
                    SBCProcessor p = new SBCProcessor();
                    // Reads the saved file from disk, so the template list reflects only saved
                    // settings.
                    p.LoadProfile(name);
                    foreach (KeyValuePair<string, string> t in p.Templates)
                    {
                        string file = SbcTemplate.GetFolder() + t.Key + ".sbcx";
                        // Templates with no ".sbcx" file in the folder are left out without error.
                        // File.Exists is checked first, so a missing file is never recorded in
                        // added.
                        if (File.Exists(file) && added.Add(t.Key))
                        {
                            zip.AddFile(ZipStorer.Compression.Deflate, file, t.Key + ".sbcx", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names of the profiles in a .psbx package.
        /// </summary>
        public string[] GetFilesFromPsbx(string psbxPath)
        {
            List<string> names = new List<string>();
            using (ZipStorer zip = ZipStorer.Open(psbxPath, FileAccess.Read))
            {
                foreach (ZipStorer.ZipFileEntry e in zip.ReadCentralDir())
                {
                    // Only ".psb" entries count, compared ignoring case; templates in the package
                    // are not listed.
                    if (Path.GetExtension(e.FilenameInZip).ToLower() == ProfileExtension)
                    {
                        names.Add(Path.GetFileNameWithoutExtension(e.FilenameInZip));
                    }
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Takes the chosen profiles of a .psbx package, and the templates they name, into the
        /// templates folder; files of the same name are replaced.
        /// </summary>
        public void Import(string psbxPath, string[] profileNames)
        {
            HashSet<string> wanted = new HashSet<string>(profileNames, StringComparer.OrdinalIgnoreCase);
            using (ZipStorer zip = ZipStorer.Open(psbxPath, FileAccess.Read))
            {
                // The central directory is read once and walked twice below.
                List<ZipStorer.ZipFileEntry> entries = zip.ReadCentralDir();
                HashSet<string> templateNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (ZipStorer.ZipFileEntry e in entries)
                {
                    string name = Path.GetFileNameWithoutExtension(e.FilenameInZip);
                    if (Path.GetExtension(e.FilenameInZip).ToLower() == ProfileExtension && wanted.Contains(name))
                    {
                        // The profile is extracted before LoadProfile reads it from disk, so the
                        // template names come from the imported file; an existing profile of that
                        // name is replaced.
                        zip.ExtractFile(e, ProfilePath(name));
                        SBCProcessor p = new SBCProcessor();
                        p.LoadProfile(name);
                        foreach (KeyValuePair<string, string> t in p.Templates)
                        {
                            templateNames.Add(t.Key);
                        }
                    }
                }
                // This second pass runs after every wanted profile has been read. A template is
                // taken only if some chosen profile names it; other ".sbcx" entries stay in the
                // package.
                foreach (ZipStorer.ZipFileEntry e in entries)
                {
                    string name = Path.GetFileNameWithoutExtension(e.FilenameInZip);
                    if (Path.GetExtension(e.FilenameInZip).ToLower() == ".sbcx" && templateNames.Contains(name))
                    {
                        zip.ExtractFile(e, SbcTemplate.GetFolder() + name + ".sbcx");
                    }
                }
            }
        }

        /// <summary>
        /// Processes one file with the current settings. There is no licence in this build, so
        /// the outputs carry the trial stamp.
        /// </summary>
        public ProcessingResults ProcessFile(string file)
        {
            if (ContentSplit)
            {
                try
                {
                    return new ProcessingResults(contentSplit.Process(file, false));
                }
                catch (Exception ex)
                {
                    // Any exception from the content split becomes a result carrying only its
                    // message; the template path below has no such catch.
                    return new ProcessingResults(ex.Message);
                }
            }
            SbcRunner runner = new SbcRunner();
            // The templates go in as an array copy. r[1] and r[2] are read afterwards, so the call
            // must return at least three elements.
            string[] r = SbcHelper.ProcessFile(runner, templates.ToArray(), new FileContent(file, null), true, IgnoreConditions, file,
                false, false, true, false, null, TemplatesFolder, null, UseAllLayouts);
            return new ProcessingResults(runner.XmlDoc, runner.processed, r[1], r[2]);
        }
    }
}

/*
 * Holds one barcode-splitting template in memory and moves it to and from disk as a <name>.sbcx
 * file under GetFolder(). Settings sit in private fields behind plain properties, while AddField,
 * DeleteField and RenameField keep the field list and the same-named areas of every layout and the
 * default layout in step. Save builds XML through SaveXml, packs it with each layout's prototype
 * bytes into an in-memory zip and writes it with retries; Load reads that zip or bare XML and
 * rebuilds state through LoadXml. Import turns a .zip package into a template through SetXml and
 * then saves it.
 */
using Microsoft.Win32;
using SplitContent;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using Log.Common;

namespace GalraBex
{
    /// <summary>
    /// The parameterless Save, Rename, Copy, Delete and Export all build their path from Name, so
    /// changing Name changes which file those calls work on.
    /// </summary>
    public class SbcTemplate
    {
        /// <summary>
        /// The setter replaces the object that SaveXml writes under "barcodes" and LoadXml fills;
        /// Clear empties its Barcodes list but keeps the same object.
        /// </summary>
        public BarcodeData BarcodeData { get { return barcodeData; } set { barcodeData = value; } }
        private BarcodeData barcodeData = new BarcodeData();

        /// <summary>
        /// Set only by LoadXml, when barcodeData.LoadXml reports true. It is kept apart from dirty,
        /// but both feed IsDirty and both are cleared by ResetDirty, Clear, LoadXml and the
        /// parameterless Save.
        /// </summary>
        private bool shouldSave = false;

        //date time format
        private string dateFormat = "";
        /// <summary>
        /// Both formats start empty, are filled from the registry by the constructor, may be
        /// replaced by a loaded template, and are written back to the registry on every Save. The
        /// formats of the last template saved therefore become the start values for the next new
        /// one.
        /// </summary>
        private string timeFormat = "";

        /// <summary>
        /// Its areas follow fieldList like those of each layout, and UseDefault copies its
        /// prototype and area positions into layouts that lack them. Clear leaves it untouched.
        /// </summary>
        private SbcLayout defaultLayout = new SbcLayout("<DEFAULT>");

        private List<SbcLayout> layouts = new List<SbcLayout>();

        /// <summary>
        /// Root of the condition tree. It is never replaced: LoadXml, SetXml and Clear empty and
        /// refill this same object, so a reference taken from Condition stays current.
        /// </summary>
        private SbcCondition condition = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        public string TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }

        /// <summary>
        /// AddField, DeleteField, RenameField and UseDefault act on whatever object is set here at
        /// the time they run.
        /// </summary>
        public SbcLayout DefaultLayout
        {
            get { return defaultLayout; }
            set { defaultLayout = value; }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so layouts added or removed through it are exactly
        /// what SaveXml writes and what AddField updates.
        /// </summary>
        public List<SbcLayout> Layouts
        {
            get { return layouts; }
        }

        public SbcCondition Condition
        {
            // Returns the live root, so callers edit the conditions that SaveXml writes.
            get { return condition; }
        }

        private bool dirty = false;

        /// <summary>
        /// True after SetDirty, after a layout reported a change while loading, or after the
        /// barcode data reported one while loading.
        /// </summary>
        public bool IsDirty()
        {
            return dirty || shouldSave;
        }

        /// <summary>
        /// Sets only the edit flag; shouldSave keeps its value. ResetDirty, Clear, LoadXml and the
        /// parameterless Save clear it again.
        /// </summary>
        public void SetDirty()
        {
            dirty = true;
        }

        public void ResetDirty()
        {
            dirty = false;
            shouldSave = false;
        }
        /// <summary>
        /// Used for display and, through GetFolder, as the file name, so characters not allowed in
        /// file names make the file operations fail and return the exception's message.
        /// </summary>
        private string name = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Saved as the "existing" attribute. LoadXml sets it to 0 when a file lacks that
        /// attribute, while Clear leaves it as it is.
        /// </summary>
        private int existing = 0;

        public int Existing
        {
            get { return existing; }
            set { existing = value; }
        }

        /// <summary>
        /// The template shows as its name wherever it is turned into a string.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The split settings from here to splitArea are written after the layouts by SaveXml and
        /// read last by LoadXml; SetXml fills them from differently named import attributes.
        /// </summary>
        private bool checkText = false;
        private bool splitDocument = false;
        private bool append = false;
        private string mem = "";
        private bool removeBlank = false;
        private bool removePages = false;
        private int pages = 1;
        private bool splitPages = false;
        private bool splitOnChange = false;
        private bool splitOnCondition = false;
        private int splitCount = 1;
        private string splitArea = "";

        /// <summary>
        /// These defaults apply to a new object. Clear resets most of them but sets auto and
        /// xmlRelative to false, and leaves perc, xmlName and application as they are.
        /// </summary>
        private string outputFolder = "";
        private string dataFolder = "";
        private string dataFileName = "";
        private bool single = false;
        private bool link = false;
        private bool auto = true;
        private int scan = 5;
        private bool pageImage = false;
        private bool xmlOutput = true;
        private bool xmlRelative = true;
        private bool xlsxOutput = false;
        private bool csvOutput = false;
        private string csvExt = "csv";
        private string idxSyntax = "";
        private string idxSep = ";";
        private string idxDelim = "\"";
        private string sheetName = "SplitBarcode";
        private bool xlsxHeader = true;
        private bool csvHeader = true;
        private string xmlName = "%FILENAME%";
        private bool white = false;
        /// <summary>
        /// Written with the invariant culture and read back with only digits and a decimal point
        /// allowed, so 5.5 round-trips as "5.5" whatever the current culture is.
        /// </summary>
        private float perc = 5;
        private string fileName = "%FILENAME%";
        /// <summary>
        /// Starts at 0 and is then set by DefaultSeparators, which the constructor and Clear call,
        /// so a new or cleared template follows the current culture.
        /// </summary>
        private int decimalSeparator = 0;
        private int thousandsSeparator = 0;
        private string title = "";
        private string author = "";
        private string subject = "";
        private string keywords = "";
        private string application = "SplitBarcode";
        private bool sourceProps = false;

        /// <summary>
        /// The order here is the order of the mdx-field elements in the saved XML and the order
        /// that Fields and GetFields return.
        /// </summary>
        private List<SbcField> fieldList = new List<SbcField>();


        public SbcTemplate()
        {
            // Runs before the registry read, so the separator codes follow the current culture
            // even if the registry access fails.
            DefaultSeparators();

            // CreateSubKey opens the key or creates it when absent, so the first run gets the
            // default formats and later runs get whatever the last Save stored.
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\SplitBarcode"))
            {
                dateFormat = key.GetValue("date-format", "yyyy_mm_dd").ToString();
                timeFormat = key.GetValue("time-format", "hh_mm_ss").ToString();
            }
        }

        public bool CheckText
        {
            get { return checkText; }
            set { checkText = value; }
        }

        public bool SplitDocument
        {
            get { return splitDocument; }
            set { splitDocument = value; }
        }
        public bool Append
        {
            get { return append; }
            set { append = value; }
        }

        public string Mem
        {
            get { return mem; }
            set { mem = value; }
        }
        
        public bool RemoveBlank
        {
            get { return removeBlank; }
            set { removeBlank = value; }
        }
        public bool RemovePages
        {
            get { return removePages; }
            set { removePages = value; }
        }
        public int Pages
        {
            get { return pages; }
            set { pages = value; }
        }
        public bool SplitPages
        {
            get { return splitPages; }
            set { splitPages = value; }
        }
        public bool SplitOnChange
        {
            get { return splitOnChange; }
            set { splitOnChange = value; }
        }
        public bool SplitOnCondition
        {
            get { return splitOnCondition; }
            set { splitOnCondition = value; }
        }
        public int SplitCount
        {
            get { return splitCount; }
            set { splitCount = value; }
        }
        public string SplitArea
        {
            get { return splitArea; }
            set { splitArea = value; }
        }

        /// <summary>
        /// Returns "" on success and a message otherwise. It returns the missingTemp resource
        /// string when the file does not exist, and "Invalid template format" at once for an
        /// unknown first byte. Other errors are retried, and after 20 failed attempts 200 ms apart
        /// it returns the last exception's message. An empty path means the file named after
        /// templateName in GetFolder(). Name is set before anything is read, so it changes even
        /// when loading fails.
        /// </summary>
        public string Load(string templateName, string path)
        {
            this.Name = templateName;

            if (path.Length == 0)
            {
                path = GetFolder() + this.Name + ".sbcx";
            }

            Exception error = null;
            if (File.Exists(path))
            {
                int step = 0;
                // Any exception in a pass, from reading the file or from parsing and applying it,
                // uses one of the 20 attempts. A later pass runs LoadXml again over whatever a
                // failed pass left behind.
                while (step < 20)
                {
                    try
                    {
                        var fileInfo = new System.IO.FileInfo(path);
                        using (var ms = new MemoryStream(File.ReadAllBytes(path)))
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            // When the bytes read differ in length from the file's current size,
                            // the file was probably changed while it was being read. Nothing is
                            // parsed in that case and the pass is retried like a failed read.
                            if (ms.Length != fileInfo.Length)
                            {
                                throw new IOException();
                            }
                            else
                            {
                                var zip = false;
                                // A zip file starts with the bytes "PK", so a first byte of P is
                                // taken as a zip package and < as a bare XML template; anything
                                // else is rejected without a retry.
                                var first = ms.ReadByte();
                                if (first == Convert.ToInt32('P'))
                                {
                                    zip = true;
                                }
                                else if (first != Convert.ToInt32('<'))
                                {
                                    return "Invalid template format";
                                }
                                if (zip)
                                {
                                    // Entry names without the UTF-8 flag are decoded with the OEM
                                    // code page of the current culture. Only .sbc and .pdf entries
                                    // are used. With several .sbc entries, each replaces the
                                    // document, so the last one read is applied.
                                    using (var zr = new ZipArchive(ms, ZipArchiveMode.Read, true, Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage)))
                                    {
                                        Dictionary<string, byte[]> layoutsData = new Dictionary<string, byte[]>();

                                        MyXmlDocument doc = new MyXmlDocument();

                                        foreach (var entry in zr.Entries)
                                        {
                                            // The name is lower-cased, so the keys in layoutsData
                                            // are lower case whatever case the package used.
                                            var file = entry.FullName.ToLower();
                                            var fileExt = Path.GetExtension(file);
                                            byte[] data = null;
                                            using (var br = new BinaryReader(entry.Open()))
                                            {
                                                // ReadBytes reads until the whole entry is in, as
                                                // one Read of a compressed entry may return less.
                                                // The cast to int limits an entry to int.MaxValue
                                                // bytes.
                                                data = br.ReadBytes((int)entry.Length);
                                            }
                                            if (fileExt.ToLower() == ".sbc")
                                            {
                                                var content = Encoding.UTF8.GetString(data);
                                                doc.LoadXml(content);
                                            }
                                            if (fileExt.ToLower() == ".pdf")
                                            {
                                                int xx = 1;
                                                var original = file;
                                                // A repeated name gets a counter before its
                                                // extension in the same directory part: a second
                                                // p.pdf is stored as p_1.pdf and a third as p_2.pdf,
                                                // so no prototype bytes are lost.
                                                while (layoutsData.ContainsKey(file))
                                                {
                                                    file = Path.Combine(Path.GetDirectoryName(original), Path.GetFileNameWithoutExtension(original) + "_" + xx.ToString() + Path.GetExtension(original));
                                                    xx++;
                                                }
                                                layoutsData.Add(file, data);
                                            }
                                        }

                                        // Called only after every entry has been read, so all
                                        // prototype bytes are in layoutsData when the layouts are
                                        // built.
                                        LoadXml(doc.DocumentElement, layoutsData);
                                    }
                                }
                                else
                                {
                                    var doc = new MyXmlDocument();
                                    doc.Load(ms);
                                    LoadXml(doc.DocumentElement, new Dictionary<string, byte[]>());
                                }

                            }
                        }
                        error = null;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        Thread.Sleep(200);
                        step++;
                        continue;
                    }

                    // Reached only after a pass that threw nothing, which ends the retries.
                    break;
                }
            }
            else
            {
                return Properties.Resources.missingTemp;
            }
            return error == null ? "" : error.Message;
        }

        /// <summary>
        /// Clean application path to file save
        /// </summary>
        /// <param name="path">Path to modify (to combine)</param>
        /// <returns>Appened path</returns>
        public static string ZipPath(string path)
        {
            // This turns an absolute path into a relative zip entry name. For example,
            // "C:\data\t.sbc" becomes "data/t.sbc" and "/data/t.sbc" becomes "data/t.sbc".
            // Dropping the drive skips the colon plus one character, so the path is assumed to
            // have a separator right after the colon.
            path = path.TrimStart('\\', '/');

            var dri = path.IndexOf(':');
            if (dri >= 0)
            {
                path = path.Substring(dri + 2);
            }

            // Zip entry names use forward slashes as separators.
            path = path.Replace("\\", "/");

            return path;
        }

        /// <summary>
        /// Errors after the registry write are caught here and never leave the method. They are
        /// shown in a message box when parent is given and are otherwise dropped. withoutLayouts
        /// leaves out both the layout elements and the prototype entries.
        /// </summary>
        public void Save(Form parent, string path, bool withoutLayouts = false)
        {
            // The formats are stored before the file is written, so they reach the registry even
            // when writing the file fails.
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\SplitBarcode"))
            {
                key.SetValue("date-format", dateFormat);
                key.SetValue("time-format", timeFormat);
            }


            long length = 0;
            Exception error = null;
            try
            {
                using (var ms = new MemoryStream())
                {
                    // leaveOpen is true so ms can still be read after the archive is disposed.
                    // Disposing writes the zip's central directory, so ms.Length is read only
                    // after this block ends.
                    using (var zw = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    {

                        using (var backup = new MemoryStream())
                        {
                            var doc = new MyXmlDocument();
                            XmlElement root = doc.CreateElement("mdx-template");
                            doc.AppendChild(root);
                            SaveXml(root, withoutLayouts);

                            doc.Save(backup);
                            backup.Seek(0, SeekOrigin.Begin);

                            // The XML entry is named after the target path with .sbc as its
                            // extension, directory included: C:\ProgramData\SplitBarcode\T.sbcx
                            // gives ProgramData/SplitBarcode/T.sbc. Load finds it by its extension
                            // alone.
                            var file = Path.ChangeExtension(path, ".sbc");
                            var entry = zw.CreateEntry(ZipPath(file));
                            entry.LastWriteTime = DateTime.Now;
                            using (var s = entry.Open())
                            {
                                s.Write(backup.ToArray(), 0, (int)backup.Length);
                            }
                        }

                        if (!withoutLayouts)
                        {
                            foreach (var layout in layouts)
                            {
                                // Layouts without prototype bytes add no entry. The entry name
                                // comes from the Prototype path through ZipPath, and Load hands
                                // these bytes to the layouts keyed by the lower-cased entry name.
                                if (layout.PrototypeData != null)
                                {
                                    var entry = zw.CreateEntry(ZipPath(layout.Prototype));
                                    entry.LastWriteTime = DateTime.Now;
                                    using (var s = entry.Open())
                                    {
                                        s.Write(layout.PrototypeData, 0, layout.PrototypeData.Length);
                                    }
                                }
                            }
                        }

                    }

                    bool written = false;

                    length = ms.Length;

                    // Up to 10 writes, 200 ms apart. A write counts only when the file on disk is
                    // at least as long as the package; an exception or a shorter file leads to
                    // another try. After the last try, the last exception stays in error.
                    int step = 0;
                    while (step < 10)
                    {
                        try
                        {
                            var data = ms.ToArray();
                            File.WriteAllBytes(path, data);
                            var fileInfo = new System.IO.FileInfo(path);

                            if (!(fileInfo.Length < length))
                            {
                                written = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        if (written)
                        {
                            error = null;
                            break;
                        }

                        Thread.Sleep(200);
                        step++;
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }

            if (error != null && parent != null)
            {
                MessageBox.Show(error.Message);
            }

        }

        /// <summary>
        /// Saves to &lt;name&gt;.sbcx in GetFolder() and does nothing when Name is empty, returning
        /// "". The inner Save is retried up to 20 times, 500 ms apart, when it throws. The dirty
        /// flags are cleared once the attempts end, whatever their outcome.
        /// </summary>
        public string Save(Form parent, bool withoutLayouts = false)
        {
            string error = "";
            if (name.Length > 0)
            {
                string path = GetFolder() + name + ".sbcx";

                int step = 0;
                while (step < 20)
                {
                    try
                    {
                        Save(parent, path, withoutLayouts);
                        error = "";
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                        Thread.Sleep(500);
                        step++;
                        continue;
                    }
                    break;
                }

                dirty = false;
                shouldSave = false;
            }

            return error;
        }

        /// <summary>
        /// When no file exists under the old name, only Name changes. Otherwise the file is moved
        /// first and Name changes only if the move succeeds. File.Move fails when a file already
        /// has the new name, and that message is returned.
        /// </summary>
        public string Rename(string newName)
        {
            var path = GetFolder() + this.Name + ".sbcx";
            var newPath = GetFolder() + newName + ".sbcx";
            if (!System.IO.File.Exists(path))
            {
                this.Name = newName;
                return "";
            }
            try
            {
                System.IO.File.Move(path, newPath);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            this.Name = newName;

            return "";
        }

        /// <summary>
        /// Overwrites any template that already has the new name, then points this object at the
        /// copy. Later saves go to newName and leave the original file as it was.
        /// </summary>
        public string Copy(string newName)
        {
            var path = GetFolder() + this.Name + ".sbcx";
            var newPath = GetFolder() + newName + ".sbcx";
            try
            {
                System.IO.File.Copy(path, newPath, true);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            this.Name = newName;

            return "";
        }

        public string[] SplitNames(int layouts)
        {
            List<string> names = new List<string>();

            // The number of groups of the given size, rounded up: 5 layouts in groups of 2 give 1
            // + 4 / 2 = 3, and 4 layouts give 1 + 3 / 2 = 2.
            var count = 1 + (this.Layouts.Count - 1) / layouts;
            if (count == 1)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Name is cleared only after the delete. File.Delete does not fail for a file that does
        /// not exist, so deleting a template that was never saved also returns "".
        /// </summary>
        public string Delete()
        {
            var path = GetFolder() + this.Name + ".sbcx";

            try
            {
                System.IO.File.Delete(path);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            this.Name = "";
            return "";
        }

        /// <summary>
        /// Only .sbcx and .zip are handled, by extension and in any case; any other file returns ""
        /// and changes nothing. A .sbcx is copied into the template folder, overwriting, unless it
        /// already is that file, and is then loaded. Any exception returns its message and can
        /// leave copied or extracted files behind.
        /// </summary>
        public string Import(Form parent, string filePath, string name)
        {
            string newPath = GetFolder() + name + ".sbcx";
            try
            {
                if (Path.GetExtension(filePath).ToLower() == ".sbcx")
                {
                    if (filePath.ToLower() != newPath.ToLower())
                    {
                        System.IO.File.Copy(filePath, newPath, true);
                    }
                    string loadError = Load(name, newPath);
                    if (loadError.Length > 0)
                    {
                        return loadError;
                    }
                }
                if (Path.GetExtension(filePath).ToLower() == ".zip")
                {
                    // Files from an earlier import are deleted first, and any that cannot be
                    // deleted are skipped silently.
                    var dir = Path.GetTempPath().Trim('\\') + "\\SplitBarcode imports";
                    Directory.CreateDirectory(dir);

                    //Clear old exports in current user temp 
                    var files = Directory.GetFiles(dir);
                    foreach (var file in files)
                    {
                        try { File.Delete(file); }
                        catch { }
                    }

                    string pdf = "";
                    
                    using (ZipStorer zr = ZipStorer.Open(filePath, FileAccess.Read))
                    {
                        var list = zr.ReadCentralDir();
                        foreach (ZipStorer.ZipFileEntry entry in list)
                        {
                            // Each known entry is extracted under the new template name, so names
                            // inside the package do not matter. When several entries share an
                            // extension, the last one overwrites the others.
                            var fileExt = Path.GetExtension(entry.FilenameInZip);
                            if (fileExt.ToLower() == ".cmx")
                            {
                                zr.ExtractFile(entry, dir + "\\" + name + ".cmx");
                            }
                            if (fileExt.ToLower() == ".pmx")
                            {
                                zr.ExtractFile(entry, dir + "\\" + name + ".pmx");
                            }
                            if (fileExt.ToLower() == ".etx")
                            {
                                zr.ExtractFile(entry, dir + "\\" + name + ".etx");
                            }
                            if (fileExt.ToLower() == ".ebx")
                            {
                                zr.ExtractFile(entry, dir + "\\" + name + ".ebx");
                            }
                            if (fileExt.ToLower() == ".pdf")
                            {
                                // The prototype PDF goes to a SplitBarcode folder in the user's
                                // Documents folder as <name>.pdf, replacing an earlier file. Its
                                // path becomes the imported layout's prototype; without a PDF
                                // entry, pdf stays "".
                                pdf = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal).Trim('\\') + "\\SplitBarcode";
                                Directory.CreateDirectory(pdf);
                                pdf += "\\" + name + ".pdf";
                                try { File.Delete(pdf); }
                                catch { }
                                zr.ExtractFile(entry, pdf);
                            }
                        }
                    }


                    // Clear also empties Name, so the name is set again afterwards. Save(parent,
                    // false) then writes <name>.sbcx into the template folder.
                    this.Clear(false);
                    this.Name = name;

                    MyXmlDocument doc = new MyXmlDocument();
                    // Only the .pmx file is parsed; the .cmx, .etx and .ebx files are extracted
                    // but not read here.
                    doc.Load(dir + "\\" + name + ".pmx");

                    SetXml(doc.DocumentElement, pdf);
                    Save(parent, false);

                }

            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "";
        }

        /// <summary>
        /// Does nothing unless the root element is splitbarcode-template. It adds one layout named
        /// Imported, reads split settings under their import names, gathers conditions under one OR
        /// node and turns each named area into a field. Flags are only ever set to true here; their
        /// false values come from the Clear call in Import.
        /// </summary>
        private void SetXml(XmlElement el, string pdf)
        {
            if (el.Name == "splitbarcode-template")
            {
                var areas = new List<SbcArea>();

                SbcLayout layout = new SbcLayout("Imported");
                Layouts.Add(layout);

                var split = el["split"];
                if (split != null)
                {
                    var attr = split.Attributes["split-document"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.SplitDocument = true;
                        }
                    }

                    attr = split.Attributes["remove-blank"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.RemoveBlank = true;
                        }
                    }

                    attr = split.Attributes["remove-pages"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.RemovePages = true;
                        }
                    }

                    // int.Parse throws FormatException on text that is not a number, and Import
                    // returns that as its message; split-page-count below behaves the same.
                    attr = split.Attributes["pages"];
                    if (attr != null)
                    {
                        this.Pages = int.Parse(attr.Value);
                    }

                    attr = split.Attributes["split-pages"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.SplitPages = true;
                        }
                    }

                    attr = split.Attributes["split-on-change"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.SplitOnChange = true;
                        }
                    }

                    attr = split.Attributes["split-on-condition"];
                    if (attr != null)
                    {
                        if (attr.Value == "true")
                        {
                            this.SplitOnCondition = true;
                        }
                    }

                    attr = split.Attributes["split-area"];
                    if (attr != null)
                    {
                        this.SplitArea = attr.Value;
                    }

                    attr = split.Attributes["split-page-count"];
                    if (attr != null)
                    {
                        this.SplitCount = int.Parse(attr.Value);
                    }



                }

                // Every imported condition hangs under this one OR node. If neither section adds
                // anything, the root is emptied again, so the template ends with no conditions
                // rather than an empty OR.
                var cond = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
                this.Condition.Clear();
                this.Condition.AddCondition(cond);

                var conditions = el["conditions"];
                if (conditions != null)
                {
                    // The type attribute is added before loading, so the two sets stay apart once
                    // they share one node: D for the conditions section and S for the split
                    // conditions.
                    SetConditionType(conditions, "D");
                    SbcCondition.LoadConditions(conditions, cond);
                }

                var splits = el["split-conditions"];
                if (splits != null)
                {
                    SetConditionType(splits, "S");
                    SbcCondition.LoadConditions(splits, cond);
                }

                if (cond.Conditions.Length == 0)
                {
                    this.Condition.Clear();
                }

                // Set before the fields are added. AddField then gives this layout, and the
                // default layout, an area for each field name.
                layout.Prototype = pdf;


                var group = el["areas"];
                if (group != null)
                {
                    foreach (XmlElement xe in group.ChildNodes)
                    {
                        // Only elements named area with a name attribute count. The SbcArea is
                        // built from the whole element, but only its Name is carried into the
                        // field.
                        if (xe.Name == "area")
                        {
                            var attr = xe.Attributes["name"];
                            if (attr != null)
                            {
                                var area = new SbcArea(xe);
                                areas.Add(area);
                            }
                        }
                    }
                }
                // Each named area becomes a field, which gives it an area in the imported layout.
                foreach (var area in areas)
                {
                    AddField(CreateField(area.Name));
                }

                RectangleF groupRect = RectangleF.Empty;
                var rect = el.Attributes["group-rect"];
                if (rect != null)
                {
                    var rr = rect.Value.Split(';');
                    if (rr.Length == 4)
                    {
                        if (float.TryParse(rr[0], NumberStyles.Any, CultureInfo.InvariantCulture, out float a) &&
                            float.TryParse(rr[1], NumberStyles.Any, CultureInfo.InvariantCulture, out float b) &&
                            float.TryParse(rr[2], NumberStyles.Any, CultureInfo.InvariantCulture, out float c) &&
                            float.TryParse(rr[3], NumberStyles.Any, CultureInfo.InvariantCulture, out float d))
                        {
                            groupRect = new RectangleF(a, b, c, d);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the subtree and adds type to every element named condition, in any case, without
        /// descending into a condition element itself. Attributes.Append replaces an existing
        /// attribute of the same name, so a condition ends with a single type.
        /// </summary>
        private void SetConditionType(XmlElement el, string type)
        {
            foreach (XmlNode xn in el.ChildNodes)
            {
                // The "as" cast gives null for non-element nodes such as comments, which are
                // skipped.
                XmlElement xe = xn as XmlElement;
                if (xe == null) continue;
                if (xe.Name.ToLower() == "condition")
                {
                    var node = el.OwnerDocument.CreateAttribute("type");
                    node.Value = type;
                    xe.Attributes.Append(node);
                }
                else
                {
                    SetConditionType(xe, type);
                }
            }
        }

        /// <summary>
        /// Copies the saved file and overwrites filePath, so changes not yet saved are not
        /// exported. A template that was never saved fails with the copy's message.
        /// </summary>
        public string Export(string filePath)
        {
            string path = GetFolder() + this.Name + ".sbcx";

            try
            {
                System.IO.File.Copy(path, filePath, true);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Writes every setting as an attribute of xe and the rest as children in this order:
        /// barcodes, one mdx-field per field, filters, conditions, default-layout and layouts.
        /// Booleans are written as yes or no. With withoutLayouts set, the layouts element is still
        /// written, but empty.
        /// </summary>
        private void SaveXml(XmlElement xe, bool withoutLayouts = false)
        {
            var barcodes = xe.OwnerDocument.CreateElement("barcodes");
            this.barcodeData.SaveXml(barcodes);
            xe.AppendChild(barcodes);


            var output = xe.OwnerDocument.CreateAttribute("output");
            output.Value = this.outputFolder;
            xe.Attributes.Append(output);

            var dateFormat = xe.OwnerDocument.CreateAttribute("date-format");
            dateFormat.Value = this.dateFormat;
            xe.Attributes.Append(dateFormat);

            var timeFormat = xe.OwnerDocument.CreateAttribute("time-format");
            timeFormat.Value = this.timeFormat;
            xe.Attributes.Append(timeFormat);

            var dataFolder = xe.OwnerDocument.CreateAttribute("data-folder");
            dataFolder.Value = this.dataFolder;
            xe.Attributes.Append(dataFolder);

            var dataName = xe.OwnerDocument.CreateAttribute("data-name");
            dataName.Value = this.dataFileName;
            xe.Attributes.Append(dataName);

            var single = xe.OwnerDocument.CreateAttribute("single");
            single.Value = this.single ? "yes" : "no";
            xe.Attributes.Append(single);

            var link = xe.OwnerDocument.CreateAttribute("link");
            link.Value = this.link ? "yes" : "no";
            xe.Attributes.Append(link);

            var auto = xe.OwnerDocument.CreateAttribute("auto");
            auto.Value = this.auto ? "yes" : "no";
            xe.Attributes.Append(auto);

            var scan = xe.OwnerDocument.CreateAttribute("scan");
            scan.Value = this.scan.ToString();
            xe.Attributes.Append(scan);

            var page = xe.OwnerDocument.CreateAttribute("page");
            page.Value = this.pageImage ? "yes" : "no";
            xe.Attributes.Append(page);

            var white = xe.OwnerDocument.CreateAttribute("remove-white");
            white.Value = this.white ? "yes" : "no";
            xe.Attributes.Append(white);

            var perc = xe.OwnerDocument.CreateAttribute("perc-white");
            perc.Value = this.perc.ToString(CultureInfo.InvariantCulture);
            xe.Attributes.Append(perc);

            var title = xe.OwnerDocument.CreateAttribute("title");
            title.Value = this.title;
            xe.Attributes.Append(title);

            var author = xe.OwnerDocument.CreateAttribute("author");
            author.Value = this.author;
            xe.Attributes.Append(author);

            var subject = xe.OwnerDocument.CreateAttribute("subject");
            subject.Value = this.subject;
            xe.Attributes.Append(subject);

            var keywords = xe.OwnerDocument.CreateAttribute("keywords");
            keywords.Value = this.keywords;
            xe.Attributes.Append(keywords);

            var sourceProps = xe.OwnerDocument.CreateAttribute("source-properties");
            sourceProps.Value = this.sourceProps ? "yes" : "no";
            xe.Attributes.Append(sourceProps);

            var file = xe.OwnerDocument.CreateAttribute("file");
            file.Value = this.fileName;
            xe.Attributes.Append(file);

            var decimalSep = xe.OwnerDocument.CreateAttribute("decimal-separator");
            decimalSep.Value = this.decimalSeparator.ToString();
            xe.Attributes.Append(decimalSep);

            var thousandsSep = xe.OwnerDocument.CreateAttribute("thousands-separator");
            thousandsSep.Value = this.thousandsSeparator.ToString();
            xe.Attributes.Append(thousandsSep);

            var checkText = xe.OwnerDocument.CreateAttribute("check-text");
            checkText.Value = this.checkText ? "yes" : "no";
            xe.Attributes.Append(checkText);

            var syntax = xe.OwnerDocument.CreateAttribute("idx-syntax");
            syntax.Value = this.idxSyntax;
            xe.Attributes.Append(syntax);

            var xmlOutput = xe.OwnerDocument.CreateAttribute("xml-output");
            xmlOutput.Value = this.xmlOutput ? "yes" : "no";
            xe.Attributes.Append(xmlOutput);

            var xmlRelative = xe.OwnerDocument.CreateAttribute("xml-relative");
            xmlRelative.Value = this.xmlRelative ? "yes" : "no";
            xe.Attributes.Append(xmlRelative);

            var csvOutput = xe.OwnerDocument.CreateAttribute("csv-output");
            csvOutput.Value = this.csvOutput ? "yes" : "no";
            xe.Attributes.Append(csvOutput);

            var csvExt = xe.OwnerDocument.CreateAttribute("csv-extension");
            csvExt.Value = this.csvExt;
            xe.Attributes.Append(csvExt);

            var xlsxOutput = xe.OwnerDocument.CreateAttribute("xlsx-output");
            xlsxOutput.Value = this.xlsxOutput ? "yes" : "no";
            xe.Attributes.Append(xlsxOutput);

            var sheetName = xe.OwnerDocument.CreateAttribute("sheet-name");
            sheetName.Value = this.sheetName;
            xe.Attributes.Append(sheetName);

            var idxSep = xe.OwnerDocument.CreateAttribute("idx-separator");
            idxSep.Value = this.idxSep;
            xe.Attributes.Append(idxSep);

            var idxDelim = xe.OwnerDocument.CreateAttribute("idx-delimiter");
            idxDelim.Value = this.idxDelim;
            xe.Attributes.Append(idxDelim);

            var xlsxHeader = xe.OwnerDocument.CreateAttribute("xlsx-header");
            xlsxHeader.Value = this.xlsxHeader ? "yes" : "no";
            xe.Attributes.Append(xlsxHeader);

            var csvHeader = xe.OwnerDocument.CreateAttribute("csv-header");
            csvHeader.Value = this.csvHeader ? "yes" : "no";
            xe.Attributes.Append(csvHeader);

            var existing = xe.OwnerDocument.CreateAttribute("existing");
            existing.Value = this.existing.ToString();
            xe.Attributes.Append(existing);

            foreach (var field in fieldList)
            {
                var fe = xe.OwnerDocument.CreateElement("mdx-field");
                field.SaveXml(fe);
                xe.AppendChild(fe);
            }

            // Looked up first so an existing element is reused and emptied with RemoveAll, which
            // drops its attributes as well as its children. From Save the root is new, so the
            // element is created, and filters is always written empty.
            var filters = xe["filters"];
            if (filters == null)
            {
                filters = xe.OwnerDocument.CreateElement("filters");
                xe.AppendChild(filters);
            }
            else
            {
                filters.RemoveAll();
            }

            var conditions = xe["conditions"];
            if (conditions == null)
            {
                conditions = xe.OwnerDocument.CreateElement("conditions");
                xe.AppendChild(conditions);
            }
            else
            {
                conditions.RemoveAll();
            }

            SbcCondition.SaveConditions(conditions, this.condition);


            // Unlike filters, conditions and layouts, an existing default-layout is not emptied
            // before ToXml writes into it.
            var defaultLayout = xe["default-layout"];
            if (defaultLayout == null)
            {
                defaultLayout = xe.OwnerDocument.CreateElement("default-layout");
                xe.AppendChild(defaultLayout);
            }
            this.defaultLayout.ToXml(defaultLayout, fieldList.ToArray());


            var layouts = xe["layouts"];
            if (layouts == null)
            {
                layouts = xe.OwnerDocument.CreateElement("layouts");
                xe.AppendChild(layouts);
            }
            else
            {
                layouts.RemoveAll();
            }
            if (!withoutLayouts)
            {
                foreach (var layout in this.layouts)
                {
                    var le = xe.OwnerDocument.CreateElement("layout");
                    layout.ToXml(le, fieldList.ToArray());
                    layouts.AppendChild(le);
                }
            }

            // Here and in LoadXml, the split settings use the names split, split-changes,
            // split-condition and split-count. The import format read by SetXml uses
            // split-document, split-on-change, split-on-condition and split-page-count instead.
            var split = xe.OwnerDocument.CreateAttribute("split");
            split.Value = this.splitDocument ? "yes" : "no";
            xe.Attributes.Append(split);

            var append = xe.OwnerDocument.CreateAttribute("append");
            append.Value = this.append ? "yes" : "no";
            xe.Attributes.Append(append);

            var mem = xe.OwnerDocument.CreateAttribute("memory");
            mem.Value = this.mem;
            xe.Attributes.Append(mem);

            var removeBlank = xe.OwnerDocument.CreateAttribute("remove-blank");
            removeBlank.Value = this.removeBlank ? "yes" : "no";
            xe.Attributes.Append(removeBlank);

            var removePages = xe.OwnerDocument.CreateAttribute("remove-pages");
            removePages.Value = this.removePages ? "yes" : "no";
            xe.Attributes.Append(removePages);

            var pages = xe.OwnerDocument.CreateAttribute("pages");
            pages.Value = this.pages.ToString();
            xe.Attributes.Append(pages);

            var splitPages = xe.OwnerDocument.CreateAttribute("split-pages");
            splitPages.Value = this.splitPages ? "yes" : "no";
            xe.Attributes.Append(splitPages);

            var splitPageChanges = xe.OwnerDocument.CreateAttribute("split-changes");
            splitPageChanges.Value = this.splitOnChange ? "yes" : "no";
            xe.Attributes.Append(splitPageChanges);

            var splitOnCondition = xe.OwnerDocument.CreateAttribute("split-condition");
            splitOnCondition.Value = this.splitOnCondition ? "yes" : "no";
            xe.Attributes.Append(splitOnCondition);

            var splitCount = xe.OwnerDocument.CreateAttribute("split-count");
            splitCount.Value = this.splitCount.ToString();
            xe.Attributes.Append(splitCount);

            var splitArea = xe.OwnerDocument.CreateAttribute("split-area");
            splitArea.Value = this.splitArea;
            xe.Attributes.Append(splitArea);
        }

        /// <summary>
        /// Each setting is overwritten only when its attribute is present, so an absent one keeps
        /// the object's current value, except existing, which falls back to 0. The dirty flags are
        /// reset first and may be set again by the barcode data and the layouts. Bad numbers throw
        /// from int.Parse or float.Parse, and Load treats that as a failed attempt.
        /// </summary>
        private void LoadXml(XmlElement xe, Dictionary<string, byte[]> layoutsData)
        {
            shouldSave = false;
            dirty = false;

            if (xe.HasAttribute("output"))
            {
                this.outputFolder = xe.Attributes["output"].Value;
            }

            if (xe.HasAttribute("date-format"))
            {
                this.dateFormat = xe.Attributes["date-format"].Value;
            }

            if (xe.HasAttribute("time-format"))
            {
                this.timeFormat = xe.Attributes["time-format"].Value;
            }

            if (xe.HasAttribute("data-folder"))
            {
                this.dataFolder = xe.Attributes["data-folder"].Value;
            }

            if (xe.HasAttribute("data-name"))
            {
                this.dataFileName = xe.Attributes["data-name"].Value;
            }

            if (xe.HasAttribute("single"))
            {
                this.single = xe.Attributes["single"].Value == "yes";
            }

            if (xe.HasAttribute("link"))
            {
                this.link = xe.Attributes["link"].Value == "yes";
            }

            if (xe.HasAttribute("auto"))
            {
                this.auto = xe.Attributes["auto"].Value == "yes";
            }

            if (xe.HasAttribute("scan"))
            {
                this.scan = int.Parse(xe.Attributes["scan"].Value);
            }

            if (xe.HasAttribute("page"))
            {
                this.pageImage = xe.Attributes["page"].Value == "yes";
            }

            if (xe.HasAttribute("remove-white"))
            {
                this.white = xe.Attributes["remove-white"].Value == "yes";
            }

            if (xe.HasAttribute("perc-white"))
            {
                // AllowDecimalPoint permits digits and one point only, so "5.5" gives 5.5, while
                // "-1", "1,000" or a leading space throw.
                perc = float.Parse(xe.Attributes["perc-white"].Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }

            if (xe.HasAttribute("file"))
            {
                this.fileName = xe.Attributes["file"].Value;
            }

            if (xe.HasAttribute("title"))
            {
                this.title = xe.Attributes["title"].Value;
            }

            if (xe.HasAttribute("author"))
            {
                this.author = xe.Attributes["author"].Value;
            }

            if (xe.HasAttribute("subject"))
            {
                this.subject = xe.Attributes["subject"].Value;
            }

            if (xe.HasAttribute("keywords"))
            {
                this.keywords = xe.Attributes["keywords"].Value;
            }

            if (xe.HasAttribute("source-properties"))
            {
                this.sourceProps = xe.Attributes["source-properties"].Value == "yes";
            }

            if (xe.HasAttribute("decimal-separator"))
            {
                decimalSeparator = int.Parse(xe.Attributes["decimal-separator"].Value);
            }

            if (xe.HasAttribute("thousands-separator"))
            {
                thousandsSeparator = int.Parse(xe.Attributes["thousands-separator"].Value);
            }

            if (xe.HasAttribute("idx-syntax"))
            {
                this.idxSyntax = xe.Attributes["idx-syntax"].Value;
            }

            if (xe.HasAttribute("xml-output"))
            {
                this.xmlOutput = xe.Attributes["xml-output"].Value == "yes";
            }

            if (xe.HasAttribute("xml-relative"))
            {
                this.xmlRelative = xe.Attributes["xml-relative"].Value == "yes";
            }

            if (xe.HasAttribute("csv-output"))
            {
                this.csvOutput = xe.Attributes["csv-output"].Value == "yes";
            }

            if (xe.HasAttribute("csv-extension"))
            {
                this.csvExt = xe.Attributes["csv-extension"].Value;
            }

            if (xe.HasAttribute("xlsx-output"))
            {
                this.xlsxOutput = xe.Attributes["xlsx-output"].Value == "yes";
            }

            if (xe.HasAttribute("sheet-name"))
            {
                this.sheetName = xe.Attributes["sheet-name"].Value;
            }

            if (xe.HasAttribute("idx-separator"))
            {
                this.idxSep = xe.Attributes["idx-separator"].Value;
            }

            if (xe.HasAttribute("idx-delimiter"))
            {
                this.idxDelim = xe.Attributes["idx-delimiter"].Value;
            }

            if (xe.HasAttribute("xlsx-header"))
            {
                this.xlsxHeader = xe.Attributes["xlsx-header"].Value == "yes";
            }

            if (xe.HasAttribute("csv-header"))
            {
                this.csvHeader = xe.Attributes["csv-header"].Value == "yes";
            }

            if (xe.HasAttribute("check-text"))
            {
                this.checkText = xe.Attributes["check-text"].Value == "yes";
            }

            if (xe.HasAttribute("existing"))
            {
                this.existing = int.Parse(xe.Attributes["existing"].Value);
            }
            else
            {
                this.existing = 0;
            }

            // Names are compared trimmed and case-insensitively, and the first one wins, so "Total
            // " after "total" is dropped.
            this.fieldList.Clear();
            foreach (XmlNode xn in xe.ChildNodes)
            {
                if (xn.Name == "mdx-field")
                {
                    var field = SbcField.FromXml((XmlElement)xn);

                    //Check "duplicate" fields
                    bool contains = false;
                    foreach (var f in fieldList)
                    {
                        if (f.Name.ToLower().Trim() == field.Name.ToLower().Trim())
                        {
                            contains = true;
                            break;
                        }
                    }
                    if (!contains)
                    {
                        this.fieldList.Add(field);
                    }
                }
            }

            var barcodes = xe["barcodes"];
            if (barcodes != null)
            {
                // Built from the fields kept above, so the barcode entries are read against the
                // deduplicated names.
                var fieldNames = new HashSet<string>();
                foreach (var field in this.fieldList)
                {
                    fieldNames.Add(field.Name);
                }
                // Conditions on the whole page read with the types kept for "<PAGE>".
                fieldNames.Add("<PAGE>");

                // When the barcode data reports true, shouldSave makes IsDirty true straight after
                // the load.
                if (this.barcodeData.LoadXml(barcodes, fieldNames))
                {
                    shouldSave = true;
                }
            }

            // Cleared even when the file has no conditions element, so no condition from an
            // earlier load remains.
            this.condition.Clear();
            var cond = xe["conditions"];
            if (cond != null)
            {
                SbcCondition.LoadConditions(cond, condition);
            }


            var defaultLayout = xe["default-layout"];
            if (defaultLayout != null)
            {
                // The default layout is filled in place and not reset first, unlike layouts, which
                // are cleared and rebuilt.
                this.defaultLayout.FromXml(defaultLayout, layoutsData);
            }

            this.layouts.Clear();

            var layouts = xe["layouts"];
            if (layouts != null)
            {
                foreach (XmlElement c in layouts.ChildNodes)
                {
                    if (c.Name == "layout")
                    {
                        var layout = new SbcLayout(c.Attributes["name"].Value);
                        // A layout whose FromXml returns true marks the template dirty, so IsDirty
                        // can be true right after a successful load.
                        if (layout.FromXml(c, layoutsData))
                        {
                            dirty = true;
                        }
                        this.layouts.Add(layout);
                    }
                }

            }

            if (xe.HasAttribute("split"))
            {
                this.splitDocument = xe.Attributes["split"].Value == "yes";
            }

            if (xe.HasAttribute("append"))
            {
                this.append = xe.Attributes["append"].Value == "yes";
            }

            if (xe.HasAttribute("memory"))
            {
                this.mem = xe.Attributes["memory"].Value;
            }

            if (xe.HasAttribute("remove-blank"))
            {
                this.removeBlank = xe.Attributes["remove-blank"].Value == "yes";
            }

            if (xe.HasAttribute("remove-pages"))
            {
                this.removePages = xe.Attributes["remove-pages"].Value == "yes";
            }

            if (xe.HasAttribute("pages"))
            {
                this.pages = int.Parse(xe.Attributes["pages"].Value);
            }

            if (xe.HasAttribute("split-pages"))
            {
                this.splitPages = xe.Attributes["split-pages"].Value == "yes";
            }

            if (xe.HasAttribute("split-changes"))
            {
                this.splitOnChange = xe.Attributes["split-changes"].Value == "yes";
            }

            if (xe.HasAttribute("split-condition"))
            {
                this.splitOnCondition = xe.Attributes["split-condition"].Value == "yes";
            }

            if (xe.HasAttribute("split-count"))
            {
                this.splitCount = int.Parse(xe.Attributes["split-count"].Value);
            }

            if (xe.HasAttribute("split-area"))
            {
                this.splitArea = xe.Attributes["split-area"].Value;
            }
        }

        /// <summary>
        /// Returns the template to an empty state, with Name blank and no fields, barcodes, layouts
        /// or conditions. dateFormat, timeFormat, perc, existing, xmlName, application and the
        /// default layout keep their values.
        /// </summary>
        public void Clear(bool addedNew)
        {
            this.barcodeData.Barcodes.Clear();
            this.Name = "";
            fieldList.Clear();

            this.dirty = false;
            this.shouldSave = false;

            this.outputFolder = "";
            this.dataFolder = "";
            this.dataFileName = "";
            this.single = false;
            this.link = false;
            this.auto = false;
            this.scan = 5;
            this.pageImage = false;
            this.white = false;
            this.fileName = "%FILENAME%";

            this.xmlOutput = true;
            this.xmlRelative = false;
            this.xlsxOutput = false;
            this.csvOutput = false;
            this.csvExt = "csv";
            this.idxSyntax = "";
            this.idxSep = ";";
            this.idxDelim = "\"";
            this.sheetName = "SplitBarcode";
            this.xlsxHeader = true;
            this.csvHeader = true;

            ClearFields();

            DefaultSeparators();

            this.layouts.Clear();
            this.condition.Clear();

            this.splitDocument = false;
            this.append = false;
            this.removeBlank = false;
            this.removePages = false;
            this.pages = 1;
            this.splitPages = false;
            this.splitOnChange = false;
            this.splitOnCondition = false;
            this.splitCount = 1;
            this.splitArea = "";

            this.title = "";
            this.author = "";
            this.subject = "";
            this.keywords = "";
            this.sourceProps = false;

            this.checkText = false;
        }

        /// <summary>
        /// Resets both codes to 0 before testing the culture, so each call drops any values a user
        /// set.
        /// </summary>
        private void DefaultSeparators()
        {
            decimalSeparator = 0;
            thousandsSeparator = 0;
            // Only cultures whose name starts with "de" get decimal separator 1; every other
            // culture, the invariant one included, keeps 0.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de"))
            {
                decimalSeparator = 1;
            }
        }

        /// <summary>
        /// Trims the name but does not add the field; AddField does that. No check against existing
        /// names is made here or in AddField.
        /// </summary>
        public SbcField CreateField(string name)
        {
            return new SbcField(name.Trim());
        }

        public void ClearFields()
        {
            fieldList.Clear();
        }



        /// <summary>
        /// Appends the field and gives every layout, and the default layout, an area with the same
        /// name, so each field has an area everywhere.
        /// </summary>
        public void AddField(SbcField field)
        {
            fieldList.Add(field);
            foreach (var layout in layouts)
            {
                layout.AddArea(field.Name);
            }
            defaultLayout.AddArea(field.Name);
        }

        /// <summary>
        /// Matches the name exactly, case included, and removes only the first such field, along
        /// with the same-named areas in every layout. An unknown name changes nothing.
        /// </summary>
        public void DeleteField(string name)
        {
            SbcField remove = null;
            foreach (var field in fieldList)
            {
                if (field.Name == name)
                {
                    remove = field;
                    break;
                }
            }
            if (remove != null)
            {
                fieldList.Remove(remove);
                foreach (var layout in layouts)
                {
                    layout.DeleteArea(remove.Name);
                }
                defaultLayout.DeleteArea(remove.Name);
            }
        }

        /// <summary>
        /// Fills gaps in each layout from the default layout. An empty Prototype takes the
        /// default's, and an area with an empty Rect takes Page and Rect from the first default
        /// area of the same name. Areas that already have a rectangle, and names the default lacks,
        /// stay as they are.
        /// </summary>
        public void UseDefault()
        {
            foreach (var layout in layouts)
            {
                if (layout.Prototype.Length == 0)
                {
                    layout.Prototype = this.defaultLayout.Prototype;
                }

                foreach (var area in layout.Areas)
                {
                    if (area.Rect.IsEmpty)
                    {
                        foreach (var def in defaultLayout.Areas)
                        {
                            if (area.Name == def.Name)
                            {
                                area.Page = def.Page;
                                area.Rect = def.Rect;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first field with oldName, or already named newName, is renamed, and its areas
        /// in every layout are renamed with it. If no field matches, nothing changes.
        /// </summary>
        public void RenameField(string oldName, string newName)
        {
            foreach (var f in fieldList)
            {
                // The template editor renames the field object as the name is typed, so the
                // field may already carry newName; its areas still carry oldName.
                if (f.Name == oldName || f.Name == newName)
                {
                    f.Name = newName;
                    foreach (var layout in layouts)
                    {
                        layout.RenameArea(oldName, newName);
                    }
                    defaultLayout.RenameArea(oldName, newName);
                    // Stops after the first match, so a second field with either name keeps its
                    // name.
                    break;
                }
            }
        }

        /// <summary>
        /// Ends with a backslash so callers append name + ".sbcx" directly; for example, Invoices
        /// gives the common application data folder plus \SplitBarcode\Invoices.sbcx.
        /// </summary>
        public static string GetFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SplitBarcode\\";
        }

        /// <summary>
        /// Creates the folder on first use and returns the full paths of the .sbcx files directly
        /// in it, not in subfolders.
        /// </summary>
        public static string[] GetTemplates()
        {
            var folder = GetFolder();
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            return Directory.GetFiles(folder, "*.sbcx");
        }




        public string OutputFolder
        {
            get { return outputFolder; }
            set { outputFolder = value; }
        }

     
        public string DataFolder
        {
            get { return dataFolder; }
            set { dataFolder = value; }
        }

        public string DataFileName
        {
            get { return dataFileName; }
            set { dataFileName = value; }
        }

        public bool Single
        {
            get { return single; }
            set { single = value; }
        }

        public bool Link
        {
            get { return link; }
            set { link = value; }
        }

        public bool Auto
        {
            get { return auto; }
            set { auto = value; }
        }

        public int Scan
        {
            get { return scan; }
            set { scan = value; }
        }

        public bool PageImage
        {
            get { return pageImage; }
            set { pageImage = value; }
        }

        public bool XmlOutput
        {
            get { return xmlOutput; }
            set { xmlOutput = value; }
        }
        public bool XmlRelative
        {
            get { return xmlRelative; }
            set { xmlRelative = value; }
        }

        public bool XlsxOutput
        {
            get { return xlsxOutput; }
            set { xlsxOutput = value; }
        }

        public bool CsvOutput
        {
            get { return csvOutput; }
            set { csvOutput = value; }
        }

        public string CsvExt
        {
            get { return csvExt; }
            set { csvExt = value; }
        }

        public string IdxSyntax
        {
            get { return idxSyntax; }
            set { idxSyntax = value; }
        }

        public string IdxSep
        {
            get { return idxSep; }
            set { idxSep = value; }
        }
        public string IdxDelim
        {
            get { return idxDelim; }
            set { idxDelim = value; }
        }
        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
        public bool XlsxHeader
        {
            get { return xlsxHeader; }
            set { xlsxHeader = value; }
        }
        public bool CsvHeader
        {
            get { return csvHeader; }
            set { csvHeader = value; }
        }

        public string XmlName
        {
            get { return xmlName; }
            set { xmlName = value; }
        }

        public bool White
        {
            get { return white; }
            set { white = value; }
        }

        public float Perc
        {
            get { return perc; }
            set { perc = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// A numeric code saved as decimal-separator; DefaultSeparators picks its start value from
        /// the current culture.
        /// </summary>
        public int DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        public int ThousandsSeparator
        {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Keywords
        {
            get { return keywords; }
            set { keywords = value; }
        }

        public string Application
        {
            get { return application; }
            set { application = value; }
        }

        public bool SourceProps
        {
            get { return sourceProps; }
            set { sourceProps = value; }
        }

        /// <summary>
        /// Returns a new array on each call, so changing the array leaves the template's list
        /// alone, though the SbcField objects are shared.
        /// </summary>
        public SbcField[] Fields
        {
            get { return fieldList.ToArray(); }
        }

        /// <summary>
        /// regular selects fields whose StampType is false and stamp selects those where it is
        /// true. Both true returns every field, both false returns an empty array, and the order
        /// follows fieldList.
        /// </summary>
        public SbcField[] GetFields(bool regular, bool stamp)
        {
            List<SbcField> list = new List<SbcField>();
            foreach (SbcField field in fieldList)
            {
                if ((field.StampType && stamp) || (!field.StampType && regular))
                {
                    list.Add(field);
                }
            }
            return list.ToArray();
        }
    }
}

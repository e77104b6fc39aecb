/*
 * Runs barcode-driven document processing for one input: it turns a stored template and layout
 * into a RunnerTemplate, tests that template's condition tree against page reads to decide whether
 * the template applies and which pages to drop, and cleans read text into output values.
 * LoadRunnerTemplate is the usual first call; its result carries the per-area cleaning settings
 * that TrimField reads by area id, and the condition copies that MatchTemplate, MatchCondition,
 * MatchDelete and DeletePages walk. Barcodes are read through a VintaEngine either live, by
 * GetText, which also records LastResults, or from the per-page cache that AddResults fills.
 * GetResult, ReplaceField and the named-area branches of MatchDelete read that cache, so
 * AddResults must run before them. Pages marked through DeletePage are tracked separately for
 * blank-page queries, XmlDoc with GetElement and SetAttribute builds an XML tree under a
 * SplitBarcode root, and UpdateData handlers can rewrite metadata through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Aspose.Cells;
using GalraBex.Properties;
using Vintasoft.Barcode;
using Vintasoft.Imaging;

namespace GalraBex
{
    /// <summary>
    /// Main class containing methods and data.
    /// </summary>
    public class SbcRunner
    {
        /// <summary>
        /// The delegate for the Update Data event.
        /// </summary>
        /// <param name="filePath">Name of exchange document file containing
        /// new values for Title, Author, etc.</param>
        /// <param name="title">Document title.</param>
        /// <param name="author">Document author.</param>
        /// <param name="subject">Document subject.</param>
        /// <param name="keywords">Document keywords.</param>
        /// <param name="application">Application used to create this PDF doc.</param>
        /// <param name="producer">Name of the producer of this PDF doc.</param>
        /// <param name="outFolder">Changes to the default output folder.</param>
        /// <param name="dataFolder">Changes to the default data file folder.</param>
        public delegate void UpdateDataDelegate(string filePath, ref string title, ref string author, ref string subject,
            ref string keywords, ref string application,
            ref string producer, ref string outFolder, ref string dataFolder);

        /// <summary>
        /// The Update Data event.
        /// </summary>
        public event UpdateDataDelegate UpdateData = null;

        /// <summary>
        /// Raises the Update Data event if anyone is subscribed.
        /// </summary>
        /// <param name="filePath">Name of exchange document file.</param>
        /// <param name="title">Document title.</param>
        /// <param name="author">Document author.</param>
        /// <param name="subject">Document subject.</param>
        /// <param name="keywords">Document keywords.</param>
        /// <param name="application">Application used to create this PDF doc.</param>
        /// <param name="producer">Name of the producer of this PDF doc.</param>
        /// <param name="outFolder">Changes to the default output folder.</param>
        /// <param name="dataFolder">Changes to the default data file folder.</param>
        public void FireUpdateData(string filePath, ref string title, ref string author, ref string subject,
            ref string keywords, ref string application,
            ref string producer, ref string outFolder, ref string dataFolder)
        {
            // Handlers run in subscription order, and every argument after filePath is passed by
            // ref, so each handler sees the values left by the one before it and the caller gets
            // the last handler's values. With no subscribers the ref arguments come back
            // unchanged.
            if (UpdateData != null)
            {
                UpdateData(filePath, ref title, ref author, ref subject, ref keywords, ref application,
                    ref producer, ref outFolder, ref dataFolder);
            }
        }

        /// <summary>
        /// Application metadata of new doc.
        /// </summary>
        internal string Application = "";

        /// <summary>
        /// Author metadata of new doc.
        /// </summary>
        internal string Author = "";

        /// <summary>
        /// Title metadata of new doc.
        /// </summary>
        internal string Title = "";

        /// <summary>
        /// Subject metadata of new doc.
        /// </summary>
        internal string Subject = "";

        /// <summary>
        /// Keywords metadata of new doc.
        /// </summary>
        internal string Keywords = "";

        /// <summary>
        /// Producer metadata of new doc.
        /// </summary>
        internal string Producer = "";

        /// <summary>
        /// Changes the output folder.
        /// </summary>
        internal string ChangedOutputFolder = "";

        /// <summary>
        /// Changes the data folder.
        /// </summary>
        internal string ChangedDataFolder = "";

        /// <summary>
        /// The name of the file been processed.
        /// </summary>
        internal string fileName = "";

        /// <summary>
        /// If true, test file only.
        /// </summary>
        internal bool test = false;

        /// <summary>
        /// The path to save metadata found in processed file.
        /// </summary>
        internal List<string> processed = new List<string>();

        /// <summary>
        /// The name of the path where the Master Extractor templates are.
        /// </summary>
        private string[] mdxTemplates = null;

        /// <summary>
        /// Folder that Templates scans for .pmx files; the constructor sets it to the common
        /// application data folder plus SplitBarcode.
        /// </summary>
        private string mdxPath = "";

        /// <summary>
        /// Collection of Lookup areas and their treated values.
        /// </summary>
        public Dictionary<string, int[]> Splits = new Dictionary<string, int[]>();

        /// <summary>
        /// The date time at the begining.
        /// </summary>
        private DateTime start = DateTime.Now;

        /// <summary>
        /// Property to get and set the start time.
        /// </summary>
        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        /// <summary>
        /// Marks a page to be deleted depending if the page is blank or not.
        /// </summary>
        /// <param name="page">The page number.</param>
        /// <param name="blank">True if the page is blank;</param>
        public void DeletePage(int page, bool blank)
        {
            // Overwrites any earlier flag for the same page, so the last call decides whether the
            // page counts as blank. Keys are stored as given, with no range check.
            deletedPages[page] = blank;
        }

        /// <summary>
        /// Returns true if the page was deleted.
        /// </summary>
        /// <param name="page">The page number.</param>
        /// <returns>True if the page has been previously marked to be deleted.</returns>
        public bool IsPageDeleted(int page)
        {
            // True for any marked page, whether its blank flag is true or false; IsPageBlank is
            // the call that also checks the flag.
            if (deletedPages.ContainsKey(page))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the last page deleted and marked as a blank page.
        /// </summary>
        /// <returns>The page number.</returns>
        public int GetMaxBlankPage()
        {
            // Starting at 0 makes the result 0 when nothing is marked, or when every marked key is
            // zero or negative. Every marked page counts here, blank or not: marks for page 3
            // (blank) and page 7 (not blank) give 7.
            int max = 0;
            foreach (int n in deletedPages.Keys)
            {
                if (max < n)
                {
                    max = n;
                }
            }
            return max;
        }

        /// <summary>
        /// Returns true if a page has been deleted and is also a blank page.
        /// </summary>
        /// <param name="page">The page number.</param>
        /// <returns>True if the page has been previously marked to be deleted and blank.</returns>
        public bool IsPageBlank(int page)
        {
            // An unmarked page reads as not blank, so this cannot tell an unmarked page from one
            // marked with blank set to false.
            if (deletedPages.ContainsKey(page))
            {
                return deletedPages[page];
            }
            return false;
        }

        /// <summary>
        /// The results of a barcode read.
        /// </summary>
        private Dictionary<int, Dictionary<string, BarcodeResults>> results =
            new Dictionary<int, Dictionary<string, BarcodeResults>>();

        /// <summary>
        /// Keeps track of deleted pages and blank pages.
        /// </summary>
        private Dictionary<int, bool> deletedPages = new Dictionary<int, bool>();

        /// <summary>
        /// Adds the results for barcode reads for a page using an area name.
        /// </summary>
        /// <param name="page">The page number.</param>
        /// <param name="field">The area name.</param>
        /// <param name="res">The barcode results.</param>
        public void AddResults(int page, string field, BarcodeResults res)
        {
            // Creates the inner map on the first area stored for a page; a second call with the
            // same page and area replaces the earlier results.
            if (!results.ContainsKey(page))
            {
                results[page] = new Dictionary<string, BarcodeResults>();
            }
            results[page][field] = res;
        }

        /// <summary>
        /// Returns the barcode results for a page by using an area name.
        /// </summary>
        /// <param name="page">The page number.</param>
        /// <param name="field">The area name.</param>
        /// <returns>The barcode results.</returns>
        public BarcodeResults GetResult(int page, string field)
        {
            // Both levels are checked, so a missing page or a missing area yields
            // BarcodeResults.Empty instead of throwing, and callers such as ReplaceField use the
            // result without a null check.
            if (results.ContainsKey(page))
            {
                if (results[page].ContainsKey(field))
                {
                    return results[page][field];
                }
            }
            return BarcodeResults.Empty;
        }

        /// <summary>
        /// Returns the pages where barcodes were found.
        /// </summary>
        /// <returns>An array of page numbers.</returns>
        public int[] GetResultPages()
        {
            // Pages come back in the dictionary's key order, unsorted, in the same numbering
            // AddResults was given.
            return results.Keys.ToArray();
        }
        /// <summary>
        /// Replaces the area field in a string.
        /// </summary>
        /// <param name="val">The string where the barcode results will be placed.</param>
        /// <param name="rt">The template.</param>
        /// <param name="ra">The area.</param>
        /// <param name="pages">Array of page numbers for the pages used to create the doc.</param>
        /// <param name="html">Determines if certain unicode characrers are replaced.</param>
        /// <param name="p0">Used for updating split field in user dialog of Single option.</param>
        /// <returns>The new string with the replaced results.</returns>
        public string ReplaceField(string val, RunnerTemplate rt, RunnerArea ra, int[] pages, bool html, int p0 = 1, int index = -1)
        {
            // br stays Empty and page stays 0 when no listed page has text for this area, and then
            // the bc_page placeholder comes out empty.
            BarcodeResults br = BarcodeResults.Empty;
            int page = 0;
            for (int i = 0; i < pages.Length; i++)
            {
                // pages holds one-based page numbers while the result cache is keyed zero-based,
                // so page 5 is looked up under 4.
                int n = pages[i] - 1;
                BarcodeResults res = GetResult(n, ra.Name);
                // The first page in array order with any text wins; later pages are not looked at.
                if (res.GetText().Length > 0)
                {
                    br = res;
                    page = n + 1;
                    if (rt.Single)
                    {
                        // For a single document the page is reported relative to p0: with pages
                        // {5,6,7}, a hit on page 6 and p0 = 5 gives 6 - 5 + 1 = 2. With the
                        // default p0 = 1 the number stays absolute.
                        page = page - p0 + 1;
                    }
                    break;
                }
            }
            // An index of -1 fills the placeholders from all barcodes found in the area; any other
            // value describes just the barcode at that position in br.
            if (index == -1)
            {
                string text = br.GetText();
                // bc_read receives the raw joined text before TrimField runs, so it keeps
                // characters the template would strip, and it is never HTML-escaped in this
                // branch.
                string par = "%AREA-" + ra.Name + "-bc_read%";
                val = val.Replace(par, text);
                par = "%AREA-" + ra.Name + "-bc_processed%";
                // The processed text feeds both bc_processed and the bare %AREA-name% token, and
                // HTML escaping applies only to this processed text.
                text = TrimField(text, rt, ra);
                if (html)
                {
                    text = SbcHelper.ReplaceNotAllowed(text);
                }
                val = val.Replace(par, text);
                par = "%AREA-" + ra.Name + "%";
                val = val.Replace(par, text);
                par = "%AREA-" + ra.Name + "-bc_page%";
                // A page of 0 means nothing was found, and it prints as an empty string instead of
                // 0.
                val = val.Replace(par, page > 0 ? page.ToString() : "");
                par = "%AREA-" + ra.Name + "-bc_type%";
                text = "";
                foreach (BarcodeType bct in br.Types)
                {
                    // Types, and the directions below, are joined with commas and the trailing
                    // comma is trimmed, so two barcodes give "a,b" and none give an empty string.
                    text += bct.ToString() + ",";
                }
                val = val.Replace(par, text.TrimEnd(new char[] { ',' }));
                par = "%AREA-" + ra.Name + "-bc_dir%";
                text = "";
                foreach (ScanDirection bcd in br.Directions)
                {
                    text += bcd.ToString() + ",";
                }
                val = val.Replace(par, text.TrimEnd(new char[] { ',' }));
                // The first rectangle starts the combined box, so it does not reach to the origin.
                RectangleF rect = RectangleF.Empty;
                foreach (RectangleF r2 in br.Rectangles)
                {
                    rect = rect == RectangleF.Empty ? r2 : RectangleF.Union(rect, r2);
                }
                // All four box values use two decimals in the current culture, so a left edge of
                // 12.5 prints as 12.50, or 12,50 where the comma is the decimal mark. An empty box
                // prints nothing.
                par = "%AREA-" + ra.Name + "-bc_left%";
                float left = rect.Left;
                val = val.Replace(par, rect.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_top%";
                left = rect.Top;
                val = val.Replace(par, rect.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_width%";
                left = rect.Width;
                val = val.Replace(par, rect.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_height%";
                left = rect.Height;
                val = val.Replace(par, rect.IsEmpty ? "" : left.ToString("0.00"));
            }
            else
            {
                // In this branch bc_read and bc_processed use only the barcode at index, while
                // %AREA-name% further down gets the full joined text with no trimming.
                string text = br.GetText(index);
                if (html)
                {
                    text = SbcHelper.ReplaceNotAllowed(text);
                }
                string par = "%AREA-" + ra.Name + "-bc_read%";
                val = val.Replace(par, text);
                par = "%AREA-" + ra.Name + "-bc_processed%";
                text = TrimField(text, rt, ra);
                if (html)
                {
                    text = SbcHelper.ReplaceNotAllowed(text);
                }
                val = val.Replace(par, text);
                // text2 is the untrimmed text of every barcode in the area, not just the one at
                // index.
                string text2 = br.GetText();
                par = "%AREA-" + ra.Name + "%";
                val = val.Replace(par, text2);
                par = "%AREA-" + ra.Name + "-bc_page%";
                val = val.Replace(par, page > 0 ? page.ToString() : "");
                par = "%AREA-" + ra.Name + "-bc_type%";
                // Type, direction and rectangle come from the single barcode at index, instead of
                // lists or a union of boxes.
                val = val.Replace(par, br.GetType(index).ToString());
                par = "%AREA-" + ra.Name + "-bc_dir%";
                val = val.Replace(par, br.GetDirection(index).ToString());
                RectangleF r = br.GetRectangle(index);
                par = "%AREA-" + ra.Name + "-bc_left%";
                float left = r.Left;
                val = val.Replace(par, r.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_top%";
                left = r.Top;
                val = val.Replace(par, r.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_width%";
                left = r.Width;
                val = val.Replace(par, r.IsEmpty ? "" : left.ToString("0.00"));
                par = "%AREA-" + ra.Name + "-bc_height%";
                left = r.Height;
                val = val.Replace(par, r.IsEmpty ? "" : left.ToString("0.00"));
            }
            return val;
        }

        /// <summary>
        /// The last barcode results.
        /// </summary>
        private BarcodeResults lastResults = null;

        /// <summary>
        /// Gets the last barcode results.
        /// </summary>
        public BarcodeResults LastResults
        {
            // Null until GetText has run once; after that it holds the results of the latest
            // GetText call, including the calls made inside MatchCondition.
            get { return lastResults; }
        }

        /// <summary>
        /// Returns a child element of the given parent, creating it when missing or when requested.
        /// </summary>
        /// <param name="name">The element name.</param>
        /// <param name="parent">The parent element; the document root if null.</param>
        /// <param name="newElement">If true, always creates a new element.</param>
        /// <returns>The element.</returns>
        public XmlElement GetElement(string name, XmlElement parent = null, bool newElement = false)
        {
            // A null parent means the document root, which the constructor creates, so the default
            // always has an element to work on.
            if (parent == null)
            {
                parent = XmlDoc.DocumentElement;
            }
            // The XmlNode indexer returns the first child element with this name, or null when
            // there is none.
            XmlElement el = parent[name];
            // With newElement false, repeated calls reuse one child; with true, every call appends
            // a new sibling, e.g. to build repeated records under one parent.
            if (el == null || newElement)
            {
                el = XmlDoc.CreateElement(name);
                parent.AppendChild(el);
            }
            return el;
        }

        /// <summary>
        /// Sets an attribute value, creating the attribute when missing.
        /// </summary>
        /// <param name="e">The element.</param>
        /// <param name="name">The attribute name.</param>
        /// <param name="value">The attribute value.</param>
        public void SetAttribute(XmlElement e, string name, string value)
        {
            // The attribute is created through XmlDoc, so e must belong to that document; an
            // existing attribute just has its value replaced.
            XmlAttribute attr = e.Attributes[name];
            if (attr == null)
            {
                attr = XmlDoc.CreateAttribute(name);
                e.Attributes.Append(attr);
            }
            attr.Value = value;
        }

        /// <summary>
        /// The path to the current xml template.
        /// </summary>
        public string XmlPath { get; set; } = "";
        /// <summary>
        /// The xml data of the current loaded template.
        /// </summary>
        public XmlDocument XmlDoc { get; set; } = new XmlDocument();

        /// <summary>
        /// The constructor.
        /// </summary>
        public SbcRunner()
        {
            // Templates lists files from this folder, so the folder is fixed here once per
            // instance.
            mdxPath = Environment.GetFolderPath(
                      Environment.SpecialFolder.CommonApplicationData) +
                      "\\SplitBarcode";
            XmlElement el;
            // The root element gives XmlDoc a DocumentElement, which GetElement falls back to when
            // no parent is passed.
            el = XmlDoc.CreateElement("SplitBarcode");
            XmlDoc.AppendChild(el);
        }

        /// <summary>
        /// Substitutes the parameters such as %TIME% in a string.
        /// </summary>
        /// <param name="str">The string where the parameters is replaced.</param>
        /// <param name="filename">The filename used to replace the filename parameter.</param>
        /// <param name="inputPath">The input path used to replace the input parameter.</param>
        /// <param name="template">The template used to replace template parameter.</param>
        /// <param name="layout">The layout used to replace the layout parameter.</param>
        /// <returns>The substituted string.</returns>
        internal static string Substitute(string str, string filename, string inputPath,
            string template, string layout)
        {
            // One timestamp is taken, so %TIME% and %DATE% describe the same moment.
            DateTime d = DateTime.Now;
            // In .NET custom formats ':' and '/' are the culture's time and date separators, so
            // the output follows the current culture rather than always using those characters.
            str = str.Replace("%TIME%", d.ToString("HH:mm:ss"));
            str = str.Replace("%DATE%", d.ToString("yyyy/MM/dd"));
            // Tokens match case-sensitively and in this order, so a filename that contains
            // %TEMPLATE% or %LAYOUT% also has that token replaced by a later line.
            str = str.Replace("%FILENAME%", filename);
            // Both output tokens are replaced with empty strings rather than a value.
            str = str.Replace("%OUTPUT-FOLDER%", "");
            str = str.Replace("%INPUT-PATH%", inputPath);
            str = str.Replace("%OUTPUT-PATH%", "");
            str = str.Replace("%TEMPLATE%", template);
            str = str.Replace("%LAYOUT%", layout);
            return str;
        }

        /// <summary>
        /// Returns an array of templates names.
        /// </summary>
        public string[] Templates
        {
            get
            {
                //save it as a member so it doesn't have to be generated each time
                if (mdxTemplates == null)
                {
                    // The list is built once per instance; .pmx files added to the folder later
                    // are not seen until a new SbcRunner is made.
                    List<string> list = new List<string>();
                    if (!Directory.Exists(mdxPath))
                    {
                        // Creating a missing folder lets the first call return an empty array
                        // instead of throwing from GetFiles.
                        Directory.CreateDirectory(mdxPath);
                    }
                    foreach (string f in Directory.GetFiles(mdxPath))
                    {
                        // The extension compare ignores case, so .PMX also counts; names are
                        // returned without folder or extension.
                        if (Path.GetExtension(f).ToLower() == ".pmx")
                        {
                            list.Add(Path.GetFileNameWithoutExtension(f));
                        }
                    }
                    mdxTemplates = list.ToArray();
                }
                return mdxTemplates;
            }
        }

        /// <summary>
        /// Remove split conditions;
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="split">The split to be removed.</param>
        /// <returns></returns>
        private bool TrimSplit(SbcCondition condition, bool split)
        {
            // any reports whether this level kept at least one Condition leaf, either directly or
            // through a Condition child with something kept under it.
            bool any = false;
            foreach (SbcCondition c in condition.Conditions)
            {
                // Only nodes named Condition are filtered and recursed into. Every other child,
                // such as a group node, is tagged and kept whole, with its own subtree left
                // untouched.
                if (c.Name == "Condition")
                {
                    // A Condition is kept when its Type has 'S' on a split pass or 'D' on the
                    // other pass, or when something under it survived. Example: with split true,
                    // leaves of type "SD" and "D" keep only the first.
                    if ((split && c.Type.Contains('S')) || (!split && c.Type.Contains('D')) || TrimSplit(c, split))
                    {
                        any = true;
                        c.Tagged = true;
                        condition.Tagged = true;
                    }
                }
                else
                {
                    c.Tagged = true;
                }
            }
            // Kept children are gathered first, and then the node is cleared and rebuilt from them
            // in their original order.
            List<SbcCondition> kids = new List<SbcCondition>();
            foreach (SbcCondition c in condition.Conditions)
            {
                if (c.Tagged)
                {
                    kids.Add(c);
                }
            }
            condition.Clear();
            foreach (SbcCondition c in kids)
            {
                condition.AddCondition(c);
            }

            return any;
        }

        /// <summary>
        /// Load a template.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="layoutName">The layout.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="error">The error.</param>
        /// <param name="templatesCache">The dictionary of templates loaded.</param>
        /// <returns>The RunnerTemplate</returns>
        public RunnerTemplate LoadRunnerTemplate(string templateName, string layoutName,
            string folder, ref string error, Dictionary<string, SbcTemplate> templatesCache)
        {
            // The RunnerTemplate is built before loading and is dropped when error is set, so the
            // caller receives null instead.
            RunnerTemplate rt = new RunnerTemplate(templateName, layoutName);

            // This TemplateCache avoids having to load each time
            SbcTemplate temp = new SbcTemplate();
            // A cache hit skips Load and leaves error as the caller passed it, so error must
            // arrive empty, or a cached template returns null.
            if (templatesCache.ContainsKey(templateName))
            {
                temp = templatesCache[templateName];
            }
            else
            {
                string path = "";
                // An empty folder passes an empty path to Load; otherwise the path is
                // folder\templateName.sbcx.
                if (folder.Length > 0)
                {
                    path = folder + "\\" + templateName + ".sbcx";
                }
                error = temp.Load(templateName, path);
                // Only templates that loaded without error are cached, so a name that failed is
                // loaded again on the next call.
                if (error.Length == 0)
                {
                    templatesCache[templateName] = temp;
                }
            }

            if (error.Length == 0)
            {
                // UseDefault runs on every load, including on cached instances.
                temp.UseDefault();

                SbcLayout layout = null;
                // realLayouts collects every layout name in the template even when the requested
                // layout is missing. In that case the method returns a template with no areas,
                // stamps, conditions or settings copied.
                foreach (SbcLayout lt in temp.Layouts)
                {
                    rt.realLayouts.Add(lt.Name);
                    if (lt.Name == layoutName)
                    {
                        layout = lt;
                    }
                }
                rt.BarcodeData = temp.BarcodeData;

                if (layout != null)
                {
                    // The first field set becomes AreaList entries and the second becomes
                    // StampList entries in the two loops further down.
                    SbcField[] templateFields1 = temp.GetFields(true, false);
                    SbcField[] templateFields2 = temp.GetFields(false, true);
                    // Matches areas in template to layout

                    Dictionary<SbcField, SbcFieldLayout> zones = new Dictionary<SbcField, SbcFieldLayout>();
                    foreach (SbcField t in templateFields1)
                    {
                        SbcFieldLayout sa = layout.GetArea(t.Name) ?? new SbcFieldLayout();
                        // Add throws if two fields share the same SbcField instance. A layout
                        // without the area gets an empty one, which places the field nowhere.
                        zones.Add(t, sa);
                    }

                    foreach (SbcField t in templateFields2)
                    {
                        SbcFieldLayout sa = layout.GetArea(t.Name) ?? new SbcFieldLayout();
                        zones.Add(t, sa);
                    }

                    // Conditions is a copy too, so trimming it to the 'D' conditions leaves the
                    // cached template's tree whole for the next load. The split, group and data
                    // trees are copied before trimming.
                    temp.Condition.CopyTo(rt.Conditions);
                    rt.Conditions.CopyTo(rt.SplitConditions);
                    rt.Conditions.CopyTo(rt.GroupConditions);
                    rt.Conditions.CopyTo(rt.DataConditions);

                    // Split conditions keep only 'S' leaves and rt.Conditions keeps only 'D'
                    // leaves, while GroupConditions and DataConditions stay whole.
                    TrimSplit(rt.SplitConditions, true);
                    TrimSplit(rt.Conditions, false);

                    rt.XmlName = temp.XmlName;
                    rt.DataFolder = temp.DataFolder;
                    rt.DataFileName = temp.DataFileName;
                    rt.Single = temp.Single;
                    rt.Link = temp.Link;
                    rt.Auto = temp.Auto;
                    rt.Scan = temp.Scan;
                    rt.PageImage = temp.PageImage;
                    rt.DateFormat = temp.DateFormat;
                    rt.TimeFormat = temp.TimeFormat;
                    // DecimalSeparator 0 gives '.', and any other value gives ','.
                    rt.DecimalSeparator = temp.DecimalSeparator == 0 ? "." : ",";
                    rt.OutputFolder = temp.OutputFolder;
                    rt.FileName = temp.FileName;
                    rt.Author = temp.Author;
                    rt.Title = temp.Title;
                    rt.Subject = temp.Subject;
                    rt.Keywords = temp.Keywords;
                    rt.Application = temp.Application;
                    rt.SourceProps = temp.SourceProps;
                    rt.IdxSyntax = temp.IdxSyntax;
                    rt.IdxSep = temp.IdxSep;
                    rt.IdxDelim = temp.IdxDelim;
                    rt.XlsxHeader = temp.XlsxHeader;
                    rt.CsvHeader = temp.CsvHeader;
                    rt.SheetName = temp.SheetName;
                    rt.XmlOutput = temp.XmlOutput;
                    rt.XmlRelative = temp.XmlRelative;
                    rt.XlsxOutput = temp.XlsxOutput;
                    rt.CsvOutput = temp.CsvOutput;
                    rt.CsvExt = temp.CsvExt;
                    rt.White = temp.White;
                    rt.Perc = temp.Perc;
                    rt.SplitArea = temp.SplitArea;
                    rt.SplitCount = temp.SplitCount;
                    rt.SplitDocument = temp.SplitDocument;
                    rt.RemoveBlank = temp.RemoveBlank;
                    rt.CheckText = temp.CheckText;
                    rt.RemovePages = temp.RemovePages;
                    rt.Pages = temp.Pages;
                    rt.SplitOnChange = temp.SplitOnChange;
                    rt.SplitOnCondition = temp.SplitOnCondition;
                    rt.SplitPages = temp.SplitPages;
                    // ThousandsSeparator 0 gives no separator, 1 gives '.', and any other value
                    // gives ','.
                    rt.ThousandsSeparator = temp.ThousandsSeparator == 0 ? "" : temp.ThousandsSeparator == 1 ? "." : ",";
                    rt.Existing = temp.Existing;

                    rt.PageShifts = layout.PageShifts;

                    // The index passed to RunnerArea is also the key for every per-area dictionary
                    // below, which TrimField reads by the area's Id.
                    for (int i = 0; i < templateFields1.Length; i++)
                    {
                        SbcField t = templateFields1[i];
                        SbcFieldLayout s = zones[t];
                        RunnerArea ar = new RunnerArea(i);
                        ar.LayoutValues = t.LayoutValues;
                        ar.DefaultText = s.Value;
                        // HasArea is true only for a layout page of 1 or more. Layout pages are
                        // one-based, so Page becomes zero-based, and a layout page of 0 becomes
                        // -1.
                        ar.HasArea = s.Page > 0;
                        ar.Name = t.Name;
                        ar.Page = s.Page - 1;
                        // Each edge and size is scaled by 25.4, so a left edge of 1.5 becomes
                        // 38.1.
                        ar.Rect = new RectangleF(s.Rect.Left * 25.4f, s.Rect.Top * 25.4f,
                                                      s.Rect.Width * 25.4f, s.Rect.Height * 25.4f);
                        ar.Regex = t.Regex;
                        rt.AreaList.Add(ar);

                        rt.LayoutValues.Add(i, t.LayoutValues);
                        rt.Removed.Add(i, t.Remove);
                        rt.BlockEnd.Add(i, t.BlockEnd);
                        rt.BlockStart.Add(i, t.BlockStart);
                        rt.IgnoreCase.Add(i, t.IgnoreCase);
                        rt.RemoveCase.Add(i, t.IgnoreRemove);
                        rt.Regex.Add(i, t.Regex);
                        rt.Match.Add(i, t.Match);
                        rt.RemoveSpaces.Add(i, t.RemoveSpaces);
                        rt.RemoveZero.Add(i, t.RemoveZero);
                        rt.Replace.Add(i, t.Replace);
                        Dictionary<string, string> lookup = new Dictionary<string, string>();
                        // An undefined lookup or a missing lookup file leaves an empty map, which
                        // TrimField then skips.
                        if (t.LookupDefined && File.Exists(t.LookupFile))
                        {
                            // Any failure while reading the lookup file is swallowed, and pairs
                            // added before the failure stay in the map.
                            try
                            {
                                string ext = Path.GetExtension(t.LookupFile).ToLower();
                                if (ext == ".csv")
                                {
                                    // Each line splits at its first ';' into key and value. The
                                    // line "A1";"Alpha"; gives key A1 and value Alpha. A line with
                                    // no ';', or one that starts with it, is skipped, and a
                                    // repeated key keeps its last value.
                                    foreach (string line in File.ReadAllLines(t.LookupFile))
                                    {
                                        int comma = line.IndexOf(';');
                                        if (comma > 0)
                                        {
                                            lookup[line.Substring(0, comma).Trim(new char[] { '"' })] = line.Substring(comma + 1).TrimEnd(new char[] { ';' }).Trim(new char[] { '"' });
                                        }
                                    }
                                }
                                else if (ext == ".xls" || ext == ".xlsx")
                                {
                                    // Header names are compared lower-cased, so column titles
                                    // match regardless of case.
                                    string tx = t.LookupText.ToLower();
                                    string rp = t.LookupReplace.ToLower();
                                    Workbook wb = new Workbook(t.LookupFile);
                                    if (wb.Worksheets != null && wb.Worksheets.Count > 0)
                                    {
                                        // Only the first worksheet is read. MaxDataRow greater
                                        // than 0 means there is a header row plus at least one
                                        // data row.
                                        Worksheet ws = wb.Worksheets[0];
                                        if (ws.Cells.MaxDataRow > 0)
                                        {
                                            int ctx = -1;
                                            int crp = -1;
                                            for (int c = 0; c <= ws.Cells.MaxDataColumn; c++)
                                            {
                                                string hdr = "";
                                                if (ws.Cells[0, c].Value != null)
                                                {
                                                    hdr = ws.Cells[0, c].Value.ToString().ToLower();
                                                }
                                                // If several headers share a name the last column
                                                // wins, and both columns must be found or nothing is
                                                // loaded.
                                                if (hdr == tx) ctx = c;
                                                if (hdr == rp) crp = c;
                                            }
                                            if (ctx >= 0 && crp >= 0)
                                            {
                                                // Data starts on the row after the header. Rows with
                                                // an empty key or an empty value are skipped, and
                                                // cell values are taken in their ToString form.
                                                for (int r = 1; r <= ws.Cells.MaxDataRow; r++)
                                                {
                                                    Cell c1 = ws.Cells[r, ctx];
                                                    Cell c2 = ws.Cells[r, crp];
                                                    if (c1 != null && c2 != null && c1.Value != null && 
                                                        c2.Value != null && c1.Value.ToString().Length > 0
                                                        && c2.Value.ToString().Length > 0)
                                                    {
                                                        lookup[c1.Value.ToString()] =
                                                            c2.Value.ToString();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        // Every area gets a Lookup entry, empty or not, so its key stays aligned
                        // with the other per-area maps.
                        rt.Lookup.Add(i, lookup);
                        rt.Substring.Add(i, t.Substring);
                        rt.SubstringFrom.Add(i, t.SubstringFrom);
                        rt.SubstringTo.Add(i, t.SubstringTo);
                        rt.SubstringReverse.Add(i, t.SubstringReverse);
                        rt.TrimEnd.Add(i, t.TrimEnd);
                        rt.TrimStart.Add(i, t.TrimStart);
                    }

                    for (int i = 0; i < templateFields2.Length; i++)
                    {
                        SbcField t = templateFields2[i];

                        // Stamp areas are also numbered from 0, so their ids overlap those of the
                        // entries in AreaList.
                        RunnerArea ar = new RunnerArea(i);

                        ar.StampName = t.Name;
                        ar.StampAlign = t.StampAlign;
                        ar.StampBarCode = t.StampBarCode;
                        ar.PitneyBowes = t.PitneyBowes;
                        ar.PbValue = t.PbValue;
                        ar.PbReset = t.PbReset;
                        ar.StampBold = t.StampBold;
                        ar.StampFont = t.StampFont;
                        ar.StampAngle = t.StampAngle;
                        ar.StampFontSize = t.StampFontSize;
                        ar.StampForeColor = t.StampForeColor;
                        ar.StampItalic = t.StampItalic;
                        ar.StampOutline = t.StampOutline;
                        ar.StampPages = t.StampPages;
                        ar.StampText = t.StampText;
                        ar.StampUnderline = t.StampUnderline;
                        ar.StampStrikeout = t.StampStrikeout;
                        ar.StampVertAlign = t.StampVertAlign;

                        // zones holds every field from both sets, so this lookup finds either the
                        // layout's area or the empty SbcFieldLayout added above.
                        SbcFieldLayout s = zones[t];
                        ar.Rect = new RectangleF(s.Rect.Left * 25.4f, s.Rect.Top * 25.4f,
                                                          s.Rect.Width * 25.4f, s.Rect.Height * 25.4f);
                        rt.StampList.Add(ar);
                    }

                    rt.PageShifts = layout.PageShifts;
                }
            }
            else
            {
                // Null signals failure, and the reason is in error.
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Loads the barcode conditions.
        /// </summary>
        /// <param name="el">The XmlElement.</param>
        /// <param name="cond">The condition.</param>
        private void LoadConditions(XmlElement el, SbcCondition cond)
        {
            // Builds the tree in document order: Condition elements become leaves, and any other
            // element becomes a group node named after it in upper case, filled recursively.
            foreach (XmlNode node in el.ChildNodes)
            {
                XmlElement x = node as XmlElement;
                if (x.Name == "Condition")
                {
                    bool w = false;
                    // These flags turn on only for the exact value "yes"; any other value, or a
                    // missing attribute, leaves them off.
                    if (x.HasAttribute("wildcards"))
                    {
                        if (x.Attributes["wildcards"].Value == "yes") w = true;
                    }
                    string l = "";
                    if (x.HasAttribute("layout"))
                    {
                        l = x.Attributes["layout"].Value;
                    }

                    bool t = false;
                    // distance defaults to 2, and a present value must parse as an int or
                    // int.Parse throws.
                    int d = 2;
                    if (x.HasAttribute("toler"))
                    {
                        t = x.Attributes["toler"].Value == "yes";
                    }
                    if (x.HasAttribute("distance"))
                    {
                        d = int.Parse(x.Attributes["distance"].Value);
                    }

                    bool n = false;
                    if (x.HasAttribute("not"))
                    {
                        n = x.Attributes["not"].Value == "yes";
                    }

                    // type, text, pages and area are read without HasAttribute checks, so each
                    // Condition element is expected to carry all four.
                    cond.AddCondition(new SbcCondition(
                        n,                                  // bool Not
                        x.Attributes["type"].Value,         // string Type
                        "Condition",                        // string Name
                        x.Attributes["text"].Value,         // string Text
                        x.Attributes["pages"].Value,        // string Pages
                        x.Attributes["area"].Value,         // string Field
                        w,                                  // bool wild
                        l,                                  // string Layout
                        t,                                  // bool tol
                        d));                                // int dist
                }
                else
                {
                    // Group nodes are created with empty type, text, pages and layout, no flags
                    // and the default distance of 2.
                    SbcCondition c = new SbcCondition(false, "", x.Name.ToUpper(), "",
                        "", "", false, "", false, 2);
                    cond.AddCondition(c);
                    LoadConditions(x, c);
                }
            }
        }

        /// <summary>
        /// Matches a list of barcode conditions.
        /// </summary>
        /// <param name="areaList">The list of areas to process.</param>
        /// <param name="mdxText">The engine to read the barcodes.</param>
        /// <param name="cond">The barcode condition.</param>
        /// <param name="pageSizes">Array of page sizes.</param>
        /// <param name="yShift">The Y axis display offset; required to match.</param>
        /// <param name="page">The page number.</param>
        /// <param name="kind">The kind of document being processed.</param>
        /// <param name="layouts">An array of layouts names.</param>
        /// <param name="rt">The template.</param>
        /// <param name="fromSplit">If the matching was triggered from Split operation.</param>
        /// <returns></returns>
        public string MatchCondition(List<RunnerArea> areaList, VintaEngine mdxText, SbcCondition cond,
            PageSize[] pageSizes, RunnerTemplate rt, float yShift, int page, string kind, string[] layouts,
            bool fromSplit)
        {
            // Results follow one convention throughout: an empty string means the condition holds,
            // "-" means it does not apply to this kind and parents skip it, and any other string,
            // such as condMatch, gives the reason it failed.
            if (cond == null)
            {
                return Resources.condErr;
            }
            else if (cond.Name == "Root")
            {
                // Only the first child of Root is evaluated, and a Root with no children counts as
                // a match.
                if (cond.Conditions.Length == 0)
                {
                    return "";
                }
                return MatchCondition(areaList, mdxText, cond.Conditions[0], pageSizes, rt, yShift, page, kind, layouts, fromSplit);
            }
            else if (pageSizes == null)
            {
                // This check comes after the Root step, so a Root reaches it through its first
                // child.
                return Resources.cannotRead;
            }
            else
            {
                if (cond.Name == "OR")
                {
                    // OR starts from the condMatch failure and returns "" as soon as any child
                    // holds. Otherwise it reports the last failure message seen, ignoring "-"
                    // results.
                    string val = Resources.condMatch;
                    foreach (SbcCondition c in cond.Conditions)
                    {
                        if (c.Name.ToLower() == "separator") continue;
                        // A child tied to a named layout (one not written in the <...> form) is
                        // only tried when that name is among layouts, compared without case.
                        if (!c.Layout.StartsWith("<") && c.Layout.Length > 0)
                        {
                            bool found = false;
                            foreach (string lt in layouts)
                            {
                                if (lt.ToLower() == c.Layout.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                continue;
                            }
                        }
                        string s = MatchCondition(areaList, mdxText, c, pageSizes, rt, yShift, page, kind, layouts, fromSplit);
                        if (s == "")
                        {
                            return "";
                        }
                        if (s != "-")
                        {
                            val = s;
                        }
                    }
                    return val;
                }
                else if (cond.Name == "AND")
                {
                    // AND needs every applicable child to hold. A "-" result is skipped, the first
                    // failure is returned as is, and an AND with nothing left to check counts as a
                    // match.
                    foreach (SbcCondition c in cond.Conditions)
                    {
                        if (c.Name.ToLower() == "separator") continue;
                        if (!c.Layout.StartsWith("<") && c.Layout.Length > 0)
                        {
                            bool found = false;
                            foreach (string lt in layouts)
                            {
                                if (lt.ToLower() == c.Layout.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                // Unlike OR, a child for a layout that is not in the list makes
                                // the whole AND fail.
                                return Resources.condMatch;
                            }
                        }
                        string s = MatchCondition(areaList, mdxText, c, pageSizes, rt, yShift, page, kind, layouts, fromSplit);
                        if (s == "-")
                        {
                            continue;
                        }
                        if (s != "")
                        {
                            return s;
                        }
                    }
                    return "";
                }
                else if (!(cond.Type.ToUpper().Contains(kind.ToUpper())))
                {
                    // A leaf whose Type does not contain kind, compared as a case-insensitive
                    // substring, counts as satisfied, so it never blocks a match for a different
                    // kind of run. Example: Type "S" with kind "D" returns "".
                    return "";
                }
                else if (cond.Layout == "<VALUE>")
                {
                    // <VALUE> compares the area's cleaned text with the layout names, and the
                    // condition holds when the text equals any name, ignoring case.
                    string text = "";
                    for (int i = 0; i < pageSizes.Length; i++)
                    {
                        // Pages are tested one-based against cond.Pages.
                        if (SbcHelper.CheckPage(i + 1, cond.Pages))
                        {
                            if (cond.Field == "<PAGE>")
                            {
                                foreach (RunnerArea ra in areaList)
                                {
                                    if (cond.Field == ra.Name)
                                    {
                                        text = GetText(mdxText, rt, ra, i,
                                            new RectangleF(new PointF(0, 0), pageSizes[i].Size), ra.Name).ToLower();
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (RunnerArea ra in areaList)
                                {
                                    if (cond.Field == ra.Name)
                                    {
                                        RectangleF rect = ra.Rect;
                                        // The area read is stripped of outer spaces and then
                                        // cleaned by TrimField before it is compared.
                                        text = GetText(mdxText, rt, ra, i, rect, ra.Name).Trim();
                                        text = TrimField(text, rt, ra);
                                        break;
                                    }
                                }
                            }
                        }
                        // The layout names are compared after every page, using whatever text the
                        // most recent qualifying read left, and any equal name ends the check.
                        foreach (string lt in layouts)
                        {
                            if (text.ToLower() == lt.ToLower()) return "";
                        }
                    }
                    if (cond.Not) return "";
                    return Resources.condMatch;
                }
                else if (!fromSplit && cond.Layout.Length > 0 && layouts[0] != cond.Layout)
                {
                    // A leaf bound to a layout other than the first name in layouts fails, or
                    // holds with Not, without any read; this compare is case-sensitive, and split
                    // runs skip it.
                    if (cond.Not) return "";
                    return Resources.condMatch;
                }
                else
                {
                    List<RunnerPair> pairList = new List<RunnerPair>();
                    // Page lists are separated by ',' or ';'. When no pages are given, the page of
                    // the named area is used, converted back to one-based.
                    string[] pairs = cond.Pages.Split(new char[] { ',', ';' });
                    if (pairs[0].Length == 0 && cond.Field.Length > 0)
                    {
                        foreach (SbcArea ar in areaList)
                        {
                            if (ar.Name == cond.Field)
                            {
                                pairs = new string[1];
                                pairs[0] = (ar.Page + 1).ToString();
                                break;
                            }
                        }
                    }
                    if (pairs[0].Length == 0)
                    {
                        // If there are still no pages, e.g. no page list and no area with that
                        // name, this fixed message is returned as the failure.
                        return "no page selected";
                    }
                    for (int n = 0; n < pairs.Length; n++)
                    {
                        // $ stands for the page count, so with 10 pages "2-$" becomes "2-10".
                        pairs[n] = pairs[n].Replace("$", pageSizes.Length.ToString());
                    }
                    foreach (string s in pairs)
                    {
                        RunnerPair pair = new RunnerPair();
                        // Any entry that RunnerPair rejects fails the whole condition with
                        // outOfRange.
                        if (!pair.SetPair(s))
                        {
                            return Resources.outOfRange;
                        }
                        pairList.Add(pair);
                    }
                    bool match = false;
                    // The leaf applies only if Type and kind share at least one letter, ignoring
                    // case; otherwise "-" tells the parents to skip it.
                    foreach (char c1 in cond.Type.ToLower())
                    {
                        foreach (char c2 in kind.ToLower())
                        {
                            if (c1 == c2)
                            {
                                match = true;
                                break;
                            }
                        }
                        if (match)
                        {
                            break;
                        }
                    }
                    if (!match)
                    {
                        return "-";
                    }

                    for (int i = 0; i < pageSizes.Length; i++)
                    {
                        // A negative page scans all pages, and a non-negative one limits the scan
                        // to that single index.
                        if (page >= 0 && i != page) continue;
                        foreach (RunnerPair pair in pairList)
                        {
                            // pair.Check is given the zero-based page index i.
                            if (pair.Check(i))
                            {
                                if (cond.Field == "<PAGE>")
                                {
                                    // <PAGE> reads the whole page with the barcode types stored
                                    // under "<PAGE>" and compares lower-cased text with the
                                    // lower-cased condition text.
                                    string txt = mdxText.GetText(i, new RectangleF(new PointF(0, 0), pageSizes[i].Size),
                                            rt.BarcodeData.Barcodes["<PAGE>"].ToArray(), rt.BarcodeData.Resolution, "", rt.Auto,
                                            rt.Scan, rt.PageImage).GetText().ToLower();
                                    string key = cond.Text.ToLower();
                                    // With Toler set, only the distance-based search runs. If it
                                    // finds nothing, the MatchText branch is not tried for this
                                    // page.
                                    if (cond.Toler)
                                    {
                                        if (VintaEngine.IndexOf(txt, key, cond.Distance) >= 0)
                                        {
                                            // Not inverts a hit: the first hit returns the failure
                                            // message and ends the search.
                                            if (cond.Not) return Resources.condMatch;
                                            return "";
                                        }
                                    }
                                    else if (VintaEngine.MatchText(txt, key, cond.Wild, cond.Toler,
                                        cond.Distance, true) > 0)
                                    {
                                        if (cond.Not)
                                        {
                                            return Resources.condMatch;
                                        }
                                        return "";
                                    }
                                }
                                else
                                {
                                    foreach (RunnerArea ra in areaList)
                                    {
                                        if (cond.Field == ra.Name)
                                        {
                                            RectangleF rect = ra.Rect;
                                            // Areas are read live through GetText here, whereas
                                            // MatchDelete uses the cached results.
                                            string txt = GetText(mdxText, rt, ra, i, rect, ra.Name).Trim();
                                            txt = TrimField(txt, rt, ra);
                                            string key = cond.Text.Trim();
                                            // Case is folded only when the area has IgnoreCase
                                            // set; otherwise the compare is case-sensitive, unlike
                                            // the <PAGE> branch, which always folds case.
                                            if (rt.IgnoreCase.ContainsKey(ra.Id) && rt.IgnoreCase[ra.Id])
                                            {
                                                txt = txt.ToLower();
                                                key = key.ToLower();
                                            }
                                            if (VintaEngine.MatchText(txt, key, cond.Wild,
                                                cond.Toler, cond.Distance, true) > 0)
                                            {
                                                if (cond.Not)
                                                {
                                                    return Resources.condMatch;
                                                }
                                                return "";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // No hit on any checked page means the condition fails, or holds when Not is
                    // set.
                    if (cond.Not) return "";
                    return Resources.condMatch;
                }
            }
        }

        /// <summary>
        /// Reads the barcode from a page at a specific area.
        /// </summary>
        /// <param name="mdxText">The engine to read the barcode.</param>
        /// <param name="rt">The template.</param>
        /// <param name="ra">The area.</param>
        /// <param name="page">The page number.</param>
        /// <param name="rect">The area position and size.</param>
        /// <param name="field">The name of the area.</param>
        /// <returns>The text read.</returns>
        public string GetText(VintaEngine mdxText, RunnerTemplate rt, RunnerArea ra, int page, RectangleF rect, string field)
        {
            // Each call replaces lastResults, so LastResults reflects the latest read, whichever
            // method made it. The barcode types come from the entry for ra.Name, while the area
            // read is the rect passed in.
            lastResults = mdxText.GetText(page, rect, rt.BarcodeData.Barcodes[ra.Name].ToArray(), rt.BarcodeData.Resolution, field, 
                rt.Auto, rt.Scan, rt.PageImage);
            string str = "";
            string[] arr = lastResults.Texts;
            // The first Count texts are joined with single spaces, so texts A1 and B2 give "A1
            // B2", and no barcodes give "".
            for (int i = 0; i < lastResults.Count; i++)
            {
                str = str + arr[i] + " ";
            }
            str = str.TrimEnd(' ');
            return str;
        }

        /// <summary>
        /// Matches a list of conditions for deleting a page.
        /// </summary>
        /// <param name="areaList">The list of areas to process.</param>
        /// <param name="mdxText">The engine used for reading barcodes.</param>
        /// <param name="cond">The barcode condition.</param>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="rt">The runner template.</param>
        /// <param name="page">The page number.</param>
        /// <param name="layouts">Aan array of layout names.</param>
        /// <returns>True if the match is successful.</returns>
        public bool MatchDelete(List<RunnerArea> areaList, VintaEngine mdxText, SbcCondition cond,
            PageSize pageSize, RunnerTemplate rt, int page, string[] layouts)
        {
            // Unlike MatchCondition, this returns a plain bool and reads named areas from the
            // result cache, so AddResults must have run for the page first; only <PAGE> conditions
            // read the page again.
            if (cond == null)
            {
                return false;
            }
            if (cond.Name == "Root")
            {
                // A Root with no children marks no page for deletion.
                if (cond.Conditions.Length == 0)
                {
                    return false;
                }
                else return MatchDelete(areaList, mdxText, cond.Conditions[0], pageSize, rt, page, layouts);
            }
            else
            {
                // OR returns true at the first child that matches. When none does, control carries
                // on to the AND test and then to the leaf tests below for this same node.
                if (cond.Name == "OR")
                {
                    foreach (SbcCondition c in cond.Conditions)
                    {
                        if (c.Name.ToLower() == "separator") continue;
                        if (MatchDelete(areaList, mdxText, c, pageSize, rt, page, layouts))
                        {
                            return true;
                        }
                    }
                }
                // AND is true only if every non-separator child matches, and it is true when there
                // are no such children.
                if (cond.Name == "AND")
                {
                    foreach (SbcCondition c in cond.Conditions)
                    {
                        if (c.Name.ToLower() == "separator") continue;
                        if (!MatchDelete(areaList, mdxText, c, pageSize, rt, page, layouts))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if (!(cond.Type.Contains('R')))
                {
                    // Only leaves whose Type holds an upper-case 'R' take part in page deletion.
                    return false;
                }
                else if (!SbcHelper.CheckPage(page + 1, cond.Pages))
                {
                    // The page is checked one-based against cond.Pages before anything is read.
                    return false;
                }
                else if (cond.Layout == "<VALUE>")
                {
                    // <VALUE> marks the page when the cached, cleaned area text equals one of the
                    // layout names, ignoring case.
                    string text = "";
                    if (SbcHelper.CheckPage(page + 1, cond.Pages))
                    {
                        if (cond.Field == "<PAGE>")
                        {
                            foreach (RunnerArea ra in areaList)
                            {
                                if (cond.Field == ra.Name)
                                {
                                    text = GetResult(page, ra.Name).GetText();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (RunnerArea ra in areaList)
                            {
                                if (cond.Field == ra.Name)
                                {
                                    text = GetResult(page, ra.Name).GetText();
                                    text = TrimField(text, rt, ra);
                                    break;
                                }
                            }
                        }
                        foreach (string lt in layouts)
                        {
                            if (text.ToLower() == lt.ToLower()) return true;
                        }
                    }
                    return false;
                }
                else
                {
                    if (cond.Field == "<PAGE>")
                    {
                        // <PAGE> reads the whole page again with the "<PAGE>" barcode types; the
                        // condition text is trimmed, and both sides are lower-cased.
                        string val = mdxText.GetText(page, new RectangleF(new PointF(0, 0), pageSize.Size),
                            rt.BarcodeData.Barcodes["<PAGE>"].ToArray(), rt.BarcodeData.Resolution, "", rt.Auto, rt.Scan, rt.PageImage).GetText();
                        string ck = cond.Text.Trim();
                        val = val.ToLower();
                        ck = ck.ToLower();
                        if (cond.Toler)
                        {
                            if (VintaEngine.IndexOf(val, ck, cond.Distance) >= 0)
                            {
                                return true;
                            }
                        }
                        else if (VintaEngine.MatchText(val, ck, cond.Wild,
                            cond.Toler, cond.Distance, true) > 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        RunnerArea ra = null;
                        foreach (RunnerArea ar in areaList)
                        {
                            if (cond.Field == ar.Name)
                            {
                                ra = ar;
                                break;
                            }
                        }
                        // A field that is not in the area list never matches.
                        if (ra == null)
                        {
                            return false;
                        }
                        // An area with a negative Page has no place on the page, so its template
                        // default text is used; otherwise the cached read for this page is used.
                        string text = ra.DefaultText;
                        if (ra.Page >= 0)
                        {
                            text = GetResult(page, ra.Name).GetText();
                        }
                        text = TrimField(text, rt, ra);
                        
                        // An empty cleaned value never matches, even against an empty condition
                        // text.
                        if (text.Length == 0)
                        {
                            return false;
                        }
                        // As in MatchCondition, case is folded only for areas with IgnoreCase set.
                        string fnd = cond.Text.Trim();
                        if (rt.IgnoreCase.ContainsKey(ra.Id) && rt.IgnoreCase[ra.Id])
                        {
                            text = text.ToLower();
                            fnd = fnd.ToLower();
                        }
                        if (VintaEngine.MatchText(text, fnd, cond.Wild,
                            cond.Toler, cond.Distance, true) > 0)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Rotates a rectangle. Used to adjust X, Y coordinates depending on page rotation.
        /// </summary>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="rect">The barcode area.</param>
        /// <returns>Rectangle adjusted to page rotation.</returns>
        public RectangleF Rotate(PageSize pageSize, RectangleF rect)
        {
            // Rotation is in degrees; any other value, including 0, returns rect unchanged. The
            // math uses the page size as given.
            RectangleF rotr = rect;
            if (pageSize.Rotation == 90)
            {
                // For 90 degrees with page height 800, the rect (10, 20, 30, 40) gets X = 800 - 20
                // - 40 = 740 and Y = 10, and width and height swap to 40 and 30.
                rotr.X = pageSize.Size.Height - rect.Y - rect.Height;
                rotr.Y = rect.X;
                rotr.Width = rect.Height;
                rotr.Height = rect.Width;
            }
            if (pageSize.Rotation == 180)
            {
                // 180 degrees mirrors both axes and keeps the size, so on a 600 x 800 page (10,
                // 20, 30, 40) becomes (560, 740, 30, 40).
                rotr.X = pageSize.Size.Width - rect.X - rect.Width;
                rotr.Y = pageSize.Size.Height - rect.Y - rect.Height;
            }
            if (pageSize.Rotation == 270)
            {
                // For 270 degrees X takes the old Y, Y is measured back from the page width, and
                // width and height swap.
                rotr.X = rect.Y;
                rotr.Y = pageSize.Size.Width - rect.X - rect.Width;
                rotr.Width = rect.Height;
                rotr.Height = rect.Width;
            }
            return rotr;
        }

        /// <summary>
        /// Replace multiple matches by using a list of possible replacements.
        /// </summary>
        /// <param name="s">The string to search for the replacements.</param>
        /// <param name="replacements">The list of replacements.</param>
        /// <param name="wildcard">If we should handle * and ? as wildcards.</param>
        /// <returns>The new string.</returns>
        private string MultiReplace(string s, Dictionary<string, string> replacements, bool wildcard = false)
        {
            // In wildcard mode the keys are joined into one regex alternation as written, so they
            // act as regex patterns. A match is replaced only when its text equals a key exactly;
            // otherwise it is left as found.
            if (wildcard)
            {
                string pattern = "(";
                foreach (string t in replacements.Keys)
                {
                    pattern = pattern + t + "|";
                }
                pattern = pattern.TrimEnd(new char[] { '|' }) + ")";
                string s2 = Regex.Replace(s, pattern, delegate (Match m)
                {
                    if (replacements.ContainsKey(m.Value))
                    {
                        return replacements[m.Value];
                    }

                    return m.Value;
                });
                return s2;
            }
            // Without wildcards, replacements run one after another in the dictionary's order,
            // each on the output of the last, so with A→B before B→C the text "A" ends as "C".
            // Empty keys are skipped because string.Replace does not accept an empty old value.
            foreach (string key in replacements.Keys)
            {
                if (key.Length > 0)
                {
                    s = s.Replace(key, replacements[key]);
                }
            }
            return s;
        }

        /// <summary>
        /// Returns a date from a string and a format.
        /// </summary>
        /// <param name="date">The string to be converted to date.</param>
        /// <param name="format">The format of the date.</param>
        /// <returns>The date.</returns>
        public static DateTime ParseDate(string date, string format)
        {
            // MinValue is returned when the date does not split into exactly three parts.
            DateTime dt = DateTime.MinValue;
            string[] cs = { "", "" };
            string[] fs = { "", "", "" };
            int ix = 0;
            int cx = 0;
            format = format.ToLower();
            bool section = false;
            // The format is scanned once: runs of d, m or y fill fs in order, and every other
            // character is stored in cs as a separator. Example: "dd/mm/yyyy" gives fs {dd, mm,
            // yyyy} and cs {/, /}.
            foreach (char c in format)
            {
                if ("dmy".Contains(c.ToString()))
                {
                    fs[ix] += c.ToString();
                    section = true;
                }
                else
                {
                    if (section)
                    {
                        ix++;
                        section = false;
                    }
                    // The format needs exactly two separator characters, one for each slot of cs,
                    // and at most three d/m/y runs, one for each slot of fs.
                    cs[cx++] += c.ToString();
                }
            }
            // The date is split on the first character of each separator, so "03/12/24" gives {03,
            // 12, 24}.
            string[] arDate = date.Split(new char[] { cs[0][0], cs[1][0] });
            if (arDate.Length == 3)
            {
                string year = "";
                string month = "";
                string day = "";
                for (int i = 0; i < 3; i++)
                {
                    // Each part is assigned by the first letter of its format run, so part order
                    // follows the format and not a fixed day-month-year order.
                    if (fs[i][0] == 'y') year = arDate[i];
                    if (fs[i][0] == 'm') month = arDate[i];
                    if (fs[i][0] == 'd') day = arDate[i];
                }
                int iy = int.Parse(year);
                // Two-digit years are placed in the 2000s, so 24 becomes 2024, and with format
                // dd/mm/yyyy "03/12/24" yields 3 December 2024. A non-numeric part makes int.Parse
                // throw.
                if (iy < 100) iy += 2000;
                dt = new DateTime(iy, int.Parse(month), int.Parse(day));
            }
            return dt;
        }
        /// <summary>
        /// Concatenates what is found in a page region with the default text
        /// defined in the template.
        /// </summary>
        /// <param name="str">The string found.</param>
        /// <param name="rt">The template.</param>
        /// <param name="a">The area.</param>
        /// <returns>The concatenated field.</returns>
        public string TrimField(string str, RunnerTemplate rt, RunnerArea a)
        {
            // The steps run in a fixed order: regex or space collapse, replace map, lookup, space
            // removal, character removal, start and end trimming, leading-zero removal, then
            // substring. Each step sees the previous one's output, so a lookup key must match text
            // the replace map has already changed.
            if (str.Length == 0)
            {
                return "";
            }
            string cut = "";
            // Every setting is optional per area, and a missing key leaves a neutral default, so
            // an area that rt does not know only gets the space collapse.
            if (rt.Removed.ContainsKey(a.Id))
            {
                cut = rt.Removed[a.Id];
            }
            string reg = "";
            if (rt.Regex.ContainsKey(a.Id))
            {
                reg = rt.Regex[a.Id];
            }
            int mat = 0;
            if (rt.Match.ContainsKey(a.Id))
            {
                mat = rt.Match[a.Id];
            }
            string ss = "";
            if (rt.TrimStart.ContainsKey(a.Id))
            {
                ss = rt.TrimStart[a.Id];
            }
            string se = "";
            if (rt.TrimEnd.ContainsKey(a.Id))
            {
                se = rt.TrimEnd[a.Id];
            }
            bool bs = false;
            if (rt.BlockStart.ContainsKey(a.Id))
            {
                bs = rt.BlockStart[a.Id];
            }
            bool be = false;
            if (rt.BlockEnd.ContainsKey(a.Id))
            {
                be = rt.BlockEnd[a.Id];
            }
            bool ic = false;
            if (rt.IgnoreCase.ContainsKey(a.Id))
            {
                ic = rt.IgnoreCase[a.Id];
            }
            bool ir = false;
            if (rt.RemoveCase.ContainsKey(a.Id))
            {
                ir = rt.RemoveCase[a.Id];
            }
            bool rz = false;
            if (rt.RemoveZero.ContainsKey(a.Id))
            {
                rz = rt.RemoveZero[a.Id];
            }
            bool rs = false;
            if (rt.RemoveSpaces.ContainsKey(a.Id))
            {
                rs = rt.RemoveSpaces[a.Id];
            }
            Dictionary<string, string> rp = new Dictionary<string, string>();
            if (rt.Replace.ContainsKey(a.Id))
            {
                rp = rt.Replace[a.Id];
            }
            Dictionary<string, string> lk = new Dictionary<string, string>();
            if (rt.Lookup.ContainsKey(a.Id))
            {
                lk = rt.Lookup[a.Id];
            }
            if (reg.Length > 0)
            {
                // #SPLIT# followed by a separator splits the text on that separator, drops empty
                // pieces and keeps piece number Match, counted from 1. Example: "#SPLIT#-" with
                // Match 2 turns "A--B-C" into "B"; Match 0 or a number past the piece count gives
                // "".
                if (reg.StartsWith("#SPLIT#") && reg.Length > 7)
                {
                    string[] split = str.Split(new string[] { reg.Substring(7) }, StringSplitOptions.RemoveEmptyEntries);

                    if (mat > 0 && mat <= split.Length)
                    {
                        str = split[mat - 1];
                    }
                    else
                    {
                        str = "";
                    }
                }
                else
                {
                    // Otherwise reg is a regular expression: Match 0 joins every match, and Match
                    // n keeps only the nth one, or "" if there are fewer. Example: \d+ on "a12b34"
                    // gives "1234" for 0 and "34" for 2. The text is not trimmed in this branch.
                    string ns = "";
                    Regex re = new Regex(reg);
                    if (mat == 0)
                    {
                        ns = "";
                        foreach (Match m in re.Matches(str))
                        {
                            ns += m.Value;
                        }
                    }
                    else
                    {
                        foreach (Match m in re.Matches(str))
                        {
                            mat--;
                            if (mat == 0)
                            {
                                ns = m.Value;
                                break;
                            }
                        }
                    }
                    str = ns;
                }
            }
            else
            {
                // Without a regex the text is trimmed and inner runs of spaces shrink to one, so "
                // A   B " becomes "A B"; tabs and other inner whitespace are left alone.
                str = str.Trim();
                while (str.Contains("  "))
                {
                    str = str.Replace("  ", " ");
                }
            }
            // Both maps use plain replacement, not wildcards. The lookup runs on the already
            // replaced text and replaces any occurrence of a key inside it, not only a whole
            // value.
            if (rp != null && rp.Count > 0)
            {
                str = MultiReplace(str, rp);
            }
            if (lk != null && lk.Count > 0)
            {
                str = MultiReplace(str, lk);
            }
            if (rs)
            {
                // Only the plain space character is removed here; other whitespace stays.
                while (str.IndexOf(' ') >= 0)
                {
                    str = str.Replace(" ", "");
                }
            }
            bool sub = false;
            bool rev = false;
            int sf = 0;
            int st = 0;
            // The other three substring settings are read only when Substring has a key, so all
            // four maps must be filled together, as LoadRunnerTemplate does.
            if (rt.Substring.ContainsKey(a.Id))
            {
                sub = rt.Substring[a.Id];
                sf = rt.SubstringFrom[a.Id];
                st = rt.SubstringTo[a.Id];
                rev = rt.SubstringReverse[a.Id];
            }

            if (cut.Length > 0)
            {
                // Each character of cut is deleted everywhere in the text; with RemoveCase both
                // its lower- and upper-case forms go, so cut "x" removes both x and X.
                foreach (char c in cut)
                {
                    string cs = "";
                    cs += c.ToString();
                    if (ir)
                    {
                        str = str.Replace(cs.ToLower(), "");
                        str = str.Replace(cs.ToUpper(), "");
                    }
                    else
                    {
                        str = str.Replace(cs, "");
                    }
                }
            }
            // With BlockStart, TrimStart is one literal prefix removed once, and only when the
            // text is strictly longer than it, so text equal to the prefix stays; case is ignored
            // when IgnoreCase is set. Without it, TrimStart is a set of characters stripped
            // repeatedly, so "0-" turns "-00-12" into "12".
            if (ss.Length > 0)
            {
                if (bs)
                {
                    if (str.Length > ss.Length)
                    {
                        bool found = false;
                        if (ic)
                        {
                            if (ss.ToLower() == str.Substring(0, ss.Length).ToLower())
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            if (ss == str.Substring(0, ss.Length))
                            {
                                found = true;
                            }
                        }
                        if (found)
                        {
                            str = str.Substring(ss.Length);
                        }
                    }
                }
                else
                {
                    str = str.TrimStart(ss.ToCharArray());
                }
            }
            // The end works the same way: a block suffix is removed once if the text is longer, or
            // a set of characters is stripped from the right.
            if (se.Length > 0)
            {
                if (be)
                {
                    if (str.Length > se.Length)
                    {
                        bool found = false;
                        if (ic)
                        {
                            if (se.ToLower() == str.Substring(str.Length - se.Length).ToLower())
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            if (se == str.Substring(str.Length - se.Length))
                            {
                                found = true;
                            }
                        }
                        if (found)
                        {
                            str = str.Substring(0, str.Length - se.Length);
                        }
                    }
                }
                else
                {
                    str = str.TrimEnd(se.ToCharArray());
                }
            }
            // Every leading '0' is stripped, so "000" becomes empty and the method returns ""
            // below.
            if (rz)
            {
                while (str.Length > 0 && str[0] == '0')
                {
                    str = str.Substring(1);
                }
            }
            if (str.Length == 0)
            {
                return str;
            }
            else
            {
                // Substring positions are one-based and inclusive, and they apply only when From
                // is at least 1 and less than the text length.
                if (sub)
                {
                    if (str.Length > sf && sf > 0)
                    {
                        if (rev)
                        {
                            if (st > str.Length)
                            {
                                // Reverse counts from the end. With To past the length it keeps
                                // everything up to position From from the end, so "ABCDEFG" with
                                // From 2 gives "ABCDEF".
                                str = str.Substring(0, str.Length - sf + 1);
                            }
                            else
                            {
                                // Reverse with From 2 and To 4 on "ABCDEFG" takes Substring(3, 3),
                                // which is "DEF": the 2nd to 4th characters from the end, read
                                // left to right.
                                str = str.Substring(str.Length - st, st - sf + 1);
                            }
                        }
                        else
                        {
                            if (st > str.Length)
                            {
                                // Forward with To past the length keeps everything from From to
                                // the end, so From 3 on "ABCDEFG" gives "CDEFG".
                                str = str.Substring(sf - 1);
                            }
                            else
                            {
                                // Forward with From 2 and To 4 on "ABCDEFG" takes Substring(1, 3),
                                // which is "BCD".
                                str = str.Substring(sf - 1, st - sf + 1);
                            }
                        }
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Rewrites a bracket shorthand in a key into regex repeat counts. After literal braces are
        /// escaped, [c,n] becomes c{n} and [c,a,b] becomes c{a,b}, where c is exactly one
        /// character. Example: "[x,3]" gives "x{3}" and "[x,,5]" gives "x{1,5}".
        /// </summary>
        private static string ProcessRepeaters(string key)
        {
            // Escape braces. 
            key = key.Replace("{", "\\{");
            key = key.Replace("}", "\\}");

            int ix = 0;
            while (ix < key.Length)
            {
                // The scan stops at the first bracket pair that does not fit the rules below, or
                // at a '[' with no later ']', and leaves that part and everything after it as
                // written.
                int ox = key.IndexOf('[', ix);
                if (ox < 0)
                {
                    break;
                }
                int ex = key.IndexOf(']', ox + 1);
                if (ex > ox)
                {
                    string ch = key.Substring(ox + 1, ex - ox - 1);
                    string[] parts = ch.Split(new char[] { ',' });
                    if (parts.Length == 2 || parts.Length == 3)
                    {
                        if (parts[0].Length == 1)
                        {
                            int ls = 1;
                            int lf = 999;
                            if (parts.Length == 2)
                            {
                                if (parts[1].Length > 0)
                                {
                                    if (int.TryParse(parts[1], out lf))
                                    {
                                        // A single count must be 1 to 998. The index then moves
                                        // past the inserted c{n}, which is 3 characters plus the
                                        // digits, so for [x,3] at position 0 ix becomes 4.
                                        if (lf > 0 && lf < 999)
                                        {
                                            key = key.Substring(0, ox) + parts[0] + "{" + parts[1] + "}" + key.Substring(ex + 1);
                                            ix = ox + 3 + parts[1].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                            else if (parts.Length == 3)
                            {
                                if (parts[1].Length > 0 || parts[2].Length > 0)
                                {
                                    if (parts[1].Length == 0)
                                    {
                                        // Empty bounds default to 1 and 999. The pair needs a
                                        // lower bound of at least 1, an upper bound below 1000 and
                                        // lower < upper, so [x,5,5] stays unchanged and stops the
                                        // scan.
                                        parts[1] = "1";
                                    }
                                    if (parts[2].Length == 0)
                                    {
                                        parts[2] = "999";
                                    }
                                    if (int.TryParse(parts[1], out ls) && int.TryParse(parts[2], out lf))
                                    {
                                        if (ls > 0 && lf < 1000 && ls < lf)
                                        {
                                            key = key.Substring(0, ox) + parts[0] + "{" + parts[1] + "," + parts[2] + "}" + key.Substring(ex + 1);
                                            // Moves past c{a,b}, which is 4 characters plus the
                                            // digits of both numbers.
                                            ix = ox + 4 + parts[1].Length + parts[2].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            }
            return key;
        }

        /// <summary>
        /// Matches a specific key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The text to be matched.</param>
        /// <returns>0 if no match, other value if the key is matched.</returns>
        public static int MatchWild(string key, string text)
        {
            // Hands the key and text to the engine's wildcard match and returns its result
            // unchanged.
            return VintaEngine.MatchWild(key, text);
        }

        /// <summary>
        /// Goes through a list of conditions to see if any match the properties.
        /// </summary>
        /// <param name="areaList">The list of barcode fields.</param>
        /// <param name="mdxText">The engine used to read the barcodes.</param>
        /// <param name="pageSizes">An array of page sizes.</param>
        /// <param name="rt">The template.</param>
        /// <param name="layouts">An array of layouts names.</param>
        /// <returns>An array of page numbers matching.</returns>
        public int[] DeletePages(List<RunnerArea> areaList, VintaEngine mdxText, PageSize[] pageSizes, RunnerTemplate rt, string[] layouts)
        {
            // Each page is tested on its own with its page index. The result lists zero-based
            // indices of matching pages in ascending order, and it is empty when none match.
            List<int> items = new List<int>();
            for (int i = 0; i < pageSizes.Length; i++)
            {
                // The whole tree: rt.Conditions keeps only the 'D' conditions.
                if (MatchDelete(areaList, mdxText, rt.DataConditions, pageSizes[i], rt, i, layouts))
                {
                    items.Add(i);
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Matches the conditions defined in the template against one page to figure out doc type
        /// </summary>
        /// <param name="mdxText">The engine that reads barcodes.</param>
        /// <param name="pageSizes">An array of page sizes.</param>
        /// <param name="rt">The template.</param>
        /// <param name="error">The error to return if any.</param>
        /// <param name="page">The page number.</param>
        /// <param name="layout"></param>
        /// <returns>True if a template is applicable.</returns>
        public string MatchTemplate(VintaEngine mdxText, PageSize[] pageSizes, RunnerTemplate rt,
            ref string error, int page, string layout)
        {
            // After LoadRunnerTemplate, rt.Conditions holds only the 'D' leaves, so a template
            // without any applies to every page.
            if (rt.Conditions.Conditions.Length == 0)
            {
                if (rt.OutputFolder.Length == 0)
                {
                    // A single space marks a match with no output folder, which keeps the empty
                    // string free to mean no match.
                    return " ";
                }
                return rt.OutputFolder;
            }
            if (rt.Conditions.Conditions.Length > 0)
            {
                // Only the first top-level child is evaluated, with kind "D", no Y shift, the
                // given page and a single layout name, and an empty result counts as a match.
                if (MatchCondition(rt.AreaList, mdxText, rt.Conditions.Conditions.Length == 0 ? null : rt.Conditions.Conditions[0], pageSizes, rt, 0, page, "D",
                    new string[] { layout }, false) == "")
                {
                    error = "";
                    if (rt.OutputFolder.Length == 0)
                    {
                        return " ";
                    }
                    return rt.OutputFolder;
                }
            }
            // Any failure reason from MatchCondition is dropped in favour of noMatch, and the
            // empty return tells the caller the template does not apply.
            error = Resources.noMatch;
            return "";
        }
    }
}

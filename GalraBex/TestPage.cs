/*
 * Collects test results by page. Each TestPage holds triades, each naming a field with its text,
 * value and area. TestResult keys these pages in sorted order, alongside per-page full data,
 * splits, blank pages and two lists of deleted pages. A page added through AddPage gets copies of
 * the previous page's triades, so values carry forward from page to page. TestResult also maps
 * page numbers back across deletions, and through a translation list that callers fill in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace GalraBex
{
    public class TestPage
    {
        private List<TestTriade> triades = new List<TestTriade>();

        private int page = 0;

        public bool ToSkip = false;
        public bool SkipDocument = false;

        public TestPage(int page)
        {
            this.page = page;
        }

        /// <summary>
        /// Searches in list order and returns the first triade with that field name, or null if
        /// there is none.
        /// </summary>
        public TestTriade FindTriade(string name)
        {
            foreach (TestTriade triade in triades)
            {
                if (triade.TestField == name)
                    return triade;
            }

            return null;
        }

        public int GetPage()
        {
            return page;
        }

        public TestTriade[] GetTriades()
        {
            return triades.ToArray();
        }

        /// <summary>
        /// Replaces the list with clones set to this page, so later edits here do not reach the
        /// source page's triades.
        /// </summary>
        public void SetTriades(TestTriade[] triades)
        {
            this.triades.Clear();
            
            foreach (TestTriade triade in triades)
                this.triades.Add(triade.Clone(page));
        }

        /// <summary>
        /// If a triade for that field already exists, it is updated in place, keeping its page, Y
        /// and single values, instead of adding a duplicate.
        /// </summary>
        public void AddTriade(TestTriade triade)
        {
            foreach (TestTriade t in triades)
            {
                if (t.TestField == triade.TestField)
                {
                    t.AreaRect = triade.AreaRect;
                    t.TestText = triade.TestText;
                    t.TestValue = triade.TestValue;
                    return;
                }
            }

            triades.Add(triade);
        }
    }

    public class TestSplit
    {
        private List<int> pages = new List<int>();

        public int[] GetPages()
        {
            return pages.ToArray();
        }

        public void AddPage(int page)
        {
            pages.Add(page);
        }
    }

    public class TestResult
    {
        private bool fromTest = true;
        private bool match = false;

        public bool ToSkip = false;
        public bool SkipDocument = false;

        private bool deleteOnly = false;

        /// <summary>
        /// Keyed by page and then by field name, with two strings stored per field.
        /// </summary>
        private SortedDictionary<int, Dictionary<string, KeyValuePair<string, string>>> fullData = new SortedDictionary<int, Dictionary<string, KeyValuePair<string, string>>>();

        private SortedDictionary<int, TestPage> pages = new SortedDictionary<int, TestPage>();

        /// <summary>
        /// Index i holds the page number that page i translates to. AddTranslation appends entries
        /// in call order.
        /// </summary>
        private List<int> translation = new List<int>();
        /// <summary>
        /// DeletePage puts a page in deleted or deletedB according to its before flag. Either list
        /// may hold duplicates.
        /// </summary>
        private List<int> deleted = new List<int>();
        private List<int> deletedB = new List<int>();
        private List<int> blankPages = new List<int>();

        public bool FromTest
        {
            get { return fromTest; }
            set { fromTest = value; }
        }

        public bool Match
        {
            get { return match; }
            set { match = value; }
        }

        public string Template
        {
            get;
            set;
        }

        public string Layout
        {
            get;
            set;
        }

        public bool DeleteOnly
        {
            get { return deleteOnly; }
        }

        public SortedDictionary<int, Dictionary<string, KeyValuePair<string, string>>> FullData
        {
            get { return fullData; }
            set { fullData = value; }
        }

        public SortedDictionary<int, TestPage> Pages
        {
            get { return pages; }
        }

        public Dictionary<string, SbcTemplate> TemplatesCache = new Dictionary<string, SbcTemplate>();

        private List<TestSplit> splits = new List<TestSplit>();

        public Dictionary<string, string> NotPlaced = new Dictionary<string, string>();

        public TestResult(bool deleteOnly)
        {
            this.deleteOnly = deleteOnly;
            Template = "";
            Layout = "";
        }

        /// <summary>
        /// Shifts the page up once for each deletion below it, walking one sorted list. Because
        /// page grows inside the loop, each later deletion is compared with the already shifted
        /// number. With deletions {1, 5} and page 3: 1 &lt; 3 raises it to 4, then 5 &lt; 4 fails,
        /// giving 4.
        /// </summary>
        public int GetOrigPage(int page, bool before)
        {
            int[] pages = GetDeletedPages(before);

            foreach (int p in pages)
            {
                if (p < page)
                    page++;
            }

            return page;
        }

        public void DeletePage(int page, bool before)
        {
            if (before)
                deletedB.Add(page);
            else
                deleted.Add(page);
        }

        public void AddSplit(TestSplit split)
        {
            splits.Add(split);
        }

        public TestSplit[] GetSplits()
        {
            return splits.ToArray();
        }

        public TestSplit GetLastSplit()
        {
            if (splits == null || splits.Count == 0)
                return null;
            return splits[splits.Count - 1];
        }

        /// <summary>
        /// Sorts the stored list in place before copying it, so the list stays ordered for later
        /// calls.
        /// </summary>
        public int[] GetDeletedPages(bool before)
        {
            if (before)
            {
                deletedB.Sort();
                return deletedB.ToArray();
            }
            else
            {
                deleted.Sort();
                return deleted.ToArray();
            }
        }

        /// <summary>
        /// Merges both lists without duplicates, using nested scans, and returns them ascending.
        /// For example, deleted {4,2,4} and deletedB {2,7} give {2,4,7}.
        /// </summary>
        public int[] GetDeletedPages()
        {
            List<int> ret = new List<int>();

            foreach (int p in deleted)
            {
                bool add = false;

                foreach (int r in ret)
                {
                    if (p == r)
                        add = true;
                }

                if (!add)
                    ret.Add(p);
            }

            foreach (int p in deletedB)
            {
                bool add = false;

                foreach (int r in ret)
                {
                    if (p == r)
                        add = true;
                }

                if (!add)
                    ret.Add(p);
            }

            ret.Sort();

            return ret.ToArray();
        }

        public void ClearTranslation()
        {
            translation.Clear();
        }

        public void AddTranslation(int page)
        {
            translation.Add(page);
        }

        /// <summary>
        /// Pages outside the translation list fall back to page + 1, so with an empty list page 0
        /// becomes 1.
        /// </summary>
        public int TranslatePage(int page)
        {
            if (page < translation.Count && page >= 0)
                return translation[page];

            return page + 1;
        }

        /// <summary>
        /// Inverse of TranslatePage: returns the first index holding this page. If no index does,
        /// it returns page - 1, mirroring the fallback in TranslatePage.
        /// </summary>
        public int OrigPage(int page)
        {
            for (int i = 0; i < translation.Count; i++)
            {
                if (translation[i] == page)
                    return i;
            }

            return page - 1;
        }

        /// <summary>
        /// Skips a page already listed, so each blank page is stored once.
        /// </summary>
        public void AddBlankPage(int page)
        {
            bool f = false;

            foreach (int p in blankPages)
            {
                if (p == page)
                {
                    f = true;
                    break;
                }
            }

            if (!f)
                blankPages.Add(page);
        }

        /// <summary>
        /// Does nothing for a page that already exists. Triades are copied only from page - 1, so
        /// adding page 5 when only page 3 exists starts it empty.
        /// </summary>
        public void AddPage(int page)
        {
            if (pages.ContainsKey(page))
                return;

            TestPage tp = new TestPage(page);

            pages.Add(page, tp);

            if (pages.ContainsKey(page - 1))
            {
                tp.SetTriades(pages[page - 1].GetTriades());
            }

            return;
        }

        /// <summary>
        /// Creates the page if needed, but unlike AddPage it does not copy triades from the
        /// previous page. It then adds or updates the triade for this field.
        /// </summary>
        public void AddPageData(int page, string field, string text, string value, RectangleF areaRect )
        {
            TestPage tp = null;

            if (pages.ContainsKey(page))
                tp = pages[page];
            else
            {
                tp = new TestPage(page);
                pages.Add(page, tp);
            }

            tp.AddTriade(new TestTriade(field, text, value, page, areaRect));
        }

        /// <summary>
        /// Asking for an unknown page also adds an empty one, again without copying triades from
        /// the previous page.
        /// </summary>
        public TestPage GetPage(int page)
        {
            if (pages.ContainsKey(page))
            {
                return pages[page];
            }

            TestPage tp = new TestPage(page);
            pages.Add(page, tp);
            return tp;
        }

        public bool IsBlank(int page)
        {
            foreach (int p in blankPages)
            {
                if (p == page)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Lists page keys in ascending order but moves page 0 to the end: keys {0,1,2} give
        /// {1,2,0}. Negative keys stay in front of the rest.
        /// </summary>
        public int[] GetPages()
        {
            List<int> ret = new List<int>();

            foreach (int p in pages.Keys)
            {
                if (p == 0)
                    continue;

                ret.Add(p);
            }

            foreach (int p in pages.Keys)
            {
                if (p == 0)
                {
                    ret.Add(p);
                    break;
                }
            }

            return ret.ToArray();
        }
    }
}

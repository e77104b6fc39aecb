/*
 * Stores document values by page and then by name, and a DocValue can hold further named values to
 * any depth. GetPage creates an empty PageContent the first time a page is asked for, so callers
 * never get null and each page number maps to one shared instance. Within a page, values are kept
 * in two separate maps, DocValues and NotPlaced. Split pairs a page with a path and a list of
 * pages, and sorts by that page alone.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Odbc;

namespace GalraBex
{
    internal class DocContent
    {
        private Dictionary<int, PageContent> docContent = new Dictionary<int, PageContent>(); // numeracja stron od 0

        /// <summary>
        /// Looking a page up also adds it if it is missing. Negative numbers are stored like any
        /// other key.
        /// </summary>
        internal PageContent GetPage(int page)
        {
            if (!docContent.ContainsKey(page))
            {
                docContent[page] = new PageContent();
            }

            return docContent[page];
        }
    }

    internal class PageContent
    {
        internal Dictionary<string, DocValue> DocValues
        {
            get
            {
                return docValues;
            }
        }
        internal Dictionary<string, DocValue> NotPlaced
        {
            get
            {
                return notPlaced;
            }
        }

        private Dictionary<string, DocValue> docValues = new Dictionary<string, DocValue>();
        private Dictionary<string, DocValue> notPlaced = new Dictionary<string, DocValue>();

        /// <summary>
        /// Reusing a name replaces the earlier value instead of throwing, because the indexer is
        /// used rather than Add. The same holds for AddNotPlaced and DocValue.AddValue.
        /// </summary>
        internal void AddValue(string name, string val1, string val2)
        {
            docValues[name] = new DocValue(val1, val2);
        }

        internal void AddNotPlaced(string name, string val1, string val2)
        {
            notPlaced[name] = new DocValue(val1, val2);
        }
    }

    internal class DocValue
    {
        internal Dictionary<string, DocValue> DocValues
        {
            get
            {
                return docValues;
            }
        }
        internal string Val1 { get; set; }
        internal string Val2 { get; set; }

        private Dictionary<string, DocValue> docValues = new Dictionary<string, DocValue>();

        internal DocValue(string val1, string val2)
        {
            Val1 = val1;
            Val2 = val2;
        }

        /// <summary>
        /// Each child starts with its own empty map, so values can nest to any depth.
        /// </summary>
        internal void AddValue(string name, string val1, string val2)
        {
            docValues[name] = new DocValue(val1, val2);
        }
    }

    internal class Split : IComparable
    {
        private string path = "";
        private int page;

        internal string Path
        {
            get { return path; }
            set { path = value; }
        }

        internal int Page
        {
            get
            {
                return page;
            }
        }

        public List<int> Pages = new List<int>();

        internal Split(int page)
        {
            this.page = page;
        }

        /// <summary>
        /// Compares by page only, by subtraction: a Split at page 3 against one at page 7 gives -4,
        /// so sorting puts lower pages first. Path and Pages play no part, and obj must be a Split
        /// or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.page - ((Split)obj).Page;
        }
    }
}

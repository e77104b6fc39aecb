/*
 * Defines small data types used across the processing code: matching results with their field
 * values, a file given either by path or by in-memory stream, document metadata with defaults, and
 * grouped results with rectangles per area. Two orderings are included. Order sorts by the first
 * run of digits found in its text. FilesComparer sorts file paths by name, size, creation time or
 * last write time, and can reverse any of them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Drawing;
using Vintasoft.Barcode;
using Vintasoft.Barcode.Common;
using Vintasoft.Barcode.Common.Drawing;

namespace GalraBex
{
    public class MatchingValue
    {
        public string FieldName { get; private set; }
        public string Value { get; private set; }
        public string ProcessedValue { get; private set; }

        internal MatchingValue(string fieldName, string value, string processedValue)
        {
            FieldName = fieldName;
            Value = value;
            ProcessedValue = processedValue;
        }
    }

    public class MatchingResult
    {
        public string TemplateName { get; private set; }
        public string LayoutName { get; private set; }

        public MatchingValue[] MatchingValues { get; private set; }

        internal MatchingResult(string templateName, string layoutName, MatchingValue[] matchingValues)
        {
            TemplateName = templateName;
            LayoutName = layoutName;

            MatchingValues = matchingValues;
        }
    }

    public class FileContent
    {
        public string fileName = "";
        public MemoryStream fileData = null;

        public FileContent(string fileName, MemoryStream fileData)
        {
            this.fileName = fileName;
            this.fileData = fileData;
        }

        /// <summary>
        /// A stream alone makes the entry valid, even with an empty name. Without a stream, the
        /// name must be non-empty and point at an existing file.
        /// </summary>
        public bool IsValid()
        {
            if (fileData == null && (fileName.Length == 0 || !File.Exists(fileName)))
                return false;

            return true;
        }
    }

    public class FileData
    {
        public string Creator
        {
            get;
            set;
        }

        public string Author
        {
            get;
            set;
        }

        public string Keywords
        {
            get;
            set;
        }

        public string Subject
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }
        public DateTime Dt
        {
            get;
            set;
        }
        public bool Loaded
        {
            get;
            set;
        }


        /// <summary>
        /// Starts every text property as an empty string, Dt at DateTime.MinValue and Loaded as
        /// false, so none of the strings is null before anything is loaded.
        /// </summary>
        public FileData()
        {
            Creator = "";
            Author = "";
            Keywords = "";
            Subject = "";
            Title = "";
            Dt = DateTime.MinValue;
            Loaded = false;
        }
    }

    public class GroupResult
    {
        public int Page = 0;
        public float Y = 0;
        public float Y1 = 0;

        public List<string> OutsideFields = new List<string>();

        /// <summary>
        /// Unlike the other collections here, this starts as null and must be assigned before use.
        /// </summary>
        public Dictionary<string, KeyValuePair<string, string>> Data = null;

        public Dictionary<string, RectangleF> Rects = new Dictionary<string, RectangleF>();

        public List<GroupResult> Groups = new List<GroupResult>();

        public GroupResult(int page)
        {
            Page = page;
        }

        /// <summary>
        /// Returns an empty rectangle when the area has no entry, so a missing key never throws
        /// here.
        /// </summary>
        public RectangleF GetRect(string area)
        {
            RectangleF rect = Rectangle.Empty;

            if (Rects.ContainsKey(area))
                rect = Rects[area];

            return rect;
        }
    }

    internal class ErrorData
    {
        internal string wsName = "";
        internal string userName = "";
        internal string template = "";
        internal string layout = "";

        internal ErrorData(string wsName, string userName, string template, string layout)
        {
            this.wsName = wsName;
            this.userName = userName;
            this.template = template;
            this.layout = layout;
        }
    }

    internal class Order : IComparable<Order>
    {
        public string Text = "";
        public int Value = 0;
        public int Page = 0;
        public int Bookmark = 0;

        internal Order(string text, int page, int bookmark)
        {
            Text = text;

            // Value comes from the first run of digits: "Part 12b3" skips to "12" and gives 12.
            // Text with no digits yields an empty string, TryParse fails and Value becomes 0. A
            // digit run too large for int also gives 0.
            int.TryParse(new string(text.SkipWhile(x => !Char.IsDigit(x)).TakeWhile(x => Char.IsDigit(x)).ToArray()), out Value);

            Page = page;
            Bookmark = bookmark;
        }

        /// <summary>
        /// Orders by the parsed number only, ascending. Two texts with the same number compare as
        /// equal.
        /// </summary>
        public int CompareTo(Order other)
        {
            return (this.Value - other.Value);
        }
    }

    public class FilesComparer : IComparer<string>
    {
        /// <summary>
        /// Modes combine by adding revert: revert + length (10) sorts by size, descending. Both
        /// none and name fall through to the name comparison.
        /// </summary>
        public enum sortMode { none = 0, name=1, length, creation, update, revert = 8 };

        private sortMode mode = sortMode.none;

        public FilesComparer(sortMode mode)
        {
            this.mode = mode;
        }


        public int Compare(string x, string y)
        {
            sortMode a = mode;

            int revert = 1;

            // Any mode of 8 or more has 8 removed and its sign flipped. For example, 11 becomes
            // creation (3) with the results negated.
            if (mode >= sortMode.revert)
            {
                a -= 8;
                revert = -1;
            }

            // New FileInfo objects are built for every comparison, so sorting reads the file
            // system for each pair it compares.
            if (a == sortMode.length)
            {
                FileInfo f1 = new FileInfo(x);
                FileInfo f2 = new FileInfo(y);

                if (f1.Length == f2.Length)
                    return 0;

                return revert * (f1.Length < f2.Length ? -1 : 1);
            }
            else if (a == sortMode.creation)
            {
                FileInfo f1 = new FileInfo(x);
                FileInfo f2 = new FileInfo(y);

                if (f1.CreationTime == f2.CreationTime)
                    return 0;

                return revert * (f1.CreationTime < f2.CreationTime ? -1 : 1);
            }
            else if (a == sortMode.update)
            {
                FileInfo f1 = new FileInfo(x);
                FileInfo f2 = new FileInfo(y);

                if (f1.LastWriteTime == f2.LastWriteTime)
                    return 0;

                return revert * (f1.LastWriteTime < f2.LastWriteTime ? -1 : 1);
            }

            // Name order lowercases both paths and uses culture-sensitive String.Compare, so
            // "B.txt" and "b.txt" compare as equal.
            return revert * String.Compare(x.ToLower(), y.ToLower());
        }

    }
}

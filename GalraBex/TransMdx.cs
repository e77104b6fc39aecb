/*
 * Plain data holders with no behaviour. XData pairs a string with a rectangle, XColumn and DColumn
 * describe named columns, and DValue stores a value with a level and a skip flag.
 */
using System.Collections.Generic;
using System.Data.Odbc;

namespace GalraBex
{
    internal class XData
    {
        internal string value = "";
        internal System.Drawing.RectangleF rect = System.Drawing.RectangleF.Empty;

        internal XData(string value, System.Drawing.RectangleF rect)
        {
            this.value = value;
            this.rect = rect;
        }
    }

    internal class XValue
    {
        internal string Value = "";
        internal int Page = 0;
    }

    internal class XColumn
    {
        internal string name = "";
        internal string field = "";
        internal colType type = colType.text; // kolumna wynikowa może nie mieć odpowiednika w definicjach w mdx
        internal System.Drawing.RectangleF rect = System.Drawing.RectangleF.Empty;
        internal bool stamp = false;
        /// <summary>
        /// Starts at -1, unlike the zero page defaults elsewhere in this namespace, so it differs
        /// from page 0 until it is assigned.
        /// </summary>
        internal int page = -1;
    }

    internal class DValue
    {
        internal string value = "";
        internal int level = 0;
        internal bool toSkip = false;

        internal DValue(string value, int level, bool toSkip)
        {
            this.value = value;
            this.level = level;
            this.toSkip = toSkip;
        }
    }

    internal class DColumn
    {
        internal string name = "";
        internal string text = "";
        internal colType type = colType.text;
        /// <summary>
        /// Starts empty. Callers append values, each with its own level and skip flag.
        /// </summary>
        internal List<DValue> values = new List<DValue>();

        internal DColumn(string name, string text)
        {
            this.name = name;
            this.text = text;
        }
    }
}

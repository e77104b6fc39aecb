// Stand-in for Aspose.Cells (a paid library whose package is not to be used): only the members
// GalraBex calls, reading .xls/.xlsx lookup tables and writing the .xlsx index, over NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum SaveFormat { Xlsx }

    public class Workbook : IDisposable
    {
        IWorkbook book;

        /// <summary>A new workbook with one empty sheet.</summary>
        public Workbook()
        {
            book = new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            Worksheets = new WorksheetCollection(book);
        }

        /// <summary>Opens an .xls or .xlsx file.</summary>
        public Workbook(string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = WorkbookFactory.Create(fs);
            }
            Worksheets = new WorksheetCollection(book);
        }

        public WorksheetCollection Worksheets { get; private set; }

        /// <summary>
        /// The format argument is ignored. NPOI writes the workbook in the format it was loaded in,
        /// so a workbook opened from .xls is written as .xls, while Aspose writes the requested
        /// Xlsx.
        /// </summary>
        public void Save(Stream stream, SaveFormat format)
        {
            book.Write(stream, true);
        }

        public void Dispose()
        {
            if (book != null)
                book.Close();
            book = null;
        }
    }

    public class WorksheetCollection
    {
        readonly IWorkbook book;

        internal WorksheetCollection(IWorkbook book)
        {
            this.book = book;
        }

        public int Count { get { return book.NumberOfSheets; } }
        public Worksheet this[int index] { get { return new Worksheet(book, book.GetSheetAt(index)); } }
    }

    public class Worksheet : IDisposable
    {
        readonly IWorkbook book;
        readonly ISheet sheet;

        internal Worksheet(IWorkbook book, ISheet sheet)
        {
            this.book = book;
            this.sheet = sheet;
            Cells = new Cells(sheet);
            Hyperlinks = new HyperlinkCollection(book, sheet);
        }

        public Cells Cells { get; private set; }
        public HyperlinkCollection Hyperlinks { get; private set; }

        public string Name
        {
            get { return sheet.SheetName; }
            set { book.SetSheetName(book.GetSheetIndex(sheet), value); }
        }

        /// <summary>Widens each column to its longest text.</summary>
        public void AutoFitColumns()
        {
            // Widths come from the character count of each cell's text, not from measured font
            // widths as in Aspose.
            var widths = new Dictionary<int, int>();
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                foreach (ICell c in row.Cells)
                {
                    int len = c.ToString().Length;
                    int w;
                    if (!widths.TryGetValue(c.ColumnIndex, out w) || w < len)
                        widths[c.ColumnIndex] = len;
                }
            }
            foreach (var kv in widths)
                sheet.SetColumnWidth(kv.Key, Math.Min(255, kv.Value + 2) * 256);
        }

        public void Dispose()
        {
        }
    }

    public class Cells
    {
        readonly ISheet sheet;

        internal Cells(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Index of the last row that holds data, -1 when none does.</summary>
        public int MaxDataRow
        {
            get { return sheet.PhysicalNumberOfRows == 0 ? -1 : sheet.LastRowNum; }
        }

        /// <summary>Index of the last column that holds data, -1 when none does.</summary>
        public int MaxDataColumn
        {
            get
            {
                int max = -1;
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row != null && row.LastCellNum - 1 > max)
                        max = row.LastCellNum - 1;
                }
                return max;
            }
        }

        public Cell this[int row, int column] { get { return new Cell(sheet, row, column); } }
    }

    public class Cell
    {
        readonly ISheet sheet;
        readonly int row, column;

        internal Cell(ISheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        internal ICell Get(bool create)
        {
            IRow r = sheet.GetRow(row) ?? (create ? sheet.CreateRow(row) : null);
            if (r == null)
                return null;
            return r.GetCell(column) ?? (create ? r.CreateCell(column) : null);
        }

        public object Value
        {
            get
            {
                ICell c = Get(false);
                if (c == null)
                    return null;
                CellType t = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
                switch (t)
                {
                    case CellType.String: return c.StringCellValue;
                    case CellType.Numeric: return c.NumericCellValue;
                    case CellType.Boolean: return c.BooleanCellValue;
                    default: return null;
                }
            }
            set
            {
                // Every value is stored as its text, so numbers become string cells, while Aspose
                // keeps the value's type.
                Get(true).SetCellValue(value == null ? null : value.ToString());
            }
        }
    }

    public class HyperlinkCollection
    {
        readonly IWorkbook book;
        readonly ISheet sheet;
        int count;

        internal HyperlinkCollection(IWorkbook book, ISheet sheet)
        {
            this.book = book;
            this.sheet = sheet;
        }

        /// <summary>Links the cell at (row, column) to a file or folder.</summary>
        public int Add(int row, int column, int totalRows, int totalColumns, string address)
        {
            // totalRows and totalColumns are ignored, so only one cell gets the link, and it is
            // always of type File. Aspose links the whole area.
            IHyperlink link = book.GetCreationHelper().CreateHyperlink(HyperlinkType.File);
            link.Address = address;
            new Cell(sheet, row, column).Get(true).Hyperlink = link;
            return count++;
        }
    }
}

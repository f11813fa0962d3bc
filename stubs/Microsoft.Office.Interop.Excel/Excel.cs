// Stand-in for the Excel interop assembly (Excel, the host program, is not available here): it keeps
// the cells in memory, and Workbooks.Open / Workbook.SaveAs read and write a plain CSV file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows = 2 }
    public enum XlFileFormat { xlWorkbookNormal = -4143 }
    public enum XlSaveAsAccessMode { xlShared = 2 }
    public enum XlVAlign { xlVAlignCenter = -4108 }

    public class Application
    {
        private readonly Workbooks _workbooks;

        public Application()
        {
            _workbooks = new Workbooks(this);
        }

        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public string Caption { get; set; }
        /// <summary>No window stands behind this stand-in.</summary>
        public int Hwnd { get { return 0; } }
        public Workbooks Workbooks { get { return _workbooks; } }

        /// <summary>
        /// Here it only forgets the open workbooks and saves none, whereas Excel quits its own
        /// process and asks about unsaved workbooks unless alerts are turned off.
        /// </summary>
        public void Quit()
        {
            _workbooks.Close();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly Application _application;
        private readonly List<Workbook> _items = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        public Workbook Add(object Template)
        {
            Workbook wb = new Workbook(this);
            _items.Add(wb);
            return wb;
        }

        /// <summary>Opens a plain CSV file (comma separated, fields quoted with " where needed).</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            // A missing file throws FileNotFoundException here, where Excel raises a COMException;
            // every argument after Filename is ignored.
            if (!File.Exists(Filename))
                throw new FileNotFoundException("Cannot find '" + Filename + "'.", Filename);
            Workbook wb = new Workbook(this);
            Worksheet ws = wb.Sheet;
            int row = 1;
            foreach (List<string> fields in Csv.Read(File.ReadAllText(Filename)))
            {
                for (int col = 0; col < fields.Count; col++)
                    if (fields[col].Length > 0)
                        ws.SetCell(row, col + 1, fields[col]);
                row++;
            }
            _items.Add(wb);
            return wb;
        }

        public void Close()
        {
            _items.Clear();
        }

        internal void Remove(Workbook wb)
        {
            _items.Remove(wb);
        }
    }

    public class Workbook
    {
        private readonly Workbooks _owner;
        internal readonly Worksheet Sheet = new Worksheet();

        internal Workbook(Workbooks owner)
        {
            _owner = owner;
            Worksheets = new Sheets(Sheet);
        }

        public Sheets Worksheets { get; private set; }
        public object ActiveSheet { get { return Sheet; } }

        /// <summary>Writes the sheet as a plain CSV file, whatever the format asked for.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            StringBuilder sb = new StringBuilder();
            for (int r = 1; r <= Sheet.MaxRow; r++)
            {
                for (int c = 1; c <= Sheet.MaxColumn; c++)
                {
                    if (c > 1) sb.Append(',');
                    object v = Sheet.GetCell(r, c);
                    sb.Append(Csv.Quote(v == null ? string.Empty : Convert.ToString(v)));
                }
                sb.Append("\r\n");
            }
            File.WriteAllText(Convert.ToString(Filename), sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// SaveChanges and Filename are ignored and nothing is written, while Excel saves the
        /// workbook first when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            _owner.Remove(this);
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> _items = new List<Worksheet>();

        internal Sheets(Worksheet first)
        {
            _items.Add(first);
        }

        public int Count { get { return _items.Count; } }

        /// <summary>1-based, as in Excel.</summary>
        public object get_Item(object Index)
        {
            // Only a number works here; Excel also takes a sheet name, which Convert.ToInt32
            // rejects with a FormatException.
            return _items[Convert.ToInt32(Index) - 1];
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<long, object> _cells = new Dictionary<long, object>();
        internal int MaxRow;
        internal int MaxColumn;

        public Range Cells { get { return new Range(this, 1, 1, 1048576, 16384); } }

        /// <summary>
        /// Each of Cell1 and Cell2 must be a single cell address such as "B3", with any "$"
        /// dropped; Excel also accepts a whole range such as "A1:C4" or a defined name in Cell1,
        /// which here fail in int.Parse.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            int r1, c1, r2, c2;
            Address(Convert.ToString(Cell1), out r1, out c1);
            if (Cell2 == null) { r2 = r1; c2 = c1; }
            else Address(Convert.ToString(Cell2), out r2, out c2);
            return new Range(this, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        internal object GetCell(int row, int col)
        {
            object v;
            return _cells.TryGetValue(Key(row, col), out v) ? v : null;
        }

        internal void SetCell(int row, int col, object value)
        {
            // As in Excel, a leading apostrophe marks a text entry and is not part of the value.
            string s = value as string;
            if (s != null && s.StartsWith("'"))
                value = s.Substring(1);
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                _cells.Remove(Key(row, col));
                return;
            }
            _cells[Key(row, col)] = value;
            MaxRow = Math.Max(MaxRow, row);
            MaxColumn = Math.Max(MaxColumn, col);
        }

        private static long Key(int row, int col)
        {
            return ((long)row << 20) | (long)col;
        }

        /// <summary>Reads an A1-style address.</summary>
        private static void Address(string a1, out int row, out int col)
        {
            int i = 0;
            col = 0;
            a1 = a1.Replace("$", string.Empty).ToUpperInvariant();
            while (i < a1.Length && char.IsLetter(a1[i]))
                col = col * 26 + (a1[i++] - 'A' + 1);
            row = int.Parse(a1.Substring(i));
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _row, _col, _lastRow, _lastCol;
        private readonly Font _font = new Font();

        internal Range(Worksheet sheet, int row, int col, int lastRow, int lastCol)
        {
            _sheet = sheet;
            _row = row;
            _col = col;
            _lastRow = lastRow;
            _lastCol = lastCol;
        }

        /// <summary>The cell at (RowIndex, ColumnIndex), counted from this range's top left cell, 1-based.
        /// Setting it stores a value in that cell.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = _row + Convert.ToInt32(RowIndex) - 1, c = _col + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(_sheet, r, c, r, c);
            }
            set
            {
                Range cell = (Range)this[RowIndex, ColumnIndex];
                Range source = value as Range;
                _sheet.SetCell(cell._row, cell._col, source != null ? source.Value2 : value);
            }
        }

        /// <summary>The value of the top left cell; setting it fills the whole range.</summary>
        public object Value2
        {
            // For a range of more than one cell Excel returns a two-dimensional array of values,
            // while this stub still returns only the top left cell.
            get { return _sheet.GetCell(_row, _col); }
            set
            {
                for (int r = _row; r <= _lastRow; r++)
                    for (int c = _col; c <= _lastCol; c++)
                        _sheet.SetCell(r, c, value);
            }
        }

        public int Column { get { return _col; } }
        public Font Font { get { return _font; } }
        public object VerticalAlignment { get; set; }
        public Range EntireColumn { get { return new Range(_sheet, 1, _col, 1048576, _lastCol); } }

        /// <summary>Column widths mean nothing in a CSV file.</summary>
        public object AutoFit()
        {
            // Changes nothing here, whereas Excel resizes the columns to fit their contents.
            return true;
        }
    }

    public class Font
    {
        /// <summary>
        /// The value is only kept: SaveAs writes cell values alone, so bold never reaches the file,
        /// unlike Excel, which formats the cells.
        /// </summary>
        public object Bold { get; set; }
    }

    internal static class Csv
    {
        internal static string Quote(string s)
        {
            if (s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return s;
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        internal static List<List<string>> Read(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch != '"') field.Append(ch);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == ',') { row.Add(field.ToString()); field.Length = 0; }
                else if (ch == '\n' || ch == '\r')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    row.Add(field.ToString()); field.Length = 0;
                    rows.Add(row); row = new List<string>();
                }
                else field.Append(ch);
            }
            if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
            return rows;
        }
    }
}

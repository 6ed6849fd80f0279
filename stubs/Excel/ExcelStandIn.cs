// A stand-in for Excel's automation object model ("Excel.Application"), for running the program
// under Mono, where there is no Excel. It is not Excel: it holds workbooks in memory and has only
// the members that the program calls late-bound (ComExcel, FormMainHelper, TFormMain). Mono's
// Interaction.CreateObject("Excel.Application", "") finds Application by its ProgId in this
// assembly beside the exe; the program does not reference it.
//
// Workbooks are saved to and opened from a plain text file of this stand-in's own (UTF-8),
// whatever the file's extension; Open refuses any other file, as Excel refuses a file it cannot
// read. One record a line, fields separated by a tab:
//   ExcelStandIn workbook 1
//   book   <structure protected 0|1>  <windows protected 0|1>  <active sheet, from 1>
//   sheet  <name>  <protected 0|1>  <selection, e.g. $B$2:$D$5>
//   cell   <address, e.g. B2>  <type>  <value>  <fill colour (BGR number), empty for none>
// One "sheet" line per worksheet in order, each followed by its cells that hold a value or a fill.
// Types: n number (invariant, round-trip), s text (\\ \t \r \n escaped), b boolean (True/False),
// d date and time (round-trip "o"), e empty (a fill only).
// As in Excel: a book whose name ends in ".xls" has the old sheet size (65536 rows, 256 columns);
// numbers are kept as double and "" empties a cell; a sheet protected without UserInterfaceOnly
// refuses writes, and UserInterfaceOnly is not saved. Unlike Excel, an array written to a larger
// range fills only the cells it covers.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ExcelStandIn
{
    internal static class XlError
    {
        // The HRESULTs Excel's automation errors carry
        internal const int Fail = unchecked((int)0x800A03EC);
        internal const int BadIndex = unchecked((int)0x8002000B);
        internal const int ServerUnavailable = unchecked((int)0x800706BA);

        internal static COMException Error(string message, int hr = Fail)
        {
            return new COMException(message, hr);
        }
    }

    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        internal readonly Workbooks m_workbooks;
        private bool m_quit;
        internal Workbook m_activeBook;

        public Application()
        {
            m_workbooks = new Workbooks(this);
            AutoRecover = new AutoRecover();
            DisplayAlerts = true;
            ScreenUpdating = true;
            Cursor = -4143;
        }

        public Workbooks Workbooks
        {
            get { CheckRunning(); return m_workbooks; }
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public object Cursor { get; set; }
        public AutoRecover AutoRecover { get; }

        // The active sheet of the active workbook (null when no workbook is open)
        public Worksheet ActiveSheet
        {
            get { CheckRunning(); return m_activeBook?.m_activeSheet; }
        }

        // The cells selected on the active sheet
        public Range Selection
        {
            get { CheckRunning(); return ActiveSheet?.m_selection; }
        }

        // Closes every workbook without saving; afterwards the instance answers no more calls.
        public void Quit()
        {
            // DisplayAlerts is not consulted: open books are dropped at once, whereas Excel with
            // alerts on asks whether to save changed workbooks first.
            m_workbooks.m_books.Clear();
            m_activeBook = null;
            m_quit = true;
        }

        private void CheckRunning()
        {
            if (m_quit)
            {
                throw XlError.Error("The RPC server is unavailable.", XlError.ServerUnavailable);
            }
        }
    }

    public class AutoRecover
    {
        public bool Enabled { get; set; } = true;
    }

    // Invoked as Workbooks(index) with a number from 1 or a workbook name.
    public class Workbooks : DynamicObject
    {
        private readonly Application m_app;
        internal readonly List<Workbook> m_books = new List<Workbook>();
        private int m_newCount;

        internal Workbooks(Application app)
        {
            m_app = app;
        }

        public int Count
        {
            get { return m_books.Count; }
        }

        // A new workbook "BookN" with Sheet1..Sheet3
        public Workbook Add()
        {
            m_newCount++;
            var book = new Workbook(m_app, "Book" + m_newCount.ToString(), null);
            for (int i = 1; i <= 3; i++)
            {
                book.m_sheets.m_list.Add(new Worksheet(book, "Sheet" + i.ToString()));
            }
            book.m_activeSheet = book.m_sheets.m_list[0];
            m_books.Add(book);
            book.Activate();
            return book;
        }

        // Opens a workbook file that this stand-in wrote; a book open already is returned as it is.
        public Workbook Open(object Filename)
        {
            string path = Path.GetFullPath(Convert.ToString(Filename, CultureInfo.InvariantCulture));
            Workbook book = m_books.Find(b => string.Equals(b.m_path, path, StringComparison.OrdinalIgnoreCase));
            if (book == null)
            {
                string name = Path.GetFileName(path);
                if (m_books.Exists(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    throw XlError.Error("A document with the name '" + name + "' is already open.");
                }
                if (!File.Exists(path))
                {
                    throw XlError.Error("'" + path + "' could not be found.");
                }
                book = WorkbookFile.Read(m_app, path);
                m_books.Add(book);
            }
            book.Activate();
            return book;
        }

        public override bool TryInvoke(InvokeBinder binder, object[] args, out object result)
        {
            result = null;
            if (args.Length != 1)
            {
                return false;
            }
            string name = args[0] as string;
            Workbook book = name != null
                ? m_books.Find(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase))
                : Item(Convert.ToInt32(args[0], CultureInfo.InvariantCulture));
            if (book == null)
            {
                throw XlError.Error("Subscript out of range", XlError.BadIndex);
            }
            result = book;
            return true;
        }

        private Workbook Item(int index)
        {
            return index >= 1 && index <= m_books.Count ? m_books[index - 1] : null;
        }

        internal void Remove(Workbook book)
        {
            m_books.Remove(book);
            if (m_app.m_activeBook == book)
            {
                m_app.m_activeBook = m_books.Count > 0 ? m_books[m_books.Count - 1] : null;
            }
        }
    }

    // Worksheets and Sheets are properties (Worksheets.Count, Sheets[1]) and are also invoked as
    // methods with an index (Worksheets(1), Worksheets("Sheet1")).
    public class Workbook : DynamicObject
    {
        internal readonly Application m_app;
        internal readonly Sheets m_sheets = new Sheets();
        internal string m_path;
        internal bool m_protectStructure;
        internal bool m_protectWindows;
        internal Worksheet m_activeSheet;

        internal Workbook(Application app, string name, string path)
        {
            m_app = app;
            Name = name;
            m_path = path;
        }

        public string Name { get; private set; }

        public Sheets Worksheets
        {
            get { return m_sheets; }
        }

        public Sheets Sheets
        {
            get { return m_sheets; }
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = null;
            if ((binder.Name == "Worksheets" || binder.Name == "Sheets") && args.Length == 1)
            {
                result = m_sheets[args[0]];
                return true;
            }
            return false;
        }

        public void Activate()
        {
            m_app.m_activeBook = this;
        }

        // A book never saved goes to the current folder as <Name>.xlsx.
        public void Save()
        {
            SaveAs(m_path ?? Path.Combine(Environment.CurrentDirectory, Name + ".xlsx"));
        }

        public void SaveAs(object Filename)
        {
            string path = Path.GetFullPath(Convert.ToString(Filename, CultureInfo.InvariantCulture));
            // An existing file is replaced without the question Excel asks when DisplayAlerts is
            // true, and only Filename is accepted, not Excel's FileFormat, Password and other
            // SaveAs arguments.
            WorkbookFile.Write(this, path);
            m_path = path;
            Name = Path.GetFileName(path);
        }

        // Writes the book to another file; the open book keeps its name and file.
        public void SaveCopyAs(object Filename)
        {
            WorkbookFile.Write(this, Path.GetFullPath(Convert.ToString(Filename, CultureInfo.InvariantCulture)));
        }

        // Closes without saving (the program turns Excel's question off or answers it itself).
        public void Close()
        {
            m_app.m_workbooks.Remove(this);
        }

        public void Protect(object Structure = null, object Windows = null)
        {
            // No Password argument is taken, here or in Unprotect, unlike Excel, whose Unprotect
            // must be given the password a book was protected with.
            m_protectStructure = Structure != null && Convert.ToBoolean(Structure, CultureInfo.InvariantCulture);
            m_protectWindows = Windows != null && Convert.ToBoolean(Windows, CultureInfo.InvariantCulture);
        }

        public void Unprotect()
        {
            m_protectStructure = false;
            m_protectWindows = false;
        }

        internal bool IsOldFormat
        {
            get { return Name.EndsWith(".xls", StringComparison.OrdinalIgnoreCase); }
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> m_list = new List<Worksheet>();

        public int Count
        {
            get { return m_list.Count; }
        }

        // A number from 1 or a sheet name
        public Worksheet this[object Index]
        {
            get
            {
                string name = Index as string;
                Worksheet sheet;
                if (name != null)
                {
                    sheet = m_list.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    int i = Convert.ToInt32(Index, CultureInfo.InvariantCulture);
                    sheet = i >= 1 && i <= m_list.Count ? m_list[i - 1] : null;
                }
                if (sheet == null)
                {
                    throw XlError.Error("Subscript out of range", XlError.BadIndex);
                }
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        internal readonly Workbook m_book;
        internal readonly Dictionary<long, Cell> m_cells = new Dictionary<long, Cell>();
        internal bool m_protect;
        internal bool m_userInterfaceOnly;
        internal Range m_selection;

        internal Worksheet(Workbook book, string name)
        {
            m_book = book;
            Name = name;
            m_selection = new Range(this, 1, 1, 1, 1);
        }

        /// <summary>
        /// Read-only here; in Excel a sheet is renamed by setting Name.
        /// </summary>
        public string Name { get; }

        // XlEnableSelection (0 xlNoRestrictions, -4142 xlNoSelection)
        public object EnableSelection { get; set; } = 0;

        public void Activate()
        {
            m_book.m_activeSheet = this;
            m_book.Activate();
        }

        // "B2", "$B$2" or "B2:D5"; an address that is not a cell or range of this sheet throws.
        public Range Range(object Cell1)
        {
            int r1, c1, r2, c2;
            // Only a single cell or a two-cell span parses. Excel's whole columns or rows ("A:A",
            // "1:1"), comma-separated unions, defined names and the second Cell2 argument are not
            // accepted here.
            if (!Address.TryParseRange(Cell1 as string, m_book.IsOldFormat, out r1, out c1, out r2, out c2))
            {
                throw XlError.Error("Method 'Range' of object '_Worksheet' failed");
            }
            return new Range(this, r1, c1, r2, c2);
        }

        // UserInterfaceOnly lets automation write while the user cannot.
        public void Protect(object UserInterfaceOnly = null)
        {
            // Only UserInterfaceOnly is read; Excel's Password, DrawingObjects, Contents and
            // Scenarios arguments are not accepted.
            m_protect = true;
            m_userInterfaceOnly = UserInterfaceOnly != null && Convert.ToBoolean(UserInterfaceOnly, CultureInfo.InvariantCulture);
        }

        public void Unprotect()
        {
            m_protect = false;
            m_userInterfaceOnly = false;
        }

        internal void CheckWritable()
        {
            // Every cell counts as locked here, whereas Excel still lets a protected sheet take
            // writes to cells whose Locked is false.
            if (m_protect && !m_userInterfaceOnly)
            {
                throw XlError.Error("The cell or chart you're trying to change is on a protected sheet.");
            }
        }

        internal static long Key(int row, int col)
        {
            return ((long)row << 16) | (uint)col;
        }

        internal Cell GetCell(int row, int col)
        {
            Cell cell;
            m_cells.TryGetValue(Key(row, col), out cell);
            return cell;
        }

        internal void SetCell(int row, int col, object value, int? fill)
        {
            if (value == null && fill == null)
            {
                m_cells.Remove(Key(row, col));
            }
            else
            {
                m_cells[Key(row, col)] = new Cell { Value = value, Fill = fill };
            }
        }
    }

    internal class Cell
    {
        internal object Value;
        internal int? Fill;     // BGR; null for no fill
    }

    public class Range
    {
        internal readonly Worksheet m_sheet;
        internal readonly int m_row1, m_col1, m_row2, m_col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            m_sheet = sheet;
            m_row1 = row1;
            m_col1 = col1;
            m_row2 = row2;
            m_col2 = col2;
        }

        private bool IsSingle
        {
            get { return m_row1 == m_row2 && m_col1 == m_col2; }
        }

        // One cell gives its value (null when empty); several give a 1-based object[rows, columns].
        // A scalar written fills every cell; a two-dimensional array (any lower bounds) is written
        // from the top left cell.
        public object Value
        {
            get
            {
                if (IsSingle)
                {
                    return m_sheet.GetCell(m_row1, m_col1)?.Value;
                }
                Array values = Array.CreateInstance(typeof(object), new[] { m_row2 - m_row1 + 1, m_col2 - m_col1 + 1 }, new[] { 1, 1 });
                for (int r = m_row1; r <= m_row2; r++)
                {
                    for (int c = m_col1; c <= m_col2; c++)
                    {
                        values.SetValue(m_sheet.GetCell(r, c)?.Value, r - m_row1 + 1, c - m_col1 + 1);
                    }
                }
                return values;
            }
            set
            {
                m_sheet.CheckWritable();
                Array values = value as Array;
                // A one-dimensional array, which Excel writes along a row, does not reach this
                // branch. It falls to the scalar loop, where Normalize turns it into the text of
                // its type name in every cell.
                if (values != null && values.Rank == 2)
                {
                    int rows = Math.Min(m_row2 - m_row1 + 1, values.GetLength(0));
                    int cols = Math.Min(m_col2 - m_col1 + 1, values.GetLength(1));
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            SetValue(m_row1 + i, m_col1 + j, values.GetValue(values.GetLowerBound(0) + i, values.GetLowerBound(1) + j));
                        }
                    }
                    return;
                }
                for (int r = m_row1; r <= m_row2; r++)
                {
                    for (int c = m_col1; c <= m_col2; c++)
                    {
                        SetValue(r, c, value);
                    }
                }
            }
        }

        private void SetValue(int row, int col, object value)
        {
            m_sheet.SetCell(row, col, Normalize(value), m_sheet.GetCell(row, col)?.Fill);
        }

        private static object Normalize(object value)
        {
            if (value == null || value is DBNull || (value is string && ((string)value).Length == 0))
            {
                return null;
            }
            // Strings are kept as text exactly as given, whereas Excel parses a written string
            // such as "12" into a number and one starting with "=" into a formula.
            if (value is string || value is bool || value is DateTime)
            {
                return value;
            }
            if (value is IConvertible && value.GetType().IsPrimitive || value is decimal)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // "$B$2" or "$B$2:$D$5"
        public string Address
        {
            get
            {
                // Always the absolute A1 form. Excel's Address also takes RowAbsolute,
                // ColumnAbsolute, ReferenceStyle and other arguments, which this property cannot.
                string first = ExcelStandIn.Address.Absolute(m_row1, m_col1);
                return IsSingle ? first : first + ":" + ExcelStandIn.Address.Absolute(m_row2, m_col2);
            }
        }

        // Only a range of the active sheet can be selected.
        public void Select()
        {
            Application app = m_sheet.m_book.m_app;
            if (app.m_activeBook != m_sheet.m_book || m_sheet.m_book.m_activeSheet != m_sheet)
            {
                throw XlError.Error("Select method of Range class failed");
            }
            m_sheet.m_selection = this;
        }

        // Values and fills
        public void Clear()
        {
            m_sheet.CheckWritable();
            for (int r = m_row1; r <= m_row2; r++)
            {
                for (int c = m_col1; c <= m_col2; c++)
                {
                    m_sheet.SetCell(r, c, null, null);
                }
            }
        }

        // Values only
        public void ClearContents()
        {
            m_sheet.CheckWritable();
            for (int r = m_row1; r <= m_row2; r++)
            {
                for (int c = m_col1; c <= m_col2; c++)
                {
                    m_sheet.SetCell(r, c, null, m_sheet.GetCell(r, c)?.Fill);
                }
            }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        internal void SetFill(int? fill)
        {
            m_sheet.CheckWritable();
            for (int r = m_row1; r <= m_row2; r++)
            {
                for (int c = m_col1; c <= m_col2; c++)
                {
                    m_sheet.SetCell(r, c, m_sheet.GetCell(r, c)?.Value, fill);
                }
            }
        }
    }

    public class Interior
    {
        private const int ColorIndexNone = -4142;

        // Excel's default palette (ColorIndex 1..56), as RGB
        private static readonly int[] s_paletteRgb =
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
        };

        private readonly Range m_range;

        internal Interior(Range range)
        {
            m_range = range;
        }

        // The palette entry nearest to the fill (-4142 for none); null when the cells differ.
        public object ColorIndex
        {
            get
            {
                int? index = null;
                for (int r = m_range.m_row1; r <= m_range.m_row2; r++)
                {
                    for (int c = m_range.m_col1; c <= m_range.m_col2; c++)
                    {
                        int? fill = m_range.m_sheet.GetCell(r, c)?.Fill;
                        int cellIndex = fill.HasValue ? NearestIndex(fill.Value) : ColorIndexNone;
                        if (index.HasValue && index.Value != cellIndex)
                        {
                            // Mixed fills give null here, which a caller sees as empty; Excel
                            // answers Null, which COM interop hands over as DBNull.Value.
                            return null;
                        }
                        index = cellIndex;
                    }
                }
                return index.Value;
            }
            set
            {
                int index = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                if (index == ColorIndexNone)
                {
                    m_range.SetFill(null);
                }
                else if (index >= 1 && index <= s_paletteRgb.Length)
                {
                    m_range.SetFill(ToBgr(s_paletteRgb[index - 1]));
                }
                else
                {
                    throw XlError.Error("Unable to set the ColorIndex property of the Interior class");
                }
            }
        }

        // BGR (red in the low byte), as ColorTranslator.ToOle gives it
        public object Color
        {
            // Write-only here, while Excel's Interior.Color can also be read.
            set { m_range.SetFill(Convert.ToInt32(value, CultureInfo.InvariantCulture) & 0xFFFFFF); }
        }

        private static int ToBgr(int rgb)
        {
            return ((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF);
        }

        private static int NearestIndex(int bgr)
        {
            int best = 1;
            long bestDistance = long.MaxValue;
            for (int i = 0; i < s_paletteRgb.Length; i++)
            {
                int p = ToBgr(s_paletteRgb[i]);
                long d = 0;
                for (int shift = 0; shift <= 16; shift += 8)
                {
                    long diff = ((bgr >> shift) & 0xFF) - ((p >> shift) & 0xFF);
                    d += diff * diff;
                }
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = i + 1;
                }
            }
            return best;
        }
    }

    internal static class Address
    {
        internal static bool TryParseRange(string text, bool oldFormat, out int r1, out int c1, out int r2, out int c2)
        {
            r1 = c1 = r2 = c2 = 0;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            string[] parts = text.Split(':');
            if (parts.Length > 2 || !TryParseCell(parts[0], oldFormat, out r1, out c1))
            {
                return false;
            }
            if (parts.Length == 1)
            {
                r2 = r1;
                c2 = c1;
            }
            else if (!TryParseCell(parts[1], oldFormat, out r2, out c2))
            {
                return false;
            }
            if (r2 < r1)
            {
                int t = r1; r1 = r2; r2 = t;
            }
            if (c2 < c1)
            {
                int t = c1; c1 = c2; c2 = t;
            }
            return true;
        }

        private static bool TryParseCell(string text, bool oldFormat, out int row, out int col)
        {
            row = 0;
            col = 0;
            int maxRow = oldFormat ? 65536 : 1048576;
            int maxCol = oldFormat ? 256 : 16384;
            string s = text.Trim().ToUpperInvariant();
            int i = 0;
            if (i < s.Length && s[i] == '$')
            {
                i++;
            }
            int start = i;
            while (i < s.Length && s[i] >= 'A' && s[i] <= 'Z' && col <= maxCol)
            {
                col = col * 26 + (s[i] - 'A' + 1);
                i++;
            }
            if (i == start || col > maxCol)
            {
                return false;
            }
            if (i < s.Length && s[i] == '$')
            {
                i++;
            }
            start = i;
            while (i < s.Length && s[i] >= '0' && s[i] <= '9' && row <= maxRow)
            {
                row = row * 10 + (s[i] - '0');
                i++;
            }
            return i == s.Length && i > start && row >= 1 && row <= maxRow;
        }

        internal static string Column(int col)
        {
            string text = string.Empty;
            while (col > 0)
            {
                text = (char)('A' + (col - 1) % 26) + text;
                col = (col - 1) / 26;
            }
            return text;
        }

        internal static string Absolute(int row, int col)
        {
            return "$" + Column(col) + "$" + row.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal static class WorkbookFile
    {
        private const string Header = "ExcelStandIn workbook 1";

        internal static void Write(Workbook book, string path)
        {
            var text = new StringBuilder();
            text.Append(Header).Append('\n');
            text.Append(Join("book", Flag(book.m_protectStructure), Flag(book.m_protectWindows),
                (book.m_sheets.m_list.IndexOf(book.m_activeSheet) + 1).ToString(CultureInfo.InvariantCulture)));
            foreach (Worksheet sheet in book.m_sheets.m_list)
            {
                text.Append(Join("sheet", Escape(sheet.Name), Flag(sheet.m_protect), sheet.m_selection.Address));
                var keys = new List<long>(sheet.m_cells.Keys);
                keys.Sort();
                foreach (long key in keys)
                {
                    Cell cell = sheet.m_cells[key];
                    string type, value;
                    ToText(cell.Value, out type, out value);
                    string fill = cell.Fill.HasValue ? cell.Fill.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                    text.Append(Join("cell", Address.Column((int)(key & 0xFFFF)) + (key >> 16).ToString(CultureInfo.InvariantCulture), type, value, fill));
                }
            }
            try
            {
                File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw XlError.Error("Cannot access '" + path + "'. " + ex.Message);
            }
        }

        internal static Workbook Read(Application app, string path)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllText(path, Encoding.UTF8).Split('\n');
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw XlError.Error("Cannot access '" + path + "'. " + ex.Message);
            }
            if (lines[0] != Header)
            {
                throw XlError.Error("The file format or file extension of '" + Path.GetFileName(path) + "' is not valid.");
            }

            var book = new Workbook(app, Path.GetFileName(path), path);
            Worksheet sheet = null;
            int activeIndex = 1;
            int n = 1;
            try
            {
                for (; n < lines.Length; n++)
                {
                    if (lines[n].Length == 0)
                    {
                        continue;
                    }
                    string[] f = lines[n].Split('\t');
                    switch (f[0])
                    {
                        case "book":
                            book.m_protectStructure = f[1] == "1";
                            book.m_protectWindows = f[2] == "1";
                            activeIndex = int.Parse(f[3], CultureInfo.InvariantCulture);
                            break;
                        case "sheet":
                            sheet = new Worksheet(book, Unescape(f[1]));
                            sheet.m_protect = f[2] == "1";
                            book.m_sheets.m_list.Add(sheet);
                            sheet.m_selection = sheet.Range(f[3]);
                            break;
                        case "cell":
                            Range at = sheet.Range(f[1]);
                            int? fill = f[4].Length > 0 ? int.Parse(f[4], CultureInfo.InvariantCulture) : (int?)null;
                            sheet.SetCell(at.m_row1, at.m_col1, FromText(f[2], f[3]), fill);
                            break;
                        default:
                            throw new FormatException(f[0]);
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is NullReferenceException || ex is COMException)
            {
                throw XlError.Error("'" + Path.GetFileName(path) + "' is damaged: line " + (n + 1).ToString(CultureInfo.InvariantCulture));
            }
            if (book.m_sheets.Count == 0)
            {
                throw XlError.Error("'" + Path.GetFileName(path) + "' has no sheet.");
            }
            book.m_activeSheet = book.m_sheets.m_list[Math.Min(Math.Max(1, activeIndex), book.m_sheets.Count) - 1];
            return book;
        }

        private static string Join(params string[] fields)
        {
            return string.Join("\t", fields) + "\n";
        }

        private static string Flag(bool value)
        {
            return value ? "1" : "0";
        }

        private static void ToText(object value, out string type, out string text)
        {
            if (value == null)
            {
                type = "e";
                text = string.Empty;
            }
            else if (value is double)
            {
                type = "n";
                text = ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }
            else if (value is bool)
            {
                type = "b";
                text = (bool)value ? "True" : "False";
            }
            else if (value is DateTime)
            {
                type = "d";
                text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            else
            {
                type = "s";
                text = Escape((string)value);
            }
        }

        private static object FromText(string type, string text)
        {
            switch (type)
            {
                case "e":
                    return null;
                case "n":
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case "b":
                    return text == "True";
                case "d":
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                case "s":
                    return Unescape(text);
                default:
                    throw new FormatException(type);
            }
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    i++;
                    switch (text[i])
                    {
                        case 't': c = '\t'; break;
                        case 'r': c = '\r'; break;
                        case 'n': c = '\n'; break;
                        default: c = text[i]; break;
                    }
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}

// Stand-in for Microsoft.Office.Interop.Excel: an in-memory workbook that keeps what the program
// writes (values, sheet names, formats, charts) and reads and saves its values, sheet names and
// sheet visibility as .xlsx/.xlsm through DocumentFormat.OpenXml. Formats and charts stay in
// memory only; macros cannot be embedded, so a workbook's VBProject refuses access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using XRange = Microsoft.Office.Interop.Excel.Range;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }
    public enum XlFormatConditionType { xlCellValue = 1 }
    public enum XlFormatConditionOperator { xlBetween = 1, xlEqual = 3, xlGreater = 5, xlLess = 6, xlGreaterEqual = 7 }
    public enum XlChartType { xlBarClustered = 57 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlFileFormat { xlOpenXMLWorkbookMacroEnabled = 52, xlOpenXMLWorkbook = 51 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
            ActiveWindow = new Window();
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get; private set; }
        public Window ActiveWindow { get; private set; }

        public void Quit()
        {
            // Open workbooks are dropped without saving or asking, whatever DisplayAlerts holds;
            // Excel asks about unsaved changes unless DisplayAlerts is false.
            Workbooks.Clear();
        }
    }

    public class Window
    {
        public bool FreezePanes { get; set; }
        public int SplitRow { get; set; }
    }

    public class Workbooks
    {
        private readonly Application application;
        private readonly List<Workbook> open = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Add()
        {
            Workbook book = new Workbook(application, null);
            book.Sheets.Add();
            open.Add(book);
            return book;
        }

        public Workbook Open(string Filename)
        {
            Workbook book = new Workbook(application, Filename);
            XlsxFile.Read(Filename, book);
            open.Add(book);
            return book;
        }

        internal void Remove(Workbook book)
        {
            open.Remove(book);
        }

        internal void Clear()
        {
            open.Clear();
        }
    }

    public class Workbook
    {
        private readonly Application application;

        internal Workbook(Application application, string path)
        {
            this.application = application;
            FullName = path;
            Sheets = new Sheets(this);
        }

        public string FullName { get; private set; }
        public Sheets Sheets { get; private set; }
        internal Application Application { get { return application; } }

        /// <summary>Macros cannot be written into a workbook here, so access is refused.</summary>
        public object VBProject
        {
            get { throw new COMException("Programmatic access to Visual Basic Project is not trusted."); }
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange)
        {
            // Password, WriteResPassword, ReadOnlyRecommended, CreateBackup and AccessMode are
            // ignored here, while Excel applies them to the saved file.
            string path = Convert.ToString(Filename);
            bool macroEnabled = FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlOpenXMLWorkbookMacroEnabled
                || path.EndsWith(".xlsm", StringComparison.OrdinalIgnoreCase);
            XlsxFile.Write(path, this, macroEnabled);
            FullName = path;
        }

        public void Save()
        {
            if (FullName == null)
            {
                throw new COMException("The workbook has never been saved, so it has no file to save to.");
            }
            SaveAs(FullName);
        }

        public void Close(object SaveChanges = null)
        {
            // An omitted SaveChanges discards changes silently here; Excel asks the user when
            // SaveChanges is omitted and the workbook has unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
            application.Workbooks.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook book;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        public int Count { get { return sheets.Count; } }

        /// <summary>A sheet by its 1-based position or by its name.</summary>
        public dynamic this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    Worksheet named = sheets.Find(s => string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                    if (named == null) throw new COMException("There is no sheet named '" + Index + "'.");
                    return named;
                }
                int position = Convert.ToInt32(Index);
                if (position < 1 || position > sheets.Count) throw new COMException("There is no sheet " + position + ".");
                return sheets[position - 1];
            }
        }

        /// <summary>Adds a sheet before Before, after After, or (given neither) before the active one.</summary>
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Count and Type are ignored, so one worksheet is added per call; Excel adds Count
            // sheets.
            Worksheet sheet = new Worksheet(book, NextName());
            int at;
            if (After is Worksheet) at = sheets.IndexOf((Worksheet)After) + 1;
            else if (Before is Worksheet) at = sheets.IndexOf((Worksheet)Before);
            else at = Math.Max(0, sheets.IndexOf(ActiveSheet));
            sheets.Insert(at, sheet);
            sheet.Activate();
            return sheet;
        }

        internal Worksheet ActiveSheet { get; set; }

        internal Worksheet AddNamed(string name)
        {
            Worksheet sheet = new Worksheet(book, name);
            sheets.Add(sheet);
            return sheet;
        }

        private string NextName()
        {
            int n = sheets.Count + 1;
            while (sheets.Exists(s => string.Equals(s.Name, "Sheet" + n, StringComparison.OrdinalIgnoreCase))) n++;
            return "Sheet" + n;
        }

        public IEnumerator GetEnumerator()
        {
            return sheets.GetEnumerator();
        }
    }

    public class Worksheet
    {
        private readonly Workbook book;
        internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
        internal readonly List<Format> Formats = new List<Format>();
        internal readonly List<ChartObject> Charts = new List<ChartObject>();
        internal readonly List<FormatCondition> Conditions = new List<FormatCondition>();

        internal Worksheet(Workbook book, string name)
        {
            this.book = book;
            Name = name;
            PageSetup = new PageSetup();
            Range = new RangeIndexer(this);
            Visible = XlSheetVisibility.xlSheetVisible;
        }

        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; }
        public PageSetup PageSetup { get; private set; }
        public Application Application { get { return book.Application; } }
        public bool AutoFilterMode { get; internal set; }

        /// <summary>sheet.Range["A1"] or sheet.Range[cell1, cell2].</summary>
        public RangeIndexer Range { get; private set; }

        public Range Cells { get { return new Range(this, 1, 1, XRange.MaxRow, XRange.MaxColumn, RangeKind.Cells); } }
        public Range Rows { get { return new Range(this, 1, 1, XRange.MaxRow, XRange.MaxColumn, RangeKind.Rows); } }
        public Range Columns { get { return new Range(this, 1, 1, XRange.MaxRow, XRange.MaxColumn, RangeKind.Columns); } }

        /// <summary>The block from the first to the last cell holding a value or a format.</summary>
        public Range UsedRange
        {
            get
            {
                int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
                foreach (long key in Values.Keys)
                {
                    int row = (int)(key >> 20), column = (int)(key & 0xFFFFF);
                    top = Math.Min(top, row); left = Math.Min(left, column);
                    bottom = Math.Max(bottom, row); right = Math.Max(right, column);
                }
                if (bottom == 0) return new Range(this, 1, 1, 1, 1, RangeKind.Cells);
                return new Range(this, top, left, bottom, right, RangeKind.Cells);
            }
        }

        public void Activate()
        {
            book.Sheets.ActiveSheet = this;
        }

        public object ChartObjects(object Index = null)
        {
            // Index is ignored and the collection is returned; Excel returns the single
            // ChartObject that Index names.
            return new ChartObjects(this);
        }

        internal static long Key(int row, int column)
        {
            return ((long)row << 20) | (uint)column;
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet sheet;

        internal RangeIndexer(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                Range first = Cell1 as Range ?? XRange.Parse(sheet, Convert.ToString(Cell1));
                if (Cell2 == null || Cell2 == Type.Missing) return first;
                Range last = Cell2 as Range ?? XRange.Parse(sheet, Convert.ToString(Cell2));
                return new Range(sheet, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column),
                    Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn), RangeKind.Cells);
            }
        }
    }

    internal enum RangeKind { Cells, Rows, Columns }

    /// <summary>A format set on a block of cells; the last one set over a cell wins.</summary>
    internal class Format
    {
        public int Top, Left, Bottom, Right;
        public string Name;
        public object Value;
    }

    public class PageSetup
    {
        public XlPageOrientation Orientation { get; set; } = XlPageOrientation.xlPortrait;
        public object Zoom { get; set; } = 100;
        public object FitToPagesWide { get; set; } = 1;
        public object FitToPagesTall { get; set; } = 1;
        public string PrintTitleRows { get; set; }
        public string CenterHeader { get; set; }
    }
}

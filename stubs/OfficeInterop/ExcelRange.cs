// Stand-in for Microsoft.Office.Interop.Excel: a block of cells on an in-memory worksheet, its
// formats, conditional formats, borders and charts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    internal interface IStyle
    {
        object Get(string name, object otherwise);
        void Set(string name, object value);
    }

    public class Range : IEnumerable, IStyle
    {
        internal const int MaxRow = 1048576;
        internal const int MaxColumn = 16384;
        private readonly Worksheet sheet;
        private readonly RangeKind kind;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right, RangeKind kind)
        {
            this.sheet = sheet;
            this.kind = kind;
            Row = top;
            Column = left;
            LastRow = bottom;
            LastColumn = right;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        public Worksheet Worksheet { get { return sheet; } }

        /// <summary>Cells, or rows or columns when the range was reached through Rows or Columns.</summary>
        public int Count
        {
            get
            {
                if (kind == RangeKind.Rows) return LastRow - Row + 1;
                if (kind == RangeKind.Columns) return LastColumn - Column + 1;
                return (LastRow - Row + 1) * (LastColumn - Column + 1);
            }
        }

        public Range Rows { get { return new Range(sheet, Row, Column, LastRow, LastColumn, RangeKind.Rows); } }
        public Range Columns { get { return new Range(sheet, Row, Column, LastRow, LastColumn, RangeKind.Columns); } }
        public Range Cells { get { return new Range(sheet, Row, Column, LastRow, LastColumn, RangeKind.Cells); } }
        public Range EntireColumn { get { return new Range(sheet, 1, Column, MaxRow, LastColumn, RangeKind.Columns); } }

        /// <summary>
        /// Cells[row, column] relative to this range; Rows[n] and Columns[n] the nth row or column;
        /// Columns["A:B"] columns by letter. Assigning sets the cell's value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get { return Pick(RowIndex, ColumnIndex); }
            set { Pick(RowIndex, ColumnIndex).Value2 = value; }
        }

        private Range Pick(object first, object second)
        {
            if (second == Type.Missing) second = null;
            if (first is string)
            {
                Range named = Parse(sheet, (string)first);
                return new Range(sheet, named.Row, named.Column, named.LastRow, named.LastColumn, kind);
            }
            int index = Convert.ToInt32(first);
            if (second != null)
            {
                int row = Row + index - 1, column = Column + Convert.ToInt32(second) - 1;
                return new Range(sheet, row, column, row, column, RangeKind.Cells);
            }
            if (kind == RangeKind.Rows) return new Range(sheet, Row + index - 1, Column, Row + index - 1, LastColumn, RangeKind.Rows);
            if (kind == RangeKind.Columns) return new Range(sheet, Row, Column + index - 1, LastRow, Column + index - 1, RangeKind.Columns);
            int width = LastColumn - Column + 1;
            int cellRow = Row + (index - 1) / width, cellColumn = Column + (index - 1) % width;
            return new Range(sheet, cellRow, cellColumn, cellRow, cellColumn, RangeKind.Cells);
        }

        /// <summary>"C2", "A1:D9", "A:B" or "1:1".</summary>
        internal static Range Parse(Worksheet sheet, string address)
        {
            // Only A1-style addresses are read, so sheet-qualified addresses, R1C1 and defined
            // names fail here with ArgumentException; Excel accepts those and throws COMException
            // for a bad address.
            Match match = Regex.Match(address.Replace("$", ""), @"^([A-Za-z]*)(\d*)(?::([A-Za-z]*)(\d*))?$");
            if (!match.Success || match.Value.Length == 0) throw new ArgumentException("'" + address + "' is not a cell address.");
            int left = ColumnNumber(match.Groups[1].Value, 1), top = RowNumber(match.Groups[2].Value, 1);
            bool pair = match.Groups[3].Success && (match.Groups[3].Length > 0 || match.Groups[4].Length > 0);
            int right = pair ? ColumnNumber(match.Groups[3].Value, MaxColumn) : (match.Groups[1].Length > 0 ? left : MaxColumn);
            int bottom = pair ? RowNumber(match.Groups[4].Value, MaxRow) : (match.Groups[2].Length > 0 ? top : MaxRow);
            return new Range(sheet, top, left, bottom, right, RangeKind.Cells);
        }

        private static int ColumnNumber(string letters, int otherwise)
        {
            if (letters.Length == 0) return otherwise;
            int number = 0;
            foreach (char c in letters.ToUpperInvariant()) number = number * 26 + (c - 'A' + 1);
            return number;
        }

        private static int RowNumber(string digits, int otherwise)
        {
            return digits.Length == 0 ? otherwise : int.Parse(digits, CultureInfo.InvariantCulture);
        }

        /// <summary>One cell's value, or a block's values as a 2-D array.</summary>
        public object Value2
        {
            get
            {
                if (Row == LastRow && Column == LastColumn) return ValueAt(Row, Column);
                // This array is zero-based, while Excel's Value2 array has lower bounds of 1, so
                // code that indexes it from 1 reads other cells here.
                object[,] block = new object[LastRow - Row + 1, LastColumn - Column + 1];
                for (int r = 0; r < block.GetLength(0); r++)
                    for (int c = 0; c < block.GetLength(1); c++)
                        block[r, c] = ValueAt(Row + r, Column + c);
                return block;
            }
            set
            {
                object[,] block = value as object[,];
                for (int r = Row; r <= LastRow; r++)
                {
                    for (int c = Column; c <= LastColumn; c++)
                    {
                        // Cells past the array's bounds are cleared here; Excel writes #N/A into
                        // them.
                        object cell = block == null ? value : (r - Row < block.GetLength(0) && c - Column < block.GetLength(1) ? block[r - Row, c - Column] : null);
                        if (cell == null) sheet.Values.Remove(Worksheet.Key(r, c));
                        else sheet.Values[Worksheet.Key(r, c)] = cell;
                    }
                }
            }
        }

        private object ValueAt(int row, int column)
        {
            object value;
            return sheet.Values.TryGetValue(Worksheet.Key(row, column), out value) ? value : null;
        }

        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public FormatConditions FormatConditions { get { return new FormatConditions(this); } }

        public object HorizontalAlignment { get { return Get("HorizontalAlignment", 1); } set { Set("HorizontalAlignment", value); } }
        public object WrapText { get { return Get("WrapText", false); } set { Set("WrapText", value); } }
        public object NumberFormat { get { return Get("NumberFormat", "General"); } set { Set("NumberFormat", value); } }
        public object RowHeight { get { return Get("RowHeight", 15.0); } set { Set("RowHeight", value); } }
        public object ColumnWidth { get { return Get("ColumnWidth", 8.43); } set { Set("ColumnWidth", value); } }
        public object Hidden { get { return Get("Hidden", false); } set { Set("Hidden", value); } }

        /// <summary>Widens each column to its longest value (a character's width per character).</summary>
        public object AutoFit()
        {
            // Column widths are set whatever the range's kind, so Rows.AutoFit changes widths here
            // too, where Excel fits row heights.
            Dictionary<int, int> longest = new Dictionary<int, int>();
            foreach (KeyValuePair<long, object> cell in sheet.Values)
            {
                int row = (int)(cell.Key >> 20), column = (int)(cell.Key & 0xFFFFF);
                if (row < Row || row > LastRow || column < Column || column > LastColumn) continue;
                int length = Convert.ToString(cell.Value, CultureInfo.CurrentCulture).Length;
                int known;
                longest[column] = longest.TryGetValue(column, out known) ? Math.Max(known, length) : length;
            }
            foreach (KeyValuePair<int, int> column in longest)
            {
                new Range(sheet, Row, column.Key, LastRow, column.Key, RangeKind.Columns).ColumnWidth = Math.Max(1.0, column.Value + 1.0);
            }
            return true;
        }

        public object Select()
        {
            sheet.Activate();
            return true;
        }

        /// <summary>Turns the sheet's filter on over this range, or off when it is already on.</summary>
        public object AutoFilter(object Field = null, object Criteria1 = null)
        {
            // Field and Criteria1 are ignored and no row is hidden, so a call with criteria also
            // toggles the filter; Excel filters rows by them instead.
            sheet.AutoFilterMode = !sheet.AutoFilterMode;
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            int count = kind == RangeKind.Cells ? Count : (kind == RangeKind.Rows ? LastRow - Row + 1 : LastColumn - Column + 1);
            for (int i = 1; i <= count; i++)
            {
                yield return Pick(i, null);
            }
        }

        internal object Get(string name, object otherwise)
        {
            // The answer comes from the range's top-left cell only; Excel returns null when the
            // cells of the range disagree.
            for (int i = sheet.Formats.Count - 1; i >= 0; i--)
            {
                Format format = sheet.Formats[i];
                if (format.Name == name && Row >= format.Top && Row <= format.Bottom && Column >= format.Left && Column <= format.Right)
                {
                    return format.Value;
                }
            }
            return otherwise;
        }

        internal void Set(string name, object value)
        {
            sheet.Formats.Add(new Format { Top = Row, Left = Column, Bottom = LastRow, Right = LastColumn, Name = name, Value = value });
        }

        object IStyle.Get(string name, object otherwise) { return Get(name, otherwise); }
        void IStyle.Set(string name, object value) { Set(name, value); }
    }

    public class Font
    {
        private readonly IStyle owner;
        internal Font(IStyle owner) { this.owner = owner; }
        public object Bold { get { return owner.Get("Font.Bold", false); } set { owner.Set("Font.Bold", value); } }
        public object Color { get { return owner.Get("Font.Color", 0.0); } set { owner.Set("Font.Color", value); } }
    }

    public class Interior
    {
        private readonly IStyle owner;
        internal Interior(IStyle owner) { this.owner = owner; }
        public object Color { get { return owner.Get("Interior.Color", 16777215.0); } set { owner.Set("Interior.Color", value); } }
    }

    public class Borders
    {
        private readonly IStyle owner;
        internal Borders(IStyle owner) { this.owner = owner; }
        public object LineStyle { get { return owner.Get("Borders.LineStyle", null); } set { owner.Set("Borders.LineStyle", value); } }
        public object Color { get { return owner.Get("Borders.Color", 0.0); } set { owner.Set("Borders.Color", value); } }
    }

    public class FormatConditions
    {
        private readonly Range range;
        internal FormatConditions(Range range) { this.range = range; }

        public object Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            FormatCondition condition = new FormatCondition(range, Type, Operator, Formula1, Formula2);
            range.Worksheet.Conditions.Add(condition);
            return condition;
        }
    }

    public class FormatCondition : IStyle
    {
        private readonly Dictionary<string, object> style = new Dictionary<string, object>();

        internal FormatCondition(Range range, XlFormatConditionType type, object op, object formula1, object formula2)
        {
            AppliesTo = range;
            Type = type;
            Operator = op;
            Formula1 = formula1;
            Formula2 = formula2;
        }

        internal Range AppliesTo { get; private set; }
        internal XlFormatConditionType Type { get; private set; }
        internal object Operator { get; private set; }
        internal object Formula1 { get; private set; }
        internal object Formula2 { get; private set; }

        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }

        object IStyle.Get(string name, object otherwise)
        {
            object value;
            return style.TryGetValue(name, out value) ? value : otherwise;
        }

        void IStyle.Set(string name, object value)
        {
            style[name] = value;
        }
    }

    public class ChartObjects
    {
        private readonly Worksheet sheet;
        internal ChartObjects(Worksheet sheet) { this.sheet = sheet; }

        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            ChartObject chart = new ChartObject(Left, Top, Width, Height);
            sheet.Charts.Add(chart);
            return chart;
        }
    }

    public class ChartObject
    {
        internal ChartObject(double left, double top, double width, double height)
        {
            Left = left; Top = top; Width = width; Height = height;
            Chart = new Chart();
        }

        internal double Left, Top, Width;
        public double Height { get; private set; }
        public Chart Chart { get; private set; }
    }

    public class Chart
    {
        public Chart() { ChartTitle = new ChartTitle(); }
        public XlChartType ChartType { get; set; }
        public bool HasTitle { get; set; }
        public bool HasLegend { get; set; } = true;
        /// <summary>As in Excel, a new chart plots only the cells that are not hidden.</summary>
        public bool PlotVisibleOnly { get; set; } = true;
        public ChartTitle ChartTitle { get; private set; }
        internal Range Source { get; private set; }

        public void SetSourceData(Range Source, object PlotBy = null)
        {
            // PlotBy is ignored; Excel uses it to take series from rows or from columns.
            this.Source = Source;
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }
}

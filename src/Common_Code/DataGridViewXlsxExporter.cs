using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// A <see cref="DataGridView"/> out to a <c>.xlsx</c> workbook, with the
    /// kind of thing each column holds told to the spreadsheet.
    /// </summary>
    public static class DataGridViewXlsxExporter {
        /// <summary>
        /// How many rows the values are read from when a column's kind has to be
        /// guessed from what it holds.
        /// </summary>
        private const int RowsSampled = 200;
        /// <summary>
        /// The visible columns of a grid, out to a new <c>.xlsx</c> on the
        /// desktop, and the file is opened once it is there.
        /// </summary>
        public static String ExportAndOpen(DataGridView grid, String listName) {
            var path = ExportFilePath.OnDesktop(listName, "xlsx");
            String exportedPath = Export(grid, path, listName);
            // The file is opened only once Export has returned, so a failed write never opens
            // anything.
            Process.Start(exportedPath);
            return exportedPath;
        }
        /// <summary>
        /// The visible columns of a grid, out to <paramref name="path"/>.
        /// </summary>
        /// <param name="grid">The grid -- its every row, in the order it is in.</param>
        /// <param name="path">Where to write it.</param>
        /// <param name="sheetName">The tab name inside the workbook.</param>
        /// <returns>The file that was written.</returns>
        public static String Export(DataGridView grid, String path, String sheetName) {
            // A null grid throws here, unlike the DevExpress route, which returns quietly.
            if (grid == null) throw new ArgumentNullException("grid");

            var columns = VisibleColumnsInOrder(grid);
            // A workbook with no columns is refused rather than written empty.
            if (columns.Count == 0)
                throw new InvalidOperationException("There are no columns on this list to export.");

            // Each row's values, in the order of the visible columns.
            var rows = new List<Object[]>();
            foreach (DataGridViewRow row in grid.Rows) {
                // The blank row a grid shows for adding a new entry is not data and is skipped.
                if (row.IsNewRow) continue;
                var cells = new Object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    cells[i] = row.Cells[columns[i].Index].Value;
                rows.Add(cells);
            }

            var sheetColumns = new List<XlsxSheet.Column>();
            for (int i = 0; i < columns.Count; i++)
                sheetColumns.Add(new XlsxSheet.Column {
                    Heading = HeadingOf(columns[i]),
                    Kind = KindOf(columns[i], rows, i)
                });

            return XlsxSheet.Write(path, sheetName, sheetColumns, rows);
        }
        /// <summary>
        /// The columns the grid is showing, in the order it is showing them in
        /// -- which, after a column has been dragged along, is not the order
        /// they are in underneath.
        /// </summary>
        private static List<DataGridViewColumn> VisibleColumnsInOrder(DataGridView grid) {
            var columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns) {
                if (column.Visible)
                    columns.Add(column);
            }
            // Sorting on DisplayIndex puts the columns in the order the user sees; for example, a
            // column dragged to the front has DisplayIndex 0 and comes first.
            columns.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            return columns;
        }
        /// <summary>The heading of a column -- its header text, else its name.</summary>
        private static String HeadingOf(DataGridViewColumn column) {
            if (!string.IsNullOrWhiteSpace(column.HeaderText)) return column.HeaderText;
            if (!string.IsNullOrWhiteSpace(column.Name)) return column.Name;
            // This fallback is used only when both the header text and the name are blank.
            return "Column";
        }
        private static readonly string[] ReferenceWords = new[] {
            "no.", "no", "number", "ref", "reference", "code", "id", "account",
            "works order", "order no", "invoice no", "postcode", "phone",
            "telephone", "mobile", "fax", "nino" };
        /// <summary>
        /// What a column is told to the spreadsheet as: what its tool tip says,
        /// then its format string, then its heading, then its value type, and
        /// last the values under it.
        /// </summary>
        private static XlsxSheet.Kind KindOf(DataGridViewColumn column, List<Object[]> rows, int index) {
            // A tool tip that reads exactly "Date", in any case, overrides everything else about
            // the column.
            if (string.Equals(column.ToolTipText, "Date", StringComparison.OrdinalIgnoreCase)) return XlsxSheet.Kind.Date;

            XlsxSheet.Kind fromFormat;
            if (FromFormatString(column.DefaultCellStyle.Format, out fromFormat)) return fromFormat;

            // An account number or a works order only looks like a number; a
            // heading that names one keeps it as text.
            if (ReadsLikeAReference(HeadingOf(column))) return XlsxSheet.Kind.Words;

            XlsxSheet.Kind fromValue;
            if (FromValueType(column.ValueType, out fromValue)) return fromValue;
            // Guessing from the values is the last resort, used only when nothing about the column
            // itself decides the kind.
            return FromTheValuesThemselves(rows, index);
        }
        private static bool ReadsLikeAReference(String heading) {
            if (string.IsNullOrWhiteSpace(heading)) return false;

            string key = heading.Trim().ToLowerInvariant();
            foreach (var word in ReferenceWords) {
                // Whole words only; for example, "Order No" matches "no" at the end, while "Notes"
                // matches nothing.
                if (key == word || key.EndsWith(" " + word) || key.StartsWith(word + " ") || key.IndexOf(" " + word + " ") >= 0) return true;
            }
            return false;
        }
        private static bool FromFormatString(String format, out XlsxSheet.Kind kind) {
            kind = XlsxSheet.Kind.Words;
            if (string.IsNullOrWhiteSpace(format)) return false;
            var f = format.Trim();

            // "C" and "£" are a currency column, "P" a percentage one, a "d"/"y"
            // a date and a "G" a date-and-time.
            if (f.IndexOf('£') >= 0 || f.StartsWith("c", StringComparison.OrdinalIgnoreCase)) { kind = XlsxSheet.Kind.Money; return true; }
            if (f.StartsWith("p", StringComparison.OrdinalIgnoreCase)) { kind = XlsxSheet.Kind.Percent; return true; }
            // Any "yy" also matches "yyyy"; the checks run in order, so "C" and "P" are caught
            // first.
            if (f.IndexOf("yyyy", StringComparison.OrdinalIgnoreCase) >= 0 || f.IndexOf("yy", StringComparison.OrdinalIgnoreCase) >= 0 || f.StartsWith("d", StringComparison.OrdinalIgnoreCase) || f.StartsWith("g", StringComparison.OrdinalIgnoreCase)) {
                // A format with hours or minutes in it, or a "G", is a date and time.
                kind = (f.IndexOf("HH", StringComparison.Ordinal) >= 0 || f.IndexOf("mm:", StringComparison.Ordinal) >= 0 || f.StartsWith("g", StringComparison.OrdinalIgnoreCase)) ? XlsxSheet.Kind.DateTime : XlsxSheet.Kind.Date;
                return true;
            }

            // N2, F2 and 0.00 ask for decimals; a plain "0" or "#" is a whole number.
            if (f.IndexOf('.') >= 0 || f.StartsWith("n", StringComparison.OrdinalIgnoreCase) || f.StartsWith("f", StringComparison.OrdinalIgnoreCase)) { kind = XlsxSheet.Kind.Number; return true; }
            // This comes after the decimal check, so "0.00" is Number and "0" or "#,##0" is Whole.
            if (f.IndexOf('0') >= 0 || f.IndexOf('#') >= 0) { kind = XlsxSheet.Kind.Whole; return true; }
            return false;
        }
        private static bool FromValueType(Type type, out XlsxSheet.Kind kind) {
            kind = XlsxSheet.Kind.Words;
            // Object and string say nothing about the contents, so the values are left to decide.
            if (type == null || type == typeof(object) || type == typeof(string)) return false;

            if (type == typeof(DateTime) || type == typeof(DateTime?)) { kind = XlsxSheet.Kind.Date; return true; }
            // Floating and decimal types are never treated as whole numbers, even when every value
            // is whole.
            if (type == typeof(decimal) || type == typeof(decimal?) || type == typeof(double) || type == typeof(double?) || type == typeof(float) || type == typeof(float?)) { kind = XlsxSheet.Kind.Number; return true; }
            if (type == typeof(Int32) || type == typeof(Int32?) || type == typeof(Int64) || type == typeof(Int64?) || type == typeof(Int16) || type == typeof(Int16?) || type == typeof(Byte) || type == typeof(Byte?)) { kind = XlsxSheet.Kind.Whole; return true; }
            return false;
        }
        /// <summary>
        /// Read off the values, for the columns with neither a format string nor
        /// a column type: did every one of them read as a number, and was every
        /// one of those a whole one, or did every one read as a date.
        /// </summary>
        private static XlsxSheet.Kind FromTheValuesThemselves(List<Object[]> rows, int index) {
            int seen = 0;
            bool allDates = true, allNumbers = true, allWhole = true;

            // Only the first RowsSampled rows are read, so a stray value further down does not
            // change the guess.
            for (int r = 0, last = Math.Min(rows.Count, RowsSampled); r < last; r++) {
                object cell = (index < rows[r].Length) ? rows[r][index] : null;
                if (cell == null || cell == DBNull.Value) continue;

                var text = Convert.ToString(cell, CultureInfo.CurrentCulture);
                if (string.IsNullOrWhiteSpace(text)) continue;
                seen++;

                DateTime date;
                // A value that is already a DateTime counts as a date without being parsed.
                if (!(cell is DateTime) && !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) allDates = false;

                double number;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number)) {
                    if (number != Math.Floor(number)) allWhole = false;
                }
                else {
                    allNumbers = false;
                }
            }

            // A column with only empty cells is written as text.
            if (seen == 0) return XlsxSheet.Kind.Words;
            // Numbers win over dates, so a column of values such as "2024" is Whole rather than
            // Date.
            if (allNumbers) return allWhole ? XlsxSheet.Kind.Whole : XlsxSheet.Kind.Number;
            if (allDates) return XlsxSheet.Kind.Date;
            return XlsxSheet.Kind.Words;
        }
    }
}

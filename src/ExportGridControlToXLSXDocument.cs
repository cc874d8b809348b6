/*
 * Copies the visible columns and every row of a grid's table view into plain arrays, then passes
 * them to XlsxSheet.Write with a heading and a value kind for each column, and Export returns
 * Write's string result. ReadGrid runs first and fixes the column order, and KindOf then reads
 * each row at the same index, so headings, kinds and row values line up. The sheet is named from
 * the text of the form holding the grid, or "Export" when there is no form or its text is blank.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Writes the rows and visible columns of a grid, as the grid shows them, to an .xlsx workbook.
    /// </summary>
    public class ExportGridControlToXLSXDocument : IExportGridControl
    {
        public string Export(object source, string filepath)
        {
            List<GridColumn> columns;
            List<object[]> rows = ReadGrid(source, out columns);

            var sheetColumns = new List<XlsxSheet.Column>();
            foreach (GridColumn column in columns)
            {
                // sheetColumns.Count before this Add is the index of the current column, so KindOf
                // reads the matching slot of every row.
                sheetColumns.Add(new XlsxSheet.Column { Heading = HeadingOf(column), Kind = KindOf(column, rows, sheetColumns.Count) });
            }
            // This cast cannot fail, because ReadGrid has already thrown for any source that is
            // not a GridControl.
            GridControl grid = (GridControl)source;
            string sheetName = grid.FindForm() != null ? grid.FindForm().Text : "Export";
            return XlsxSheet.Write(filepath, string.IsNullOrWhiteSpace(sheetName) ? "Export" : sheetName, sheetColumns, rows);
        }

        /// <summary>The visible columns in their on-screen order and every row's values for them.</summary>
        internal static List<object[]> ReadGrid(object source, out List<GridColumn> columns)
        {
            GridControl grid = source as GridControl;
            if (grid == null)
            {
                throw new ArgumentException("Only a grid control can be exported.", "source");
            }
            GridView view = grid.MainView as GridView;
            if (view == null)
            {
                throw new InvalidOperationException("The grid has no table view to export.");
            }

            columns = new List<GridColumn>();
            for (int i = 0; i < view.VisibleColumns.Count; i++)
            {
                columns.Add(view.VisibleColumns[i]);
            }
            if (columns.Count == 0)
            {
                throw new InvalidOperationException("There are no columns on this list to export.");
            }

            var rows = new List<object[]>();
            for (int row = 0; row < view.RowCount; row++)
            {
                var values = new object[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = view.GetRowCellValue(row, columns[c]);
                    // DBNull becomes null, so KindOf skips the cell as empty.
                    values[c] = value == DBNull.Value ? null : value;
                }
                rows.Add(values);
            }
            return rows;
        }

        internal static string HeadingOf(GridColumn column)
        {
            // A blank or whitespace caption falls back to the field name.
            return string.IsNullOrWhiteSpace(column.Caption) ? column.FieldName : column.Caption;
        }

        private static XlsxSheet.Kind KindOf(GridColumn column, List<object[]> rows, int index)
        {
            foreach (object[] row in rows)
            {
                object value = row[index];
                if (value == null)
                {
                    continue;
                }
                if (value is DateTime)
                {
                    // The first non-null value in the column decides its kind, so a value at 00:00
                    // gives Date and one at 09:30 gives DateAndTime.
                    return ((DateTime)value).TimeOfDay == TimeSpan.Zero ? XlsxSheet.Kind.Date : XlsxSheet.Kind.DateAndTime;
                }
                if (value is int || value is long || value is short)
                {
                    return XlsxSheet.Kind.Whole;
                }
                if (value is double || value is decimal || value is float)
                {
                    return XlsxSheet.Kind.Number;
                }
                return XlsxSheet.Kind.Words;
            }
            // An empty grid, or a column holding only nulls, is written as words.
            return XlsxSheet.Kind.Words;
        }
    }
}

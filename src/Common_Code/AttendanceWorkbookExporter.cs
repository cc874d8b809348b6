/*
 * Builds an Excel attendance workbook through Office interop from a DataTable. Export starts a
 * hidden Excel instance and writes the table's default view onto an "Attendance" sheet, then
 * formats that sheet. It adds a "Charts" sheet with up to three top-ten bar charts, saves the
 * workbook under a minute-stamped name, quits Excel and writes a VBA module beside it. WriteData
 * and FormatData both take their columns from Exported and their row count from the DefaultView,
 * so formatting covers exactly the written block. The charts read the DataTable's rows directly,
 * so the view's sort and filter do not affect them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using XlHAlign = Microsoft.Office.Interop.Excel.XlHAlign;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Holds no state apart from one constant, and each Export call opens and quits its own Excel
    /// instance.
    /// </summary>
    public static class AttendanceWorkbookExporter
    {
        /// <summary>
        /// Exported keeps this column out of the sheet, but it stays in the table, so ordinals from
        /// ColumnOf still count it.
        /// </summary>
        private const string HiddenSortColumn = "Risk_Rank";

        public static string Export(DataTable data, string period, string folder)
        {
            // An empty table is rejected before Excel is started, so there is no instance to quit.
            if (data == null || data.Rows.Count == 0)
                throw new InvalidOperationException("There is nothing to export.");

            // The stamp is to the minute and the .xlsx and .bas share it, so two exports to one
            // folder in the same minute produce the same names.
            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmm");
            string path  = Path.Combine(folder, "Attendance " + stamp + ".xlsx");

            // The try starts right after this, so the finally reaches Quit whatever fails later.
            Application excel = new Application();
            try
            {
                excel.Visible = false;
                excel.DisplayAlerts = false;
                Workbook book  = excel.Workbooks.Add();
                // Sheets is 1-based, and the new workbook's first sheet becomes the data sheet.
                Worksheet data_ = (Worksheet)book.Sheets[1];
                data_.Name = "Attendance";

                // WriteData runs first because the AutoFit at the end of FormatData sizes columns
                // to values already in the cells.
                WriteData(data_, data);
                FormatData(data_, data, period);

                // Passing data_ as the After argument places Charts directly after Attendance.
                Worksheet charts = (Worksheet)book.Sheets.Add(Type.Missing, data_, Type.Missing, Type.Missing);
                charts.Name = "Charts";
                DrawCharts(book, data_, charts, data);

                // Land on the data sheet rather than the chart sheet
                data_.Activate();

                // Only the access mode is given, and the other arguments are left to Excel's
                // defaults.
                book.SaveAs(path, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing,
                            XlSaveAsAccessMode.xlNoChange);
                // False discards changes, since the workbook has just been saved.
                book.Close(false);

                // The macro twin of this formatting, written alongside so it can
                // be imported into Excel's own VBA editor and run from there.
                WriteMacro(Path.Combine(folder, "FormatAttendance " + stamp + ".bas"));
                // The .bas is written after the workbook is closed, so if that write fails the
                // .xlsx is already on disk but its path is not returned.
                return path;
            }
            finally
            {
                // This runs on both success and failure, so an error in any step above still asks
                // Excel to shut down.
                excel.Quit();
            }
        }

        // ------------------------------------------------------------- data

        // Every column except Risk_Rank, which is left out of the export.
        private static List<DataColumn> Exported(DataTable data)
        {
            // The table's column order is kept, so sheet column n is the nth column other than
            // Risk_Rank.
            List<DataColumn> keep = new List<DataColumn>();
            foreach (DataColumn column in data.Columns)
                if (column.ColumnName != HiddenSortColumn) keep.Add(column);
            return keep;
        }

        private static void WriteData(Worksheet sheet, DataTable data)
        {
            List<DataColumn> columns = Exported(data);
            // Using the DefaultView means any sort or row filter set on it decides which rows are
            // written and in what order.
            DataView view = data.DefaultView;
            int rows = view.Count;

            // Row 0 of the block is the header: for 25 rows and 8 exported columns the block is 26
            // by 8, matching the range A1:H26 below.
            object[,] block = new object[rows + 1, columns.Count];
            for (int col = 0; col < columns.Count; col++)
                block[0, col] = Heading(columns[col].ColumnName);

            for (int row = 0; row < rows; row++)
                for (int col = 0; col < columns.Count; col++)
                {
                    object value = view[row][columns[col].ColumnName];
                    // DBNull is turned into null so the cell is left empty.
                    block[row + 1, col] = value == DBNull.Value ? null : value;
                }

            // The range has the block's dimensions, so each array element lands in exactly one
            // cell.
            Range grid = sheet.Range[sheet.Cells[1, 1], sheet.Cells[rows + 1, columns.Count]];
            dynamic icells = grid;
            // Assigning the whole 2-D array writes every value in one interop call instead of one
            // call per cell.
            icells.Value2 = block;
        }

        private static string Heading(string columnName)
        {
            // For example, Attendance_Percent becomes Attendance Percent, which is the text the
            // VBA module later searches for.
            return columnName.Replace("_", " ");
        }

        // ------------------------------------------------------- formatting

        private static void FormatData(Worksheet sheet, DataTable data, string period)
        {
            List<DataColumn> columns = Exported(data);
            int columnCount = columns.Count;
            // This is the same row count WriteData used, plus one for the header row.
            int lastRow     = data.DefaultView.Count + 1;

            // Header band
            Range header = sheet.Range[sheet.Cells[1, 1], sheet.Cells[1, columnCount]];
            header.Font.Bold            = true;
            header.Font.Color           = ColorToOle(255, 255, 255);
            header.Interior.Color       = ColorToOle(18, 58, 122);
            header.HorizontalAlignment  = XlHAlign.xlHAlignCenter;
            header.WrapText             = true;
            sheet.Rows[1].RowHeight     = 30;

            // Freeze below the header and after the first two columns.
            sheet.Activate();
            // FreezePanes acts on the active window at the current selection, hence the Activate.
            // Clearing it before selecting C2 freezes row 1 and columns A and B rather than
            // keeping an earlier split.
            sheet.Application.ActiveWindow.FreezePanes = false;
            sheet.Range["C2"].Select();
            sheet.Application.ActiveWindow.FreezePanes = true;

            // Filter on every heading
            Range whole = sheet.Range[sheet.Cells[1, 1], sheet.Cells[lastRow, columnCount]];
            // Field 1 with no criteria only turns on the filter arrows, and no rows are hidden.
            whole.AutoFilter(1);

            // Light grid lines across the data
            whole.Borders.LineStyle = XlLineStyle.xlContinuous;
            whole.Borders.Color     = ColorToOle(212, 218, 226);

            // Per-column number formats and conditional shading.
            for (int col = 0; col < columnCount; col++)
            {
                // The match is on the raw column name with underscores, not on the heading written
                // to the sheet.
                string header_ = columns[col].ColumnName;
                Range column = sheet.Range[sheet.Cells[2, col + 1], sheet.Cells[lastRow, col + 1]];

                // Only double and int columns get a number format, and other types keep the cell
                // default.
                if (columns[col].DataType == typeof(double))
                    column.NumberFormat = "0.0";
                else if (columns[col].DataType == typeof(int))
                    column.NumberFormat = "0";

                if      (header_ == "Attendance_Percent") ShadeAttendance(column);
                else if (header_ == "Bradford_Factor")    ShadeBradford(column);
                else if (header_ == "Risk")               ShadeRisk(column);
            }

            // This runs after values, borders and formats are in place, so widths fit the final
            // content.
            whole.EntireColumn.AutoFit();
            // Puts the selection back at the top after the C2 selection used for freezing.
            sheet.Range["A1"].Select();

            // Landscape and one page wide, with the header row repeated on
            // every page and the period carried into the page header.
            sheet.PageSetup.Orientation     = XlPageOrientation.xlLandscape;
            // Zoom must be false for FitToPagesWide to apply, and FitToPagesTall false lets rows
            // run over as many pages as needed.
            sheet.PageSetup.Zoom            = false;
            sheet.PageSetup.FitToPagesWide  = 1;
            sheet.PageSetup.FitToPagesTall  = false;
            sheet.PageSetup.PrintTitleRows  = "$1:$1";
            sheet.PageSetup.CenterHeader    = "Attendance and Timekeeping   " + period;
        }

        private static void ShadeAttendance(Range column)
        {
            // The bands are under 90 red, 90 to 95 amber and over 95 green. xlBetween includes
            // both ends, so exactly 90 or 95 is amber.
            Add(column, XlFormatConditionOperator.xlLess,    "90",                   251, 232, 232, 178, 34, 42);
            Add(column, XlFormatConditionOperator.xlBetween, "90",                   245, 240, 225, 140, 100, 20, value2: "95");
            Add(column, XlFormatConditionOperator.xlGreater, "95",                   232, 245, 235, 30, 110, 60);
        }

        private static void ShadeBradford(Range column)
        {
            // 201 or more is red and 51 to 200 is amber, while values under 51 get no shading.
            Add(column, XlFormatConditionOperator.xlGreaterEqual, "201",             251, 232, 232, 178, 34, 42);
            Add(column, XlFormatConditionOperator.xlBetween, "51",                   245, 240, 225, 140, 100, 20, value2: "200");
        }

        private static void ShadeRisk(Range column)
        {
            // Each value is a formula comparing against quoted text, so only these four labels are
            // shaded, with Very high darker than High.
            Add(column, XlFormatConditionOperator.xlEqual, "=\"Very high\"",  248, 214, 214, 130, 20, 26);
            Add(column, XlFormatConditionOperator.xlEqual, "=\"High\"",       251, 232, 232, 178, 34, 42);
            Add(column, XlFormatConditionOperator.xlEqual, "=\"Concern\"",    252, 245, 224, 140, 100, 20);
            Add(column, XlFormatConditionOperator.xlEqual, "=\"Low\"",        234, 246, 237, 30, 110, 60);
        }

        /// <summary>
        /// The arguments are the background RGB, then the font RGB. Passing value2 selects the
        /// two-bound form that xlBetween needs, and otherwise the single-value form is used.
        /// </summary>
        private static void Add(Range range, XlFormatConditionOperator op, string value,
                                int br, int bg, int bb, int fr, int fg, int fb, string value2 = null)
        {
            FormatCondition condition;
            if (value2 != null)
                condition = (FormatCondition)range.FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                                        op, value, value2);
            else
                condition = (FormatCondition)range.FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                                        op, value);

            condition.Interior.Color = ColorToOle(br, bg, bb);
            condition.Font.Color     = ColorToOle(fr, fg, fb);
        }

        // ------------------------------------------------------------ charts

        private static void DrawCharts(Workbook book, Worksheet data, Worksheet charts, DataTable table)
        {
            // This counts every table row, not the filtered view.
            int lastRow = table.Rows.Count + 1;
            // Ordinals are 1-based positions in the DataTable, which still includes Risk_Rank, so
            // they index DataRow values and not sheet columns.
            int bradford = ColumnOf(table, "Bradford_Factor");
            int attendance = ColumnOf(table, "Attendance_Percent");
            int minutes = ColumnOf(table, "Minutes_Late");
            int name = ColumnOf(table, "Name");

            // Each TopTen returns the row where the next block may start, so the three charts
            // stack down the Charts sheet in this order.
            int next = 1;
            next = TopTen(charts, data, table, next, name, bradford, "Highest Bradford Factor", lastRow);
            next = TopTen(charts, data, table, next, name, minutes, "Most Minutes Late", lastRow);
            TopTen(charts, data, table, next, name, attendance, "Lowest Attendance %", lastRow, ascending: true);

            // The chart data is two columns of our own making - out of the way
            dynamic ccolumns2 = charts.Columns["A:B", Type.Missing];
            // Hiding happens after all charts are drawn, which is why each chart sets
            // PlotVisibleOnly to false.
            ccolumns2.EntireColumn.Hidden = true;
        }

        private static int ColumnOf(DataTable table, string columnName)
        {
            // A missing column falls back to the first column rather than failing.
            return table.Columns.Contains(columnName) ? table.Columns[columnName].Ordinal + 1 : 1;
        }

        private static int TopTen(Worksheet charts, Worksheet data, DataTable table,
                                  int startRow, int nameColumn, int valueColumn,
                                  string title, int lastRow, bool ascending = false)
        {
            // Sorted in code rather than on the sheet, so this reads the same
            // whatever the filter is showing at the time.
            List<DataRow> rows = new List<DataRow>();
            // Reads table.Rows directly, ignoring the DefaultView, and skips null and DBNull
            // values.
            foreach (DataRow row in table.Rows)
            {
                object value = row[valueColumn - 1];
                if (value != null && value != DBNull.Value) rows.Add(row);
            }

            rows.Sort(delegate(DataRow a, DataRow b)
            {
                double left  = Convert.ToDouble(a[valueColumn - 1]);
                double right = Convert.ToDouble(b[valueColumn - 1]);
                // The default is descending, highest first, while ascending puts the lowest
                // attendance first.
                return ascending ? left.CompareTo(right) : right.CompareTo(left);
            });

            int count = Math.Min(10, rows.Count);
            // With no usable values no chart is drawn and startRow comes back unchanged, so the
            // next block takes this slot.
            if (count == 0) return startRow;

            for (int i = 0; i < count; i++)
            {
                // Column A holds the names and column B the values, and both columns are hidden
                // later.
                charts.Cells[startRow + i, 1] = Convert.ToString(rows[i][nameColumn - 1]);
                charts.Cells[startRow + i, 2] = Convert.ToDouble(rows[i][valueColumn - 1]);
            }

            Range values = charts.Range[charts.Cells[startRow, 1],
                                        charts.Cells[startRow + count - 1, 2]];

            // Top assumes 15-point rows so each chart sits beside its own block. With startRow 1,
            // 10 rows and height 260, the return is 1 + Math.Max(12, 18 + 1) = 20, and the next
            // chart's top of 295 clears this one's bottom at 270.
            var shapes = ((ChartObjects)charts.ChartObjects()).Add(
                Left: 180, Top: ((startRow - 1) * 15) + 10,
                Width: 520, Height: 260);

            Chart chart = shapes.Chart;
            chart.ChartType = XlChartType.xlBarClustered;
            // The two-column range supplies the names as categories and the values as a single
            // series.
            chart.SetSourceData(values);
            chart.HasTitle = true;
            chart.ChartTitle.Text = title;
            chart.HasLegend = false;
            // The source columns are hidden afterwards, so hidden cells must still be plotted.
            chart.PlotVisibleOnly = false;

            // The next block starts below both the data rows and the chart, with one spare row,
            // so the stacked charts never overlap.
            return startRow + Math.Max(count + 2, (int)Math.Ceiling(shapes.Height / 15.0) + 1);
        }

        private static int ColorToOle(int r, int g, int b)
        {
            // Red goes in the low byte: (18, 58, 122) gives 18 + 58*256 + 122*65536 = 8010258.
            return r | (g << 8) | (b << 16);
        }

        // ------------------------------------------------- macro equivalent

        // The .bas counterpart of FormatData above.
        private static void WriteMacro(string path)
        {
            // This method only builds text. Excel constants such as xlUp and xlCenter resolve when
            // the module runs inside Excel.
            StringBuilder b = new StringBuilder();
            // The VB_Name attribute names the module when it is imported.
            b.AppendLine("Attribute VB_Name = \"FormatAttendance\"");
            b.AppendLine("' Formats an Attendance export and draws the three charts.");
            b.AppendLine("'");
            b.AppendLine("' The exported workbook already looks like this - run it only over a copy you");
            b.AppendLine("' have changed, or edit it to draw something else.");
            b.AppendLine("'");
            b.AppendLine("' To use: Excel -> Developer -> Visual Basic -> File -> Import File -> pick this");
            b.AppendLine("' file -> then Developer -> Macros -> FormatAttendance -> Run.");
            b.AppendLine("'");
            b.AppendLine("' This will not run in Google Sheets. Sheets uses Apps Script rather than VBA;");
            b.AppendLine("' upload the .xlsx instead and the formatting and charts come across.");
            b.AppendLine();
            b.AppendLine("Option Explicit");
            b.AppendLine();
            b.AppendLine("Public Sub FormatAttendance()");
            b.AppendLine("    Dim ws As Worksheet, lastRow As Long, lastCol As Long");
            b.AppendLine("    Set ws = ActiveSheet");
            // The last row comes from the last filled cell in column A and the last column from
            // row 1, so a blank in column A can shorten the range.
            b.AppendLine("    lastRow = ws.Cells(ws.Rows.Count, 1).End(xlUp).Row");
            b.AppendLine("    lastCol = ws.Cells(1, ws.Columns.Count).End(xlToLeft).Column");
            // Exits when the sheet holds only a header row or nothing at all.
            b.AppendLine("    If lastRow < 2 Then Exit Sub");
            b.AppendLine();
            b.AppendLine("    Application.ScreenUpdating = False");
            b.AppendLine();
            b.AppendLine("    With ws.Range(ws.Cells(1, 1), ws.Cells(1, lastCol))");
            b.AppendLine("        .Font.Bold = True");
            b.AppendLine("        .Font.Color = RGB(255, 255, 255)");
            b.AppendLine("        .Interior.Color = RGB(18, 58, 122)");
            b.AppendLine("        .HorizontalAlignment = xlCenter");
            b.AppendLine("        .WrapText = True");
            b.AppendLine("    End With");
            b.AppendLine("    ws.Rows(1).RowHeight = 30");
            b.AppendLine();
            b.AppendLine("    ws.Activate");
            b.AppendLine("    ActiveWindow.FreezePanes = False");
            b.AppendLine("    ws.Range(\"C2\").Select");
            b.AppendLine("    ActiveWindow.FreezePanes = True");
            b.AppendLine();
            // This is checked first because AutoFilter with no arguments toggles filtering, so a
            // second run would turn the filter off.
            b.AppendLine("    If Not ws.AutoFilterMode Then");
            b.AppendLine("        ws.Range(ws.Cells(1, 1), ws.Cells(lastRow, lastCol)).AutoFilter");
            b.AppendLine("    End If");
            b.AppendLine();
            // Headings are looked up with spaces, the way Heading wrote them.
            b.AppendLine("    ShadeColumn ws, lastRow, lastCol, \"Attendance Percent\", True");
            b.AppendLine("    ShadeColumn ws, lastRow, lastCol, \"Bradford Factor\", False");
            b.AppendLine();
            b.AppendLine("    ws.Range(ws.Cells(1, 1), ws.Cells(lastRow, lastCol)).EntireColumn.AutoFit");
            b.AppendLine("    ws.Range(\"A1\").Select");
            b.AppendLine();
            b.AppendLine("    Application.ScreenUpdating = True");
            b.AppendLine("End Sub");
            b.AppendLine();
            b.AppendLine("Private Sub ShadeColumn(ws As Worksheet, lastRow As Long, lastCol As Long, _");
            b.AppendLine("                        header As String, isPercent As Boolean)");
            b.AppendLine("    Dim c As Long, target As Range");
            b.AppendLine("    For c = 1 To lastCol");
            b.AppendLine("        If Trim(ws.Cells(1, c).Value) = header Then");
            b.AppendLine("            Set target = ws.Range(ws.Cells(2, c), ws.Cells(lastRow, c))");
            // Existing rules on the column are deleted, so rerunning the macro does not stack
            // duplicates.
            b.AppendLine("            target.FormatConditions.Delete");
            b.AppendLine("            If isPercent Then");
            b.AppendLine("                AddRule target, xlLess, \"90\", RGB(251, 232, 232), RGB(178, 34, 42)");
            b.AppendLine("                AddRule target, xlGreater, \"95\", RGB(232, 245, 235), RGB(30, 110, 60)");
            b.AppendLine("            Else");
            b.AppendLine("                AddRule target, xlGreaterEqual, \"201\", RGB(251, 232, 232), RGB(178, 34, 42)");
            b.AppendLine("            End If");
            // Stops at the first matching heading.
            b.AppendLine("            Exit For");
            b.AppendLine("        End If");
            b.AppendLine("    Next c");
            b.AppendLine("End Sub");
            b.AppendLine();
            b.AppendLine("Private Sub AddRule(target As Range, op As XlFormatConditionOperator, _");
            b.AppendLine("                    value As String, back As Long, fore As Long)");
            b.AppendLine("    With target.FormatConditions.Add(xlCellValue, op, value)");
            b.AppendLine("        .Interior.Color = back");
            b.AppendLine("        .Font.Color = fore");
            b.AppendLine("    End With");
            b.AppendLine("End Sub");

            // File.WriteAllText replaces any existing file at path.
            File.WriteAllText(path, b.ToString(), Encoding.UTF8);
        }
    }
}

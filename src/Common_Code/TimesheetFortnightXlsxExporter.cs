/*
 * Builds a one-sheet Excel workbook that reconciles a two-week timesheet from the fortnight
 * result's two weekly DataTables, saves it under a temp folder and returns the file path. Export
 * creates the workbook parts, then writes a title, three header rows, one row per person summing
 * both weeks, and a bold totals row. A single uint row counter, passed by ref through every Write
 * call, keeps RowIndex values consecutive. Print layout and a print-titles defined name are added
 * after the data, so the header block repeats on each printed page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace NORNEREN.Common_Code
{
    public static class TimesheetFortnightXlsxExporter
    {
        /// <summary>
        /// Two label columns followed by 19 figure headings that pair one-to-one, in order, with
        /// ValueColumns; both arrays must change together or figures land under the wrong heading.
        /// </summary>
        private static readonly string[] Headings = new string[] {"Personnel Name", "C/N", "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Total (Hrs)", "Basic (Hrs)", "OT-Basic (Hrs)", "OT1 (Hrs)", "OT2 (Hrs)", "OT3 (Hrs)", "Hol-B (Hrs)", "Hol-A (Hrs)", "Sick-P (Hrs)", "Sick-U (Hrs)", "Abs-P (Hrs)", "Abs-U (Hrs)"};

        /// <summary>
        /// DataTable column names read from each week's row; Hours reads any column missing from a
        /// table as 0.
        /// </summary>
        private static readonly string[] ValueColumns = new string[] {"Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Total", "Basic", "OT_Basic", "OT1", "OT2", "OT3", "Holiday - Bank", "Holiday - Annual", "Sickness - Paid", "Sickness - Unpaid", "Absence - Paid", "Absence - Unpaid"};
        /// <summary>
        /// Used both as the tab name and inside the Print_Titles reference, so the two always
        /// agree.
        /// </summary>
        private const string SheetName = "Fortnight";

        /// <summary>
        /// Returns null for a null fortnight; otherwise the full path of the written .xlsx.
        /// </summary>
        public static string Export(TimesheetFortnight.Result fortnight)
        {
            if (fortnight == null) return null;
            // Prefers the user-level TEMP variable, otherwise the system temp path with trailing
            // separators trimmed so the appended subfolder does not produce a doubled separator.
            string tempDir = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\";
            if (!Directory.Exists(tempDir)) Directory.CreateDirectory(tempDir);

            // The name is built only from the start and end dates (dd-MM-yyyy), so exporting the
            // same fortnight again targets the same path.
            string fileName = tempDir + "TimesheetFortnight_" + fortnight.StartDate.ToString("dd-MM-yyyy") + "_to_" + fortnight.EndDate.ToString("dd-MM-yyyy") + ".xlsx";

            using (SpreadsheetDocument document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                // Styles must exist before cells refer to StyleIndex values 1 to 4.
                AddStylesheet(workbookPart);
                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                SheetData sheetData = new SheetData();
                worksheetPart.Worksheet = new Worksheet();
                // SpreadsheetML fixes the order of worksheet children: sheetPr, then cols, then
                // sheetData, with print options, margins, page setup and footer after sheetData;
                // appending in another order gives a file Excel reports as damaged.
                worksheetPart.Worksheet.Append(FitToPage());
                worksheetPart.Worksheet.Append(ColumnWidths());
                worksheetPart.Worksheet.Append(sheetData);

                sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = SheetName });

                // Excel rows are 1-based; row 1 holds the title and row 2 is left blank.
                uint r = 1;
                Write(sheetData, ref r, Bold("Northwind Timesheet Reconciliation - " + fortnight.Describe()));
                Write(sheetData, ref r);

                // Header block is the headings row plus two date rows, so here it spans rows 3 to
                // 5; after WriteHeader r is 6, making lastRepeatedRow 5.
                uint firstRepeatedRow = r;
                WriteHeader(sheetData, ref r, fortnight);
                uint lastRepeatedRow = r - 1;
                WritePeople(sheetData, ref r, fortnight);

                AppendPrintSetup(worksheetPart.Worksheet, fortnight);
                RepeatHeadingsOnEveryPage(workbookPart, firstRepeatedRow, lastRepeatedRow);

                worksheetPart.Worksheet.Save();
                workbookPart.Workbook.Save();
            }

            return fileName;
        }

        /// <summary>
        /// Second week's dates start seven days after StartDate; the dates sit under the Sun to Sat
        /// headings, so they match those day names only when StartDate is a Sunday.
        /// </summary>
        private static void WriteHeader(SheetData sheetData, ref uint r, TimesheetFortnight.Result fortnight)
        {
            List<Cell> cells = new List<Cell>();
            foreach (string heading in Headings) cells.Add(Heading(heading));
            Write(sheetData, ref r, cells.ToArray());
            WriteDateRow(sheetData, ref r, fortnight.StartDate, fortnight.FirstWeekNo);
            WriteDateRow(sheetData, ref r, fortnight.StartDate.AddDays(7), fortnight.SecondWeekNo);
        }

        private static void WriteDateRow(SheetData sheetData, ref uint r, DateTime weekStart, int weekNo)
        {
            List<Cell> cells = new List<Cell>();
            cells.Add(Bold("Wk " + weekNo));
            // Empty cell under C/N keeps the seven dates in columns C to I, beneath the day
            // headings.
            cells.Add(Text(""));
            for (int day = 0; day < 7; day++) cells.Add(Bold(weekStart.AddDays(day).ToString("dd/MM")));
            Write(sheetData, ref r, cells.ToArray());
        }

        /// <summary>
        /// People are the union of ids seen in either week, week-one ids first, then sorted by
        /// numeric clock number.
        /// </summary>
        private static void WritePeople(SheetData sheetData, ref uint r, TimesheetFortnight.Result fortnight)
        {
            Dictionary<int, DataRow> first = ByPerson(fortnight.FirstWeek);
            Dictionary<int, DataRow> second = ByPerson(fortnight.SecondWeek);

            List<int> people = new List<int>();
            foreach (int id in first.Keys) people.Add(id);
            foreach (int id in second.Keys) if (!people.Contains(id)) people.Add(id);
            // Missing or non-numeric clock numbers sort as int.MaxValue, so clocks "12", "7" and
            // "AB" come out as 7, 12, AB; List.Sort is unstable, so equal keys have no fixed
            // order.
            people.Sort(delegate(int a, int b) { return ClockNo(first, second, a).CompareTo(ClockNo(first, second, b)); });

            double[] totals = new double[ValueColumns.Length];
            foreach (int id in people)
            {
                DataRow a = first.ContainsKey(id) ? first[id] : null;
                DataRow b = second.ContainsKey(id) ? second[id] : null;
                string name = Name(a, b);
                string clock = ClockText(a, b);
                double[] values = new double[ValueColumns.Length];
                for (int c = 0; c < values.Length; c++)
                {
                    // Each column sums both weeks: Mon 7.5 in week one and 8 in week two gives
                    // 15.5 under Mon.
                    values[c] = Hours(a, ValueColumns[c]) + Hours(b, ValueColumns[c]);
                    totals[c] += values[c];
                }
                WriteFigures(sheetData, ref r, name, clock, values, false);
            }

            // Blank spacer row separates the people from the bold totals row.
            Write(sheetData, ref r);
            WriteFigures(sheetData, ref r, "Totals", "", totals, true);
        }

        /// <summary>
        /// Values must have ValueColumns.Length entries so the figures fill columns C onwards in
        /// heading order.
        /// </summary>
        private static void WriteFigures(SheetData sheetData, ref uint r, string name, string clock, double[] values, bool bold)
        {
            List<Cell> cells = new List<Cell>();
            cells.Add(bold ? Bold(name) : Text(name));
            cells.Add(bold ? Bold(clock) : Text(clock));
            foreach (double value in values) cells.Add(Number(value, bold));
            Write(sheetData, ref r, cells.ToArray());
        }

        /// <summary>
        /// Returns an empty map for a null table or one with no Entered_By column; rows with a null
        /// Entered_By are skipped, and for a repeated id only the first row is kept.
        /// </summary>
        private static Dictionary<int, DataRow> ByPerson(DataTable table)
        {
            Dictionary<int, DataRow> result = new Dictionary<int, DataRow>();
            if (table == null) return result;
            foreach (DataRow row in table.Rows)
            {
                if (!table.Columns.Contains("Entered_By") || row["Entered_By"] == DBNull.Value) continue;
                int id = Convert.ToInt32(row["Entered_By"]);
                if (!result.ContainsKey(id)) result.Add(id, row);
            }
            return result;
        }

        /// <summary>
        /// Takes the clock number from the week-one row when present, else from week two.
        /// </summary>
        private static int ClockNo(Dictionary<int, DataRow> first, Dictionary<int, DataRow> second, int id)
        {
            DataRow row = first.ContainsKey(id) ? first[id] : (second.ContainsKey(id) ? second[id] : null);
            if (row == null || row["Clock_No"] == DBNull.Value) return int.MaxValue;
            int value;
            return int.TryParse(Convert.ToString(row["Clock_No"]), out value) ? value : int.MaxValue;
        }

        private static string Name(DataRow a, DataRow b)
        {
            // Week-one row wins when the person appears in both weeks.
            DataRow row = a != null ? a : b;
            return row != null ? Convert.ToString(row["Name"]) : "";
        }

        private static string ClockText(DataRow a, DataRow b)
        {
            DataRow row = a != null ? a : b;
            return row != null && row["Clock_No"] != DBNull.Value ? Convert.ToString(row["Clock_No"]) : "";
        }

        private static double Hours(DataRow row, string column)
        {
            // Absent row, absent column and DBNull all count as zero hours, letting a person
            // present in only one week still be summed.
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return 0.0;
            return Convert.ToDouble(row[column]);
        }

        private static void Write(SheetData sheetData, ref uint r, params Cell[] cells)
        {
            // Post-increment gives this row the current index and leaves r pointing at the next
            // free row.
            Row row = new Row { RowIndex = r++ };
            foreach (Cell cell in cells) row.Append(cell);
            sheetData.Append(row);
        }

        private static Cell Text(string text)
        {
            return new Cell { DataType = CellValues.String, CellValue = new CellValue(text ?? "") };
        }

        private static Cell Bold(string text)
        {
            // StyleIndex 1 is the bold-font cell format built in AddStylesheet.
            return new Cell { DataType = CellValues.String, StyleIndex = 1U, CellValue = new CellValue(text ?? "") };
        }

        private static Cell Heading(string text)
        {
            // StyleIndex 4 is bold with wrapped text aligned to the bottom, so long headings wrap
            // within the fixed column widths.
            return new Cell { DataType = CellValues.String, StyleIndex = 4U, CellValue = new CellValue(text ?? "") };
        }

        private static Cell Number(double value, bool bold)
        {
            // Rounds to two places and formats with the invariant culture so the stored value
            // always uses a dot decimal separator; styles 2 and 3 apply built-in number format 2,
            // shown as 0.00, plain or bold.
            return new Cell { DataType = CellValues.Number, StyleIndex = (uint)(bold ? 3 : 2), CellValue = new CellValue(Math.Round(value, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)) };
        }

        private static SheetProperties FitToPage()
        {
            // Enables fit-to-page, which PageSetup's FitToWidth 1 and FitToHeight 0 turn into one
            // page wide and as many pages tall as needed.
            return new SheetProperties(new PageSetupProperties { FitToPage = true });
        }

        private static Columns ColumnWidths()
        {
            Columns columns = new Columns();
            columns.Append(new Column { Min = 1, Max = 1, Width = 28, CustomWidth = true });
            columns.Append(new Column { Min = 2, Max = 2, Width = 7, CustomWidth = true });
            columns.Append(new Column { Min = 3, Max = 9, Width = 8, CustomWidth = true });
            // Last range covers columns 10 to 21, the figure columns after the seven day columns.
            columns.Append(new Column { Min = 10, Max = (uint)Headings.Length, Width = 10, CustomWidth = true });
            return columns;
        }

        private static void AppendPrintSetup(Worksheet worksheet, TimesheetFortnight.Result fortnight)
        {
            worksheet.Append(new PrintOptions { HorizontalCentered = true });
            worksheet.Append(new PageMargins { Left = 0.25, Right = 0.25, Top = 0.5, Bottom = 0.5, Header = 0.3, Footer = 0.3 });
            // PaperSize 9 is A4 in the SpreadsheetML paper size codes.
            worksheet.Append(new PageSetup { Orientation = OrientationValues.Landscape, PaperSize = 9, FitToWidth = 1, FitToHeight = 0, HorizontalDpi = 300, VerticalDpi = 300 });
            // Footer codes: &L starts the left section, &R the right, &P is the current page and
            // &N the page count.
            worksheet.Append(new HeaderFooter(new OddFooter("&L" + fortnight.Describe() + "&RPage &P of &N")));
        }

        private static void RepeatHeadingsOnEveryPage(WorkbookPart workbookPart, uint firstRow, uint lastRow)
        {
            DefinedNames definedNames = new DefinedNames();
            // LocalSheetId 0 ties the name to the first sheet; with the header block in rows 3 to
            // 5 the text reads 'Fortnight'!$3:$5.
            definedNames.Append(new DefinedName { Name = "_xlnm.Print_Titles", LocalSheetId = 0U, Text = "'" + SheetName + "'!$" + firstRow + ":$" + lastRow });
            workbookPart.Workbook.Append(definedNames);
        }

        private static void AddStylesheet(WorkbookPart workbookPart)
        {
            WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
            // Font 1 is bold; the two fills are the pattern none and gray125 entries placed at
            // indexes 0 and 1; the five CellFormats give StyleIndex 0 to 4 as used by the cell
            // builders above.
            stylesPart.Stylesheet = new Stylesheet(
                new Fonts(new Font(), new Font(new Bold())),
                new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
                new Borders(new Border()),
                new CellStyleFormats(new CellFormat()),
                new CellFormats(
                    new CellFormat(),
                    new CellFormat { FontId = 1, ApplyFont = true },
                    new CellFormat { NumberFormatId = 2, ApplyNumberFormat = true },
                    new CellFormat { FontId = 1, ApplyFont = true, NumberFormatId = 2, ApplyNumberFormat = true },
                    new CellFormat { FontId = 1, ApplyFont = true, Alignment = new Alignment { WrapText = true, Vertical = VerticalAlignmentValues.Bottom }, ApplyAlignment = true }));
            stylesPart.Stylesheet.Save();
        }
    }
}

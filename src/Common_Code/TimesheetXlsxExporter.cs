/*
 * Builds an Excel workbook with one worksheet per personnel ID and opens it once it is written.
 * Each sheet stacks three blocks: the person's clocking pattern, their clockings in the date
 * range, and their SFDC entries in that range. Each block has a bold header row and is separated
 * from the next by a blank row, with one row counter per sheet shared through ref. Data comes from
 * SQL text filled into DataTables by CommonCode.Common.fillDataTable. The range is half-open, so
 * startDate is included and endDate is excluded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using CommonCode = NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    public static class TimesheetXlsxExporter
    {
        public static void Export(List<int> personnelIds, DateTime startDate, DateTime endDate)
        {
            // A user-level TEMP variable is used as it is. The fallback temp path has its trailing
            // separator trimmed so that appending "\datahub_temp\" does not double the backslash.
            string temp = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + @"\datahub_temp\";
            if (!Directory.Exists(temp)) Directory.CreateDirectory(temp);

            // The label uses endDate minus one day because the queries exclude endDate, so the
            // file name shows the last day actually covered.
            string path = temp + "TimesheetAnalysis_" + startDate.ToString("dd-MM-yyyy")
                        + "_to_" + endDate.AddDays(-1).ToString("dd-MM-yyyy") + ".xlsx";

            // Process.Start runs only after this using block disposes the document, so the package
            // is fully written and closed before it is opened.
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = doc.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                // The stylesheet must exist for StyleIndex 1 on header cells to resolve to the
                // bold format.
                AddStylesheet(workbookPart);

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                // SheetId must be unique within the workbook, so it starts at 1 and increases by
                // one for each person.
                uint sheetIndex = 1u;

                foreach (int personnelId in personnelIds)
                {
                    string name = CommonCode.Common.getFormattedPersonnelName(personnelId, false);
                    // Only the first 31 characters of the formatted name are kept as the sheet
                    // name.
                    string sheetName = name.Length > 31 ? name.Substring(0, 31) : name; // Excel 31-char limit
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    SheetData sheetData = new SheetData();
                    worksheetPart.Worksheet = new Worksheet(sheetData);

                    Sheet sheet = new Sheet
                    {
                        Id = workbookPart.GetIdOfPart(worksheetPart),
                        SheetId = sheetIndex++,
                        Name = sheetName
                    };
                    sheets.Append(sheet);

                    // Row numbering restarts at 1 on every sheet. Rows carry explicit indexes, so
                    // the counter must only ever increase.
                    uint row = 1u;

                    // --- Clocking Pattern header ---
                    AppendHeaderRow(sheetData, ref row, new[] { "Clocking ID", "Pattern Code", "Description" });
                    DataTable patTable = GetClockingPattern(personnelId);
                    // If the person has no row in tblPersonnel, this block has only its header.
                    if (patTable.Rows.Count > 0)
                    {
                        DataRow pat = patTable.Rows[0];
                        Row patRow = new Row { RowIndex = row++ };
                        patRow.Append(
                            MakeCell(pat["Clocking_ID"].ToString()),
                            MakeCell(pat["Current_Clocking_Code"] != DBNull.Value ? pat["Current_Clocking_Code"].ToString() : ""),
                            MakeCell(pat["Description"] != DBNull.Value ? pat["Description"].ToString() : ""));
                        sheetData.Append(patRow);
                    }
                    // Advancing the counter without appending a row leaves an empty spreadsheet
                    // row between blocks.
                    row++; // blank separator row

                    // --- Clockings header ---
                    AppendHeaderRow(sheetData, ref row, new[] {
                        "Clocking ID", "Clock In", "Clock Out", "Rounded In", "Rounded Out",
                        "Duration (Hrs)", "Complete", "Location"
                    });

                    foreach (DataRow r in GetClockings(personnelId, startDate, endDate).Rows)
                    {
                        DateTime clockInRaw  = ParseDateTime(r["Clocked_In_Time"]);
                        DateTime clockOutRaw = ParseDateTime(r["Clocked_Out_Time"]);
                        DateTime roundedIn   = ParseDateTime(r["Rounded_In_Time"]);
                        DateTime roundedOut  = ParseDateTime(r["Rounded_Out_Time"]);
                        string duration = "";
                        // The duration is filled only when both rounded times parsed. For example,
                        // 08:00 to 16:30 gives 8.5 hours, formatted with N2 in the current culture
                        // as "8.50".
                        if (roundedIn != DateTime.MinValue && roundedOut != DateTime.MinValue)
                            duration = (roundedOut - roundedIn).TotalHours.ToString("N2");

                        Row dataRow = new Row { RowIndex = row++ };
                        dataRow.Append(
                            MakeCell(r["Clocking_ID"].ToString()),
                            MakeCell(FormatDateTime(clockInRaw)),
                            MakeCell(FormatDateTime(clockOutRaw)),
                            MakeCell(FormatDateTime(roundedIn)),
                            MakeCell(FormatDateTime(roundedOut)),
                            MakeCell(duration),
                            MakeCell(r["Clocking_Complete"].ToString()),
                            MakeCell(r["Location"] != DBNull.Value ? r["Location"].ToString() : ""));
                        sheetData.Append(dataRow);
                    }
                    row++; // blank separator row

                    // --- SFDC Entries header ---
                    AppendHeaderRow(sheetData, ref row, new[] {
                        "Entry ID", "Date", "Start Time", "Finish Time", "Total Hours",
                        "PRO ID", "Work Centre", "Stage / Op", "Stage Op Description", "Notes"
                    });

                    foreach (DataRow r in GetSfdcEntries(personnelId, startDate, endDate).Rows)
                    {
                        // Any of these fields that is null or unparseable comes back as
                        // DateTime.MinValue and is written as a blank cell below.
                        DateTime bookingDate = ParseDateTime(r["Booking_Date"]);
                        DateTime startTime   = ParseDateTime(r["Start_Time"]);
                        DateTime endTime     = ParseDateTime(r["End_Time"]);
                        string duration = "";
                        // The duration is computed the same way as for clockings, from the
                        // difference in hours formatted with N2.
                        if (startTime != DateTime.MinValue && endTime != DateTime.MinValue)
                            duration = (endTime - startTime).TotalHours.ToString("N2");

                        Row dataRow = new Row { RowIndex = row++ };
                        dataRow.Append(
                            MakeCell(r["Entry_ID"].ToString()),
                            MakeCell(bookingDate != DateTime.MinValue ? bookingDate.ToString("dd/MM/yyyy") : ""),
                            MakeCell(startTime   != DateTime.MinValue ? startTime.ToString("HH:mm") : ""),
                            MakeCell(endTime     != DateTime.MinValue ? endTime.ToString("HH:mm") : ""),
                            MakeCell(duration),
                            MakeCell(r["PRO_ID"].ToString()),
                            MakeCell(r["Work_Centre"] != DBNull.Value ? r["Work_Centre"].ToString() : ""),
                            MakeCell(r["Stage"].ToString()),
                            MakeCell(r["Stage_Description"] != DBNull.Value ? r["Stage_Description"].ToString() : ""),
                            MakeCell(r["Notes"] != DBNull.Value ? r["Notes"].ToString() : ""));
                        sheetData.Append(dataRow);
                    }

                    // Each worksheet part is saved once its rows are complete, before the loop
                    // moves on to the next person.
                    worksheetPart.Worksheet.Save();
                }

                workbookPart.Workbook.Save();
            }

            // Hands the finished file path to Process.Start so the system's associated application
            // opens it.
            Process.Start(path);
        }

        // ----------------------------------------------------------------
        // DB queries
        // ----------------------------------------------------------------
        private static DataTable GetClockings(int personnelId, DateTime startDate, DateTime endDate)
        {
            DataTable table = new DataTable();
            // Selects rounded clock-ins from startDate up to but not including endDate, excludes
            // visitor rows (a null Visitor counts as 0), and orders them oldest first.
            string sql = "SELECT * FROM tblClockings WHERE Personnel_ID = " + personnelId
                       + " AND Rounded_In_Time >= '" + SqlDate.For(startDate) + "'"
                       + " AND Rounded_In_Time < '" + SqlDate.For(endDate) + "'"
                       + " AND ISNULL(Visitor, 0) = 0 ORDER BY Rounded_In_Time ASC";
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }

        private static DataTable GetSfdcEntries(int personnelId, DateTime startDate, DateTime endDate)
        {
            DataTable table = new DataTable();
            // Selects bookings in the same half-open range. A null Second_MC or Lights_Out counts
            // as 0, so those rows are kept. Rows are ordered by date, then start time.
            string sql = "SELECT * FROM tblSFDCEntries WHERE Entered_By = " + personnelId
                       + " AND (Booking_Date >= '" + SqlDate.For(startDate) + "'"
                       + " AND Booking_Date < '" + SqlDate.For(endDate) + "')"
                       + " AND ISNULL(Second_MC, 0) = 0 AND ISNULL(Lights_Out, 0) = 0 AND Machine_No < '10000'"
                       + " ORDER BY Booking_Date, Start_Time ASC";
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }

        private static DataTable GetClockingPattern(int personnelId)
        {
            DataTable table = new DataTable();
            // The LEFT JOIN still returns the person's row when their pattern code has no match,
            // leaving Description as DBNull, which Export checks for.
            string sql = "SELECT TOP 1 p.Clocking_ID, p.Current_Clocking_Code, cp.Description "
                       + "FROM tblPersonnel p "
                       + "LEFT JOIN tblClockingPatterns cp ON cp.CP_Code = p.Current_Clocking_Code "
                       + "WHERE p.Personnel_ID = " + personnelId;
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }

        // ----------------------------------------------------------------
        // Spreadsheet helpers
        // ----------------------------------------------------------------
        private static void AppendHeaderRow(SheetData sheetData, ref uint rowIndex, string[] headers)
        {
            // The counter is passed by ref, so the caller's next row follows the header.
            Row row = new Row { RowIndex = rowIndex++ };
            foreach (string h in headers) row.Append(MakeBoldCell(h));
            sheetData.Append(row);
        }

        private static Cell MakeCell(string text)
        {
            // Every value is written as a text cell, so IDs, durations and dates are stored as
            // text rather than numbers. A null value becomes an empty cell.
            return new Cell { DataType = CellValues.String, CellValue = new CellValue(text ?? "") };
        }

        private static Cell MakeBoldCell(string text)
        {
            // StyleIndex 1 points at the second CellFormat in AddStylesheet, so the two must
            // change together.
            return new Cell { DataType = CellValues.String, CellValue = new CellValue(text ?? ""), StyleIndex = 1u };
        }

        // ----------------------------------------------------------------
        // Date helpers
        // ----------------------------------------------------------------
        private static DateTime ParseDateTime(object value)
        {
            // DateTime.MinValue serves as the "no value" marker that FormatDateTime and the
            // duration checks test for.
            if (value == null || value == DBNull.Value) return DateTime.MinValue;
            DateTime dt;
            // Parsing uses the current culture. Text it cannot read becomes MinValue, which turns
            // into a blank cell.
            return DateTime.TryParse(value.ToString(), out dt) ? dt : DateTime.MinValue;
        }

        private static string FormatDateTime(DateTime dt)
        {
            if (dt == DateTime.MinValue) return "";
            return dt.ToString("dd/MM/yyyy HH:mm");
        }

        // ----------------------------------------------------------------
        // Stylesheet - bold font at index 1 (matching MakeBoldCell StyleIndex)
        // ----------------------------------------------------------------
        private static void AddStylesheet(WorkbookPart workbookPart)
        {
            WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
            // The first two fills, None then Gray125, are the reserved entries Excel expects. Font
            // 1 is referenced by the bold CellFormat at index 1.
            stylesPart.Stylesheet = new Stylesheet(
                new Fonts(
                    new Font(),                         // 0 = regular font
                    new Font(new Bold())),              // 1 = bold font
                new Fills(
                    new Fill(new PatternFill { PatternType = PatternValues.None }),
                    new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
                new Borders(new Border()),
                new CellStyleFormats(new CellFormat()),
                new CellFormats(
                    new CellFormat(),                                       // index 0 = default
                    new CellFormat { FontId = 1, ApplyFont = true }));      // index 1 = bold
            // The stylesheet part is saved on its own, separately from the workbook.
            stylesPart.Stylesheet.Save();
        }
    }
}

/*
 * Turns per-employee weekly rows into holiday pay figures and writes them as a three-tab OpenXML
 * workbook. Worked sorts the rows by employee and then by week ending. It passes each employee's
 * earlier weeks to HolidayRate to get that week's rate, holiday pay, week pay and enhancement,
 * then adds the week to the employee's history so later rows see it. Tabs turns each row and its
 * figures into text lines for the extract, old-method and comparison tabs. Write lays each tab out
 * as a sheet and turns the text back into typed cells using each column's Kind. Cells returns the
 * same text without a workbook, and WriteAndOpen writes a time-stamped file and tries to open it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Writes the Excel file behind the holiday pay extract, built through
    /// OpenXML.
    ///
    /// One row per employee per week, with the rate in force that week
    /// alongside it. Nothing is aggregated.
    ///
    /// One tab holds the extract itself; a second tab holds the old method's
    /// figures for the same rows, and a third sets the two side by side.
    /// </summary>
    public static class HolidayPayExtractExporter
    {
        // Indexes into the cell formats BuildStylesheet writes, in the same
        // order.
        private const uint StyleDefault = 0;
        /// <summary>
        /// StyleDefault, index 0, is the bare format. Each number here must equal the position of
        /// its CellFormat in BuildStylesheet's list, so inserting a format there shifts every
        /// constant after it.
        /// </summary>
        private const uint StyleTitle = 1, StyleNote = 2, StyleHeading = 3;
        /// <summary>
        /// StyleWords is the small Arial font with no number format. Indexes 5 to 11 are Formatted
        /// entries, each pairing that font with one number format: 167 for paid-every, built-in 14
        /// for date, 164 for money, 165 for hours, 168 for multiplier, built-in 1 for whole numbers
        /// and 169 for percent.
        /// </summary>
        private const uint StyleWords = 4, StylePaidEvery = 5, StyleDate = 6,
                           StyleMoney = 7, StyleHours = 8, StyleMultiplier = 9,
                           StyleWhole = 10, StylePercent = 11;
        /// <summary>
        /// Row 1 holds the title, row 2 the note, row 3 is blank and row 4 holds the headings. The
        /// AutoFilter reference, the frozen pane and the IgnoredErrors range all assume this, and
        /// AppendPreamble must leave rowIndex at this value.
        /// </summary>
        private const uint HeadingRow = 4;

        /// <summary>
        /// Decides how a column's text becomes a cell. Words stays text, Date is read as dd/MM/yyyy
        /// into a serial date, and every other kind is read as a number; StyleFor maps each kind to
        /// its cell format.
        /// </summary>
        private enum Kind { Words, PaidEvery, Date, Hours, Money, Multiplier, Whole, Percent }

        private const string Title = "Extract – one row per employee per week (for DataHub / payroll)";
        private const string Note =
            "Use the filter arrows to pick an employee or week. " +
            "Each row shows the details in force that week. " +
            "All values come from DataHub.";

        // The extract's own columns, before the overtime breakdown.
        private static readonly string[] SheetHeadings =
        {
            "Emp ID", "Name", "Paid every", "Week ending", "Contract",
            "Basic £/hr", "Contracted hrs", "OT ×", "Hrs worked",
            "Overtime hrs", "Sick hrs", "Holiday hrs",
            "Week pay £", "Holiday rate £/hr", "Holiday pay £",
            "Holiday Pay Enhancement £",
        };

        // The overtime breakdown, appended after the sheet's own columns.
        private static readonly string[] OvertimeHeadings =
        {
            "OT-Basic hrs", "OT-1 hrs", "OT-1 ×", "OT-2 hrs", "OT-2 ×", "OT-3 hrs",
        };

        /// <summary>
        /// Returns a new array on each call: the 16 sheet headings followed by the 6 overtime
        /// headings. Its 22 entries line up by position with the 22 values LineFor builds, the 22
        /// Kinds and the 22 ExtractWidths.
        /// </summary>
        public static string[] Headings
        {
            get
            {
                // Copying into a new list means a caller who edits the returned array cannot
                // change SheetHeadings.
                var all = new List<string>(SheetHeadings);
                all.AddRange(OvertimeHeadings);
                return all.ToArray();
            }
        }

        /// <summary>
        /// Sixteen, the number of columns before the overtime breakdown begins.
        /// </summary>
        public static int SheetColumnCount { get { return SheetHeadings.Length; } }

        /// <summary>The text of the rows, in the same order and with the
        /// same rounding the file carries, so the arithmetic the sheet shows
        /// can be checked without reading cells back out of a
        /// workbook.</summary>
        public static List<string[]> Cells(
            IEnumerable<Row> rows, double sickPaidFraction = 0)
        {
            // A null sequence throws; an empty one returns an empty list.
            if (rows == null) throw new ArgumentNullException("rows");
            var lines = new List<string[]>();
            // The lines come back in Worked's order, by employee and then week, not in input
            // order. Each line's rate is worked from that employee's earlier rows.
            foreach (var pair in Worked(rows, sickPaidFraction))
            {
                lines.Add(LineFor(pair.Key, pair.Value));
            }
            return lines;
        }

        /// <summary>
        /// Writes the workbook and returns the path written, so it can be
        /// opened or printed exactly as it was made.
        /// </summary>
        public static string Write(
            IEnumerable<Row> rows, string filePath, double sickPaidFraction = 0)
        {
            if (rows == null) throw new ArgumentNullException("rows");
            // The figures are worked out before anything touches the disk, so if the calculation
            // throws, no folder or file has been created.
            var lines = Worked(rows, sickPaidFraction);
            string directory = Path.GetDirectoryName(filePath);
            // A bare file name has an empty directory part and is written relative to the current
            // folder. CreateDirectory also creates any missing parent folders.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            // Disposing the document at the end of the using block saves and closes the package.
            // Every part must therefore be complete before then.
            using (var document = SpreadsheetDocument.Create(filePath,
                       SpreadsheetDocumentType.Workbook))
            {
                var book = document.AddWorkbookPart();
                book.Workbook = new Workbook();
                var styles = book.AddNewPart<WorkbookStylesPart>();
                // Every cell's StyleIndex points into this stylesheet's cell formats, in the order
                // the Style constants give.
                styles.Stylesheet = BuildStylesheet();
                styles.Stylesheet.Save();

                // Tabs are listed in the order Tabs returns them (Extract, Old method,
                // Comparison), and sheetId counts 1, 2, 3 alongside them.
                var sheets = book.Workbook.AppendChild(new Sheets());
                uint sheetId = 1;
                foreach (Tab tab in Tabs(lines))
                {
                    var part = book.AddNewPart<WorksheetPart>();
                    var sheetData = new SheetData();
                    // The children follow the order the spreadsheet schema requires: views,
                    // columns, data, filter, ignored errors. For the extract with 22 headings and
                    // 10 rows, the filter covers A4:V14, which is the heading on row 4 and data on
                    // rows 5 to 14.
                    part.Worksheet = new Worksheet(
                        FrozenHeader(),
                        ColumnWidths(tab.Widths),
                        sheetData,
                        new AutoFilter
                        {
                            Reference = "A" + HeadingRow + ":" + ColumnName(tab.Headings.Length) +
                                        (tab.Lines.Count + HeadingRow)
                        },
                        EmployeeIdIsMeantToBeText());

                    // The Sheet entry ties the tab's name to its worksheet part through the
                    // relationship id the workbook part assigned.
                    sheets.Append(new Sheet
                    {
                        Id = book.GetIdOfPart(part),
                        SheetId = sheetId++,
                        Name = tab.Name,
                    });

                    // rowIndex is passed by ref through all three appenders so each row takes the
                    // next number. The preamble leaves it at 4 and the headings leave it at 5.
                    uint rowIndex = 1;
                    AppendPreamble(sheetData, ref rowIndex, tab.Title, tab.Note);
                    AppendHeadings(sheetData, ref rowIndex, tab.Headings);
                    foreach (string[] values in tab.Lines)
                        Append(sheetData, ref rowIndex, values, tab.Kinds);
                    part.Worksheet.Save();
                }

                book.Workbook.Save();
            }

            return filePath;
        }

        private static int ComparePeople(string a, string b)
        {
            // Employee ids sort as numbers whenever both are numbers, so the
            // tail of the sheet reads in order rather than 1, 10, 100, 2. A
            // non-numeric id is kept and placed after them, alphabetically.
            int aNumber, bNumber;
            bool aIsNumber = int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out aNumber);
            bool bIsNumber = int.TryParse(b, NumberStyles.Integer, CultureInfo.InvariantCulture, out bNumber);
            // Ids such as "007" and "7" both parse to 7 and compare equal here, so their rows fall
            // back to week order. Worked still keeps their histories apart because it keys on the
            // raw string.
            if (aIsNumber && bIsNumber) return aNumber.CompareTo(bNumber);
            // When exactly one id is numeric, the numeric one sorts first, so "12" comes before
            // "A1".
            if (aIsNumber != bIsNumber) return aIsNumber ? -1 : 1;
            // Two non-numeric ids, including numbers too large for int, compare as text ignoring
            // case. So "ab" and "AB" tie and are then ordered by week.
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // Works through each employee's weeks oldest first and keeps each
        // week for the weeks that follow, so every row's rate comes from the
        // weeks before it.
        private static List<KeyValuePair<Row, Computed>> Worked(
            IEnumerable<Row> rows, double sickPaidFraction)
        {
            // Sorting a copy leaves the caller's sequence untouched. List.Sort is not stable, so
            // two rows with the same employee and week ending can come out in either order, and
            // that order decides which one sees the other in its history.
            var ordered = new List<Row>(rows);
            ordered.Sort((a, b) =>
            {
                // Employee first, then week ending ascending, so each employee's weeks are
                // consecutive and oldest first, which the history below relies on.
                int daysAndPeople = ComparePeople(a.EmployeeId, b.EmployeeId);
                return daysAndPeople == 0 ? a.WeekEnding.CompareTo(b.WeekEnding) : daysAndPeople;
            });

            // Keyed by the raw EmployeeId with the dictionary's default ordinal comparison. A row
            // whose id has been set to null throws here.
            var history = new Dictionary<string, List<HolidayRate.Week>>();
            var lines = new List<KeyValuePair<Row, Computed>>();
            foreach (Row row in ordered)
            {
                if (!history.ContainsKey(row.EmployeeId))
                    history[row.EmployeeId] = new List<HolidayRate.Week>();
                List<HolidayRate.Week> weeks = history[row.EmployeeId];

                // The list holds only weeks already processed, so an employee's first row is
                // worked from an empty history and a week never counts toward its own rate.
                HolidayRate.Result result = HolidayRate.For(
                    weeks, row.WeekEnding, row.Contract, row.BasicRate, sickPaidFraction);
                // WeekOf leaves HolidayPay at zero. Setting it from the rate just found means
                // later calls to For receive the holiday pay this week actually got.
                HolidayRate.Week week = WeekOf(row);
                week.HolidayPay = HolidayRate.Pay(result.Rate, row.HolidayHours);

                // Keeps both the figures the extract shows and the intermediate ones that the
                // old-method and comparison tabs reuse, so For runs once per row.
                lines.Add(new KeyValuePair<Row, Computed>(row, new Computed
                {
                    Rate = result.Rate,
                    HolidayPay = week.HolidayPay,
                    WeekPay = HolidayRate.WeekPay(week, sickPaidFraction),
                    Enhancement = HolidayRate.Enhancement(result.Rate, row.BasicRate, row.HolidayHours),
                    PaidWeeks = result.PaidWeeks,
                    WeeksLookedBack = result.WeeksLookedBack,
                    AverageWeeklyEarnings = result.AverageWeeklyEarnings,
                    BeforeFloor = result.BeforeFloor,
                    FlooredToBasic = result.FlooredToBasic,
                }));

                // Added only after this row's figures exist. It is the same list object stored in
                // the dictionary, so the next row for this employee sees it.
                weeks.Add(week);
            }
            return lines;
        }

        // The extract tab, the old method's tab for the same rows, and a
        // tab showing the two side by side so the gap can be read.
        private static List<Tab> Tabs(List<KeyValuePair<Row, Computed>> lines)
        {
            // The extract and old-method lines keep Worked's employee-then-week order; only the
            // comparison lines are re-sorted.
            var extract = new List<string[]>();
            var old = new List<string[]>();
            foreach (KeyValuePair<Row, Computed> pair in lines)
            {
                extract.Add(LineFor(pair.Key, pair.Value));
                old.Add(OldMethodLineFor(pair.Key, pair.Value));
            }

            // The weeks the two methods disagree about most come first.
            var sorted = new List<KeyValuePair<Row, Computed>>(lines);
            // Descending by absolute gap, because b is compared to a. Gaps of 0.5, -1.2 and none
            // come out as the -1.2 row, then 0.5, then the row with no gap. Ties go by employee,
            // then week.
            sorted.Sort((a, b) =>
            {
                int byGap = Disagreement(b.Key, b.Value).CompareTo(Disagreement(a.Key, a.Value));
                if (byGap != 0) return byGap;

                int byPerson = ComparePeople(a.Key.EmployeeId, b.Key.EmployeeId);
                return byPerson == 0 ? a.Key.WeekEnding.CompareTo(b.Key.WeekEnding) : byPerson;
            });

            var comparison = new List<string[]>();
            foreach (KeyValuePair<Row, Computed> pair in sorted)
                comparison.Add(ComparisonLineFor(pair.Key, pair.Value));

            // In each tab the Headings, Kinds and Widths arrays must line up by position with the
            // values its line builder returns. A value past the end of Kinds is written as text,
            // and a column past the end of Widths keeps Excel's default width.
            return new List<Tab>
            {
                new Tab
                {
                    Name = "Extract",
                    Title = Title,
                    Note = Note,
                    Headings = Headings,
                    Kinds = Kinds,
                    Widths = ExtractWidths,
                    Lines = extract,
                },
                new Tab
                {
                    Name = "Old method",
                    Title = "Old method – average weekly earnings over contracted hours",
                    Note = "How DataHub worked this out before the Holiday Pay Weekly Grid arrived. " +
                           "Kept for comparison only - nothing is paid from it. " +
                           "Blank where it had no answer, which is every week with no contracted hours to divide by.",
                    Headings = OldMethodHeadings,
                    Kinds = OldMethodKinds,
                    Widths = OldMethodWidths,
                    Lines = old,
                },
                new Tab
                {
                    Name = "Comparison",
                    Title = "Comparison – the two methods side by side",
                    Note = "Biggest disagreement first. The two agree while nobody's hours change " +
                           "and part when they do, because the old method charges every past week " +
                           "to the hours contracted now. Check \"Floored to basic\" before reading " +
                           "a gap as a disagreement: those rows were paid at basic either way.",
                    Headings = ComparisonHeadings,
                    Kinds = ComparisonKinds,
                    Widths = ComparisonWidths,
                    Lines = comparison,
                },
            };
        }

        /// <summary>
        /// Eleven headings, matching the eleven values from OldMethodLineFor and the eleven entries
        /// of OldMethodKinds and OldMethodWidths.
        /// </summary>
        private static readonly string[] OldMethodHeadings =
        {
            "Emp ID", "Name", "Week ending", "Contract", "Basic £/hr",
            "Contracted hrs", "Paid weeks used", "Weeks looked back",
            "Average weekly earnings £", "Holiday rate £/hr", "Uplift over basic £",
        };

        private static readonly Kind[] OldMethodKinds =
        {
            Kind.Words, Kind.Words, Kind.Date, Kind.Words, Kind.Money,
            Kind.Hours, Kind.Whole, Kind.Whole, Kind.Money, Kind.Money, Kind.Money,
        };

        private static readonly double[] OldMethodWidths = { 8, 28, 11, 11, 9, 9, 10, 11, 14, 10, 11 };

        /// <summary>
        /// Thirteen headings, matching ComparisonLineFor's thirteen values and the thirteen Kinds
        /// and Widths below.
        /// </summary>
        private static readonly string[] ComparisonHeadings =
        {
            "Emp ID", "Name", "Week ending", "Contract", "Contracted hrs",
            "Basic £/hr", "Paid weeks used", "Rate now £/hr",
            "Rate before floor £/hr", "Floored to basic",
            "Old method £/hr", "Difference £/hr", "Difference %",
        };

        private static readonly Kind[] ComparisonKinds =
        {
            Kind.Words, Kind.Words, Kind.Date, Kind.Words, Kind.Hours,
            Kind.Money, Kind.Whole, Kind.Money, Kind.Money, Kind.Words,
            Kind.Money, Kind.Money, Kind.Percent,
        };

        private static readonly double[] ComparisonWidths = { 8, 28, 11, 11, 9, 9, 10, 10, 12, 10, 11, 11, 10 };

        /// <summary>
        /// The old rate divides the new method's average weekly earnings by the row's contracted
        /// hours. Paid weeks and weeks looked back are the new method's own counts, shown so both
        /// rates can be traced to the same inputs.
        /// </summary>
        private static string[] OldMethodLineFor(Row row, Computed figures)
        {
            // A null result becomes blank cells through Figure, both here and in the uplift that
            // depends on it.
            double? over = SupersededHolidayRate.Rate(figures.AverageWeeklyEarnings, row.ContractedHours);
            return new[]
            {
                row.EmployeeId,
                row.Name,
                row.WeekEnding.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                row.Contract == HolidayRate.Contract.ZeroHours ? "Zero hours" : "Fixed hours",
                Text(row.BasicRate),
                Text(row.ContractedHours),
                Text(figures.PaidWeeks),
                Text(figures.WeeksLookedBack),
                Figure(figures.AverageWeeklyEarnings),
                Figure(over),
                Figure(SupersededHolidayRate.Uplift(over, row.BasicRate)),
            };
        }

        /// <summary>
        /// The rate column is rounded to four places for display. The difference columns are
        /// measured against the unrounded rate, so they can disagree slightly with subtracting the
        /// shown values.
        /// </summary>
        private static string[] ComparisonLineFor(Row row, Computed figures)
        {
            double? old = SupersededHolidayRate.Rate(figures.AverageWeeklyEarnings, row.ContractedHours);
            return new[]
            {
                row.EmployeeId,
                row.Name,
                row.WeekEnding.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                row.Contract == HolidayRate.Contract.ZeroHours ? "Zero hours" : "Fixed hours",
                Text(row.ContractedHours),
                Text(row.BasicRate),
                Text(figures.PaidWeeks),
                Text(Math.Round(figures.Rate, 4, MidpointRounding.AwayFromZero)),
                Figure(figures.BeforeFloor),
                figures.FlooredToBasic ? "Yes" : string.Empty,
                Figure(old),
                Figure(SupersededHolidayRate.Difference(old, figures.Rate)),
                Figure(SupersededHolidayRate.DifferencePercent(old, figures.Rate)),
            };
        }

        // The gap between the two methods, or -1 where there is no gap to
        // measure, which puts those rows last.
        private static double Disagreement(Row row, Computed figures)
        {
            // Uses the same old rate and the same unrounded new rate as ComparisonLineFor, so the
            // sort order matches the gap the tab shows before rounding.
            double? gap = SupersededHolidayRate.Difference(
                SupersededHolidayRate.Rate(figures.AverageWeeklyEarnings, row.ContractedHours),
                figures.Rate);
            // An absolute gap is never negative, so -1 sorts after every real gap. A gap of
            // exactly 0 still sorts ahead of rows with no gap.
            return gap.HasValue ? Math.Abs(gap.Value) : -1;
        }

        /// <summary>
        /// The empty string makes CellFor write a blank text cell even in a numeric column, which
        /// keeps the later columns in place.
        /// </summary>
        private static string Figure(double? value)
        {
            return value.HasValue ? Text(value.Value) : string.Empty;
        }

        /// <summary>
        /// Values must stay in the order of SheetHeadings then OvertimeHeadings, and of Kinds.
        /// Holiday pay and enhancement are not rounded here, so Text cuts them to at most four
        /// places.
        /// </summary>
        private static string[] LineFor(Row row, Computed figures)
        {
            return new[]
            {
                row.EmployeeId,
                row.Name,
                Text(row.PaidEveryWeeks),
                row.WeekEnding.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                row.Contract == HolidayRate.Contract.ZeroHours ? "Zero hours" : "Fixed hours",
                Text(row.BasicRate),
                Text(row.ContractedHours),
                Text(row.OvertimeMultiplier),
                Text(row.HoursWorked),
                Text(row.OvertimeHours),
                Text(row.SickHours),
                Text(row.HolidayHours),
                // Week pay to the penny, the rate to four places.
                Text(Math.Round(figures.WeekPay, 2, MidpointRounding.AwayFromZero)),
                Text(Math.Round(figures.Rate, 4, MidpointRounding.AwayFromZero)),
                Text(figures.HolidayPay),
                Text(figures.Enhancement),
                Text(row.OvertimeBasicHours),
                Text(row.Overtime1Hours),
                Text(row.Overtime1Multiplier),
                Text(row.Overtime2Hours),
                Text(row.Overtime2Multiplier),
                Text(row.Overtime3Hours),
            };
        }

        /// <summary>
        /// Writes the file and hands it to whatever opens .xlsx files. If
        /// the file cannot be opened the path is returned anyway, so the
        /// caller can say where it is stored.
        /// </summary>
        public static string WriteAndOpen(
            IEnumerable<Row> rows, string fileName, double sickPaidFraction = 0)
        {
            // The name stamps the time so opening the extract again in a
            // moment does not try to write over a file Excel still has open,
            // which Windows refuses.
            string savedTo = "datahub_temp\\";
            // This reads the per-user TEMP variable, or the temporary folder where it is unset.
            string tempPath = (Environment.GetEnvironmentVariable("TEMP",
                EnvironmentVariableTarget.User) ?? Path.GetTempPath().TrimEnd('/', '\\')) + "\\" + savedTo;
            // Write creates the datahub_temp folder if it is missing.
            string filePath = Path.Combine(
                tempPath, StampedFileName(fileName, DateTime.Now));

            // Errors from writing, such as a locked file, reach the caller unchanged; only the
            // attempt to open is guarded.
            string written = Write(rows, filePath, sickPaidFraction);
            try
            {
                // Starting a process from a file path asks the shell to open the file with its
                // associated program. Any exception is swallowed, so the caller gets the path
                // either way.
                System.Diagnostics.Process.Start(written);
            }
            catch
            {
                // No handler for .xlsx registered — still a file on disk.
            }

            return written;
        }

        /// <summary>
        /// The local name the extract is given when somebody opens it, with
        /// the time stamped before the extension; with no name given, a
        /// default name carrying the date and time.
        /// </summary>
        public static string StampedFileName(string fileName, DateTime when)
        {
            // An empty or whitespace name gets the default name with date and time. "report.xlsx"
            // at 14:07:09 becomes "report_140709.xlsx". The stamp carries only the time of day to
            // the second.
            if (string.IsNullOrWhiteSpace(fileName))
                return "HolidayPayGrid_Extract_" + when.ToString("dd-MM-yyyy_HHmmss", CultureInfo.InvariantCulture) + ".xlsx";

            // A name without an extension gets the stamp at its end and no extension added. Any
            // folder part of the name is dropped, because only the bare file name is kept.
            string extension = Path.GetExtension(fileName);
            return Path.GetFileNameWithoutExtension(fileName) + "_" +
                   when.ToString("HHmmss", CultureInfo.InvariantCulture) + extension;
        }

        /// <summary>
        /// Copies the row's weekly figures into the form HolidayRate works on. The overtime
        /// breakdown columns are not part of it. HolidayPay starts at zero and Worked fills it in
        /// once the rate is known.
        /// </summary>
        private static HolidayRate.Week WeekOf(Row row)
        {
            return new HolidayRate.Week
            {
                WeekEnding = row.WeekEnding,
                BasicRate = row.BasicRate,
                ContractedHours = row.ContractedHours,
                OvertimeMultiplier = row.OvertimeMultiplier,
                HoursWorked = row.HoursWorked,
                OvertimeHours = row.OvertimeHours,
                SickHours = row.SickHours,
                HolidayHours = row.HolidayHours,
                HolidayPay = 0,
            };
        }

        /// <summary>
        /// Up to four decimals, no trailing zeros, no thousands separator and a dot for the decimal
        /// point, so CellFor can parse it back. 1.5 gives "1.5", 12.34567 gives "12.3457" and 10.0
        /// gives "10".
        /// </summary>
        private static string Text(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        private static string Text(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns a 1-based column count into Excel letters in bijective base 26. For 28, (27 % 26)
        /// gives 'B' and leaves 27 / 26 = 1, then (0 % 26) gives 'A', so the result is "AB". Zero
        /// or less gives an empty string.
        /// </summary>
        private static string ColumnName(int columns)
        {
            string name = string.Empty;
            while (columns > 0)
            {
                name = (char)('A' + (columns - 1) % 26) + name;
                columns = (columns - 1) / 26;
            }
            return name;
        }

        /// <summary>
        /// Words, and any kind not listed, fall through to the plain text format.
        /// </summary>
        private static uint StyleFor(Kind kind)
        {
            switch (kind)
            {
                case Kind.PaidEvery: return StylePaidEvery;
                case Kind.Date: return StyleDate;
                case Kind.Hours: return StyleHours;
                case Kind.Money: return StyleMoney;
                case Kind.Multiplier: return StyleMultiplier;
                case Kind.Whole: return StyleWhole;
                case Kind.Percent: return StylePercent;
                default: return StyleWords;
            }
        }

        /// <summary>
        /// The title row is given a fixed height of 18 for its 14-point font. The note row keeps
        /// the default height.
        /// </summary>
        private static void AppendPreamble(
            SheetData sheetData, ref uint rowIndex, string title, string note)
        {
            sheetData.Append(new OpenXmlElement[] { OneCell(rowIndex++, title, StyleTitle, 18) });
            sheetData.Append(new OpenXmlElement[] { OneCell(rowIndex++, note, StyleNote, null) });
            rowIndex++; // the blank line before the heading row
        }

        /// <summary>
        /// Written out in full because the nested Row class hides the spreadsheet Row inside this
        /// class. The cell has no reference, so it lands in column A as the row's first cell.
        /// </summary>
        private static DocumentFormat.OpenXml.Spreadsheet.Row OneCell(uint rowIndex, string text, uint style, double? height)
        {
            var row = new DocumentFormat.OpenXml.Spreadsheet.Row { RowIndex = rowIndex };
            if (height.HasValue)
            {
                row.Height = height.Value;
                row.CustomHeight = true;
            }
            row.Append(new Cell
            {
                StyleIndex = style,
                DataType = CellValues.String,
                CellValue = new CellValue(text),
            });
            return row;
        }

        private static void AppendHeadings(SheetData sheetData, ref uint rowIndex, string[] headings)
        {
            // The fixed height of 30 leaves room for the heading style's wrapped text to run onto
            // two lines. A null heading becomes an empty cell so the columns stay aligned.
            var row = new DocumentFormat.OpenXml.Spreadsheet.Row { RowIndex = rowIndex++, Height = 30, CustomHeight = true };
            foreach (string heading in headings)
            {
                row.Append(new Cell
                {
                    StyleIndex = StyleHeading,
                    DataType = CellValues.String,
                    CellValue = new CellValue(heading ?? string.Empty),
                });
            }
            sheetData.Append(new OpenXmlElement[] { row });
        }

        private static void Append(
            SheetData sheetData, ref uint rowIndex, string[] values, Kind[] kinds)
        {
            // Cells carry no references and take their column from their order in the row, which
            // is why every value must produce exactly one cell.
            var row = new DocumentFormat.OpenXml.Spreadsheet.Row { RowIndex = rowIndex++ };
            for (int column = 0; column < values.Length; column++)
            {
                // Values past the end of kinds are written as plain text.
                Kind kind = column < kinds.Length ? kinds[column] : Kind.Words;
                row.Append(CellFor(kind, values[column]));
            }
            sheetData.Append(new OpenXmlElement[] { row });
        }

        private static Cell CellFor(Kind kind, string value)
        {
            // Words columns and empty values skip parsing. The employee id column is Words, so
            // leading zeros survive.
            if (kind != Kind.Words && !string.IsNullOrEmpty(value))
            {
                if (kind == Kind.Date)
                {
                    DateTime date;
                    // Only exact dd/MM/yyyy is accepted, matching how the line builders format
                    // week ending. The cell then holds Excel's serial date number.
                    if (DateTime.TryParseExact(value, "dd/MM/yyyy",
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        return Numeric(date.ToOADate(), StyleFor(kind));
                }
                else
                {
                    double number;
                    // NumberStyles.Any with the invariant culture also accepts thousands
                    // separators and a leading sign, so "1,234.5" is read as 1234.5.
                    if (double.TryParse(value, NumberStyles.Any,
                            CultureInfo.InvariantCulture, out number))
                        return Numeric(number, StyleFor(kind));
                }
            }

            // a value that will not read as its kind still goes in
            // rather than vanishing, which changes the columns after it
            return new Cell
            {
                StyleIndex = StyleWords,
                DataType = CellValues.String,
                CellValue = new CellValue(value ?? string.Empty),
            };
        }

        /// <summary>
        /// No DataType means the cell is read as a number. The "R" format writes the double so it
        /// reads back as the same value.
        /// </summary>
        private static Cell Numeric(double value, uint style)
        {
            return new Cell
            {
                StyleIndex = style,
                CellValue = new CellValue(value.ToString("R", CultureInfo.InvariantCulture)),
            };
        }

        // The title, note and headings stay on screen however far down the
        // file goes, and Emp ID and Name stay in sight however far across.
        private static SheetViews FrozenHeader()
        {
            // HorizontalSplit freezes two columns (A and B) and VerticalSplit freezes four rows.
            // C5, the first cell past both, is where the scrolling pane begins.
            return new SheetViews(
                new SheetView(new Pane
                {
                    HorizontalSplit = 2,
                    VerticalSplit = HeadingRow,
                    TopLeftCell = "C" + (HeadingRow + 1),
                    ActivePane = PaneValues.BottomRight,
                    State = PaneStateValues.Frozen,
                }) { WorkbookViewId = 0, ZoomScaleNormal = 100 });
        }

        /// <summary>
        /// Widths are applied by position, so width i sets column i+1. Widths are in Excel's
        /// character units.
        /// </summary>
        private static Columns ColumnWidths(double[] widths)
        {
            var columns = new Columns();
            for (int i = 0; i < widths.Length; i++)
            {
                columns.Append(new Column
                {
                    Min = (uint)(i + 1),
                    Max = (uint)(i + 1),
                    Width = widths[i],
                    CustomWidth = true,
                });
            }
            return columns;
        }

        // The employee id goes in as text, which keeps a leading zero but
        // makes Excel warn on open ("number stored as text"). Told about,
        // that warning goes.
        private static IgnoredErrors EmployeeIdIsMeantToBeText()
        {
            // "A:A" covers the whole first column. Every tab puts Emp ID there, so the same range
            // serves all three.
            return new IgnoredErrors(new OpenXmlElement[]
            {
                new IgnoredError { NumberStoredAsText = true, SequenceOfReferences = new ListValue<StringValue> { InnerText = "A:A" } },
            });
        }

        /// <summary>
        /// Twenty-two widths, one per extract column in heading order.
        /// </summary>
        private static readonly double[] ExtractWidths = { 8, 28, 10, 11, 11, 9, 9, 6, 8, 8, 7, 8, 10, 10, 10, 12, 9, 8, 6, 8, 6, 8 };

        /// <summary>
        /// Twenty-two kinds in extract column order. The Paid every column is numeric so its format
        /// can show it as a word.
        /// </summary>
        private static readonly Kind[] Kinds =
        {
            Kind.Words, Kind.Words, Kind.PaidEvery, Kind.Date, Kind.Words, Kind.Money,
            Kind.Hours, Kind.Multiplier, Kind.Hours, Kind.Hours, Kind.Hours, Kind.Hours,
            Kind.Money, Kind.Money, Kind.Money, Kind.Money,
            Kind.Hours, Kind.Hours, Kind.Multiplier, Kind.Hours, Kind.Multiplier,
            Kind.Hours,
        };

        /// <summary>Twelve cell formats, 0-11, in the order of the Style
        /// constants above.</summary>
        private static Stylesheet BuildStylesheet()
        {
            // Custom format ids start at 164 because lower ids are built in. Money shows negatives
            // with "-£" and zero as "-". Paid-every shows 4 as "4-weekly", 2 as "2-weekly" and
            // anything else as "Weekly". The percent format adds a literal "%" without multiplying
            // by 100, so 3.25 shows as "+3.25%".
            var formats = new NumberingFormats(
                new NumberingFormat { NumberFormatId = 164, FormatCode = "\\£#,##0.00;\"-£\"#,##0.00;\\-" },
                new NumberingFormat { NumberFormatId = 165, FormatCode = "0.00;\\-0.00;\\-" },
                new NumberingFormat { NumberFormatId = 167, FormatCode = "[=4]\"4-weekly\";[=2]\"2-weekly\";\"Weekly\"" },
                new NumberingFormat { NumberFormatId = 168, FormatCode = "0.0" },
                new NumberingFormat { NumberFormatId = 169, FormatCode = "+0.00\"%\";-0.00\"%\";\\-" })
            { Count = 5 };

            // Font 0 is the workbook default, 1 the body text, 2 the bold white heading, 3 the
            // navy title and 4 the grey italic note; CellFormats refers to them by these
            // positions.
            var fonts = new Fonts(
                new Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" }),
                new Font(new FontSize { Val = 9 }, new FontName { Val = "Arial" }),
                new Font(new Bold(), new FontSize { Val = 9 }, new Color { Rgb = "FFFFFFFF" }, new FontName { Val = "Arial" }),
                new Font(new Bold(), new FontSize { Val = 14 }, new Color { Rgb = "FF1F3864" }, new FontName { Val = "Arial" }),
                new Font(new Italic(), new FontSize { Val = 9 }, new Color { Rgb = "FF555555" }, new FontName { Val = "Arial" }))
            { Count = 5 };

            // In a solid pattern fill the foreground colour is the colour shown, so heading cells
            // are navy.
            var fills = new Fills(
                // first two are reserved by the format
                new Fill(new PatternFill { PatternType = PatternValues.None }),
                new Fill(new PatternFill { PatternType = PatternValues.Gray125 }),
                new Fill(new PatternFill(new ForegroundColor { Rgb = "FF1F3864" }, new BackgroundColor { Rgb = "FF333333" }) { PatternType = PatternValues.Solid }))
            { Count = 3 };

            // Border 1, thin grey on all four sides, is used only by the heading format.
            var borders = new Borders(
                // first one is reserved by the format
                new Border(),
                new Border(
                    new LeftBorder(new Color { Rgb = "FFA6A6A6" }) { Style = BorderStyleValues.Thin },
                    new RightBorder(new Color { Rgb = "FFA6A6A6" }) { Style = BorderStyleValues.Thin },
                    new TopBorder(new Color { Rgb = "FFA6A6A6" }) { Style = BorderStyleValues.Thin },
                    new BottomBorder(new Color { Rgb = "FFA6A6A6" }) { Style = BorderStyleValues.Thin }))
            { Count = 2 };

            // The order here fixes the style indexes. Positions 0 to 4 are default, title, note,
            // heading and words, and positions 5 to 11 are the Formatted entries in the order the
            // Style constants expect.
            var cells = new CellFormats(
                new CellFormat(),
                new CellFormat { FontId = 3, ApplyFont = true },
                new CellFormat { FontId = 4, ApplyFont = true },
                new CellFormat(new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true,
                })
                {
                    // White bold text on the navy fill with grey borders, centred and wrapped to
                    // fit the 30-high heading row.
                    FontId = 2, FillId = 2, BorderId = 1, ApplyFont = true, ApplyFill = true,
                    ApplyBorder = true, ApplyAlignment = true,
                },
                new CellFormat { FontId = 1, ApplyFont = true },
                Formatted(167), Formatted(14), Formatted(164), Formatted(165),
                Formatted(168), Formatted(1), Formatted(169))
            { Count = 12 };

            // The children follow the schema's required order: number formats, fonts, fills,
            // borders, cell style formats, cell formats.
            return new Stylesheet(
                formats, fonts, fills, borders,
                new CellStyleFormats(new CellFormat()) { Count = 1 },
                cells);
        }

        /// <summary>
        /// Each numeric format also sets the small Arial font so numbers match the text cells
        /// around them.
        /// </summary>
        private static CellFormat Formatted(uint numberFormatId)
        {
            return new CellFormat
            {
                NumberFormatId = numberFormatId,
                FontId = 1,
                ApplyNumberFormat = true,
                ApplyFont = true,
            };
        }

        /// <summary>
        /// One employee's figures for one week, as the caller supplies them. EmployeeId and Name
        /// start empty rather than null, PaidEveryWeeks starts at 1 and OvertimeMultiplier at 1.5
        /// unless set.
        /// </summary>
        public sealed class Row
        {
            public DateTime WeekEnding;
            public HolidayRate.Contract Contract;
            public double BasicRate;
            public double ContractedHours;
            public double HoursWorked;
            public double OvertimeHours;
            public double SickHours;
            public double HolidayHours;
            public double OvertimeBasicHours;
            public double Overtime1Hours;
            public double Overtime1Multiplier;
            public double Overtime2Hours;
            public double Overtime2Multiplier;
            public double Overtime3Hours;
            public string EmployeeId = string.Empty;
            public string Name = string.Empty;
            public int PaidEveryWeeks = 1;
            public double OvertimeMultiplier = 1.5;
        }

        /// <summary>
        /// One worksheet's content. Headings, Kinds and Widths are parallel arrays indexed by
        /// column, and each entry of Lines is one data row in that column order.
        /// </summary>
        private sealed class Tab
        {
            public string Name;
            public string Title;
            public string Note;
            public string[] Headings;
            public Kind[] Kinds;
            public double[] Widths;
            public List<string[]> Lines;
        }

        /// <summary>
        /// The worked figures for one row. AverageWeeklyEarnings and BeforeFloor can be null, which
        /// Figure turns into blank cells on the old-method and comparison tabs.
        /// </summary>
        private sealed class Computed
        {
            public double Rate;
            public double WeekPay;
            public double HolidayPay;
            public double Enhancement;
            public int PaidWeeks;
            public int WeeksLookedBack;
            public double? AverageWeeklyEarnings;
            public double? BeforeFloor;
            public bool FlooredToBasic;
        }
    }
}

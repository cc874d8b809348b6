// Payroll and time jobs that read the company database, on the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.Xpo;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NORNEREN.Common_Code;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run alongside each other. These tests need that because
    /// each one rewrites the process-wide XpoDefault.ConnectionString. The SqlServerFixture
    /// reaching the constructor is shared across the collection.
    /// </summary>
    [Collection("Database")]
    public class PayrollAndTimeDatabaseTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures whatever connection
        /// string XPO had before the constructor points it at this test's database. Dispose puts it
        /// back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own freshly created
        /// database through this connection string and sees no other test's rows.
        /// </summary>
        private readonly string db;

        // Week 1 of the payroll year starts on Sunday 7 January 2024; the timesheet week used is that week.
        private static readonly DateTime WeekOne = new DateTime(2024, 1, 7);
        /// <summary>
        /// Smith's name as the reports are expected to show it: title, initials and surname, then
        /// only the first of his forenames "John Paul" in brackets.
        /// </summary>
        private const string Smith = "Mr J.Smith (John)";

        /// <summary>
        /// The schema is loaded before XPO is pointed at the new database, so nothing reads through
        /// XPO until the company tables exist.
        /// </summary>
        public PayrollAndTimeDatabaseTests(SqlServerFixture server)
        {
            // The "N" format gives 32 hex digits with no hyphens. Keeping the first ten still
            // leaves a name that clashes between runs only by chance.
            db = server.ConnectionString("Payroll_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            SchemaLoader.Run(db, SchemaLoader.CompanyScript);
            XpoDefault.ConnectionString = db;
        }

        public void Dispose()
        {
            // Restoring the saved value stops later test classes from reading a database that was
            // made for this test.
            XpoDefault.ConnectionString = saved;
        }

        private int Sql(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(db))
            using (SqlCommand command = new SqlCommand(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // A null value is bound as DBNull.Value, because AddWithValue with a plain
                    // null leaves the parameter without a value and the command fails.
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                connection.Open();
                // An INSERT returns no result set, so the first result ExecuteScalar sees is the
                // identity query.
                object id = command.ExecuteScalar();
                return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// day is taken at midnight, so the hours become times of day. For example, Booking(id,
        /// Monday, 7, 16) records 07:00 to 16:00, which is nine hours.
        /// </summary>
        private void Booking(int person, DateTime day, int fromHour, int toHour)
        {
            Sql("INSERT INTO tblSFDCEntries (Entered_By, Booking_Date, Start_Time, End_Time, Machine_No) VALUES (@p0, @p1, @p2, @p3, '1')",
                person, day, day.AddHours(fromHour), day.AddHours(toHour));
        }

        /// <summary>
        /// Hours are doubles so that half hours fit: 8 to 15.5 is 08:00 to 15:30. A toHour above 24
        /// carries the end into the next day, so 22 to 30 ends at 06:00.
        /// </summary>
        private void Event(int person, DateTime day, string type, double fromHour, double toHour)
        {
            Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Start_Time, End_Time, Hol_Abs_Sick_Record) VALUES (@p0, @p1, @p2, @p3, @p4, 1)",
                person, day, type, day.AddHours(fromHour), day.AddHours(toHour));
        }

        // Smith: paid 10.00 /Hour on 37.5 contracted hours, OT1 x2 and OT2 x3, OT1 limit 5 and OT2 limit 4 hours.
        // Week 1: Mon-Fri 07:00-16:00 (45 h worked) and 7.5 h annual holiday on the Saturday. Week 2: 8 h on the Monday.
        // Brown: fortnightly, only unpaid sickness and one event of a type the grid has no column for.
        private int[] TwoPeople()
        {
            // The returned pattern id becomes Smith's Clocking_ID. Its OT1 and OT2 limits of 5 and
            // 4 hours set how his overtime is banded.
            int pattern = Sql("INSERT INTO tblClockingPatterns (CP_Code, Description, OT1_Hours_Limit, OT2_Hours_Limit) VALUES ('DAY', 'Days', 5, 4)");
            int smith = Sql("INSERT INTO tblPersonnel (Title, Initials, Surname, Forenames, Clock_No, Clocking_ID, Current_Clocking_Code, Starting_Date_P) VALUES ('Mr', 'J.', 'Smith', 'John Paul', 7, @p0, 'DAY', @p1)",
                pattern, new DateTime(2020, 1, 6));
            // Brown has no clocking pattern and no start date. Her clock number 3 sorts her before
            // Smith (7).
            int brown = Sql("INSERT INTO tblPersonnel (Title, Initials, Surname, Forenames, Clock_No) VALUES ('Ms', 'A.', 'Brown', 'Ann', 3)");
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Per, Amount, Contracted_Hrs, OT_1_Multipier, OT_2_Multipier, Payroll_Frequency) VALUES (@p0, @p1, '/Hour', 10, 37.5, 2, 3, 'Weekly')",
                smith, new DateTime(2023, 1, 1));
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Per, Amount, Contracted_Hrs, Payroll_Frequency) VALUES (@p0, @p1, '/Week', 400, 0, 'Fortnightly')",
                brown, new DateTime(2023, 1, 1));
            // WeekOne is a Sunday, so days 1 to 5 are Monday 8 to Friday 12 January, each booked
            // 07:00 to 16:00.
            for (int day = 1; day <= 5; day++)
            {
                Booking(smith, WeekOne.AddDays(day), 7, 16);
            }
            // AddDays(6) is Saturday 13 January, the last day of week 1. Its 08:00 to 15:30 gives
            // the 7.5 holiday hours.
            Event(smith, WeekOne.AddDays(6), "Holiday - Annual", 8, 15.5);
            // AddDays(8) is Monday 15 January, in week 2, so a query on week 1 alone leaves this
            // 8-hour booking out.
            Booking(smith, WeekOne.AddDays(8), 7, 15);
            Event(brown, WeekOne.AddDays(2), "Sickness - Unpaid", 9, 12);
            // The week grid has no column for lieu holiday, so this record is the one expected in
            // the skipped list.
            Event(brown, WeekOne.AddDays(3), "Holiday - Lieu", 9, 12);
            return new[] { smith, brown };
        }

        /// <summary>
        /// Empty grid cells come back as DBNull. Reading them as 0 lets assertions compare numbers
        /// without checking for nulls first.
        /// </summary>
        private static double Cell(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToDouble(row[column]);
        }

        [Fact]
        public void PayrollWeekSettingsAreSavedAsTheirSunday()
        {
            // A new database holds neither setting, so both reads start as null.
            Assert.Null(PayrollWeeks.WeekOneStart());
            Assert.Null(PayrollWeeks.FortnightStart());
            // Each save is expected to move its date back to the Sunday of its week: Wednesday 10
            // January becomes Sunday 7 January, and Friday 19 January becomes Sunday 14 January.
            PayrollWeeks.SaveWeekOneStart(WeekOne.AddDays(3));
            PayrollWeeks.SaveFortnightStart(WeekOne.AddDays(12));
            // This second week-one save, Friday 12 January, replaces the first and also lands on
            // Sunday 7 January.
            PayrollWeeks.SaveWeekOneStart(WeekOne.AddDays(5));
            Assert.Equal(WeekOne, PayrollWeeks.WeekOneStart());
            Assert.Equal(WeekOne.AddDays(7), PayrollWeeks.FortnightStart());
        }

        [Fact]
        public void TimesheetWeekBandsAndPricesEachPersonsHours()
        {
            int[] people = TwoPeople();
            // Two period records are added: week 1 is marked approved and declined, and week 2 is
            // locked. The week grid shows week 1's flags only, so Smith reads Approved and
            // Declined as true and Locked as false.
            Sql("INSERT INTO tblAuthorisedLockedClockingSFDCPeriods (Personnel_ID, Start_Date, End_Date, Approved, Declined) VALUES (@p0, @p1, @p2, 1, 1)",
                people[0], WeekOne, WeekOne.AddDays(7));
            Sql("INSERT INTO tblAuthorisedLockedClockingSFDCPeriods (Personnel_ID, Start_Date, End_Date, Locked) VALUES (@p0, @p1, @p2, 1)",
                people[0], WeekOne.AddDays(7), WeekOne.AddDays(14));

            // The range runs from Sunday 7 January to Sunday 14 January, the start of the next
            // week. With null options both people come back, whereas the weekly filter below
            // leaves only Smith.
            TimesheetAnalysisWeek.Result week = TimesheetAnalysisWeek.Build(WeekOne, WeekOne.AddDays(7), null);

            // Sorted by clock number: Brown (3) before Smith (7).
            Assert.Equal(new[] { people[1], people[0] }, week.Rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Entered_By"])));
            // Rows[1] is Smith because of the clock-number order checked just above.
            DataRow smith = week.Rows.Rows[1];
            Assert.Equal(Smith, smith["Name"]);
            Assert.Equal(9, Cell(smith, "Mon"));
            // The Saturday holiday is expected to add nothing to the Sat column. Its 7.5 hours
            // reach Total instead.
            Assert.Equal(0, Cell(smith, "Sat"));
            // Total is paid hours: 45 worked + 7.5 holiday. Over the 37.5 contract the holiday comes off Basic,
            // and the 15 hours over contract fill OT1 (5), OT2 (4) and OT3 (the other 6).
            Assert.Equal(52.5, Cell(smith, "Total"));
            Assert.Equal(45, Cell(smith, "Total_Working_Hours"));
            Assert.Equal(new[] { 30.0, 0, 5, 4, 6 }, new[] { "Basic", "OT_Basic", "OT1", "OT2", "OT3" }.Select(c => Cell(smith, c)));
            // 52.5 paid hours less the 37.5 contracted hours gives 15.
            Assert.Equal(15, Cell(smith, "Under_Over_Hours"));
            // Basic_Rate is the 10.00 from Smith's '/Hour' pay history.
            Assert.Equal(10, Cell(smith, "Basic_Rate"));
            // 30 x 10 + 5 x 10 x 2 + 4 x 10 x 3 + 7.5 holiday x 10; OT3 has no multiplier and is not priced.
            Assert.Equal(30 * 10 + 5 * 20 + 4 * 30 + 75, Cell(smith, "GP"));
            // The holiday's value is 7.5 hours at 10.00. It is shown on its own and is also
            // included in GP.
            Assert.Equal(75, Cell(smith, "F_Hol_Value"));
            Assert.Equal(new DateTime(2020, 1, 6), smith["Start_Date"]);
            Assert.True((bool)smith["Approved"]);
            Assert.True((bool)smith["Declined"]);
            Assert.False((bool)smith["Locked"]);

            // Brown is paid /Week, so has no hourly rate and no gross pay; unpaid sickness is not in Total.
            DataRow brown = week.Rows.Rows[0];
            // Brown's 09:00 to 12:00 unpaid sickness lands in the column named after its event
            // type.
            Assert.Equal(3, Cell(brown, "Sickness - Unpaid"));
            Assert.Equal(0, Cell(brown, "Total"));
            // GP is DBNull rather than 0 because Brown has no hourly rate. It is checked on the
            // raw row, because Cell would turn the null into 0.
            Assert.Equal(DBNull.Value, brown["GP"]);
            // The lieu event is reported once, with its type quoted in the message.
            Assert.Contains(week.SkippedDateKeeperRecords, s => s.Contains("'Holiday - Lieu'"));
            Assert.Single(week.SkippedDateKeeperRecords);

            // Upper-case "WEEKLY" still matches Smith's 'Weekly' history, while Brown, paid
            // 'Fortnightly', drops out.
            DataTable weekly = TimesheetAnalysisWeek.Build(WeekOne, WeekOne.AddDays(7), new TimesheetAnalysisWeek.Options { PayFrequency = "WEEKLY" }).Rows;
            Assert.Equal(people[0], Convert.ToInt32(Assert.Single(weekly.Rows.Cast<DataRow>())["Entered_By"]));

            // Calculate is given Smith's id and week with 52.5 total and 45 worked hours. It finds
            // his 37.5 contract and pattern limits itself and returns the same bands as the grid.
            TimesheetWeekCalculator.WeekBreakdown band = TimesheetWeekCalculator.Calculate(people[0], WeekOne, 52.5, 45);
            Assert.Equal(new[] { 37.5, 30, 5, 4, 6 }, new[] { band.ContractedHours, band.Basic, band.OT1, band.OT2, band.OT3 });
        }

        [Fact]
        public void TeamLeaderModeKeepsTheLeadersWholeChainWhenAsked()
        {
            // The chain runs leader, then middle (who reports to leader), then worker (who reports
            // to middle). Other reports to nobody. The leader has no bookings.
            int leader = Sql("INSERT INTO tblPersonnel (Surname, Clock_No) VALUES ('Lead', 1)");
            int middle = Sql("INSERT INTO tblPersonnel (Surname, Clock_No, Team_Leader_ID) VALUES ('Middle', 2, @p0)", leader);
            int worker = Sql("INSERT INTO tblPersonnel (Surname, Clock_No, Team_Leader_ID) VALUES ('Worker', 3, @p0)", middle);
            int other = Sql("INSERT INTO tblPersonnel (Surname, Clock_No) VALUES ('Other', 4)");
            // The three people below the leader and the outsider each get a four-hour Monday
            // booking.
            foreach (int person in new[] { middle, worker, other })
            {
                Booking(person, WeekOne.AddDays(1), 8, 12);
            }
            // shown runs the week grid in team-leader mode for the leader, with or without
            // sub-personnel, and returns the ids in grid order.
            Func<bool, IEnumerable<int>> shown = sub => TimesheetAnalysisWeek.Build(WeekOne, WeekOne.AddDays(7),
                    new TimesheetAnalysisWeek.Options { TeamLeaderMode = true, TeamLeaderId = leader, ShowSubPersonnel = sub })
                .Rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Entered_By"]));
            // Without sub-personnel only the leader's direct report is listed. With it, the worker
            // two levels down joins, after middle by clock number.
            Assert.Equal(new[] { middle }, shown(false));
            Assert.Equal(new[] { middle, worker }, shown(true));
        }

        [Fact]
        public void FortnightIsPrintedWithBothWeeksAddedUp()
        {
            int[] people = TwoPeople();
            string reason;
            // With no Payroll Week 1 setting the fortnight cannot be placed, so Build returns null
            // and gives the reason.
            Assert.Null(TimesheetFortnight.Build(WeekOne, null, out reason));
            Assert.Contains("Payroll Week 1 Starts", reason);
            PayrollWeeks.SaveWeekOneStart(WeekOne);
            // Week one alone is not enough; the fortnight's own start is needed too.
            Assert.Null(TimesheetFortnight.Build(WeekOne, null, out reason));
            Assert.Contains("fortnightly pay cycle", reason);
            PayrollWeeks.SaveFortnightStart(WeekOne);

            // Wednesday 17 January lies in week 2. With the cycle starting at week 1, the
            // fortnight is weeks 1 and 2, from Sunday 7 to Saturday 20 January inclusive.
            TimesheetFortnight.Result fortnight = TimesheetFortnight.Build(WeekOne.AddDays(10), null, out reason);
            Assert.Equal(new[] { 1, 2 }, new[] { fortnight.FirstWeekNo, fortnight.SecondWeekNo });
            Assert.Equal(WeekOne, fortnight.StartDate);
            Assert.Equal(WeekOne.AddDays(13), fortnight.EndDate);

            // Export returns the path it wrote the workbook to. The finally block deletes the file
            // whatever the assertions do.
            string path = TimesheetFortnightXlsxExporter.Export(fortnight);
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                {
                    // Each row becomes the text of its cells, with an empty string for a cell that
                    // has no value, so rows can be matched on their first cell.
                    List<string[]> rows = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                        .Select(r => r.Elements<Cell>().Select(c => c.CellValue == null ? "" : c.CellValue.Text).ToArray()).ToList();
                    string[] headings = rows.First(r => r.Length > 0 && r[0] == "Personnel Name");
                    string[] smith = rows.Single(r => r.Length > 0 && r[0] == Smith);
                    // value finds a column by its heading text and parses the cell with the
                    // invariant culture, so the result does not depend on the machine's decimal
                    // separator.
                    Func<string[], string, double> value = (row, heading) => double.Parse(row[Array.IndexOf(headings, heading)], CultureInfo.InvariantCulture);
                    // 9 hours on Monday of week 1 plus 8 on Monday of week 2 gives 17.
                    Assert.Equal(17, value(smith, "Mon"));
                    Assert.Equal(52.5 + 8, value(smith, "Total (Hrs)"));
                    // Week 2's 8 hours are under the 37.5 contract, so all of them are basic: 30 +
                    // 8 = 38.
                    Assert.Equal(30 + 8, value(smith, "Basic (Hrs)"));
                    Assert.Equal(7.5, value(smith, "Hol-A (Hrs)"));
                    string[] totals = rows.Single(r => r.Length > 0 && r[0] == "Totals");
                    // The Totals row sums everyone, and the 3 unpaid sick hours are Brown's alone.
                    Assert.Equal(3, value(totals, "Sick-U (Hrs)"));
                    // Brown's Total is 0, so the column total equals Smith's 60.5.
                    Assert.Equal(52.5 + 8, value(totals, "Total (Hrs)"));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TimesheetWorkbookHasASheetPerPersonWithPatternClockingsAndBookings()
        {
            int[] people = TwoPeople();
            DateTime monday = WeekOne.AddDays(1);
            // This is a completed gate clocking on Monday 8 January, with raw times 07:54 and
            // 16:36 and rounded times 08:00 and 16:30. The sheet is expected to show the rounded
            // pair.
            Sql("INSERT INTO tblClockings (Personnel_ID, Clocking_ID, Clocked_In_Time, Clocked_Out_Time, Rounded_In_Time, Rounded_Out_Time, Clocking_Complete, Location) VALUES (@p0, 55, @p1, @p2, @p3, @p4, 1, 'Gate')",
                people[0], monday.AddHours(7.9), monday.AddHours(16.6), monday.AddHours(8), monday.AddHours(16.5));
            // A second clocking, marked as a visitor, has only rounded times and no clocking id.
            Sql("INSERT INTO tblClockings (Personnel_ID, Rounded_In_Time, Rounded_Out_Time, Visitor) VALUES (@p0, @p1, @p2, 1)",
                people[0], monday.AddHours(8), monday.AddHours(9));
            // The end date is exclusive, so the name shows the last day included.
            string path = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? Path.GetTempPath().TrimEnd('/')) + @"\datahub_temp\TimesheetAnalysis_07-01-2024_to_13-01-2024.xlsx";
            // Its SQL writes dates as yyyyMMdd, which the server reads the same whatever the culture; the sheet writes them day first.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture saved above is restored in the finally block even when an assertion
            // fails, so later tests keep the machine's culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                try
                {
                    // Smith is passed first, and the sheets come out in that order.
                    TimesheetXlsxExporter.Export(new List<int> { people[0], people[1] }, WeekOne, WeekOne.AddDays(7));
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Nothing here opens .xlsx files; the workbook is written before it is opened.
                }
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                {
                    WorkbookPart book = document.WorkbookPart;
                    List<Sheet> sheets = book.Workbook.Descendants<Sheet>().ToList();
                    Assert.Equal(new[] { Smith, "Ms A.Brown (Ann)" }, sheets.Select(s => s.Name.Value));
                    List<string[]> rows = ((WorksheetPart)book.GetPartById(sheets[0].Id)).Worksheet.Descendants<Row>()
                        .Select(r => r.Elements<Cell>().Select(c => c.CellValue.Text).ToArray()).ToList();
                    // Row 1, after its label cell, holds the clocking pattern's code and
                    // description.
                    Assert.Equal(new[] { "DAY", "Days" }, rows[1].Skip(1));
                    // The clocking row is found by its clocking id, 55, in the first cell.
                    string[] clocking = Assert.Single(rows, r => r[0] == "55");
                    // From the fourth cell on: rounded in, rounded out, 8.50 hours (08:00 to
                    // 16:30), complete, and location.
                    Assert.Equal(new[] { "08/01/2024 08:00", "08/01/2024 16:30", "8.50", "True", "Gate" }, clocking.Skip(3));
                    // The booking rows are the ones after the "Entry ID" heading.
                    List<string[]> bookings = rows.SkipWhile(r => r[0] != "Entry ID").Skip(1).ToList();
                    // Only the five week-1 bookings fall before the exclusive end, so Monday 15
                    // January's booking is left out.
                    Assert.Equal(5, bookings.Count);
                    Assert.All(bookings, b => Assert.Equal("9.00", b[4]));
                    // The second cell is the booking date, written day first under en-GB.
                    Assert.Equal("08/01/2024", bookings[0][1]);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        [Fact]
        public void HolidayPayExtractTakesOneRowPerPersonPerWeek()
        {
            int[] people = TwoPeople();
            List<HolidayPayExtractBuilder.SkippedWeek> skipped;
            // Weekly frequency keeps Smith only. The range covers two weeks, giving one row each
            // for the weeks ending Saturday 13 and Saturday 20 January.
            List<HolidayPayExtractExporter.Row> rows = HolidayPayExtractBuilder.Build(WeekOne, WeekOne.AddDays(14),
                new TimesheetAnalysisWeek.Options { PayFrequency = "Weekly" }, out skipped);

            Assert.Empty(skipped);
            Assert.Equal(new[] { WeekOne.AddDays(6), WeekOne.AddDays(13) }, rows.Select(r => r.WeekEnding));
            HolidayPayExtractExporter.Row first = rows[0];
            // EmployeeId is the personnel id as text.
            Assert.Equal(people[0].ToString(), first.EmployeeId);
            Assert.Equal(HolidayRate.Contract.FixedHours, first.Contract);
            // HoursWorked is the Basic band (30), not the 45 hours booked. The 15 hours over
            // contract are in OvertimeHours.
            Assert.Equal(30, first.HoursWorked);
            Assert.Equal(5 + 4 + 6, first.OvertimeHours);
            Assert.Equal(7.5, first.HolidayHours);
            // The overtime multiplier weighted by hours: OT1 at 2, OT2 at 3, OT3 at 1.
            Assert.Equal((5 * 2 + 4 * 3 + 6 * 1) / 15.0, first.OvertimeMultiplier, 10);

            // The first week has no history, so its holiday is paid at basic (7.5 x 10). The second week's rate is the
            // first week's pay over its 37.5 contracted hours (a fixed-hours contract).
            List<string[]> cells = HolidayPayExtractExporter.Cells(rows);
            // Column 13 holds the holiday rate.
            Assert.Equal("10", cells[0][13]);
            // 300 basic + 15 overtime hours at 10 x 1.8667 (280) + 75 holiday = 655, and 655 /
            // 37.5 = 17.4667 after rounding to four places.
            double firstWeekPay = 30 * 10 + 15 * 10 * (28 / 15.0) + 7.5 * 10;
            Assert.Equal(Math.Round(firstWeekPay / 37.5, 4).ToString(CultureInfo.InvariantCulture), cells[1][13]);
        }

        [Fact]
        public void StatutoryAverageCountsOnlyWeeksWithHoursAndWeeksOverContract()
        {
            int[] people = TwoPeople();
            Dictionary<int, TimesheetAverage.Reference> references = TimesheetAverage.Statutory(WeekOne.AddDays(17), WeekOne);
            TimesheetAverage.Reference smith = references[people[0]];
            // Week 1 has 52.5 paid hours and week 2 has 8, so the average over the two weeks with
            // hours is 30.25.
            Assert.Equal((52.5 + 8) / 2, smith.Average);
            Assert.Equal(2, smith.PaidWeeks);
            Assert.Equal(TimesheetAverage.ReachBackWeeks, smith.WeeksLookedBack);
            // Only week 1's 52.5 hours are above the 37.5 contract.
            Assert.Equal(1, smith.WeeksOverContract);
            // Brown's week totals are 0 because her sickness is unpaid, so she has no entry at
            // all.
            Assert.False(references.ContainsKey(people[1]));

            TimesheetAverage.Result over = TimesheetAverage.Over(WeekOne, WeekOne.AddDays(21));
            // The range covers three weeks, 7 to 27 January, with the end date exclusive.
            Assert.Equal(3, over.Weeks);
            // The figure is still 30.25 because the average divides by the two weeks with hours,
            // not the three in range. Brown's comes out as 0 rather than missing.
            Assert.Equal((52.5 + 8) / 2, over.For(people[0]));
            Assert.Equal(0, over.For(people[1]));
        }

        [Fact]
        public void EnhancementRateIsAverageHourlyPayOverTheWindowLessBasic()
        {
            int[] people = TwoPeople();
            DateTime start;
            DateTime end;
            HolidayPayEnhancementRate.Window(WeekOne.AddDays(14), out start, out end);
            // The window starts 364 days, which is 52 weeks, before the given date.
            Assert.Equal(WeekOne.AddDays(14 - 364), start);

            HolidayPayEnhancementRate.Result result = HolidayPayEnhancementRate.Over(start, end);
            // Week 1 pays 595.00 for 46.5 priced hours (OT3 is neither paid nor counted), week 2 pays 80.00 for 8.
            HolidayPayEnhancementRate.Totals smith = result.ByPersonnelId[people[0]];
            Assert.Equal(595 + 80, smith.GrossPay, 6);
            Assert.Equal(46.5 + 8, smith.PaidHours, 6);
            Assert.Equal(2, smith.PaidWeeks);
            // 675 / 54.5 = 12.385. Less the 10.00 basic that gives 2.385, which rounds away from
            // zero to 2.39.
            Assert.Equal(Math.Round(675 / 54.5 - 10, 2, MidpointRounding.AwayFromZero), result.For(people[0], 10));
            // At a 20.00 basic the average is below basic, so the enhancement is 0 rather than
            // negative.
            Assert.Equal(0, result.For(people[0], 20));
            // Brown, paid '/Week', has no hourly figures, so she gets null rather than 0.
            Assert.Null(result.For(people[1], 10));
        }

        [Fact]
        public void EnhancementRatePricesAndCountsShutdownHoliday()
        {
            int[] people = TwoPeople();
            // AddDays(9) is Tuesday 16 January, in week 2, with shutdown holiday from 08:00 to
            // 15:30.
            Event(people[0], WeekOne.AddDays(9), "Holiday - Shutdown", 8, 15.5);
            DateTime start;
            DateTime end;
            HolidayPayEnhancementRate.Window(WeekOne.AddDays(14), out start, out end);
            // Week 2 now pays 8 h worked and 7.5 h shutdown holiday, both at 10.00.
            HolidayPayEnhancementRate.Totals smith = HolidayPayEnhancementRate.Over(start, end).ByPersonnelId[people[0]];
            // The shutdown hours add 75 to pay and 7.5 to paid hours.
            Assert.Equal(595 + 80 + 75, smith.GrossPay, 6);
            Assert.Equal(46.5 + 8 + 7.5, smith.PaidHours, 6);
        }

        [Fact]
        public void TimesheetWeekCountsAnEventPastMidnightToItsEnd()
        {
            int[] people = TwoPeople();
            // The event runs from Friday 12 January at 22:00 to 06:00 on the Saturday, all within
            // week 1.
            Event(people[1], WeekOne.AddDays(4), "Sickness - Paid", 22, 30);
            DataRow brown = TimesheetAnalysisWeek.Build(WeekOne, WeekOne.AddDays(7), null).Rows.Rows[0];
            // All 8 hours count, not only the 2 before midnight.
            Assert.Equal(8, Cell(brown, "Sickness - Paid"));
            // Paid sickness goes into Total, unlike the unpaid kind, so Brown's Total rises from 0
            // to 8.
            Assert.Equal(8, Cell(brown, "Total"));
        }
    }
}

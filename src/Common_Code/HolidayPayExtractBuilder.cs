using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Builds the holiday-pay extract from the weekly Timesheet_Analysis_Week rows, one week at a time, with one row
    /// per person per week.
    /// </summary>
    public static class HolidayPayExtractBuilder {
        /// <summary>Builds the extract.</summary>
        public static List<HolidayPayExtractExporter.Row> Build(
            DateTime start, DateTime endExclusive, TimesheetAnalysisWeek.Options options) {

            List<SkippedWeek> skipped;
            // The skipped weeks are thrown away here, so a caller of this overload cannot tell a
            // failed week from a week with no rows.
            return Build(start, endExclusive, options, out skipped);
        }

        /// <summary>
        /// Builds the extract, and also says which weeks could not be built and why - so that an absent week is known
        /// to be absent rather than assumed complete.
        /// </summary>
        public static List<HolidayPayExtractExporter.Row> Build(DateTime start,
                                                                DateTime endExclusive,
                                                                TimesheetAnalysisWeek.Options options,
                                                                out List<SkippedWeek> skipped) {
            List<HolidayPayExtractExporter.Row> rows = new List<HolidayPayExtractExporter.Row>();
            skipped = new List<SkippedWeek>();

            // A null options falls back to the defaults, so a week is never built with no options
            // at all.
            if (options == null) options = new TimesheetAnalysisWeek.Options();

            // Weeks step by seven days from the start date, so the start should fall on the first
            // day of a week. A start on or after the end gives no weeks and an empty list, with
            // nothing skipped.
            for (DateTime weekStart = start.Date; weekStart < endExclusive.Date; weekStart = weekStart.AddDays(7)) {
                // Example: a week starting Monday 6 runs to Monday 13 exclusive and is named by
                // Sunday 12.
                DateTime weekEnd = weekStart.AddDays(7); // exclusive end of the week; the week ends the day before

                TimesheetAnalysisWeek.Result week;
                try {
                    week = TimesheetAnalysisWeek.Build(weekStart, weekEnd, options);
                }
                catch (Exception e) {
                    // One week failing must not take the whole extract with it, and must not pass for an empty week.
                    skipped.Add(new SkippedWeek { WeekEnding = weekEnd.AddDays(-1), Reason = Deepest(e) });
                    continue;
                }

                // A result with rows but no data rows is not skipped. It adds nothing and counts
                // as an empty week.
                if (week == null || week.Rows == null) {
                    // Built, but nothing came back at all - not even a hollow row.
                    skipped.Add(new SkippedWeek {
                        WeekEnding = weekEnd.AddDays(-1),
                        Reason = "The week built but returned nothing at all."
                    });
                    continue;
                }

                foreach (DataRow row in week.Rows.Rows) {
                    HolidayPayExtractExporter.Row mapped = RowFor(row, weekEnd.AddDays(-1));
                    // Rows with no person on them are dropped here, not reported as skipped.
                    if (mapped != null) rows.Add(mapped);
                }
            }

            return rows;
        }

        /// <summary>
        /// Says, for the extract screen, what is missing - in plain words, naming the weeks by the day they end on,
        /// and grouping the repeats of the same fault into one line rather than showing the same message once for
        /// every week it affected.
        ///
        /// Takes up to three distinct problems.
        /// </summary>
        public static string Describe(List<SkippedWeek> skipped) {
            if (skipped == null || skipped.Count == 0) return string.Empty;

            List<string> lines = new List<string>();
            IEnumerable<IGrouping<string, SkippedWeek>> groups = skipped.GroupBy(
                s => string.IsNullOrWhiteSpace(s.Reason) ? "Unknown error." : s.Reason.Trim());
            foreach (IGrouping<string, SkippedWeek> group in groups) {
                int count = group.Count();
                // With more than one week, the earliest week ending is named. With one week, it is
                // simply that week's date.
                DateTime first = group.Min(s => s.WeekEnding);
                lines.Add("  • " + group.Key + Environment.NewLine
                    + "    (" + count + (count == 1 ? " week, " : " weeks, first ")
                    + "week ending " + first.ToString("dd MMM yyyy") + ")");
                // Only the first three groups are shown, in the order their first week appears.
                // Any further problems are left out of the text.
                if (lines.Count == 3) break;
            }

            // A blank line goes between groups. When nothing was skipped, the result is empty
            // rather than a message.
            return string.Join(Environment.NewLine + Environment.NewLine, lines.ToArray());
        }

        /// <summary>
        /// The deepest message in an exception chain, because that is where the actual cause is.
        /// </summary>
        private static string Deepest(Exception ex) {
            if (ex == null) return "Unknown error.";

            // Follow the chain to its end, so the reason is the innermost exception, not a wrapper
            // around it.
            Exception deepest = ex;
            while (deepest.InnerException != null) deepest = deepest.InnerException;

            string message = (deepest.Message ?? string.Empty).Trim();
            // An empty message falls back to the exception's type name, so the reason is never
            // blank.
            return message.Length == 0 ? deepest.GetType().Name : message;
        }

        /// <summary>A week that could not be built, and the reason, so the problem is named rather than hidden.</summary>
        public sealed class SkippedWeek {
            public DateTime WeekEnding { get; set; }
            public string Reason { get; set; }
        }

        /// <summary>
        /// Maps one Timesheet_Analysis_Week row to the extract's input. Returns null for a row with no person on it.
        /// </summary>
        internal static HolidayPayExtractExporter.Row RowFor(DataRow row, DateTime weekEnding) {
            int employeeId = Int(row, "Entered_By");
            // Entered_By wins when it holds a positive id. Personnel_ID is read only when it is
            // missing, zero or negative.
            if (employeeId <= 0) employeeId = Int(row, "Personnel_ID");
            if (employeeId <= 0) return null;

            double basic = Double(row, "Basic");
            double basicOvertimeHours = Double(row, "OT_Basic");
            double overtime1 = Double(row, "OT1");
            double overtime2 = Double(row, "OT2");
            double overtime3 = Double(row, "OT3");

            // Every kind of paid holiday counts: annual, bank and shutdown.
            double holidayHours = Double(row, "Holiday - Annual")
                                + Double(row, "Holiday - Bank")
                                + Double(row, "Holiday - Shutdown");
            double sickHours = Double(row, "Sickness - Paid");

            // One overtime figure into the calculation, with the rate weighted by the hours it applies to.
            double overtimeHours = overtime1 + overtime2 + overtime3;
            // The multiplier is worked out from OT1 to OT3 only. OT_Basic hours go into
            // HoursWorked instead.
            double multiplier = EffectiveMultiplier(
                overtime1, overtime2, overtime3,
                Double(row, "OT1_Multiplier"), Double(row, "OT2_Multiplier"));

            double contractedHours = Double(row, "Contracted_Hours");

            return new HolidayPayExtractExporter.Row {
                EmployeeId = employeeId.ToString(),
                Name = Text(row, "Name"),
                PaidEveryWeeks = 1, // every row read here is weekly
                WeekEnding = weekEnding,
                // Contracted hours decide whether an employee is hourly or time-proportioned.
                Contract = contractedHours > 0 ? HolidayRate.Contract.Hourly : HolidayRate.Contract.DailyOrWeekly,
                BasicRate = Double(row, "Basic_Rate"),
                ContractedHours = contractedHours,
                OvertimeMultiplier = multiplier,
                HoursWorked = basic + basicOvertimeHours,
                OvertimeHours = overtimeHours,
                SickHours = sickHours,
                HolidayHours = holidayHours,
                // The same overtime split by the rate paid.
                OvertimeBasicHours = basicOvertimeHours,
                Overtime1Hours = overtime1,
                Overtime1Multiplier = Double(row, "OT1_Multiplier"),
                Overtime2Hours = overtime2,
                Overtime2Multiplier = Double(row, "OT2_Multiplier"),
                Overtime3Hours = overtime3
            };
        }

        // The average rate the overtime hours were paid at, weighted by the hours; 1.5 when there is no overtime.
        private static double EffectiveMultiplier(
            double overtime1, double overtime2, double overtime3, double multiplier1, double multiplier2) {

            double overtimeHours = overtime1 + overtime2 + overtime3;
            // Without this, no overtime would divide by zero. Negative totals also take the 1.5
            // default.
            if (overtimeHours <= 0) return 1.5;

            // OT3 hours are always weighted at 1. Example: 2h of OT1 at 1.5 and 2h of OT3 give (3
            // + 2) / 4 = 1.25.
            return (overtime1 * multiplier1 + overtime2 * multiplier2 + overtime3 * 1) / overtimeHours;
        }

        // DBNull-safe. A missing column or an unreadable value reads as nothing.
        private static double Double(DataRow row, string column) {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return 0;
            double value;
            // Parsing uses the current culture. A value that will not parse, such as text, reads
            // as 0 rather than throwing.
            return double.TryParse(Convert.ToString(row[column]), out value) ? value : 0;
        }

        private static int Int(DataRow row, string column) {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return 0;
            int value;
            // Decimal text such as "12.0" fails to parse as an int and reads as 0, so that id
            // would count as no person.
            return int.TryParse(Convert.ToString(row[column]), out value) ? value : 0;
        }

        private static string Text(DataRow row, string column) {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value
                ? Convert.ToString(row[column])
                : string.Empty;
        }
    }
}

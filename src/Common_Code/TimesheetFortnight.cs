using System;
using System.Data;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Works out the two weekly payroll weeks that make up the fortnightly pay cycle containing a
    /// given week, so both weeks of the cycle can be printed together.
    ///
    /// The cycle is found from <see cref="PayrollWeeks.FortnightStart"/> (the start of the
    /// fortnightly pay cycle in the payroll settings) rather than by chopping the weekly list into
    /// twos from week 1, since the two only agree if the cycle happens to start on an odd weekly
    /// week number.
    /// </summary>
    public static class TimesheetFortnight
    {
        /// <summary>
        /// The fortnight containing <paramref name="weekOnScreen"/> (any date in the week),
        /// generated as the two per-week analysis tables in weekly-week order.
        /// </summary>
        /// <returns>The two-week set, or <c>null</c> when it cannot be worked out, in which case
        /// <paramref name="reason"/> says why.</returns>
        public static Result Build(DateTime weekOnScreen, TimesheetAnalysisWeek.Options options, out string reason)
        {
            reason = null;

            // Week 1 is needed to number the weeks inside the fortnight, so both settings must be
            // present before anything is built.
            DateTime? weekOne = PayrollWeeks.WeekOneStart();
            if (!weekOne.HasValue)
            {
                reason = "Payroll week numbering has not been set up, so the fortnight cannot be worked out. "
                       + "Set \"Payroll Week 1 Starts\" in the payroll settings first.";
                return null;
            }

            // Without a stored cycle start no pairing is guessed; the whole build is refused.
            DateTime? fortnightOne = PayrollWeeks.FortnightStart();
            if (!fortnightOne.HasValue)
            {
                reason = "The start of the fortnightly pay cycle has not been set, so which two weeks make a "
                       + "fortnight is not known. Set it in the payroll settings first - pairing from week 1 "
                       + "would be a guess, and at Northgate the fortnightly cycle is a week out of step with it.";
                return null;
            }

            // The 2 asks for a two-week period aligned to the fortnight start rather than to week
            // 1; if the cycle started on week 2, weeks 2 and 3 would pair instead of 1 and 2.
            PayrollWeeks.Period fortnight = PayrollWeeks.PeriodContaining(weekOnScreen, weekOne.Value, 2, fortnightOne);
            // Fewer than two weeks is refused so the indexing below never goes out of range.
            if (fortnight == null || fortnight.Weeks == null || fortnight.Weeks.Count < 2)
            {
                reason = "The pay fortnight containing this week could not be worked out.";
                return null;
            }

            // Weeks are taken in the order the period lists them, which becomes the print order.
            PayrollWeeks.Week first = fortnight.Weeks[0];
            PayrollWeeks.Week second = fortnight.Weeks[1];

            Result result = new Result();
            result.StartDate = fortnight.StartDate;
            result.EndDate = fortnight.EndDate;
            result.FirstWeekNo = first.Number;
            result.SecondWeekNo = second.Number;
            // Each week is built with an exclusive end date, so the two tables do not share a day.
            result.FirstWeek = TimesheetAnalysisWeek.Build(first.StartDate, first.EndDateExclusive, options).Rows;
            result.SecondWeek = TimesheetAnalysisWeek.Build(second.StartDate, second.EndDateExclusive, options).Rows;

            return result;
        }

        /// <summary>The two weeks of a fortnight, ready to print side by side.</summary>
        public class Result
        {
            /// <summary>First day of the fortnight.</summary>
            public DateTime StartDate { get; set; }

            /// <summary>Last day of the fortnight.</summary>
            public DateTime EndDate { get; set; }

            /// <summary>Weekly week number of <see cref="FirstWeek"/>.</summary>
            public int FirstWeekNo { get; set; }

            /// <summary>Weekly week number of <see cref="SecondWeek"/>.</summary>
            public int SecondWeekNo { get; set; }

            /// <summary>The first week's analysis rows.</summary>
            public DataTable FirstWeek { get; set; }

            /// <summary>The second week's analysis rows.</summary>
            public DataTable SecondWeek { get; set; }

            /// <summary>"Weeks 3 and 4 (12/01/2026 to 25/01/2026)"-style label for the sheet header.</summary>
            public string Describe()
            {
                // Dates follow the machine's short date format, unlike the fixed dd/MM/yyyy used
                // elsewhere.
                return "Weeks " + FirstWeekNo + " and " + SecondWeekNo + " (" + StartDate.ToShortDateString()
                     + " to " + EndDate.ToShortDateString() + ")";
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    public static class FlexibleHours
    {
        // A week counts in full within a quarter of an hour of what was required.
        public const double ToleranceHours = 0.25;

        public static DateTime WeekEnding(DateTime date)
        {
            return WeekStarting(date).AddDays(6);
        }

        /// <summary>
        /// Weeks run Sunday to Saturday, since Sunday is DayOfWeek 0. A Wednesday steps back three
        /// days.
        /// </summary>
        public static DateTime WeekStarting(DateTime date)
        {
            return date.Date.AddDays(-(int)date.Date.DayOfWeek);
        }

        // Weeks before the date the flexible contract starts are not covered. Without a
        // date, every week of a flexible person is.
        public static bool Covers(bool flexible, DateTime? from, DateTime weekStarting)
        {
            if (!flexible)
                return false;

            if (from.HasValue)
                return weekStarting.Date >= from.Value.Date;

            return true;
        }

        // One entry for every week from the Sunday on or before the first day through the
        // week holding the last day, keyed by the week's first day.
        public static Dictionary<DateTime, Week> WeeksOf(DateTime from, DateTime to)
        {
            Dictionary<DateTime, Week> weeks = new Dictionary<DateTime, Week>();

            // The loop compares against to.Date but not from, so the first week may begin before
            // the range.
            for (DateTime start = WeekStarting(from); start <= to.Date; start = start.AddDays(7))
            {
                weeks[start] = new Week { Starting = start, Ending = start.AddDays(6) };
            }

            return weeks;
        }

        // A working week judged against the contract its person worked to.
        public sealed class Week
        {
            public DateTime Starting;
            public DateTime Ending;

            // Pattern hours of the part of the week inside the range being reported.
            public double PatternHours;

            // Pattern hours of the whole week, used to work out what share of the contracted week the part covers.
            public double FullPatternHours;
            public double ContractedWeek;
            public double AbsenceHours;
            public double Clocked;
            public int LateMornings;

            // What had to be worked, less absence. With a contract, the contracted week's share
            // applies, never more than the pattern hours; without one, the pattern stands.
            public double Required
            {
                get
                {
                    double share = FullPatternHours > 0 ? PatternHours / FullPatternHours : 0;
                    double expected = ContractedWeek > 0 ? Math.Min(PatternHours, ContractedWeek * share) : PatternHours;
                    return Math.Max(0, expected - AbsenceHours);
                }
            }

            // Clocked hours, capped at the pattern hours.
            public double Attended
            {
                get { return Math.Min(Clocked, PatternHours); }
            }

            // A week with nothing left to work after absence is not judged.
            public bool Judged
            {
                get { return Required > 0; }
            }

            // Complete when the attended hours come within the tolerance of what was required.
            public bool Complete
            {
                // A week that is not judged counts as complete, so its shortfall is zero.
                get { return !Judged || Attended + ToleranceHours >= Required; }
            }

            public double Shortfall
            {
                get { return Complete ? 0 : Required - Attended; }
            }
        }
    }
}

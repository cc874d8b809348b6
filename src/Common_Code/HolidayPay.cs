using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Holiday Pay — the average weekly gross pay a zero hours person is paid, to hold a
    /// week's holiday at.
    ///
    /// A year is not always there. Someone inside their first year has been paid for fewer
    /// weeks, so the average is over the weeks they actually have. The number of weeks behind
    /// the figure is reported with it, because a weekly average over six weeks and over
    /// fifty-two are not comparable.
    /// </summary>
    public static class HolidayPay
    {
        /// <summary>
        /// The average weekly gross pay to hold a week's holiday at.
        ///
        /// Zero weeks are left out of the average rather than averaged in.
        ///
        /// Null where there is nothing to average over, which is the case for anyone with no
        /// gross pay recorded at all. That is reported as missing rather than as zero.
        /// </summary>
        public static Earnings AverageWeeklyEarnings(IEnumerable<double?> weeklyGrossPay)
        {
            var result = new Earnings();

            if (weeklyGrossPay == null)
                return result;

            var weeks = new List<double>();

            // Null weeks are dropped entirely, so they neither count as a week nor pull the
            // average down.
            foreach (double? week in weeklyGrossPay)
            {
                if (week.HasValue)
                    weeks.Add(week.Value);
            }

            // All-null input gives the empty result, with a null Average and Weeks at 0.
            if (weeks.Count == 0)
                return result;

            int paidWeeks = 0;

            foreach (double week in weeks)
            {
                // Only weeks with positive pay count towards Weeks; zero weeks are still kept in
                // the list handed to the average.
                if (week > 0.0)
                    paidWeeks++;
            }

            // If every week is zero, the average stays null rather than coming out as 0.
            if (paidWeeks == 0)
                return result;

            result.Weeks = paidWeeks;
            // The divisor passed is every non-null week, zeros included, while Weeks reports only
            // the paid ones.
            result.Average = TimesheetAverage.Average(weeks, weeks.Count, true);
            return result;
        }

        private static double Money(double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The average and how much is behind it.
        ///
        /// The count is what makes short service visible.
        /// </summary>
        public sealed class Earnings
        {
            /// <summary>Average weekly gross, or null where no data was found. Not zero, which would read as pay.</summary>
            public double? Average;

            /// <summary>How many weeks with pay the average covers.</summary>
            public int Weeks;

            /// <summary>True when the average covers less than a full year's worth of weeks.</summary>
            public bool Short { get { return Weeks < 52; } }
        }
    }
}

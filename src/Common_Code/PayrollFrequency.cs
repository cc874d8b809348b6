using System;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Reads a pay frequency as stored on a person ("Weekly", "Weekly (No Holiday)", "Fortnightly",
    /// "4 Weekly", "4 Weekly Paid Weekly", "Monthly", "Salary") or on a loan ("Weekly", "TwoWeekly",
    /// "FourWeekly", "Monthly").
    /// </summary>
    public static class PayrollFrequency
    {
        public static bool IsFortnightly(string frequency)
        {
            string f = Squash(frequency);
            return f == "fortnightly" || f == "twoweekly" || f == "2weekly";
        }

        public static bool IsFourWeekly(string frequency)
        {
            string f = Squash(frequency);
            return f.StartsWith("4weekly", StringComparison.Ordinal) || f.StartsWith("fourweekly", StringComparison.Ordinal);
        }

        /// <summary>
        /// The weeks one instalment at this frequency covers: 2 fortnightly, 4 four-weekly or
        /// monthly, 1 for weekly or anything not recognised.
        /// </summary>
        public static int WeeksInPeriod(string frequency)
        {
            if (IsFortnightly(frequency))
            {
                return 2;
            }
            if (IsFourWeekly(frequency) || Squash(frequency) == "monthly")
            {
                return 4;
            }
            return 1;
        }

        private static string Squash(string frequency)
        {
            return (frequency ?? "").Replace(" ", "").Replace("-", "").Trim().ToLowerInvariant();
        }
    }
}

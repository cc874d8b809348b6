using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The judgement of whether a payroll addition will actually reach a payslip, on a given date,
    /// so it can reckon on a date other than today.
    ///
    ///  - A day before the addition starts, or after the day it ends, it pays nobody.
    ///  - With no value of its own - neither a fixed amount nor a percentage - it pays nothing either.
    ///  - With no column to go to in the Sage export it reaches no payslip at all.
    ///  - And only the hourly kind carries a value into the Sage export; any other kind exports as 0.
    /// </summary>
    internal static class PayrollAdditions
    {
        /// <summary>
        /// A payroll addition: its description, date range, frequency, Sage column and values.
        /// </summary>
        internal sealed class Addition
        {
            public string   Description  { get; set; }
            public DateTime? StartDate   { get; set; }
            public DateTime? EndDate     { get; set; }
            public string   Frequency    { get; set; }
            public string   SageColumn   { get; set; }
            public double   FixedValue   { get; set; }
            public double   PercentValue { get; set; }
        }

        /// <summary>The Sage destination columns, in order.</summary>
        public static readonly string[] SageColumns = new[]
        {
            "16:Other Adjustments",
            "17:Bonus",
            "21:Arrears",
            "24:Other Adjustment",
            "53:Cycle Scheme",
            "54:Inspection Rate",
            "56:QA Rate",
            "60:Pension Refund",
            "61:First Aid Duties",
        };

        /// <summary>
        /// Why it will not pay on the day, or an empty string if it will. Two kinds of exclusion:
        ///  - the DATE ones - the addition has ended, or sits in the future.
        ///  - the QUALITY ones - it carries no value, no column, or no figure Sage would accept.
        /// </summary>
        public static string WhyItWillNotPay(Addition addition, DateTime on)
        {
            // A null addition gives an empty reason, so WillPay reports true for it and Summarise
            // skips it rather than counting it idle.
            if (addition == null) return string.Empty;

            // Both ends compare by calendar day only, so the start and end days themselves still
            // pay; an end of 3 Mar checked on 3 Mar at 17:00 is not lapsed.
            var today = on.Date;

            // The order of checks decides which single reason is reported, so an addition both
            // lapsed and unmapped counts only as lapsed in Summarise.
            if (addition.EndDate.HasValue && addition.EndDate.Value.Date < today)
                return "Ended " + addition.EndDate.Value.ToString("d MMM yyyy")
                    + " - extend the End Date";

            if (addition.StartDate.HasValue && addition.StartDate.Value.Date > today)
                return "Does not start until " + addition.StartDate.Value.ToString("d MMM yyyy");

            // Exact comparison with 0: a tiny non-zero fixed or percentage value counts as set.
            if (addition.FixedValue == 0 && addition.PercentValue == 0)
                return "No value set - a fixed amount or a percentage is needed";

            if (Blank(addition.SageColumn))
                return "No Sage column - it cannot reach the payroll file without one";

            if (!IsHourly(addition.Frequency))
                return "Only hourly additions carry a value into the Sage file - this one exports as 0";

            return string.Empty;
        }

        /// <summary>Whether an addition will pay anybody on the day.</summary>
        public static bool WillPay(Addition addition, DateTime on)
        {
            return WhyItWillNotPay(addition, on).Length == 0;
        }

        /// <summary>
        /// A summary of how many of the list will not pay, with how many have lapsed and how many
        /// have no Sage column. Empty when every row will pay, or when there are none.
        /// </summary>
        public static string Summarise(IEnumerable<Addition> additions, DateTime on)
        {
            if (additions == null) return string.Empty;

            int idle = 0;
            int lapsed = 0;
            int unmapped = 0;
            foreach (var addition in additions)
            {
                var why = WhyItWillNotPay(addition, on);
                if (why.Length == 0) continue;
                idle++;
                // Counting leans on the reason text itself: if the "Ended" or "No Sage column"
                // wording in WhyItWillNotPay is changed, these tallies silently drop to zero.
                if (why.StartsWith("Ended", StringComparison.Ordinal)) lapsed++;
                if (why.StartsWith("No Sage column", StringComparison.Ordinal)) unmapped++;
            }

            if (idle == 0) return string.Empty;

            // The total counts every reason, so it can exceed lapsed plus unmapped; for 5 idle
            // with 2 lapsed and 1 unmapped the other 2 are unnamed in the brackets.
            string line = idle + " of these will not pay anybody as it stands";
            var apologies = new List<string>();
            if (lapsed > 0)   apologies.Add(lapsed == 1 ? "1 has lapsed" : lapsed + " have lapsed");
            if (unmapped > 0) apologies.Add(unmapped == 1 ? "1 has no Sage column" : unmapped + " have no Sage column");
            if (apologies.Count > 0) line += " (" + string.Join(", ", apologies.ToArray()) + ")";
            return line + ". The reason is against each line.";
        }

        private static bool IsHourly(string frequency)
        {
            // Matches "Hour" alone after trimming, in any case; "Hourly" or "Per Hour" do not
            // count as hourly.
            return !Blank(frequency)
                && string.Equals(frequency.Trim(), "Hour", StringComparison.OrdinalIgnoreCase);
        }

        private static bool Blank(string value)
        {
            // Whitespace-only counts as blank, so a column of spaces is treated as missing.
            return value == null || value.Trim().Length == 0;
        }
    }
}

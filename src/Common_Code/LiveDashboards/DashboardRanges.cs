using System;

namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// The date ranges the report dashboards draw from.
    /// </summary>
    public static class DashboardRanges
    {
        /// <summary>
        /// The first day of the range.
        /// </summary>
        public static DateTime StartOf(DashboardRange range)
        {
            switch (range)
            {
                // The range includes today, so 6 days back gives 7 days. For example, if today is
                // day 10, the range starts on day 4.
                case DashboardRange.Last7Days:
                    return DateTime.Today.AddDays(-6);
                // 29 days back plus today gives 30 days.
                case DashboardRange.Last30Days:
                    return DateTime.Today.AddDays(-29);
                // Today and any other value start at today, so the range is a single day.
                default:
                    return DateTime.Today;
            }
        }

        /// <summary>
        /// The last day of the range - Today, always.
        /// </summary>
        public static DateTime EndOf(DashboardRange range)
        {
            // Every range ends today, so the range only changes the start date from StartOf.
            return DateTime.Today;
        }

        public static string DescriptionOf(DashboardRange range)
        {
            switch (range)
            {
                case DashboardRange.Last7Days:
                    return "Last 7 days";
                case DashboardRange.Last30Days:
                    return "Last 30 days";
                // Matches StartOf: any value that is not one of the two ranges is described as
                // today.
                default:
                    return "Today";
            }
        }

        /// <summary>
        /// Reads a range from a string; anything unrecognised answers with Today.
        /// </summary>
        public static DashboardRange Parse(string value)
        {
            DashboardRange result;

            // Matching ignores case, so "last7days" also parses. A null or unrecognised string
            // fails here and falls through to Today.
            if (Enum.TryParse(value, true, out result))
            {
                return result;
            }

            return DashboardRange.Today;
        }
    }
}

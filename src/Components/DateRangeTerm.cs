using System;
using System.Data.SqlTypes;
using System.Globalization;

namespace NORNEREN.Components
{
    /// <summary>
    /// Picks apart a date term typed into a grid cell's filter box: a range of two dates, or a
    /// single date with <c>&lt;</c> or <c>&gt;</c> whose open end runs to the first or last date
    /// SQL Server can hold.
    /// </summary>
    public static class DateRangeTerm
    {
        /// <summary>
        /// Accepted input forms, day first.
        /// </summary>
        static readonly string[] InputFormats = {
            "dd/MM/yyyy", "d/M/yyyy", "dd.MM.yyyy", "d.M.yyyy",
            "dd/MM/yy",   "d/M/yy",   "dd.MM.yy",   "d.M.yy",
            "MM/yyyy",    "M/yyyy",   "MM.yyyy",    "M.yyyy",
            "yyyy"
        };

        /// <summary>Month-only input.</summary>
        static readonly string[] MonthOnlyFormats = { "MM/yyyy", "M/yyyy", "MM.yyyy", "M.yyyy" };


        /// <summary>
        /// The SqlDateTime range, 1 Jan 1753 to 31 Dec 9999, keeps open-ended terms within what a
        /// SQL Server datetime accepts.
        /// </summary>
        public static readonly DateTime Earliest = SqlDateTime.MinValue.Value;
        public static readonly DateTime Latest = SqlDateTime.MaxValue.Value;

        /// <summary>
        /// Reads one boundary, telling whether it named a whole month or a whole year.
        /// </summary>
        static bool TryParseBoundary(string text, out DateTime value, out bool wholeMonth, out bool wholeYear)
        {
            wholeMonth = false;
            wholeYear = false;
            text = (text ?? "").Trim();

            // Month forms are tried before the full list, which also holds them, so that the
            // whole-month flag gets set.
            if (DateTime.TryParseExact(text, MonthOnlyFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                wholeMonth = true;
                return true;
            }

            int year;
            // Four digits from 1900 to 2999 name a whole year. Other years fall to "yyyy" as a
            // single day, so "<1800" ends at 2 Jan 1800.
            if (text.Length == 4 && int.TryParse(text, out year) && year >= 1900 && year <= 2999)
            {
                value = new DateTime(year, 1, 1);
                wholeYear = true;
                return true;
            }

            if (DateTime.TryParseExact(text, InputFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return true;

            return false;
        }

        /// <summary>
        /// The first moment after a boundary's day, month or year - the exclusive upper end.
        /// </summary>
        static DateTime EndOfPeriod(DateTime value, bool wholeMonth, bool wholeYear)
        {
            // Examples: 2024 gives 1 Jan 2025, 03/2024 gives 1 Apr 2024, and 15/03/2024 gives 16
            // Mar 2024.
            if (wholeYear) return value.AddYears(1);
            if (!wholeMonth) return value.Date.AddDays(1);
            return value.AddMonths(1);
        }

        /// <summary>
        /// <para><c>DD/MM/YYYY-DD/MM/YYYY</c> - a date either side of a hyphen, both inclusive.</para>
        /// <para><c>&lt; DD/MM/YYYY</c> - from the beginning of the data, up to and including that date.</para>
        /// <para><c>&gt; DD/MM/YYYY</c> - from that date (inclusive) on to the latest date there is.</para>
        /// <para>An upper end that names only a month or a year takes that whole month or year.</para>
        /// </summary>
        public static bool TryParse(string term, out DateTime from, out DateTime to)
        {
            // The outputs hold the full range even when parsing fails.
            from = Earliest;
            to = Latest;
            term = (term ?? "").Trim();
            if (term.Length == 0) return false;

            bool min_whole_month, min_whole_year, max_whole_month, max_whole_year;

            int dash = term.IndexOf('-');
            // A leading hyphen is not read as a range, and such a term then fails.
            if (dash > 0)
            {
                DateTime a, b;
                if (!TryParseBoundary(term.Substring(0, dash), out a, out min_whole_month, out min_whole_year) ||
                    !TryParseBoundary(term.Substring(dash + 1), out b, out max_whole_month, out max_whole_year))
                    return false;

                from = a;
                // The lower end is the first day of whatever it names. The upper end is exclusive.
                to = EndOfPeriod(b, max_whole_month, max_whole_year);
                // A reversed range is rejected. A single day such as "5/3/2024-5/3/2024" passes.
                return to > from;
            }

            if (term.StartsWith(">", StringComparison.Ordinal))
            {
                // ">" and ">=" mean the same and include the date. "<" and "<=" likewise both
                // include the whole day, month or year named.
                if (!TryParseBoundary(term.TrimStart('>', '='), out from, out min_whole_month, out min_whole_year)) return false;
                to = Latest;
                return true;
            }

            if (term.StartsWith("<", StringComparison.Ordinal))
            {
                DateTime end;
                if (!TryParseBoundary(term.TrimStart('<', '='), out end, out min_whole_month, out min_whole_year)) return false;
                from = Earliest;
                to = EndOfPeriod(end, min_whole_month, min_whole_year);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Half-open: from is included and to is not. Text values are read day first, then in the
        /// current culture.
        /// </summary>
        public static bool Contains(object value, DateTime from, DateTime to)
        {
            if (value == null || value == DBNull.Value) return false;

            if (!(value is DateTime))
            {
                string s = value.ToString().Trim();
                if (!DateTime.TryParseExact(s, InputFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) &&
                    !DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    return false;
                value = d;
            }

            DateTime v = (DateTime)value;
            return v >= from && v < to;
        }
    }
}

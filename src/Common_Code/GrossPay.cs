using System;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Turns an hour-by-hour pay breakdown into one weekly gross pay.
    ///
    /// The bands are weighted by PAY, not hours: each is an hour at a multiple of the hourly
    /// rate, so OT1 and OT2 are each multiplied up by their own factor.
    ///
    /// Pure arithmetic. No database - takes rates and hours, returns money.
    /// </summary>
    public static class GrossPay
    {
        /// <summary>The single Pay_Terms value treated as an hourly rate. Anything else is null.</summary>
        private const string PerHour = "/Hour";

        /// <summary>
        /// The hourly rate the rest of the calculation works from.
        ///
        /// Null when the arrangement is not paid per hour.
        /// </summary>
        public static double? HourlyRate(string per, double amount)
        {
            // A blank or whitespace-only Per is treated like any non-hourly term: no rate rather
            // than a rate of zero.
            if (string.IsNullOrWhiteSpace(per))
                return null;

            // Trimmed and compared case-insensitively, so " /hour " matches; "/Week" or any other
            // term gives null even with an Amount present.
            if (!string.Equals(per.Trim(), PerHour, StringComparison.OrdinalIgnoreCase))
                return null;

            // Amount is passed through unrounded; rounding happens only on the priced totals.
            return amount;
        }

        /// <summary>
        /// Gross for the week: each band's hours multiplied by the rate that band is paid at.
        ///
        /// Null when there is no hourly rate, because the week then could not be paid and is
        /// reported as missing rather than as zero.
        /// </summary>
        public static double? Total(double? hourlyRate, Hours hours)
        {
            // A missing Hours object is treated like a missing rate, so the week reads as unpriced
            // rather than as zero pay.
            if (!hourlyRate.HasValue || hours == null)
                return null;

            double rate = hourlyRate.Value;

            // Only OT1 and OT2 carry a multiplier. For example, at 10.00 an hour with 2 OT1 hours
            // at 1.5 and 1 OT2 hour at 2.0, overtime adds 30.00 + 20.00 = 50.00, while OtBasic
            // hours add 10.00 each.
            return Money(
                hours.Basic * rate
              + hours.OtBasic * rate
              + hours.Ot1 * rate * hours.Ot1Multiplier
              + hours.Ot2 * rate * hours.Ot2Multiplier
              + hours.Holiday * rate
              + hours.BankHoliday * rate
              + hours.SickPaid * rate
              + hours.AbsencePaid * rate);
        }

        /// <summary>What the holiday hours themselves are worth at the hourly rate.</summary>
        public static double? Holiday(double? hourlyRate, double holidayHours)
        {
            if (hourlyRate.HasValue)
                return Money(holidayHours * hourlyRate.Value);

            return null;
        }

        /// <summary>What bank holiday hours are worth at the hourly rate.</summary>
        public static double? BankHoliday(double? hourlyRate, double bankHolidayHours)
        {
            if (hourlyRate.HasValue)
                return Money(bankHolidayHours * hourlyRate.Value);

            return null;
        }

        private static double Money(double value)
        {
            // Rounded to pence with halves going away from zero, so 12.345 becomes 12.35 rather
            // than the banker's 12.34.
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>The week's hours by band.</summary>
        public class Hours
        {
            /// <summary>Worked at basic.</summary>
            public double Basic { get; set; }

            /// <summary>OT worked at the basic rate.</summary>
            public double OtBasic { get; set; }

            /// <summary>Overtime strike 1.</summary>
            public double Ot1 { get; set; }

            /// <summary>Overtime strike 2.</summary>
            public double Ot2 { get; set; }

            /// <summary>Paid holiday, at the hourly rate.</summary>
            public double Holiday { get; set; }

            /// <summary>Bank holiday, at the hourly rate.</summary>
            public double BankHoliday { get; set; }

            /// <summary>Paid sickness, at the hourly rate.</summary>
            public double SickPaid { get; set; }

            /// <summary>Paid absence, at the hourly rate like sickness.</summary>
            public double AbsencePaid { get; set; }

            /// <summary>OT1's multiplier off the arrangement.</summary>
            public double Ot1Multiplier { get; set; }

            /// <summary>OT2's multiplier off the arrangement, alongside OT1's.</summary>
            public double Ot2Multiplier { get; set; }
        }
    }
}

using System;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The holiday rate that was in use before, worked out so it can sit beside the new one.
    /// </summary>
    /// <remarks>
    /// It is weekly pay divided by contracted hours:
    ///
    ///   weekly pay / contracted hours
    ///
    /// It carries no holiday pay, overtime or bonus, and no sickness.
    /// </remarks>
    public static class SupersededHolidayRate
    {
        /// <summary>Weekly pay over contracted hours, or null where the pay was not recorded or the person has no hours on their contract.</summary>
        public static double? Rate(double? averageWeeklyEarnings, double contractedHours)
        {
            // A zero or negative contract gives null rather than a division by zero.
            if (!averageWeeklyEarnings.HasValue || contractedHours <= 0.0)
                return null;

            // For example, 450.00 a week over 37.5 contracted hours gives 12.00.
            return Money(averageWeeklyEarnings.Value / contractedHours);
        }

        /// <summary>What the superseded rate holds a holiday week at above a basic rate, the equivalent of the new rate's own enhancement line.</summary>
        public static double? Uplift(double? holidayRate, double? basicHourlyRate)
        {
            if (!holidayRate.HasValue || !basicHourlyRate.HasValue)
                return null;

            // Not clamped, so a rate below basic gives a negative uplift.
            return Money(holidayRate.Value - basicHourlyRate.Value);
        }

        /// <summary>The change in an hourly rate, superseded minus current.</summary>
        public static double? Difference(double? supersededRate, double currentRate)
        {
            if (!supersededRate.HasValue)
                return null;

            // A positive result means the superseded rate was higher than the current one.
            return Money(supersededRate.Value - currentRate);
        }

        /// <summary>The change as a percentage of the current rate.</summary>
        public static double? DifferencePercent(double? supersededRate, double currentRate)
        {
            // A zero or negative current rate gives null rather than dividing by it.
            if (!supersededRate.HasValue || currentRate <= 0.0)
                return null;

            // For example, a superseded rate of 12.00 against a current 10.00 gives 20.00.
            return Math.Round((supersededRate.Value - currentRate) / currentRate * 100.0, 2, MidpointRounding.AwayFromZero);
        }

        private static double Money(double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
    }
}

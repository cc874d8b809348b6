using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The holiday rate: gross pay over the weeks behind the holiday week, divided by the
    /// hours paid in those weeks, and never below the basic rate for the holiday week.
    ///
    /// Every number going in is a stored fact from that week — the basic rate in force, the
    /// hours worked, overtime, sickness taken, holiday taken.
    /// </summary>
    public static class HolidayRate
    {
        /// <summary>The weeks an average is over whenever there are 52 of them to find.</summary>
        public const int ReferenceWeeks = 52;

        /// <summary>How many weeks back to look at most, pay bearing or not.</summary>
        public const int MaximumLookBackWeeks = 104;

        /// <summary>The fraction of the basic rate sickness hours count towards the average at, unless one is given.</summary>
        public const double SickPaidFractionDefault = 0.0;

        /// <summary>
        /// What one week of pay is worth, before it is averaged over anything: hours worked at
        /// the basic rate, plus overtime at its multiplier, plus sickness at the given fraction
        /// of the basic rate, plus any holiday pay in that week.
        /// </summary>
        public static double WeekPay(Week week, double sickPaidFraction)
        {
            if (week == null)
                return 0.0;

            // Holiday pay goes in as recorded money, not re-priced, while sickness is priced at
            // BasicRate times the fraction. At the default fraction of 0, sick hours add nothing.
            return week.HoursWorked * week.BasicRate
                 + week.OvertimeHours * week.BasicRate * week.OvertimeMultiplier
                 + week.SickHours * week.BasicRate * sickPaidFraction
                 + week.HolidayPay;
        }

        /// <summary>
        /// The hours a week's pay is for: worked, overtime and holiday hours. Sickness hours
        /// are not counted.
        /// </summary>
        public static double HoursPaid(Week week)
        {
            if (week == null)
                return 0.0;

            // Holiday hours are in the divisor as well as holiday pay in the numerator, so holiday
            // paid above basic lifts the rate.
            return week.HoursWorked + week.OvertimeHours + week.HolidayHours;
        }

        /// <summary>
        /// The rate one holiday week is paid at, working back from the week it falls in.
        ///
        /// Zero pay weeks are stepped over rather than counted.
        /// </summary>
        public static Result For(
            IEnumerable<Week> history,
            DateTime holidayWeekEnding,
            Contract contract,
            double basicRateForHolidayWeek,
            double sickPaidFraction = SickPaidFractionDefault)
        {
            var result = new Result();

            // The holiday week itself and anything after it cannot feed its own rate, and the
            // history is taken newest first whatever order it happens to be supplied in.
            var weeks = new List<Week>();

            if (history != null)
            {
                foreach (Week week in history)
                {
                    if (week == null)
                        continue;

                    // Compared by date only, so a week ending on the holiday week's date, at any
                    // time of day, is excluded.
                    if (week.WeekEnding.Date >= holidayWeekEnding.Date)
                        continue;

                    weeks.Add(week);
                }
            }

            // Newest first, so the 52-week and 104-week caps keep the most recent weeks whatever
            // order the history came in.
            weeks.Sort(delegate (Week a, Week b) { return b.WeekEnding.CompareTo(a.WeekEnding); });

            double total = 0.0;
            double totalHours = 0.0;
            double weekRates = 0.0;
            int weekRatesCount = 0;

            foreach (Week week in weeks)
            {
                // Stops once 52 pay-bearing weeks are found, even if older weeks remain.
                if (result.PaidWeeks >= ReferenceWeeks)
                    break;

                if (result.WeeksLookedBack >= MaximumLookBackWeeks)
                    break;

                // Zero-pay weeks still use up the 104-week look-back, so a long gap can leave
                // fewer than 52 paid weeks.
                result.WeeksLookedBack++;

                double pay = WeekPay(week, sickPaidFraction);

                // Weeks paying zero or less are skipped; only positive weeks add to total, hours
                // and PaidWeeks.
                if (pay <= 0.0)
                    continue;

                result.PaidWeeks++;
                total += pay;
                totalHours += HoursPaid(week);

                if (contract == Contract.FixedHours)
                {
                    // Uses contracted hours where set, otherwise hours paid. For example, 400.00
                    // over 40 contracted hours gives 10.00 for that week.
                    double perHour = week.ContractedHours > 0.0 ? week.ContractedHours : HoursPaid(week);

                    if (perHour > 0.0)
                    {
                        // Each week weighs the same in the fixed-hours mean however many hours it
                        // had.
                        weekRates += pay / perHour;
                        weekRatesCount++;
                    }
                }
            }

            result.PayTotal = total;

            // For fixed hours, the mean of the weekly rates, each of which is the hourly rate
            // that week was paid; otherwise total pay over total hours paid.
            if (contract == Contract.FixedHours)
            {
                if (weekRatesCount > 0)
                    result.BeforeFloor = weekRates / weekRatesCount;
            }
            else
            {
                if (totalHours > 0.0)
                    result.BeforeFloor = total / totalHours;
            }

            // With no weeks to average, BeforeFloor stays null and the rate falls back to basic
            // with FlooredToBasic set.
            if (!result.BeforeFloor.HasValue || result.BeforeFloor.Value < basicRateForHolidayWeek)
            {
                result.Rate = basicRateForHolidayWeek;
                result.FlooredToBasic = true;
            }
            else
            {
                result.Rate = result.BeforeFloor.Value;
            }

            return result;
        }

        /// <summary>What a week of holiday is paid, rounded to pence.</summary>
        public static double Pay(double rate, double holidayHours)
        {
            return Math.Round(rate * holidayHours, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// What holiday rate is being paid on top of basic pay for the holiday hours, so it
        /// can be shown as its own line on the holiday week.
        /// </summary>
        public static double Enhancement(double rate, double basicRate, double holidayHours)
        {
            if (holidayHours <= 0.0)
                return 0.0;

            // A rate below basic gives a negative enhancement; it is not clamped here. For
            // example, rate 11.00, basic 10.00 and 8 hours give 8.00.
            return Math.Round(holidayHours * (rate - basicRate), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>One week's worth of the history, in the shape the averages need.</summary>
        public sealed class Week
        {
            public DateTime WeekEnding;

            /// <summary>The basic rate ruling for the worked hours.</summary>
            public double BasicRate;

            /// <summary>The hours this person is contracted for in the week, where there is one.</summary>
            public double ContractedHours;
            public double HoursWorked;

            /// <summary>Overtime hours, worked at the basic rate times the multiplier.</summary>
            public double OvertimeHours;
            /// <summary>
            /// Defaults to 1.5 when the caller sets no multiplier.
            /// </summary>
            public double OvertimeMultiplier = 1.5;

            /// <summary>Sickness hours, valued at a fraction of the basic rate where the average is built.</summary>
            public double SickHours;

            /// <summary>Holiday hours taken that week and the pay they attracted.</summary>
            public double HolidayHours;
            public double HolidayPay;
        }

        /// <summary>What the average came to, and how it was built, so a first-year shortfall and the floor both show.</summary>
        public sealed class Result
        {
            /// <summary>The rate to hold the week at.</summary>
            public double Rate;

            /// <summary>The average before the basic-rate floor was applied. Null where there were no weeks to average over.</summary>
            public double? BeforeFloor;

            /// <summary>How many pay bearing weeks were found. Fewer than 52 is the person's first year, not an error.</summary>
            public int PaidWeeks;

            /// <summary>Total gross pay across those weeks.</summary>
            public double PayTotal;

            /// <summary>Total gross pay over the pay bearing weeks, or null where there were none.</summary>
            public double? AverageWeeklyEarnings
            {
                // This divides by paid weeks only. For example, 5200.00 over 40 paid weeks gives
                // 130.00.
                get { return PaidWeeks > 0 ? PayTotal / PaidWeeks : null; }
            }

            /// <summary>How many weeks were looked back at in all, pay bearing or not.</summary>
            public int WeeksLookedBack;

            /// <summary>True where the computed rate came out below the basic rate and was raised to it.</summary>
            public bool FlooredToBasic;

            /// <summary>True where fewer than the 52 reference weeks were available. The rate is still usable, but it is over fewer weeks.</summary>
            public bool Short { get { return PaidWeeks < ReferenceWeeks; } }
        }

        public enum Contract
        {
            FixedHours = 0,
            ZeroHours = 1,
            Hourly = FixedHours,
            DailyOrWeekly = ZeroHours
        }
    }
}

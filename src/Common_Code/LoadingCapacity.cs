using System;
using DevExpress.Xpo;
using Database_Objects;

namespace NORNEREN.Common_Code
{
    // Works out weekly capacity from the configurable number of working days per week.
    internal static class LoadingCapacity
    {
        // The setting row holding the day count in DoubleValue, and its default.
        internal const string DaysPerWeekSetting = "Working Days Per Week";
        internal const double DefaultDaysPerWeek = 5.0;

        // Fewer than one working day falls back on the default; more than seven is capped at seven.
        internal const double FewestDaysPerWeek = 1.0;
        internal const double MostDaysPerWeek = 7.0;

        // A week's capacity shared out over its working days.
        internal static double PerDay(double weeklyCapacity, double daysPerWeek)
        {
            var days = Sensible(daysPerWeek);
            // With 100 capacity and 5 days this gives 20 per day. Zero or negative capacity gives
            // 0.
            return weeklyCapacity <= 0 ? 0.0 : weeklyCapacity / days;
        }

        // A working day is one of the first N days of a week counted from Monday,
        // with the day count rounded up to a whole number of days.
        internal static bool IsAWorkingDay(DayOfWeek day, double daysPerWeek)
        {
            var number = day == DayOfWeek.Sunday ? 7 : (int)day;

            // Monday is 1 and Sunday is 7. A count of 4.5 rounds up to 5, giving Monday to Friday.
            // A count of 7 includes every day.
            return number <= Math.Ceiling(Sensible(daysPerWeek));
        }

        // How many working days pass from weekStartsOn up to, but not including, startsOn.
        internal static int WorkingDaysGoneBy(DayOfWeek weekStartsOn, DayOfWeek startsOn, double daysPerWeek)
        {
            var passed = 0;
            var day = weekStartsOn;

            // Stops on reaching startsOn. Equal days give 0, and the limit of seven steps bounds
            // the loop.
            for (var seen = 0; seen < 7 && day != startsOn; seen++)
            {
                if (IsAWorkingDay(day, daysPerWeek))
                {
                    passed++;
                }

                // Steps forward a day, wrapping Saturday round to Sunday because Sunday is 0 in
                // DayOfWeek.
                day = day == DayOfWeek.Saturday ? DayOfWeek.Sunday : day + 1;
            }

            return passed;
        }

        // The capacity left in the week once the working days already gone by are
        // taken off, never less than zero.
        internal static double LeftInTheWeek(double weeklyCapacity, double daysPerWeek, DayOfWeek weekStartsOn, DayOfWeek startsOn)
        {
            if (weeklyCapacity <= 0)
            {
                return 0.0;
            }

            // With 100 capacity, 5 days, a week from Monday and startsOn Wednesday: Monday and
            // Tuesday have gone by, so 100 − 20 × 2 = 60.
            var daysLeft = weeklyCapacity - PerDay(weeklyCapacity, daysPerWeek) * WorkingDaysGoneBy(weekStartsOn, startsOn, daysPerWeek);

            return daysLeft < 0 ? 0.0 : daysLeft;
        }

        // The configured day count read through the given session, or the default
        // when there is no session, no setting or the read fails.
        internal static double DaysPerWeek(Session session)
        {
            // Any failure in the read falls back to the default, so callers always get a usable
            // count.
            try
            {
                if (session == null)
                {
                    return DefaultDaysPerWeek;
                }

                var setting = session.GetObjectByKey<tblGlobalSettings>(DaysPerWeekSetting);

                return Sensible(setting == null ? 0.0 : setting.DoubleValue);
            }
            catch
            {
                return DefaultDaysPerWeek;
            }
        }

        // Keeps a stored day count within range: below the fewest gives the default,
        // above the most gives the most.
        internal static double Sensible(double stored)
        {
            // Zero, a negative value or 0.5 all give 5, 9 gives 7, and 4.5 stays 4.5. A missing
            // setting therefore reads as the default.
            if (stored < FewestDaysPerWeek)
            {
                return DefaultDaysPerWeek;
            }

            return stored > MostDaysPerWeek ? MostDaysPerWeek : stored;
        }
    }
}

using System;

namespace NORNEREN.Common_Code
{
    public static class AttendanceHours
    {
        public class PatternDay
        {
            public TimeSpan Start;
            public double Hours;
            public double BreakMinutes;
        }

        // Hours a person attended on one pattern day, capped at the day's pattern hours.
        public static double AttendedOnDay(double clockedHours, int clockings, PatternDay day)
        {
            if (day == null || day.Hours <= 0 || clockedHours <= 0)
                return 0;

            double attended = clockedHours;

            // A single clocking still contains the break; with more than one the break
            // falls between them and is not taken off again.
            if (clockings <= 1)
                attended -= day.BreakMinutes / 60.0;

            if (attended <= 0)
                return 0;

            return Math.Min(attended, day.Hours);
        }

        // Attendance as a percentage of what was expected. Null when nothing was expected on the day.
        public static double? Percent(double attended, double expected)
        {
            if (expected <= 0)
                return null;

            return Math.Round(Math.Min(100.0, Math.Max(0.0, attended / expected * 100.0)), 1);
        }
    }
}

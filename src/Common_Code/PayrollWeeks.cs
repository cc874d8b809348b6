using System;
using System.Collections.Generic;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Works out which payroll week a date falls in, and what the pay period around it
    /// looks like for the contractor hours verification emails.
    ///
    /// Payroll numbers its weeks from its own week 1, and a week runs Sunday to Saturday.
    /// Week 1 is set in tblGlobalSettings ("Payroll Week 1 Starts"). It has to be set,
    /// or every payroll week number is wrong.
    /// </summary>
    public static class PayrollWeeks
    {
        public const string WeekOneSetting = "Payroll Week 1 Starts";
        public const string FortnightStartSetting = "Payroll Fortnight Starts";
        public const int LastWeekOfPayrollYear = 53;

        /// <summary>
        /// One payroll week. StartDate is the Sunday; the Saturday is StartDate.AddDays(6).
        /// </summary>
        public class Week
        {
            public int Number { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get { return StartDate.AddDays(6); } }
            public DateTime EndDateExclusive { get { return StartDate.AddDays(7); } }

            /// <summary>
            /// The lines of a timecard column header: "W/E", the Saturday as dd/MM/yy, and "(Hrs)".
            /// </summary>
            public string[] HeadingLines
            {
                get { return new[] { "W/E", EndDate.ToString("dd/MM/yy"), "(Hrs)" }; }
            }

            public string Heading
            {
                get { return string.Join(" ", HeadingLines); }
            }
        }

        /// <summary>
        /// A run of one or more consecutive payroll weeks covered by one verification sheet.
        /// </summary>
        public class Period
        {
            public List<Week> Weeks { get; private set; }

            public Period() { Weeks = new List<Week>(); }

            public int FirstWeek { get { return Weeks.Count == 0 ? 0 : Weeks[0].Number; } }
            public int LastWeek { get { return Weeks.Count == 0 ? 0 : Weeks[Weeks.Count - 1].Number; } }
            public DateTime StartDate { get { return Weeks[0].StartDate; } }
            public DateTime EndDate { get { return Weeks[Weeks.Count - 1].EndDate; } }
            public DateTime EndDateExclusive { get { return Weeks[Weeks.Count - 1].EndDateExclusive; } }

            /// <summary>
            /// More than one week means more than one timecard column.
            /// </summary>
            public bool ColumnPerWeek { get { return Weeks.Count > 1; } }

            /// <summary>
            /// False when the first week comes out below 1 or the last past 53, which
            /// means the week 1 setting is wrong.
            /// </summary>
            public bool WeekNumbersLookRight { get { return FirstWeek >= 1 && LastWeek <= LastWeekOfPayrollYear; } }
        }

        /// <summary>
        /// Two consecutive payroll weeks: an odd-numbered week followed by the even one after it.
        /// </summary>
        public class Fortnight
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public int FirstWeek { get; set; }
            public int SecondWeek { get; set; }

            public DateTime SecondWeekStart { get { return StartDate.AddDays(7); } }
            public DateTime EndDateExclusive { get { return EndDate.Date.AddDays(1); } }

            public bool WeekNumbersLookRight
            {
                get { return FirstWeek >= 1 && SecondWeek <= LastWeekOfPayrollYear; }
            }
        }

        /// <summary>
        /// The Sunday that starts the week this date falls in, which is the payroll
        /// week's first day.
        /// </summary>
        public static DateTime SundayOf(DateTime date)
        {
            DateTime day = date.Date;
            while (day.DayOfWeek != DayOfWeek.Sunday)
            {
                day = day.AddDays(-1);
            }
            return day;
        }

        /// <summary>
        /// The payroll week number a given week falls in, counting from the week it
        /// starts. A week starting on or after week 1's start is week 1 or later; one
        /// before is zero or negative, which only matters if someone sets week 1 wrongly.
        /// </summary>
        public static int WeekNumber(DateTime weekStart, DateTime weekOneStart)
        {
            DateTime weekOne = SundayOf(weekOneStart);
            DateTime week = SundayOf(weekStart);
            // Flooring rather than truncating keeps weeks before week 1 counting down through 0,
            // -1, -2, so the number never stalls at 1 on either side. Both dates are moved to
            // their Sunday first, so any day of a week gives the same number. For example, week 1
            // on 7 April and a week starting 28 April is 21 days later, so 21 / 7 + 1 = week 4.
            return (int)Math.Floor((week - weekOne).TotalDays / 7d) + 1;
        }

        /// <summary>
        /// The fortnight that contains the given week: an odd-numbered week starts it,
        /// an even-numbered week ends it.
        /// </summary>
        public static Fortnight FortnightContaining(DateTime weekInFortnight, DateTime weekOneStart)
        {
            int weekNumber = WeekNumber(weekInFortnight, weekOneStart);
            // Math.Abs is needed because C# % keeps the sign of the dividend, so week -1 % 2 is
            // -1. Without it a week before week 1 would never count as odd.
            bool oddWeek = Math.Abs(weekNumber % 2) == 1;
            DateTime weekCommences = SundayOf(weekInFortnight);
            // An even week is the second half of its fortnight, so the fortnight starts on the
            // Sunday seven days earlier. EndDate is then start plus 13 days, the Saturday of the
            // second week.
            DateTime start = oddWeek ? weekCommences : weekCommences.AddDays(-7);
            return new Fortnight
            {
                StartDate = start,
                EndDate = start.AddDays(13),
                FirstWeek = oddWeek ? weekNumber : weekNumber - 1,
                SecondWeek = oddWeek ? weekNumber + 1 : weekNumber
            };
        }

        /// <summary>
        /// The pay period the given week falls in: weeksPerPeriod weeks starting on the
        /// boundary that the period runs back to.
        ///
        /// Period boundaries are counted from the week periodAnchor falls in, or from
        /// week 1 when there is no anchor.
        /// </summary>
        public static Period PeriodContaining(DateTime weekInPeriod, DateTime weekOneStart, int weeksPerPeriod, DateTime? periodAnchor = null)
        {
            // A period of zero or fewer weeks would leave Weeks empty, and StartDate and EndDate
            // would then throw on Weeks[0], so it is clamped to one week.
            if (weeksPerPeriod < 1)
            {
                weeksPerPeriod = 1;
            }

            int weekNumber = WeekNumber(weekInPeriod, weekOneStart);
            DateTime weekCommences = SundayOf(weekInPeriod);

            int anchorWeek = periodAnchor.HasValue
                ? WeekNumber(periodAnchor.Value, weekOneStart)
                : 1;

            // The offset is how many weeks into its cycle this week is. For example, with an
            // anchor at week 2 and 4-week periods, week 9 gives (9 - 2) % 4 = 3, so the period
            // started at week 6 and covers weeks 6 to 9.
            int offsetFromAnchorCycle = (weekNumber - anchorWeek) % weeksPerPeriod;
            // C# % can return a negative result. For example, week 1 with the anchor at week 2
            // gives (1 - 2) % 2 = -1, which becomes 1 here. Without this step the period would
            // start after the week it is meant to contain.
            if (offsetFromAnchorCycle < 0)
            {
                offsetFromAnchorCycle += weeksPerPeriod;
            }

            // Both the dates and the week numbers are stepped back by the same offset, so that
            // Week.Number and Week.StartDate stay in step.
            DateTime periodStarts = weekCommences.AddDays(-7 * offsetFromAnchorCycle);
            int firstWeekNumber = weekNumber - offsetFromAnchorCycle;

            Period period = new Period();
            for (int i = 0; i < weeksPerPeriod; i++)
            {
                period.Weeks.Add(new Week
                {
                    Number = firstWeekNumber + i,
                    StartDate = periodStarts.AddDays(7 * i)
                });
            }

            return period;
        }

        /// <summary>
        /// Trims a period down to the weeks up to and including the week being run.
        /// If none of its weeks are, the period's first week is kept on its own.
        /// </summary>
        public static Period UpTo(Period period, DateTime weekBeingRun, DateTime weekOneStart)
        {
            if (period == null || period.Weeks.Count == 0)
            {
                return period;
            }

            int weekBeingRunNumber = WeekNumber(weekBeingRun, weekOneStart);

            Period trimmed = new Period();
            foreach (Week week in period.Weeks)
            {
                if (week.Number <= weekBeingRunNumber)
                {
                    trimmed.Weeks.Add(week);
                }
            }

            // A period must never come back empty, because StartDate, EndDate and Describe all
            // index Weeks[0].
            if (trimmed.Weeks.Count == 0)
            {
                trimmed.Weeks.Add(period.Weeks[0]);
            }

            return trimmed;
        }

        public static string Subject(Period period)
        {
            return "Payroll Hours Verification – " + Describe(period);
        }

        public static string Describe(Period period)
        {
            // Describe needs at least one week: StartDate and EndDate throw on an empty Period.
            string weeks = period.Weeks.Count == 1
                ? "Week " + period.FirstWeek
                : "Weeks " + period.FirstWeek + " to " + period.LastWeek;

            return weeks + " (" + period.StartDate.ToString("dd/MM/yyyy") + " to "
                + period.EndDate.ToString("dd/MM/yyyy") + ")";
        }

        public static string Subject(Fortnight fortnight)
        {
            return "Payroll Hours Verification – " + Describe(fortnight);
        }

        public static string Describe(Fortnight fortnight)
        {
            return "Weeks " + fortnight.FirstWeek + " & " + fortnight.SecondWeek
                + " (" + fortnight.StartDate.ToString("dd/MM/yyyy") + " to "
                + fortnight.EndDate.ToString("dd/MM/yyyy") + ")";
        }

        /// <summary>
        /// Week 1 of the payroll year, from settings - null if it has never been set,
        /// because every answer this gives is then wrong rather than merely unknown.
        /// </summary>
        public static DateTime? WeekOneStart()
        {
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(WeekOneSetting);
            // MinValue is treated as "never set". Returning a week 1 built from it would number
            // every week in the many tens of thousands.
            if (setting == null || setting.DateTimeValue == DateTime.MinValue)
            {
                return null;
            }
            // The stored value is moved to its Sunday on the way out as well, so a mid-week date
            // that was saved by other means still gives whole Sunday-to-Saturday weeks.
            return SundayOf(setting.DateTimeValue);
        }

        /// <summary>
        /// The Sunday the fortnightly pay cycle starts on, from settings - null if it
        /// has never been set.
        /// </summary>
        public static DateTime? FortnightStart()
        {
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(FortnightStartSetting);
            if (setting == null || setting.DateTimeValue == DateTime.MinValue)
            {
                return null;
            }
            return SundayOf(setting.DateTimeValue);
        }

        /// <summary>
        /// Saves the fortnight start. SundayOf turns whatever is entered into the
        /// Sunday, so a mid-week date does not come back shifted.
        /// </summary>
        public static void SaveFortnightStart(DateTime fortnightStart)
        {
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(FortnightStartSetting);
            if (setting == null)
            {
                setting = new tblGlobalSettings(Session.DefaultSession);
                setting.Setting = FortnightStartSetting;
            }
            // Creating the row when it is missing lets the first save and every later save go
            // through the same path.
            setting.DateTimeValue = SundayOf(fortnightStart);
            setting.Save();
        }

        /// <summary>
        /// Saves week 1 of the payroll year, as the Sunday of the date given.
        /// </summary>
        public static void SaveWeekOneStart(DateTime weekOneStart)
        {
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(WeekOneSetting);
            if (setting == null)
            {
                setting = new tblGlobalSettings(Session.DefaultSession);
                setting.Setting = WeekOneSetting;
            }
            setting.DateTimeValue = SundayOf(weekOneStart);
            setting.Save();
        }
    }
}

using System;
using System.Collections.Generic;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Turns a stretch of booked work and paid absence into the weekly
    /// average hours per person that the statutory form asks for.
    ///
    /// Pure calculation apart from the reads of booked work, paid absence
    /// and pay history.
    /// </summary>
    public static class TimesheetAverage
    {
        /// <summary>
        /// Whether weeks with no hours are left out of the divisor.
        /// </summary>
        public const bool SkipWeeksWithNoHours = true;

        /// <summary>
        /// Sums every week but counts only weeks above zero, so the divisor can be the weeks with
        /// hours or the whole range. For example, totals 40, 0 and 35 over 3 weeks give 37.5 when
        /// skipping empty weeks and 25 when not.
        /// </summary>
        public static double Average(IList<double> weeklyTotals, int weeksInRange, bool skipWeeksWithNoHours)
        {
            // A null list or a range of zero or fewer weeks gives 0 rather than dividing.
            if (weeklyTotals == null || weeksInRange <= 0) return 0;

            double total = 0;
            int paid = 0;
            foreach (double week in weeklyTotals)
            {
                total += week;
                if (week > 0) paid++;
            }

            // When skipping, weeksInRange is not used for dividing, only to reject an empty range
            // above.
            int divisor = skipWeeksWithNoHours ? paid : weeksInRange;
            // All-zero weeks with skipping on would otherwise divide by zero; 0 is returned
            // instead.
            if (divisor <= 0) return 0;

            // Rounded to two places with halves going up, so 37.125 becomes 37.13.
            return Math.Round(total / divisor, 2, MidpointRounding.AwayFromZero);
        }

        public const int RollingWeeks  = 52;
        public const int ReachBackWeeks = 104;

        /// <summary>
        /// The <see cref="RollingWeeks"/> weeks ending with the last
        /// finished week before the one containing <paramref name="asAt"/>.
        /// </summary>
        /// <param name="weekOneStart">
        /// The start of week one, used to number the first and last week.
        /// </param>
        public static Window RollingWindow(DateTime asAt, DateTime weekOneStart)
        {
            // Counts back from the Sunday of the week holding asAt, so the current, unfinished
            // week is never included.
            DateTime thisSunday = PayrollWeeks.SundayOf(asAt);
            DateTime lastFinishedSunday = thisSunday.AddDays(-7);
            // Going back 51 more weeks from the last finished Sunday gives 52 weeks counting that
            // one.
            DateTime start = lastFinishedSunday.AddDays(-(RollingWeeks * 7 - 7));

            return new Window
            {
                Start        = start,
                EndExclusive = lastFinishedSunday.AddDays(7),
                FirstWeek    = PayrollWeeks.WeekNumber(start,             weekOneStart),
                LastWeek     = PayrollWeeks.WeekNumber(lastFinishedSunday, weekOneStart),
            };
        }

        /// <summary>
        /// Booked work and paid absence from the same dates, in the same
        /// weeks, one list per person with any hours and one entry per week
        /// in it, as hours not minutes.
        ///
        /// Weeks count from <paramref name="start"/> in whole weeks, so
        /// week zero is the <paramref name="start"/> week whatever day it
        /// begins on.
        /// </summary>
        public static Dictionary<int, List<double>> WeeklyHours(DateTime start, DateTime endExclusive)
        {
            var minutes = new Dictionary<int, double[]>();
            // Rounded rather than truncated, so a span a day or so off a whole number of weeks
            // still gives the nearer count. For example, 365 days gives 52.
            int weeks = (int)Math.Round((endExclusive.Date - start.Date).TotalDays / 7);
            // No weeks means no queries are run and an empty dictionary comes back.
            if (weeks <= 0) return new Dictionary<int, List<double>>();

            // Both sources add into the same per-week minute totals, so a week's figure is work
            // plus paid absence.
            AddBookedWork (minutes, start, endExclusive, weeks);
            AddPaidAbsence(minutes, start, endExclusive, weeks);

            var weekly = new Dictionary<int, List<double>>();
            foreach (KeyValuePair<int, double[]> person in minutes)
            {
                var list = new List<double>();
                foreach (double m in person.Value)
                    list.Add(m == 0 ? 0 : Math.Round(m / 60, 2, MidpointRounding.AwayFromZero));
                weekly[person.Key] = list;
            }
            return weekly;
        }

        /// <summary>
        /// The contracted hours on the pay history record in force in each
        /// week, per person, keyed by week index.
        /// </summary>
        public static Dictionary<int, double[]> ContractedHoursByWeek(DateTime start, DateTime endExclusive)
        {
            var week = new Dictionary<int, double[]>();
            // Week count worked out the same way as in WeeklyHours, so week indexes in both line
            // up for the same dates.
            int weeks = (int)Math.Round((endExclusive.Date - start.Date).TotalDays / 7);
            if (weeks <= 0) return week;

            var rows = new System.Data.DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT Personnel_ID, From_Date, Until_Date, ISNULL(Contracted_Hrs, 0) AS Contracted_Hrs " +
                "FROM   tblPersonnelPayHistory " +
                "WHERE  From_Date < '" + SqlDate(endExclusive) + "' " +
                "  AND  (Until_Date IS NULL OR Until_Date >= '" + SqlDate(start) + "') " +
                "ORDER BY Personnel_ID, From_Date");

            foreach (System.Data.DataRow row in rows.Rows)
            {
                if (row["Personnel_ID"] == DBNull.Value) continue;

                int personnelId = Convert.ToInt32(row["Personnel_ID"]);
                double hours    = Convert.ToDouble(row["Contracted_Hrs"]);
                DateTime from   = Convert.ToDateTime(row["From_Date"]);
                DateTime until  = row["Until_Date"] == DBNull.Value
                                  ? DateTime.MaxValue
                                  : Convert.ToDateTime(row["Until_Date"]);

                // Everyone with a record reaching the range gets an array, with 0 in weeks no
                // record covers.
                if (!week.ContainsKey(personnelId)) week[personnelId] = new double[weeks];

                // Rows come ordered by From_Date, so where records overlap a week, the latest
                // starting one sets it.
                for (int index = 0; index < weeks; index++)
                {
                    DateTime weekStart = start.AddDays(7 * index);

                    // A record only needs to reach the week for that week to
                    // count; later records overwrite earlier ones.
                    if (from.Date < weekStart.AddDays(7) && until.Date >= weekStart)
                        week[personnelId][index] = hours;
                }
            }

            return week;
        }

        /// <summary>
        /// Each person's statutory reference average, with how it was made
        /// up.
        ///
        /// Walks back from the newest finished week through at most
        /// <see cref="ReachBackWeeks"/> weeks, taking up to
        /// <see cref="RollingWeeks"/> weeks with hours. Only weeks with hours
        /// feed the average.
        /// </summary>
        public static Dictionary<int, Reference> Statutory(DateTime asAt, DateTime weekOneStart)
        {
            var references = new Dictionary<int, Reference>();

            DateTime thisSunday       = PayrollWeeks.SundayOf(asAt);
            DateTime lastFinishedWeek = thisSunday.AddDays(-7);
            // Reaches back 104 weeks ending with the last finished week, so that up to 52 weeks
            // with hours can be found past empty ones.
            DateTime start            = lastFinishedWeek.AddDays(-(ReachBackWeeks * 7 - 7));
            DateTime endExclusive     = lastFinishedWeek.AddDays(7);

            var weekly            = WeeklyHours(start, endExclusive);
            var contractedByPerson = ContractedHoursByWeek(start, endExclusive);

            foreach (KeyValuePair<int, List<double>> entry in weekly)
            {
                List<double> week        = entry.Value;
                double[]     contracted  = contractedByPerson.ContainsKey(entry.Key)
                                           ? contractedByPerson[entry.Key]
                                           : null;

                var paid            = new List<double>();
                int weeksLookedBack = 0;
                int weeksOvertime   = 0;

                // Walks from the newest week backwards and stops once 52 weeks with hours are
                // taken or the range runs out.
                for (int index = week.Count - 1; index >= 0 && paid.Count < RollingWeeks; index--)
                {
                    // Counts empty weeks too, so WeeksLookedBack shows how far the walk went, not
                    // how many weeks fed the average.
                    weeksLookedBack++;
                    if (week[index] <= 0) continue; // nothing booked and nothing paid

                    paid.Add(week[index]);

                    // No record covering the week means no contract to be
                    // over.
                    double contract = contracted != null && index < contracted.Length
                                      ? contracted[index] : 0;
                    // A zero contract never counts as overtime, whether the record says 0 or none
                    // covers the week.
                    if (contract > 0 && week[index] > contract) weeksOvertime++;
                }

                // People whose weeks in the reach-back are all empty get no reference at all.
                if (paid.Count == 0) continue;

                references[entry.Key] = new Reference
                {
                    Average          = Average(paid, paid.Count, false),
                    PaidWeeks        = paid.Count,
                    WeeksLookedBack  = weeksLookedBack,
                    WeeksOverContract = weeksOvertime,
                };
            }

            return references;
        }

        /// <summary>
        /// The average over a caller's own window, by person id, dividing
        /// by the weeks with hours. The result carries the number of weeks
        /// in the window.
        /// </summary>
        public static Result Over(DateTime start, DateTime endExclusive)
        {
            var result = new Result();
            // Weeks is set on the result even when it is zero or negative, so the caller can see
            // the window was empty.
            int weeks  = (int)Math.Round((endExclusive.Date - start.Date).TotalDays / 7);
            result.Weeks = weeks;
            if (weeks <= 0) return result;

            var weekly = WeeklyHours(start, endExclusive);
            foreach (KeyValuePair<int, List<double>> person in weekly)
                result.ByPersonnelId[person.Key] = Average(person.Value, weeks, true);

            return result;
        }

        /// <summary>
        /// Booked work, in minutes, by the week it falls in. The week index
        /// is computed in the database from <paramref name="start"/>.
        /// </summary>
        private static void AddBookedWork(Dictionary<int, double[]> minutes, DateTime start, DateTime endExclusive, int weeks)
        {
            var rows = new System.Data.DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT Entered_By, " +
                "       DATEDIFF(day, '" + SqlDate(start) + "', Booking_Date) / 7 AS WeekIndex, " +
                "       SUM(DATEDIFF(minute, Start_Time, End_Time)) AS Minutes " +
                "FROM   tblSFDCEntries " +
                "WHERE  ISNULL(Second_MC, 0) = 0 AND ISNULL(Lights_Out, 0) = 0 " +
                "  AND  Machine_No < '10000' " +
                "  AND  Booking_Date >= '" + SqlDate(start) + "' " +
                "  AND  Booking_Date <  '" + SqlDate(endExclusive) + "' " +
                "  AND  Start_Time IS NOT NULL AND End_Time IS NOT NULL " +
                "GROUP BY Entered_By, DATEDIFF(day, '" + SqlDate(start) + "', Booking_Date) / 7");

            Accumulate(minutes, rows, "Entered_By", weeks);
        }

        /// <summary>
        /// Paid absence, in minutes, by the week its date falls in.
        /// </summary>
        private static void AddPaidAbsence(Dictionary<int, double[]> minutes, DateTime start, DateTime endExclusive, int weeks)
        {
            var rows = new System.Data.DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT Owner_ID, " +
                "       DATEDIFF(day, '" + SqlDate(start) + "', [Date]) / 7 AS WeekIndex, " +
                "       SUM(DATEDIFF(minute, Start_Time, End_Time)) AS Minutes " +
                "FROM   tblDateKeeperEvents " +
                "WHERE  Hol_Abs_Sick_Record = 1 " +
                "  AND  Event_Type IN (" + Quoted(PaidAbsence) + ") " +
                "  AND  [Date] >= '" + SqlDate(start) + "' " +
                "  AND  [Date] <  '" + SqlDate(endExclusive) + "' " +
                "  AND  Owner_ID IS NOT NULL " +
                "  AND  Start_Time IS NOT NULL AND End_Time IS NOT NULL " +
                "GROUP BY Owner_ID, DATEDIFF(day, '" + SqlDate(start) + "', [Date]) / 7");

            Accumulate(minutes, rows, "Owner_ID", weeks);
        }

        /// <summary>
        /// Adds each (person, week) row's minutes, so a person appearing in
        /// both booked work and paid absence for the same week gets both.
        /// </summary>
        private static void Accumulate(Dictionary<int, double[]> minutes, System.Data.DataTable rows, string personColumn, int weeks)
        {
            foreach (System.Data.DataRow row in rows.Rows)
            {
                if (row[personColumn] == DBNull.Value || row["WeekIndex"] == DBNull.Value) continue;

                int personnelId = Convert.ToInt32(row[personColumn]);
                int weekIndex   = Convert.ToInt32(row["WeekIndex"]);
                // Week indexes outside 0 to weeks-1 are dropped, so a count rounded down by a day
                // cannot overflow the array.
                if (weekIndex < 0 || weekIndex >= weeks) continue;

                if (!minutes.ContainsKey(personnelId)) minutes[personnelId] = new double[weeks];

                // A null minute sum adds nothing, but still creates the person's array.
                double added = row["Minutes"] == DBNull.Value ? 0 : Convert.ToDouble(row["Minutes"]);
                minutes[personnelId][weekIndex] += added;
            }
        }

        public class Result
        {
            public Dictionary<int, double> ByPersonnelId { get; private set; }
            public int Weeks { get; set; }

            public Result()
            {
                ByPersonnelId = new Dictionary<int, double>();
            }

            /// <summary>0 for anybody with no hours in the window.</summary>
            public double For(int personnelId)
            {
                // Anybody without hours in the window reads as 0, not as missing.
                if (!ByPersonnelId.ContainsKey(personnelId)) return 0;
                return ByPersonnelId[personnelId];
            }
        }

        public sealed class Window
        {
            public DateTime Start;
            public DateTime EndExclusive;
            public int FirstWeek;
            public int LastWeek;

            public override string ToString()
            {
                return "weeks " + FirstWeek + " to " + LastWeek + ", " +
                       Start.ToString("dd/MM/yyyy") + " to " + EndExclusive.AddDays(-1).ToString("dd/MM/yyyy");
            }
        }

        public sealed class Reference
        {
            public double Average;
            public int    PaidWeeks;
            public int    WeeksLookedBack;
            public int    WeeksOverContract;

            /// <summary>
            /// Fewer weeks with hours were found than the rolling span asks for.
            /// </summary>
            public bool Short
            {
                get { return PaidWeeks < TimesheetAverage.RollingWeeks; }
            }
        }

        // Absence event types that count as paid weeks.
        private static readonly string[] PaidAbsence = new[]
        {
            "Holiday - Annual",
            "Holiday - Bank",
            "Holiday - Shutdown",
            "Sickness - Paid",
            "Absence - Paid"
        };

        private static string Quoted(string[] values)
        {
            var quoted = new List<string>();
            // Single quotes are doubled so each name stays one SQL string literal.
            foreach (string value in values) quoted.Add("'" + value.Replace("'", "''") + "'");
            return string.Join(", ", quoted.ToArray());
        }

        private static string SqlDate(DateTime date)
        {
            return NORNEREN.Common_Code.SqlDate.For(date);
        }
    }
}

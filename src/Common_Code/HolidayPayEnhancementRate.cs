/*
 * Works out, for each person, how far their average hourly gross pay over a window of weeks lies
 * above a basic rate. Over reads four tables into memory: booked work minutes and paid absence
 * minutes per person and week index, the pay arrangement in force each week, and overtime limits
 * per person. For each person and week it bands the hours through TimesheetWeekCalculator, prices
 * them with GrossPay at that week's hourly rate, and sums gross pay and unweighted paid hours into
 * Totals. Result.For turns one person's totals into an enhancement through Enhancement, and Window
 * gives the 52 week span ending at a week start.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The holiday pay enhancement rate for one holiday week.
    ///
    /// The divisor is the hours actually paid for, which is partly working time and partly
    /// holiday, sickness and paid absence.
    ///
    /// The enhancement is the extra pay per holiday hour:
    ///
    ///   enhancement = gross pay for the 52 weeks / hours paid for those weeks - basic rate
    ///
    /// Gross pay is worked out from TimesheetWeekCalculator's band breakdown (OT1 and OT2
    /// limits), priced by GrossPay at the hourly rate in force each week.
    ///
    /// Worked as totals over the whole window rather than as an average of weekly figures.
    /// </summary>
    public static class HolidayPayEnhancementRate
    {
        /// <summary>The weeks in the window.</summary>
        public const int ReferenceWeeks = 52;

        /// <summary>
        /// These are keys into the absence dictionary built from PaidAbsence, so each must match an
        /// entry there exactly or WeekOf throws a KeyNotFoundException.
        /// </summary>
        private const string HolidayAnnual = "Holiday - Annual";
        private const string HolidayBank = "Holiday - Bank";
        private const string HolidayShutdown = "Holiday - Shutdown";
        private const string SicknessPaid = "Sickness - Paid";
        private const string AbsencePaid = "Absence - Paid";

        /// <summary>
        /// Stands in for a missing overtime limit; it is far above the 168 hours a week can hold,
        /// so no week reaches it.
        /// </summary>
        private const double NoLimit = 100000.0;

        /// <summary>
        /// One person's sums over the window, filled week by week in Over.
        /// </summary>
        public sealed class Totals
        {
            /// <summary>Gross pay over the window: worked hours by band at the hourly rate ruling in each week, plus holiday, sickness and paid absence.</summary>
            public double GrossPay;

            /// <summary>Hours paid over the window: worked hours, annual, shutdown and bank holiday, sickness and paid absence.</summary>
            public double PaidHours;

            /// <summary>How many weeks contributed, so a short answer shows that it is short.</summary>
            public int PaidWeeks;
        }

        public sealed class Result
        {
            /// <summary>
            /// Holds only people whose paid hours came to more than zero; anyone else is absent
            /// rather than stored with zeros.
            /// </summary>
            public Dictionary<int, Totals> ByPersonnelId { get; private set; }

            /// <summary>How many weeks the window actually contained.</summary>
            public int Weeks { get; set; }

            public Result()
            {
                ByPersonnelId = new Dictionary<int, Totals>();
            }

            /// <summary>
            /// Null both for a person not in the dictionary and, through Enhancement, for a missing
            /// basic rate.
            /// </summary>
            public double? For(int personnelId, double? basicRate)
            {
                Totals totals;
                if (!ByPersonnelId.TryGetValue(personnelId, out totals))
                    return null;

                return Enhancement(totals.GrossPay, totals.PaidHours, basicRate);
            }
        }

        // tblDateKeeperEvents.Event_Type values that count towards hours paid.
        private static readonly string[] PaidAbsence = new string[]
        {
            "Holiday - Annual",
            "Holiday - Bank",
            "Holiday - Shutdown",
            "Sickness - Paid",
            "Absence - Paid"
        };

        /// <summary>
        /// The 52 week window in front of a week start date - 7 * 52 = 364 days.
        /// </summary>
        public static void Window(DateTime weekStartDate, out DateTime start, out DateTime endExclusive)
        {
            // Time of day is dropped, so the window is whole days and the week start itself falls
            // outside it.
            endExclusive = weekStartDate.Date;
            start = endExclusive.AddDays(-(7 * ReferenceWeeks));
        }

        /// <summary>Average hourly pay over the window, or null where there were no hours paid at all.</summary>
        public static double? AverageHourlyPaid(double grossPay, double paidHours)
        {
            // Zero or negative hours give null, so a person with nothing paid never divides by
            // zero.
            if (paidHours <= 0.0)
                return null;

            return grossPay / paidHours;
        }

        /// <summary>
        /// The rate per hour above basic a holiday week is held at.
        ///
        /// Null where basic rate is missing or there were no hours paid.
        ///
        /// Clamped at zero so a person whose basic rate has risen above their past average
        /// gross rate is held at basic, never below.
        /// </summary>
        public static double? Enhancement(double grossPay, double paidHours, double? basicRate)
        {
            if (!basicRate.HasValue)
                return null;

            double? averageHourlyPaid = AverageHourlyPaid(grossPay, paidHours);

            if (!averageHourlyPaid.HasValue)
                return null;

            // Example: 20800.00 gross over 2080 paid hours averages 10.00; at a basic rate of 9.50
            // the enhancement is 0.50, while at 10.50 it comes to -0.50 and is raised to 0.
            double enhancement = averageHourlyPaid.Value - basicRate.Value;

            if (enhancement < 0.0)
                enhancement = 0.0;

            // Rounded once, after the clamp, so the clamp never leaves a negative pence value.
            return Math.Round(enhancement, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Every personnel id with booked work or paid absence in the window, so a person with
        /// holiday taken but no booked work in the window is still worked out.
        /// </summary>
        public static Result Over(DateTime start, DateTime endExclusive)
        {
            var result = new Result();

            // The week count is rounded, not truncated: 364 days gives 52 and a 10 day span gives
            // 1, and the per-week arrays and week indexes below are all sized from this number.
            int weeks = (int)Math.Round((endExclusive.Date - start.Date).TotalDays / 7.0);

            result.Weeks = weeks;

            if (weeks <= 0)
                return result;

            // Working time is read off the timesheet and paid absence off tblDateKeeperEvents.
            var bookedMinutes = new Dictionary<int, double[]>();
            // Kept per event type so holiday, bank holiday, sickness and absence can be priced
            // into their own bands.
            var absenceMinutes = new Dictionary<string, Dictionary<int, double[]>>();

            // Every type gets an empty dictionary up front, so lookups by type in WeekOf always
            // find one even when that type had no rows.
            foreach (string eventType in PaidAbsence)
            {
                absenceMinutes[eventType] = new Dictionary<int, double[]>();
            }

            AddBookedWork(bookedMinutes, start, endExclusive, weeks);
            AddPaidAbsence(absenceMinutes, start, endExclusive, weeks);

            // Each person maps to an array of one PayTerms slot per week, null for weeks before
            // their first arrangement.
            var paidByWeek = PayTermsByWeek(start, weeks);
            Dictionary<int, Limits> limits = OvertimeLimits();

            // People with paid absence but no booked work are included, which is why the union is
            // taken.
            foreach (int personnelId in PeopleAppearing(bookedMinutes, absenceMinutes))
            {
                Totals totals = new Totals();

                for (int week = 0; week < weeks; week++)
                {
                    // A person with no pay history, or a week before their first arrangement, has
                    // no terms and is skipped, as is any arrangement not paid per hour.
                    PayTerms terms = paidByWeek.ContainsKey(personnelId) ? paidByWeek[personnelId][week] : null;

                    if (terms == null || !terms.HourlyRate.HasValue)
                        continue;

                    Week hours = WeekOf(bookedMinutes, absenceMinutes, personnelId, week);

                    // A week with no booked work and no paid absence adds nothing and is not
                    // counted as a paid week.
                    if (hours.Total == 0.0)
                        continue;

                    // OT1/OT2 limits come from the person's clocking pattern.
                    TimesheetWeekCalculator.Arrangement dayArrangement = ArrangementFor(terms, limits, personnelId);

                    // Band is given the whole week and its worked part, so absence hours can count
                    // towards the total while only worked hours are split into basic and overtime
                    // bands.
                    var breakdown = TimesheetWeekCalculator.Band(dayArrangement, hours.Total, hours.Working);

                    // The worked bands are filled only when the breakdown reports contracted
                    // hours; otherwise the week is priced on its absence hours alone.
                    var grossHours = new GrossPay.Hours
                    {
                        Basic = breakdown.HasContractedHours ? Round(breakdown.Basic) : 0.0,
                        OtBasic = breakdown.HasContractedHours ? Round(breakdown.OT_Basic) : 0.0,
                        Ot1 = breakdown.HasContractedHours ? Round(breakdown.OT1) : 0.0,
                        Ot2 = breakdown.HasContractedHours ? Round(breakdown.OT2) : 0.0,
                        Holiday = hours.HolidayAnnual + hours.HolidayShutdown,
                        BankHoliday = hours.HolidayBank,
                        SickPaid = hours.SicknessPaid,
                        AbsencePaid = hours.AbsencePaid,
                        Ot1Multiplier = terms.Ot1Multiplier,
                        Ot2Multiplier = terms.Ot2Multiplier
                    };

                    double? gross = GrossPay.Total(terms.HourlyRate, grossHours);

                    if (!gross.HasValue)
                        continue;

                    // Paid hours are summed without multipliers, so overtime raises gross pay
                    // faster than hours and lifts the average above basic.
                    double paid = grossHours.Basic + grossHours.OtBasic + grossHours.Ot1 + grossHours.Ot2 + grossHours.Holiday + grossHours.BankHoliday + grossHours.SickPaid + grossHours.AbsencePaid;

                    // A week with neither gross pay nor paid hours contributes nothing and is
                    // not counted.
                    double grossValue = gross.Value;

                    // A week is counted only when it carries gross pay or paid hours, so PaidWeeks
                    // reflects weeks that contributed.
                    if (grossValue == 0.0 && paid == 0.0)
                        continue;

                    totals.GrossPay += grossValue;
                    totals.PaidHours += paid;
                    totals.PaidWeeks++;
                }

                // Leaving these people out makes Result.For return null for them rather than an
                // enhancement built on no hours.
                if (totals.PaidHours <= 0.0)
                    continue;

                result.ByPersonnelId[personnelId] = totals;
            }

            return result;
        }

        /// <summary>
        /// One person's hours for one week: booked work plus paid absence as the total, and the
        /// worked part as the total less the absence.
        /// </summary>
        private sealed class Week
        {
            /// <summary>
            /// Hours, rounded to two places, of booked work plus every paid absence type.
            /// </summary>
            public double Total;
            /// <summary>
            /// Total less all absence hours; each part is rounded separately, so this can differ
            /// from the unrounded worked time by a few hundredths.
            /// </summary>
            public double Working;
            public double HolidayAnnual;
            public double HolidayBank;
            public double HolidayShutdown;
            public double SicknessPaid;
            public double AbsencePaid;
        }

        private static Week WeekOf(Dictionary<int, double[]> booked, Dictionary<string, Dictionary<int, double[]>> absence, int personnelId, int week)
        {
            // Example: 2400 booked minutes plus 480 minutes of annual holiday give 2880 minutes, a
            // Total of 48.00, HolidayAnnual of 8.00 and Working of 40.00.
            double totalMinutes = Minutes(booked, personnelId, week);

            foreach (string eventType in PaidAbsence)
            {
                totalMinutes += Minutes(absence[eventType], personnelId, week);
            }

            double holidayAnnual = Hours(absence[HolidayAnnual], personnelId, week);
            double holidayBank = Hours(absence[HolidayBank], personnelId, week);
            double holidayShutdown = Hours(absence[HolidayShutdown], personnelId, week);
            double sicknessPaid = Hours(absence[SicknessPaid], personnelId, week);
            double absencePaid = Hours(absence[AbsencePaid], personnelId, week);

            double total = Round(totalMinutes / 60.0);

            return new Week
            {
                Total = total,
                Working = total - (holidayAnnual + holidayBank + holidayShutdown + sicknessPaid + absencePaid),
                HolidayAnnual = holidayAnnual,
                HolidayBank = holidayBank,
                HolidayShutdown = holidayShutdown,
                SicknessPaid = sicknessPaid,
                AbsencePaid = absencePaid
            };
        }

        /// <summary>
        /// Returns 0 when the person has no array or the week falls outside it, so callers never
        /// need to check either.
        /// </summary>
        private static double Minutes(Dictionary<int, double[]> byPerson, int personnelId, int week)
        {
            double[] weeks;
            if (byPerson == null || !byPerson.TryGetValue(personnelId, out weeks))
                return 0.0;

            if (week < 0 || week >= weeks.Length)
                return 0.0;

            return weeks[week];
        }

        private static double Hours(Dictionary<int, double[]> byPerson, int personnelId, int week)
        {
            double minutes = Minutes(byPerson, personnelId, week);

            // Returns 0 at once for a zero value, before the divide and round.
            if (minutes == 0.0)
                return 0.0;

            return Round(minutes / 60.0);
        }

        private static double Round(double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Gives each id once, booked work ids first and then absence ids in the order met, with
        /// the set stopping duplicates across the event types.
        /// </summary>
        private static List<int> PeopleAppearing(Dictionary<int, double[]> booked, Dictionary<string, Dictionary<int, double[]>> absence)
        {
            var ids = new HashSet<int>();
            var list = new List<int>();

            foreach (int personnelId in booked.Keys)
            {
                if (ids.Add(personnelId))
                    list.Add(personnelId);
            }

            foreach (var byPerson in absence.Values)
            {
                foreach (int personnelId in byPerson.Keys)
                {
                    if (ids.Add(personnelId))
                        list.Add(personnelId);
                }
            }

            return list;
        }

        private static TimesheetWeekCalculator.Arrangement ArrangementFor(PayTerms terms, Dictionary<int, Limits> limits, int personnelId)
        {
            // A person with no clocking pattern row gets a Limits with both limits at NoLimit.
            Limits personLimits = limits.ContainsKey(personnelId) ? limits[personnelId] : new Limits();

            // Contracted hours come from the week's pay terms and the limits from the person's
            // clocking pattern, so one arrangement mixes both sources.
            return new TimesheetWeekCalculator.Arrangement
            {
                HasContractedHours = terms.HasContractedHours,
                ContractedHours = terms.ContractedHours,
                OT1Limit = personLimits.Ot1,
                OT2Limit = personLimits.Ot2,

                // OT1 is paid at basic when its multiplier is 1.0.
                OT1PaidAtBasicRate = terms.Ot1Multiplier == 1.0
            };
        }

        private sealed class PayTerms
        {
            public double? HourlyRate;
            public double Ot1Multiplier;
            public double Ot2Multiplier;

            /// <summary>Contracted_Hrs from the pay history row.</summary>
            public double ContractedHours;

            /// <summary>
            /// Set to true for every row read in PayTermsByWeek.
            /// </summary>
            public bool HasContractedHours;
        }

        private sealed class Limits
        {
            /// <summary>
            /// A person with no clocking pattern row keeps these.
            /// </summary>
            public double Ot1 = NoLimit;
            public double Ot2 = NoLimit;
        }

        /// <summary>
        /// Reads every pay history row starting before the window ends, including ones started
        /// before it, because those may still be in force in its first weeks.
        /// </summary>
        private static Dictionary<int, PayTerms[]> PayTermsByWeek(DateTime start, int weeks)
        {
            var byPerson = new Dictionary<int, PayTerms[]>();
            // Recomputed from the week count, so it matches the end Over used only when that span
            // is a whole number of weeks.
            DateTime endExclusive = start.AddDays(7 * weeks);

            DataTable rates = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rates,
                "SELECT Personnel_ID, From_Date, Per, Amount,"
                + "        ISNULL(OT_1_Multipier, 0) AS OT_1_Multipier,"
                + "        ISNULL(OT_2_Multipier, 0) AS OT_2_Multipier,"
                + "        Contracted_Hrs"
                + " FROM   tblPersonnelPayHistory"
                + " WHERE  From_Date < '" + SqlDate(endExclusive) + "'"
                + " ORDER BY Personnel_ID, From_Date");

            // One arrangement applies in a week: the latest one that had started by then.
            var walking = new Dictionary<int, DateTime>();

            foreach (DataRow row in rates.Rows)
            {
                if (row["Personnel_ID"] == DBNull.Value || row["From_Date"] == DBNull.Value)
                    continue;

                int personnelId = Convert.ToInt32(row["Personnel_ID"]);
                DateTime fromDate = Convert.ToDateTime(row["From_Date"]).Date;

                // Rows arrive ordered by person and date, so a second row for the same person and
                // date follows the first directly and is skipped, leaving the first one in force.
                if (walking.ContainsKey(personnelId) && walking[personnelId] == fromDate)
                    continue;

                walking[personnelId] = fromDate;

                if (!byPerson.ContainsKey(personnelId))
                    byPerson[personnelId] = new PayTerms[weeks];

                var terms = new PayTerms
                {
                    HourlyRate = GrossPay.HourlyRate(Text(row, "Per"), Number(row, "Amount")),
                    Ot1Multiplier = Number(row, "OT_1_Multipier"),
                    Ot2Multiplier = Number(row, "OT_2_Multipier"),
                    HasContractedHours = true,
                    ContractedHours = Number(row, "Contracted_Hrs")
                };

                // Later rows overwrite earlier ones for every week starting on or after their
                // From_Date, so each week ends with the latest arrangement started by its start.
                // Example: a row dated ten days into the window applies from week 2, whose start
                // is day 14.
                for (int week = 0; week < weeks; week++)
                {
                    if (fromDate <= start.AddDays(7 * week).Date)
                        byPerson[personnelId][week] = terms;
                }
            }

            return byPerson;
        }

        /// <summary>
        /// Builds one Limits per person from their clocking pattern; a null limit becomes NoLimit.
        /// </summary>
        private static Dictionary<int, Limits> OvertimeLimits()
        {
            var byPerson = new Dictionary<int, Limits>();

            DataTable data = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(data,
                "SELECT tblPersonnel.Personnel_ID, tblClockingPatterns.OT1_Hours_Limit,"
                + "        tblClockingPatterns.OT2_Hours_Limit"
                + " FROM   tblClockingPatterns INNER JOIN tblPersonnel ON tblPersonnel.Clocking_ID = tblClockingPatterns.CP_ID");

            foreach (DataRow row in data.Rows)
            {
                if (row["Personnel_ID"] == DBNull.Value)
                    continue;

                // If the join returns more than one row for a person, the last one read is kept.
                byPerson[Convert.ToInt32(row["Personnel_ID"])] = new Limits
                {
                    Ot1 = row["OT1_Hours_Limit"] == DBNull.Value ? NoLimit : Convert.ToDouble(row["OT1_Hours_Limit"]),
                    Ot2 = row["OT2_Hours_Limit"] == DBNull.Value ? NoLimit : Convert.ToDouble(row["OT2_Hours_Limit"])
                };
            }

            return byPerson;
        }

        /// <summary>
        /// Sums booked minutes per person, using Entered_By as the person key, and per week index,
        /// where the index is whole days from the window start divided by 7.
        /// </summary>
        private static void AddBookedWork(Dictionary<int, double[]> minutes, DateTime start, DateTime endExclusive, int weeks)
        {
            DataTable rows = new DataTable();
            // Minutes come from whole seconds plus the millisecond parts of the two times, so
            // fractions of a minute are kept.
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT Entered_By,"
                + "        DATEDIFF(day, '" + SqlDate(start) + "', Booking_Date) / 7 AS WeekIndex,"
                + "        SUM(DATEDIFF(second, Start_Time, End_Time) / 60.0"
                + "          + (DATEPART(millisecond, End_Time)"
                + "           - DATEPART(millisecond, Start_Time)) / 60000.0) AS Minutes"
                + " FROM   tblSFDCEntries"
                + " WHERE  ISNULL(Second_MC, 0) = 0 AND ISNULL(Lights_Out, 0) = 0"
                + "   AND  Machine_No < '10000'"
                + "   AND  Booking_Date >= '" + SqlDate(start) + "'"
                + "   AND  Booking_Date <  '" + SqlDate(endExclusive) + "'"
                + "   AND  Start_Time IS NOT NULL AND End_Time IS NOT NULL"
                + " GROUP BY Entered_By, DATEDIFF(day, '" + SqlDate(start) + "', Booking_Date) / 7");

            Accumulate(minutes, rows, "Entered_By", weeks);
        }

        /// <summary>
        /// Sums minutes per owner, event type and week index for the paid absence types only,
        /// within the window.
        /// </summary>
        private static void AddPaidAbsence(Dictionary<string, Dictionary<int, double[]>> absence, DateTime start, DateTime endExclusive, int weeks)
        {
            DataTable rows = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT Owner_ID, Event_Type,"
                + "        DATEDIFF(day, '" + SqlDate(start) + "', [Date]) / 7 AS WeekIndex,"
                + "        SUM(DATEDIFF(minute, Start_Time, End_Time)) AS Minutes"
                + " FROM   tblDateKeeperEvents"
                + " WHERE  Hol_Abs_Sick_Record = 1"
                + "   AND  Event_Type IN (" + Quoted(PaidAbsence) + ")"
                + "   AND  [Date] >= '" + SqlDate(start) + "'"
                + "   AND  [Date] <  '" + SqlDate(endExclusive) + "'"
                + "   AND  Owner_ID IS NOT NULL"
                + "   AND  Start_Time IS NOT NULL AND End_Time IS NOT NULL"
                + " GROUP BY Owner_ID, Event_Type, DATEDIFF(day, '" + SqlDate(start) + "', [Date]) / 7");

            foreach (DataRow row in rows.Rows)
            {
                // A null event type becomes an empty string, which is not a key, so the row is
                // dropped.
                string eventType = row["Event_Type"] == DBNull.Value ? "" : Convert.ToString(row["Event_Type"]);

                if (absence.ContainsKey(eventType))
                    AccumulateRow(absence[eventType], row, "Owner_ID", weeks);
            }
        }

        private static void Accumulate(Dictionary<int, double[]> minutes, DataTable rows, string personColumn, int weeks)
        {
            foreach (DataRow row in rows.Rows)
            {
                AccumulateRow(minutes, row, personColumn, weeks);
            }
        }

        /// <summary>
        /// Rows with a null person or week index, or an index outside 0 to weeks - 1, are ignored;
        /// the array for a person is created on first use.
        /// </summary>
        private static void AccumulateRow(Dictionary<int, double[]> minutes, DataRow row, string personColumn, int weeks)
        {
            if (row[personColumn] == DBNull.Value || row["WeekIndex"] == DBNull.Value)
                return;

            int personnelId = Convert.ToInt32(row[personColumn]);
            int week = Convert.ToInt32(row["WeekIndex"]);

            if (week < 0 || week >= weeks)
                return;

            if (!minutes.ContainsKey(personnelId))
                minutes[personnelId] = new double[weeks];

            // A null minutes total adds nothing, but it still creates the person's array, so that
            // person is still worked out in Over.
            double value = row["Minutes"] == DBNull.Value ? 0.0 : Convert.ToDouble(row["Minutes"]);
            minutes[personnelId][week] += value;
        }

        private static string Text(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? "" : Convert.ToString(row[column]);
        }

        /// <summary>
        /// A null value reads as 0, which is also what the ISNULL defaults in the pay history query
        /// give for multipliers.
        /// </summary>
        private static double Number(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0.0 : Convert.ToDouble(row[column]);
        }

        private static string Quoted(string[] values)
        {
            var quoted = new List<string>();

            foreach (string value in values)
            {
                // Single quotes inside a value are doubled so each value stays one SQL string
                // literal.
                quoted.Add("'" + value.Replace("'", "''") + "'");
            }

            return string.Join(", ", quoted.ToArray());
        }

        private static string SqlDate(DateTime date) => NORNEREN.Common_Code.SqlDate.For(date);
    }
}

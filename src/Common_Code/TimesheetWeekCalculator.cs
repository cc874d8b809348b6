using System;
using System.Collections;
using System.Collections.Generic;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Splits one person's hours in a week into the payable bands: basic,
    /// overtime at basic rate or the first overtime rate, the second
    /// overtime band and the hours beyond it.
    ///
    /// <para>
    /// The contracted hours and the overtime-at-basic-rate flag come from
    /// the pay history record in force; the band limits come from the
    /// person's clocking pattern.
    /// </para>
    ///
    /// <para>
    /// The band arithmetic is public and static so it can be tested without
    /// a database.
    /// </para>
    /// </summary>
    public static class TimesheetWeekCalculator
    {
        // A limit of zero lands somebody straight in the next band, so a
        // missing pattern must not be a zero.
        private const double NoLimit = 100000;

        /// <summary>
        /// The arrangement in force on <paramref name="weekStartDate"/> for a
        /// whole list of people, read in two queries.
        ///
        /// <para>
        /// Every person gets an entry whether or not they have a record, so
        /// nobody inherits another person's arrangement.
        /// </para>
        /// </summary>
        public static Dictionary<int, Arrangement> ArrangementsFor(ICollection<int> personnelIds, DateTime weekStartDate)
        {
            var arrangements = new Dictionary<int, Arrangement>();
            // Null or empty input gives an empty dictionary without touching the database.
            if (personnelIds == null || personnelIds.Count == 0) return arrangements;

            var distinct = new List<int>();
            foreach (int id in personnelIds)
                if (id > 0 && !distinct.Contains(id)) distinct.Add(id);

            if (distinct.Count == 0) return arrangements;

            foreach (int id in distinct)
                arrangements[id] = new Arrangement { OT1Limit = NoLimit, OT2Limit = NoLimit };

            // Pay history record in force: the latest From_Date on or before
            // the week start. Where several share that date, the first row
            // returned wins.
            try
            {
                var rows = new System.Data.DataTable();
                NORNEREN.CommonCode.Common.fillDataTable(rows,
                    "SELECT h.Personnel_ID, h.Contracted_Hrs, h.OT_1_Multipier " +
                    "FROM tblPersonnelPayHistory h " +
                    "INNER JOIN (SELECT Personnel_ID, MAX(From_Date) AS In_Force " +
                    "            FROM tblPersonnelPayHistory " +
                    "            WHERE From_Date <= '" + SqlDate(weekStartDate) + "' " +
                    "              AND Personnel_ID IN (" + string.Join(",", distinct.ToArray()) + ") " +
                    "            GROUP BY Personnel_ID) latest " +
                    "  ON latest.Personnel_ID = h.Personnel_ID AND latest.In_Force = h.From_Date");

                var decided = new HashSet<int>();
                foreach (System.Data.DataRow row in rows.Rows)
                {
                    int personnelId = Convert.ToInt32(row["Personnel_ID"]);
                    // The decided set keeps only the first row per person when several records
                    // share the latest From_Date.
                    if (!arrangements.ContainsKey(personnelId) || !decided.Add(personnelId)) continue;

                    Arrangement arrangement = arrangements[personnelId];
                    arrangement.HasContractedHours = true;
                    arrangement.ContractedHours    = row["Contracted_Hrs"] == DBNull.Value ? 0 : Convert.ToDouble(row["Contracted_Hrs"]);
                    arrangement.OT1PaidAtBasicRate = row["OT_1_Multipier"] != DBNull.Value
                        && Convert.ToDouble(row["OT_1_Multipier"]) == 1;
                }
            }
            catch
            {
                // Nobody gets contracted hours; the arrangements stay at their
                // defaults.
            }

            // Clocking pattern limits. May legitimately be absent, in which
            // case NoLimit stays.
            try
            {
                var rows = new System.Data.DataTable();
                NORNEREN.CommonCode.Common.fillDataTable(rows,
                    "SELECT tblPersonnel.Personnel_ID, tblClockingPatterns.OT1_Hours_Limit, " +
                    "       tblClockingPatterns.OT2_Hours_Limit " +
                    "FROM tblClockingPatterns " +
                    "INNER JOIN tblPersonnel ON tblPersonnel.Clocking_ID = tblClockingPatterns.CP_ID " +
                    "WHERE tblPersonnel.Personnel_ID IN (" + string.Join(",", distinct.ToArray()) + ")");

                foreach (System.Data.DataRow row in rows.Rows)
                {
                    int personnelId = Convert.ToInt32(row["Personnel_ID"]);
                    if (!arrangements.ContainsKey(personnelId)) continue;

                    Arrangement arrangement = arrangements[personnelId];
                    arrangement.OT1Limit = Convert.ToDouble(row["OT1_Hours_Limit"]);
                    arrangement.OT2Limit = Convert.ToDouble(row["OT2_Hours_Limit"]);
                }
            }
            catch
            {
                // The limits stay at NoLimit.
            }

            return arrangements;
        }

        /// <summary>
        /// Reads one person's arrangement and bands their week.
        /// </summary>
        /// <param name="weekStartDate">
        /// The day the pay history record in force is taken as at.
        /// </param>
        /// <param name="existingTotal">
        /// The week's total as it stood.
        /// </param>
        /// <param name="correctedTotal">
        /// The week, with corrections applied.
        /// </param>
        public static WeekBreakdown Calculate(int personnelId, DateTime weekStartDate,
                                              double existingTotal, double correctedTotal)
        {
            var arrangement = new Arrangement();

            try
            {
                var history = new XPCollection<tblPersonnelPayHistory>();
                // One record only: the newest From_Date on or before the week start, from the
                // descending sort.
                history.TopReturnedObjects = 1;
                history.Criteria = CriteriaOperator.Parse("Personnel_ID = ? AND From_Date <= ?",
                                                          personnelId, weekStartDate);
                history.Sorting.Add(new SortProperty("From_Date", SortingDirection.Descending));

                using (history)
                {
                    history.Load();
                    foreach (tblPersonnelPayHistory record in history)
                    {
                        arrangement.HasContractedHours = true;
                        arrangement.ContractedHours    = record.Contracted_Hrs;
                        arrangement.OT1PaidAtBasicRate = record.OT_1_Multipier == 1;
                    }
                }
            }
            catch
            {
                // No contracted hours; the week is banded without them.
            }

            double ot1Limit = NoLimit;
            double ot2Limit = NoLimit;

            var rows = new System.Data.DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(rows,
                "SELECT tblClockingPatterns.* FROM tblClockingPatterns " +
                "INNER JOIN tblPersonnel ON tblPersonnel.Clocking_ID = tblClockingPatterns.CP_ID " +
                "WHERE tblPersonnel.Personnel_ID = " + personnelId);

            // With no clocking pattern the limits stay at NoLimit, so the bands beyond OT1 are
            // never reached.
            if (rows.Rows.Count > 0)
            {
                ot1Limit = Convert.ToDouble(rows.Rows[0]["OT1_Hours_Limit"]);
                ot2Limit = Convert.ToDouble(rows.Rows[0]["OT2_Hours_Limit"]);
            }

            arrangement.OT1Limit = ot1Limit;
            arrangement.OT2Limit = ot2Limit;

            return Band(arrangement, existingTotal, correctedTotal);
        }

        /// <summary>
        /// The band arithmetic. No database, no side effects, and
        /// deterministic for a given <paramref name="arrangement"/>.
        /// </summary>
        public static WeekBreakdown Band(Arrangement arrangement,
                                         double existingTotal, double correctedTotal)
        {
            var band = new WeekBreakdown();

            if (arrangement.HasContractedHours)
            {
                double contracted = arrangement.ContractedHours;
                band.ContractedHours = contracted;
                band.HasContractedHours = true;

                // Banding only happens when the week as it stood goes over contract; otherwise
                // everything corrected is Basic.
                if (existingTotal > contracted)
                {
                    // Banded against the week as it stood: the corrected-out
                    // hours come off Basic.
                    double stampedOut = existingTotal - correctedTotal;
                    // Basic is contract less the hours corrected out. For example, contract 37.5,
                    // existing 45 and corrected 43 give Basic 35.5.
                    band.Basic = contracted - stampedOut;

                    // Overtime is taken from the existing total, not the corrected one. With
                    // contract 37.5 and existing 45, overtime is 7.5.
                    double overtime = existingTotal - contracted;
                    // Overtime above the OT1 limit fills that band and spills the rest into OT2,
                    // then into OT3 past the OT2 limit. For example, with overtime 12, OT1 limit 5
                    // and OT2 limit 4, the bands are 5, 4 and 3.
                    if (overtime > arrangement.OT1Limit)
                    {
                        if (arrangement.OT1PaidAtBasicRate)
                            band.OT_Basic = arrangement.OT1Limit;
                        else
                            band.OT1 = arrangement.OT1Limit;

                        double beyondOt1 = overtime - arrangement.OT1Limit;
                        if (beyondOt1 > arrangement.OT2Limit)
                        {
                            band.OT2 = arrangement.OT2Limit;
                            band.OT3 = beyondOt1 - arrangement.OT2Limit;
                        }
                        else
                        {
                            band.OT2 = beyondOt1;
                        }
                    }
                    else if (arrangement.OT1PaidAtBasicRate)
                    {
                        band.OT_Basic = overtime;
                    }
                    else
                    {
                        band.OT1 = overtime;
                    }
                }
                else
                {
                    band.Basic = correctedTotal;
                }
            }

            // Without contracted hours ContractedHours stays 0, so the under or over figure is the
            // whole existing total.
            band.UnderOverHours = existingTotal - band.ContractedHours;
            return band;
        }

        private static string SqlDate(DateTime date)
        {
            return NORNEREN.Common_Code.SqlDate.For(date);
        }

        public class WeekBreakdown
        {
            public double ContractedHours;
            public bool   HasContractedHours;

            public double Basic;
            public double OT_Basic;
            public double OT1;
            public double OT2;
            public double OT3;

            public double UnderOverHours;
        }

        public class Arrangement
        {
            public bool   HasContractedHours;
            public double ContractedHours;
            public bool   OT1PaidAtBasicRate;
            public double OT1Limit = NoLimit;
            public double OT2Limit = NoLimit;
        }
    }
}

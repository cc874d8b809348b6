/*
 * Turns a personnel table into five tables of costs per period for a financial plan. The base
 * table is split by the PNP flag: dtSOECOR and dtSOECR keep rows not flagged True, dtNPS keeps
 * rows not flagged False, and dtBHE and dtFCHE keep everyone for bank and annual holidays. For
 * each period, holiday hours are first read from events into the two holiday tables and then
 * subtracted from contracted hours to price the other three tables. Only after that are the
 * holiday tables converted from hours to pay. loadRecords runs the split once and then handles
 * each period in turn.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using DevExpress.Xpo;
using System;
using System.Data;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    class PersonnelDataLoading
    {
        Session session;

        public DataTable dtSOECOR { get; set; }
        public DataTable dtSOECR { get; set; }
        public DataTable dtNPS { get; set; }
        public DataTable dtBHE { get; set; }
        public DataTable dtFCHE { get; set; }

        /// <summary>
        /// Keeps the caller's table itself, not a copy, so the PNP deletions below change it too.
        /// It must already have a column named after each period number, plus Personnel_ID, PNP,
        /// Contracted_Hrs, Pay_Rate and Hourly_Charge_Out_Rate.
        /// </summary>
        public PersonnelDataLoading(DataTable baseTable)
        {
            dtSOECOR = baseTable;
            session = Factory.CreateNewSession();
        }

    public void loadRecords(PeriodValues[] periodValues)
        {
            generateOtherPersonnelDataTables();
            foreach (PeriodValues periodValue in periodValues)
            {
                calculateValuesForOtherPersonnelTables(periodValue);
            }
        }

        /// <summary>
        /// The holiday tables and dtNPS are copied before any deletion, so they start with every
        /// person. PNP is compared as text, so a DBNull PNP (empty text) is neither True nor False,
        /// and such a row stays in all five tables.
        /// </summary>
        public void generateOtherPersonnelDataTables()
        {
            dtBHE = dtSOECOR.Copy();
            dtFCHE = dtSOECOR.Copy();
            dtNPS = dtSOECOR.Copy();

            // The loop walks backwards so that deleting a row does not shift the index of rows
            // still to visit. AcceptChanges then drops any rows left marked as deleted.
            for (int i = dtSOECOR.Rows.Count-1; i > -1; i--)
            {
                DataRow personnelRow = dtSOECOR.Rows[i];
                if (personnelRow["PNP"].ToString() == "True")
                {
                    personnelRow.Delete();
                }
            }

            dtSOECOR.AcceptChanges();

            // dtSOECR starts with the same rows as dtSOECOR; the two differ only in the rate
            // applied later.
            dtSOECR = dtSOECOR.Copy();

            for (int i = dtNPS.Rows.Count - 1; i > -1; i--)
            {
                DataRow personnelRow = dtNPS.Rows[i];
                if (personnelRow["PNP"].ToString() == "False")
                {
                    personnelRow.Delete();
                }
            }

            dtNPS.AcceptChanges();
        }

        /// <summary>
        /// Must run after generateOtherPersonnelDataTables. The steps are ordered: the holiday
        /// tables must hold hours when the three priced tables read them, and they are turned into
        /// pay only in the last two loops.
        /// </summary>
        public void calculateValuesForOtherPersonnelTables(PeriodValues period)
        {
            foreach(DataRow dataRow in dtBHE.Rows)
            {
                double hours = 0;
                using (DevExpress.Xpo.XPCollection<Database_Objects.tblEvents> holidayEvents = new DevExpress.Xpo.XPCollection<Database_Objects.tblEvents>(session))
                {
                    // Events match when their Date lies between the period start and end, both
                    // included. Each event adds End_Time minus Start_Time, in hours.
                    holidayEvents.CriteriaString = "Owner_ID = " + dataRow["Personnel_ID"].ToString() + " AND Bank_Holiday = 1 AND Date <= '" + NORNEREN.Common_Code.SqlDate.For(period.Period_End) + "' AND Date >= '" + NORNEREN.Common_Code.SqlDate.For(period.Period_Start) + "'";
                    holidayEvents.Load();
                    foreach (Database_Objects.tblEvents holidayEvent in holidayEvents)
                    {
                        var span = holidayEvent.End_Time - holidayEvent.Start_Time;
                        hours += span.TotalHours;
                    }
                }
                dataRow[period.Period.ToString()] = hours;
            }

            foreach (DataRow dataRow in dtFCHE.Rows)
            {
                double hours = 0;
                hours = 0;
                using (DevExpress.Xpo.XPCollection<Database_Objects.tblEvents> holidayEvents = new DevExpress.Xpo.XPCollection<Database_Objects.tblEvents>(session))
                {
                    holidayEvents.CriteriaString = "Owner_ID = " + dataRow["Personnel_ID"].ToString() + " AND Event_Type = 'Holiday - Annual' AND Date <= '" + NORNEREN.Common_Code.SqlDate.For(period.Period_End) + "' AND Date >= '" + NORNEREN.Common_Code.SqlDate.For(period.Period_Start) + "'";
                    holidayEvents.Load();
                    foreach (Database_Objects.tblEvents holidayEvent in holidayEvents)
                    {
                        var span = holidayEvent.End_Time - holidayEvent.Start_Time;
                        hours += span.TotalHours;
                    }
                }
                dataRow[period.Period.ToString()] = hours;
            }

            // Weeks come from End minus Start, so a period from 1 Jan to 29 Jan is 28 days, or 4
            // weeks.
            var dateSpan = period.Period_End - period.Period_Start;
            double weeks = dateSpan.TotalDays;
            weeks = weeks / 7;
            foreach (DataRow dataRow in dtSOECOR.Rows)
            {
                // Sums this person's holiday hours in the period. The holiday tables were copied
                // from the full base table, so the person's rows are found there.
                object objHolValue = dtFCHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());
                object sumHolValue = dtBHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());

                // For example, 37.5 contracted hours over 4 weeks is 150; minus 15 annual and 7.5
                // bank holiday hours leaves 127.5, which at a rate of 20 gives 2550.00. A missing
                // Contracted_Hrs gives 0 hours.
                double hoursForPeriod = (dataRow["Contracted_Hrs"] != DBNull.Value ? Convert.ToDouble(dataRow["Contracted_Hrs"]) * weeks : 0);
                hoursForPeriod = objHolValue != null ? hoursForPeriod - Convert.ToDouble(objHolValue) : hoursForPeriod;
                hoursForPeriod = sumHolValue != null ? hoursForPeriod - Convert.ToDouble(sumHolValue) : hoursForPeriod;
                // dtSOECOR is priced at the charge-out rate, and a missing or empty rate gives 0.
                // dtSOECR and dtNPS below use Pay_Rate instead.
                dataRow[period.Period.ToString()] = dataRow["Hourly_Charge_Out_Rate"] != DBNull.Value && dataRow["Hourly_Charge_Out_Rate"].ToString() != "" ? Math.Round(Convert.ToDouble(dataRow["Hourly_Charge_Out_Rate"]) * hoursForPeriod, 2, MidpointRounding.AwayFromZero) : 0;
            }

            foreach (DataRow dataRow in dtSOECR.Rows)
            {
                object objHolValue = dtFCHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());
                object sumHolValue = dtBHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());

                double hoursForPeriod = (dataRow["Contracted_Hrs"] != DBNull.Value ? Convert.ToDouble(dataRow["Contracted_Hrs"]) * weeks : 0);
                hoursForPeriod = objHolValue != null ? hoursForPeriod - Convert.ToDouble(objHolValue) : hoursForPeriod;
                hoursForPeriod = sumHolValue != null ? hoursForPeriod - Convert.ToDouble(sumHolValue) : hoursForPeriod;
                dataRow[period.Period.ToString()] = Math.Round(Convert.ToDouble(dataRow["Pay_Rate"]) * hoursForPeriod, 2, MidpointRounding.AwayFromZero);
            }

            foreach (DataRow dataRow in dtNPS.Rows)
            {
                object objHolValue = dtFCHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());
                object sumHolValue = dtBHE.Compute("SUM([" + period.Period.ToString() + "])", "Personnel_ID = " + dataRow["Personnel_ID"].ToString());

                double hoursForPeriod = (dataRow["Contracted_Hrs"] != DBNull.Value ? Convert.ToDouble(dataRow["Contracted_Hrs"]) * weeks : 0);
                hoursForPeriod = objHolValue != null ? hoursForPeriod - Convert.ToDouble(objHolValue) : hoursForPeriod;
                hoursForPeriod = sumHolValue != null ? hoursForPeriod - Convert.ToDouble(sumHolValue) : hoursForPeriod;
                dataRow[period.Period.ToString()] = Math.Round(Convert.ToDouble(dataRow["Pay_Rate"]) * hoursForPeriod, 2, MidpointRounding.AwayFromZero);
            }

            // Only now are holiday hours replaced by their pay cost. Doing this earlier would make
            // the loops above subtract money from hours.
            foreach (DataRow dataRow in dtFCHE.Rows)
            {
                dataRow[period.Period.ToString()] = Math.Round(Convert.ToDouble(dataRow["Pay_Rate"]) * Convert.ToDouble(dataRow[period.Period.ToString()]), 2, MidpointRounding.AwayFromZero);
            }

            foreach (DataRow dataRow in dtBHE.Rows)
            {
                dataRow[period.Period.ToString()] = Math.Round(Convert.ToDouble(dataRow["Pay_Rate"]) * Convert.ToDouble(dataRow[period.Period.ToString()]), 2, MidpointRounding.AwayFromZero);
            }
        }
    }
}

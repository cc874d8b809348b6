// Stands in for LateOperations, which src/Common_Code/LiveDashboards/WorkCentreLoadDataSource.cs
// calls but src/ does not hold: the completed operations that finished late, shaped like
// CompletedOperations beside it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// Lists routing operations marked complete, whose last calculated start falls within
    /// StartDate to EndDate (EndDate inclusive of the whole day), that finished after the days
    /// their planned time allows. Planned minutes are prog + set plus run per unit times the
    /// order's Man_Qty; they are turned into days at DayWorkingHours a day and rounded up, as the
    /// routing screen plans the next stage's start (17 hours at 8.5 gives 2 days, so an operation
    /// starting on Monday must finish by the end of Tuesday). An operation always has its start
    /// day. It finishes when its last shop-floor entry ends; one with no entries is not late.
    /// </summary>
    class LateOperations : IWorkCenterOperations
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double DayWorkingHours { get; set; }

        public LateOperations(double dayWorkingHours)
        {
            StartDate = new DateTime(1900, 1, 1);
            EndDate = DateTime.Now;
            DayWorkingHours = dayWorkingHours;
        }

        public LateOperations SetStartDate(DateTime startDate)
        {
            StartDate = startDate;
            return this;
        }

        public LateOperations SetEndDate(DateTime endDate)
        {
            EndDate = endDate;
            return this;
        }

        public DataTable GetOperations(string[] workCenterFilter, WorkCenterGroupByOptions option)
        {
            // Lateness is counted in working days, so a day without hours cannot measure it.
            if (!(DayWorkingHours > 0))
            {
                throw new ArgumentOutOfRangeException("DayWorkingHours", DayWorkingHours, "A working day must have more than 0 hours.");
            }

            List<SqlParameter> parameters = new List<SqlParameter>();
            string WCSQL = WorkCentreCondition(workCenterFilter, option, parameters);
            parameters.Add(new SqlParameter("@StartDate", SqlDbType.DateTime) { Value = StartDate.Date });
            parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime) { Value = EndDate.Date.AddDays(1) });
            parameters.Add(new SqlParameter("@DayWorkingHours", SqlDbType.Float) { Value = DayWorkingHours });

            string totalRunTimeSQLString = "((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0)))";
            string finishedSQLString = "(SELECT MAX(End_Time) FROM tblSFDCEntries WHERE PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID)";
            // Midnight of the start day plus the whole days allowed.
            string dueBySQLString = "DATEADD(day, CASE WHEN " + totalRunTimeSQLString + " > 0 THEN CEILING(" + totalRunTimeSQLString + " / 60 / @DayWorkingHours) ELSE 1 END," +
                " DATEADD(day, DATEDIFF(day, 0, tblProductionOrderRoutingRoutings.Last_Calc_Start_Date), 0))";
            string strSQL = "SELECT * FROM (SELECT tblProductionOrderRoutingRoutings.*, " +
                totalRunTimeSQLString + " as Total_Run_Minutes, " +
                finishedSQLString + " as Finished_At, " +
                dueBySQLString + " as Due_By, (SELECT Category FROM tblWorkCentres WHERE WC_Code=tblProductionOrderRoutingRoutings.Work_Center_ID) AS WC_Category" +
               " FROM tblProductionOrderRoutingRoutings" +
               " INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID" +
               " WHERE ISNULL(Stage_Complete,0) = 1" +
               " AND Last_Calc_Start_Date >= @StartDate AND Last_Calc_Start_Date < @EndDate AND " + WCSQL + ") AS ops" +
               " WHERE ops.Finished_At >= ops.Due_By" +
               " ORDER BY ops.PRO_ID";

            DataTable temp = new DataTable();
            Common.fillDataTable(temp, strSQL, parameters.ToArray());
            return temp;
        }

        /// <summary>
        /// The condition on Work_Center_ID for the chosen centres or categories, each a parameter;
        /// blank entries are skipped and no entries at all leave every centre in, as
        /// frmSystem.GetWorkCentersInSQLString does for the other operation lists.
        /// </summary>
        internal static string WorkCentreCondition(string[] workCenterFilter, WorkCenterGroupByOptions option, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string value in workCenterFilter ?? new string[0])
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    names.Add("@WC" + names.Count);
                    parameters.Add(new SqlParameter(names[names.Count - 1], SqlDbType.NVarChar, 255) { Value = value });
                }
            }
            if (names.Count == 0)
            {
                return "1=1";
            }
            string list = "(" + string.Join(",", names) + ")";
            if (option == WorkCenterGroupByOptions.Category)
            {
                return "tblProductionOrderRoutingRoutings.Work_Center_ID IN (SELECT WC_Code FROM tblWorkCentres WHERE Category IN " + list + ")";
            }
            return "tblProductionOrderRoutingRoutings.Work_Center_ID IN " + list;
        }
    }
}

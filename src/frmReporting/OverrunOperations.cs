// Stands in for OverrunOperations, which src/Common_Code/LiveDashboards/WorkCentreLoadDataSource.cs
// calls but src/ does not hold: the completed operations that took longer than planned, shaped
// like CompletedOperations beside it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// Lists routing operations marked complete, whose last calculated start falls within
    /// StartDate to EndDate (EndDate inclusive of the whole day), whose shop-floor minutes are
    /// more than planned. Planned minutes are prog + set plus run per unit times the order's
    /// Man_Qty (10 + 20 + 3 x 50 = 180); actual minutes are the whole-minute DATEDIFFs of all the
    /// operation's shop-floor entries. An operation with nothing planned overruns with any time
    /// booked; one with no time booked never does.
    /// </summary>
    class OverrunOperations : IWorkCenterOperations
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double DayWorkingHours { get; set; }

        public OverrunOperations()
        {
            StartDate = new DateTime(1900, 1, 1);
            EndDate = DateTime.Now;
        }

        public OverrunOperations SetStartDate(DateTime startDate)
        {
            StartDate = startDate;
            return this;
        }

        public OverrunOperations SetEndDate(DateTime endDate)
        {
            EndDate = endDate;
            return this;
        }

        public DataTable GetOperations(string[] workCenterFilter, WorkCenterGroupByOptions option)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string WCSQL = LateOperations.WorkCentreCondition(workCenterFilter, option, parameters);
            parameters.Add(new SqlParameter("@StartDate", SqlDbType.DateTime) { Value = StartDate.Date });
            parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime) { Value = EndDate.Date.AddDays(1) });

            string totalRunTimeSQLString = "((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0)))";
            string actualRunTimeSQLString = "(SELECT SUM(DATEDIFF(mi,Start_Time,End_Time)) FROM tblSFDCEntries WHERE PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID)";
            string strSQL = "SELECT * FROM (SELECT tblProductionOrderRoutingRoutings.*, " +
                totalRunTimeSQLString + " as Total_Run_Minutes, " +
                actualRunTimeSQLString + " as Actual_Run_Minutes, (SELECT Category FROM tblWorkCentres WHERE WC_Code=tblProductionOrderRoutingRoutings.Work_Center_ID) AS WC_Category" +
               " FROM tblProductionOrderRoutingRoutings" +
               " INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID" +
               " WHERE ISNULL(Stage_Complete,0) = 1" +
               " AND Last_Calc_Start_Date >= @StartDate AND Last_Calc_Start_Date < @EndDate AND " + WCSQL + ") AS ops" +
               " WHERE ops.Actual_Run_Minutes > ops.Total_Run_Minutes" +
               " ORDER BY ops.PRO_ID";

            DataTable temp = new DataTable();
            Common.fillDataTable(temp, strSQL, parameters.ToArray());
            return temp;
        }
    }
}

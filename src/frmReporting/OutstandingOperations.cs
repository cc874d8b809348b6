/*
 * Lists routing stages that are not yet complete, whose Last_Calc_Start_Date falls from StartDate
 * through the whole day of EndDate and whose work centre passes the filter clause from
 * GetWorkCentersInSQLString. Each row also carries planned minutes, booked minutes and the hours
 * still remaining. Callers may chain SetStartDate and SetEndDate before GetOperations;
 * DayWorkingHours is not read here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using Newtonsoft.Json;

namespace NORNEREN.frmReporting
{
    class OutstandingOperations : IWorkCenterOperations
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double DayWorkingHours { get; set; }

        public OutstandingOperations()
        {
            // With no setter called, the range runs from 1900 up to now.
            StartDate = new DateTime(1900, 1, 1);
            EndDate = DateTime.Now;
        }

        public OutstandingOperations SetStartDate(DateTime startDate)
        {
            StartDate = startDate;
            return this;
        }

        public OutstandingOperations SetEndDate(DateTime endDate)
        {
            EndDate = endDate;
            return this;
        }

        public DataTable GetOperations(string[] workCenterFilter, WorkCenterGroupByOptions option)
        {
            string WCSQL = frmSystem.GetWorkCentersInSQLString.Get("Work_Center_ID", workCenterFilter, option);

            // Booked minutes count only shop-floor entries marked Stage_Complete; ISNULL turns "no
            // entries" into 0, so the subtraction below still yields a number.
            string actualRunTimeSQLString = "(SELECT ISNULL(SUM(DATEDIFF(mi,Start_Time,End_Time)),0) FROM tblSFDCEntries WHERE PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID AND ISNULL(Stage_Complete,0) = 1)";
            // Programming and setting minutes count once per order and run minutes once per unit:
            // Prog 30, Set 15, Run 2 and Man_Qty 50 give 145 minutes.
            string totalRunTimeSQLString = "((tblProductionOrderRoutingRoutings.Prog_Minutes + tblProductionOrderRoutingRoutings.Set_Minutes) + (tblProductionOrderRoutingRoutings.Run_Minutes * tblProductionOrderHeaders.Man_Qty))";
            // Hours_Difference is planned minus booked over 60, e.g. 145 - 25 = 120 gives 2; it
            // turns negative once more time is booked than planned.
            string strSQL = "SELECT tblProductionOrderRoutingRoutings.*, " +
                totalRunTimeSQLString + " as Total_Run_Minutes, " +
                 actualRunTimeSQLString + " as Actual_Run_Minutes, ((" +
                 totalRunTimeSQLString + " - " + actualRunTimeSQLString + ") / 60) as Hours_Difference, (SELECT Category FROM tblWorkCentres WHERE WC_Code=tblProductionOrderRoutingRoutings.Work_Center_ID) AS WC_Category" +
               " FROM tblProductionOrderRoutingRoutings" +
               " INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID" +
               " WHERE ISNULL(Stage_Complete,0) = 0" +
               " AND Last_Calc_Start_Date >= '" + NORNEREN.Common_Code.SqlDate.For(StartDate) + "' AND Last_Calc_Start_Date < '" + NORNEREN.Common_Code.SqlDate.For(EndDate.Date.AddDays(1)) + "' AND " + WCSQL +
               "ORDER BY tblProductionOrderRoutingRoutings.PRO_ID";

            System.Data.DataTable temp = new System.Data.DataTable();
            // The rows come back unsaved; the caller only reads them.
            Common.fillDataTable(temp, strSQL);
            return temp;
        }
    }
}

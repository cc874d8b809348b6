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
    /// <summary>
    /// Lists routing operations marked complete whose last calculated start falls within StartDate
    /// to EndDate, with EndDate inclusive of the whole day.
    /// </summary>
    class CompletedOperations : IWorkCenterOperations
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double DayWorkingHours { get; set; }

        public CompletedOperations()
        {
            // The defaults cover everything up to now. Both dates are written into SQL as yyyyMMdd,
            // which the server reads the same under any date format.
            StartDate = new DateTime(1900, 1, 1);
            EndDate = DateTime.Now;
        }

        public CompletedOperations SetStartDate(DateTime startDate)
        {
            StartDate = startDate;
            return this;
        }

        public CompletedOperations SetEndDate(DateTime endDate)
        {
            EndDate = endDate;
            return this;
        }

        public DataTable GetOperations(string[] workCenterFilter, WorkCenterGroupByOptions option)
        {
            string WCSQL = frmSystem.GetWorkCentersInSQLString.Get("Work_Center_ID", workCenterFilter, option);

            // Actual hours come from summing whole-minute DATEDIFFs over all shop-floor entries,
            // then dividing by 60 in SQL; by 60.0, as the minutes are whole numbers and dividing
            // them by 60 dropped the part hour (90 minutes gave 1 hour, not 1.5).
            string actualRunTimeSQLString = "(SELECT SUM(DATEDIFF(mi,Start_Time,End_Time)) FROM tblSFDCEntries WHERE PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID)";
            string strSQL = "SELECT tblProductionOrderRoutingRoutings.*, (" + actualRunTimeSQLString +
                " /60.0) as Actual_Run_Hours, (SELECT Category FROM tblWorkCentres WHERE WC_Code=tblProductionOrderRoutingRoutings.Work_Center_ID) AS WC_Category" +
               " FROM tblProductionOrderRoutingRoutings" +
               " INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID" +
               " WHERE ISNULL(Stage_Complete,0) = 1" +
               " AND Last_Calc_Start_Date >= '" + NORNEREN.Common_Code.SqlDate.For(StartDate) + "' AND Last_Calc_Start_Date < '" + NORNEREN.Common_Code.SqlDate.For(EndDate.Date.AddDays(1)) + "' AND " + WCSQL +
               "ORDER BY tblProductionOrderRoutingRoutings.PRO_ID";

            System.Data.DataTable temp = new System.Data.DataTable();
            Common.fillDataTable(temp, strSQL);
            return temp;
        }
    }
}

/*
 * Reads and changes production-order routing stages for the planning screens. Three static queries
 * return the non-alternative, unfinished routing stages of open production orders among given PRO
 * ids. They add computed columns: a count of unfinished earlier stages, a count of open SFDC
 * entries, and a Date_Required from the order's sales-order deliveries. The instance methods
 * change a start date or a work centre with raw SQL. They then load frmProductionOrderRouting2
 * off-screen to recompute dates, and leave updatedStartDate, originalWC and originalStartDate for
 * the caller to read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace NORNEREN.frmPlanning
{
    public class MPRoutingOperations
    {

        /// <summary>
        /// A correlated subquery on the outer row: it counts unfinished, non-alternative routing
        /// stages of the same order with a lower Stage. For stage 30 with stages 10 and 20 open, it
        /// gives 2.
        /// </summary>
        private static readonly string routingStagesBeforeSql = " (SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings as tble1 WHERE ISNULL(tble1.Alternative,0) = 0 AND tble1.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID AND  ISNULL(tble1.Stage_Complete,0) = 0 AND tble1.Stage < tblProductionOrderRoutingRoutings.Stage) ";
        /// <summary>
        /// The same count over BOM lines whose Routing_Stage is below the outer row's Stage.
        /// </summary>
        private static readonly string bomStagesBeforeSql = " (SELECT COUNT(*) FROM tblProductionOrderRoutingBoms as tble2 WHERE ISNULL(tble2.Alternative,0) = 0 AND tble2.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID AND  ISNULL(tble2.Complete,0) = 0 AND tble2.Routing_Stage < tblProductionOrderRoutingRoutings.Stage) ";
        /// <summary>
        /// Counts SFDC entries on this routing that have no End_Time.
        /// </summary>
        private static readonly string openSFDCRecordsCount = " (SELECT COUNT(*) FROM tblSFDCEntries as tble3 WHERE tble3.PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID AND tble3.End_Time IS NULL) ";
        /// <summary>
        /// Refers to tblProductionOrderHeaders, so it can only be used in queries that join that
        /// table.
        /// </summary>
        private static readonly string salesOrderDeliveryDate = " (SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblProductionOrderHeaders.SO_Detail_ID) ";

        public static System.Data.DataTable GetRoutingsAsDatatableFromProId(List<int> proIDs)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            String pro_id_string = "";
            // The IN list starts with a fixed first value, so an empty proIDs still gives valid
            // SQL and each id can follow a comma. Ids 5 and 9 give "IN (first,5,9)".
            pro_id_string = " AND tblProductionOrderRoutingRoutings.PRO_ID IN (8768765765765"; //Put dummy id at the start

            foreach (int proID in proIDs)
            {
                pro_id_string += "," + proID.ToString();
            }
            pro_id_string = pro_id_string + ")";

            //Fill data table
            CommonCode.Common.fillDataTable(dt, "SELECT tblProductionOrderRoutingRoutings.*, CAST(NULL as DateTime) AS Last_Calc_End_Date, CAST(1 as bit) as Is_Routing, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, ISNULL(tblProductionOrderHeaders.Stock_Build,0) as Stock_Build, tblProductionOrderHeaders.SB_Due_Date, (" + routingStagesBeforeSql + "+" + bomStagesBeforeSql + ") As Stages_Before_Count, " + openSFDCRecordsCount + " AS Open_SFDC_Records_Count, " + salesOrderDeliveryDate + " as Date_Required  FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_Id = tblProductionOrderRoutingRoutings.PRO_ID WHERE tblProductionOrderHeaders.Complete <> 1 AND ISNULL(tblProductionOrderRoutingRoutings.Alternative,0) = 0 AND ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete,0) = 0 " + pro_id_string + "ORDER BY PRO_ID, Stage ASC");

            return dt;
        }

        //show the latest routings that are currently being worked on from the list of pre-selected jobs
        public static System.Data.DataTable GetCurrentRoutingsAsDatatableFromProId(List<int> proIDs)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            String pro_id_string = "";
            pro_id_string = " AND tblProductionOrderRoutingRoutings.PRO_ID IN (8768765765765"; //Put dummy id at the start

            foreach (int proID in proIDs)
            {
                pro_id_string += "," + proID.ToString();
            }
            pro_id_string = pro_id_string + ")";

            //Fill data table
            CommonCode.Common.fillDataTable(dt, "SELECT tblProductionOrderRoutingRoutings.*, CAST(NULL as DateTime) AS Last_Calc_End_Date, CAST(1 as bit) as Is_Routing, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, ISNULL(tblProductionOrderHeaders.Stock_Build,0) as Stock_Build, tblProductionOrderHeaders.SB_Due_Date, " + routingStagesBeforeSql + " As Stages_Before_Count, " + openSFDCRecordsCount + " AS Open_SFDC_Records_Count, " + salesOrderDeliveryDate + " as Date_Required  FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_Id = tblProductionOrderRoutingRoutings.PRO_ID WHERE " + routingStagesBeforeSql + " = 0 AND " + bomStagesBeforeSql + " = 0 AND tblProductionOrderHeaders.Complete <> 1 AND ISNULL(tblProductionOrderRoutingRoutings.Alternative,0) = 0 AND ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 AND ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete,0) = 0 " + pro_id_string + "ORDER BY PRO_ID, Stage ASC");

            return dt;
        }


        //show the latest routings that are currently being worked on from the list of pre-selected jobs if they have outstanding SFDC records against them
        public static System.Data.DataTable GetCurrentlyActiveRoutingsAsDatatableFromProId(List<int> proIDs)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            String pro_id_string = "";
            pro_id_string = " AND tblProductionOrderRoutingRoutings.PRO_ID IN (8768765765765"; //Put dummy id at the start

            foreach (int proID in proIDs)
            {
                pro_id_string += "," + proID.ToString();
            }
            pro_id_string = pro_id_string + ")";

            //Fill data table
            CommonCode.Common.fillDataTable(dt, "SELECT tblProductionOrderRoutingRoutings.*, CAST(NULL as DateTime) AS Last_Calc_End_Date, CAST(1 as bit) as Is_Routing, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, ISNULL(tblProductionOrderHeaders.Stock_Build,0) as Stock_Build, tblProductionOrderHeaders.SB_Due_Date, " + routingStagesBeforeSql + " As Stages_Before_Count, " + openSFDCRecordsCount + " AS Open_SFDC_Records_Count, " + salesOrderDeliveryDate + " as Date_Required  FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_Id = tblProductionOrderRoutingRoutings.PRO_ID WHERE " + openSFDCRecordsCount + " > 0 AND tblProductionOrderHeaders.Complete <> 1 AND ISNULL(tblProductionOrderRoutingRoutings.Alternative,0) = 0 AND ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 AND ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete,0) = 0 " + pro_id_string + "ORDER BY PRO_ID, Stage ASC");

            return dt;
        }

        /// <summary>
        /// Set by recalcStartDate, and left for the caller to read after the call returns.
        /// </summary>
        public string updatedStartDate = "";
        /// <summary>
        /// Set by moveStartDateAndWorkCenterOfStage from the routing before any change.
        /// </summary>
        public string originalWC = "";
        public DateTime originalStartDate = DateTime.Now;

        public void changeProIDStartDate(int pro_id)
        {
            NORNEREN.frmStock.frmEnterNewStartDate frmDate1 = new NORNEREN.frmStock.frmEnterNewStartDate();
            // The dialog chooses between a start date and a due date. The branches below set one
            // and clear the other.
            frmDate1.ShowDialog();

            tblProductionOrderHeaders productionOrder;

            if (frmDate1.selectedDate)
            {
                // The SQL update runs first; the order is then reloaded from the database so the
                // XPO object holds that change before the same date is saved through it.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET Start_Date = '" + NORNEREN.Common_Code.SqlDate.For(frmDate1.autoDateTimePicker1.Value.Date) + "', SB_Due_Date = NULL WHERE PRO_ID = " + pro_id.ToString());
                productionOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(pro_id, true);
                if (productionOrder != null)
                {
                    productionOrder.Start_Date = frmDate1.autoDateTimePicker1.Value.Date;
                    productionOrder.Save();
                }
            }
            else if (frmDate1.selectedDueDate)
            {
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET Start_Date = NULL, SB_Due_Date = '" + NORNEREN.Common_Code.SqlDate.For(frmDate1.autoDateTimePicker2.Value.Date) + "' WHERE PRO_ID = " + pro_id.ToString());
                productionOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(pro_id, true);
                if (productionOrder != null)
                {
                    productionOrder.SB_Due_Date = frmDate1.autoDateTimePicker2.Value.Date;
                    productionOrder.Save();
                }
            }

            // Runs in every case, including when the dialog set neither date.
            recalcStartDate(pro_id);
        }


        public void recalcStartDate(int pro_id)
        {
            // The form is never shown. Its load handler runs directly with forceDateUpdate set,
            // and its start-date text is copied out before it is closed.
            var frm = new frmProductionOrderRouting2(pro_id);

            frm.forceDateUpdate = true;
            frm.frmEstimate_Load(null, null);
            updatedStartDate = frm.txtStartDate.Text;

            frm.Close();
            frm.Dispose();
        }

        private static string sqlText(string value)
        {
            // Doubles each single quote, so a value such as O'Neil stays one SQL string literal.
            return value == null ? null : value.Replace("'", "''");
        }

        public string moveStartDateAndWorkCenterOfStage(int routing_id, int pro_id, string newWC, DateTime newStartDate)
        {
            tblProductionOrderRoutingRoutings pOR1 = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingRoutings>(routing_id);

            if (pOR1 != null)
            {
                // Recorded before the lock check, so they hold the old values even when the move
                // is refused.
                originalStartDate = pOR1.Last_Calc_Start_Date;
                originalWC = pOR1.Work_Center_ID;

                if (isRoutingLocked(pro_id) == true)
                {
                    return "Production Order is locked! Can't move routings!";
                }

                String currentWCCat = "";
                String newWCCat = "";

                // A code with no tblWorkCentres row gives "", so two unknown codes count as the
                // same category.
                currentWCCat = Convert.ToString(Session.DefaultSession.ExecuteScalar("SELECT Category FROM tblWorkCentres WHERE WC_Code = '" + sqlText(pOR1.Work_Center_ID) + "'"));
                newWCCat = Convert.ToString(Session.DefaultSession.ExecuteScalar("SELECT Category FROM tblWorkCentres WHERE WC_Code = '" + sqlText(newWC.ToString()) + "'"));

                //so only 3D print can go to another 3D work centre
                if (currentWCCat == newWCCat)
                {

                    if (pOR1 != null)
                    {
                        if (newStartDate != pOR1.Last_Calc_Start_Date)
                        {
                            // A history record is written only for a value that actually changes,
                            // and before the update.
                            frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", pOR1.PRO_ID, pOR1.Stage, "Start Date", pOR1.Last_Calc_Start_Date, newStartDate, "");
                        }
                        if (newWC != pOR1.Work_Center_ID)
                        {
                            frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", pOR1.PRO_ID, pOR1.Stage, "Work Centre", pOR1.Work_Center_ID, newWC, "");
                        }
                    }

                    // A start date of 1 January 1900 changes only the work centre and skips the
                    // date recalculation.
                    if (newStartDate != new DateTime(1900, 1, 1))
                    {
                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Work_Center_ID = '" + sqlText(newWC) + "', Last_Calc_Start_Date = '" + NORNEREN.Common_Code.SqlDate.ForMoment(newStartDate) + "' WHERE Routing_ID=" + routing_id.ToString());

                        //getting new end date
                        var frm = new frmProductionOrderRouting2(pro_id);
                        // The routing form is loaded off-screen and recomputes start dates from
                        // this stage onwards. SetFormNotInUse runs before it is closed and
                        // disposed.
                        frm.frmEstimate_Load(null, null);
                        frm.getStartDatesFromStageNumberOnwards(routing_id);
                        frm.SetFormNotInUse();

                        frm.Close();
                        frm.Dispose();
                    }
                    else
                    {
                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Work_Center_ID = '" + sqlText(newWC) + "' WHERE Routing_ID=" + routing_id.ToString());
                    }
                    return "OK";
                }
                else
                {
                    return "Routing can not be moved to a different category of work centre!";
                }
            }
            else
            {
                // With no routing found, both recorded values are reset.
                originalStartDate = DateTime.Now;
                originalWC = "";
                return "Routing couldn't be found!";
            }

        }

        public bool isRoutingLocked(int pro_id)
        {
            // A null Lock_Routings_On_MP counts as unlocked.
            if ((int)Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID =" + pro_id.ToString() + " AND ISNULL(Lock_Routings_On_MP,0) = 1") > 0)
            {
                return true;
            }
            return false;
        }
    }
}

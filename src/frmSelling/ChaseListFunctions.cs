/*
 * Shapes a DataTable and DevExpress grid for a chase list that shows remaining production hours
 * per work center. AddColumnsToDataTable adds any missing display columns. GetRoutingInformation
 * then adds one Double column per work center found in each production order's open routing stages
 * and fills it with outstanding hours. Columns holding hours carry the extended property "WC" set
 * to "True". AddWcColumnsToGridView reads only that marker, so it must run after the table is
 * filled to pick up every work-center column.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Database_Objects;
using NORNEREN.frmPlanning;
using NORNEREN.Common_Code;
using DevExpress.Utils;

namespace NORNEREN.frmSelling
{
    class ChaseListFunctions
    {
        public static void AddColumnsToDataTable(ref DataTable dt) 
        {
            // Columns that already exist keep their current type, so a column such as SO_ID loaded
            // as Int32 stays Int32. Repeat calls add nothing.
            if (!dt.Columns.Contains("SO_ID")) {
                dt.Columns.Add("SO_ID", typeof(string));
            }
            if (!dt.Columns.Contains("Item_No")) {
                dt.Columns.Add("Item_No", typeof(string));
            }
            if (!dt.Columns.Contains("PRO_ID")) {
                dt.Columns.Add("PRO_ID", typeof(string));
            }
            if (!dt.Columns.Contains("Date_Required")) {
                dt.Columns.Add("Date_Required", typeof(string));
            }
            if (!dt.Columns.Contains("PRO_Delivery_Date")) {
                dt.Columns.Add("PRO_Delivery_Date", typeof(string));
            }
            if (!dt.Columns.Contains("Status")) {
                dt.Columns.Add("Status", typeof(string));
            }
            if (!dt.Columns.Contains("Comments")) {
                dt.Columns.Add("Comments", typeof(string));
            }
            if (!dt.Columns.Contains("Order No")) {
                dt.Columns.Add("Order No", typeof(string));
            }
            if (!dt.Columns.Contains("Line No")) {
                dt.Columns.Add("Line No", typeof(Int32));
            }
            if (!dt.Columns.Contains("Description")) {
                dt.Columns.Add("Description", typeof(string));
            }
            if (!dt.Columns.Contains("Quantity")) {
                dt.Columns.Add("Quantity", typeof(double));
            }
            if (!dt.Columns.Contains("[Contract No.]")) {
                dt.Columns.Add("[Contract No.]", typeof(string));
            }
            if (!dt.Columns.Contains("Requested date"))
            {
                dt.Columns.Add("Requested date", typeof(DateTime));
            }
            if (!dt.Columns.Contains("Delivery date")) {
                dt.Columns.Add("Delivery date", typeof(DateTime));
            }
            if (!dt.Columns.Contains("Ordered date")) {
                dt.Columns.Add("Ordered date", typeof(DateTime));
            }
            if (!dt.Columns.Contains("Priority")) {
                dt.Columns.Add("Priority", typeof(Boolean));
            }
            if (!dt.Columns.Contains("Total_Hrs")) {
                dt.Columns.Add("Total_Hrs", typeof(Double));
                // Only a Total_Hrs column created here gets the "WC" marker, which makes it appear
                // as a grid column with a total box.
                dt.Columns["Total_Hrs"].ExtendedProperties.Add("WC", "True");
            }

            
        }
        public static void GetRoutingInformation( ref DataTable dt) 
        {
            // A Total_Hrs column added here has no "WC" marker, unlike the one added by
            // AddColumnsToDataTable.
            if (!dt.Columns.Contains("Total_Hrs")) {
                dt.Columns.Add("Total_Hrs", typeof(Double));
            }

            foreach (DataRow dr2 in dt.Rows) {
                // Rows with a null PRO_ID or a PRO_ID of 200 or less are skipped and keep whatever
                // Total_Hrs they already had.
                if (dr2["PRO_ID"] != DBNull.Value) {
                    if (Convert.ToInt32(dr2["PRO_ID"]) > 200) {
                        DataTable dataTableLocalRoutingsForPRO_ID = new DataTable();
                          // Loads only main routing stages that are not complete, with NULL
                          // Alternative or Stage_Complete counted as 0.
                          CommonCode.Common.fillDataTable(dataTableLocalRoutingsForPRO_ID, "SELECT * FROM tblProductionOrderRoutingRoutings WHERE ISNULL(Alternative, 0) = 0 AND ISNULL(Stage_Complete,0) = 0 AND PRO_ID=" + Convert.ToInt32(dr2["PRO_ID"]).ToString());
                        //Add WC columns to datatable if they do not exist
                        foreach (string wc in dataTableLocalRoutingsForPRO_ID.AsEnumerable().GroupBy(wcr => wcr.Field<string>("Work_Center_ID"))
                                                                                            .Select(wcs=>wcs.Key)){
                            // Routings with no work center form a null group and get no column.
                            if (wc != null) {
                                if (!dt.Columns.Contains(wc)) {
                                    dt.Columns.Add(wc, typeof(Double));
                                    dt.Columns[wc].ExtendedProperties.Add("WC", "True");
                                }
                            }

                        }
                        double total = 0;
                        foreach (DataRow dr in dataTableLocalRoutingsForPRO_ID.Rows) {
                            // Remaining hours for a stage are estimated minutes minus minutes
                            // already booked, divided by 60. For example, 300 estimated and 120
                            // booked give 3.0 hours. The result is not clamped, so overbooked
                            // stages subtract from the totals.
                            double minsOut = TimeEngine.getTotalEstimatedMinsOnPROIDAndStage((Int32)dr["PRO_ID"], (Int32)dr["Stage"]);
                            minsOut -= TimeEngine.getTotalMinsOnRoutingStage((Int32)dr["Routing_ID"]);
                            minsOut /= 60;
                            total += minsOut;
                            if (dr["Work_Center_ID"] != DBNull.Value) {
                                // The first stage for a work center replaces DBNull. Later stages
                                // on the same center add to it, so stages of 1.5 and 2.0 give 3.5.
                                dr2[dr["Work_Center_ID"].ToString()] = (dr2[dr["Work_Center_ID"].ToString()] == DBNull.Value) ? minsOut : (Double)dr2[dr["Work_Center_ID"].ToString()] + minsOut;
                            }
                        }
                        // Total_Hrs is overwritten with the sum of all stages, including stages
                        // without a work center.
                        dr2["Total_Hrs"] = total;
                    }
                }
            }
        }
        /// <summary>
        /// Adds a numeric grid column and a total box for each marked table column. totalBoxTop and
        /// form are passed through to place the box.
        /// </summary>
        public static void AddWcColumnsToGridView(DataTable dataTable, GridView gridView, int totalBoxTop, Form form) 
        {
            foreach (DataColumn dc in dataTable.Columns) {
                if(dc.ExtendedProperties["WC"] != null && dc.ExtendedProperties["WC"].ToString() == "True"){
                    // Fields already in the grid are skipped, so repeat calls create no duplicate
                    // columns or total boxes.
                    if (gridView.Columns.ColumnByFieldName(dc.ColumnName) == null) {
                        GridColumn gc = new GridColumn();
                        gc.Caption = dc.ColumnName;
                        gc.FieldName = dc.ColumnName;
                        gc.Visible = true;
                        gc.Width = 60;
                        gc.DisplayFormat.FormatString = "N2";
                        gc.DisplayFormat.FormatType = FormatType.Numeric;
                        gc.Tag = "WC";
                        gridView.Columns.Add(gc);
                        // The caption equals the column name, so the total is taken from the
                        // matching table column.
                        double total = DataGridViewFunctions.CalculateTotalsForDataTableColumn(dataTable, gc.Caption);
                        DataGridViewFunctions.AddTotalBoxForGridViewColumn(gridView,gc,totalBoxTop, form, total);
                    }
                }
            }
        }
    }
}

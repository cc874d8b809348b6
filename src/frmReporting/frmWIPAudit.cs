/*
 * Builds a WIP audit grid of production orders whose sales order lines were fully invoiced, with
 * at least one invoice dated in a chosen period. loadRecords finds those lines and their top-level
 * production orders, then fills each row in two ways. "Sold" values come from summed journal log
 * values per work centre. "Purchased" values come from getActualValuesForPROID, which walks BOM,
 * SCP and SCM purchase deliveries and recurses into sub-level orders through MFR and XS links,
 * scaling each order's cost by the quantity the parent uses. The shared loopCounter caps that
 * recursion for each top-level order. Every status text on label1 is also appended to loadingLog,
 * which can be viewed afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using NORNEREN.frmPlanning;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// Windows Forms report whose rows live in dtRecords, bound to gridView1; totals are shown in
    /// the textboxes beneath the grid.
    /// </summary>
    public class frmWIPAudit : Form
    {
        /// <summary>
        /// Period selector that supplies the from/to dates. It is placed inside groupBox3 at Load,
        /// and its updateRequested event triggers a reload.
        /// </summary>
        ucPeriodSelector ps = new ucPeriodSelector();
        /// <summary>
        /// Backing table for the grid. Its column names must match the FieldName of each designer
        /// grid column.
        /// </summary>
        DataTable dtRecords = new DataTable();
        /// <summary>
        /// Collects every label1 status text through label1_TextChanged. It is reset at the start
        /// of each load.
        /// </summary>
        private string loadingLog = "WIP Audit Loading Log.";
        /// <summary>
        /// Number of getActualValuesForPROID calls for the current top-level order. It is reset
        /// before each one and checked by all three recursive methods.
        /// </summary>
        int loopCounter = 0;

        #region Designer Fields

        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private GridControl gridControl1;
        private GridView gridView1;
        /// <summary>
        /// Column bound to PRO_ID. Double-clicking it opens that production order's routing form.
        /// </summary>
        private GridColumn Prod_ID;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GroupBox groupBox3;
        private Button btnRefresh;
        private GridColumn WIP_Prod;
        private GridColumn WIP_Sold;
        private GridColumn WIP_Difference;
        private GridColumn BOM_Purchase;
        private GridColumn BOM_Sold;
        private GridColumn BOM_Difference;
        private GridColumn SCP_Purchased;
        private GridColumn SCP_Sold;
        private GridColumn SCP_Difference;
        private GridColumn SCM_Purchased;
        private GridColumn SCM_Sold;
        private GridColumn SCM_Difference;
        /// <summary>
        /// Footer total boxes, one per money column, filled by calcTotals.
        /// </summary>
        private TextBox txtWIPProd;
        private TextBox txtWIPSold;
        private TextBox txtBOMPurchase;
        private TextBox txtWIPDiff;
        private TextBox txtBOMDiff;
        private TextBox txtBOMSold;
        private TextBox txtSCPSold;
        private TextBox txtSCPPurchase;
        private TextBox txtSCMPurchase;
        private TextBox txtSCPDiff;
        private TextBox txtSCMDiff;
        private TextBox txtSCMSold;
        private Label label1;
        private Button btnShowLoadingLog;

        #endregion

        /// <summary>
        /// Columns are added after InitializeComponent but before Load binds the table. The names
        /// here are the FieldNames used by the grid columns.
        /// </summary>
        public frmWIPAudit()
        {
            this.InitializeComponent();
            dtRecords.Columns.Add("PRO_ID", typeof(int));
            dtRecords.Columns.Add("WIP_Produced", typeof(double));
            dtRecords.Columns.Add("WIP_Sold", typeof(double));
            dtRecords.Columns.Add("WIP_Diff", typeof(double));
            dtRecords.Columns.Add("BOM_Purchased", typeof(double));
            dtRecords.Columns.Add("BOM_Sold", typeof(double));
            dtRecords.Columns.Add("BOM_Diff", typeof(double));
            dtRecords.Columns.Add("SCM_Purchased", typeof(double));
            dtRecords.Columns.Add("SCM_Sold", typeof(double));
            dtRecords.Columns.Add("SCM_Diff", typeof(double));
            dtRecords.Columns.Add("SCP_Purchased", typeof(double));
            dtRecords.Columns.Add("SCP_Sold", typeof(double));
            dtRecords.Columns.Add("SCP_Diff", typeof(double));
            // A period change in the selector reloads the grid, just as the Refresh button does.
            this.ps.updateRequested += new ucPeriodSelector.UpdateRequested(this.updateCode);
        }

        /// <summary>
        /// The selector is added at runtime rather than in the designer, so it is positioned
        /// manually inside the "Date Range" group box.
        /// </summary>
        private void frmWIPAudit_Load(object sender, EventArgs e)
        {
            this.ps.Left = 3;
            this.ps.Top = 12;
            this.groupBox3.Controls.Add(this.ps);
            this.gridControl1.DataSource = this.dtRecords;
        }

        /// <summary>
        /// Called on each grid paint, passing each money column together with the footer box that
        /// holds its total.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.WIP_Prod, this.txtWIPProd);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.WIP_Sold, this.txtWIPSold);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.WIP_Difference, this.txtWIPDiff);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.BOM_Purchase, this.txtBOMPurchase);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.BOM_Sold, this.txtBOMSold);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.BOM_Difference, this.txtBOMDiff);

            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCP_Purchased, this.txtSCPPurchase);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCP_Sold, this.txtSCPSold);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCP_Difference, this.txtSCPDiff);

            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCM_Purchased, this.txtSCMPurchase);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCM_Sold, this.txtSCMSold);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(this.gridView1, this.SCM_Difference, this.txtSCMDiff);
        }

        /// <summary>
        /// Handler for the period selector's updateRequested event.
        /// </summary>
        private void updateCode(object sender, EventArgs e)
        {
            this.loadRecords();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.loadRecords();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. Application.DoEvents after each status change lets
        /// label1 repaint while the queries run.
        /// </summary>
        private void loadRecords()
        {
            label1.Text = "Loading Records, Please Wait...";
            // The log is cleared after the first status text is set, so this run's log starts with
            // the invoiced-items step.
            this.loadingLog = "";
            this.label1.Visible = true;
            Application.DoEvents();
            // Old rows are removed so a reload replaces the previous result rather than appending
            // to it.
            this.dtRecords.Rows.Clear();

            label1.Text = "Loading Fully Invoiced Items in Date Range, Please Wait...";
            Application.DoEvents();
            DataTable dtFilIminvoiced = new DataTable();
            // One row per sales detail and invoice dated in range. The To date plus one day with
            // "<" includes the whole To day. FullQtyInvoiced sums quantities on every invoiced
            // delivery of the detail, whatever the date.
            Common.fillDataTable(dtFilIminvoiced, "SELECT SOD_ID, tblSalesInvoiceHeaders.SI_ID, SUM(tblSalesOrderRequiredDeliveries.Qty) as Rec_Qty, MAX(tblSalesOrderDetails.Qty) as Order_Qty, " +
                "(SELECT SUM(Qty) FROM tblSalesOrderRequiredDeliveries as table2 WHERE table2.SI_ID <> 0 AND SOD_ID = tblSalesOrderRequiredDeliveries.SOD_ID) as FullQtyInvoiced " +
                " FROM tblSalesOrderRequiredDeliveries INNER JOIN tblSalesOrderDetails ON tblSalesOrderRequiredDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID " +
                "LEFT JOIN tblSalesInvoiceHeaders ON tblSalesOrderRequiredDeliveries.SI_ID = tblSalesInvoiceHeaders.SI_ID " +
                "WHERE (tblSalesOrderRequiredDeliveries.SI_ID IS NOT NULL AND tblSalesOrderRequiredDeliveries.SI_ID <> 0 AND tblSalesInvoiceHeaders.SI_Date >= '" + SqlDate.For(this.ps.dtpFrom.Value.Date) + "' AND " +
                "tblSalesInvoiceHeaders.SI_Date < '" + SqlDate.For(this.ps.dtpTo.Value.Date.AddDays(1)) + "') " +
                "GROUP BY tblSalesOrderRequiredDeliveries.SOD_ID, tblSalesInvoiceHeaders.SI_ID");
            // The list starts with a seed entry, so the IN clause built from it always has at
            // least one value even when no detail qualifies.
            string SOD_ID_List = "989879879898";
            foreach (DataRow nrow in dtFilIminvoiced.Rows)
            {
                // A detail qualifies once everything invoiced covers the ordered quantity. For
                // example, 10 ordered and 6 + 4 invoiced gives 10 >= 10.
                if (Convert.ToDouble(nrow["FullQtyInvoiced"]) >= Convert.ToDouble(nrow["Order_Qty"]))
                {
                    // Entries are prepended, each followed by a comma. Wrapping the search in
                    // commas keeps "2" from matching inside "12": ",12,..." does not contain
                    // ",2,".
                    if (!("," + SOD_ID_List).Contains("," + nrow["SOD_ID"].ToString() + ","))
                    {
                        SOD_ID_List = nrow["SOD_ID"].ToString() + "," + SOD_ID_List;
                    }
                }
            }

            label1.Text = "Getting Production Orders, Please Wait...";
            Application.DoEvents();
            DataTable dtOrders = new DataTable();
            // Only top-level production orders are taken: sub_PRO_ID is 0 or null and SO_ID is
            // non-zero. Sub-level orders are reached later through recursion.
            String strSql = "SELECT tblProductionOrderHeaders.PRO_ID FROM tblProductionOrderHeaders " +
                       "INNER JOIN tblSalesOrderDetails " +
                       "ON tblSalesOrderDetails.Detail_ID = tblProductionOrderHeaders.SO_Detail_ID " +
                       "INNEr JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID " +
                       "LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID " +
                       "WHERE tblProductionOrderHeaders.SO_Detail_ID IN (" + SOD_ID_List + ") AND " +
                           "(tblProductionOrderHeaders.sub_PRO_ID = 0 OR tblProductionOrderHeaders.sub_PRO_ID IS NULL) AND " +
                           "(tblProductionOrderHeaders.SO_ID <> 0) ORDER BY PRO_ID, sub_PRO_ID ASC";
            Common.fillDataTable(dtOrders, strSql);
            // Seeded for the same reason as SOD_ID_List, so the IN clause is never empty.
            string PRO_ID_List = "-2323";
            foreach (DataRow nrow in dtOrders.Rows)
            {
                PRO_ID_List += "," + nrow[0]?.ToString();
            }

            label1.Text = "Loading JV Logs for Production Orders, Please Wait...";
            Application.DoEvents();
            DataTable dtJVLogs = new DataTable();
            // Positive journal values summed per order and work centre. Rows are later filtered in
            // memory per order with Select and Compute.
            Common.fillDataTable(dtJVLogs, "SELECT SUM(Value) as Value, Work_Centre, PRO_ID  FROM tblJournalCreationLogArchive" +
                " WHERE " +
                " Value > 0 AND" +
                " PRO_ID IN (" + PRO_ID_List + ") " +
                "GROUP BY " +
                " PRO_ID, Work_Centre");

            // Run Through Each record found
            int currCount = 0;
            // One grid row is produced for each production order that has journal logs.
            foreach (DataRow nrow in dtOrders.Rows)
            {
                currCount++;
                label1.Text = "Doing " + currCount.ToString() + "/" + dtOrders.Rows.Count.ToString() + ", Please Wait...";
                Application.DoEvents();

                // Orders with no positive journal log rows are left out of the grid.
                if (dtJVLogs.Select("PRO_ID = " + nrow["PRO_ID"].ToString()).Length > 0)
                {
                    DataRow newrow = dtRecords.NewRow();
                    // Basic Details
                    newrow["PRO_ID"] = nrow["PRO_ID"];

                    // Production
                    object ans = dtJVLogs.Compute("SUM(Value)", "PRO_ID = " + nrow["PRO_ID"].ToString() + " AND Work_Centre LIKE 'LAB%'");
                    // "LAB%" adds up every work centre whose code begins with LAB. BOM, SCP and
                    // SCM must match exactly.
                    object ansBOM = dtJVLogs.Compute("SUM(Value)", "PRO_ID = " + nrow["PRO_ID"].ToString() + " AND Work_Centre ='BOM'");
                    object ansSCP = dtJVLogs.Compute("SUM(Value)", "PRO_ID = " + nrow["PRO_ID"].ToString() + " AND Work_Centre ='SCP'");
                    object ansSCM = dtJVLogs.Compute("SUM(Value)", "PRO_ID = " + nrow["PRO_ID"].ToString() + " AND Work_Centre ='SCM'");

                    // Compute returns DBNull when no row matches, so a missing work centre counts
                    // as 0 rather than leaving the column empty.
                    ans = ans == DBNull.Value ? 0 : ans;
                    ansBOM = ansBOM == DBNull.Value ? 0 : ansBOM;
                    ansSCP = ansSCP == DBNull.Value ? 0 : ansSCP;
                    ansSCM = ansSCM == DBNull.Value ? 0 : ansSCM;

                    newrow["WIP_Produced"] = ans;
                    newrow["WIP_Sold"] = ans;
                    newrow["BOM_Sold"] = ansBOM;
                    newrow["SCP_Sold"] = ansSCP;
                    newrow["SCM_Sold"] = ansSCM;
                    // Purchased values start at 0 because getActualValuesForPROID adds to them
                    // across every recursive call instead of assigning them.
                    newrow["BOM_Purchased"] = 0;
                    newrow["SCP_Purchased"] = 0;
                    newrow["SCM_Purchased"] = 0;

                    // The top-level order's own Man_Qty is passed as the factoring quantity. At
                    // the first level it therefore equals the re-read Man_Qty and the modifier
                    // stays 1.
                    object dbValue = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = " + nrow["PRO_ID"].ToString());

                    // Reset per order so the recursion cap applies to each top-level order
                    // separately.
                    loopCounter = 0;
                    this.getActualValuesForPROID(Convert.ToInt32(nrow["PRO_ID"]), newrow, Convert.ToDouble(dbValue));

                    // Calc Differences
                    newrow["WIP_Diff"] = 0;
                    // Differences are computed only after recursion has finished adding to the
                    // Purchased columns.
                    newrow["BOM_Diff"] = Convert.ToDouble(newrow["BOM_Sold"]) - Convert.ToDouble(newrow["BOM_Purchased"]);
                    newrow["SCP_Diff"] = Convert.ToDouble(newrow["SCP_Sold"]) - Convert.ToDouble(newrow["SCP_Purchased"]);
                    newrow["SCM_Diff"] = Convert.ToDouble(newrow["SCM_Sold"]) - Convert.ToDouble(newrow["SCM_Purchased"]);

                    dtRecords.Rows.Add(newrow);
                }
            }

            // Totals are summed from the finished table, so they reflect only the rows added
            // above.
            this.calcTotals();
            
            label1.Visible = false;
        }

        /// <summary>
        /// Adds the purchase cost of one production order to the grid row nrow, scaled to
        /// factoringQty units of its Man_Qty, then recurses into its XS and MFR sub-levels. nrow is
        /// shared by the whole tree under one top-level order.
        /// </summary>
        private void getActualValuesForPROID(int pro_id, DataRow nrow, double factoringQty)
        {
            // Beyond 100 calls for one top-level order, a message is shown and this branch stops.
            // Values already added stay in the row.
            if (loopCounter > 100)
            {
                MessageBox.Show("Loop found on PRO ID " + pro_id.ToString());
                return;
            }

            loopCounter++;
            // Appending rather than replacing keeps the trail of visited orders, and each change
            // is also added to loadingLog.
            label1.Text = label1.Text + Environment.NewLine + "Getting Details for PRO ID " + pro_id.ToString() + ", Please Wait...";
            Application.DoEvents();

            DataTable dtBOMDetails = new DataTable();
            // Alternative BOM lines (a non-zero Alternative) are excluded. The table is split in
            // memory by work centre below.
            Common.fillDataTable(dtBOMDetails, "SELECT * FROM tblProductionOrderRoutingBOMs WHERE (Alternative IS Null or Alternative = 0) AND  PRO_ID = " + pro_id.ToString());

            DataRow[] BOMRows = dtBOMDetails.Select("Work_Center_ID = 'BOM'");
            DataRow[] SCPRows = dtBOMDetails.Select("Work_Center_ID = 'SCP'");
            DataRow[] SCMRows = dtBOMDetails.Select("Work_Center_ID = 'SCM'");
            DataRow[] XSRows = dtBOMDetails.Select("Work_Center_ID = 'XS'");
            DataRow[] MFRRows =  dtBOMDetails.Select("Work_Center_ID = 'MFR'");

            double runningTotal = 0;
            // For each BOM line, the query sums nominal transaction values of purchase delivery
            // notes linked to that works order and routing stage.
            foreach (DataRow prow in BOMRows)
            {
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(tblNominalTransactions.Value) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = tblPurchaseOrderRequiredDeliveries.ID INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID INNER JOIN tblNominalTransactions ON tblPurchaseOrderDeliveryNoteDetails.NT_ID = tblNominalTransactions.ID WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + prow["PRO_ID"].ToString() + "  AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + prow["Routing_Stage"].ToString());

                // A null scalar leaves the running total unchanged.
                runningTotal = value != null ? runningTotal + Convert.ToDouble(value) : runningTotal;
            }

            // Same lookup as the BOM loop, totalled separately for SCP lines.
            double runningTotal_SCP = 0;
            foreach (DataRow prow in SCPRows)
            {
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(tblNominalTransactions.Value) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = tblPurchaseOrderRequiredDeliveries.ID INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID INNER JOIN tblNominalTransactions ON tblPurchaseOrderDeliveryNoteDetails.NT_ID = tblNominalTransactions.ID WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + prow["PRO_ID"].ToString() + "  AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + prow["Routing_Stage"].ToString());

                runningTotal_SCP = value != null ? runningTotal_SCP + Convert.ToDouble(value) : runningTotal_SCP;
            }

            // Same lookup again, totalled separately for SCM lines.
            double runningTotal_SCM = 0;
            foreach (DataRow prow in SCMRows)
            {
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(tblNominalTransactions.Value) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = tblPurchaseOrderRequiredDeliveries.ID INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID INNER JOIN tblNominalTransactions ON tblPurchaseOrderDeliveryNoteDetails.NT_ID = tblNominalTransactions.ID WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + prow["PRO_ID"].ToString() + "  AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + prow["Routing_Stage"].ToString());

                runningTotal_SCM = value != null ? runningTotal_SCM + Convert.ToDouble(value) : runningTotal_SCM;
            }

            object dbReviewValue = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = " + pro_id.ToString());
            double overallmodifier = 1;
            // Costs are scaled when the quantity used differs from what this order made. For
            // example, 30 used of a Man_Qty of 50 gives a modifier of 0.6, so 1000 purchased
            // counts as 600.
            if (dbReviewValue != null && Convert.ToDouble(dbReviewValue) != factoringQty)
            {
                overallmodifier = factoringQty / Convert.ToDouble(dbReviewValue);
                runningTotal *= overallmodifier;
                runningTotal_SCP *= overallmodifier;
                runningTotal_SCM *= overallmodifier;
            }

            // Added, not assigned, so sub-level orders accumulate into the same top-level row.
            nrow["BOM_Purchased"] = Convert.ToDouble(nrow["BOM_Purchased"]) + runningTotal;
            nrow["SCP_Purchased"] = Convert.ToDouble(nrow["SCP_Purchased"]) + runningTotal_SCP;
            nrow["SCM_Purchased"] = Convert.ToDouble(nrow["SCM_Purchased"]) + runningTotal_SCM;

            // XS lines take stock made by other production orders. The modifier is passed on so
            // each allocation is scaled by this order's share.
            foreach (DataRow prow in XSRows)
            {
                getValuesForTLAXSSubLevels(Convert.ToInt32(prow["BOM_ID"]), nrow, overallmodifier);
            }
            // MFR lines need quantity factoringQty × Req_Product_Qty from sub-orders. For example,
            // 10 units × 3 gives 30 needed.
            foreach (DataRow prow in MFRRows)
            {
                getValuesForTLAMFRSubLevels(Convert.ToInt32(prow["BOM_ID"]), nrow, factoringQty * Convert.ToDouble(prow["Req_Product_Qty"]));
            }
        }

        /// <summary>
        /// Finds production orders with no sales order whose sub_PRO_Detail_ID is bom_id. It splits
        /// parent_qty among them in PRO_ID order and totals each one's costs into row.
        /// </summary>
        private void getValuesForTLAMFRSubLevels(int bom_id, DataRow row, double parent_qty)
        {
            // Scan for POs attached to bom_id
            
            if (loopCounter < 102)
            {
                // Skipped entirely once loopCounter reaches 102.
                DataTable dtProd = new DataTable();
                Common.fillDataTable(dtProd, "SELECT tblProductionOrderHeaders.* FROM tblProductionOrderHeaders WHERE ISNULL(tblProductionOrderHeaders.SO_ID, 0) = 0 AND " +
                    " tblProductionOrderHeaders.sub_PRO_Detail_ID = " + bom_id.ToString() + " " +
                    " ORDER BY PRO_ID, sub_PRO_Detail_ID ASC");

                double needed = parent_qty;
                foreach (DataRow nrow in dtProd.Rows)
                {
                    label1.Text = label1.Text + Environment.NewLine + "MFR Sub Level Found, Getting Details, Please Wait...";
                    Application.DoEvents();
                    // Each sub-order is passed the part of the needed quantity it covers, so the
                    // callee scales its cost to the share the parent uses: one that made more than
                    // needed counts only that share, and several that make the need together are
                    // each counted once.
                    double share = Math.Min(needed, Convert.ToDouble(nrow["Man_Qty"]));
                    // For example, 30 needed with sub-orders of Man_Qty 20 and 20 gives shares of
                    // 20 and 10. A third order would receive 0, which scales its purchases to 0
                    // when its Man_Qty is non-zero.
                    needed -= share;
                    getActualValuesForPROID(Convert.ToInt32(nrow["PRO_ID"]), row, share);
                }
            }
        }

        /// <summary>
        /// Follows stock allocated to BOM line bom_id back to the production orders that sent it.
        /// Each one's costs are totalled into row, scaled by the allocated quantity times
        /// factoringQty.
        /// </summary>
        private void getValuesForTLAXSSubLevels(int bom_id, DataRow row, double factoringQty = 1)
        {
            // Scan for POs attached to bom_id
            if (loopCounter < 102)
            {
                // Only allocations against routing BOM rows that came from a ProductionOrder
                // sender are returned. Each gives the sending order's ID and the quantity
                // allocated.
                DataTable dtStockAllocation = new DataTable();
                Common.fillDataTable(dtStockAllocation, "SELECT tblStockTransactions.Sending_Object_ID, tblStockTransactions_tblAllocationObjects.Qty FROM tblStockTransactions_tblAllocationObjects " +
                    " INNER JOIN tblStockTransactions " +
                    " ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID " +
                    " WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND " +
                    " tblStockTransactions_tblAllocationObjects.Object_ID = " + bom_id.ToString() + " AND " +
                    " tblStockTransactions.Sending_Object_Type = 'ProductionOrder'");
                foreach (DataRow nrow in dtStockAllocation.Rows)
                {
                    double qty = Convert.ToDouble(nrow["Qty"].ToString());

                    label1.Text = label1.Text + Environment.NewLine + "XS Allocation Found (Qty: " + (qty * factoringQty).ToString() + "), Getting Details, Please Wait...";
                    Application.DoEvents();
                    // The callee divides this quantity by the sending order's Man_Qty. For
                    // example, 5 allocated from an order of 20 with factoringQty 1 gives a
                    // modifier of 0.25.
                    getActualValuesForPROID(Convert.ToInt32(nrow["Sending_Object_ID"]), row, qty * factoringQty);
                }
            }
        }

        /// <summary>
        /// Fills the footer boxes from the rows now in dtRecords. Every row is expected to hold
        /// numbers in the eight produced, sold and purchased columns.
        /// </summary>
        private void calcTotals()
        {
            double WIP_P = 0, WIP_S = 0, BOM_P = 0, BOM_S = 0, SCP_P = 0, SCP_S = 0, SCM_P = 0, SCM_S = 0;
            foreach (DataRow nrow in this.dtRecords.Rows)
            {
                WIP_P += Convert.ToDouble(nrow["WIP_Produced"]);
                WIP_S += Convert.ToDouble(nrow["WIP_Sold"]);
                BOM_P += Convert.ToDouble(nrow["BOM_Purchased"]);
                BOM_S += Convert.ToDouble(nrow["BOM_Sold"]);
                SCP_P += Convert.ToDouble(nrow["SCP_Purchased"]);
                SCP_S += Convert.ToDouble(nrow["SCP_Sold"]);
                SCM_P += Convert.ToDouble(nrow["SCM_Purchased"]);
                SCM_S += Convert.ToDouble(nrow["SCM_Sold"]);
            }
            // "N2" gives two decimals with group separators, matching the grid columns' display
            // format.
            this.txtWIPProd.Text = WIP_P.ToString("N2");
            this.txtWIPSold.Text = WIP_S.ToString("N2");
            this.txtBOMPurchase.Text = BOM_P.ToString("N2");
            this.txtBOMSold.Text = BOM_S.ToString("N2");
            this.txtSCPPurchase.Text = SCP_P.ToString("N2");
            this.txtSCPSold.Text = SCP_S.ToString("N2");
            this.txtSCMPurchase.Text = SCM_P.ToString("N2");
            this.txtSCMSold.Text = SCM_S.ToString("N2");

            // Footer differences are computed from the summed totals, not summed from the rows'
            // difference columns.
            this.txtWIPDiff.Text = (WIP_P - WIP_S).ToString("N2");
            this.txtBOMDiff.Text = (BOM_P - BOM_S).ToString("N2");
            this.txtSCPDiff.Text = (SCP_P - SCP_S).ToString("N2");
            this.txtSCMDiff.Text = (SCM_P - SCM_S).ToString("N2");
        }

        /// <summary>
        /// Runs on Shown, after the form is displayed. If getUserPermissionValue returns false for
        /// this form's name, a message is shown and the form closes.
        /// </summary>
        private void frmWIPAudit_Shown(object sender, EventArgs e)
        {
            Common.checkPermissionsExists(this.Name, this.Name, "E", "K.X.X - Accounting - Utilities - WIP Audit");
            if (Common.getUserPermissionValue(this.Name, this.Name) == false)
            {
                MessageBox.Show("Sorry, you do not have the correct permissions to use this form.");
                this.Close();
            }
        }

        /// <summary>
        /// Shades the BOM, SCP and SCM column groups in three colours from frmShell. The PRO ID and
        /// WIP columns keep the default appearance.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == this.BOM_Difference || e.Column == this.BOM_Purchase || e.Column == this.BOM_Sold)
            {
                e.Appearance.BackColor = frmShell.color1;
            }
            if (e.Column == this.SCP_Difference || e.Column == this.SCP_Purchased || e.Column == this.SCP_Sold)
            {
                e.Appearance.BackColor = frmShell.color7;
            }
            if (e.Column == this.SCM_Difference || e.Column == this.SCM_Purchased || e.Column == this.SCM_Sold)
            {
                e.Appearance.BackColor = frmShell.color4;
            }
        }

        /// <summary>
        /// Maps the focused column to a work centre and to purchase or sold. Purchase columns open
        /// frmWIPDetailRelatedTransactions; sold columns open frmWIPAuditDrilldown.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Handles below zero do not refer to a data row, so nothing opens.
            if (this.gridView1.FocusedRowHandle > -1)
            {
                string work_centre = "";
                bool IsPurchase = false;
                if (this.gridView1.FocusedColumn == this.BOM_Purchase)
                {
                    IsPurchase = true;
                    work_centre = "BOM";
                }
                if (this.gridView1.FocusedColumn == this.BOM_Sold)
                {
                    work_centre = "BOM";
                }
                if (this.gridView1.FocusedColumn == this.SCM_Purchased)
                {
                    IsPurchase = true;
                    work_centre = "SCM";
                }
                if (this.gridView1.FocusedColumn == this.SCM_Sold)
                {
                    work_centre = "SCM";
                }
                if (this.gridView1.FocusedColumn == this.SCP_Purchased)
                {
                    IsPurchase = true;
                    work_centre = "SCP";
                }
                if (this.gridView1.FocusedColumn == this.SCP_Sold)
                {
                    work_centre = "SCP";
                }
                if (this.gridView1.FocusedColumn == this.WIP_Prod)
                {
                    IsPurchase = true;
                    work_centre = "LAB";
                }
                if (this.gridView1.FocusedColumn == this.WIP_Sold)
                {
                    work_centre = "LAB";
                }

                // Difference columns and PRO ID leave work_centre empty, so no drill-down dialog
                // opens for them.
                if (work_centre != "")
                {
                    if (IsPurchase == true)
                    {
                        frmWIPDetailRelatedTransactions pdeliveryLines = new frmWIPDetailRelatedTransactions(Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.Prod_ID)), work_centre);
                        pdeliveryLines.ShowDialog();
                    }
                    else
                    {
                        frmWIPAuditDrilldown pdeliveryLines = new frmWIPAuditDrilldown(Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.Prod_ID)), work_centre);
                        pdeliveryLines.ShowDialog();
                    }
                }

                // Open Form
                if (this.gridView1.FocusedColumn == this.Prod_ID)
                {
                    // Opened as a non-modal MDI child of this form's parent, placed near the top
                    // left and nearly as wide as this form.
                    frmProductionOrderRouting2 frm = new frmProductionOrderRouting2(Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.Prod_ID).ToString()));
                    frm.MdiParent = this.MdiParent;
                    frm.Width = this.Width - 2; 
                    frm.StartPosition = this.StartPosition;
                    frm.Left = 8;
                    frm.Top = 8;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Every status change during a load, including each appended recursion line, is copied
        /// into the log.
        /// </summary>
        private void label1_TextChanged(object sender, EventArgs e)
        {
            this.loadingLog = this.loadingLog + Environment.NewLine + label1.Text;
        }

        /// <summary>
        /// Shows the log collected during the most recent load in a popup dialog.
        /// </summary>
        private void btnShowLoadingLog_Click(object sender, EventArgs e)
        {
            frmMultiLineTextPopup frmM = new frmMultiLineTextPopup(false);
            frmM.textBox1.Text = this.loadingLog;
            frmM.ShowDialog();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal of the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Grid column FieldNames here must match the dtRecords column names added
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.Prod_ID = new GridColumn();
            this.WIP_Prod = new GridColumn();
            this.WIP_Sold = new GridColumn();
            this.WIP_Difference = new GridColumn();
            this.BOM_Purchase = new GridColumn();
            this.BOM_Sold = new GridColumn();
            this.BOM_Difference = new GridColumn();
            this.SCP_Purchased = new GridColumn();
            this.SCP_Sold = new GridColumn();
            this.SCP_Difference = new GridColumn();
            this.SCM_Purchased = new GridColumn();
            this.SCM_Sold = new GridColumn();
            this.SCM_Difference = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.groupBox3 = new GroupBox();
            this.btnRefresh = new Button();
            this.txtWIPProd = new TextBox();
            this.txtWIPSold = new TextBox();
            this.txtBOMPurchase = new TextBox();
            this.txtWIPDiff = new TextBox();
            this.txtBOMDiff = new TextBox();
            this.txtBOMSold = new TextBox();
            this.txtSCPSold = new TextBox();
            this.txtSCPPurchase = new TextBox();
            this.txtSCMPurchase = new TextBox();
            this.txtSCPDiff = new TextBox();
            this.txtSCMDiff = new TextBox();
            this.txtSCMSold = new TextBox();
            this.label1 = new Label();
            this.btnShowLoadingLog = new Button();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Enabled = false;
            this.gridControl1.Location = new Point(3, 57);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new Size(1133, 651);
            this.gridControl1.TabIndex = 19;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            this.gridControl1.Paint += new PaintEventHandler(this.gridControl1_Paint);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.Appearance.SelectedRow.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.ColumnPanelRowHeight = 40;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.Prod_ID,
            this.WIP_Prod,
            this.WIP_Sold,
            this.WIP_Difference,
            this.BOM_Purchase,
            this.BOM_Sold,
            this.BOM_Difference,
            this.SCP_Purchased,
            this.SCP_Sold,
            this.SCP_Difference,
            this.SCM_Purchased,
            this.SCM_Sold,
            this.SCM_Difference});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
            // 
            // Prod_ID
            // 
            this.Prod_ID.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.Prod_ID.AppearanceCell.ForeColor = Color.Blue;
            this.Prod_ID.AppearanceCell.Options.UseFont = true;
            this.Prod_ID.AppearanceCell.Options.UseForeColor = true;
            this.Prod_ID.AppearanceCell.Options.UseTextOptions = true;
            this.Prod_ID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Prod_ID.Caption = "PRO ID";
            this.Prod_ID.FieldName = "PRO_ID";
            this.Prod_ID.Name = "Prod_ID";
            this.Prod_ID.Visible = true;
            this.Prod_ID.VisibleIndex = 0;
            this.Prod_ID.Width = 59;
            // 
            // WIP_Prod
            // 
            this.WIP_Prod.Caption = "WIP Prod. (£)";
            this.WIP_Prod.DisplayFormat.FormatString = "N2";
            this.WIP_Prod.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WIP_Prod.FieldName = "WIP_Produced";
            this.WIP_Prod.Name = "WIP_Prod";
            this.WIP_Prod.ToolTip = "WIP PRoduced";
            this.WIP_Prod.Visible = true;
            this.WIP_Prod.VisibleIndex = 1;
            this.WIP_Prod.Width = 83;
            // 
            // WIP_Sold
            // 
            this.WIP_Sold.Caption = "WIP Sold (£)";
            this.WIP_Sold.DisplayFormat.FormatString = "N2";
            this.WIP_Sold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WIP_Sold.FieldName = "WIP_Sold";
            this.WIP_Sold.Name = "WIP_Sold";
            this.WIP_Sold.Visible = true;
            this.WIP_Sold.VisibleIndex = 2;
            this.WIP_Sold.Width = 81;
            // 
            // WIP_Difference
            // 
            this.WIP_Difference.Caption = "WIP Diff. (£)";
            this.WIP_Difference.DisplayFormat.FormatString = "N2";
            this.WIP_Difference.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WIP_Difference.FieldName = "WIP_Diff";
            this.WIP_Difference.Name = "WIP_Difference";
            this.WIP_Difference.Visible = true;
            this.WIP_Difference.VisibleIndex = 3;
            this.WIP_Difference.Width = 77;
            // 
            // BOM_Purchase
            // 
            this.BOM_Purchase.Caption = "BOM Purchase (£)";
            this.BOM_Purchase.DisplayFormat.FormatString = "N2";
            this.BOM_Purchase.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM_Purchase.FieldName = "BOM_Purchased";
            this.BOM_Purchase.Name = "BOM_Purchase";
            this.BOM_Purchase.Visible = true;
            this.BOM_Purchase.VisibleIndex = 4;
            this.BOM_Purchase.Width = 81;
            // 
            // BOM_Sold
            // 
            this.BOM_Sold.Caption = "BOM Sold (£)";
            this.BOM_Sold.DisplayFormat.FormatString = "N2";
            this.BOM_Sold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM_Sold.FieldName = "BOM_Sold";
            this.BOM_Sold.Name = "BOM_Sold";
            this.BOM_Sold.Visible = true;
            this.BOM_Sold.VisibleIndex = 5;
            this.BOM_Sold.Width = 78;
            // 
            // BOM_Difference
            // 
            this.BOM_Difference.Caption = "BOM Diff. (£)";
            this.BOM_Difference.DisplayFormat.FormatString = "N2";
            this.BOM_Difference.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM_Difference.FieldName = "BOM_Diff";
            this.BOM_Difference.Name = "BOM_Difference";
            this.BOM_Difference.Visible = true;
            this.BOM_Difference.VisibleIndex = 6;
            this.BOM_Difference.Width = 80;
            // 
            // SCP_Purchased
            // 
            this.SCP_Purchased.Caption = "SCP Purchased (£)";
            this.SCP_Purchased.DisplayFormat.FormatString = "N2";
            this.SCP_Purchased.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP_Purchased.FieldName = "SCP_Purchased";
            this.SCP_Purchased.Name = "SCP_Purchased";
            this.SCP_Purchased.Visible = true;
            this.SCP_Purchased.VisibleIndex = 7;
            this.SCP_Purchased.Width = 82;
            // 
            // SCP_Sold
            // 
            this.SCP_Sold.Caption = "SCP Sold (£)";
            this.SCP_Sold.DisplayFormat.FormatString = "N2";
            this.SCP_Sold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP_Sold.FieldName = "SCP_Sold";
            this.SCP_Sold.Name = "SCP_Sold";
            this.SCP_Sold.Visible = true;
            this.SCP_Sold.VisibleIndex = 8;
            this.SCP_Sold.Width = 86;
            // 
            // SCP_Difference
            // 
            this.SCP_Difference.Caption = "SCP Diff. (£)";
            this.SCP_Difference.DisplayFormat.FormatString = "N2";
            this.SCP_Difference.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP_Difference.FieldName = "SCP_Diff";
            this.SCP_Difference.Name = "SCP_Difference";
            this.SCP_Difference.Visible = true;
            this.SCP_Difference.VisibleIndex = 9;
            this.SCP_Difference.Width = 81;
            // 
            // SCM_Purchased
            // 
            this.SCM_Purchased.Caption = "SCM Purchase (£)";
            this.SCM_Purchased.DisplayFormat.FormatString = "N2";
            this.SCM_Purchased.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM_Purchased.FieldName = "SCM_Purchased";
            this.SCM_Purchased.Name = "SCM_Purchased";
            this.SCM_Purchased.Visible = true;
            this.SCM_Purchased.VisibleIndex = 10;
            this.SCM_Purchased.Width = 89;
            // 
            // SCM_Sold
            // 
            this.SCM_Sold.Caption = "SCM Sold (£)";
            this.SCM_Sold.DisplayFormat.FormatString = "N2";
            this.SCM_Sold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM_Sold.FieldName = "SCM_Sold";
            this.SCM_Sold.Name = "SCM_Sold";
            this.SCM_Sold.Visible = true;
            this.SCM_Sold.VisibleIndex = 11;
            this.SCM_Sold.Width = 80;
            // 
            // SCM_Difference
            // 
            this.SCM_Difference.Caption = "SCM Diff. (£)";
            this.SCM_Difference.DisplayFormat.FormatString = "N2";
            this.SCM_Difference.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM_Difference.FieldName = "SCM_Diff";
            this.SCM_Difference.Name = "SCM_Difference";
            this.SCM_Difference.Visible = true;
            this.SCM_Difference.VisibleIndex = 12;
            this.SCM_Difference.Width = 87;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnRefresh);
            this.groupBox3.ForeColor = Color.FromArgb(0, 0, 192);
            this.groupBox3.Location = new Point(7, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(848, 44);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Date Range";
            // 
            // btnRefresh
            // 
            this.btnRefresh.ForeColor = Color.Black;
            this.btnRefresh.Image = NORNEREN.Properties.Resources.refresh_icon3;
            this.btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new Point(767, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 27);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // txtWIPProd
            // 
            this.txtWIPProd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtWIPProd.Location = new Point(34, 714);
            this.txtWIPProd.Name = "txtWIPProd";
            this.txtWIPProd.ReadOnly = true;
            this.txtWIPProd.Size = new Size(54, 20);
            this.txtWIPProd.TabIndex = 21;
            this.txtWIPProd.TextAlign = HorizontalAlignment.Right;
            // 
            // txtWIPSold
            // 
            this.txtWIPSold.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtWIPSold.Location = new Point(94, 714);
            this.txtWIPSold.Name = "txtWIPSold";
            this.txtWIPSold.ReadOnly = true;
            this.txtWIPSold.Size = new Size(54, 20);
            this.txtWIPSold.TabIndex = 22;
            this.txtWIPSold.TextAlign = HorizontalAlignment.Right;
            // 
            // txtBOMPurchase
            // 
            this.txtBOMPurchase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtBOMPurchase.Location = new Point(214, 714);
            this.txtBOMPurchase.Name = "txtBOMPurchase";
            this.txtBOMPurchase.ReadOnly = true;
            this.txtBOMPurchase.Size = new Size(54, 20);
            this.txtBOMPurchase.TabIndex = 24;
            this.txtBOMPurchase.TextAlign = HorizontalAlignment.Right;
            // 
            // txtWIPDiff
            // 
            this.txtWIPDiff.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtWIPDiff.Location = new Point(154, 714);
            this.txtWIPDiff.Name = "txtWIPDiff";
            this.txtWIPDiff.ReadOnly = true;
            this.txtWIPDiff.Size = new Size(54, 20);
            this.txtWIPDiff.TabIndex = 23;
            this.txtWIPDiff.TextAlign = HorizontalAlignment.Right;
            // 
            // txtBOMDiff
            // 
            this.txtBOMDiff.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtBOMDiff.Location = new Point(334, 714);
            this.txtBOMDiff.Name = "txtBOMDiff";
            this.txtBOMDiff.ReadOnly = true;
            this.txtBOMDiff.Size = new Size(54, 20);
            this.txtBOMDiff.TabIndex = 26;
            this.txtBOMDiff.TextAlign = HorizontalAlignment.Right;
            // 
            // txtBOMSold
            // 
            this.txtBOMSold.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtBOMSold.Location = new Point(274, 714);
            this.txtBOMSold.Name = "txtBOMSold";
            this.txtBOMSold.ReadOnly = true;
            this.txtBOMSold.Size = new Size(54, 20);
            this.txtBOMSold.TabIndex = 25;
            this.txtBOMSold.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCPSold
            // 
            this.txtSCPSold.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCPSold.Location = new Point(454, 714);
            this.txtSCPSold.Name = "txtSCPSold";
            this.txtSCPSold.ReadOnly = true;
            this.txtSCPSold.Size = new Size(54, 20);
            this.txtSCPSold.TabIndex = 28;
            this.txtSCPSold.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCPPurchase
            // 
            this.txtSCPPurchase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCPPurchase.Location = new Point(394, 714);
            this.txtSCPPurchase.Name = "txtSCPPurchase";
            this.txtSCPPurchase.ReadOnly = true;
            this.txtSCPPurchase.Size = new Size(54, 20);
            this.txtSCPPurchase.TabIndex = 27;
            this.txtSCPPurchase.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCMPurchase
            // 
            this.txtSCMPurchase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCMPurchase.Location = new Point(574, 714);
            this.txtSCMPurchase.Name = "txtSCMPurchase";
            this.txtSCMPurchase.ReadOnly = true;
            this.txtSCMPurchase.Size = new Size(54, 20);
            this.txtSCMPurchase.TabIndex = 30;
            this.txtSCMPurchase.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCPDiff
            // 
            this.txtSCPDiff.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCPDiff.Location = new Point(514, 714);
            this.txtSCPDiff.Name = "txtSCPDiff";
            this.txtSCPDiff.ReadOnly = true;
            this.txtSCPDiff.Size = new Size(54, 20);
            this.txtSCPDiff.TabIndex = 29;
            this.txtSCPDiff.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCMDiff
            // 
            this.txtSCMDiff.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCMDiff.Location = new Point(694, 714);
            this.txtSCMDiff.Name = "txtSCMDiff";
            this.txtSCMDiff.ReadOnly = true;
            this.txtSCMDiff.Size = new Size(54, 20);
            this.txtSCMDiff.TabIndex = 32;
            this.txtSCMDiff.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSCMSold
            // 
            this.txtSCMSold.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtSCMSold.Location = new Point(634, 714);
            this.txtSCMSold.Name = "txtSCMSold";
            this.txtSCMSold.ReadOnly = true;
            this.txtSCMSold.Size = new Size(54, 20);
            this.txtSCMSold.TabIndex = 31;
            this.txtSCMSold.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(64, 64, 64);
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(423, 217);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(265, 20);
            this.label1.TabIndex = 33;
            this.label1.Text = "Loading Records, Please Wait...";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.label1.Visible = false;
            this.label1.TextChanged += new EventHandler(this.label1_TextChanged);
            // 
            // btnShowLoadingLog
            // 
            this.btnShowLoadingLog.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnShowLoadingLog.ForeColor = Color.Black;
            this.btnShowLoadingLog.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnShowLoadingLog.Location = new Point(1001, 19);
            this.btnShowLoadingLog.Name = "btnShowLoadingLog";
            this.btnShowLoadingLog.Size = new Size(125, 27);
            this.btnShowLoadingLog.TabIndex = 34;
            this.btnShowLoadingLog.Text = "Show Loading Log";
            this.btnShowLoadingLog.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnShowLoadingLog.UseVisualStyleBackColor = true;
            this.btnShowLoadingLog.Click += new EventHandler(this.btnShowLoadingLog_Click);
            // 
            // frmWIPAudit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1138, 740);
            this.Controls.Add(this.btnShowLoadingLog);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSCMDiff);
            this.Controls.Add(this.txtSCMSold);
            this.Controls.Add(this.txtSCMPurchase);
            this.Controls.Add(this.txtSCPDiff);
            this.Controls.Add(this.txtSCPSold);
            this.Controls.Add(this.txtSCPPurchase);
            this.Controls.Add(this.txtBOMDiff);
            this.Controls.Add(this.txtBOMSold);
            this.Controls.Add(this.txtBOMPurchase);
            this.Controls.Add(this.txtWIPDiff);
            this.Controls.Add(this.txtWIPSold);
            this.Controls.Add(this.txtWIPProd);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gridControl1);
            this.Name = "frmWIPAudit";
            this.Text = "Accounting - Utilities - WIP Audit";
            this.Load += new EventHandler(this.frmWIPAudit_Load);
            this.Shown += new EventHandler(this.frmWIPAudit_Shown);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

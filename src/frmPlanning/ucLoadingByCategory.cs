/*
 * Lists open production-order stages whose work centres belong to the checked categories,
 * colour-coded by how far the stages before each one have progressed. A refresh turns the checked
 * categories into a work-centre filter, reads open routing and BOM stages, classifies each against
 * its nearest earlier stages, drops classes whose key check box is unchecked, and fills
 * dtLBWCRouting, which is then bound to the grid. Binding raises DataBindingComplete, which
 * colours the rows and sizes the count and hours bars from the same status codes. dtLBWCRouting is
 * shared: loadLBWC clears and refills it, loadPreviousStages appends to it during a load, and each
 * sort replaces it with a sorted copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Database_Objects;
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using System.Drawing;
using NORNEREN.Common_Code;
using System.Data.Sql;
using NORNEREN.frmPlanning.ManufacturePlanning;
using NORNEREN.Components;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// A user control with no events of its own; its work starts from the Load handler, the refresh
    /// button and the grid's binding event.
    /// </summary>
    public class ucLoadingByCategory : UserControl
    {
        /// <summary>
        /// Category objects bound to lbWorkCentres in the Load handler; stays null if that load
        /// throws, leaving the list empty.
        /// </summary>
        ICollection<tblCMBWorkCentreCategories> routingWorkCentres;
        /// <summary>
        /// All work centres, read once at construction and searched by WC_Code to get each stage's
        /// standard shift start and end times.
        /// </summary>
        DataTable dtWorkCenters;
        /// <summary>
        /// Guard against re-entering loadLBWC. Needed because loadLBWC calls Application.DoEvents,
        /// which can process a second click on the refresh button while the first load is still
        /// running.
        /// </summary>
        bool loadingLBWC = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvProductRouting;
        private System.Windows.Forms.Panel pnlLBWCTotals;
        private System.Windows.Forms.TextBox txtTotalHoursTotal;
        private System.Windows.Forms.TextBox txtRunMinsTotal;
        private System.Windows.Forms.TextBox txtSetMinsTotal;
        private System.Windows.Forms.TextBox txtProgMinsTotal;
        private System.Windows.Forms.TextBox txtManQtyTotal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckedListBox lbWorkCentres;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDeselectWorkCentres;
        private System.Windows.Forms.Button btnSelectAllWorkCentres;
        private System.Windows.Forms.Button btnRefreshLBWC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblAwaitingMaterial;
        private System.Windows.Forms.Label lblAwaitingOtherStages;
        private System.Windows.Forms.Label lblNextStage;
        private System.Windows.Forms.Label lblCurrentStage;
        private System.Windows.Forms.Label lblNoPreviousStages;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblAwaitingMaterialHours;
        private System.Windows.Forms.Label lblAwaitingOtherStagesHours;
        private System.Windows.Forms.Label lblNextStageHours;
        private System.Windows.Forms.Label lblCurrentStageHours;
        private System.Windows.Forms.Label lblNoPreviousStagesHours;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbAwaiting2Plus;
        private System.Windows.Forms.CheckBox cbAwaitingBOMStage;
        private System.Windows.Forms.CheckBox cbAwaitingPreviousStage;
        private System.Windows.Forms.CheckBox cbCurrentStage;
        private System.Windows.Forms.CheckBox cbNoPreviousStages;
        private System.Windows.Forms.CheckBox cbShowPreviousStages;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRO_ID2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Issue_Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Use;
        private System.Windows.Forms.DataGridViewTextBoxColumn Work_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hourly_Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn rNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Man_Qty2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qty_Complete;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tool_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Run_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Start_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Expected_Completion_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Previous_Stage_Delivery_Date;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Stage_Active;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Piece_Work;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status_Code;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAvailableOverdue;

        /// <summary>
        /// Backing table for the grid. Sorting replaces this reference with a new table from
        /// DefaultView.ToTable, so code must read the field again rather than keep an old
        /// reference.
        /// </summary>
        DataTable dtLBWCRouting = new DataTable();

        public ucLoadingByCategory()
        {
            InitializeComponent();
            
            // Without this the grid would add a column for every table column, including Sort_Col;
            // the designer columns bind by DataPropertyName to the names added below.
            dgvProductRouting.AutoGenerateColumns = false;

            // These column names must match the DataPropertyName values set in
            // InitializeComponent, for example PRO_ID feeds the PRO_ID2 column, Work_Center feeds
            // Work_Centre and Notes feeds rNotes.
            dtLBWCRouting.Columns.Add("Routing_ID", typeof(int));
            dtLBWCRouting.Columns.Add("PRO_ID", typeof(int));
            dtLBWCRouting.Columns.Add("Product_Code", typeof(string));
            dtLBWCRouting.Columns.Add("Issue_Level", typeof(string));
            dtLBWCRouting.Columns.Add("Product_Description", typeof(string));
            dtLBWCRouting.Columns.Add("Stage", typeof(int));
            dtLBWCRouting.Columns.Add("Use", typeof(bool));
            dtLBWCRouting.Columns.Add("Description", typeof(string));
            dtLBWCRouting.Columns.Add("Notes", typeof(string));
            dtLBWCRouting.Columns.Add("Prog_Minutes", typeof(double));
            dtLBWCRouting.Columns.Add("Set_Minutes", typeof(double));
            dtLBWCRouting.Columns.Add("Run_Minutes", typeof(double));
            dtLBWCRouting.Columns.Add("Work_Center", typeof(string));
            dtLBWCRouting.Columns.Add("Hourly_Rate", typeof(double));
            dtLBWCRouting.Columns.Add("Piece_Work", typeof(int));
            dtLBWCRouting.Columns.Add("Total_Hours", typeof(double));
            dtLBWCRouting.Columns.Add("Total_Cost", typeof(double));
            dtLBWCRouting.Columns.Add("Man_Qty", typeof(double));
            dtLBWCRouting.Columns.Add("Tool_No", typeof(string));
            dtLBWCRouting.Columns.Add("Prog_No", typeof(string));
            dtLBWCRouting.Columns.Add("Start_Date", typeof(DateTime));
            dtLBWCRouting.Columns.Add("Expected_Completion_Date", typeof(DateTime));
            dtLBWCRouting.Columns.Add("Previous_Stage_Delivery_Date", typeof(DateTime));
            dtLBWCRouting.Columns.Add("Status_Code", typeof(int));
            // Sort key used when earlier stages are shown: a parent row gets a whole number and
            // its earlier stages get decimals after it.
            dtLBWCRouting.Columns.Add("Sort_Col", typeof(double));
            dtLBWCRouting.Columns.Add("Qty_Complete_Now", typeof(double));
            dtLBWCRouting.Columns.Add("Stage_Active", typeof(bool));

            // Restores the saved grid layout under this control's Name; ParentClosing writes it
            // back under the same key.
            DataGridViewFunctions.loadDataGridViewLayoutFromDB(Name, dgvProductRouting);

            // The key labels are hidden and their colours copied onto the check boxes, so each
            // check box doubles as the colour swatch. DataBindingComplete reads the check boxes'
            // BackColor to paint rows, so these colours must be set before any data is bound.
            label2.BackColor = Color.White;
            label2.Visible = false;
            cbNoPreviousStages.BackColor = label2.BackColor;
            lblNoPreviousStages.BackColor = Color.White;
            lblNoPreviousStagesHours.BackColor = Color.White;

            label3.BackColor = frmShell.color7;
            label3.Visible = false;
            cbCurrentStage.BackColor = label3.BackColor;
            lblCurrentStage.BackColor = frmShell.color7;
            lblCurrentStageHours.BackColor = frmShell.color7;

            label4.BackColor = frmShell.color6;
            label4.Visible = false;
            cbAwaitingPreviousStage.BackColor = label4.BackColor;
            lblNextStage.BackColor = frmShell.color6;
            lblNextStageHours.BackColor = frmShell.color6;

            label5.BackColor = frmShell.color10;
            label5.Visible = false;
            cbAwaiting2Plus.BackColor = label5.BackColor;
            lblAwaitingOtherStages.BackColor = frmShell.color10;
            lblAwaitingOtherStagesHours.BackColor = frmShell.color10;

            label6.BackColor = frmShell.color3;
            label6.Visible = false;
            cbAwaitingBOMStage.BackColor = label6.BackColor;
            lblAwaitingMaterial.BackColor = frmShell.color3;
            lblAwaitingMaterialHours.BackColor = frmShell.color3;

            // Read once; work centres changed after the control is built are not seen until a new
            // instance is created.
            dtWorkCenters = frmSystem.WorkCenters.GetWorkCentersAsDatatable("");
        }
       

      
        /// <summary>
        /// Hooked to the parent form's FormClosing in the Load handler, so the column layout is
        /// saved when that form closes.
        /// </summary>
        void ParentClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataGridViewFunctions.saveDataGridViewLayoutToDB(Name, dgvProductRouting);
        }
               

        /// <summary>
        /// Appends rows for the still-open earlier stages of one production order, below end_stage,
        /// directly into dtLBWCRouting. Called from loadLBWC right after the parent row is added;
        /// countIn is the parent's Sort_Col, so these rows sort straight after it.
        /// </summary>
        private void loadPreviousStages(int pro_id, int end_stage, int countIn)
        {
            DataTable dt = new DataTable();
            DataTable dtBOMStages = new DataTable();

            // Same routing query as loadLBWC but limited to one order and stages below end_stage,
            // without the Issued test. Duration is prog + set + run × order quantity in minutes;
            // Qty_Complete_Now is the highest shop-floor quantity logged, Stage_Active the number
            // of shop-floor entries.
            Common.fillDataTable(dt, "select tblProductionOrderRoutingRoutings.*, tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, Work_Center_ID, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level) AND Attachment_Type = 'Product') as Files, ((Prog_Minutes + Set_Minutes) + (Run_Minutes * (SELECT TOP 1 Man_Qty FROM tblProductionOrderHeaders WHERE tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID))) as Duration, (SELECT TOP 1 QTY_Complete FROM tblSFDCEntries WHERE tblSFDCEntries.PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID ORDER BY QTY_Complete DESC) As Qty_Complete_Now, (SELECT COUNT(*) FROM tblSFDCEntries WHERE tblSFDCEntries.PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID) AS Stage_Active from tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblproductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID WHERE tblProductionOrderRoutingRoutings.PRO_ID = " + pro_id.ToString() + " AND Stage < " + end_stage.ToString() + " AND tblProductionOrderHeaders.Man_Qty > isNull(tblProductionOrderRoutingRoutings.Qty_Complete, 0) AND tblProductionOrderRoutingRoutings.Stage_Complete <> 1 AND (Alternative = 0 OR Alternative IS NULL) AND tblProductionOrderHeaders.PRO_ID > 100 AND tblProductionOrderHeaders.Complete <> 1 AND tblProductionOrderHeaders.On_Hold <> 1 AND tblProductionOrderHeaders.Cancelled <> 1 ORDER BY tblProductionOrderHeaders.PRO_ID DESC");
            // BOM stages alias Routing_Stage to Stage and Req_Product_Description to Description
            // so they land in the same columns after the merge. They have no Duration,
            // Qty_Complete_Now or Stage_Active, so those stay DBNull for BOM rows.
            Common.fillDataTable(dtBOMStages, "select tblProductionOrderRoutingBOMs.*, tblProductionOrderRoutingBOMs.Routing_Stage as Stage, tblProductionOrderRoutingBOMs.Req_Product_Description as Description, tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, Work_Center_ID, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level) AND Attachment_Type = 'Product') as Files  from tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblproductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE tblProductionOrderRoutingBOMs.PRO_ID = " + pro_id.ToString() + " AND Routing_Stage < " + end_stage.ToString() + " AND tblProductionOrderRoutingBOMs.Complete <> 1 AND (Alternative = 0 OR Alternative IS NULL) AND tblProductionOrderHeaders.PRO_ID > 100 AND tblProductionOrderHeaders.Complete <> 1 AND tblProductionOrderHeaders.On_Hold <> 1 AND tblProductionOrderHeaders.Cancelled <> 1 ORDER BY tblProductionOrderHeaders.PRO_ID DESC");

            // Neither table has a primary key, so Merge appends the BOM rows and adds any BOM-only
            // columns to dt.
            dt.Merge(dtBOMStages);

            // Highest stage first, so the first added row is the stage just before end_stage and
            // the numbering counts backwards through the route.
            dt.DefaultView.Sort = "Stage DESC";
            dt = dt.DefaultView.ToTable();

            double run_mins = 0;
            double set_mins = 0;
            double prog_mins = 0;
            double total_hours = 0;
            double total_man_qty = 0;

            int count = 1;

            
            
           
            foreach (DataRow routing in dt.Rows)
            {
                                
                    // Rows with PRO_ID 0 are skipped and do not advance count.
                    if (Convert.ToInt32(routing["PRO_ID"]) != 0)
                    {
                        DataRow drs = dtLBWCRouting.NewRow();

                        drs["Routing_ID"] = routing["Routing_ID"];
                        drs["PRO_ID"] = routing["PRO_ID"];
                        drs["Stage"] = routing["Stage"];
                        // True when at least one shop-floor entry exists; DBNull, as on BOM rows,
                        // gives false.
                        drs["Stage_Active"] =  routing["Stage_Active"] != DBNull.Value && Convert.ToInt32(routing["Stage_Active"]) > 0 ? true : false;
                        drs["Qty_Complete_Now"] = routing["Qty_Complete_Now"];
                        drs["Use"] = routing["Use_Routing"];
                        drs["Description"] = routing["Description"];
                        drs["Tool_No"] = routing["Tool_No"];
                        drs["Prog_No"] = routing["Prog_No"];
                        drs["Notes"] = routing["Notes"];
                        drs["Prog_Minutes"] = routing["Prog_Minutes"];
                        prog_mins = routing["Prog_Minutes"] != DBNull.Value ? prog_mins + Convert.ToDouble(routing["Prog_Minutes"]) : prog_mins;
                        drs["Set_Minutes"] = routing["Set_Minutes"];
                        set_mins = routing["Set_Minutes"] != DBNull.Value ? set_mins + Convert.ToDouble(routing["Set_Minutes"]) : set_mins;
                        drs["Work_Center"] = routing["Work_Center_ID"];
                        drs["Hourly_Rate"] = routing["Hourly_Rate"];
                        drs["Piece_Work"] = routing["Piece_Work"];
                        drs["Start_Date"] = routing["Last_Calc_Start_Date"];

                        double man_qty = 0;
                        // A missing or unparsable order quantity leaves man_qty at 0, which makes
                        // run minutes 0.
                        double.TryParse(routing["Man_Qty"].ToString(), out man_qty);

                        // Stored run minutes are per-unit minutes times the order quantity, e.g.
                        // 2.5 min × 40 = 100.
                        drs["Run_Minutes"] = routing["Run_Minutes"] != DBNull.Value ? Convert.ToDouble(routing["Run_Minutes"]) * man_qty : 0;
                        run_mins = routing["Run_Minutes"] != DBNull.Value ? run_mins + (Convert.ToDouble(routing["Run_Minutes"]) * man_qty) : run_mins;

                        // Remaining hours: Duration rounded to two places, minus minutes already
                        // booked to this stage, divided by 60. Example: 30 prog + 15 set + 100 run
                        // = 145, less 25 booked = 120, giving 2 hours. BOM rows have no Duration
                        // and get 0; booked time above the estimate gives a negative value.
                        drs["Total_Hours"] = routing["Duration"] != DBNull.Value ? (Math.Round(Convert.ToDouble(routing["Duration"]), 2) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(drs["Routing_ID"]))) / 60 : 0;

                        total_hours += Convert.ToDouble(drs["Total_Hours"]);
                        drs["Man_Qty"] = man_qty;
                        total_man_qty += man_qty;
                        drs["Product_Code"] = routing["Product_Code"];
                        drs["Issue_Level"] = routing["Issue_Level"];
                        drs["Product_Description"] = Common.getProductionOrderDescription((int)routing["PRO_ID"]);
                        // Status 100 marks an earlier-stage row; DataBindingComplete indents it in
                        // a regular font and leaves it out of the totals bars.
                        drs["Status_Code"] = 100;
                        // Built as text then parsed: parent count 3 gives children 3.1, 3.2 and so
                        // on, which sort after the parent's whole-number 3 and before 4.
                        drs["Sort_Col"] = Convert.ToDouble(countIn.ToString() + "." + count.ToString());
                        drs["Total_Cost"] = 0;

                        // Linear search of the work-centre table by code; null when the stage's
                        // work centre is not in it.
                        DataRow drWC = dtWorkCenters.AsEnumerable().Where(dr => dr["WC_Code"].ToString() == routing["Work_Center_ID"].ToString()).FirstOrDefault();



                        DateTime dayShiftStart, dayShiftEnd;

                        // The expected completion date is set only when the work centre is found
                        // and both standard times parse; otherwise the cell stays DBNull and shows
                        // blank.
                        if (drWC != null && DateTime.TryParse(drWC["Standard_Start_Time"].ToString(), out dayShiftStart) && DateTime.TryParse(drWC["Standard_End_Time"].ToString(), out dayShiftEnd))
                        {
                            // Computed from the source row and the work centre's shift window.
                            drs["Expected_Completion_Date"] = StageEndTimeCalculator.GetDateTime(routing, dayShiftStart, dayShiftEnd, 0);
                        }

                        


                        // The parent row was already added by loadLBWC, so these rows follow it in
                        // table order as well as by Sort_Col.
                        dtLBWCRouting.Rows.Add(drs);

                        // Advances only for rows actually added, so the decimals stay consecutive.
                        count++;

                    }

            }



           
            

        }
        /// <summary>
        /// Rebuilds dtLBWCRouting for the checked categories, sets the summary text boxes and
        /// rebinds the grid. Runs on the UI thread and issues two to three queries per source row,
        /// which is why it shows progress through DoEvents and is guarded by loadingLBWC.
        /// </summary>
        private void loadLBWC()
        {
            
            // Showing the label and pumping messages paints it before the blocking queries start.
            label1.Text = "Loading Records, Please Wait...";
            label1.Visible = true;
            Application.DoEvents();
            
            // The seed term lets every later term start with OR and keeps the bracketed group
            // valid when no category is checked; with none checked the query matches only that
            // literal value.
            string workcenters = "(Work_Center_ID = 'SALT_TEXT_ONLY'";

           
            // One query per checked category for its work-centre codes, each added as an OR term.
            // Example: a category with codes X and Y gives "(Work_Center_ID = '…' OR
            // Work_Center_ID = 'X' OR Work_Center_ID = 'Y')".
            foreach (tblCMBWorkCentreCategories w in lbWorkCentres.CheckedItems)
            {
                DataTable dt = new DataTable();
                // Single quotes are doubled to keep the value inside the SQL string literal; a
                // null category becomes an empty string.
                Common.fillDataTable(dt, "SELECT WC_Code FROM tblWorkCentres WHERE Category = '" + (w.Category ?? "").Replace("'", "''") + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    workcenters += " OR Work_Center_ID = '" + dr[0].ToString().Replace("'", "''") + "'";
                }
            }


            // The closing bracket keeps the OR group separate from the AND conditions it is joined
            // to.
            workcenters += ")";


            // Clears the table the field points at now, which is the copy from the last sort.
            dtLBWCRouting.Rows.Clear();
            DataTable dtRouting = new DataTable();
            DataTable dtBOMRouting = new DataTable();

            // Open routing stages of issued, active orders at the selected work centres, excluding
            // alternatives, completed stages and stages whose completed quantity has reached the
            // order quantity.
            Common.fillDataTable(dtRouting, "select tblProductionOrderRoutingRoutings.*, tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, Work_Center_ID, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level) AND Attachment_Type = 'Product') as Files, ((Prog_Minutes + Set_Minutes) + (Run_Minutes * (SELECT TOP 1 Man_Qty FROM tblProductionOrderHeaders WHERE tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID))) as Duration, (SELECT TOP 1 QTY_Complete FROM tblSFDCEntries WHERE tblSFDCEntries.PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID ORDER BY QTY_Complete DESC) As Qty_Complete_Now, (SELECT COUNT(*) FROM tblSFDCEntries WHERE tblSFDCEntries.PRO_Routing_ID = tblProductionOrderRoutingRoutings.Routing_ID) AS Stage_Active from tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblproductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID WHERE " + workcenters + " AND ISNULL(tblProductionOrderHeaders.Issued,0) = 1 AND tblProductionOrderHeaders.Man_Qty > isNull(tblProductionOrderRoutingRoutings.Qty_Complete, 0) AND ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete,0) <> 1 AND (Alternative = 0 OR Alternative IS NULL) AND tblProductionOrderHeaders.PRO_ID > 100 AND tblProductionOrderHeaders.Complete <> 1 AND tblProductionOrderHeaders.On_Hold <> 1 AND tblProductionOrderHeaders.Cancelled <> 1 ORDER BY tblProductionOrderHeaders.PRO_ID DESC");
            // Matching open BOM stages, with the same column aliases as in loadPreviousStages so
            // the two tables merge.
            Common.fillDataTable(dtBOMRouting, "select tblProductionOrderRoutingBOMs.*, tblProductionOrderRoutingBOMs.Routing_Stage as Stage, tblProductionOrderRoutingBOMs.Req_Product_Description as Description, tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Non_Productive_Description, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, Work_Center_ID, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level) AND Attachment_Type = 'Product') as Files  from tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblproductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE " + workcenters + " AND tblProductionOrderRoutingBOMs.Complete <> 1 AND (Alternative = 0 OR Alternative IS NULL) AND ISNULL(tblProductionOrderHeaders.Issued,0) = 1 AND tblProductionOrderHeaders.PRO_ID > 100 AND tblProductionOrderHeaders.Complete <> 1 AND tblProductionOrderHeaders.On_Hold <> 1 AND tblProductionOrderHeaders.Cancelled <> 1 ORDER BY tblProductionOrderHeaders.PRO_ID DESC");
            
            // Appends the BOM rows, since neither table has a key.
            dtRouting.Merge(dtBOMRouting);

            // Ordering by calculated start date makes count and each row's Sort_Col follow start
            // order.
            dtRouting.DefaultView.Sort = "Last_Calc_Start_Date ASC";
            dtRouting = dtRouting.DefaultView.ToTable();


            double total_hours = 0;
            double total_hours_available_overdue = 0;

            double run_mins = 0;
            double set_mins = 0;
            double prog_mins = 0;
            double total_man_qty = 0;

            // One-based position in dtRouting; it advances for every source row, including skipped
            // and hidden ones, so Sort_Col values of shown rows can have gaps.
            int count = 1;

            // Unbinding stops the grid from tracking each row added during the rebuild; rebinding
            // at the end raises DataBindingComplete once.
            dgvProductRouting.DataSource = null;
            
            foreach (DataRow routing in dtRouting.Rows)
            {
                // Rows with PRO_ID 0 are ignored but still advance count.
                if (Convert.ToInt32(routing["PRO_ID"]) != 0 )
                {
                    // Created before classification so Status_Code and
                    // Previous_Stage_Delivery_Date can be written into it; it is only added to the
                    // table if it is not hidden.
                    DataRow drs = dtLBWCRouting.NewRow();

                    DataTable previous = new DataTable();
                    // The two nearest earlier non-alternative routing stages of the same order,
                    // nearest first, whether complete or not.
                    Common.fillDataTable(previous, "SELECT TOP 2 * FROM tblProductionOrderRoutingRoutings WHERE ISNULL(Alternative,0) = 0 AND PRO_ID = " + routing["PRO_ID"].ToString() + " AND Stage < " + routing["Stage"].ToString() + " ORDER BY Stage DESC");
                    DataTable previousBOM = new DataTable();
                    // The two nearest earlier non-alternative BOM stages, nearest first.
                    Common.fillDataTable(previousBOM, "SELECT TOP 2 * FROM tblProductionOrderRoutingBOMs WHERE ISNULL(Alternative,0) = 0 AND  PRO_ID = " + routing["PRO_ID"].ToString() + " AND Routing_Stage < " + routing["Stage"].ToString() + " ORDER BY Routing_Stage DESC");
                    bool hidden = false;
                    // 0 in bomStage or routingStage means no earlier stage of that kind, or one
                    // with a null stage number.
                    int bomStage = 0;
                    int routingStage = 0;
                    if (previousBOM.Rows.Count > 0)
                    {
                      bomStage = previousBOM.Rows[0]["Routing_Stage"] != DBNull.Value ? Convert.ToInt32(previousBOM.Rows[0]["Routing_Stage"]) : 0;
                    }
                    if (previous.Rows.Count > 0)
                    {
                     routingStage = previous.Rows[0]["Stage"] != DBNull.Value ? Convert.ToInt32(previous.Rows[0]["Stage"]) : 0;
                    }
                    

                    //BOM or PRO One Before
                    // A routing stage and a BOM stage with the same number count as that routing stage.
                    if (routingStage >= bomStage && routingStage != 0)
                    {
                        // Taken from the preceding routing stage's calculated start date.
                        drs["Previous_Stage_Delivery_Date"] = previous.Rows[0]["Last_Calc_Start_Date"];



                        // The flag is compared as text, so a null Stage_Complete reads as not
                        // complete. Status codes: 1 ready (previous stage done), 2 waiting on one
                        // stage, 3 waiting on two or more, 4 waiting on an unfinished BOM stage,
                        // blank no earlier stage.
                        if (previous.Rows[0]["Stage_Complete"].ToString().ToUpper() == "TRUE")
                        {
                            //Yes One Before
                            drs["Status_Code"] = 1;
                            // Each class is hidden when its key check box is unchecked;
                            // classification still runs first.
                            if (!cbCurrentStage.Checked)
                            {
                                hidden = true;
                            }
                        }
                        else
                        {
                            //No One Before
                            if (previous.Rows.Count == 2)
                            {
                                // routingStage is reused here to hold the routing stage two back.
                                routingStage = previous.Rows[1]["Stage"] != DBNull.Value ? Convert.ToInt32(previous.Rows[1]["Stage"]) : 0;
                            }
                            else
                            {
                                // Only one earlier routing stage exists.
                                routingStage = 0;
                            }

                            // With no stage two back at all, only the stage just before is waited on.
                            if (routingStage >= bomStage || bomStage == 0)
                            {
                                // routingStage is 0 here only when there is no second earlier
                                // routing stage, and the short-circuit keeps Rows[1] from being
                                // read. Example: stages 10, 20, 30, current 30, stage 20 open:
                                // stage 10 complete or absent gives 2, stage 10 open gives 3.
                                if (routingStage == 0 || previous.Rows[1]["Stage_Complete"].ToString().ToUpper() == "TRUE")
                                {
                                    //Yes Two Back
                                    drs["Status_Code"] = 2;
                                    // Only the immediately preceding stage is outstanding.
                                    if (!cbAwaitingPreviousStage.Checked)
                                    {
                                        hidden = true;
                                    }
                                }
                                else
                                {
                                    //No Two Back
                                    drs["Status_Code"] = 3;
                                    // Two or more earlier stages are outstanding.
                                    if (!cbAwaiting2Plus.Checked)
                                    {
                                        hidden = true;
                                    }
                                }
                            }
                            else if (bomStage > routingStage)
                            {
                                //Yes BOM
                                if (previousBOM.Rows[0]["Complete"].ToString().ToUpper() == "TRUE")
                                {
                                    //Yes Two Back
                                    drs["Status_Code"] = 2;
                                    // The BOM stage sits between the stage one back and the stage
                                    // two back. Example: routing 10, BOM 15, routing 20 open,
                                    // current 30: BOM 15 complete gives 2, otherwise 3.
                                    if (!cbAwaitingPreviousStage.Checked)
                                    {
                                        hidden = true;
                                    }
                                }
                                else
                                {
                                    // Both the preceding routing stage and the BOM stage before it
                                    // are outstanding.
                                    drs["Status_Code"] = 3;
                                    if (!cbAwaiting2Plus.Checked)
                                    {
                                        hidden = true;
                                    }
                                }

                            }


                        }

                    }
                    else if (routingStage < bomStage)
                    {
                        // The nearest earlier stage is a BOM stage; its calculated start date is
                        // the default delivery date.
                        drs["Previous_Stage_Delivery_Date"] = previousBOM.Rows[0]["Last_Calc_Start_Date"];

                        // A purchase-order required date for that BOM stage, when one exists,
                        // replaces the default.
                        string date = getPurchaseOrderDeliveryDate((int)previousBOM.Rows[0]["PRO_ID"], (int)previousBOM.Rows[0]["Routing_Stage"]);

                        // An empty string means no purchase-order delivery row was found.
                        if (date != "")
                        {
                            drs["Previous_Stage_Delivery_Date"] = Convert.ToDateTime(date);
                        }

                        // A completed BOM stage counts as ready, like a completed routing stage.
                        if (previousBOM.Rows[0]["Complete"].ToString().ToUpper() == "TRUE")
                        {
                            drs["Status_Code"] = 1;
                            if (!cbCurrentStage.Checked)
                            {
                                hidden = true;
                            }
                        }
                        else
                        {
                            // Waiting on material for the BOM stage.
                            drs["Status_Code"] = 4;
                            if (!cbAwaitingBOMStage.Checked)
                            {
                                hidden = true;
                            }
                        }

                    }

                    // Status_Code still DBNull, shown as "", means neither branch ran: the stage
                    // has no earlier routing or BOM stage.
                    if (drs["Status_Code"].ToString() == "" && !cbNoPreviousStages.Checked)
                    {
                        hidden = true;
                    }

                    // Only shown rows are filled, added and counted in the totals, so the text
                    // boxes match the grid.
                    if (hidden == false)
                    {


                        drs["Routing_ID"] = routing["Routing_ID"];
                        drs["Qty_Complete_Now"] = routing["Qty_Complete_Now"];
                        drs["PRO_ID"] = routing["PRO_ID"];
                        drs["Stage"] = routing["Stage"];
                        drs["Stage_Active"] = routing["Stage_Active"] != DBNull.Value && Convert.ToInt32(routing["Stage_Active"]) > 0 ? true : false;
                        drs["Use"] = routing["Use_Routing"];
                        drs["Description"] = routing["Description"];
                        drs["Tool_No"] = routing["Tool_No"];
                        drs["Prog_No"] = routing["Prog_No"];
                        drs["Notes"] = routing["Notes"];
                        drs["Prog_Minutes"] = routing["Prog_Minutes"];
                        prog_mins = routing["Prog_Minutes"] != DBNull.Value ? prog_mins + Convert.ToDouble(routing["Prog_Minutes"]) : prog_mins;
                        drs["Set_Minutes"] = routing["Set_Minutes"];
                        set_mins = routing["Set_Minutes"] != DBNull.Value ? set_mins + Convert.ToDouble(routing["Set_Minutes"]) : set_mins;
                        drs["Work_Center"] = routing["Work_Center_ID"];
                        drs["Hourly_Rate"] = routing["Hourly_Rate"];
                        drs["Piece_Work"] = routing["Piece_Work"];


                        drs["Start_Date"] = routing["Last_Calc_Start_Date"];

                        double man_qty = 0;
                        double.TryParse(routing["Man_Qty"].ToString(), out man_qty);


                        drs["Run_Minutes"] = routing["Run_Minutes"] != DBNull.Value ? Convert.ToDouble(routing["Run_Minutes"]) * man_qty : 0;
                        run_mins = routing["Run_Minutes"] != DBNull.Value ? run_mins + (Convert.ToDouble(routing["Run_Minutes"]) * man_qty) : run_mins;

                        // Same remaining-hours sum as in loadPreviousStages: rounded Duration
                        // minutes, less booked minutes, divided by 60.
                        drs["Total_Hours"] = routing["Duration"] != DBNull.Value ? (Math.Round(Convert.ToDouble(routing["Duration"]), 2) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(drs["Routing_ID"]))) / 60 : 0;

                        total_hours +=Convert.ToDouble(drs["Total_Hours"]);
                        drs["Man_Qty"] = man_qty;
                        total_man_qty += man_qty;
                        drs["Product_Code"] = routing["Product_Code"];
                        drs["Issue_Level"] = routing["Issue_Level"];
                        drs["Product_Description"] = Common.getProductionOrderDescription((int)routing["PRO_ID"]);
                        drs["Total_Cost"] = 0;



                        // Whole-number sort position; earlier stages added for this row get
                        // count.1, count.2 and so on.
                        drs["Sort_Col"] = count;




                        // Finds the work centre whose shift times feed the expected completion
                        // date.
                        DataRow drWC = dtWorkCenters.AsEnumerable().Where(dr => dr["WC_Code"].ToString() == routing["Work_Center_ID"].ToString()).FirstOrDefault();



                        DateTime dayShiftStart, dayShiftEnd;

                        // Without a matching work centre or parsable shift times,
                        // Expected_Completion_Date stays blank.
                        if (drWC != null && DateTime.TryParse(drWC["Standard_Start_Time"].ToString(), out dayShiftStart) && DateTime.TryParse(drWC["Standard_End_Time"].ToString(), out dayShiftEnd))
                        {
                            drs["Expected_Completion_Date"] = StageEndTimeCalculator.GetDateTime(routing, dayShiftStart, dayShiftEnd, 0);
                        }



                  
           

                        // Added before loadPreviousStages so the parent row comes before its
                        // earlier stages in the table.
                        dtLBWCRouting.Rows.Add(drs);

                        if (cbShowPreviousStages.Checked)
                        {
                            // Passing count ties the earlier-stage rows' Sort_Col to this row.
                            loadPreviousStages((int)drs["PRO_ID"], (int)drs["Stage"], count);
                        }

                        // Ready rows (status 1) whose start date is before today add their hours
                        // to the past-start total. Example: ready row starting yesterday with 2
                        // hours adds 2.
                        if (drs["Status_Code"] != DBNull.Value && (int)drs["Status_Code"] == 1)
                        {
                            if (drs["Start_Date"] != DBNull.Value && Convert.ToDateTime(drs["Start_Date"]).Date < DateTime.Now.Date)
                            {
                                total_hours_available_overdue += Convert.ToDouble(drs["Total_Hours"]);
                            }
                        }

                    }
                }
                // Progress counts every source row, including skipped and hidden ones, against the
                // total read.
                label1.Text = "Loading Records, Please Wait... " + count.ToString() + "/" + dtRouting.Rows.Count.ToString();
                // Repaints the label; this also lets other UI events run mid-load, which is why
                // the refresh handler guards against re-entry.
                Application.DoEvents();
                count++;
                
            }

            // With earlier stages shown, Sort_Col keeps each stage directly above its earlier
            // stages; otherwise rows are ordered by start date. ToTable copies into a new table,
            // and the field now points at that copy.
            if (cbShowPreviousStages.Checked)
            {
                dtLBWCRouting.DefaultView.Sort = "Sort_Col ASC";
                dtLBWCRouting = dtLBWCRouting.DefaultView.ToTable();
            }
            else
            {
                dtLBWCRouting.DefaultView.Sort = "Start_Date ASC";
                dtLBWCRouting = dtLBWCRouting.DefaultView.ToTable();
            }

           

            // Binding raises DataBindingComplete, which colours the rows and recalculates the
            // bars.
            dgvProductRouting.DataSource = dtLBWCRouting;

            // These sums come only from shown parent rows; earlier-stage rows added by
            // loadPreviousStages are not included.
            txtManQtyTotal.Text = total_man_qty.ToString("N2");
            txtProgMinsTotal.Text = prog_mins.ToString("N2");
            txtRunMinsTotal.Text = run_mins.ToString("N2");
            txtSetMinsTotal.Text = set_mins.ToString("N2");
            txtTotalHoursTotal.Text = total_hours.ToString("N2");
            txtAvailableOverdue.Text = total_hours_available_overdue.ToString("N2");

            // Hidden once the grid is bound and the totals are set.
            label1.Visible = false;
        }

        /// <summary>
        /// Returns the latest required delivery date for the order and routing stage as text, or an
        /// empty string when the query returns nothing. The caller parses the text back with
        /// Convert.ToDateTime.
        /// </summary>
        private string getPurchaseOrderDeliveryDate(int PRO_ID, int Stage)
        {
            // Both values are integers formatted straight into the SQL; run through the XPO
            // default session rather than Common.fillDataTable.
            object delivery_date = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(string.Format("SELECT TOP 1 Date_Required FROM tblPurchaseOrderRequiredDeliveries WHERE Works_Order_No = {0} AND Routing_Stage = {1} ORDER BY Date_Required DESC", PRO_ID, Stage));

            if (delivery_date != null)
            {
                return delivery_date.ToString();
            }
            else
            {
                return "";
            }
        }
        

        /// <summary>
        /// Only changes the checks; the grid is not reloaded until refresh is pressed.
        /// </summary>
        private void btnSelectAllWorkCentres_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbWorkCentres.Items.Count; i++)
            {
                lbWorkCentres.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Unchecking every category means the next refresh matches only the seed term in loadLBWC.
        /// </summary>
        private void btnDeselectWorkCentres_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbWorkCentres.Items.Count; i++)
            {
                lbWorkCentres.SetItemChecked(i, false); 
            }
        }

        /// <summary>
        /// Ignores clicks while a load is in progress; finally clears the flag even if loadLBWC
        /// throws, so later refreshes still run.
        /// </summary>
        private void btnRefreshLBWC_Click(object sender, EventArgs e)
        {
            if (loadingLBWC)
            {
                return;
            }
            loadingLBWC = true;
            try
            {
                loadLBWC();
            }
            finally
            {
                loadingLBWC = false;
            }
        }
        /// <summary>
        /// Fills the category list. loadLBWC and btnPrint cast each checked item to
        /// tblCMBWorkCentreCategories, so the data source must hold that type.
        /// </summary>
        private void ucLoadingByWorkCentre_Load(object sender, EventArgs e)
        {
            try
            {
                routingWorkCentres = frmSystem.WorkCenters.GetWorkCenterCategories(true);
            }
            catch (Exception ex)
            {
                // After the message the list is bound to null and stays empty.
                MessageBox.Show("Can't load routing Work Centres!" + Environment.NewLine + ex.Message);
            }
            // Category is both shown and used as the value, and loadLBWC queries work centres by
            // it.
            lbWorkCentres.DataSource = routingWorkCentres;
            lbWorkCentres.DisplayMember = "Category";
            lbWorkCentres.ValueMember = "Category";
            // The grid layout is saved when the form hosting this control closes.
            if (ParentForm != null) ParentForm.FormClosing += ParentClosing;
        }

        /// <summary>
        /// Double-clicking a PRO ID cell opens that order's routing form as a child of the same MDI
        /// parent; header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvProductRouting_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvProductRouting.Columns["PRO_ID2"].Index)
            {
                // The form is sized to this control's width less 2 and placed 8 pixels from the
                // left.
                frmProductionOrderRouting2 f = new frmProductionOrderRouting2(Convert.ToInt32(dgvProductRouting.Rows[e.RowIndex].Cells["PRO_ID2"].Value.ToString()))
                {
                    MdiParent = this.ParentForm.MdiParent,
                    Width = this.Width - 2,
                    StartPosition = this.ParentForm.StartPosition,
                    Left = 8
                };
                f.Show();
            }
        }

        /// <summary>
        /// Runs on every grid paint, pairing each total text box with the column it totals.
        /// </summary>
        private void dgvProductRouting_Paint_1(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductRouting, dgvProductRouting.Columns["Prog_Mins"], txtProgMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductRouting, dgvProductRouting.Columns["Set_Mins"], txtSetMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductRouting, dgvProductRouting.Columns["Run_Mins"], txtRunMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductRouting, dgvProductRouting.Columns["Total_Hours"], txtTotalHoursTotal);
        }

        /// <summary>
        /// Saves every row of dtLBWCRouting to the print-data table under one new Print_ID and
        /// opens the report filtered to that ID.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // One ID per print, so rows from separate prints stay apart in the shared table.
            Guid id = Guid.NewGuid();

            // The printed order is always by start date, even when the grid is in Sort_Col order;
            // this replaces the field's table with a sorted copy.
            dtLBWCRouting.DefaultView.Sort = "Start_Date ASC";
            dtLBWCRouting = dtLBWCRouting.DefaultView.ToTable();
            
            foreach (DataRow dr in dtLBWCRouting.Rows)
            {
                tblLoadingByWorkCentrePrintData printData = new tblLoadingByWorkCentrePrintData()
                {
                    Print_ID = id.ToString(),
                    PRO_ID = Convert.ToInt32(dr["PRO_ID"]),
                    Stage = dr["Stage"].ToString(),
                    Description = dr["Description"].ToString(),
                    Notes = dr["Notes"].ToString(),
                    Work_Centre = dr["Work_Center"].ToString()
                };

                DateTime dt;
                dt = new DateTime();
                // A null or unparsable start date leaves dt at DateTime.MinValue, since TryParse
                // writes that on failure.
                DateTime.TryParse(dr["Start_Date"].ToString(), out dt);
                printData.Start_Date_Date = dt;

                double man_qty = 0;
                // An empty or unparsable quantity prints as 0.
                double.TryParse(dr["Man_Qty"].ToString(), out man_qty);
                printData.Man_Qty = man_qty;

                printData.Product_Code = dr["Product_Code"].ToString();
                printData.Issue_Level = dr["Issue_Level"].ToString();
                printData.Product_Description = dr["Product_Description"].ToString();

                double total_hours = 0;

                double.TryParse(dr["Total_Hours"].ToString(), out total_hours);
                printData.Total_Hours = total_hours;
                // Status is saved as text: "" for rows without earlier stages and "100" for
                // earlier-stage rows.
                printData.Status = dr["Status_Code"].ToString();
                // Each row is saved separately as it is built.
                printData.Save();
            }

            // Example with categories A and B checked: "," becomes ",,A" then ",,A,B", and
            // dropping the first character gives ",A,B". With none checked the result is "".
            string filter= ",";

            foreach (tblCMBWorkCentreCategories category in lbWorkCentres.CheckedItems)
            {
                filter += "," + category.Category;
            }
            filter = filter.Remove(0, 1);
            // Record selection limits the report to the rows saved above by matching Print_ID; the
            // category list is passed alongside.
            frmReportViewer fr = new frmReportViewer("\\CrystalReportLoadingByWorkCentre.rpt", "{tblLoadingByWorkCentrePrintData.Print_ID} = '" + id.ToString() + "'", "LBWC.pdf", filter, "Not Used", "Not Used", "Not Used", "Not Used", "Not Used");

            // Modal, so the report is disposed only after the user closes it.
            fr.ShowDialog();
            fr.Dispose();
        }

        /// <summary>
        /// Recomputes row colours and both sets of bars from each grid row's Status_Code after
        /// every bind, so they always reflect the table just bound.
        /// </summary>
        private void dgvProductRouting_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

            double awaitingMaterial = 0;
            double awaitingPrevious = 0;
            double awaitingOtherStages = 0;
            double awaitingNoStages = 0;
            double anOnRoute = 0;

            double awaitingMaterialHours = 0;
            double awaitingPreviousHours = 0;
            double awaitingOtherStagesHours = 0;
            double awaitingNoStagesHours = 0;
            double anOnRouteHours = 0;


            foreach (DataGridViewRow r in dgvProductRouting.Rows)
            {
                // Every row starts bold; earlier-stage rows are switched back to regular below.
                r.DefaultCellStyle.Font = CellFonts.Of(cbShowPreviousStages.Font, FontStyle.Bold);

                // A DBNull status becomes "", which is the no-earlier-stages class; codes outside
                // these cases keep the default colour and are not counted.
                switch (r.Cells["Status_Code"].Value.ToString())
                {
                    case "":
                        awaitingNoStages++;
                        // Total_Hours.Name is the grid column name, so this reads the cell bound
                        // to the Total_Hours table column.
                        awaitingNoStagesHours += Convert.ToDouble(r.Cells[Total_Hours.Name].Value.ToString());
                        break;
                    case "1":
                        anOnRoute++;
                        anOnRouteHours += Convert.ToDouble(r.Cells[Total_Hours.Name].Value.ToString());
                        r.DefaultCellStyle.BackColor = cbCurrentStage.BackColor;
                        break;
                    case "2":
                        awaitingPrevious++;
                        awaitingPreviousHours += Convert.ToDouble(r.Cells[Total_Hours.Name].Value.ToString());
                        r.DefaultCellStyle.BackColor = cbAwaitingPreviousStage.BackColor;
                        break;
                    case "3":
                        awaitingOtherStages++;
                        awaitingOtherStagesHours += Convert.ToDouble(r.Cells[Total_Hours.Name].Value.ToString());
                        r.DefaultCellStyle.BackColor = cbAwaiting2Plus.BackColor;
                        break;
                    case "4":
                        awaitingMaterial++;
                        awaitingMaterialHours += Convert.ToDouble(r.Cells[Total_Hours.Name].Value.ToString());
                        r.DefaultCellStyle.BackColor = cbAwaitingBOMStage.BackColor;
                        break;
                    // Earlier-stage rows take the Show Awaiting Stages box's colour, are indented
                    // 10 pixels, and are left out of both bar charts.
                    case "100":
                        r.DefaultCellStyle.BackColor = cbShowPreviousStages.BackColor;
                        r.DefaultCellStyle.Font = CellFonts.Of(cbShowPreviousStages.Font, FontStyle.Regular);
                        r.DefaultCellStyle.Padding = new Padding(10, 0, 0, 0);

                        
                        break;
                }
            }

            // Integer division before the conversion: a width of 1205 gives 12, so a bar is 12
            // pixels per percent. Example: 30 of 120 items is 25%, giving 300 pixels.
            double units = groupBox2.Width / 100;
            double totalItems = awaitingNoStages + anOnRoute + awaitingPrevious + awaitingOtherStages + awaitingMaterial;
            // With no counted rows the divisor becomes 1, so every bar is 0 wide and shows 0%
            // instead of dividing by zero.
            if (totalItems == 0)
            {
                totalItems = 1;
            }

            // The labels dock left, so they line up as one stacked bar across the group box.
            lblNoPreviousStages.Width = Convert.ToInt32(units * ((awaitingNoStages / totalItems) * 100));
            lblCurrentStage.Width = Convert.ToInt32(units * ((anOnRoute / totalItems) * 100));
            lblNextStage.Width = Convert.ToInt32(units * ((awaitingPrevious / totalItems) * 100));
            lblAwaitingOtherStages.Width = Convert.ToInt32(units * ((awaitingOtherStages / totalItems) * 100));
            lblAwaitingMaterial.Width = Convert.ToInt32(units * ((awaitingMaterial / totalItems) * 100));

            // Each label shows its count and its share rounded to a whole percent.
            lblNoPreviousStages.Text = awaitingNoStages.ToString() + " (" + Math.Round((awaitingNoStages / totalItems) * 100, 0).ToString() + "%)";
            lblCurrentStage.Text = anOnRoute.ToString() + " (" + Math.Round((anOnRoute / totalItems) * 100, 0).ToString() + "%)";
            lblNextStage.Text = awaitingPrevious.ToString() + " (" + Math.Round((awaitingPrevious / totalItems) * 100, 0).ToString() + "%)";
            lblAwaitingOtherStages.Text = awaitingOtherStages.ToString() + " (" + Math.Round((awaitingOtherStages / totalItems) * 100, 0).ToString() + "%)";
            lblAwaitingMaterial.Text = awaitingMaterial.ToString() + " (" + Math.Round((awaitingMaterial / totalItems) * 100, 0).ToString() + "%)";

            //Hours

            double unitsHours = groupBox3.Width / 100;
            // Same layout as the count bars, weighted by remaining hours instead of row count.
            double totalItemsHours = awaitingNoStagesHours + anOnRouteHours + awaitingPreviousHours + awaitingOtherStagesHours + awaitingMaterialHours;
            // Zero total hours would divide by zero; 1 makes every hours bar 0 wide.
            if (totalItemsHours == 0)
            {
                totalItemsHours = 1;
            }

            lblNoPreviousStagesHours.Width = Convert.ToInt32(unitsHours * ((awaitingNoStagesHours / totalItemsHours) * 100));
            lblCurrentStageHours.Width = Convert.ToInt32(unitsHours * ((anOnRouteHours / totalItemsHours) * 100));
            lblNextStageHours.Width = Convert.ToInt32(unitsHours * ((awaitingPreviousHours / totalItemsHours) * 100));
            lblAwaitingOtherStagesHours.Width = Convert.ToInt32(unitsHours * ((awaitingOtherStagesHours / totalItemsHours) * 100));
            lblAwaitingMaterialHours.Width = Convert.ToInt32(unitsHours * ((awaitingMaterialHours / totalItemsHours) * 100));

            // Hours are rounded to two places and shares to whole percents.
            lblNoPreviousStagesHours.Text = Math.Round(awaitingNoStagesHours, 2).ToString() + " (" + Math.Round((awaitingNoStagesHours / totalItemsHours) * 100, 0).ToString() + "%)";
            lblCurrentStageHours.Text = Math.Round(anOnRouteHours, 2).ToString() + " (" + Math.Round((anOnRouteHours / totalItemsHours) * 100, 0).ToString() + "%)";
            lblNextStageHours.Text = Math.Round(awaitingPreviousHours, 2).ToString() + " (" + Math.Round((awaitingPreviousHours / totalItemsHours) * 100, 0).ToString() + "%)";
            lblAwaitingOtherStagesHours.Text = Math.Round(awaitingOtherStagesHours, 2) + " (" + Math.Round((awaitingOtherStagesHours / totalItemsHours) * 100, 0).ToString() + "%)";
            lblAwaitingMaterialHours.Text = Math.Round(awaitingMaterialHours, 2).ToString() + " (" + Math.Round((awaitingMaterialHours / totalItemsHours) * 100, 0).ToString() + "%)";

            // Narrow bars can cut off their text, so each bar's full text is repeated as its
            // tooltip.
            toolTip1.SetToolTip(lblNoPreviousStagesHours, lblNoPreviousStagesHours.Text);
            toolTip1.SetToolTip(lblCurrentStageHours, lblCurrentStageHours.Text);
            toolTip1.SetToolTip(lblNextStageHours, lblNextStageHours.Text);
            toolTip1.SetToolTip(lblAwaitingOtherStagesHours, lblAwaitingOtherStagesHours.Text);
            toolTip1.SetToolTip(lblAwaitingMaterialHours, lblAwaitingMaterialHours.Text);

            toolTip1.SetToolTip(lblNoPreviousStages, lblNoPreviousStages.Text);
            toolTip1.SetToolTip(lblCurrentStage, lblCurrentStage.Text);
            toolTip1.SetToolTip(lblNextStage, lblNextStage.Text);
            toolTip1.SetToolTip(lblAwaitingOtherStages, lblAwaitingOtherStages.Text);
            toolTip1.SetToolTip(lblAwaitingMaterial, lblAwaitingMaterial.Text);

        }

        /// <summary>
        /// Disposes designer components such as toolTip1 along with the control.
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
        /// Designer layout: builds the grid columns with the DataPropertyName values that match
        /// dtLBWCRouting, the key check boxes (all checked at start), the two bar group boxes and
        /// the category panel, and wires the grid, button and Load events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvProductRouting = new System.Windows.Forms.DataGridView();
            this.Routing_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRO_ID2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Issue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Use = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Work_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hourly_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Man_Qty2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty_Complete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tool_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Set_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Run_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Start_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Expected_Completion_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Previous_Stage_Delivery_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stage_Active = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Piece_Work = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Status_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlLBWCTotals = new System.Windows.Forms.Panel();
            this.cbShowPreviousStages = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblAwaitingMaterialHours = new System.Windows.Forms.Label();
            this.lblAwaitingOtherStagesHours = new System.Windows.Forms.Label();
            this.lblNextStageHours = new System.Windows.Forms.Label();
            this.lblCurrentStageHours = new System.Windows.Forms.Label();
            this.lblNoPreviousStagesHours = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblAwaitingMaterial = new System.Windows.Forms.Label();
            this.lblAwaitingOtherStages = new System.Windows.Forms.Label();
            this.lblNextStage = new System.Windows.Forms.Label();
            this.lblCurrentStage = new System.Windows.Forms.Label();
            this.lblNoPreviousStages = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbAwaiting2Plus = new System.Windows.Forms.CheckBox();
            this.cbAwaitingBOMStage = new System.Windows.Forms.CheckBox();
            this.cbAwaitingPreviousStage = new System.Windows.Forms.CheckBox();
            this.cbCurrentStage = new System.Windows.Forms.CheckBox();
            this.cbNoPreviousStages = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtTotalHoursTotal = new System.Windows.Forms.TextBox();
            this.txtRunMinsTotal = new System.Windows.Forms.TextBox();
            this.txtSetMinsTotal = new System.Windows.Forms.TextBox();
            this.txtProgMinsTotal = new System.Windows.Forms.TextBox();
            this.txtManQtyTotal = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbWorkCentres = new System.Windows.Forms.CheckedListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDeselectWorkCentres = new System.Windows.Forms.Button();
            this.btnSelectAllWorkCentres = new System.Windows.Forms.Button();
            this.btnRefreshLBWC = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtAvailableOverdue = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).BeginInit();
            this.pnlLBWCTotals.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProductRouting
            // 
            this.dgvProductRouting.AllowUserToAddRows = false;
            this.dgvProductRouting.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductRouting.ColumnHeadersHeight = 34;
            this.dgvProductRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Routing_ID,
            this.PRO_ID2,
            this.Product_Code,
            this.Issue_Level,
            this.Product_Description,
            this.Stage,
            this.Description,
            this.Use,
            this.Work_Centre,
            this.Hourly_Rate,
            this.rNotes,
            this.Man_Qty2,
            this.Qty_Complete,
            this.Tool_No,
            this.Prog_No,
            this.Prog_Mins,
            this.Set_Mins,
            this.Run_Mins,
            this.Total_Hours,
            this.Total_Cost,
            this.Start_Date,
            this.Expected_Completion_Date,
            this.Previous_Stage_Delivery_Date,
            this.Stage_Active,
            this.Piece_Work,
            this.Status_Code});
            this.dgvProductRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductRouting.Location = new System.Drawing.Point(0, 0);
            this.dgvProductRouting.Name = "dgvProductRouting";
            this.dgvProductRouting.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductRouting.RowHeadersWidth = 30;
            this.dgvProductRouting.Size = new System.Drawing.Size(1514, 559);
            this.dgvProductRouting.TabIndex = 5;
            this.dgvProductRouting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellDoubleClick);
            this.dgvProductRouting.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvProductRouting_DataBindingComplete);
            this.dgvProductRouting.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductRouting_Paint_1);
            // 
            // Routing_ID
            // 
            this.Routing_ID.DataPropertyName = "Routing_ID";
            this.Routing_ID.HeaderText = "Routing ID";
            this.Routing_ID.Name = "Routing_ID";
            this.Routing_ID.ReadOnly = true;
            this.Routing_ID.Visible = false;
            // 
            // PRO_ID2
            // 
            this.PRO_ID2.DataPropertyName = "PRO_ID";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Blue;
            this.PRO_ID2.DefaultCellStyle = dataGridViewCellStyle3;
            this.PRO_ID2.HeaderText = "PRO ID";
            this.PRO_ID2.Name = "PRO_ID2";
            this.PRO_ID2.ReadOnly = true;
            this.PRO_ID2.Width = 80;
            // 
            // Product_Code
            // 
            this.Product_Code.DataPropertyName = "Product_Code";
            this.Product_Code.HeaderText = "Product Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.ReadOnly = true;
            this.Product_Code.Width = 80;
            // 
            // Issue_Level
            // 
            this.Issue_Level.DataPropertyName = "Issue_Level";
            this.Issue_Level.HeaderText = "I/L";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.ReadOnly = true;
            this.Issue_Level.Width = 30;
            // 
            // Product_Description
            // 
            this.Product_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Product_Description.DataPropertyName = "Product_Description";
            this.Product_Description.FillWeight = 60F;
            this.Product_Description.HeaderText = "Product Description";
            this.Product_Description.Name = "Product_Description";
            this.Product_Description.ReadOnly = true;
            // 
            // Stage
            // 
            this.Stage.DataPropertyName = "Stage";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.Stage.DefaultCellStyle = dataGridViewCellStyle4;
            this.Stage.HeaderText = "Stage";
            this.Stage.Name = "Stage";
            this.Stage.ReadOnly = true;
            this.Stage.ToolTipText = "Double Click this field to set alternative routings";
            this.Stage.Width = 50;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.Description.DefaultCellStyle = dataGridViewCellStyle5;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Use
            // 
            this.Use.DataPropertyName = "Use";
            this.Use.HeaderText = "Use";
            this.Use.Name = "Use";
            this.Use.ReadOnly = true;
            this.Use.Visible = false;
            this.Use.Width = 36;
            // 
            // Work_Centre
            // 
            this.Work_Centre.DataPropertyName = "Work_Center";
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.Work_Centre.DefaultCellStyle = dataGridViewCellStyle6;
            this.Work_Centre.HeaderText = "Work Centre";
            this.Work_Centre.Name = "Work_Centre";
            this.Work_Centre.ReadOnly = true;
            this.Work_Centre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Work_Centre.Width = 70;
            // 
            // Hourly_Rate
            // 
            this.Hourly_Rate.DataPropertyName = "Hourly_Rate";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0.00";
            this.Hourly_Rate.DefaultCellStyle = dataGridViewCellStyle7;
            this.Hourly_Rate.HeaderText = "Hourly Rate (£)";
            this.Hourly_Rate.Name = "Hourly_Rate";
            this.Hourly_Rate.ReadOnly = true;
            this.Hourly_Rate.Visible = false;
            this.Hourly_Rate.Width = 60;
            // 
            // rNotes
            // 
            this.rNotes.DataPropertyName = "Notes";
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.rNotes.DefaultCellStyle = dataGridViewCellStyle8;
            this.rNotes.HeaderText = "Notes";
            this.rNotes.Name = "rNotes";
            this.rNotes.ReadOnly = true;
            this.rNotes.Width = 50;
            // 
            // Man_Qty2
            // 
            this.Man_Qty2.DataPropertyName = "Man_Qty";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Man_Qty2.DefaultCellStyle = dataGridViewCellStyle9;
            this.Man_Qty2.HeaderText = "Man. Qty.";
            this.Man_Qty2.Name = "Man_Qty2";
            this.Man_Qty2.ReadOnly = true;
            this.Man_Qty2.Width = 40;
            // 
            // Qty_Complete
            // 
            this.Qty_Complete.DataPropertyName = "Qty_Complete_Now";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Qty_Complete.DefaultCellStyle = dataGridViewCellStyle10;
            this.Qty_Complete.HeaderText = "Qty Complete";
            this.Qty_Complete.Name = "Qty_Complete";
            this.Qty_Complete.ReadOnly = true;
            this.Qty_Complete.Width = 50;
            // 
            // Tool_No
            // 
            this.Tool_No.DataPropertyName = "Tool_No";
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Tool_No.DefaultCellStyle = dataGridViewCellStyle11;
            this.Tool_No.HeaderText = "Tool No.";
            this.Tool_No.Name = "Tool_No";
            this.Tool_No.ReadOnly = true;
            this.Tool_No.ToolTipText = "Hidden";
            this.Tool_No.Visible = false;
            this.Tool_No.Width = 80;
            // 
            // Prog_No
            // 
            this.Prog_No.DataPropertyName = "Prog_No";
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.Prog_No.DefaultCellStyle = dataGridViewCellStyle12;
            this.Prog_No.HeaderText = "Prog. No.";
            this.Prog_No.Name = "Prog_No";
            this.Prog_No.ReadOnly = true;
            this.Prog_No.ToolTipText = "Hidden";
            this.Prog_No.Visible = false;
            this.Prog_No.Width = 80;
            // 
            // Prog_Mins
            // 
            this.Prog_Mins.DataPropertyName = "Prog_Minutes";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.NullValue = "0";
            this.Prog_Mins.DefaultCellStyle = dataGridViewCellStyle13;
            this.Prog_Mins.HeaderText = "Prog. (Mins)";
            this.Prog_Mins.Name = "Prog_Mins";
            this.Prog_Mins.ReadOnly = true;
            this.Prog_Mins.Width = 60;
            // 
            // Set_Mins
            // 
            this.Set_Mins.DataPropertyName = "Set_Minutes";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.NullValue = "0";
            this.Set_Mins.DefaultCellStyle = dataGridViewCellStyle14;
            this.Set_Mins.HeaderText = "Set (Mins)";
            this.Set_Mins.Name = "Set_Mins";
            this.Set_Mins.ReadOnly = true;
            this.Set_Mins.Width = 60;
            // 
            // Run_Mins
            // 
            this.Run_Mins.DataPropertyName = "Run_Minutes";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.NullValue = "0";
            this.Run_Mins.DefaultCellStyle = dataGridViewCellStyle15;
            this.Run_Mins.HeaderText = "Run (Mins)";
            this.Run_Mins.Name = "Run_Mins";
            this.Run_Mins.ReadOnly = true;
            this.Run_Mins.Width = 60;
            // 
            // Total_Hours
            // 
            this.Total_Hours.DataPropertyName = "Total_Hours";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.Format = "N2";
            dataGridViewCellStyle16.NullValue = "0";
            this.Total_Hours.DefaultCellStyle = dataGridViewCellStyle16;
            this.Total_Hours.HeaderText = "Total Hours";
            this.Total_Hours.Name = "Total_Hours";
            this.Total_Hours.ReadOnly = true;
            this.Total_Hours.Width = 70;
            // 
            // Total_Cost
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.Format = "N2";
            dataGridViewCellStyle17.NullValue = "0.00";
            this.Total_Cost.DefaultCellStyle = dataGridViewCellStyle17;
            this.Total_Cost.HeaderText = "Total (£)";
            this.Total_Cost.Name = "Total_Cost";
            this.Total_Cost.ReadOnly = true;
            this.Total_Cost.Visible = false;
            this.Total_Cost.Width = 70;
            // 
            // Start_Date
            // 
            this.Start_Date.DataPropertyName = "Start_Date";
            dataGridViewCellStyle18.Format = "d";
            this.Start_Date.DefaultCellStyle = dataGridViewCellStyle18;
            this.Start_Date.HeaderText = "Start Date";
            this.Start_Date.Name = "Start_Date";
            this.Start_Date.ReadOnly = true;
            this.Start_Date.Width = 80;
            // 
            // Expected_Completion_Date
            // 
            this.Expected_Completion_Date.DataPropertyName = "Expected_Completion_Date";
            dataGridViewCellStyle19.Format = "d";
            this.Expected_Completion_Date.DefaultCellStyle = dataGridViewCellStyle19;
            this.Expected_Completion_Date.HeaderText = "Expected Completion Date";
            this.Expected_Completion_Date.Name = "Expected_Completion_Date";
            this.Expected_Completion_Date.ReadOnly = true;
            this.Expected_Completion_Date.Width = 90;
            // 
            // Previous_Stage_Delivery_Date
            // 
            this.Previous_Stage_Delivery_Date.DataPropertyName = "Previous_Stage_Delivery_Date";
            dataGridViewCellStyle20.Format = "d";
            dataGridViewCellStyle20.NullValue = null;
            this.Previous_Stage_Delivery_Date.DefaultCellStyle = dataGridViewCellStyle20;
            this.Previous_Stage_Delivery_Date.HeaderText = "Previous Stage Expected Delivery Date";
            this.Previous_Stage_Delivery_Date.Name = "Previous_Stage_Delivery_Date";
            this.Previous_Stage_Delivery_Date.ReadOnly = true;
            // 
            // Stage_Active
            // 
            this.Stage_Active.DataPropertyName = "Stage_Active";
            this.Stage_Active.HeaderText = "Stage Active";
            this.Stage_Active.Name = "Stage_Active";
            this.Stage_Active.ReadOnly = true;
            this.Stage_Active.Width = 40;
            // 
            // Piece_Work
            // 
            this.Piece_Work.DataPropertyName = "Piece_Work";
            this.Piece_Work.HeaderText = "Piece Work";
            this.Piece_Work.Name = "Piece_Work";
            this.Piece_Work.ReadOnly = true;
            this.Piece_Work.Visible = false;
            this.Piece_Work.Width = 50;
            // 
            // Status_Code
            // 
            this.Status_Code.DataPropertyName = "Status_Code";
            this.Status_Code.HeaderText = "Status Code";
            this.Status_Code.Name = "Status_Code";
            this.Status_Code.ReadOnly = true;
            this.Status_Code.Visible = false;
            // 
            // pnlLBWCTotals
            // 
            this.pnlLBWCTotals.Controls.Add(this.label7);
            this.pnlLBWCTotals.Controls.Add(this.txtAvailableOverdue);
            this.pnlLBWCTotals.Controls.Add(this.cbShowPreviousStages);
            this.pnlLBWCTotals.Controls.Add(this.groupBox3);
            this.pnlLBWCTotals.Controls.Add(this.groupBox2);
            this.pnlLBWCTotals.Controls.Add(this.groupBox1);
            this.pnlLBWCTotals.Controls.Add(this.btnPrint);
            this.pnlLBWCTotals.Controls.Add(this.txtTotalHoursTotal);
            this.pnlLBWCTotals.Controls.Add(this.txtRunMinsTotal);
            this.pnlLBWCTotals.Controls.Add(this.txtSetMinsTotal);
            this.pnlLBWCTotals.Controls.Add(this.txtProgMinsTotal);
            this.pnlLBWCTotals.Controls.Add(this.txtManQtyTotal);
            this.pnlLBWCTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLBWCTotals.Location = new System.Drawing.Point(0, 559);
            this.pnlLBWCTotals.Name = "pnlLBWCTotals";
            this.pnlLBWCTotals.Size = new System.Drawing.Size(1514, 125);
            this.pnlLBWCTotals.TabIndex = 7;
            // 
            // cbShowPreviousStages
            // 
            this.cbShowPreviousStages.AutoSize = true;
            this.cbShowPreviousStages.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.cbShowPreviousStages.Location = new System.Drawing.Point(88, 6);
            this.cbShowPreviousStages.Name = "cbShowPreviousStages";
            this.cbShowPreviousStages.Size = new System.Drawing.Size(132, 17);
            this.cbShowPreviousStages.TabIndex = 14;
            this.cbShowPreviousStages.Text = "Show Awaiting Stages";
            this.cbShowPreviousStages.UseVisualStyleBackColor = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.lblAwaitingMaterialHours);
            this.groupBox3.Controls.Add(this.lblAwaitingOtherStagesHours);
            this.groupBox3.Controls.Add(this.lblNextStageHours);
            this.groupBox3.Controls.Add(this.lblCurrentStageHours);
            this.groupBox3.Controls.Add(this.lblNoPreviousStagesHours);
            this.groupBox3.Location = new System.Drawing.Point(303, 76);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.groupBox3.Size = new System.Drawing.Size(1205, 40);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Totals (By Total Hours)";
            // 
            // lblAwaitingMaterialHours
            // 
            this.lblAwaitingMaterialHours.BackColor = System.Drawing.Color.White;
            this.lblAwaitingMaterialHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAwaitingMaterialHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAwaitingMaterialHours.Location = new System.Drawing.Point(114, 16);
            this.lblAwaitingMaterialHours.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblAwaitingMaterialHours.Name = "lblAwaitingMaterialHours";
            this.lblAwaitingMaterialHours.Padding = new System.Windows.Forms.Padding(2);
            this.lblAwaitingMaterialHours.Size = new System.Drawing.Size(27, 21);
            this.lblAwaitingMaterialHours.TabIndex = 4;
            this.lblAwaitingMaterialHours.Text = "000";
            // 
            // lblAwaitingOtherStagesHours
            // 
            this.lblAwaitingOtherStagesHours.BackColor = System.Drawing.Color.White;
            this.lblAwaitingOtherStagesHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAwaitingOtherStagesHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAwaitingOtherStagesHours.Location = new System.Drawing.Point(87, 16);
            this.lblAwaitingOtherStagesHours.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblAwaitingOtherStagesHours.Name = "lblAwaitingOtherStagesHours";
            this.lblAwaitingOtherStagesHours.Padding = new System.Windows.Forms.Padding(2);
            this.lblAwaitingOtherStagesHours.Size = new System.Drawing.Size(27, 21);
            this.lblAwaitingOtherStagesHours.TabIndex = 3;
            this.lblAwaitingOtherStagesHours.Text = "000";
            // 
            // lblNextStageHours
            // 
            this.lblNextStageHours.BackColor = System.Drawing.Color.White;
            this.lblNextStageHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNextStageHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNextStageHours.Location = new System.Drawing.Point(60, 16);
            this.lblNextStageHours.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblNextStageHours.Name = "lblNextStageHours";
            this.lblNextStageHours.Padding = new System.Windows.Forms.Padding(2);
            this.lblNextStageHours.Size = new System.Drawing.Size(27, 21);
            this.lblNextStageHours.TabIndex = 2;
            this.lblNextStageHours.Text = "000";
            // 
            // lblCurrentStageHours
            // 
            this.lblCurrentStageHours.BackColor = System.Drawing.Color.White;
            this.lblCurrentStageHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrentStageHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCurrentStageHours.Location = new System.Drawing.Point(33, 16);
            this.lblCurrentStageHours.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblCurrentStageHours.Name = "lblCurrentStageHours";
            this.lblCurrentStageHours.Padding = new System.Windows.Forms.Padding(2);
            this.lblCurrentStageHours.Size = new System.Drawing.Size(27, 21);
            this.lblCurrentStageHours.TabIndex = 1;
            this.lblCurrentStageHours.Text = "000";
            // 
            // lblNoPreviousStagesHours
            // 
            this.lblNoPreviousStagesHours.BackColor = System.Drawing.Color.White;
            this.lblNoPreviousStagesHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNoPreviousStagesHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoPreviousStagesHours.Location = new System.Drawing.Point(6, 16);
            this.lblNoPreviousStagesHours.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblNoPreviousStagesHours.Name = "lblNoPreviousStagesHours";
            this.lblNoPreviousStagesHours.Padding = new System.Windows.Forms.Padding(2);
            this.lblNoPreviousStagesHours.Size = new System.Drawing.Size(27, 21);
            this.lblNoPreviousStagesHours.TabIndex = 0;
            this.lblNoPreviousStagesHours.Text = "000";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.lblAwaitingMaterial);
            this.groupBox2.Controls.Add(this.lblAwaitingOtherStages);
            this.groupBox2.Controls.Add(this.lblNextStage);
            this.groupBox2.Controls.Add(this.lblCurrentStage);
            this.groupBox2.Controls.Add(this.lblNoPreviousStages);
            this.groupBox2.Location = new System.Drawing.Point(303, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.groupBox2.Size = new System.Drawing.Size(1205, 40);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Totals (By Item Count)";
            // 
            // lblAwaitingMaterial
            // 
            this.lblAwaitingMaterial.BackColor = System.Drawing.Color.White;
            this.lblAwaitingMaterial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAwaitingMaterial.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAwaitingMaterial.Location = new System.Drawing.Point(114, 16);
            this.lblAwaitingMaterial.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblAwaitingMaterial.Name = "lblAwaitingMaterial";
            this.lblAwaitingMaterial.Padding = new System.Windows.Forms.Padding(2);
            this.lblAwaitingMaterial.Size = new System.Drawing.Size(27, 21);
            this.lblAwaitingMaterial.TabIndex = 4;
            this.lblAwaitingMaterial.Text = "000";
            // 
            // lblAwaitingOtherStages
            // 
            this.lblAwaitingOtherStages.BackColor = System.Drawing.Color.White;
            this.lblAwaitingOtherStages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAwaitingOtherStages.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAwaitingOtherStages.Location = new System.Drawing.Point(87, 16);
            this.lblAwaitingOtherStages.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblAwaitingOtherStages.Name = "lblAwaitingOtherStages";
            this.lblAwaitingOtherStages.Padding = new System.Windows.Forms.Padding(2);
            this.lblAwaitingOtherStages.Size = new System.Drawing.Size(27, 21);
            this.lblAwaitingOtherStages.TabIndex = 3;
            this.lblAwaitingOtherStages.Text = "000";
            // 
            // lblNextStage
            // 
            this.lblNextStage.BackColor = System.Drawing.Color.White;
            this.lblNextStage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNextStage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNextStage.Location = new System.Drawing.Point(60, 16);
            this.lblNextStage.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblNextStage.Name = "lblNextStage";
            this.lblNextStage.Padding = new System.Windows.Forms.Padding(2);
            this.lblNextStage.Size = new System.Drawing.Size(27, 21);
            this.lblNextStage.TabIndex = 2;
            this.lblNextStage.Text = "000";
            // 
            // lblCurrentStage
            // 
            this.lblCurrentStage.BackColor = System.Drawing.Color.White;
            this.lblCurrentStage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrentStage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCurrentStage.Location = new System.Drawing.Point(33, 16);
            this.lblCurrentStage.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblCurrentStage.Name = "lblCurrentStage";
            this.lblCurrentStage.Padding = new System.Windows.Forms.Padding(2);
            this.lblCurrentStage.Size = new System.Drawing.Size(27, 21);
            this.lblCurrentStage.TabIndex = 1;
            this.lblCurrentStage.Text = "000";
            // 
            // lblNoPreviousStages
            // 
            this.lblNoPreviousStages.BackColor = System.Drawing.Color.White;
            this.lblNoPreviousStages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNoPreviousStages.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoPreviousStages.Location = new System.Drawing.Point(6, 16);
            this.lblNoPreviousStages.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lblNoPreviousStages.Name = "lblNoPreviousStages";
            this.lblNoPreviousStages.Padding = new System.Windows.Forms.Padding(2);
            this.lblNoPreviousStages.Size = new System.Drawing.Size(27, 21);
            this.lblNoPreviousStages.TabIndex = 0;
            this.lblNoPreviousStages.Text = "000";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbAwaiting2Plus);
            this.groupBox1.Controls.Add(this.cbAwaitingBOMStage);
            this.groupBox1.Controls.Add(this.cbAwaitingPreviousStage);
            this.groupBox1.Controls.Add(this.cbCurrentStage);
            this.groupBox1.Controls.Add(this.cbNoPreviousStages);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(7, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(290, 86);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Key";
            // 
            // cbAwaiting2Plus
            // 
            this.cbAwaiting2Plus.AutoSize = true;
            this.cbAwaiting2Plus.Checked = true;
            this.cbAwaiting2Plus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAwaiting2Plus.Location = new System.Drawing.Point(137, 39);
            this.cbAwaiting2Plus.Name = "cbAwaiting2Plus";
            this.cbAwaiting2Plus.Size = new System.Drawing.Size(134, 17);
            this.cbAwaiting2Plus.TabIndex = 13;
            this.cbAwaiting2Plus.Text = "Awaiting On 2+ Stages";
            this.cbAwaiting2Plus.UseVisualStyleBackColor = true;
            // 
            // cbAwaitingBOMStage
            // 
            this.cbAwaitingBOMStage.AutoSize = true;
            this.cbAwaitingBOMStage.Checked = true;
            this.cbAwaitingBOMStage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAwaitingBOMStage.Location = new System.Drawing.Point(137, 19);
            this.cbAwaitingBOMStage.Name = "cbAwaitingBOMStage";
            this.cbAwaitingBOMStage.Size = new System.Drawing.Size(146, 17);
            this.cbAwaitingBOMStage.TabIndex = 12;
            this.cbAwaitingBOMStage.Text = "Awaiting On BOM Stages";
            this.cbAwaitingBOMStage.UseVisualStyleBackColor = true;
            // 
            // cbAwaitingPreviousStage
            // 
            this.cbAwaitingPreviousStage.AutoSize = true;
            this.cbAwaitingPreviousStage.Checked = true;
            this.cbAwaitingPreviousStage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAwaitingPreviousStage.Location = new System.Drawing.Point(8, 61);
            this.cbAwaitingPreviousStage.Name = "cbAwaitingPreviousStage";
            this.cbAwaitingPreviousStage.Size = new System.Drawing.Size(141, 17);
            this.cbAwaitingPreviousStage.TabIndex = 11;
            this.cbAwaitingPreviousStage.Text = "Awaiting Previous Stage";
            this.cbAwaitingPreviousStage.UseVisualStyleBackColor = true;
            // 
            // cbCurrentStage
            // 
            this.cbCurrentStage.AutoSize = true;
            this.cbCurrentStage.Checked = true;
            this.cbCurrentStage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCurrentStage.Location = new System.Drawing.Point(8, 40);
            this.cbCurrentStage.Name = "cbCurrentStage";
            this.cbCurrentStage.Size = new System.Drawing.Size(91, 17);
            this.cbCurrentStage.TabIndex = 10;
            this.cbCurrentStage.Text = "Current Stage";
            this.cbCurrentStage.UseVisualStyleBackColor = true;
            // 
            // cbNoPreviousStages
            // 
            this.cbNoPreviousStages.AutoSize = true;
            this.cbNoPreviousStages.Checked = true;
            this.cbNoPreviousStages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNoPreviousStages.Location = new System.Drawing.Point(8, 19);
            this.cbNoPreviousStages.Name = "cbNoPreviousStages";
            this.cbNoPreviousStages.Size = new System.Drawing.Size(120, 17);
            this.cbNoPreviousStages.TabIndex = 9;
            this.cbNoPreviousStages.Text = "No Previous Stages";
            this.cbNoPreviousStages.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(154, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 18);
            this.label6.TabIndex = 4;
            this.label6.Text = "Awaiting On BOM Stages";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(154, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 18);
            this.label5.TabIndex = 3;
            this.label5.Text = "Awaiting On 2+ Stages";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(8, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Awaiting On Previous Stage";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(8, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "Current Stage";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(8, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "No Previous Stages";
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrint.Location = new System.Drawing.Point(7, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtTotalHoursTotal
            // 
            this.txtTotalHoursTotal.Location = new System.Drawing.Point(1015, 5);
            this.txtTotalHoursTotal.Name = "txtTotalHoursTotal";
            this.txtTotalHoursTotal.ReadOnly = true;
            this.txtTotalHoursTotal.Size = new System.Drawing.Size(58, 20);
            this.txtTotalHoursTotal.TabIndex = 4;
            this.txtTotalHoursTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRunMinsTotal
            // 
            this.txtRunMinsTotal.Location = new System.Drawing.Point(951, 5);
            this.txtRunMinsTotal.Name = "txtRunMinsTotal";
            this.txtRunMinsTotal.ReadOnly = true;
            this.txtRunMinsTotal.Size = new System.Drawing.Size(58, 20);
            this.txtRunMinsTotal.TabIndex = 3;
            this.txtRunMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSetMinsTotal
            // 
            this.txtSetMinsTotal.Location = new System.Drawing.Point(887, 5);
            this.txtSetMinsTotal.Name = "txtSetMinsTotal";
            this.txtSetMinsTotal.ReadOnly = true;
            this.txtSetMinsTotal.Size = new System.Drawing.Size(58, 20);
            this.txtSetMinsTotal.TabIndex = 2;
            this.txtSetMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtProgMinsTotal
            // 
            this.txtProgMinsTotal.Location = new System.Drawing.Point(823, 5);
            this.txtProgMinsTotal.Name = "txtProgMinsTotal";
            this.txtProgMinsTotal.ReadOnly = true;
            this.txtProgMinsTotal.Size = new System.Drawing.Size(58, 20);
            this.txtProgMinsTotal.TabIndex = 1;
            this.txtProgMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtManQtyTotal
            // 
            this.txtManQtyTotal.Location = new System.Drawing.Point(759, 5);
            this.txtManQtyTotal.Name = "txtManQtyTotal";
            this.txtManQtyTotal.ReadOnly = true;
            this.txtManQtyTotal.Size = new System.Drawing.Size(58, 20);
            this.txtManQtyTotal.TabIndex = 0;
            this.txtManQtyTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtManQtyTotal.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbWorkCentres);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btnRefreshLBWC);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 684);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6);
            this.panel1.Size = new System.Drawing.Size(1514, 100);
            this.panel1.TabIndex = 6;
            // 
            // lbWorkCentres
            // 
            this.lbWorkCentres.CheckOnClick = true;
            this.lbWorkCentres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbWorkCentres.FormattingEnabled = true;
            this.lbWorkCentres.Location = new System.Drawing.Point(36, 6);
            this.lbWorkCentres.MultiColumn = true;
            this.lbWorkCentres.Name = "lbWorkCentres";
            this.lbWorkCentres.Size = new System.Drawing.Size(1421, 88);
            this.lbWorkCentres.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeselectWorkCentres);
            this.panel2.Controls.Add(this.btnSelectAllWorkCentres);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(6, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(30, 88);
            this.panel2.TabIndex = 0;
            // 
            // btnDeselectWorkCentres
            // 
            this.btnDeselectWorkCentres.Image = global::NORNEREN.Properties.Resources.cross_button;
            this.btnDeselectWorkCentres.Location = new System.Drawing.Point(3, 25);
            this.btnDeselectWorkCentres.Name = "btnDeselectWorkCentres";
            this.btnDeselectWorkCentres.Size = new System.Drawing.Size(24, 23);
            this.btnDeselectWorkCentres.TabIndex = 4;
            this.btnDeselectWorkCentres.UseVisualStyleBackColor = true;
            this.btnDeselectWorkCentres.Click += new System.EventHandler(this.btnDeselectWorkCentres_Click);
            // 
            // btnSelectAllWorkCentres
            // 
            this.btnSelectAllWorkCentres.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnSelectAllWorkCentres.Location = new System.Drawing.Point(3, 3);
            this.btnSelectAllWorkCentres.Name = "btnSelectAllWorkCentres";
            this.btnSelectAllWorkCentres.Size = new System.Drawing.Size(24, 23);
            this.btnSelectAllWorkCentres.TabIndex = 3;
            this.btnSelectAllWorkCentres.UseVisualStyleBackColor = true;
            this.btnSelectAllWorkCentres.Click += new System.EventHandler(this.btnSelectAllWorkCentres_Click);
            // 
            // btnRefreshLBWC
            // 
            this.btnRefreshLBWC.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefreshLBWC.Image = global::NORNEREN.Properties.Resources.refresh_icon2;
            this.btnRefreshLBWC.Location = new System.Drawing.Point(1457, 6);
            this.btnRefreshLBWC.Name = "btnRefreshLBWC";
            this.btnRefreshLBWC.Size = new System.Drawing.Size(51, 88);
            this.btnRefreshLBWC.TabIndex = 2;
            this.btnRefreshLBWC.UseVisualStyleBackColor = true;
            this.btnRefreshLBWC.Click += new System.EventHandler(this.btnRefreshLBWC_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(602, 332);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Loading Records, Please Wait...";
            this.label1.Visible = false;
            // 
            // txtAvailableOverdue
            // 
            this.txtAvailableOverdue.Location = new System.Drawing.Point(494, 5);
            this.txtAvailableOverdue.Name = "txtAvailableOverdue";
            this.txtAvailableOverdue.ReadOnly = true;
            this.txtAvailableOverdue.Size = new System.Drawing.Size(58, 20);
            this.txtAvailableOverdue.TabIndex = 15;
            this.txtAvailableOverdue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(309, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(183, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Total Hours Available Past Start Date";
            // 
            // ucLoadingByCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvProductRouting);
            this.Controls.Add(this.pnlLBWCTotals);
            this.Controls.Add(this.panel1);
            this.Name = "ucLoadingByCategory";
            this.Size = new System.Drawing.Size(1514, 784);
            this.Load += new System.EventHandler(this.ucLoadingByWorkCentre_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).EndInit();
            this.pnlLBWCTotals.ResumeLayout(false);
            this.pnlLBWCTotals.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

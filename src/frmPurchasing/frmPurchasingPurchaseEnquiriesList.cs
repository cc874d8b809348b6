/*
 * Shows purchase enquiry detail lines in a two-level grid, filtered by the search builder, with
 * each line's supplier prices nested beneath it. The constructor registers the searchable columns
 * and opens an XPO session. On Shown, the saved grid layout is applied first and then loadRecords
 * runs; the Refresh button reruns loadRecords. loadRecords runs three queries that share the same
 * filter clause and fills two display columns, looking up sub-level rows through the session. It
 * then relates details to prices by Detail_ID and builds the nested price view.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using Database_Objects;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing
{
    public partial class frmPurchasingPurchaseEnquiriesList : Form
    {
        /// <summary>
        /// Passed to loadGridViewLayout in the Shown handler. The menu handler sets it through an
        /// object initializer, which runs after the constructor and before ShowDialog, so it is in
        /// place before Shown fires.
        /// </summary>
        public Boolean halfLoadStyle = false;

        /// <summary>
        /// The constructor replaces this session with one that has a connection string. loadRecords
        /// uses it to fetch BOM records for sub-level rows.
        /// </summary>
        Session purchaseSession = new Session();

        public frmPurchasingPurchaseEnquiriesList()
        {
            InitializeComponent();

            // Each entry pairs a display name with a table-qualified SQL column. The qualification
            // is needed because the queries join tables that share column names, such as PE_ID in
            // both details and headers.
            easySQLSearchStringBuilder1.addSearchColumn("PE ID", "tblPurchaseEnquiryDetails.PE_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Description", "tblPurchaseEnquiryDetails.Description");
            easySQLSearchStringBuilder1.addSearchColumn("Product Code", "tblPurchaseEnquiryDetails.Product_Code");
            easySQLSearchStringBuilder1.addSearchColumn("Internal Notes", "tblPurchaseEnquiryDetails.Internal_Notes");
            easySQLSearchStringBuilder1.addSearchColumn("External Notes", "tblPurchaseEnquiryDetails.External_Notes");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[2];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;
            easySQLSearchStringBuilder1.txtValue.Focus();

            //CREATE PERSISTENT CONNECTION TO DATABASE
            purchaseSession = new Session();
            // Takes the connection string from XpoDefault, so this session reads the same database
            // as the default XPO data layer.
            purchaseSession.ConnectionString = XpoDefault.ConnectionString;
        }

        private void frmPurchasingPurchaseEnquiriesList_Load(object sender, EventArgs e)
        {

        }

        private void loadRecords()
        {
            // DoEvents lets the loading label paint before the queries below block the UI thread.
            label1.Visible = true;
            Application.DoEvents();

            var ds = new DataSet();
            var dtParents = new DataTable();
            var dtChildren = new DataTable();
            var dtGrandchildren = new DataTable();

            // The inner join drops details that have no header. The left join keeps details
            // without a matching quote line, leaving the quote columns null. genKey joins PE_ID
            // and Item_No, so PE 120 item 3 gives "120+3". The filter text is appended straight
            // after the join, so it must either be empty or carry its own WHERE.
            Common.fillDataTable(dtParents, "SELECT tblPurchaseEnquiryDetails.*, tblQuoteDetails.Quote_ID, tblQuoteDetails.Line_No, tblQuoteDetails.Product_Code as Quote_Product_Code, tblQuoteDetails.Issue_Level as Quote_Issue_Level, tblQuoteDetails.Description as Quote_Description, " +
                                            "CONCAT(CONVERT(varchar(MAX),tblPurchaseEnquiryDetails.PE_ID), '+',CONVERT(varchar(MAX),tblPurchaseEnquiryDetails.Item_No)) as genKey, tblPurchaseEnquiryHeaders.* FROM tblPurchaseEnquiryDetails " +
                                            "INNER JOIN tblPurchaseEnquiryHeaders ON tblPurchaseEnquiryDetails.PE_ID = tblPurchaseEnquiryHeaders.PE_ID " +
                                            "LEFT JOIN tblQuoteDetails ON tblPurchaseEnquiryDetails.Estimation_Detail_ID = tblQuoteDetails.Detail_ID" + easySQLSearchStringBuilder1.getString("", false) +
                                            " ORDER BY tblPurchaseEnquiryDetails.PE_ID DESC, tblPurchaseEnquiryDetails.Item_No ASC");
            // Supplier prices are restricted by a subquery that repeats the parent filter, so only
            // prices for the listed detail lines are returned. The inner join drops prices whose
            // Supplier_ID matches no company.
            Common.fillDataTable(dtChildren, "SELECT tblCompanies.Company_Name, tblPurchaseEnquiryBatchEnquirieSupplierPrices.* FROM tblPurchaseEnquiryBatchEnquirieSupplierPrices " +
                                             " INNER JOIN tblCompanies ON tblPurchaseEnquiryBatchEnquirieSupplierPrices.Supplier_ID = tblCompanies.Company_ID  " +
                                             " WHERE PE_Detail_ID IN (SELECT tblPurchaseEnquiryDetails.Detail_ID FROM tblPurchaseEnquiryDetails INNER JOIN tblPurchaseEnquiryHeaders ON tblPurchaseEnquiryDetails.PE_ID = tblPurchaseEnquiryHeaders.PE_ID " + easySQLSearchStringBuilder1.getString("", false) + ") ORDER BY tblCompanies.Company_Name ASC, tblPurchaseEnquiryBatchEnquirieSupplierPrices.Batch_Qty ASC");
            // Suppliers for every PE_ID in the same filtered set, with each company name joined
            // in.
            Common.fillDataTable(dtGrandchildren, "SELECT tblPurchaseEnquirySuppliers.*, tblCompanies.Company_Name FROM tblPurchaseEnquirySuppliers INNER JOIN tblCompanies ON tblPurchaseEnquirySuppliers.Company = tblCompanies.Company_ID WHERE PE_ID IN (SELECT tblPurchaseEnquiryDetails.PE_ID FROM tblPurchaseEnquiryDetails INNER JOIN tblPurchaseEnquiryHeaders ON tblPurchaseEnquiryDetails.PE_ID = tblPurchaseEnquiryHeaders.PE_ID " + easySQLSearchStringBuilder1.getString("", false) + ")");

            // These field names are the ones the For_Product_Code and Quote_ID grid columns bind
            // to. They are added after filling and populated per row below.
            dtParents.Columns.Add("For_Product_Code", typeof(string));
            dtParents.Columns.Add("Quote_ID_String", typeof(string));

            foreach (DataRow r in dtParents.Rows)
            {
                // Comparing the text case-insensitively matches a bit value of true, whose text is
                // "True". A null Sub_Level gives "" and takes the quote branch. For example,
                // Quote_ID 45 and Line_No 2 give "45/2"; with no matching quote line the result is
                // "/".
                if (r["Sub_Level"].ToString().ToUpper() != "TRUE")
                {
                    r["Quote_ID_String"] = r["Quote_ID"].ToString() + "/" + r["Line_No"].ToString();
                    r["For_Product_Code"] = r["Quote_Product_Code"].ToString() + " / " + r["Quote_Issue_Level"].ToString() + " / " + r["Quote_Description"].ToString();
                }
                else
                {
                    // For sub-level rows, Estimation_Detail_ID is used as the key of a BOM record
                    // instead. Convert.ToInt32 throws on a DBNull value.
                    tblQuoteEstimationBOMs SL = purchaseSession.GetObjectByKey<tblQuoteEstimationBOMs>((Convert.ToInt32(r["Estimation_Detail_ID"])));

                    if (SL != null)
                    {
                        // The "SL:" prefix marks sub-level rows; Quote_Detail_ID 88 with
                        // Routing_Stage 4 gives "SL:88/4". If no BOM record is found, both display
                        // columns stay null.
                        r["Quote_ID_String"] = "SL:" + SL.Quote_Detail_ID.ToString() + "/" + SL.Routing_Stage.ToString();
                        r["For_Product_Code"] = SL.Req_Product_Code + " / " + SL.Issue_Level + " / " + SL.Req_Product_Description;
                        // Overwrites the quote columns so they hold the BOM's product code and
                        // issue level rather than the left-join values.
                        r["Quote_Product_Code"] = SL.Req_Product_Code;
                        r["Quote_Issue_Level"] = SL.Issue_Level;
                    }
                }
            }

            // The order of adding matters, because the code below addresses the tables as
            // Tables[0] and Tables[1].
            ds.Tables.Add(dtParents);
            ds.Tables.Add(dtChildren);
            ds.Tables.Add(dtGrandchildren);

            //MAP RELATION OF ITEMS BETWEEN PARENT(PE DETAILS) AND CHILDREN (PE DETAILS PRICES)
            System.Data.DataColumn parentColumnItem = ds.Tables[0].Columns["Detail_ID"];
            // Relations.Add creates constraints by default. It throws if a Detail_ID repeats among
            // the parents or if a price row's PE_Detail_ID has no parent row.
            System.Data.DataColumn childColumnItem = ds.Tables[1].Columns["PE_Detail_ID"];

            //ADD THE RELATIONS
            ds.Relations.Add("PE Supplier Prices", parentColumnItem, childColumnItem);

            //LOAD DATA INTO GRID
            gridControl1.DataSource = ds.Tables[0];

            //CREATE DETAIL LEVEL (SUPPLIER PRICES)
            DevExpress.XtraGrid.Views.Grid.GridView detailView = new DevExpress.XtraGrid.Views.Grid.GridView(gridControl1);
            // The node name must equal the relation name so the grid shows this view for the "PE
            // Supplier Prices" relation.
            gridControl1.LevelTree.Nodes.Add("PE Supplier Prices", detailView);
            detailView.ViewCaption = "Supplier Prices";
            gridView1.ExpandAllGroups();

            //LOAD COLUMNS
            detailView.PopulateColumns(ds.Tables[1]);

            //SET COLUMN STYLES IN PRICES ETC
            detailView.OptionsBehavior.ReadOnly = true;
            detailView.OptionsView.ShowGroupPanel = false;
            // Copies the 50-pixel header height, which leaves room for the three-line captions
            // below.
            detailView.ColumnPanelRowHeight = gridView1.ColumnPanelRowHeight;

            //HIDE UNWANTED COLUMNS
            detailView.Columns["PE_Detail_ID"].VisibleIndex = -1;
            detailView.Columns["Detail_ID"].VisibleIndex = -1;
            detailView.Columns["PE_ID"].VisibleIndex = -1;
            detailView.Columns["Supplier_ID"].VisibleIndex = -1;

            //SET FORMATS FOR COLS
            detailView.Columns["Company_Name"].Caption = "Supplier Name";
            detailView.Columns["Company_Name"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Company_Name"].Width = 200;

            detailView.Columns["Batch_Qty"].Caption = "Qty";
            detailView.Columns["Batch_Qty"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Batch_Qty"].Width = 50;

            // The line breaks split the caption over three header lines so it fits the 40-pixel
            // width.
            detailView.Columns["Price_Pushed_Back"].Caption = "Price" + Environment.NewLine + "Pushed" + Environment.NewLine + "Back";
            // Reuses the check editor, so bit values appear as checkboxes and nulls appear
            // unchecked.
            detailView.Columns["Price_Pushed_Back"].ColumnEdit = repositoryItemCheckEdit1;
            detailView.Columns["Price_Pushed_Back"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Price_Pushed_Back"].Width = 40;

            detailView.Columns["Set_Batch_Cost"].Caption = "Set/Batch Cost (£)";
            detailView.Columns["Set_Batch_Cost"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // N2 shows two decimal places, so 12.5 displays as "12.50".
            detailView.Columns["Set_Batch_Cost"].DisplayFormat.FormatString = "N2";
            detailView.Columns["Set_Batch_Cost"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Set_Batch_Cost"].Width = 80;

            detailView.Columns["Quoted_Price"].Caption = "Quoted Price (£)";
            detailView.Columns["Quoted_Price"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns["Quoted_Price"].DisplayFormat.FormatString = "N2";
            detailView.Columns["Quoted_Price"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Quoted_Price"].Width = 80;

            detailView.Columns["Carriage"].Caption = "Carriage (£)";
            detailView.Columns["Carriage"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns["Carriage"].DisplayFormat.FormatString = "N2";
            detailView.Columns["Carriage"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Carriage"].Width = 80;

            detailView.Columns["Other_Costs"].Caption = "Other Costs (£)";
            detailView.Columns["Other_Costs"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns["Other_Costs"].DisplayFormat.FormatString = "N2";
            detailView.Columns["Other_Costs"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Other_Costs"].Width = 80;

            detailView.Columns["Finished"].ColumnEdit = repositoryItemCheckEdit1;
            detailView.Columns["Finished"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Finished"].Width = 40;

            detailView.Columns["DTQ"].ColumnEdit = repositoryItemCheckEdit1;
            detailView.Columns["DTQ"].OptionsColumn.FixedWidth = true;
            detailView.Columns["DTQ"].Width = 40;

            detailView.Columns["Lead_Time_Days"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Lead_Time_Days"].Width = 40;
            detailView.Columns["Lead_Time_Days"].Caption = "Lead" + Environment.NewLine + "Time" + Environment.NewLine + "(Days)";
            detailView.Columns["Lead_Time_Days"].OptionsColumn.FixedWidth = true;
            detailView.Columns["Lead_Time_Days"].Width = 50;

            label1.Visible = false;
        }

        private void frmPurchasingPurchaseEnquiriesList_Shown(object sender, EventArgs e)
        {
            // The layout is applied before the data loads. Running this on Shown means the form is
            // already visible while the loading label displays.
            NORNEREN.Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, halfLoadStyle);
            loadRecords();
        }

        /// <summary>
        /// ShowDialog blocks, so this form closes only after the new copy, opened with
        /// halfLoadStyle true, has been closed.
        /// </summary>
        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (new frmPurchasingPurchaseEnquiriesList()
            { halfLoadStyle = true }).ShowDialog();

            this.Close();
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reruns all three queries with whatever the search builder currently holds.
            loadRecords();
        }


    }
}

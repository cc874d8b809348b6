/*
 * Drives a production order routing editor: the constructor builds an empty in-memory table,
 * dtCombi, with a fixed set of line columns and binds it to gridControl1. It also reads one global
 * setting, checks whether the logged-in user has the Quality flag, and fills a context menu with
 * one entry per product type plus an "Add New..." entry. While the grid is shown, the
 * Req_Product_Code cell is coloured by whether its code and issue level are found in the database.
 * Editing that cell repaints it so the colour is computed again. Choosing a menu entry opens
 * either a product code generator or a product search filtered by the entry's text. The chosen
 * product is written into the focused grid row, and that row is then handed to saveLineItem.
 */
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.Properties;
using DevExpress.Xpo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static NORNEREN.CommonCode.Common;
namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        #region Variables

        public Database_Objects.tblProductionOrderHeaders headerDetail;

        /// <summary>
        /// Set once in the constructor from its detailID argument.
        /// </summary>
        private int headerID;
        /// <summary>
        /// Holds the grid's rows. The constructor adds every column before binding, so the table
        /// starts empty with a fixed schema. GridView1_RowCellStyle reads cells by the names
        /// Req_Product_Code and Issue_Level, so renaming either column here changes what that
        /// handler sees.
        /// </summary>
        public DataTable dtCombi = new DataTable();

        public bool forceDateUpdate;

        /// <summary>
        /// Stays false unless the constructor's query counts at least one tblPersonnel row for the
        /// current user with Quality = 1.
        /// </summary>
        private bool canCheckasComplete;

        private ICollection<Database_Objects.tblCMBWorkCentres> combiWorkCentres;

        private bool changesMade;

        public double baseTotal, markup;
        double upLevelManQty;

        public bool overideLoadingLayout;

        private frmQuoting.frmQuoteBatchQtyDetails f2;
        bool supressEditor;
        bool supressEndEdit;

        /// <summary>
        /// Created in the constructor on XpoDefault.ConnectionString. It is a separate session from
        /// Session.DefaultSession, which runs the quality check.
        /// </summary>
        Session workSession;

        private bool isLoading = true;

        private object oldEditingValue;

        public string status = "";

        GroupBox beqGP = new GroupBox();

        public bool readOnlyMode;

        /// <summary>
        /// Both read-only colours are LightGray. Active cells use a white background with black
        /// text, the same as the default font colour.
        /// </summary>
        private Color readonlyCellColor = Color.LightGray;

        private Color readonlyFontColor = Color.LightGray;

        private Color activeCellColor = Color.White;

        private Color activeFontColor = Color.Black;

        private Color defaultFontColor = Color.Black;

        private string editingField = "";

        //Show Warning when form is closed
        public bool showXSWarning;

        Database_Objects.tblProductionOrderRoutingBOMs[] loadedBOMs;

        Database_Objects.tblProductionOrderRoutingRoutings[] loadedRoutings;

        private bool proDeleted;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtPartNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtManQty;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEstimationNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtTotalManufactureTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIssueLevel;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtExternalNotes;
        public System.Windows.Forms.TextBox txtInternalNotes;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button btnAttachments;
        public System.Windows.Forms.TextBox txtQANotes;
        private System.Windows.Forms.Panel pnlMiddle2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.TextBox txtCombiProgMinsTotal;
        private System.Windows.Forms.TextBox txtCombiSetMinsTotal;
        private System.Windows.Forms.TextBox txtCombiTotal;
        private System.Windows.Forms.Button btnCombiRaisePE;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.TextBox txtCombiCariageTotal;
        private System.Windows.Forms.TextBox txtCombiTotalHoursTotal;
        private System.Windows.Forms.TextBox txtCombiRunMinsTotal;
        private System.Windows.Forms.TextBox txtCombiSetBatchTotal;
        private System.Windows.Forms.Button btnUpdateProductRouting;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPrintRouteCard;
        public NORNEREN.DALSATOR.AutoDateTimePicker txtStartDate;
        private System.Windows.Forms.Button btnRaiseCombiPO;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn combiID;
        private DevExpress.XtraGrid.Columns.GridColumn combiCurrentType;
        private DevExpress.XtraGrid.Columns.GridColumn combiProductCode;
        private DevExpress.XtraGrid.Columns.GridColumn combiStage;
        private DevExpress.XtraGrid.Columns.GridColumn combiSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn combiRouting;
        private DevExpress.XtraGrid.Columns.GridColumn combiWorkCentre;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn combiHourlyRate;
        private DevExpress.XtraGrid.Columns.GridColumn combiRequiredProductCode;
        private DevExpress.XtraGrid.Columns.GridColumn combiRequiredProductCodeID;
        private DevExpress.XtraGrid.Columns.GridColumn combiIssueLevel;
        private DevExpress.XtraGrid.Columns.GridColumn combiDescription;
        private DevExpress.XtraGrid.Columns.GridColumn combiSupplierName;
        private DevExpress.XtraGrid.Columns.GridColumn combiSupplierID;
        private DevExpress.XtraGrid.Columns.GridColumn combiPEIN;
        private DevExpress.XtraGrid.Columns.GridColumn combiPEID;
        private DevExpress.XtraGrid.Columns.GridColumn combiCC;
        private DevExpress.XtraGrid.Columns.GridColumn combiCA;
        private DevExpress.XtraGrid.Columns.GridColumn combiTesting;
        private DevExpress.XtraGrid.Columns.GridColumn combiQty;
        private DevExpress.XtraGrid.Columns.GridColumn combiUOM;
        private DevExpress.XtraGrid.Columns.GridColumn combiSetBatchCost;
        private DevExpress.XtraGrid.Columns.GridColumn combiUnitCost;
        private DevExpress.XtraGrid.Columns.GridColumn combiDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn combiCarriage;
        private DevExpress.XtraGrid.Columns.GridColumn combiToolNo;
        private DevExpress.XtraGrid.Columns.GridColumn combiProgNo;
        private DevExpress.XtraGrid.Columns.GridColumn combiProgMins;
        private DevExpress.XtraGrid.Columns.GridColumn combiSetMins;
        private DevExpress.XtraGrid.Columns.GridColumn combiRunMins;
        private DevExpress.XtraGrid.Columns.GridColumn combiTotalHours;
        private DevExpress.XtraGrid.Columns.GridColumn combiTotal;
        private DevExpress.XtraGrid.Columns.GridColumn combiInternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn combiExternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn combiFiles;
        private DevExpress.XtraGrid.Columns.GridColumn combiDays;
        private DevExpress.XtraGrid.Columns.GridColumn combiUse;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.Button btnSetStartDate;
        private System.Windows.Forms.Button btnRCAttachment;
        private System.Windows.Forms.Button btnViewCostCard;
        private DevExpress.XtraGrid.Columns.GridColumn combiStartDate;
        private System.Windows.Forms.TextBox txtDateIssued;
        private System.Windows.Forms.CheckBox cbIssued;
        private DevExpress.XtraGrid.Columns.GridColumn combiNominalID;
        private DevExpress.XtraGrid.Columns.GridColumn combiProgHours;
        private DevExpress.XtraGrid.Columns.GridColumn combiRunHours;
        private DevExpress.XtraGrid.Columns.GridColumn combiSetHours;
        private DevExpress.XtraGrid.Columns.GridColumn Complete;
        private System.Windows.Forms.Button btnViewBookings;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnReselectRoutingSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSOIN;
        private System.Windows.Forms.TextBox txtExternalRef;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCopiedFrom;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraGrid.Columns.GridColumn Rework;
        private DevExpress.XtraGrid.Columns.GridColumn Remake;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn PROD_ID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn Raised_By;
        private DevExpress.XtraGrid.Columns.GridColumn Person_Responsible;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private System.Windows.Forms.Button button2;
        private DevExpress.XtraGrid.Columns.GridColumn Entered_By;
        private DevExpress.XtraGrid.Columns.GridColumn Personnel_Responsible;
        private System.Windows.Forms.Button btnTravelDocument;
        private System.Windows.Forms.Button btnAssmeblyList;
        private System.Windows.Forms.Button btnBOM;
        private System.Windows.Forms.TextBox txtDateCompleted;
        private System.Windows.Forms.Label lblDateCompleted;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem linkToProductionOrderMakeParentToolStripMenuItem;
        private System.Windows.Forms.Button button4;
        private DevExpress.XtraGrid.Columns.GridColumn UOM_Length;
        private DevExpress.XtraGrid.Columns.GridColumn Component_Length;
        private DevExpress.XtraGrid.Columns.GridColumn RO_Qty;
        private System.Windows.Forms.Button btnMarkStagesComplete;
        private DevExpress.XtraGrid.Columns.GridColumn combiNominalDescription;
        private System.Windows.Forms.Button btnGoToSalesOrder;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Qty_Complete;
        private System.Windows.Forms.CheckBox cbFairRequired;
        private System.Windows.Forms.Button btnViewChangeHistory;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem deleteProductionOrderToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Other_Costs;
        private System.Windows.Forms.CheckBox cbTLA;
        private System.Windows.Forms.Button btnCalcSubPrices;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Type_Abb;
        private DevExpress.XtraGrid.Columns.GridColumn SRE;
        private DevExpress.XtraGrid.Columns.GridColumn PDB;
        private System.Windows.Forms.ToolStripMenuItem addProductToDatabaseToolStripMenuItem;
        private System.Windows.Forms.Button button5;
        private DevExpress.XtraGrid.Columns.GridColumn Run_As_Second_MC;
        private System.Windows.Forms.TextBox txtDateChecked;
        private System.Windows.Forms.CheckBox cbChecked;
        private System.Windows.Forms.ToolStripMenuItem clearSOIDLinkreloadToSeeChangesToolStripMenuItem;
        private System.Windows.Forms.TextBox txtUnitCost;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTotalMFRCost;
        private System.Windows.Forms.Label lblUnitCost;
        private DevExpress.XtraGrid.Columns.GridColumn FOC;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox cbStockBuild;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtQtyComplete;
        private DevExpress.XtraGrid.Columns.GridColumn Minimum_Order_Value;
        private DevExpress.XtraGrid.Columns.GridColumn MPO;
        private DevExpress.XtraGrid.Columns.GridColumn Supplier_Part_No;
        private DevExpress.XtraGrid.Columns.GridColumn combiCCMP;
        private DevExpress.XtraGrid.Columns.GridColumn System_Calc_Start_Date;
        private System.Windows.Forms.Button btnPODeliveries;
        /// <summary>
        /// The constructor appends an "Add New..." item to this menu, then one item per product
        /// type setting. All of these items are handled by filteredProductsClick.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem rawMaterialProductCodesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Total_Size;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevExpress.XtraGrid.Columns.GridColumn Include_In_Start_Date_Calculation;
        private DevExpress.XtraGrid.Columns.GridColumn combiMFROrderQty;
        private DevExpress.XtraGrid.Columns.GridColumn combiRMCost;
        private DevExpress.XtraGrid.Columns.GridColumn Inspection_Required;
        private System.Windows.Forms.CheckBox cbShowOnMP;
        private System.Windows.Forms.Button btnMachineModificationRequests;
        private System.Windows.Forms.Button btnUpdateWCRates;
        private System.Windows.Forms.CheckBox cbMasterRouting;
        private System.Windows.Forms.Button btnCheckAllocation;

        #endregion


        /// <summary>
        /// InitializeComponent has to run first, because every later step uses designer-created
        /// controls: gridView1, gridControl1 and rawMaterialProductCodesToolStripMenuItem. The rest
        /// of the order also matters. The schema is built before the table is bound, and the menu
        /// is filled last from tblProductTypeSettings.
        /// </summary>
        public frmProductionOrderRouting2(int detailID)
        {
            InitializeComponent();
            // Nothing in this form's shown methods reassigns the ID after this point.
            headerID = detailID;

            //set tag
            this.Tag = "productionOrderRouting";

            //setup working session
            workSession = new Session();
            // The new session reuses the XPO default connection string, so it points at the same
            // database as Session.DefaultSession.
            workSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            //get settings values
            Database_Objects.tblGlobalSettings xsWarning = Common.getGlobalSetting("Planning - Route Card - Show XS Warning and Stop Form Closing");
            // BoolValue is copied into the field once, at construction. A later change to the
            // global setting has no effect on a form that is already open.
            showXSWarning = xsWarning.BoolValue;

            // Wired so that edits to Req_Product_Code trigger a repaint of that cell. The repaint
            // runs GridView1_RowCellStyle again and recolours the code.
            gridView1.CellValueChanged += GridView1_CellValueChanged;

            //setup colour formatting
            gridView1.RowCellStyle += GridView1_RowCellStyle;

            #region dtCombi

            // The schema is declared in code, so every row added later carries these columns with
            // these types. Req_Product_ID is typed as string, while ID, Supplier_ID, PO_ID and
            // POD_ID are int.
            dtCombi.Columns.Add("ID", typeof(int));
            dtCombi.Columns.Add("Product_Code", typeof(string));
            dtCombi.Columns.Add("Work_Centre", typeof(string));
            dtCombi.Columns.Add("Req_Product_ID", typeof(string));
            dtCombi.Columns.Add("Req_Product_Code", typeof(string));
            dtCombi.Columns.Add("Issue_Level", typeof(string));
            dtCombi.Columns.Add("Req_Product_Qty", typeof(double));
            dtCombi.Columns.Add("Notes", typeof(string));
            dtCombi.Columns.Add("External_Notes", typeof(string));
            dtCombi.Columns.Add("Cost_Price", typeof(double));
            dtCombi.Columns.Add("Other_Costs", typeof(double));
            dtCombi.Columns.Add("Carriage_Price", typeof(double));
            dtCombi.Columns.Add("Percent_Mark_Up", typeof(double));
            dtCombi.Columns.Add("Set_Batch_Cost", typeof(double));
            dtCombi.Columns.Add("CofC", typeof(bool));
            dtCombi.Columns.Add("CofA", typeof(bool));
            dtCombi.Columns.Add("Testing", typeof(bool));
            dtCombi.Columns.Add("Supplier_ID", typeof(int));
            dtCombi.Columns.Add("Supplier", typeof(string));
            dtCombi.Columns.Add("PO_ID", typeof(int));
            dtCombi.Columns.Add("POD_ID", typeof(int));
            dtCombi.Columns.Add("POIN", typeof(string));
            dtCombi.Columns.Add("UOM", typeof(string));
            dtCombi.Columns.Add("UOM_Length", typeof(double));
            dtCombi.Columns.Add("RO_Qty", typeof(double));
            dtCombi.Columns.Add("Component_Length", typeof(double));
            dtCombi.Columns.Add("Stage", typeof(int));
            dtCombi.Columns.Add("Use", typeof(bool));
            dtCombi.Columns.Add("Description", typeof(string));
            dtCombi.Columns.Add("Prog_Minutes", typeof(double));
            dtCombi.Columns.Add("Set_Minutes", typeof(double));
            dtCombi.Columns.Add("Run_Minutes", typeof(double));
            dtCombi.Columns.Add("Hourly_Rate", typeof(double));
            dtCombi.Columns.Add("Total_Hours", typeof(double));
            dtCombi.Columns.Add("Total_Cost", typeof(double));
            dtCombi.Columns.Add("Days", typeof(double));
            dtCombi.Columns.Add("Tool_No", typeof(string));
            dtCombi.Columns.Add("Prog_No", typeof(string));
            dtCombi.Columns.Add("Routing", typeof(bool));
            dtCombi.Columns.Add("Complete", typeof(bool));
            dtCombi.Columns.Add("Selected", typeof(bool));
            dtCombi.Columns.Add("combiCurrentType", typeof(string));
            dtCombi.Columns.Add("combiFiles", typeof(string));
            // Start_Date and System_Calc_Start_Date are stored as DateTime values side by side.
            // Any caller has to supply a DateTime or DBNull for them.
            dtCombi.Columns.Add("Start_Date", typeof(DateTime));
            dtCombi.Columns.Add("System_Calc_Start_Date", typeof(DateTime));
            dtCombi.Columns.Add("combiNominalID", typeof(string));
            dtCombi.Columns.Add("combiNominalDescription", typeof(string));
            dtCombi.Columns.Add("Rework", typeof(bool));
            dtCombi.Columns.Add("Remake", typeof(bool));
            dtCombi.Columns.Add("AE", typeof(bool));
            dtCombi.Columns.Add("Qty_Complete", typeof(double));
            dtCombi.Columns.Add("PDB", typeof(bool));
            dtCombi.Columns.Add("SRE", typeof(bool));
            dtCombi.Columns.Add("Product_Type_Abb", typeof(String));
            dtCombi.Columns.Add("Run_As_Second_MC", typeof(bool));
            dtCombi.Columns.Add("FOC", typeof(bool));
            dtCombi.Columns.Add("Minimum_Order_Value", typeof(double));
            dtCombi.Columns.Add("MPO", typeof(bool));
            dtCombi.Columns.Add("Supplier_Part_No", typeof(String));
            dtCombi.Columns.Add("Total_Size", typeof(double));
            dtCombi.Columns.Add("combiRMCost", typeof(double));
            dtCombi.Columns.Add("combiMFROrderQty", typeof(double));
            dtCombi.Columns.Add("Include_In_Start_Date_Calculation", typeof(bool));
            dtCombi.Columns.Add("CofCMP", typeof(bool));
            dtCombi.Columns.Add("Inspection_Required", typeof(bool));
            dtCombi.Columns.Add("Amount_Allocated", typeof(Double));
            dtCombi.Columns.Add("Amount_In_Production", typeof(Double));
            dtCombi.Columns.Add("Amount_In_Stock", typeof(Double));
            dtCombi.Columns.Add("Amount_On_Order", typeof(Double));
            dtCombi.Columns.Add("Prog_Hours", typeof(double));
            dtCombi.Columns.Add("Set_Hours", typeof(double));
            dtCombi.Columns.Add("Run_Hours", typeof(double));

            // DataTable defaults apply when a row is created through NewRow. A new row therefore
            // starts with 0 programming, setting and running hours instead of DBNull, which keeps
            // later arithmetic on these columns from meeting DBNull.
            dtCombi.Columns["Prog_Hours"].DefaultValue = 0;
            dtCombi.Columns["Set_Hours"].DefaultValue = 0;
            dtCombi.Columns["Run_Hours"].DefaultValue = 0;

            // New rows also start with MPO false and Inspection_Required true. Every other column,
            // including ID, starts as DBNull because no default or auto-increment is set for it.
            dtCombi.Columns["MPO"].DefaultValue = false;
            dtCombi.Columns["Inspection_Required"].DefaultValue = true;

            #endregion

            // The query runs on Session.DefaultSession rather than workSession. It counts
            // tblPersonnel rows whose Personnel_ID equals frmShell.User_ID and whose Quality flag
            // is 1.
            object qualityCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPersonnel WHERE Quality = 1 AND Personnel_ID=" + frmShell.User_ID);

            // COUNT(*) is unboxed as int, and the null check guards that cast. A count of 1 or
            // more sets canCheckasComplete to true; a count of 0 leaves it false.
            if ((qualityCount != null) && (((int)qualityCount) > 0))
            {
                canCheckasComplete = true;
            }


            // Binding happens only after the full schema exists, so the grid sees every column
            // from the start.
            gridControl1.DataSource = dtCombi;

            //Populate Context Menu with list of Product Costing Groups
            var ptss = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductTypeSettings>();
            // Sorting on Sort_No ascending fixes the order in which the type entries appear in the
            // menu, after the "Add New..." item.
            ptss.Sorting.Add(new DevExpress.Xpo.SortProperty("Sort_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            // The using block disposes the collection once the menu is built. Each menu item keeps
            // only the Product_Type text it was given.
            using (ptss)
            {
                ptss.Load();

                // This item is added before the loop, so it sits at the top of the drop-down.
                // filteredProductsClick recognises it by the exact Text "Add New...", so the two
                // strings must stay identical.
                ToolStripMenuItem AddProduct = new ToolStripMenuItem();
                AddProduct.Name = "productsToolStripMenuItemAddNew";
                AddProduct.Size = new System.Drawing.Size(300, 22);
                AddProduct.Text = "Add New...";
                AddProduct.Click += filteredProductsClick;
                rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(AddProduct);

                // Each product type setting becomes one menu item, all wired to the same click
                // handler.
                foreach (var pts in ptss)
                {
                    // If building one item throws, the exception is caught and ignored. For
                    // example, a null Product_Type makes Replace throw. That type gets no item,
                    // and the loop continues with the next one.
                    try
                    {
                        ToolStripMenuItem newMenuItem = new ToolStripMenuItem();
                        // Spaces are removed only for the control Name; for example, a type "Bar
                        // Stock" gives the name productsToolStripMenuItemBarStock. The visible
                        // Text keeps the original spacing, and that text is what
                        // filteredProductsClick passes to the search form.
                        newMenuItem.Name = "productsToolStripMenuItem" + pts.Product_Type.Replace(" ", "");
                        newMenuItem.Size = new System.Drawing.Size(300, 22);
                        newMenuItem.Text = pts.Product_Type;
                        newMenuItem.Click += filteredProductsClick;
                        rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(newMenuItem);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Acts only on changes to Req_Product_Code. RefreshRowCell repaints that one cell, which
        /// raises RowCellStyle again so the colour matches the new code. A change to Issue_Level
        /// alone is not handled here.
        /// </summary>
        private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "Req_Product_Code")
            {
                (sender as DevExpress.XtraGrid.Views.Grid.GridView).RefreshRowCell(e.RowHandle, e.Column);
            }
        }

        /// <summary>
        /// Raised for each cell being painted, but it only styles the Req_Product_Code column. The
        /// code and issue level of the same row are both needed. If either is missing, the
        /// appearance is left unchanged.
        /// </summary>
        private void GridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Req_Product_Code")
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

                // The ?. operator yields null for a missing cell value, and DBNull.ToString()
                // yields an empty string. Both cases count as empty in the check below.
                String productCode = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRowCellValue(e.RowHandle, "Req_Product_Code")?.ToString();
                String issueLevel = view.GetRowCellValue(e.RowHandle, "Issue_Level")?.ToString();

                // Both values must be present. For example, a row whose code is set but whose
                // Issue_Level is blank keeps its default colour, and no database lookup is made.
                if ((!String.IsNullOrEmpty(productCode)) && (!String.IsNullOrEmpty(issueLevel)))
                {
                    // The lookup runs each time the event fires for this cell, so the colour
                    // reflects the row's current values. The result is not cached. Blue is used
                    // when the product is found, otherwise frmShell.color10.
                    bool productInDB = Common.checkProductIsInDB(productCode, issueLevel);
                    e.Appearance.ForeColor = productInDB ? Color.Blue : frmShell.color10;
                }
            }
        }

        /// <summary>
        /// Shared click handler for every item in the raw-material menu, and the clicked item's
        /// Text selects the branch. Both branches write into whichever row has focus in gridView1
        /// when the item is clicked. Both then pass that row's DataRow to saveLineItem.
        /// </summary>
        private void filteredProductsClick(object sender, EventArgs e)
        {
            // The comparison is an exact match against the Text given to the first menu item in
            // the constructor.
            if ((sender as ToolStripMenuItem).Text == "Add New...")
            {
                frmStock.frmProductCodeGenerator pcForm = new frmStock.frmProductCodeGenerator(true);

                pcForm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the generator closes. createdProduct is read only
                // afterwards, and a null value leaves the focused row untouched.
                pcForm.ShowDialog();

                if (pcForm.createdProduct != null)
                {
                    // The writes go through the grid view rather than straight into dtCombi. Each
                    // one therefore raises CellValueChanged for the focused row.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, pcForm.createdProduct.Product_Code);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, pcForm.createdProduct.Issue_Level);

                    // A description that is already filled in is replaced only after the user
                    // answers Yes. An empty description is filled without asking.
                    if (gridView1.GetFocusedRowCellValue(combiDescription).ToString() != "")
                    {
                        if (MessageBox.Show("Update description with product description?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, pcForm.createdProduct.Full_Description);
                        }
                    }
                    else
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, pcForm.createdProduct.Full_Description);
                    }

                    // The type abbreviation is looked up from the new code and issue level. PDB is
                    // set to true for every product applied through either branch of this handler.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(pcForm.createdProduct.Product_Code, pcForm.createdProduct.Issue_Level));
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, PDB, true);
                    // saveLineItem is called only after every field has been written, so it
                    // receives the row with the complete update.
                    saveLineItem(gridView1.GetFocusedDataRow());
                }
                // The generator is disposed after createdProduct has been read, whether or not a
                // product was created.
                pcForm.Dispose();
            }
            else
            {
                // The clicked item's Text, which is a product type name, is passed to the search
                // form.
                frmSearchRalvimexProducts productSelector = new frmSearchRalvimexProducts((sender as ToolStripMenuItem).Text);

                productSelector.ShowDialog();

                // Both a null and an empty Product_Key mean nothing was chosen. In that case no
                // session is opened and the row is left as it was.
                if (productSelector.Product_Key != "" && productSelector.Product_Key != null)
                {
                    // A short-lived session on the default connection string loads the chosen
                    // product by its key. It is disposed at the end of this branch.
                    Session ses = new Session();
                    ses.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                    Database_Objects.tblProductsREDUCED thisProduct = ses.GetObjectByKey<Database_Objects.tblProductsREDUCED>(productSelector.Product_Key);

                    // If no product comes back for the key, the row is not changed and
                    // saveLineItem is not called.
                    if (thisProduct != null)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, thisProduct.Product_Code);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, thisProduct.Issue_Level);

                        // Follows the same overwrite rule as the "Add New..." branch. An existing
                        // description is replaced only on Yes, and an empty one is filled straight
                        // away.
                        if (gridView1.GetFocusedRowCellValue(combiDescription).ToString() != "")
                        {
                            if (MessageBox.Show("Update description with product description?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, thisProduct.Full_Description);
                            }
                        }
                        else
                        {
                            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, thisProduct.Full_Description);
                        }

                        // The abbreviation and PDB flag are set exactly as in the "Add New..."
                        // branch, before the row is saved.
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(thisProduct.Product_Code, thisProduct.Issue_Level));
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, PDB, true);
                        saveLineItem(gridView1.GetFocusedDataRow());
                    }
                    // The session is disposed whether or not a product was found for the key.
                    ses.Dispose();
                }
            }
        }
    }
}

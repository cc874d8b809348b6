/*
 * Loads, shows and edits the costed lines of one quote line's estimate, either for the quote line
 * itself or for one sub-level BOM item beneath it. The constructor defines the in-memory line
 * table, binds the grid to it, builds a product-type submenu and applies read-only mode. On load,
 * the form fetches available work centres for the grid's lookup editor. When a top-level key is
 * set, loadQuoteDetail fills the header boxes, loads the lines into the table and computes totals.
 * If no lines come back, the form opens routing-source selection for the right level. The product
 * submenu writes a chosen or newly created product into the focused line and saves that line at
 * once.
 */
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.frmQuoting;
using NORNEREN.frmStock;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        public string status = "";
        /// <summary>
        /// Read again from its own session in loadQuoteDetail with reload forced, so it reflects
        /// stored values rather than a cached copy; it stays null when topLevelDetail_ID is zero or
        /// no record matches.
        /// </summary>
        public tblQuoteDetails quoteDetail;
        /// <summary>
        /// Key passed to loadRecords and saveLineItem to select which lines belong to this
        /// estimate; at sub level it is also the key used to read the tblQuoteEstimationBOMs row.
        /// </summary>
        private int detailID;
        /// <summary>
        /// Decides whether the sub-level header panel is shown, whether quantity, markup and unit
        /// price are locked, and which routing-source reselect handler runs when no lines load.
        /// </summary>
        private bool subLevel;
        /// <summary>
        /// Key of the tblQuoteDetails record; zero makes the load event skip header and line
        /// loading entirely, though the grid layout is still loaded.
        /// </summary>
        private int topLevelDetail_ID;
        private bool readOnly;
        public bool overideLoadingLayout;
        private string editingField = "";
        /// <summary>
        /// Stays null if the work-centre query throws, and the grid lookup is only bound when this
        /// holds at least one entry.
        /// </summary>
        private ICollection<tblCMBWorkCentres> combiWorkCentres;
        private Color readonlyCellColor = Color.LightGray;
        private Color readonlyFontColor = Color.LightGray;
        private Color activeCellColor = Color.White;
        private Color activeFontColor = Color.Black;
        private Color defaultFontColor = Color.Black;
        /// <summary>
        /// Backing store for every grid line; the grid is bound straight to it, so values set
        /// through gridView1.SetRowCellValue land in these rows and GetFocusedDataRow returns one
        /// of them.
        /// </summary>
        private DataTable dtCombi = new DataTable();
        /// <summary>
        /// Cleared at the end of loadQuoteDetail, so values written while populating the form do
        /// not count as edits.
        /// </summary>
        private bool changesMade;
        public double baseTotal;
        public double markup;
        /// <summary>
        /// Multiplies each BOM item's required quantity to give the sub-level quantities; with the
        /// default of 0 both quantity boxes show 0.00.
        /// </summary>
        private double upLevelManQty;
        private frmQuoteBatchQtyDetails f2;
        private bool supressEditor;
        private bool supressEndEdit;
        private object oldEditingValue;
        private System.Windows.Forms.GroupBox beqGP = new System.Windows.Forms.GroupBox();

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
        private System.Windows.Forms.TextBox txtReqQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEstimationNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtEstimationTotal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTotalManufactureTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox txtIssueLevel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtUnitPrice;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBasePrice;
        public System.Windows.Forms.TextBox txtMarkup;
        public System.Windows.Forms.TextBox txtExternalNotes;
        public System.Windows.Forms.TextBox txtInternalNotes;
        private System.Windows.Forms.CheckBox cbComplete;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button btnRefreshBatchQty;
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
        private System.Windows.Forms.TextBox txtCombiUnitCostTotal;
        private System.Windows.Forms.TextBox txtCombiTotalHoursTotal;
        private System.Windows.Forms.TextBox txtCombiRunMinsTotal;
        private System.Windows.Forms.TextBox txtCombiSetBatchTotal;
        private System.Windows.Forms.Button btnUpdateProductRouting;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnReselectRoutingSource;
        private System.Windows.Forms.Button btnLookupInternal;
        private System.Windows.Forms.TextBox txtInternalContact;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlTopSubLevel;
        private System.Windows.Forms.Button btnSubLevelReselctRoutingSource;
        private System.Windows.Forms.Button btnSaveRoutingBack;
        private System.Windows.Forms.Button subLevelAttachments;
        private System.Windows.Forms.TextBox txtSubLevelIssueLevel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtSubLevelDescription;
        private System.Windows.Forms.TextBox txtSubLevelProductCode;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.ToolStripMenuItem restoreDeletedLinesToolStripMenuItem;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn combiID;
        private DevExpress.XtraGrid.Columns.GridColumn combiCurrentType;
        private DevExpress.XtraGrid.Columns.GridColumn combiProductCode;
        private DevExpress.XtraGrid.Columns.GridColumn combiStage;
        private DevExpress.XtraGrid.Columns.GridColumn combiSelected;
        private DevExpress.XtraGrid.Columns.GridColumn combiRouting;
        private DevExpress.XtraGrid.Columns.GridColumn combiWorkCentre;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.TextBox txtMUValue;
        private System.Windows.Forms.Button btnGenerateAlternativeLives;
        private DevExpress.XtraGrid.Columns.GridColumn combiProgHours;
        private DevExpress.XtraGrid.Columns.GridColumn combiSetHours;
        private DevExpress.XtraGrid.Columns.GridColumn combiRunHours;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_ID;
        private DevExpress.XtraGrid.Columns.GridColumn SLC;
        private DevExpress.XtraGrid.Columns.GridColumn Quoted;
        private System.Windows.Forms.TextBox txtSubCopiedFrom;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCopiedFrom;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnAddFreeIssue;
        private System.Windows.Forms.Button btnAddFinal;
        private System.Windows.Forms.Button btnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn UOM_Length;
        private DevExpress.XtraGrid.Columns.GridColumn Component_Length;
        private DevExpress.XtraGrid.Columns.GridColumn RO_Qty;
        private System.Windows.Forms.ToolStripMenuItem removeSupplierNonRoutingLinesOnlyToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn combiSRE;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_Description;
        private DevExpress.XtraGrid.Columns.GridColumn combiPDB;
        private System.Windows.Forms.ToolStripMenuItem addProductToDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.CheckBox cbFairRequired;
        private System.Windows.Forms.ToolStripMenuItem updateWorkCentreRatesForAllLinesToolStripMenuItem;
        private System.Windows.Forms.Button btnUpdateWCRates;
        private System.Windows.Forms.ToolStripMenuItem correctUpdateRoutingToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private DevExpress.XtraGrid.Columns.GridColumn Other_Costs;
        private DevExpress.XtraGrid.Columns.GridColumn combiCCM;
        private DevExpress.XtraGrid.Columns.GridColumn SPE_RN;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Type_Abb;
        private System.Windows.Forms.Button btnViewChangeHistory;
        private System.Windows.Forms.ToolStripMenuItem viewProductHistoryToolStripMenuItem;
        private System.Windows.Forms.Label lblLoading;
        private DevExpress.XtraGrid.Columns.GridColumn Minimum_Order_Value;
        private System.Windows.Forms.ToolStripMenuItem exportGridToCSVToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Supplier_Part_No;
        private DevExpress.XtraGrid.Columns.GridColumn Quoted_Estimated;
        private System.Windows.Forms.CheckBox cbCCRequired;
        private System.Windows.Forms.ToolStripMenuItem linkCurrentLineToPurchaseEnquiryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawMaterialProductCodesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Total_Size;
        private DevExpress.XtraGrid.Columns.GridColumn combiMFROrderQty;
        private DevExpress.XtraGrid.Columns.GridColumn combiRMCost;
        private DevExpress.XtraGrid.Columns.GridColumn Run_As_Second_MC;
        private DevExpress.XtraGrid.Columns.GridColumn Inspection_Required;

        /// <summary>
        /// Stores the keys and mode flags, then builds the table schema before binding so the grid
        /// sees every column, then adds the product-type menu and finally applies read-only mode.
        /// </summary>
        public frmEstimate(int Detail_ID, bool sub_level, int top_level_detail_ID, double Up_Level_Man_Qty = 0, bool Read_Only = false)
        {
            InitializeComponent();
            detailID = Detail_ID;
            topLevelDetail_ID = top_level_detail_ID;
            subLevel = sub_level;
            upLevelManQty = Up_Level_Man_Qty;
            // Values put in these rows must match these column types; for example Req_Product_ID
            // is held as a string while Supplier_ID and PE_ID are integers.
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
            dtCombi.Columns.Add("Carriage_Price", typeof(double));
            dtCombi.Columns.Add("Percent_Mark_Up", typeof(double));
            dtCombi.Columns.Add("Set_Batch_Cost", typeof(double));
            dtCombi.Columns.Add("Other_Costs", typeof(double));
            dtCombi.Columns.Add("CofC", typeof(bool));
            dtCombi.Columns.Add("CofCMP", typeof(bool));
            dtCombi.Columns.Add("CofA", typeof(bool));
            dtCombi.Columns.Add("Testing", typeof(bool));
            dtCombi.Columns.Add("Supplier_ID", typeof(int));
            dtCombi.Columns.Add("Supplier", typeof(string));
            dtCombi.Columns.Add("PE_ID", typeof(int));
            dtCombi.Columns.Add("PEIN", typeof(string));
            dtCombi.Columns.Add("UOM", typeof(string));
            dtCombi.Columns.Add("UOM_Length", typeof(double));
            dtCombi.Columns.Add("RO_Qty", typeof(double));
            dtCombi.Columns.Add("Component_Length", typeof(double));
            dtCombi.Columns.Add("Nominal_ID", typeof(string));
            dtCombi.Columns.Add("Nominal_Description", typeof(string));
            dtCombi.Columns.Add("Stage", typeof(int));
            dtCombi.Columns.Add("Stage_Buffer", typeof(int));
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
            dtCombi.Columns.Add("Selected", typeof(bool));
            dtCombi.Columns.Add("Quoted", typeof(bool));
            dtCombi.Columns.Add("SLC", typeof(bool));
            dtCombi.Columns.Add("AE", typeof(bool));
            dtCombi.Columns.Add("PDB", typeof(bool));
            dtCombi.Columns.Add("Sub_Routings_Exists", typeof(bool));
            dtCombi.Columns.Add("combiCurrentType", typeof(string));
            dtCombi.Columns.Add("combiFiles", typeof(string));
            dtCombi.Columns.Add("SPE_RN", typeof(string));
            dtCombi.Columns.Add("Product_Type_Abb", typeof(string));
            dtCombi.Columns.Add("Supplier_Part_No", typeof(string));
            dtCombi.Columns.Add("Quoted_Estimated", typeof(bool));
            dtCombi.Columns.Add("Total_Size", typeof(double));
            dtCombi.Columns.Add("combiRMCost", typeof(double));
            dtCombi.Columns.Add("combiMFROrderQty", typeof(double));
            dtCombi.Columns.Add("Run_As_Second_MC", typeof(bool));
            dtCombi.Columns.Add("Inspection_Required", typeof(bool));
            // New rows added through the grid start with Inspection_Required ticked, and the three
            // hour columns set below start at 0 instead of DBNull.
            dtCombi.Columns["Inspection_Required"].DefaultValue = true;
            dtCombi.Columns.Add("Prog_Hours", typeof(double));
            dtCombi.Columns.Add("Set_Hours", typeof(double));
            dtCombi.Columns.Add("Run_Hours", typeof(double));
            dtCombi.Columns.Add("Minimum_Order_Value", typeof(double));
            dtCombi.Columns["Prog_Hours"].DefaultValue = 0;
            dtCombi.Columns["Set_Hours"].DefaultValue = 0;
            dtCombi.Columns["Run_Hours"].DefaultValue = 0;
            // Bound after all columns exist, so each grid column can find its field in the table.
            gridControl1.DataSource = dtCombi;
            // Types are sorted by Sort_No, which sets their order in the submenu; the Add New
            // entry is added first, so it always sits at the top.
            using (XPCollection<tblProductTypeSettings> productTypes = new XPCollection<tblProductTypeSettings>())
            {
                productTypes.Sorting.Add(new SortProperty("Sort_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                productTypes.Load();
                ToolStripMenuItem addNewProduct = new ToolStripMenuItem();
                addNewProduct.Name = "productsToolStripMenuItemAddNew";
                addNewProduct.Size = new System.Drawing.Size(300, 22);
                addNewProduct.Text = "Add New...";
                // The Add New entry and every product-type entry share filteredProductsClick,
                // which tells them apart only by menu text.
                addNewProduct.Click += new System.EventHandler(filteredProductsClick);
                rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(addNewProduct);
                foreach (tblProductTypeSettings productType in productTypes)
                {
                    // If building the item for one product type throws, such as when its
                    // Product_Type is null and Replace fails, that type is left out and the loop
                    // continues with the rest.
                    try
                    {
                        ToolStripMenuItem product = new ToolStripMenuItem();
                        {
                            // Spaces are stripped for the control name, so a type shown as "Bar
                            // Stock" gets the name productsToolStripMenuItemBarStock.
                            product.Name = "productsToolStripMenuItem" + productType.Product_Type.Replace(" ", "");
                            product.Size = new System.Drawing.Size(300, 22);
                            product.Text = productType.Product_Type;
                            product.Click += new System.EventHandler(filteredProductsClick);
                            rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(product);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Read-only mode only disables grid editing and four text boxes; buttons and menus
            // keep their state. The else branch sets the grid editable explicitly.
            readOnly = Read_Only;
            if (readOnly)
            {
                gridView1.OptionsBehavior.Editable = false;
                txtManQty.ReadOnly = true;
                txtQANotes.ReadOnly = true;
                txtInternalNotes.ReadOnly = true;
                txtExternalNotes.ReadOnly = true;
            }
            else
            {
                gridView1.OptionsBehavior.Editable = true;
            }
        }

        /// <summary>
        /// Writes product code, issue level, description, type abbreviation and the PDB flag into
        /// the focused grid row, then saves that row at once through saveLineItem for this
        /// estimate's detailID. The menu text picks the source: "Add New..." opens the product
        /// generator, and any other text is passed to the search form as the product-type filter.
        /// </summary>
        private void filteredProductsClick(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Text == "Add New...")
            {
                // Shown modally; when it is closed without creating a product, createdProduct is
                // null and nothing is written, and the form is disposed either way.
                frmProductCodeGenerator frmProductCodeGenerator = new frmProductCodeGenerator(false);
                frmProductCodeGenerator.StartPosition = FormStartPosition.CenterParent;
                frmProductCodeGenerator.ShowDialog();
                if (frmProductCodeGenerator.createdProduct != null)
                {
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, frmProductCodeGenerator.createdProduct.Product_Code);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, frmProductCodeGenerator.createdProduct.Issue_Level);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, frmProductCodeGenerator.createdProduct.Full_Description);
                    // The abbreviation is derived from the product code and issue level, not read
                    // from the created product.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, NORNEREN.CommonCode.Common.getProductTypeAbbriviation(frmProductCodeGenerator.createdProduct.Product_Code,frmProductCodeGenerator.createdProduct.Issue_Level));
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiPDB, true);
                    // Saved only after all five cells are set, so the stored line holds the
                    // complete product selection.
                    saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                }
                frmProductCodeGenerator.Dispose();
            }
            else
            {
                frmSearchRalvimexProducts frmSearchRalvimexProducts = new frmSearchRalvimexProducts((sender as ToolStripMenuItem).Text);
                frmSearchRalvimexProducts.ShowDialog();
                // A null key and an empty key both mean the search was closed without a selection,
                // and nothing is changed.
                if (frmSearchRalvimexProducts.Product_Key != "" && frmSearchRalvimexProducts.Product_Key != null)
                {
                    // A short-lived session on the default connection is opened to read the
                    // product by key and disposed afterwards; if the key matches no product, the
                    // row is left unchanged.
                    Session ses = new Session();
                    ses.ConnectionString = XpoDefault.ConnectionString;
                    tblProductsREDUCED selectedProduct = ses.GetObjectByKey<tblProductsREDUCED>(frmSearchRalvimexProducts.Product_Key);
                    if (selectedProduct != null)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, selectedProduct.Product_Code);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, selectedProduct.Issue_Level);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, selectedProduct.Full_Description);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, NORNEREN.CommonCode.Common.getProductTypeAbbriviation(selectedProduct.Product_Code,selectedProduct.Issue_Level));
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiPDB, true);
                        saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                    }
                    ses.Dispose();
                }
            }

        }

        /// <summary>
        /// The grid lookup stores WC_Code and displays code and description joined, so code WC1
        /// with description Lathe shows as "WC1 - Lathe"; only work centres flagged as currently
        /// available are offered.
        /// </summary>
        private void frmEstimate_Load(object sender, System.EventArgs e)
        {
            try
            {
                combiWorkCentres = Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Currently_Available = 1");

            }
            catch (Exception ex)
            {
                // A failed query only shows a message; loading carries on with the work-centre
                // lookup unbound.
                MessageBox.Show("Can't load combi Work Centres!" + Environment.NewLine + ex.Message);
            }

            if (combiWorkCentres != null && combiWorkCentres.Count > 0)
            {
                repositoryItemLookUpEdit1.DataSource = combiWorkCentres;
                repositoryItemLookUpEdit1.DisplayMember = "CodeDescription";
                repositoryItemLookUpEdit1.ValueMember = "WC_Code";
            }

            if (topLevelDetail_ID != 0)
            {
                loadQuoteDetail();
                // Also true when quoteDetail was not found, because loadRecords then never runs
                // and the table stays empty. Either way the reselect handler for the current level
                // is called directly, with null sender and args.
                if (dtCombi.Rows.Count < 1)
                {
                    if (!subLevel)
                    {
                        btnReselectRoutingSource_Click(null, null);
                    }
                    else
                    {
                        btnSubLevelReselctRoutingSource_Click(null, null);
                    }
                }
            }
            // Runs after data loading, whether or not a quote line was loaded.
            loadGridViewLayout();

            NORNEREN.CommonCode.Common.setCharactorCasing(repositoryItemTextEdit1);

            // Adds the routing-line colour key control to the form's own controls.
            Controls.Add(RoutingLineColourKey.Create(DevExpress.Xpo.Session.DefaultSession));
        }

        /// <summary>
        /// Fills the header boxes from the quote line and, at sub level, from the BOM item. It then
        /// loads and totals the lines, sets the Complete checkbox and its tag, counts attachments,
        /// and records form usage. If no quote line matches, nothing on the form changes.
        /// </summary>
        private void loadQuoteDetail()
        {
            Session ses = new Session();
            ses.ConnectionString = XpoDefault.ConnectionString;
            quoteDetail = ses.GetObjectByKey<tblQuoteDetails>(topLevelDetail_ID, true);
            if (quoteDetail != null)
            {
                txtPartNo.Text = quoteDetail.Product_Code;
                txtDescription.Text = quoteDetail.Description;
                // A zero or NaN manufacture quantity falls back to the required quantity, so Qty
                // 50 with Man_Qty 0 shows 50.
                if (quoteDetail.Man_Qty == 0 || Double.IsNaN(quoteDetail.Man_Qty))
                {
                    txtManQty.Text = quoteDetail.Qty.ToString();
                }
                else
                {
                    txtManQty.Text = quoteDetail.Man_Qty.ToString();
                }
                cbFairRequired.Checked = quoteDetail.FAIR;
                cbCCRequired.Checked = quoteDetail.C_of_C;
                
                txtInternalNotes.Text = quoteDetail.Internal_Notes;
                txtExternalNotes.Text = quoteDetail.External_Notes;
                txtQANotes.Text = quoteDetail.QA_Notes;
                txtReqQty.Text = quoteDetail.Qty.ToString();
                txtEstimationNo.Text = quoteDetail.Quote_ID.ToString() + "/" + quoteDetail.Line_No.ToString();
                txtIssueLevel.Text = quoteDetail.Issue_Level;
                txtInternalContact.Text = Common.getFormattedPersonnelName(quoteDetail.Estimator, false);
                // The Tag keeps the estimator's numeric id alongside the display name; both are
                // replaced with the current user when no estimator is set.
                txtInternalContact.Tag = Convert.ToInt32(quoteDetail.Estimator);
                
                // The key is code, "+", then issue level, with single quotes doubled for the SQL
                // literal; code O'B at issue A becomes O''B+A. The part number turns blue when a
                // matching product exists and red when none does.
                string productKey = (quoteDetail.Product_Code + "+" + quoteDetail.Issue_Level).Replace("'", "''");
                int matchingProductResult = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = '" + productKey + "'"));
                if (matchingProductResult > 0)
                {
                    txtPartNo.ForeColor = Color.Blue;
                }
                else
                {
                    txtPartNo.ForeColor = Color.Red;
                }

                if (quoteDetail.Estimator == 0)
                {
                    // The user id passes through Int16 before being stored as an Int32 in the Tag.
                    txtInternalContact.Text = Common.getFormattedPersonnelName(Convert.ToInt16(frmShell.User_ID), false);
                    txtInternalContact.Tag = Convert.ToInt32((Convert.ToInt16(frmShell.User_ID)));
                }

                txtCopiedFrom.Text = quoteDetail.Copied_From;
                // A value starting with "QED-" is replaced by the root information text from
                // Common.getQEDRootInfo; any other value, including null, is shown as stored.
                if (quoteDetail.Copied_From != null && quoteDetail.Copied_From.StartsWith("QED-"))
                {
                    txtCopiedFrom.Text = Common.getQEDRootInfo(quoteDetail.Copied_From);
                }
                // Orange marks a routing copied from the master; otherwise the box takes the
                // description box's background so it looks unmarked.
                txtCopiedFrom.BackColor = (quoteDetail.Routing_Copied_From_Master ? System.Drawing.Color.Orange : txtDescription.BackColor);

                // At sub level the quantity, markup and unit price boxes are locked and the
                // top-level routing buttons are disabled, because these values come from the
                // parent line.
                if (subLevel)
                {
                    pnlTopSubLevel.Visible = true;
                    txtManQty.ReadOnly = true;
                    txtMarkup.ReadOnly = true;
                    txtUnitPrice.ReadOnly = true;
                    btnReselectRoutingSource.Enabled = false;
                    btnUpdateProductRouting.Enabled = false;

                    // Read through the default session by detailID, not through the session used
                    // for quoteDetail; if it is missing, the sub-level boxes stay blank.
                    tblQuoteEstimationBOMs quoteEstimationBOM = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);
                    if (quoteEstimationBOM != null)
                    {
                        txtSubLevelProductCode.Text = quoteEstimationBOM.Req_Product_Code;
                        txtSubLevelIssueLevel.Text = quoteEstimationBOM.Issue_Level;
                        txtSubLevelDescription.Text = quoteEstimationBOM.Req_Product_Description;
                        // Both quantities become the parent's manufacture quantity times the BOM
                        // quantity in N2 format, overwriting the values set from quoteDetail
                        // above; 10 × 2.5 gives "25.00", and large values get group separators
                        // from the current culture.
                        txtReqQty.Text = (upLevelManQty * quoteEstimationBOM.Req_Product_Qty).ToString("N2");
                        txtManQty.Text = (upLevelManQty * quoteEstimationBOM.Req_Product_Qty).ToString("N2");
                        txtSubCopiedFrom.Text = quoteEstimationBOM.Copied_From;
                        txtSubCopiedFrom.BackColor = (quoteEstimationBOM.Routing_Copied_From_Master ? System.Drawing.Color.Orange : txtDescription.BackColor);
                        if (quoteEstimationBOM.Copied_From != null && quoteEstimationBOM.Copied_From.StartsWith("QED-"))
                        {
                            txtSubCopiedFrom.Text = Common.getQEDRootInfo(quoteEstimationBOM.Copied_From);
                        }
                        // Sub-level completion comes from the BOM flag here; the status check
                        // below applies only at top level.
                        cbComplete.Checked = quoteEstimationBOM.Sub_Level_Complete;
                        getAttachmentsCount(true);
                    }
                }

                pnlMiddle2.Visible = true;
                pnlMiddle2.Dock = DockStyle.Fill;

                

                // Lines must be loaded before the column totals, batch-quantity check and combined
                // total run, since those read the table's contents.
                loadRecords(dtCombi, detailID);
                gridControl1.DataSource = dtCombi;
                calcCombiTotalTotals();
                checkBatchQtyExists();

                // The tag is cleared first so a stale "PE" does not survive. Status C ticks
                // Complete with an empty tag, SC, U and DTQ tick it and set the tag to "PE", and
                // any other status leaves it unticked.
                cbComplete.Tag = "";
                if (!subLevel)
                {
                    if (quoteDetail.Status == "C" || quoteDetail.Status == "SC" || quoteDetail.Status == "U" || quoteDetail.Status == "DTQ")
                    {
                        cbComplete.Checked = true;
                        if (quoteDetail.Status == "SC" || quoteDetail.Status == "U" || quoteDetail.Status == "DTQ")
                        {
                            cbComplete.Tag = "PE";
                        }
                    }
                    else
                    {
                        cbComplete.Checked = false;
                    }
                }

                // Top-level attachment count; at sub level the sub-level count was already fetched
                // above.
                getAttachmentsCount(false);

                calcCombindTotal();

                // Reset after all population so that only later user edits set it.
                changesMade = false;
                // Records that this form is in use for this quote line's Detail_ID.
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, Convert.ToInt32(quoteDetail.Detail_ID), true);
            }
        }
    }
}

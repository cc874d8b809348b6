/*
 * Backs a Windows Forms purchase order screen whose three DevExpress grids all bind to one
 * in-memory DataTable of order lines. The constructor builds that table's schema and smaller
 * tables for authorisations, transmissions, contacts and combo choices, and fills the transport
 * and currency combos from XPO collections. Load then binds the grids and reads default nominal
 * account IDs and a user permission into fields. calculatePlaceTotals walks every row of the
 * shared table and writes rounded net, VAT and gross sums to the total text boxes. Because the
 * grids share one table, an edit made through any of them changes what the totals see.
 */
using DevExpress.Data.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpellChecker;
using DocumentFormat.OpenXml.Spreadsheet;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static NORNEREN.CommonCode.Common;
using static NORNEREN.Common_Code.SupplierQuality;

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : System.Windows.Forms.Form
    {
        private Database_Objects.tblPurchaseOrderHeaders currentPurchaseOrderHeader;
        private Database_Objects.tblPurchaseOrderHeaders purchaseOrderHeader;
        /// <summary>
        /// Holds the order lines. Its columns are defined in the constructor, and Load makes it the
        /// DataSource of gridControl1, gridControl2 and gridControl3, so all three grids read and
        /// write the same rows. No column has a DefaultValue, so a newly added row holds DBNull in
        /// every cell until a value is assigned.
        /// </summary>
        System.Data.DataTable dtLineItems = new System.Data.DataTable();
        System.Data.DataTable dtContacts = new System.Data.DataTable();
        /// <summary>
        /// Authorisation rows, with ID, user, date, action and notes columns. authDate is a string
        /// column, so dates are stored as already-formatted text rather than DateTime values.
        /// </summary>
        System.Data.DataTable dtAuths = new System.Data.DataTable();
        System.Data.DataTable dtTrans = new System.Data.DataTable();
        /// <summary>
        /// Choices for the cmbTo combo, built as Text/Value pairs in the constructor. It gets a
        /// single row, so the combo has exactly one entry after construction.
        /// </summary>
        System.Data.DataTable dtInvoiceToTypes = new System.Data.DataTable();
        /// <summary>
        /// Three Text/Value pairs built in the constructor: "Company", "Contact" and "Use Typed
        /// Address" are the values behind the three display texts.
        /// </summary>
        System.Data.DataTable dtDeliveryToTypes = new System.Data.DataTable();
        private bool changesMade;
        private frmSearchPurchaseOrders searchPurchaseOrders;
        public int recordToLoad;
        private string defaultNominalCode = "";
        private string defaultNominalDescription = "";
        private int defaultVATCode;
        /// <summary>
        /// Hard-coded fallback for the prepayment nominal account. Load replaces it only when the
        /// setup lookup returns a non-empty Account_ID; otherwise this literal stays in use.
        /// </summary>
        private string defaultPrepaymentNLID = "Z999";
        /// <summary>
        /// Fallback for the fixed asset additions nominal account. Load applies the same rule as
        /// for the prepayment ID: it is replaced only by a non-empty Account_ID from setup.
        /// </summary>
        private string defaultFixedAssetAdditionsNLID = "Z998";
        private bool firstLoad = true;
        public bool overrideGridLayout;
        private bool supressEndEdit;
        /// <summary>
        /// Set in Load from the "Allow Changes To Authorised Orders" permission for the current
        /// user. It defaults to false until Load runs.
        /// </summary>
        private bool overideAuthorisationBlocking;

        /// <summary>
        /// Created when the field is initialised, before the constructor body runs. The constructor
        /// then copies XpoDefault.ConnectionString into it, so it uses the same connection string
        /// as the default XPO layer.
        /// </summary>
        DevExpress.Xpo.Session purchaseSession = new DevExpress.Xpo.Session();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbPurchaseOrderHeader;
        private System.Windows.Forms.Button btnSetDateReqd;
        private System.Windows.Forms.Label lblOurContact;
        private System.Windows.Forms.Label lblDateReqd;
        private System.Windows.Forms.Label lblDateRaised;
        private System.Windows.Forms.TextBox txtDateRaised;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblSupplierRef;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Button btnSearchForm;
        private System.Windows.Forms.CheckBox cbExistsInPdf;
        private System.Windows.Forms.TextBox txtSupplierRef;
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.GroupBox gbDeliveryAddress;
        private System.Windows.Forms.TabControl tcPlaceReceiveCost;
        private System.Windows.Forms.TabPage tpPlace;
        private System.Windows.Forms.TabPage tpReceive;
        private System.Windows.Forms.TabPage tpCost;
        private System.Windows.Forms.Label lblTransportOut;
        private System.Windows.Forms.Label lblTransportIn;
        private System.Windows.Forms.ComboBox cmbTransportOut;
        private System.Windows.Forms.ComboBox cmbTransportIn;
        private System.Windows.Forms.Label lblExternalNotes;
        private System.Windows.Forms.Label lblInternalNotes;
        private System.Windows.Forms.TextBox txtInternalNotes;
        private System.Windows.Forms.TextBox txtExternalNotes;
        private System.Windows.Forms.CheckBox cbCancelledUnused;
        private System.Windows.Forms.CheckBox cbPrivate;
        private System.Windows.Forms.CheckBox cbVerbal;
        private System.Windows.Forms.CheckBox cbConfirmation;
        private System.Windows.Forms.CheckBox cbOnHold;
        private System.Windows.Forms.CheckBox cbShowOrderTotal;
        private System.Windows.Forms.CheckBox cbPNReqd;
        private System.Windows.Forms.Button btnPrintPackingNote;
        private System.Windows.Forms.TextBox txtDeliveryAddress;
        private System.Windows.Forms.Button btnRevertDeliveryAddress;
        private System.Windows.Forms.Button btnCustomDeliveryAddress;
        private System.Windows.Forms.CheckBox cbAcknowledged;
        private System.Windows.Forms.TextBox txtWhenAcknowledged;
        private System.Windows.Forms.TextBox txtWhoAcknowledged;
        private System.Windows.Forms.TextBox txtOurContact;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox gbNotes;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox gbTransmissionHistory;
        private System.Windows.Forms.DataGridView dgvTransmissions;
        private System.Windows.Forms.GroupBox gbAuthorisation;
        private System.Windows.Forms.DataGridView dgvAuthorisations;
        private System.Windows.Forms.Button btnAuthorise;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.GroupBox gbQuoteTo;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox txtSupplierAddress;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.TextBox txtCompanysEmail;
        private System.Windows.Forms.Button btnEmailQuoteEmail;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.TextBox txtCompanysTel;
        private System.Windows.Forms.Button btnDialQuoteNumber;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.ComboBox cmbToContact;
        private System.Windows.Forms.Button btnDDQuoteToContact;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.ComboBox cmbTo;
        private System.Windows.Forms.Button btnDDQuoteTo;
        private System.Windows.Forms.Button btnSelectSupplier;
        private System.Windows.Forms.Button btnLookupOurContact;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtSelNetTotal;
        private System.Windows.Forms.Button btnPost;
        private System.Windows.Forms.TextBox txtSelGrossTotal;
        private System.Windows.Forms.TextBox txtSelVATTotal;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Button btnReceiveSelected;
        private System.Windows.Forms.ContextMenuStrip cmsPlace;
        private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsRec;
        private System.Windows.Forms.ContextMenuStrip cmsCost;
        private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem2;
        private System.Windows.Forms.TextBox txtVATTotal;
        private System.Windows.Forms.TextBox txtGrossTotal;
        private System.Windows.Forms.TextBox txtConversionRate;
        private System.Windows.Forms.Button btnrDeselect;
        private System.Windows.Forms.Button btncSelectAll;
        private System.Windows.Forms.Button btnrDeselectAll;
        private System.Windows.Forms.Button btnrSelectAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAttachments;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpDateReqd;
        private System.Windows.Forms.Button btnMove;
        private System.Windows.Forms.Button btnClone;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem showProductPurchaseHistoryToolStripMenuItem;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnLinkedEvents;
        private System.Windows.Forms.Button btnhideshowPnlBottom;
        private System.Windows.Forms.Button btnReceiveNGR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.TextBox txtPurchaseAddress;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.TextBox txtPaymentEmail;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.ComboBox cmbPurchaseToContact;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Selected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Detail_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Item_No;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Code;
        private DevExpress.XtraGrid.Columns.GridColumn Issue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraGrid.Columns.GridColumn Order_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Received_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Invoiced_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn CC;
        private DevExpress.XtraGrid.Columns.GridColumn CA;
        private DevExpress.XtraGrid.Columns.GridColumn Discount_Percent;
        private DevExpress.XtraGrid.Columns.GridColumn Unit_Origin;
        private DevExpress.XtraGrid.Columns.GridColumn Base_Price;
        private DevExpress.XtraGrid.Columns.GridColumn Unit_Price;
        private DevExpress.XtraGrid.Columns.GridColumn UOM;
        private DevExpress.XtraGrid.Columns.GridColumn Discount_Value;
        private DevExpress.XtraGrid.Columns.GridColumn Line_Total;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Code;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Total;
        private DevExpress.XtraGrid.Columns.GridColumn Gross_Total;
        private DevExpress.XtraGrid.Columns.GridColumn Supplier_Part_No;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_Description;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Required;
        private DevExpress.XtraGrid.Columns.GridColumn Non_Goods_Received;
        private DevExpress.XtraGrid.Columns.GridColumn Related_Asset_No;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn rSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn rDetail_ID;
        private DevExpress.XtraGrid.Columns.GridColumn rItem_No;
        private DevExpress.XtraGrid.Columns.GridColumn rProduct_Code;
        private DevExpress.XtraGrid.Columns.GridColumn rIssue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn rDescription;
        private DevExpress.XtraGrid.Columns.GridColumn rOrder_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn rReceived_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn rCC;
        private DevExpress.XtraGrid.Columns.GridColumn rCA;
        private DevExpress.XtraGrid.Columns.GridColumn rT;
        private DevExpress.XtraGrid.Columns.GridColumn rUOM;
        private DevExpress.XtraGrid.Columns.GridColumn rSupplier_Part_No;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn rNon_Goods_Received;
        private DevExpress.XtraGrid.Columns.GridColumn rPO_ID;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn cSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn cDetail_ID;
        private DevExpress.XtraGrid.Columns.GridColumn cItem_No;
        private DevExpress.XtraGrid.Columns.GridColumn cProduct_Code;
        private DevExpress.XtraGrid.Columns.GridColumn cIssue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn cDescription;
        private DevExpress.XtraGrid.Columns.GridColumn cOrder_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn cReceived_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn cInvoiced_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn cUOM;
        private DevExpress.XtraGrid.Columns.GridColumn cSupplier_Part_No;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn rSel_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn cSel_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn cSel_Net;
        private DevExpress.XtraGrid.Columns.GridColumn cSel_Vat;
        private DevExpress.XtraGrid.Columns.GridColumn cSel_Gross;
        private DevExpress.XtraGrid.Columns.GridColumn cInvoiceUnitValue;
        private DevExpress.XtraGrid.Columns.GridColumn rInvoiced_Qty;
        private System.Windows.Forms.Button btnPlaceDeselectALL;
        private System.Windows.Forms.Button btnPlaceSelectALL;
        private System.Windows.Forms.Button btnGotoPO;
        private System.Windows.Forms.Button btnSaveProductsToDatabase;
        private System.Windows.Forms.Button btnFilterInvoiceAddress;
        private DevExpress.XtraGrid.Columns.GridColumn MTC;
        private DevExpress.XtraGrid.Columns.GridColumn Internal_Notes;
        private DevExpress.XtraGrid.Columns.GridColumn Production_Order_Link;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnCreateAssets;
        private System.Windows.Forms.ToolStripMenuItem showPurchaseHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewProIDAllocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertLineAboveToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Analysis_Code;
        private System.Windows.Forms.Button btnAttachAcknowledgement;
        private System.Windows.Forms.Button btnAddExtraLines;
        private DevExpress.XtraGrid.Columns.GridColumn cInternal_Notes;
        private DevExpress.XtraGrid.Columns.GridColumn Cancelled;
        private System.Windows.Forms.ToolStripMenuItem saveGridLayoutsToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn rCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn cCancelled;
        private System.Windows.Forms.DataGridViewTextBoxColumn Authorisation_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn authUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn authAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn authDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn authNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransID;
        private System.Windows.Forms.DataGridViewTextBoxColumn transUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn transType;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn transNotes;
        private System.Windows.Forms.ToolStripMenuItem resetGridStyleToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Rework;
        private DevExpress.XtraGrid.Columns.GridColumn Remake;
        private System.Windows.Forms.Button btnEmailAttachments;
        private System.Windows.Forms.ToolStripMenuItem removeRelatedAssetLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem unlinkRelatedAssetToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblQAStatus;
        private System.Windows.Forms.ToolStripMenuItem addSupplierProductCodeAsProductToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addSupplierProductCodeAsProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addProductCodeAsStockItemToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPDB;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ToolStripMenuItem prePaymentDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPrePaymentDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePrePaymentDetailsToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn PrePayments_Exist;
        private DevExpress.XtraGrid.Columns.GridColumn External_Notes;
        private System.Windows.Forms.Button btnCopyLineToSameOrder;
        private System.Windows.Forms.ToolStripMenuItem updateNominalRecordsForCurrentLineToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn UOM_Length;
        private DevExpress.XtraGrid.Columns.GridColumn Total_UOM_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Individual_Stock_Transactions;
        private DevExpress.XtraGrid.Columns.GridColumn Related_Asset_ID;
        private System.Windows.Forms.ToolStripMenuItem updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem;
        private NORNEREN.Common_Code.SupplierQuality.OnAPurchaseOrderLine supplierRequires;
        private System.Windows.Forms.Label supplierRequiresNote;
        private DevExpress.XtraGrid.Columns.GridColumn T;

        /// <summary>
        /// Builds every table's columns and the combo data sources in a fixed order. Load later
        /// binds the grids to dtLineItems, so the schema must already exist by the time the form is
        /// shown.
        /// </summary>
        public frmPurchasingPlaceReceiveCost()
        {
            // Must run first. It creates the designer controls that the later lines use, such as
            // dgvAuthorisations, cmbTo and the combos, and those fields would still be null if it
            // ran later.
            InitializeComponent();

            // Sets what each order line can hold. Detail_ID, Item_No, VAT_Code, the asset IDs,
            // PO_ID and Production_Order_ID are integers. Quantities, prices, discounts and totals
            // are doubles, and the flag columns such as CC, CA, T, MTC, Selected and Cancelled are
            // booleans. Date_Required is a string column, so required dates are kept as text.
            dtLineItems.Columns.Add("Detail_ID", typeof(System.Int32));
            dtLineItems.Columns.Add("Item_No", typeof(System.Int32));
            dtLineItems.Columns.Add("Order_Qty", typeof(System.Double));
            dtLineItems.Columns.Add("Received_Qty", typeof(System.Double));
            dtLineItems.Columns.Add("Invoiced_Qty", typeof(System.Double));
            dtLineItems.Columns.Add("Product_Code", typeof(System.String));
            dtLineItems.Columns.Add("Issue_Level", typeof(System.String));
            dtLineItems.Columns.Add("Description", typeof(System.String));
            dtLineItems.Columns.Add("CC", typeof(System.Boolean));
            dtLineItems.Columns.Add("CA", typeof(System.Boolean));
            dtLineItems.Columns.Add("T", typeof(System.Boolean));
            dtLineItems.Columns.Add("MTC", typeof(System.Boolean));
            dtLineItems.Columns.Add("Base_Price", typeof(System.Double));
            dtLineItems.Columns.Add("Unit_Price", typeof(System.Double));
            dtLineItems.Columns.Add("Unit_Origin", typeof(System.Double));
            dtLineItems.Columns.Add("UOM", typeof(System.String));
            dtLineItems.Columns.Add("UOM_Length", typeof(System.Double));
            dtLineItems.Columns.Add("Total_UOM_Qty", typeof(System.Double));
            dtLineItems.Columns.Add("Nominal_ID", typeof(System.String));
            dtLineItems.Columns.Add("Discount_Percent", typeof(System.Double));
            dtLineItems.Columns.Add("Discount_Value", typeof(System.Double));
            dtLineItems.Columns.Add("Line_Total", typeof(System.Double));
            dtLineItems.Columns.Add("VAT_Code", typeof(System.Int32));
            dtLineItems.Columns.Add("Supplier_Part_No", typeof(System.String));
            dtLineItems.Columns.Add("Date_Required", typeof(System.String));
            dtLineItems.Columns.Add("Nominal_Description", typeof(System.String));
            dtLineItems.Columns.Add("VAT_Total", typeof(System.Double));
            dtLineItems.Columns.Add("Gross_Total", typeof(System.Double));
            dtLineItems.Columns.Add("Related_Asset_ID", typeof(System.Int32));
            dtLineItems.Columns.Add("Related_Asset_No", typeof(System.Int32));
            dtLineItems.Columns.Add("PO_ID", typeof(System.Int32));
            dtLineItems.Columns.Add("Non_Goods_Received", typeof(System.Boolean));
            // Invoice_Unit_Price and Invoice_Unit_Value are separate double columns that sit next
            // to the Sel_ quantity and amount columns. Each can hold its own value for the same
            // line.
            dtLineItems.Columns.Add("Invoice_Unit_Price", typeof(System.Double));
            dtLineItems.Columns.Add("Sel_Gross", typeof(System.Double));
            dtLineItems.Columns.Add("Sel_Net", typeof(System.Double));
            dtLineItems.Columns.Add("Sel_Vat", typeof(System.Double));
            dtLineItems.Columns.Add("Sel_Qty", typeof(System.Double));
            dtLineItems.Columns.Add("Invoice_Unit_Value", typeof(System.Double));
            dtLineItems.Columns.Add("Selected", typeof(System.Boolean));
            dtLineItems.Columns.Add("Cancelled", typeof(System.Boolean));
            dtLineItems.Columns.Add("Internal_Notes", typeof(System.String));
            dtLineItems.Columns.Add("Production_Order_ID", typeof(int));
            dtLineItems.Columns.Add("External_Notes", typeof(System.String));
            dtLineItems.Columns.Add("Analysis_Code", typeof(System.String));
            dtLineItems.Columns.Add("Rework", typeof(System.Boolean));
            dtLineItems.Columns.Add("Remake", typeof(System.Boolean));
            dtLineItems.Columns.Add("itemsPDB", typeof(System.Boolean));
            dtLineItems.Columns.Add("Can_Supply", typeof(System.Boolean));
            dtLineItems.Columns.Add("PrePayment_Exists", typeof(System.Boolean));
            dtLineItems.Columns.Add("Individual_Stock_Transactions", typeof(System.Boolean));


            // The authorisation history table mirrors the authorisation grid's columns by name
            // (authUser, authDate, authAction, authNotes). Turning off AutoGenerateColumns keeps
            // the DataGridView to its designer-declared columns instead of adding one per table
            // column.
            dtAuths.Columns.Add("ID", typeof(System.Int32));
            dtAuths.Columns.Add("authUser", typeof(System.String));
            dtAuths.Columns.Add("authDate", typeof(System.String));
            dtAuths.Columns.Add("authAction", typeof(System.String));
            dtAuths.Columns.Add("authNotes", typeof(System.String));
            dgvAuthorisations.AutoGenerateColumns = false;

            // The transmission history table uses the same shape as dtAuths: an integer ID and
            // four string columns for user, date, type and notes.
            dtTrans.Columns.Add("ID", typeof(System.Int32));
            dtTrans.Columns.Add("transUser", typeof(System.String));
            dtTrans.Columns.Add("transDate", typeof(System.String));
            dtTrans.Columns.Add("transType", typeof(System.String));
            dtTrans.Columns.Add("transNotes", typeof(System.String));


            // contactID holds the int contact IDs that SelectedValue is set to.
            dtContacts.Columns.Add("contactID", typeof(int));
            // A column added without a type defaults to string in ADO.NET, so contactName holds
            // text. contactID is typed int explicitly to match the values assigned to
            // SelectedValue.
            dtContacts.Columns.Add("contactName");


            // Text and Value are untyped and therefore string columns. Text is what the combo
            // shows, and Value is what SelectedValue returns.
            dtInvoiceToTypes.Columns.Add("Text");
            dtInvoiceToTypes.Columns.Add("Value");
            dtInvoiceToTypes.Rows.Add(new object[] { "Lookup Supplier", "Company" });

            dtDeliveryToTypes.Columns.Add("Text");
            dtDeliveryToTypes.Columns.Add("Value");
            dtDeliveryToTypes.Rows.Add(new object[] { "Use Company", "Company" });
            dtDeliveryToTypes.Rows.Add(new object[] { "Use Client", "Contact" });
            dtDeliveryToTypes.Rows.Add(new object[] { "Use Typed Address", "Use Typed Address" });

            // Bound with Text as the display member and Value as the value member. Selecting
            // "Lookup Supplier" therefore makes SelectedValue the string "Company".
            cmbTo.DataSource = dtInvoiceToTypes;
            cmbTo.DisplayMember = "Text";
            cmbTo.ValueMember = "Value";

            // Each transport combo gets its own collection instead of sharing one. Two ComboBoxes
            // bound to the same list object share a CurrencyManager through the form's
            // BindingContext, so choosing a method in one would move the selection in the other.
            DevExpress.Xpo.XPCollection<Database_Objects.tblTransportMethods> transportMethodsColl1 = new DevExpress.Xpo.XPCollection<Database_Objects.tblTransportMethods>();
            transportMethodsColl1.Load();
            cmbTransportOut.DataSource = transportMethodsColl1;
            cmbTransportOut.DisplayMember = "Method";
            cmbTransportOut.ValueMember = "Method";

            // This second, independent load of the transport methods backs cmbTransportIn. Method
            // is both display and value, so SelectedValue is the method text itself.
            DevExpress.Xpo.XPCollection<Database_Objects.tblTransportMethods> transportMethodsColl2 = new DevExpress.Xpo.XPCollection<Database_Objects.tblTransportMethods>();
            transportMethodsColl2.Load();
            cmbTransportIn.DataSource = transportMethodsColl2;
            cmbTransportIn.DisplayMember = "Method";
            cmbTransportIn.ValueMember = "Method";

            // The currency list is filtered by the XPO criteria string to rows whose Commonly_Used
            // equals 1, and Load() fetches them straight away. ISO_Abrv is both the display and
            // value member, so SelectedValue is the abbreviation string.
            DevExpress.Xpo.XPCollection<Database_Objects.tblCurrencyTypes> currenciesColl = new DevExpress.Xpo.XPCollection<Database_Objects.tblCurrencyTypes>();
            currenciesColl.CriteriaString = "Commonly_Used = 1";
            currenciesColl.Load();
            cmbCurrency.DataSource = currenciesColl;
            cmbCurrency.DisplayMember = "ISO_Abrv";
            cmbCurrency.ValueMember = "ISO_Abrv";

            // Both history grids show only their designer-declared columns. Columns in dtTrans and
            // dtAuths appear only where a grid column maps to them.
            dgvTransmissions.AutoGenerateColumns = false;
            dgvAuthorisations.AutoGenerateColumns = false;

            // The session is given the default XPO connection string here, after the combo
            // collections have already been loaded through the default session.
            purchaseSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            // Runs last, once the tables, combos and session connection string are all set up.
            SetUpSupplierRequirements();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Runs when the form first loads, after the constructor. It binds the grids and reads
        /// settings and permissions that depend on the current setup and user.
        /// </summary>
        private void frmPurchasingPlaceReceiveCost_Load(object sender, EventArgs e)
        {

            // Tags the form instance with a fixed string identifier.
            this.Tag = "purchasingPlaceReceiveCost";

            // Invokes the Resize handler directly once at load, passing null for both sender and
            // event args. That handler must therefore not rely on either argument.
            frmPurchasingPlaceReceiveCost_Resize(null, null);

            // All three grids get the same DataTable instance, not copies. A value changed or a
            // row added through any grid is visible in the other two and in calculatePlaceTotals.
            gridControl1.DataSource = dtLineItems;
            gridControl2.DataSource = dtLineItems;
            gridControl3.DataSource = dtLineItems;
            //Get the prepayment NL ID from setup
            Database_Objects.tblDefaultNominalAccounts defaultRON = getDefaultNominalAccountIDSetting("Default Prepayment NL ID", null);
            // An empty Account_ID from setup leaves the hard-coded fallback in place. For example,
            // if the setting returns "" the field keeps its initial literal, while any non-empty
            // ID overwrites it.
            if (defaultRON.Account_ID != "")
            {
                defaultPrepaymentNLID = defaultRON.Account_ID;
            }

            //Get the Fixed Asset Additions NL ID from setup
            Database_Objects.tblDefaultNominalAccounts defaultRON2 = getDefaultNominalAccountIDSetting("Default Fixed Asset Additions NL ID", null);
            // The same rule as the prepayment ID applies: only a non-empty Account_ID from the
            // "Default Fixed Asset Additions NL ID" setting replaces the fallback.
            if (defaultRON2.Account_ID != "")
            {
                defaultFixedAssetAdditionsNLID = defaultRON2.Account_ID;
            }
            //Determine whether changes to authorised orders are allowed for this user.
            checkPermissionsExists("Allow Changes To Authorised Orders", "ALL", "D", "Allow Changes To Authorised Orders");
            // The permission value is read once here and stored in overideAuthorisationBlocking.
            // checkPermissionsExists is called first with the same permission name and scope.
            overideAuthorisationBlocking = getUserPermissionValue("Allow Changes To Authorised Orders", "ALL");
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void gbSupplierDetails_Enter(object sender, EventArgs e)
        {

        }

        private void lblDateReqd_Click(object sender, EventArgs e)
        {

        }

        private void gbNotes_Enter(object sender, EventArgs e)
        {

        }

        private void btnDialTel_Click(object sender, EventArgs e)
        {

        }

        private void btnLookUp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sums Line_Total, VAT_Total and Gross_Total over every row in dtLineItems, with no filter
        /// on Selected or Cancelled, and writes the results to the three total text boxes. With an
        /// empty table all sums stay 0, giving "0.0000", "0.0000" and "0.00".
        /// </summary>
        private void calculatePlaceTotals()
        {
            double dLineTotal = 0;
            double dVATTotal = 0;
            double dGrossTotal = 0;

            // Each cell is converted with ToString and parsed back with double.TryParse under the
            // current culture. A cell that fails to parse adds 0, because TryParse sets its out
            // value to 0 on failure.
            foreach (System.Data.DataRow r in dtLineItems.Rows)
            {
                double temp = 0;
                // Skips cells that were never set. New rows hold DBNull, and DBNull.ToString()
                // gives an empty string that would not parse. For example, rows with Line_Total
                // 100 and 50.5, and VAT_Total 20 and DBNull, give net 150.5 and VAT 20.
                if (r["Line_Total"] != System.DBNull.Value)
                {
                    double.TryParse(r["Line_Total"].ToString(), out temp);
                    dLineTotal += temp;
                }
                if (r["VAT_Total"] != System.DBNull.Value)
                {
                    temp = 0;
                    double.TryParse(r["VAT_Total"].ToString(), out temp);
                    dVATTotal += temp;
                }
                if (r["Gross_Total"] != System.DBNull.Value)
                {
                    temp = 0;
                    double.TryParse(r["Gross_Total"].ToString(), out temp);
                    dGrossTotal += temp;
                }
            }
            // Net and VAT are rounded to 4 places, with midpoints rounded away from zero, and
            // shown with "N4". For example, 150.5 displays as "150.5000", and the culture's group
            // separators are added for larger values.
            txtNetTotal.Text = Math.Round(dLineTotal, 4, MidpointRounding.AwayFromZero).ToString("N4");
            txtVATTotal.Text = Math.Round(dVATTotal, 4, MidpointRounding.AwayFromZero).ToString("N4");
            // Gross is rounded to 4 places but formatted with "N2", which rounds again to 2 places
            // for display. For example, 1234.56789 becomes 1234.5679 and then shows as "1,234.57"
            // under a culture that uses commas for grouping.
            txtGrossTotal.Text = Math.Round(dGrossTotal, 4, MidpointRounding.AwayFromZero).ToString("N2");
        }
    }
}

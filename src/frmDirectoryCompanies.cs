/*
 * Declares the fields of the Windows Forms form that shows one company record. It holds a public
 * tblCompanies entity, a search form reference and three values that track edit, selection and
 * load state. It also holds two QualityBox instances with fixed layout constants and the WinForms
 * and DevExpress controls that make up the form's tabbed pages. Nothing here runs on its own.
 * These fields are shared state that the form's methods and event handlers read and write, so any
 * handler can see a value another handler left behind.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        // ── Quality box ───────────────────────────────────────────────────────

        private QualityBox supplierQualityAllWork;
        /// <summary>
        /// The second of two QualityBox fields. Each box is held as its own reference, so either
        /// one can be created, placed or read without the other.
        /// </summary>
        private QualityBox supplierQualityFlowDown;

        /// <summary>
        /// Both boxes share this top offset and the width and height below, so they sit in one row
        /// at equal size. Only the two Left constants differ between them.
        /// </summary>
        private const int QualityBoxTop = 6;
        /// <summary>
        /// With a width of 290, the AllWork box spans x = 590 to 880 and the FlowDown box starts at
        /// 888, leaving an 8 pixel gap. If the width grows by more than 8 without moving the second
        /// Left, the boxes overlap.
        /// </summary>
        private const int QualityBoxWidth = 290;
        /// <summary>
        /// With a top of 6 and a height of 445, each box's bottom edge lands at y = 451 within its
        /// container.
        /// </summary>
        private const int QualityBoxHeight = 445;
        private const int QualityBoxAllWorkLeft = 590;
        /// <summary>
        /// The right edge of this box falls at 888 + 290 = 1178, so its container has to be at
        /// least that wide to show the whole box.
        /// </summary>
        private const int QualityBoxFlowDownLeft = 888;
        /// <summary>
        /// Held in a field rather than a local, so the same search form reference persists between
        /// method calls. It is null until something assigns it.
        /// </summary>
        private frmSearchCompanies searchCompanies;
        /// <summary>
        /// Public, so any code holding this form can read or replace the company entity directly,
        /// not only the form's own methods. It starts null, so members that dereference it need it
        /// assigned first. The type is written fully qualified even though Database_Objects is
        /// imported above.
        /// </summary>
        public Database_Objects.tblCompanies company;

        #region Variables & Methods
        /// <summary>
        /// Starts false on every new form instance. As a single bool it can record only whether a
        /// change happened, not which fields changed or how many.
        /// </summary>
        private bool changesMade = false;
        /// <summary>
        /// Kept as a string, with "0" as its value at construction. Checks against it are therefore
        /// string comparisons, so "0" and "00" or " 0" would not count as equal.
        /// </summary>
        private string selectedContactID = "0";
        /// <summary>
        /// Starts false. It is a plain field, so it stays set for the life of the form unless code
        /// resets it.
        /// </summary>
        private bool contactMethodsLoaded = false;
        
        #endregion

        #region Designer Methods
        /// <summary>
        /// Starts null. Any code that disposes it has to check for null before calling Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private TabControl tcCompanies;
        private TabPage tpCompaniesGeneral;
        private GroupBox gbAccountFunctions;
        private CheckBox cbAccountCeased;
        private CheckBox cbAccountActive;
        private CheckBox cbApproved;
        private GroupBox gbCompanyInformation;
        private ComboBox cmbRegion;
        private ComboBox cmbIndustry;
        private ComboBox cmbEmployeeCount;
        private PictureBox pbCompanyLogo;
        private Label label27;
        private Label label26;
        private Label label25;
        private GroupBox gbAccountDetails;
        private TextBox txtCreditAvailable;
        private TextBox txtCreditAmount;
        private TextBox txtAbbreviation;
        private Label label24;
        private Label label23;
        private Label label22;
        private GroupBox gbNotes;
        private TextBox txtNotes;
        private GroupBox gbTasks;
        private Button btnCreateAppointment;
        private Button btnCreateTask;
        private Button btnAddCompanyAttachment;
        private Button btnViewLetters;
        private Button btnCreateTelephoneCall;
        private GroupBox gbDeliveryAddress;
        private GroupBox gbDelivery;
        private Button btnSelectDeliveryAddress;
        private TextBox txtDeliveryAddressPostcode;
        private TextBox txtDeliveryAddressCounty;
        private TextBox txtDeliveryAddressTownCity;
        private TextBox txtDeliveryAddressLine3;
        private TextBox txtDeliveryAddressLine2;
        private TextBox txtDeliveryAddressLine1;
        private TextBox txtDeliveryAddressDepartment;
        private TextBox txtDeliveryAddressName;
        private Label label12;
        private GroupBox gbInvoiceAddress;
        private TextBox txtInvoiceAddressCountry;
        private TextBox txtInvoiceAddressPostCode;
        private TextBox txtInvoiceAddressCounty;
        private TextBox txtInvoiceAddressTownCity;
        private TextBox txtInvoiceAddressLine3;
        private TextBox txtInvoiceAddressLine2;
        private TextBox txtInvoiceAddressLine1;
        private TextBox txtInvoiceAddressDepartment;
        private Label label11;
        private Label label4;
        private Label label10;
        private Label label5;
        private Label label9;
        private Label label6;
        private Label label8;
        private Label label7;
        private GroupBox gbCommnunication;
        private Button button19;
        private Button button18;
        private Button btnVisitWebsite;
        private Button btnEmailInvoice;
        private Button btnEmailDelivery;
        private TextBox txtInvoiceEmail;
        private Label label19;
        private Label label18;
        private Label label17;
        private TextBox txtWebsiteAddress;
        private TextBox txtDeliveryEmail;
        private TextBox txtInvoiceFaxNo;
        private TextBox txtDeliveryFaxNo;
        private TextBox txtInvoiceTelephoneNo;
        private TextBox txtDeliveryTelephoneNo;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private TabPage tpCompaniesContacts;
        private TabPage tpCommunications;
        private TabPage tpContactMethods;
        /// <summary>
        /// The contact methods grid. Its columns are the cm-prefixed fields below, which are held
        /// as fields so code can refer to a specific column object, not only an index or a name
        /// string.
        /// </summary>
        private DataGridView dgvContactMethods;
        private Panel pnlContactMethodButtons;
        private Button btnAddMethod;
        private Button btnDeleteMethod;
        private Button btnMethodUp;
        private Button btnMethodDown;
        private Label lblContactMethodsNote;
        private DataGridViewTextBoxColumn cmMethod_ID;
        /// <summary>
        /// A combo box column. Each cell's value has to match one of the column's items or its data
        /// source values, or the DataGridView raises its DataError event when it formats that cell.
        /// </summary>
        private DataGridViewComboBoxColumn cmType;
        private DataGridViewTextBoxColumn cmDepartment;
        private DataGridViewTextBoxColumn cmValue;
        private DataGridViewTextBoxColumn cmExtension;
        /// <summary>
        /// Button columns draw a button in every cell. Clicks reach code through the grid's
        /// CellContentClick or CellClick events, carrying the row and column index, not through a
        /// Button's Click event.
        /// </summary>
        private DataGridViewButtonColumn cmFavourite;
        private DataGridViewButtonColumn cmAction;
        private TabPage tpSalesOrders;
        private TabPage tpPurchaseOrders;
        private TabPage tpAccountingSupplier;
        private TabPage tpAccountingCustomer;
        private TabPage tpGEN_ISO_Supplier;
        private TabPage tpGEN_ISO_Customer;
        private TabPage tpDeficiencies;
        private TabPage tpConsessions;
        private TabPage tpNonConformances;
        private TabPage tpQuotes;
        private TabPage tpEnquiries;
        private TabPage tpProducts;
        private TabPage tpDRG_QA_BOM_Profiles;
        private Panel panel1;
        private Button btnDialMainNumber;
        private TextBox txtTelephoneNo;
        private Label label2;
        private Label label1;
        private TextBox txtCompanyName;
        private GroupBox gbContactList;
        private TextBox txtCompanyID;
        private Label lblCompanyID;
        private TextBox txtDeliveryAddressCountry;
        private TextBox txtInvoiceAddressName;
        private Button btnSelectInvoiceAddress;
        private Button btnDeleteCompanyLogo;
        private Button btnPasteCompanyLogo;
        private Button button14;
        private GroupBox gbOtherInfo;
        private TextBox txtLastModifiedOn;
        private Label label37;
        private TextBox txtCreatedOn;
        private Label label38;
        private TextBox txtLastModifiedBy;
        private Label label40;
        private TextBox txtCreatedBy;
        private Label label41;
        private Button btnSearch;
        private CheckBox cbIsSupplier;
        private CheckBox cbIsCustomer;
        private Panel panel2;
        private Button btnRemoveContact;
        private Button btnAddContact;
        private Button btnUseInvoiceAddressForDeliveryAddress;
        private Button btnUseDeliveryAddressForInvoiceAddress;
        private Panel pnlSalesOrders;
        private DataGridView dgvSalesOrders;
        private Panel pnlQuotes;
        private DataGridView dgvQuotes;
        private DataGridView dgvCommunications;
        private TextBox txtContactEmailWork;
        private TextBox textBox54;
        private Label label32;
        private Label label39;
        private TextBox txtContactEmailPrivate;
        private Label label33;
        private TextBox txtContactTelephoneWork;
        private Label label34;
        private TextBox txtContactTelephoneMobile;
        private Label label35;
        private TextBox txtContactTelephoneHome;
        private Label label36;
        private Button btnAddReminder;
        private ComboBox cmbType;
        private Label label3;
        private TabPage tpProFormas;
        private Panel pnlProFormas;
        private DataGridView dgvProFormas;
        private GroupBox groupBox1;
        private Button btnCreateContactReminder;
        private Button button4;
        private Button btnCreateContactAppointment;
        private Button button8;
        private Button btnCreateContactLetter;
        private Button button16;
        private Button btnCreateContactPhonecall;
        private Button button22;
        private Panel panel4;
        private Button btnCreateCommIn;
        private Button button3;
        private Button btnEmailContactWork;
        private Button btnEmailContactPrivate;
        private GroupBox groupBox2;
        private ComboBox cmbSITransMethod;
        private Label label45;
        private ComboBox cmbSOTransMethod;
        private Label label44;
        private ComboBox cmbQuotesTransMethod;
        private Label label43;
        private Label label29;
        private CheckBox cbAccountsContact;
        private GroupBox gbpQuoteISO;
        private CheckBox cbUseExternalRef;
        private Label label47;
        private CheckBox cbMainContact;
        private TextBox txtExternalQuoteNotes;
        private Label label30;
        private Button btnUseDefaultExternalNotes;
        private ComboBox cmbContactMethod;
        private Label label31;
        private CheckBox cbOnStop;
        /// <summary>
        /// These date fields are MaskedTextBox controls, so typed input is constrained by each
        /// control's Mask. Whether Text includes the mask's literals and prompt characters depends
        /// on TextMaskFormat, so parsing a date from it has to allow for a partly filled mask.
        /// </summary>
        private MaskedTextBox txtDateOnStop;
        private MaskedTextBox txtDateCeased;
        private MaskedTextBox txtDateActive;
        private MaskedTextBox txtDateApproved;
        private ComboBox cmbCurrency;
        private Label label46;
        private ComboBox cmbDefaultVATCode;
        private Label label42;
        private Button btnViewCustomerInvoices;
        private Button btnViewSupplierInvoices;
        private Button btnDialContactHome;
        private Button btnDialContactMobile;
        private Button btnDialContactWork;
        /// <summary>
        /// A single ToolTip component can hold tip text for any number of controls, set per control
        /// through SetToolTip. One instance is enough for the whole form.
        /// </summary>
        private ToolTip toolTip1;
        private GroupBox gbCustomerAccountingDetails;
        private Button btnLookupCustomerNominalCode;
        private TextBox txtCustomerNominalCode;
        private Label label21;
        private GroupBox gbViewCustomerInvoices;
        private GroupBox groupBox6;
        private GroupBox groupBox3;
        private Label label51;
        private Label label52;
        private TextBox txtSupplierTermsLength;
        private Label label53;
        private GroupBox groupBox5;
        private Button btnLookupSupplierDefaultNominalCode;
        private TextBox txtDefaultSupplierNominalID;
        private Label label54;
        private GroupBox gbCustomerTerms;
        private Label label50;
        private Label label49;
        private TextBox txtCustomerTermsLength;
        private Label label48;
        private Button btnLookupDeliveryAddress;
        private Button btnLookupInvoiceAddress;
        private ComboBox cmbSupplierTermsStart;
        private ComboBox cmbSupplierTermsType;
        private ComboBox cmbCustomerTermsStart;
        private ComboBox cmbCustomerTermsType;
        private TextBox txtSupplierNominalDescription;
        private TextBox txtCustomerNominalDescription;
        private GroupBox groupBox7;
        private DataGridView dgvSalesCategories;
        private Label label55;
        private TextBox txtApprovedBy;
        private Button btnLookupSupplierAccountsContact;
        private TextBox txtSupplierAccountsContact;
        private Label label56;
        private Button btnLookupCustomerAccountsContact;
        private TextBox txtCustomerAccountsContact;
        private Label label57;
        private CheckBox cbUsualSeller;
        private Label label58;
        private GroupBox groupBox8;
        private Button btnLookupEstimator;
        private TextBox txtDefaultEstimator;
        private Label label60;
        private Button btnLookupSalesRep;
        private TextBox txtDefaultSalesRep;
        private Label label59;
        private TabPage tpCustomFeilds;
        /// <summary>
        /// The custom fields grid. Field and Field_ID identify each field, and five typed value
        /// columns sit beside them.
        /// </summary>
        private DataGridView dgvCustomFields;
        private Button btnAddCustomFeild;
        private CheckBox cbUsualBuyer;
        private Label label61;
        private DataGridViewTextBoxColumn Field;
        private DataGridViewTextBoxColumn StringValue;
        /// <summary>
        /// DateValue, IntValue and DoubleValue are text box columns, so their cells are edited as
        /// free text and are not checked against a date or number format by the column. Only
        /// BoolValue uses a check box cell.
        /// </summary>
        private DataGridViewTextBoxColumn DateValue;
        private DataGridViewTextBoxColumn IntValue;
        private DataGridViewTextBoxColumn DoubleValue;
        /// <summary>
        /// A check box column's cell value is a bool when set. A new or unset cell can hold null
        /// instead, so reading it as a bool needs a null check.
        /// </summary>
        private DataGridViewCheckBoxColumn BoolValue;
        private DataGridViewTextBoxColumn Field_ID;
        private CheckBox cbLeaver;
        private Label label62;
        /// <summary>
        /// The delivery days count is a MaskedTextBox, so the mask limits what can be typed, but
        /// Text still has to be converted to a number where it is used.
        /// </summary>
        private MaskedTextBox txtDeliveryDays;
        private Label label63;
        private GroupBox gbBankDetails;
        /// <summary>
        /// The bank sort code is a MaskedTextBox. As with the date fields, the literals and prompts
        /// present in Text depend on TextMaskFormat.
        /// </summary>
        private MaskedTextBox txtSupplierBankSortCode;
        private Label label67;
        private TextBox txtSupplierBankAccountNo;
        private Label label66;
        private TextBox txtSupplierBankAccountName;
        private Label label65;
        private TextBox txtSupplierBankRef;
        private Label label64;
        private GroupBox groupBox9;
        private TextBox txtBACSReference;
        private Label label71;
        private GroupBox groupBox10;
        private TextBox txtVATRegNo;
        private Label label68;
        private GroupBox groupBox12;
        private Button btnReprintApproval;
        private GroupBox groupBox11;
        private TextBox txtSupplierApprovalNotes;
        private Label label78;
        private CheckBox cbSupplierApprovalQAManualReceived;
        private TextBox txtSupplierApprovalRegistrationNo;
        private Label label77;
        private TextBox txtSupplierApprovalBody;
        private Label label76;
        private TextBox txtSupplierApprovalOurQualityContact;
        private Label label75;
        private Label label74;
        private Label label73;
        private TextBox txtSupplierApprovalQualityContact;
        private Label label72;
        private TextBox txtSupplierApprovalNo;
        private Label label70;
        private TextBox txtSupplierApprovalName;
        private Label label69;
        private DALSATOR.AutoDateTimePicker dtpSupplierISOApproved;
        private Label label80;
        private DALSATOR.AutoDateTimePicker dtpSupplierISOPreferred;
        private Label label79;
        private CheckBox cbSupplierISOApproved;
        private CheckBox cbSupplierISOPreferred;
        private CheckBox cbOnTrial;
        private Button btnViewSupplierISODocuments;
        private CheckBox cbSupplierISOCertStored;
        private Label label81;
        private ComboBox cmbApprovalConfirmedBy;
        private Label label82;
        private GroupBox groupBox13;
        private CheckBox cbFairRequired;
        private CheckBox cbTestingReq;
        private CheckBox cbCofARequired;
        private CheckBox cbCoCRequiredOMAP;
        private CheckBox cbCofCRequired;
        private CheckBox cbExternalRefRequired;
        private TextBox txtSupplierApprovalDateReturned;
        private TextBox txtSupplierApprovalDateSent;
        private Button btnreateCompanyCommIn;
        /// <summary>
        /// A ContextMenuStrip appears when it is assigned to a control's ContextMenuStrip property
        /// and the user right-clicks that control. The menu items below it in this list are
        /// separate fields, so each can have its own Click handler.
        /// </summary>
        private ContextMenuStrip cmsCommunications;
        private ToolStripMenuItem editToolStripMenuItem;
        private TabPage tpSalesInvoices;
        private DataGridView dgvSalesInvoices;
        private Panel pnlSalesInvoices;
        private Button btnExportQuotesGridCSV;
        private Button btnCSVSalesOrders;
        private Button btnCSVProFormas;
        private Button btnCSVSalesInvoices;
        private Button btnViewTurnover;
        private Button btnPrintStatement;
        private TextBox txtWebUsername;
		private Label label83;
		private TextBox txtWebPassword;
		private Label label84;
		private DataGridView dgvPurchaseOrders;
		private Label label86;
		private CheckBox cbStatementContact;
		private Label label85;
		private CheckBox cbRemittanceContact;
		private GroupBox groupBox14;
		private ComboBox cmbPreferedMethodRemittances;
		private Label label87;
		private GroupBox groupBox15;
		private ComboBox cmbPreferedMethodStatements;
		private Label label89;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private TextBox txtSpecialRequirements;
		private Label label88;
		private CheckBox cbCoCRequiredOM;
		private Label label90;
		private CheckBox cbBuyer;
		/// <summary>
		/// In DevExpress, the GridControl is the container and gridView1 is the view that owns the
		/// GridColumns and displays the rows. Work on columns, focused rows and cell values goes
		/// through the view, not the control.
		/// </summary>
		private GridControl gridControl1;
		private GridView gridView1;
		private GridColumn ID;
		private GridColumn Contact_Title;
		private GridColumn Forenames;
		private GridColumn Surname;
		private GridColumn Position;
		private GridColumn Export_To_Outlook;
		/// <summary>
		/// Repository items are editor settings that a GridColumn picks up through its ColumnEdit
		/// property. One item can serve several columns, so changing its settings changes every
		/// column that references it.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn Category_1;
		private GridColumn Category_2;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
		private DataGridView dgvContactCommunications;
		private GridColumn T;
		private GridColumn M;
		private GridColumn E;
		private GridColumn N;
		private GridColumn MC;
		private GridColumn AC;
        private GridColumn RC;
        private GridColumn SC;
        private GridColumn B;
        private GridColumn UB;
        private GridColumn US;
        private GridColumn L;
        private GridColumn AN;
        private GridColumn Contacts_Companies;
        private GridColumn Initials;
        private CheckBox cbMFR;
        private Label label91;
		private CheckBox cbShowLeavers;
		private Label label92;
		private GroupBox groupBox4;
		private GridColumn IC;
		private CheckBox cbInvoiceContact;
		private Label label28;
		private Button btnAddCompanyCategory;
		private ComboBox cmbSalesCategories;
		private DataGridViewTextBoxColumn Category;
		private TextBox txtAccountNo;
		private Label label20;
		private Label label93;
		private Label label94;
		private TextBox txtCheckedBy;
		private MaskedTextBox txtDateChecked;
		private CheckBox cbQAChecked;
		private GroupBox groupBox16;
		private Label label95;
		private TextBox txtOtherRequirements;
		private Panel panel30;
		private Button btnSendCustomerSurvey;
		private Button btnAddNewSupplierApproval;
		private MaskedTextBox txtExpiryDate;
		private Button btnImportEmail;
		/// <summary>
		/// ShowDialog returns DialogResult.OK only when the user confirms a file. FileName is
		/// meaningful only after that result.
		/// </summary>
		private OpenFileDialog openFileDialog1;
		private Label lblLoadingComms;
		private Label lblQuotes;
		private Label lblSalesOrders;
		private Label lblPurchaseOrders;
		private Label lblSalesInvoices;
		/// <summary>
		/// A second context menu, separate from cmsCommunications. A ToolStripMenuItem can belong
		/// to only one menu's Items at a time, so each menu needs its own item objects.
		/// </summary>
		private ContextMenuStrip cmsContactCommunications;
		private ToolStripMenuItem deleteSelectedToolStripMenuItem;

        /// <summary>
        /// Columns for several grids share this one class scope, and field names must be unique
        /// within a class. A prefix keeps otherwise identical names apart, for example SOQty, QQty,
        /// PFQty and SIQty for the four Qty columns.
        /// </summary>
        private DataGridViewTextBoxColumn SOSO_ID;
        private DataGridViewTextBoxColumn SOSO_Date;
        private DataGridViewTextBoxColumn SOPO_No;
        private DataGridViewTextBoxColumn SOReference;
        private DataGridViewTextBoxColumn SOLine_No;
        private DataGridViewTextBoxColumn SOProduct_Code;
        private DataGridViewTextBoxColumn SOIssue_Level;
        private DataGridViewTextBoxColumn SODescription;
        private DataGridViewTextBoxColumn SOQty;
        private DataGridViewTextBoxColumn SODespatch_Qty;
        private DataGridViewTextBoxColumn SOBase_Price;
        private DataGridViewTextBoxColumn SOMarkUp;
        private DataGridViewTextBoxColumn SOUnit_Price;
        private DataGridViewTextBoxColumn SOUOM;
        private DataGridViewTextBoxColumn SOVAT_Code;
        private DataGridViewTextBoxColumn SONet_Price;
        private DataGridViewTextBoxColumn SOVAT_Amount;
        private DataGridViewTextBoxColumn SOGross_Value;
        private DataGridViewCheckBoxColumn SOTBA;
        private DataGridViewCheckBoxColumn SOCancelled;
        private DataGridViewButtonColumn Required_Deliveries;
        private DataGridViewTextBoxColumn SODate_Cancelled;
        private DataGridViewTextBoxColumn SONotes;
        private DataGridViewTextBoxColumn SOExternal_Reference;
        private DataGridViewCheckBoxColumn SOFree_Issue_Material;
        private DataGridViewTextBoxColumn SOInternal_Notes;
        private DataGridViewTextBoxColumn SOExternal_Notes;
        private DataGridViewTextBoxColumn SOQA_Notes;
        private DataGridViewTextBoxColumn SOStatus;
        /// <summary>
        /// The Q prefix set follows the same scheme as the SO set above. A few names in it carry no
        /// prefix, so search by the full field name when changing them.
        /// </summary>
        private DataGridViewTextBoxColumn QQuote_ID;
        private DataGridViewTextBoxColumn QDate;
        private DataGridViewTextBoxColumn QPO_No;
        private DataGridViewTextBoxColumn QReference;
        private DataGridViewTextBoxColumn QLine_No;
        private DataGridViewTextBoxColumn QProduct_Code;
        private DataGridViewTextBoxColumn QIssue_Level;
        private DataGridViewTextBoxColumn QDescription;
        private DataGridViewTextBoxColumn QQty;
        private DataGridViewTextBoxColumn Batch_Qtys;
        private DataGridViewTextBoxColumn QBase_Price;
        private DataGridViewTextBoxColumn QMarkUp;
        private DataGridViewTextBoxColumn QNet_Price;
        private DataGridViewTextBoxColumn QUnit_Price;
        private DataGridViewTextBoxColumn QUOM;
        private DataGridViewTextBoxColumn QVAT_Code;
        private DataGridViewTextBoxColumn QVAT_Amount;
        private DataGridViewTextBoxColumn QGross_Value;
        private DataGridViewTextBoxColumn QExternal_Reference;
        private DataGridViewTextBoxColumn QNotes;
        private DataGridViewTextBoxColumn QInternal_Notes;
        private DataGridViewTextBoxColumn QExternalNotes;
        private DataGridViewTextBoxColumn QQA_Notes;
        private DataGridViewCheckBoxColumn QFree_Issue;
        private DataGridViewTextBoxColumn QStatus;
        /// <summary>
        /// The numeric suffixes on these generic column names are plain identifiers. The order in
        /// which a grid shows its columns comes from each column's DisplayIndex, not from these
        /// names.
        /// </summary>
        private DataGridViewTextBoxColumn PO_ID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        /// <summary>
        /// The PF prefix keeps these column fields distinct from the SO, Q and SI columns that
        /// share the same base names.
        /// </summary>
        private DataGridViewTextBoxColumn PFPF_ID;
        private DataGridViewTextBoxColumn PFPF_Date;
        private DataGridViewTextBoxColumn PFPO_No;
        private DataGridViewTextBoxColumn PFReference;
        private DataGridViewTextBoxColumn PFLine_No;
        private DataGridViewTextBoxColumn PFProduct_Code;
        private DataGridViewTextBoxColumn PFIssue_Level;
        private DataGridViewTextBoxColumn PF_Description;
        private DataGridViewTextBoxColumn PFQty;
        private DataGridViewTextBoxColumn PFBase_Price;
        private DataGridViewTextBoxColumn PFMarkUp;
        private DataGridViewTextBoxColumn PFUnit_Price;
        private DataGridViewTextBoxColumn PFUOM;
        private DataGridViewTextBoxColumn PFVAT_Code;
        private DataGridViewTextBoxColumn PFVAT_Amount;
        private DataGridViewTextBoxColumn PFNet_Price;
        private DataGridViewTextBoxColumn PFGross_Value;
        private DataGridViewTextBoxColumn PFNotes;
        /// <summary>
        /// The SI prefix marks the last of the four parallel column sets, with SITBA as its check
        /// box column.
        /// </summary>
        private DataGridViewTextBoxColumn SISI_ID;
        private DataGridViewTextBoxColumn SISI_Date;
        private DataGridViewTextBoxColumn SIPO_No;
        private DataGridViewTextBoxColumn SIReference;
        private DataGridViewTextBoxColumn SILine_No;
        private DataGridViewTextBoxColumn SIProduct_Code;
        private DataGridViewTextBoxColumn SIIssue_Level;
        private DataGridViewTextBoxColumn SIDescription;
        private DataGridViewTextBoxColumn SIQty;
        private DataGridViewTextBoxColumn SIBase_Price;
        private DataGridViewTextBoxColumn SIMarkUp;
        private DataGridViewTextBoxColumn SIUnit_Price;
        private DataGridViewTextBoxColumn SIUOM;
        private DataGridViewTextBoxColumn SIVAT_Code;
        private DataGridViewTextBoxColumn SIVAT_Amount;
        private DataGridViewTextBoxColumn SINet_Price;
        private DataGridViewTextBoxColumn SIGross_Value;
        private DataGridViewTextBoxColumn SIExternal_Reference;
        private DataGridViewTextBoxColumn SINotes;
        private DataGridViewTextBoxColumn SIExternal_Notes;
        private DataGridViewTextBoxColumn SIInternal_Notes;
        private DataGridViewTextBoxColumn SIQA_Notes;
        private DataGridViewCheckBoxColumn SITBA;
		private Button btnSetPassword;
        private ComboBox cmbSupplerRiskRating;
        private Label label96;
		private CheckBox cbCofCContact;
        private Label label98;
		private CheckBox cbAdviceNoteContact;
        private Label label97;
        private Panel panel3;
        private DataGridViewTextBoxColumn Date_Added;
        private DataGridViewTextBoxColumn Sending_Object_Type;
        private DataGridViewTextBoxColumn Sending_Object_ID;
        private DataGridViewTextBoxColumn Related_Contact;
        private DataGridViewTextBoxColumn Communication_Subject;
        private DataGridViewTextBoxColumn Related_Company;
        private DataGridViewTextBoxColumn Communication_Content;
        private DataGridViewTextBoxColumn Communication_Type;
        /// <summary>
        /// An image column expects an Image or Icon as its cell value. A null value shows the
        /// column's null placeholder image unless DefaultCellStyle.NullValue is changed.
        /// </summary>
        private DataGridViewImageColumn MethodImage;
        private DataGridViewTextBoxColumn Communication_By;
        /// <summary>
        /// A check box column, so cell values read back as bool when set and as null when unset.
        /// </summary>
        private DataGridViewCheckBoxColumn Communication_Had_Attachment;
        private DataGridViewTextBoxColumn Communication_ID;
        private GroupBox groupBox17;
        private Label label99;
        private CheckBox cbConsoldatePOs;
        private ToolStripMenuItem changeSubjectToolStripMenuItem;
        /// <summary>
        /// A second communications column set, using a c prefix or generic numbered names, with
        /// MethodPicture in place of MethodImage. Each column object is its own field, and field
        /// names must be unique within the class.
        /// </summary>
        private DataGridViewTextBoxColumn cCommunication_ID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn cSending_Object_Type;
        private DataGridViewTextBoxColumn cSending_Object_ID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn cCommunication_Subject;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewImageColumn MethodPicture;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        /// <summary>
        /// The 1 suffix exists because this item needs its own field name alongside
        /// changeSubjectToolStripMenuItem. Each ToolStripMenuItem can sit in only one menu strip's
        /// Items at a time, so a matching entry in a second menu has to be a separate object.
        /// </summary>
        private ToolStripMenuItem changeSubjectToolStripMenuItem1;
        private Button btnPrintDeliveryLabel;
        private Button btnPrintInvoiceLabel;
        private Button btnPrintContactLabel;
        private GroupBox groupBox18;
        private Label label100;
        private TextBox txtRouteCardNotes;
        private Button btnCreateCompanyComDocument;
        private Button btnCreateContactDocument;
        private Button btnViewComDocuments;
		#endregion

	}
}

using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using NORNEREN.DALSATOR;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : System.Windows.Forms.Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
           
            tcCompanies = new TabControl();

            tpCompaniesGeneral = new TabPage();

            groupBox16 = new GroupBox();
            btnSetPassword = new Button();
            label83 = new Label();
            txtWebUsername = new TextBox();
            label84 = new Label();
            txtWebPassword = new TextBox();
            groupBox4 = new GroupBox();
            cmbSalesCategories = new ComboBox();
            btnAddCompanyCategory = new Button();
            dgvSalesCategories = new NORNEREN.Common_Code.BoundDataGridView();
            Category = new DataGridViewTextBoxColumn();

            groupBox7 = new GroupBox();
            pbCompanyLogo = new PictureBox();
            btnPasteCompanyLogo = new Button();
            btnDeleteCompanyLogo = new Button();

            gbOtherInfo = new GroupBox();
            txtLastModifiedOn = new TextBox();
            label37 = new Label();
            txtCreatedOn = new TextBox();
            label38 = new Label();
            txtLastModifiedBy = new TextBox();
            label40 = new Label();
            txtCreatedBy = new TextBox();
            label41 = new Label();

            gbAccountFunctions = new GroupBox();
            label94 = new Label();
            txtCheckedBy = new TextBox();
            txtDateChecked = new MaskedTextBox();
            cbQAChecked = new CheckBox();
            label55 = new Label();
            txtApprovedBy = new TextBox();
            cmbCurrency = new ComboBox();
            label46 = new Label();
            cmbDefaultVATCode = new ComboBox();
            label42 = new Label();
            txtDateOnStop = new MaskedTextBox();
            txtDateCeased = new MaskedTextBox();
            txtDateActive = new MaskedTextBox();
            txtDateApproved = new MaskedTextBox();
            cbOnStop = new CheckBox();
            cbAccountCeased = new CheckBox();
            cbAccountActive = new CheckBox();
            cbApproved = new CheckBox();

            gbCompanyInformation = new GroupBox();
            cmbContactMethod = new ComboBox();
            label31 = new Label();
            cmbType = new ComboBox();
            label3 = new Label();
            cmbRegion = new ComboBox();
            cmbIndustry = new ComboBox();
            cmbEmployeeCount = new ComboBox();
            label27 = new Label();
            label26 = new Label();
            label25 = new Label();

            gbAccountDetails = new GroupBox();
            label93 = new Label();
            txtCompanyID = new TextBox();
            txtCreditAvailable = new TextBox();
            txtCreditAmount = new TextBox();
            txtAbbreviation = new TextBox();
            label24 = new Label();
            label23 = new Label();
            label22 = new Label();
            cbIsCustomer = new CheckBox();
            cbIsSupplier = new CheckBox();
            gbNotes = new GroupBox();
            txtNotes = new TextBox();

            gbTasks = new GroupBox();
            btnCreateCompanyComDocument = new Button();
            btnreateCompanyCommIn = new Button();
            btnAddReminder = new Button();
            button14 = new Button();
            btnCreateAppointment = new Button();
            btnCreateTask = new Button();
            btnAddCompanyAttachment = new Button();
            btnCreateTelephoneCall = new Button();

            gbDeliveryAddress = new GroupBox();
            btnUseInvoiceAddressForDeliveryAddress = new Button();
            btnUseDeliveryAddressForInvoiceAddress = new Button();
            gbDelivery = new GroupBox();
            btnPrintDeliveryLabel = new Button();
            btnLookupDeliveryAddress = new Button();
            txtDeliveryAddressCountry = new TextBox();
            btnSelectDeliveryAddress = new Button();
            txtDeliveryAddressPostcode = new TextBox();
            txtDeliveryAddressCounty = new TextBox();
            txtDeliveryAddressTownCity = new TextBox();
            txtDeliveryAddressLine3 = new TextBox();
            txtDeliveryAddressLine2 = new TextBox();
            txtDeliveryAddressLine1 = new TextBox();
            txtDeliveryAddressDepartment = new TextBox();
            txtDeliveryAddressName = new TextBox();
            label12 = new Label();

            gbInvoiceAddress = new GroupBox();
            btnPrintInvoiceLabel = new Button();
            btnLookupInvoiceAddress = new Button();
            txtInvoiceAddressName = new TextBox();
            btnSelectInvoiceAddress = new Button();
            txtInvoiceAddressCountry = new TextBox();
            txtInvoiceAddressPostCode = new TextBox();
            txtInvoiceAddressCounty = new TextBox();
            txtInvoiceAddressTownCity = new TextBox();
            txtInvoiceAddressLine3 = new TextBox();
            txtInvoiceAddressLine2 = new TextBox();
            btnViewLetters = new Button();
            txtInvoiceAddressLine1 = new TextBox();
            txtInvoiceAddressDepartment = new TextBox();
            label11 = new Label();
            label4 = new Label();
            label10 = new Label();
            label5 = new Label();
            label9 = new Label();
            label6 = new Label();
            label8 = new Label();
            label7 = new Label();
            
            gbCommnunication = new GroupBox();
            button19 = new Button();
            button18 = new Button();
            btnVisitWebsite = new Button();
            btnEmailInvoice = new Button();
            btnEmailDelivery = new Button();
            txtInvoiceEmail = new TextBox();
            label19 = new Label();
            label18 = new Label();
            label17 = new Label();
            txtWebsiteAddress = new TextBox();
            txtDeliveryEmail = new TextBox();
            txtInvoiceFaxNo = new TextBox();
            txtDeliveryFaxNo = new TextBox();
            txtInvoiceTelephoneNo = new TextBox();
            txtDeliveryTelephoneNo = new TextBox();
            label16 = new Label();
            label15 = new Label();
            label14 = new Label();
            label13 = new Label();


            tpCompaniesContacts = new TabPage();
            gbContactList = new GroupBox();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            Contacts_Companies = new DevExpress.XtraGrid.Columns.GridColumn();
            ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Initials = new DevExpress.XtraGrid.Columns.GridColumn();
            Contact_Title = new DevExpress.XtraGrid.Columns.GridColumn();
            Forenames = new DevExpress.XtraGrid.Columns.GridColumn();
            Surname = new DevExpress.XtraGrid.Columns.GridColumn();
            Position = new DevExpress.XtraGrid.Columns.GridColumn();

            Export_To_Outlook = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            Category_1 = new DevExpress.XtraGrid.Columns.GridColumn();
            Category_2 = new DevExpress.XtraGrid.Columns.GridColumn();
            T = new DevExpress.XtraGrid.Columns.GridColumn();
            M = new DevExpress.XtraGrid.Columns.GridColumn();
            E = new DevExpress.XtraGrid.Columns.GridColumn();
            N = new DevExpress.XtraGrid.Columns.GridColumn();
            MC = new DevExpress.XtraGrid.Columns.GridColumn();
            AC = new DevExpress.XtraGrid.Columns.GridColumn();
            RC = new DevExpress.XtraGrid.Columns.GridColumn();
            SC = new DevExpress.XtraGrid.Columns.GridColumn();
            B = new DevExpress.XtraGrid.Columns.GridColumn();
            UB = new DevExpress.XtraGrid.Columns.GridColumn();
            US = new DevExpress.XtraGrid.Columns.GridColumn();
            L = new DevExpress.XtraGrid.Columns.GridColumn();
            AN = new DevExpress.XtraGrid.Columns.GridColumn();
            IC = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();


            panel2 = new Panel();
            cbShowLeavers = new CheckBox();
            label92 = new Label();
            btnRemoveContact = new Button();
            btnAddContact = new Button();
            panel4 = new Panel();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            btnPrintContactLabel = new Button();
            cbCofCContact = new CheckBox();
            label98 = new Label();
            cbAdviceNoteContact = new CheckBox();
            label97 = new Label();
            panel3 = new Panel();
            cbInvoiceContact = new CheckBox();
            label28 = new Label();
            cbMFR = new CheckBox();
            label91 = new Label();
            label90 = new Label();
            cbBuyer = new CheckBox();
            label36 = new Label();
            textBox54 = new TextBox();
            label39 = new Label();
            cbLeaver = new CheckBox();
            txtContactTelephoneHome = new TextBox();
            label62 = new Label();
            label86 = new Label();
            cbUsualBuyer = new CheckBox();
            label35 = new Label();
            label61 = new Label();
            cbStatementContact = new CheckBox();
            cbUsualSeller = new CheckBox();
            txtContactTelephoneMobile = new TextBox();
            label58 = new Label();
            label85 = new Label();
            label34 = new Label();
            cbRemittanceContact = new CheckBox();
            txtContactTelephoneWork = new TextBox();
            label33 = new Label();
            txtContactEmailPrivate = new TextBox();
            label32 = new Label();
            txtContactEmailWork = new TextBox();
            btnEmailContactPrivate = new Button();
            btnEmailContactWork = new Button();
            label47 = new Label();
            btnDialContactHome = new Button();
            cbMainContact = new CheckBox();
            btnDialContactWork = new Button();
            label29 = new Label();
            cbAccountsContact = new CheckBox();
            btnDialContactMobile = new Button();
            tabPage2 = new TabPage();
            btnImportEmail = new Button();
            dgvContactCommunications = new NORNEREN.Common_Code.BoundDataGridView();
            cCommunication_ID = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            cSending_Object_Type = new DataGridViewTextBoxColumn();
            cSending_Object_ID = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            cCommunication_Subject = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            MethodPicture = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            cmsContactCommunications = new ContextMenuStrip(this.components);
            changeSubjectToolStripMenuItem = new ToolStripMenuItem();
            deleteSelectedToolStripMenuItem = new ToolStripMenuItem();
            groupBox1 = new GroupBox();
            btnCreateContactDocument = new Button();
            btnSendCustomerSurvey = new Button();
            btnCreateCommIn = new Button();
            button3 = new Button();
            btnCreateContactReminder = new Button();
            button4 = new Button();
            btnCreateContactAppointment = new Button();
            button8 = new Button();
            btnCreateContactLetter = new Button();
            button16 = new Button();
            btnCreateContactPhonecall = new Button();
            button22 = new Button();
            tpCommunications = new TabPage();
            tpContactMethods = new TabPage();
            dgvContactMethods = new DataGridView();
            pnlContactMethodButtons = new Panel();
            btnAddMethod = new Button();
            btnDeleteMethod = new Button();
            btnMethodUp = new Button();
            btnMethodDown = new Button();
            lblContactMethodsNote = new Label();
            cmMethod_ID = new DataGridViewTextBoxColumn();
            cmType = new DataGridViewComboBoxColumn();
            cmDepartment = new DataGridViewTextBoxColumn();
            cmValue = new DataGridViewTextBoxColumn();
            cmExtension = new DataGridViewTextBoxColumn();
            cmFavourite = new DataGridViewButtonColumn();
            cmAction = new DataGridViewButtonColumn();
            lblLoadingComms = new Label();
            dgvCommunications = new NORNEREN.Common_Code.BoundDataGridView();

            Date_Added = new DataGridViewTextBoxColumn();
            Sending_Object_Type = new DataGridViewTextBoxColumn();
            Sending_Object_ID = new DataGridViewTextBoxColumn();
            Related_Contact = new DataGridViewTextBoxColumn();
            Communication_Subject = new DataGridViewTextBoxColumn();
            Related_Company = new DataGridViewTextBoxColumn();
            Communication_Content = new DataGridViewTextBoxColumn();
            Communication_Type = new DataGridViewTextBoxColumn();
            MethodImage = new DataGridViewImageColumn();
            Communication_By = new DataGridViewTextBoxColumn();
            Communication_Had_Attachment = new DataGridViewCheckBoxColumn();
            Communication_ID = new DataGridViewTextBoxColumn();
            cmsCommunications = new ContextMenuStrip(this.components);
            changeSubjectToolStripMenuItem1 = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            tpQuotes = new TabPage();
            pnlQuotes = new Panel();
            lblQuotes = new Label();
            btnExportQuotesGridCSV = new Button();
            dgvQuotes = new DataGridView();
            QQuote_ID = new DataGridViewTextBoxColumn();
            QDate = new DataGridViewTextBoxColumn();
            QPO_No = new DataGridViewTextBoxColumn();
            QReference = new DataGridViewTextBoxColumn();
            QLine_No = new DataGridViewTextBoxColumn();
            QProduct_Code = new DataGridViewTextBoxColumn();
            QIssue_Level = new DataGridViewTextBoxColumn();
            QDescription = new DataGridViewTextBoxColumn();
            QQty = new DataGridViewTextBoxColumn();
            Batch_Qtys = new DataGridViewTextBoxColumn();
            QBase_Price = new DataGridViewTextBoxColumn();
            QMarkUp = new DataGridViewTextBoxColumn();
            QNet_Price = new DataGridViewTextBoxColumn();
            QUnit_Price = new DataGridViewTextBoxColumn();
            QUOM = new DataGridViewTextBoxColumn();
            QVAT_Code = new DataGridViewTextBoxColumn();
            QVAT_Amount = new DataGridViewTextBoxColumn();
            QGross_Value = new DataGridViewTextBoxColumn();
            QExternal_Reference = new DataGridViewTextBoxColumn();
            QNotes = new DataGridViewTextBoxColumn();
            QInternal_Notes = new DataGridViewTextBoxColumn();
            QExternalNotes = new DataGridViewTextBoxColumn();
            QQA_Notes = new DataGridViewTextBoxColumn();
            QFree_Issue = new DataGridViewCheckBoxColumn();
            QStatus = new DataGridViewTextBoxColumn();
            tpSalesOrders = new TabPage();
            pnlSalesOrders = new Panel();
            lblSalesOrders = new Label();
            btnCSVSalesOrders = new Button();
            dgvSalesOrders = new DataGridView();
            SOSO_ID = new DataGridViewTextBoxColumn();
            SOSO_Date = new DataGridViewTextBoxColumn();
            SOPO_No = new DataGridViewTextBoxColumn();
            SOReference = new DataGridViewTextBoxColumn();
            SOLine_No = new DataGridViewTextBoxColumn();
            SOProduct_Code = new DataGridViewTextBoxColumn();
            SOIssue_Level = new DataGridViewTextBoxColumn();
            SODescription = new DataGridViewTextBoxColumn();
            SOQty = new DataGridViewTextBoxColumn();
            SODespatch_Qty = new DataGridViewTextBoxColumn();
            SOBase_Price = new DataGridViewTextBoxColumn();
            SOMarkUp = new DataGridViewTextBoxColumn();
            SOUnit_Price = new DataGridViewTextBoxColumn();
            SOUOM = new DataGridViewTextBoxColumn();
            SOVAT_Code = new DataGridViewTextBoxColumn();
            SONet_Price = new DataGridViewTextBoxColumn();
            SOVAT_Amount = new DataGridViewTextBoxColumn();
            SOGross_Value = new DataGridViewTextBoxColumn();
            SOTBA = new DataGridViewCheckBoxColumn();
            SOCancelled = new DataGridViewCheckBoxColumn();
            Required_Deliveries = new DataGridViewButtonColumn();
            SODate_Cancelled = new DataGridViewTextBoxColumn();
            SONotes = new DataGridViewTextBoxColumn();
            SOExternal_Reference = new DataGridViewTextBoxColumn();
            SOFree_Issue_Material = new DataGridViewCheckBoxColumn();
            SOInternal_Notes = new DataGridViewTextBoxColumn();
            SOExternal_Notes = new DataGridViewTextBoxColumn();
            SOQA_Notes = new DataGridViewTextBoxColumn();
            SOStatus = new DataGridViewTextBoxColumn();
            tpPurchaseOrders = new TabPage();
            lblPurchaseOrders = new Label();
            dgvPurchaseOrders = new DataGridView();
            PO_ID = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn23 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn24 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn25 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn27 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn28 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn30 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn31 = new DataGridViewTextBoxColumn();
            tpAccountingSupplier = new TabPage();
            groupBox14 = new GroupBox();
            cmbPreferedMethodRemittances = new ComboBox();
            label87 = new Label();
            groupBox10 = new GroupBox();
            txtAccountNo = new TextBox();
            label20 = new Label();
            txtVATRegNo = new TextBox();
            label68 = new Label();
            groupBox9 = new GroupBox();
            txtBACSReference = new TextBox();
            label71 = new Label();
            gbBankDetails = new GroupBox();
            txtSupplierBankSortCode = new MaskedTextBox();
            label67 = new Label();
            txtSupplierBankAccountNo = new TextBox();
            label66 = new Label();
            txtSupplierBankAccountName = new TextBox();
            label65 = new Label();
            txtSupplierBankRef = new TextBox();
            label64 = new Label();
            groupBox6 = new GroupBox();
            btnViewSupplierInvoices = new Button();
            groupBox3 = new GroupBox();
            cmbSupplierTermsStart = new ComboBox();
            cmbSupplierTermsType = new ComboBox();
            label51 = new Label();
            label52 = new Label();
            txtSupplierTermsLength = new TextBox();
            label53 = new Label();
            groupBox5 = new GroupBox();
            btnLookupSupplierAccountsContact = new Button();
            txtSupplierAccountsContact = new TextBox();
            label56 = new Label();
            txtSupplierNominalDescription = new TextBox();
            btnLookupSupplierDefaultNominalCode = new Button();
            txtDefaultSupplierNominalID = new TextBox();
            label54 = new Label();
            tpAccountingCustomer = new TabPage();
            groupBox17 = new GroupBox();
            cbConsoldatePOs = new CheckBox();
            label99 = new Label();
            groupBox15 = new GroupBox();
            cmbPreferedMethodStatements = new ComboBox();
            label89 = new Label();
            gbCustomerTerms = new GroupBox();
            cmbCustomerTermsStart = new ComboBox();
            cmbCustomerTermsType = new ComboBox();
            label50 = new Label();
            label49 = new Label();
            txtCustomerTermsLength = new TextBox();
            label48 = new Label();
            gbCustomerAccountingDetails = new GroupBox();
            btnLookupCustomerAccountsContact = new Button();
            txtCustomerAccountsContact = new TextBox();
            label57 = new Label();
            txtCustomerNominalDescription = new TextBox();
            btnLookupCustomerNominalCode = new Button();
            txtCustomerNominalCode = new TextBox();
            label21 = new Label();
            gbViewCustomerInvoices = new GroupBox();
            btnViewTurnover = new Button();
            btnPrintStatement = new Button();
            btnViewCustomerInvoices = new Button();
            tpGEN_ISO_Supplier = new TabPage();
            groupBox18 = new GroupBox();
            label100 = new Label();
            txtRouteCardNotes = new TextBox();
            groupBox11 = new GroupBox();
            cmbSupplerRiskRating = new ComboBox();
            label96 = new Label();
            cmbApprovalConfirmedBy = new ComboBox();
            label82 = new Label();
            groupBox12 = new GroupBox();
            cbSupplierISOCertStored = new CheckBox();
            txtExpiryDate = new MaskedTextBox();
            btnAddNewSupplierApproval = new Button();
            btnViewSupplierISODocuments = new Button();
            label81 = new Label();
            txtSupplierApprovalDateReturned = new TextBox();
            txtSupplierApprovalDateSent = new TextBox();
            txtSupplierApprovalNotes = new TextBox();
            label78 = new Label();
            cbSupplierApprovalQAManualReceived = new CheckBox();
            txtSupplierApprovalRegistrationNo = new TextBox();
            label77 = new Label();
            txtSupplierApprovalBody = new TextBox();
            label76 = new Label();
            txtSupplierApprovalOurQualityContact = new TextBox();
            label75 = new Label();
            label74 = new Label();
            label73 = new Label();
            txtSupplierApprovalQualityContact = new TextBox();
            label72 = new Label();
            txtSupplierApprovalNo = new TextBox();
            label70 = new Label();
            txtSupplierApprovalName = new TextBox();
            label69 = new Label();
            btnReprintApproval = new Button();
            dtpSupplierISOApproved = new AutoDateTimePicker();
            label80 = new Label();
            dtpSupplierISOPreferred = new AutoDateTimePicker();
            label79 = new Label();
            cbSupplierISOApproved = new CheckBox();
            cbSupplierISOPreferred = new CheckBox();
            cbOnTrial = new CheckBox();
            tpGEN_ISO_Customer = new TabPage();
            groupBox13 = new GroupBox();
            panel30 = new Panel();
            label95 = new Label();
            txtOtherRequirements = new TextBox();
            cbCoCRequiredOM = new CheckBox();
            label88 = new Label();
            txtSpecialRequirements = new TextBox();
            cbFairRequired = new CheckBox();
            cbCofARequired = new CheckBox();
            cbCofCRequired = new CheckBox();
            cbCoCRequiredOMAP = new CheckBox();
            cbTestingReq = new CheckBox();
            cbExternalRefRequired = new CheckBox();
            groupBox8 = new GroupBox();
            txtDeliveryDays = new MaskedTextBox();
            label63 = new Label();
            btnLookupEstimator = new Button();
            txtDefaultEstimator = new TextBox();
            label60 = new Label();
            btnLookupSalesRep = new Button();
            txtDefaultSalesRep = new TextBox();
            label59 = new Label();
            gbpQuoteISO = new GroupBox();
            btnUseDefaultExternalNotes = new Button();
            txtExternalQuoteNotes = new TextBox();
            label30 = new Label();
            cbUseExternalRef = new CheckBox();
            groupBox2 = new GroupBox();
            cmbSITransMethod = new ComboBox();
            label45 = new Label();
            cmbSOTransMethod = new ComboBox();
            label44 = new Label();
            cmbQuotesTransMethod = new ComboBox();
            label43 = new Label();
            tpNonConformances = new TabPage();
            tpEnquiries = new TabPage();
            tpProducts = new TabPage();
            tpProFormas = new TabPage();
            pnlProFormas = new Panel();
            btnCSVProFormas = new Button();
            dgvProFormas = new DataGridView();
            PFPF_ID = new DataGridViewTextBoxColumn();
            PFPF_Date = new DataGridViewTextBoxColumn();
            PFPO_No = new DataGridViewTextBoxColumn();
            PFReference = new DataGridViewTextBoxColumn();
            PFLine_No = new DataGridViewTextBoxColumn();
            PFProduct_Code = new DataGridViewTextBoxColumn();
            PFIssue_Level = new DataGridViewTextBoxColumn();
            PF_Description = new DataGridViewTextBoxColumn();
            PFQty = new DataGridViewTextBoxColumn();
            PFBase_Price = new DataGridViewTextBoxColumn();
            PFMarkUp = new DataGridViewTextBoxColumn();
            PFUnit_Price = new DataGridViewTextBoxColumn();
            PFUOM = new DataGridViewTextBoxColumn();
            PFVAT_Code = new DataGridViewTextBoxColumn();
            PFVAT_Amount = new DataGridViewTextBoxColumn();
            PFNet_Price = new DataGridViewTextBoxColumn();
            PFGross_Value = new DataGridViewTextBoxColumn();
            PFNotes = new DataGridViewTextBoxColumn();
            tpCustomFeilds = new TabPage();
            btnAddCustomFeild = new Button();
            dgvCustomFields = new DataGridView();
            Field = new DataGridViewTextBoxColumn();
            StringValue = new DataGridViewTextBoxColumn();
            DateValue = new DataGridViewTextBoxColumn();
            IntValue = new DataGridViewTextBoxColumn();
            DoubleValue = new DataGridViewTextBoxColumn();
            BoolValue = new DataGridViewCheckBoxColumn();
            Field_ID = new DataGridViewTextBoxColumn();
            tpSalesInvoices = new TabPage();
            lblSalesInvoices = new Label();
            btnCSVSalesInvoices = new Button();
            dgvSalesInvoices = new DataGridView();
            SISI_ID = new DataGridViewTextBoxColumn();
            SISI_Date = new DataGridViewTextBoxColumn();
            SIPO_No = new DataGridViewTextBoxColumn();
            SIReference = new DataGridViewTextBoxColumn();
            SILine_No = new DataGridViewTextBoxColumn();
            SIProduct_Code = new DataGridViewTextBoxColumn();
            SIIssue_Level = new DataGridViewTextBoxColumn();
            SIDescription = new DataGridViewTextBoxColumn();
            SIQty = new DataGridViewTextBoxColumn();
            SIBase_Price = new DataGridViewTextBoxColumn();
            SIMarkUp = new DataGridViewTextBoxColumn();
            SIUnit_Price = new DataGridViewTextBoxColumn();
            SIUOM = new DataGridViewTextBoxColumn();
            SIVAT_Code = new DataGridViewTextBoxColumn();
            SIVAT_Amount = new DataGridViewTextBoxColumn();
            SINet_Price = new DataGridViewTextBoxColumn();
            SIGross_Value = new DataGridViewTextBoxColumn();
            SIExternal_Reference = new DataGridViewTextBoxColumn();
            SINotes = new DataGridViewTextBoxColumn();
            SIExternal_Notes = new DataGridViewTextBoxColumn();
            SIInternal_Notes = new DataGridViewTextBoxColumn();
            SIQA_Notes = new DataGridViewTextBoxColumn();
            SITBA = new DataGridViewCheckBoxColumn();
            pnlSalesInvoices = new Panel();
            tpDeficiencies = new TabPage();
            tpConsessions = new TabPage();
            tpDRG_QA_BOM_Profiles = new TabPage();
            panel1 = new Panel();
            btnSearch = new Button();
            lblCompanyID = new Label();
            btnDialMainNumber = new Button();
            txtTelephoneNo = new TextBox();
            label2 = new Label();
            label1 = new Label();
            txtCompanyName = new TextBox();
            toolTip1 = new ToolTip(this.components);
            pictureBox1 = new PictureBox();
            openFileDialog1 = new OpenFileDialog();
            btnViewComDocuments = new Button();
            tcCompanies.SuspendLayout();
            tpCompaniesGeneral.SuspendLayout();
            groupBox16.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesCategories)).BeginInit();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompanyLogo)).BeginInit();
            gbOtherInfo.SuspendLayout();
            gbAccountFunctions.SuspendLayout();
            gbCompanyInformation.SuspendLayout();
            gbAccountDetails.SuspendLayout();
            gbNotes.SuspendLayout();
            gbTasks.SuspendLayout();
            gbDeliveryAddress.SuspendLayout();
            gbDelivery.SuspendLayout();
            gbInvoiceAddress.SuspendLayout();
            gbCommnunication.SuspendLayout();
            tpCompaniesContacts.SuspendLayout();
            gbContactList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactCommunications)).BeginInit();
            cmsContactCommunications.SuspendLayout();
            groupBox1.SuspendLayout();
            tpCommunications.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommunications)).BeginInit();
            cmsCommunications.SuspendLayout();
            tpQuotes.SuspendLayout();
            pnlQuotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuotes)).BeginInit();
            tpSalesOrders.SuspendLayout();
            pnlSalesOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesOrders)).BeginInit();
            tpPurchaseOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseOrders)).BeginInit();
            tpAccountingSupplier.SuspendLayout();
            groupBox14.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox9.SuspendLayout();
            gbBankDetails.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox5.SuspendLayout();
            tpAccountingCustomer.SuspendLayout();
            groupBox17.SuspendLayout();
            groupBox15.SuspendLayout();
            gbCustomerTerms.SuspendLayout();
            gbCustomerAccountingDetails.SuspendLayout();
            gbViewCustomerInvoices.SuspendLayout();
            tpGEN_ISO_Supplier.SuspendLayout();
            groupBox18.SuspendLayout();
            groupBox11.SuspendLayout();
            groupBox12.SuspendLayout();
            tpGEN_ISO_Customer.SuspendLayout();
            groupBox13.SuspendLayout();
            groupBox8.SuspendLayout();
            gbpQuoteISO.SuspendLayout();
            groupBox2.SuspendLayout();
            tpProFormas.SuspendLayout();
            pnlProFormas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProFormas)).BeginInit();
            tpCustomFeilds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFields)).BeginInit();
            tpSalesInvoices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoices)).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tcCompanies
            // 
            tcCompanies.Controls.Add(tpCompaniesGeneral);
            tcCompanies.Controls.Add(tpCompaniesContacts);
            tcCompanies.Controls.Add(tpCommunications);
            tcCompanies.Controls.Add(tpContactMethods);
            tcCompanies.Controls.Add(tpQuotes);
            tcCompanies.Controls.Add(tpSalesOrders);
            tcCompanies.Controls.Add(tpPurchaseOrders);
            tcCompanies.Controls.Add(tpAccountingSupplier);
            tcCompanies.Controls.Add(tpAccountingCustomer);
            tcCompanies.Controls.Add(tpGEN_ISO_Supplier);
            tcCompanies.Controls.Add(tpGEN_ISO_Customer);
            tcCompanies.Controls.Add(tpNonConformances);
            tcCompanies.Controls.Add(tpEnquiries);
            tcCompanies.Controls.Add(tpProducts);
            tcCompanies.Controls.Add(tpProFormas);
            tcCompanies.Controls.Add(tpCustomFeilds);
            tcCompanies.Controls.Add(tpSalesInvoices);
            tcCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            tcCompanies.Location = new System.Drawing.Point(0, 43);
            tcCompanies.Name = "tcCompanies";
            tcCompanies.SelectedIndex = 0;
            tcCompanies.Size = new System.Drawing.Size(1208, 572);
            tcCompanies.TabIndex = 1;
            tcCompanies.SelectedIndexChanged += new System.EventHandler(tcCompanies_SelectedIndexChanged);
            tcCompanies.TabIndexChanged += new System.EventHandler(tcCompanies_TabIndexChanged);
            // 
            // tpCompaniesGeneral
            // 
            tpCompaniesGeneral.Controls.Add(groupBox16);
            tpCompaniesGeneral.Controls.Add(groupBox4);
            tpCompaniesGeneral.Controls.Add(groupBox7);
            tpCompaniesGeneral.Controls.Add(gbOtherInfo);
            tpCompaniesGeneral.Controls.Add(gbAccountFunctions);
            tpCompaniesGeneral.Controls.Add(gbCompanyInformation);
            tpCompaniesGeneral.Controls.Add(gbAccountDetails);
            tpCompaniesGeneral.Controls.Add(gbNotes);
            tpCompaniesGeneral.Controls.Add(gbTasks);
            tpCompaniesGeneral.Controls.Add(gbDeliveryAddress);
            tpCompaniesGeneral.Controls.Add(gbCommnunication);
            tpCompaniesGeneral.Location = new System.Drawing.Point(4, 22);
            tpCompaniesGeneral.Name = "tpCompaniesGeneral";
            tpCompaniesGeneral.Padding = new System.Windows.Forms.Padding(3);
            tpCompaniesGeneral.Size = new System.Drawing.Size(1200, 546);
            tpCompaniesGeneral.TabIndex = 0;
            tpCompaniesGeneral.Text = "General";
            tpCompaniesGeneral.UseVisualStyleBackColor = true;
            tpCompaniesGeneral.Click += new System.EventHandler(tpCompaniesGeneral_Click);
            // 
            // groupBox16
            // 
            groupBox16.Controls.Add(btnSetPassword);
            groupBox16.Controls.Add(label83);
            groupBox16.Controls.Add(txtWebUsername);
            groupBox16.Controls.Add(label84);
            groupBox16.Controls.Add(txtWebPassword);
            groupBox16.ForeColor = System.Drawing.Color.MediumBlue;
            groupBox16.Location = new System.Drawing.Point(977, 444);
            groupBox16.Name = "groupBox16";
            groupBox16.Size = new System.Drawing.Size(216, 98);
            groupBox16.TabIndex = 23;
            groupBox16.TabStop = false;
            groupBox16.Text = "Web Portal Options";
            // 
            // btnSetPassword
            // 
            btnSetPassword.ForeColor = System.Drawing.Color.Black;
            btnSetPassword.Location = new System.Drawing.Point(10, 64);
            btnSetPassword.Name = "btnSetPassword";
            btnSetPassword.Size = new System.Drawing.Size(62, 23);
            btnSetPassword.TabIndex = 58;
            btnSetPassword.Text = "Set";
            btnSetPassword.UseVisualStyleBackColor = true;
            btnSetPassword.Click += new System.EventHandler(btnSetPassword_Click);
            // 
            // label83
            // 
            label83.AutoSize = true;
            label83.ForeColor = System.Drawing.Color.Black;
            label83.Location = new System.Drawing.Point(7, 20);
            label83.Name = "label83";
            label83.Size = new System.Drawing.Size(54, 13);
            label83.TabIndex = 54;
            label83.Text = "Web U/N";
            // 
            // txtWebUsername
            // 
            txtWebUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtWebUsername.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtWebUsername.Location = new System.Drawing.Point(95, 18);
            txtWebUsername.Name = "txtWebUsername";
            txtWebUsername.Size = new System.Drawing.Size(111, 20);
            txtWebUsername.TabIndex = 55;
            txtWebUsername.TextChanged += new System.EventHandler(setChangesMadeAsTrue);
            // 
            // label84
            // 
            label84.AutoSize = true;
            label84.ForeColor = System.Drawing.Color.Black;
            label84.Location = new System.Drawing.Point(7, 46);
            label84.Name = "label84";
            label84.Size = new System.Drawing.Size(56, 13);
            label84.TabIndex = 56;
            label84.Text = "Web P/W";
            // 
            // txtWebPassword
            // 
            txtWebPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtWebPassword.Location = new System.Drawing.Point(95, 44);
            txtWebPassword.Multiline = true;
            txtWebPassword.Name = "txtWebPassword";
            txtWebPassword.Size = new System.Drawing.Size(111, 43);
            txtWebPassword.TabIndex = 57;
            txtWebPassword.TextChanged += new System.EventHandler(setChangesMadeAsTrue);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(cmbSalesCategories);
            groupBox4.Controls.Add(btnAddCompanyCategory);
            groupBox4.Controls.Add(dgvSalesCategories);
            groupBox4.ForeColor = System.Drawing.Color.MediumBlue;
            groupBox4.Location = new System.Drawing.Point(782, 174);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(187, 147);
            groupBox4.TabIndex = 22;
            groupBox4.TabStop = false;
            groupBox4.Text = "Categories";
            // 
            // cmbSalesCategories
            // 
            cmbSalesCategories.DropDownWidth = 200;
            cmbSalesCategories.FormattingEnabled = true;
            cmbSalesCategories.Location = new System.Drawing.Point(6, 122);
            cmbSalesCategories.Name = "cmbSalesCategories";
            cmbSalesCategories.Size = new System.Drawing.Size(110, 21);
            cmbSalesCategories.TabIndex = 40;
            // 
            // btnAddCompanyCategory
            // 
            btnAddCompanyCategory.ForeColor = System.Drawing.Color.Black;
            btnAddCompanyCategory.Location = new System.Drawing.Point(119, 121);
            btnAddCompanyCategory.Name = "btnAddCompanyCategory";
            btnAddCompanyCategory.Size = new System.Drawing.Size(62, 23);
            btnAddCompanyCategory.TabIndex = 39;
            btnAddCompanyCategory.Text = "Add";
            btnAddCompanyCategory.UseVisualStyleBackColor = true;
            btnAddCompanyCategory.Click += new System.EventHandler(btnAddCompanyCategory_Click);
            // 
            // dgvSalesCategories
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvSalesCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvSalesCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSalesCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Category});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.MediumBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvSalesCategories.DefaultCellStyle = dataGridViewCellStyle2;
            dgvSalesCategories.Location = new System.Drawing.Point(6, 16);
            dgvSalesCategories.Name = "dgvSalesCategories";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvSalesCategories.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvSalesCategories.RowHeadersWidth = 5;
            dgvSalesCategories.Size = new System.Drawing.Size(175, 103);
            dgvSalesCategories.TabIndex = 38;
            dgvSalesCategories.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvSalesCategories_CellEndEdit);
            dgvSalesCategories.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(dgvSalesCategories_UserAddedRow);
            dgvSalesCategories.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dgvSalesCategories_UserDeletingRow);
            // 
            // Category
            // 
            Category.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Category.DataPropertyName = "Category";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            Category.DefaultCellStyle = dataGridViewCellStyle4;
            Category.HeaderText = "";
            Category.Name = "Category";
            Category.ReadOnly = true;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(pbCompanyLogo);
            groupBox7.Controls.Add(btnPasteCompanyLogo);
            groupBox7.Controls.Add(btnDeleteCompanyLogo);
            groupBox7.ForeColor = System.Drawing.Color.MediumBlue;
            groupBox7.Location = new System.Drawing.Point(782, 11);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(187, 155);
            groupBox7.TabIndex = 21;
            groupBox7.TabStop = false;
            groupBox7.Text = "Company Logo";
            // 
            // pbCompanyLogo
            // 
            pbCompanyLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pbCompanyLogo.Location = new System.Drawing.Point(7, 18);
            pbCompanyLogo.Name = "pbCompanyLogo";
            pbCompanyLogo.Size = new System.Drawing.Size(173, 103);
            pbCompanyLogo.TabIndex = 4;
            pbCompanyLogo.TabStop = false;
            // 
            // btnPasteCompanyLogo
            // 
            btnPasteCompanyLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnPasteCompanyLogo.ForeColor = System.Drawing.SystemColors.ControlText;
            btnPasteCompanyLogo.Image = global::NORNEREN.Properties.Resources.clipboard_sign;
            btnPasteCompanyLogo.Location = new System.Drawing.Point(128, 124);
            btnPasteCompanyLogo.Name = "btnPasteCompanyLogo";
            btnPasteCompanyLogo.Size = new System.Drawing.Size(25, 25);
            btnPasteCompanyLogo.TabIndex = 10;
            btnPasteCompanyLogo.TabStop = false;
            toolTip1.SetToolTip(btnPasteCompanyLogo, "Paste Image");
            btnPasteCompanyLogo.UseVisualStyleBackColor = true;
            btnPasteCompanyLogo.Click += new System.EventHandler(btnPasteCompanyLogo_Click);
            // 
            // btnDeleteCompanyLogo
            // 
            btnDeleteCompanyLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnDeleteCompanyLogo.ForeColor = System.Drawing.SystemColors.ControlText;
            btnDeleteCompanyLogo.Image = global::NORNEREN.Properties.Resources.cross;
            btnDeleteCompanyLogo.Location = new System.Drawing.Point(156, 124);
            btnDeleteCompanyLogo.Name = "btnDeleteCompanyLogo";
            btnDeleteCompanyLogo.Size = new System.Drawing.Size(24, 25);
            btnDeleteCompanyLogo.TabIndex = 11;
            btnDeleteCompanyLogo.TabStop = false;
            toolTip1.SetToolTip(btnDeleteCompanyLogo, "Delete Image");
            btnDeleteCompanyLogo.UseVisualStyleBackColor = true;
            btnDeleteCompanyLogo.Click += new System.EventHandler(btnDeleteCompanyLogo_Click);
            // 
            // gbOtherInfo
            // 
            gbOtherInfo.Controls.Add(txtLastModifiedOn);
            gbOtherInfo.Controls.Add(label37);
            gbOtherInfo.Controls.Add(txtCreatedOn);
            gbOtherInfo.Controls.Add(label38);
            gbOtherInfo.Controls.Add(txtLastModifiedBy);
            gbOtherInfo.Controls.Add(label40);
            gbOtherInfo.Controls.Add(txtCreatedBy);
            gbOtherInfo.Controls.Add(label41);
            gbOtherInfo.ForeColor = System.Drawing.Color.MediumBlue;
            gbOtherInfo.Location = new System.Drawing.Point(8, 494);
            gbOtherInfo.Name = "gbOtherInfo";
            gbOtherInfo.Size = new System.Drawing.Size(961, 48);
            gbOtherInfo.TabIndex = 20;
            gbOtherInfo.TabStop = false;
            gbOtherInfo.Text = "Other Information";
            // 
            // txtLastModifiedOn
            // 
            txtLastModifiedOn.Location = new System.Drawing.Point(551, 17);
            txtLastModifiedOn.Name = "txtLastModifiedOn";
            txtLastModifiedOn.ReadOnly = true;
            txtLastModifiedOn.Size = new System.Drawing.Size(99, 20);
            txtLastModifiedOn.TabIndex = 29;
            txtLastModifiedOn.TabStop = false;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(463, 20);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(87, 13);
            label37.TabIndex = 28;
            label37.Text = "Last Modified On";
            // 
            // txtCreatedOn
            // 
            txtCreatedOn.Location = new System.Drawing.Point(73, 17);
            txtCreatedOn.Name = "txtCreatedOn";
            txtCreatedOn.ReadOnly = true;
            txtCreatedOn.Size = new System.Drawing.Size(99, 20);
            txtCreatedOn.TabIndex = 27;
            txtCreatedOn.TabStop = false;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.ForeColor = System.Drawing.Color.Black;
            label38.Location = new System.Drawing.Point(9, 20);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(61, 13);
            label38.TabIndex = 26;
            label38.Text = "Created On";
            // 
            // txtLastModifiedBy
            // 
            txtLastModifiedBy.Location = new System.Drawing.Point(751, 17);
            txtLastModifiedBy.Name = "txtLastModifiedBy";
            txtLastModifiedBy.ReadOnly = true;
            txtLastModifiedBy.Size = new System.Drawing.Size(200, 20);
            txtLastModifiedBy.TabIndex = 25;
            txtLastModifiedBy.TabStop = false;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.ForeColor = System.Drawing.Color.Black;
            label40.Location = new System.Drawing.Point(661, 20);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(85, 13);
            label40.TabIndex = 24;
            label40.Text = "Last Modified By";
            // 
            // txtCreatedBy
            // 
            txtCreatedBy.Location = new System.Drawing.Point(246, 17);
            txtCreatedBy.Name = "txtCreatedBy";
            txtCreatedBy.ReadOnly = true;
            txtCreatedBy.Size = new System.Drawing.Size(205, 20);
            txtCreatedBy.TabIndex = 23;
            txtCreatedBy.TabStop = false;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.ForeColor = System.Drawing.Color.Black;
            label41.Location = new System.Drawing.Point(183, 20);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(59, 13);
            label41.TabIndex = 22;
            label41.Text = "Created By";
            // 
            // gbAccountFunctions
            // 
            gbAccountFunctions.Controls.Add(label94);
            gbAccountFunctions.Controls.Add(txtCheckedBy);
            gbAccountFunctions.Controls.Add(txtDateChecked);
            gbAccountFunctions.Controls.Add(cbQAChecked);
            gbAccountFunctions.Controls.Add(label55);
            gbAccountFunctions.Controls.Add(txtApprovedBy);
            gbAccountFunctions.Controls.Add(cmbCurrency);
            gbAccountFunctions.Controls.Add(label46);
            gbAccountFunctions.Controls.Add(cmbDefaultVATCode);
            gbAccountFunctions.Controls.Add(label42);
            gbAccountFunctions.Controls.Add(txtDateOnStop);
            // 
            // InitializeComponentPart2
            // 
            InitializeComponentPart2();
            // 
            // InitializeComponentPart3
            // 
            InitializeComponentPart3();
            // 
            // InitializeComponentPart4
            // 
            InitializeComponentPart4();
            // 
            // InitializeComponentPart5
            // 
            InitializeComponentPart5();
            // 
            // InitializeComponentPart6
            // 
            InitializeComponentPart6();
        }
    }
}

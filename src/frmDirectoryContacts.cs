/*
 * Lets the user browse, search, view and edit contact records stored through DevExpress XPO. The
 * constructor sets up the search columns, the communications table schema, the category combo
 * boxes and the labels taken from global settings. The Load event then picks one of three modes:
 * lookup, opened from the shell, or a single contact given by ID. In lookup and shell modes
 * populateDataGridView fills the grid. In single-contact mode loadContactRecord fills the edit
 * controls and stores the record in the shared contact field, which saveContactRecord later writes
 * back. The changesMade flag is set by a shared change handler and reset after each load and each
 * successful save.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using EasySQLSearchControl;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    public partial class frmDirectoryContacts : Form
    {
        #region Variable Declarations
        #region Class Level Variables
        private string programmersFilter = "";
        /// <summary>
        /// Contact ID passed to the constructor as a string. Load converts it with Convert.ToInt32
        /// only in single-contact mode, so in that mode it must hold a whole number.
        /// </summary>
        string lookupContactID;
        /// <summary>
        /// Dirty flag. It is set by setChangesMadeAsTrue and cleared to false once
        /// loadContactRecord has filled the controls and once saveContactRecord has saved.
        /// </summary>
        bool changesMade = false;
        /// <summary>
        /// The record currently shown. loadContactRecord and saveContactRecord both assign it. When
        /// the ID box holds an existing ID, saveContactRecord writes the controls onto this same
        /// object, so a record must have been loaded first.
        /// </summary>
        public tblContacts contact;
        public bool useSelected;
        /// <summary>
        /// Public and read in Load, so a caller must set it before the form is shown. When it is
        /// false and the form is not a lookup, the form opens as a single-record editor.
        /// </summary>
        public bool loadedFromShell;
        /// <summary>
        /// Zero means all contacts. Any other value is a company key: the search then runs over
        /// company-contact link rows, the search fields gain a "Contact_ID." prefix, and a newly
        /// saved contact is linked to this company.
        /// </summary>
        int companyFilter = 0;
        int rowID = 0;
        /// <summary>
        /// Empty in-memory table for contact communications. The constructor gives it eleven typed
        /// columns.
        /// </summary>
        DataTable dtContactComms = new DataTable();
        /// <summary>
        /// Copied from the constructor's isLookup argument. Load uses it to show the select-contact
        /// button.
        /// </summary>
        private bool islookup = false;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private GroupBox gbContacts;
        private GroupBox gbRelatedCompanies;
        private Button btnRemoveContactCompanyRelation;
        private Button btnAddContactCompanyRelation;
        private Panel pnlRelatedCompanyButtons;
        private GroupBox gbSearchFilter;
        /// <summary>
        /// Search builder that supplies the criteria string for populateDataGridView. The
        /// constructor routes its update requests to btnRefresh_Click.
        /// </summary>
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private Button btnRefresh;
        private Label label6;
        private TextBox txtContactSurname;
        private Label label5;
        private TextBox txtContactFornames;
        private Label label4;
        private TextBox txtContactInitials;
        private Label label3;
        private Label label2;
        private TextBox txtContactIDNo;
        private Label label1;
        private GroupBox gbGeneral;
        private GroupBox gbContactDetails;
        private CheckBox cbFaxPrefered;
        private TextBox txtContactFaxDirect;
        private Label label24;
        private TextBox txtContactEmailWork;
        private Label label23;
        private TextBox txtContactEmailPrivate;
        private Label label22;
        private TextBox txtContactTelephoneWork;
        private Button btnDialContactHome;
        private Button btnDialContactMobile;
        private Button btnDialContactWork;
        private Label label20;
        private TextBox txtContactTelephoneMobile;
        private Label label19;
        private TextBox txtContactTelephoneHome;
        private Label label18;
        private GroupBox gbAddressDetails;
        private Label label21;
        private TextBox txtContactPostcode;
        private Label label17;
        private TextBox txtContactCounty;
        private Label label16;
        private TextBox txtContactTownCity;
        private Label label15;
        private TextBox txtContactAddress3;
        private Label label14;
        private TextBox txtContactAddress2;
        private Label label13;
        private TextBox txtContactAddress1;
        private Label label12;
        private Button btnViewOtherLinkedAddress;
        private GroupBox gbNotes;
        private TextBox txtContactNotes;
        private ComboBox cmbContactCategory2;
        private ComboBox cmbContactCategory1;
        private Label label8;
        private Label label7;
        private Button btnLookupAddress;
        private GroupBox gbOtherInfo;
        private TextBox txtLastModifiedOn;
        private Label label25;
        private TextBox txtCreatedOn;
        private Label label11;
        private TextBox txtLastModifiedBy;
        private Label label10;
        private TextBox txtCreatedBy;
        private Label label9;
        private ListView lbContactCompanyRelations;
        private TextBox txtContactCountry;
        private GroupBox groupBox1;
        private Button btnSelectContactForUse;
        private Button btnNewContact;
        private GroupBox gbTasks;
        private Button button9;
        private Button btnAddTask;
        private Button button7;
        private Button button6;
        private Button btnAddPhonecall;
        private Button btnAddApointment;
        private Button btnAddReminder;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel1;
        private DataGridView dgvContactCommunications;
        /// <summary>
        /// A ComboBox despite its prefix. Only its Text is read and written, so a title the list
        /// does not contain can still be typed and saved.
        /// </summary>
        private ComboBox txtContactTitle;
        private Button btnEmailContactWork;
        private Button btnEmailContactPrivate;
        private ContextMenuStrip contextMenuStrip1;
        private TextBox txtContactPosition;
        private Button btnLookupContactAddress;
        private CheckBox exportToOutlook;
        private ToolStripMenuItem exportListToCSVFileToolStripMenuItem;
        private ToolStripMenuItem showGridOnlyToolStripMenuItem;
        private ToolStripMenuItem showBottomPanelToolStripMenuItem;
        private Panel panel2;
        private Button btnImportEmail;
        private Button btnCreateContactCommIn;
        private Button btnAddContactAttachment;
        private OpenFileDialog openFileDialog1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem deleteCommunicationToolStripMenuItem;
        private Label lblDOB;
        private Button btnExportToOutlook;
        private Label lblCustomDate;
        private CheckBox cbCustomCheckbox;
        /// <summary>
        /// Masked date input. saveContactRecord treats the mask's empty text "  /  /" as no date.
        /// </summary>
        private MaskedTextBox txtCustomDate;
        private CheckBox cbArchived;
        private GroupBox groupBox2;
        private CheckBox cbShowArchived;
        private Panel panel3;
        /// <summary>
        /// populateDataGridView binds this grid either to an XPCollection of contacts or to a plain
        /// array of contacts.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn ID;
        private DevExpress.XtraGrid.Columns.GridColumn Forenames;
        private DevExpress.XtraGrid.Columns.GridColumn Surname;
        private DevExpress.XtraGrid.Columns.GridColumn Position;
        private DevExpress.XtraGrid.Columns.GridColumn Email_Work;
        private DevExpress.XtraGrid.Columns.GridColumn Email_Private;
        private DevExpress.XtraGrid.Columns.GridColumn Telephone_Work;
        private DevExpress.XtraGrid.Columns.GridColumn Telephone_Mobile;
        private DevExpress.XtraGrid.Columns.GridColumn Telephone_Private;
        private DevExpress.XtraGrid.Columns.GridColumn Export_To_Outlook;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Category_1;
        private DevExpress.XtraGrid.Columns.GridColumn Category_2;
        private DevExpress.XtraGrid.Columns.GridColumn County;
        private DevExpress.XtraGrid.Columns.GridColumn Postcode;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Contact_Title;
        private Button btnSelectAlternativeWork;
        private Button btnSelectAlternativePrivate;
        private ToolTip toolTip1;
        private TabPage tabPage3;
        private Label lblSalesOrders;
        private Button btnCSVSalesOrders;
        private DataGridView dgvSalesOrders;
        private DevExpress.XtraGrid.Columns.GridColumn Notes;
        private DevExpress.XtraGrid.Columns.GridColumn Custom_Checkbox;
        private DevExpress.XtraGrid.Columns.GridColumn Custom_Date;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem deleteContactToolStripMenuItem;
        private ToolStripMenuItem changeSubjectToolStripMenuItem;
        private DataGridViewTextBoxColumn Communication_ID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn Sending_Object_Type;
        private DataGridViewTextBoxColumn Sending_Object_ID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn Communication_Subject;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Button btnChangeProductCode;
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
        private DataGridViewTextBoxColumn SOVAT_Amount;
        private DataGridViewTextBoxColumn SONet_Price;
        private DataGridViewTextBoxColumn SOGross_Value;
        private DataGridViewCheckBoxColumn SOTBA;
        private DataGridViewCheckBoxColumn SOCancelled;
        private DataGridViewTextBoxColumn Required_Deliveries;
        private DataGridViewTextBoxColumn SODate_Cancelled;
        private DataGridViewTextBoxColumn SONotes;
        private DataGridViewTextBoxColumn SOExternal_Reference;
        private DataGridViewCheckBoxColumn SOFree_Issue_Material;
        private DataGridViewTextBoxColumn SOInternal_Notes;
        private DataGridViewTextBoxColumn SOExternal_Notes;
        private DataGridViewTextBoxColumn SOQA_Notes;
        private DataGridViewTextBoxColumn SOStatus;
        private DataGridViewCheckBoxColumn Cancelled;
        private Button btnCreateContactDocument;
        /// <summary>
        /// Date of birth input. It is hidden when the "Show DOB in Contacts" setting is false, and
        /// both load and save skip the date while it is not Visible.
        /// </summary>
        private MaskedTextBox txtDOB;
        #endregion

        #endregion


        #region Constructors

        /// <summary>
        /// InitializeComponent has to run first because every later step touches designer controls.
        /// The defaulted CompanyFilter of 0 gives the unfiltered contact list.
        /// </summary>
        public frmDirectoryContacts(string lookupID, bool isLookup, int CompanyFilter = 0)
        {
            InitializeComponent();
            tabPage2.Tag = "";
            companyFilter = CompanyFilter;
            islookup = isLookup;
            // Every update request from the search control takes the same refresh path as the
            // Refresh button.
            easySQLSearchStringBuilder1.updateRequested += new EasySQLSearchControl.EasySQLSearchStringBuilder.UpdateRequested(btnRefresh_Click);
            lookupContactID = lookupID;
            // Turned off so the communications grid shows only its designer-defined columns and
            // not one per table column.
            dgvContactCommunications.AutoGenerateColumns = false;
            // Restores the saved layout of gridView1, keyed by grid name and form name. Load
            // repeats the call after it has changed which panels are visible.
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, false);
            // Columns are added by name and type. Any rows later loaded into this table must match
            // these names.
            dtContactComms.Columns.Add("Communication_ID", typeof(int));
            dtContactComms.Columns.Add("Sending_Object_Type", typeof(string));
            dtContactComms.Columns.Add("Sending_Object_ID", typeof(int));
            dtContactComms.Columns.Add("Related_Company", typeof(string));
            dtContactComms.Columns.Add("Related_Contact", typeof(int));
            dtContactComms.Columns.Add("Communication_Subject", typeof(string));
            dtContactComms.Columns.Add("Communication_Content", typeof(string));
            dtContactComms.Columns.Add("Communication_Type", typeof(string));
            dtContactComms.Columns.Add("Date_Added", typeof(DateTime));
            dtContactComms.Columns.Add("Communication_Had_Attachment", typeof(bool));
            dtContactComms.Columns.Add("Communication_By", typeof(string));

            // Existing columns are removed so the set below is the only one. Display names match
            // in both branches, and only the field paths differ.
            easySQLSearchStringBuilder1.removeAllSearchColumns();
            if (companyFilter == 0)
            {
                // Each call pairs a display name with a field path. "Fornames" is the property's
                // own spelling, not the label's.
                easySQLSearchStringBuilder1.addSearchColumn("Title", "Title");
                easySQLSearchStringBuilder1.addSearchColumn("Forenames", "Fornames");
                easySQLSearchStringBuilder1.addSearchColumn("Surname", "Surname");
                easySQLSearchStringBuilder1.addSearchColumn("Position", "Position");
                easySQLSearchStringBuilder1.addSearchColumn("Category 1", "Category_1");
                easySQLSearchStringBuilder1.addSearchColumn("Category 2", "Category_2");
                easySQLSearchStringBuilder1.addSearchColumn("Email Address Private", "Email_Address_Private");
                easySQLSearchStringBuilder1.addSearchColumn("Email Address Work", "Email_Address_Work");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Home", "Tel_Number_Home");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Mobile", "Tel_Number_Mobile");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Work", "Tel_Number_Work");
                easySQLSearchStringBuilder1.addSearchColumn("Notes", "Notes");
                // Index 2 is the third column added, "Surname", so the search starts on surname.
                easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[2];
            }
            else
            {
                // In company mode the query runs over tblContacts_Companies, so each path goes
                // through that row's Contact_ID reference to reach the contact field.
                easySQLSearchStringBuilder1.addSearchColumn("Title", "Contact_ID.Title");
                easySQLSearchStringBuilder1.addSearchColumn("Forenames", "Contact_ID.Fornames");
                easySQLSearchStringBuilder1.addSearchColumn("Surname", "Contact_ID.Surname");
                easySQLSearchStringBuilder1.addSearchColumn("Position", "Contact_ID.Position");
                easySQLSearchStringBuilder1.addSearchColumn("Category 1", "Contact_ID.Category_1");
                easySQLSearchStringBuilder1.addSearchColumn("Category 2", "Contact_ID.Category_2");
                easySQLSearchStringBuilder1.addSearchColumn("Email Address Private", "Contact_ID.Email_Address_Private");
                easySQLSearchStringBuilder1.addSearchColumn("Email Address Work", "Contact_ID.Email_Address_Work");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Home", "Contact_ID.Tel_Number_Home");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Mobile", "Contact_ID.Tel_Number_Mobile");
                easySQLSearchStringBuilder1.addSearchColumn("Tel Number Work", "Contact_ID.Tel_Number_Work");
                easySQLSearchStringBuilder1.addSearchColumn("Notes", "Contact_ID.Notes");
                easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[2];
            }
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            // Populate Combo Boxes:
            XPCollection<tblContactCategories> xpccContactCategories = new XPCollection<tblContactCategories>();
            // Each category combo gets its own loaded collection. WinForms shares one currency
            // position between controls bound to the same data source, so sharing a collection
            // would make picking in one box change the other.
            xpccContactCategories.Load();
            cmbContactCategory1.DataSource = xpccContactCategories;
            cmbContactCategory1.DisplayMember = "Category";
            // Both members are Category, so the selected value and the text saved into Category_1
            // or Category_2 are the category string itself.
            cmbContactCategory1.ValueMember = "Category";

            XPCollection<tblContactCategories> xpccContactCategories2 = new XPCollection<tblContactCategories>();
            xpccContactCategories2.Load();
            cmbContactCategory2.DataSource = xpccContactCategories2;
            cmbContactCategory2.DisplayMember = "Category";
            cmbContactCategory2.ValueMember = "Category";

            // Global settings are fetched by name. When one is missing, GetObjectByKey yields null
            // and the designer's default label text stays.
            tblGlobalSettings customDateName = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Custom Date");
            tblGlobalSettings customCheckBoxName = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Custom Checkbox");
            // Hiding the DOB controls here also switches off DOB handling in loadContactRecord and
            // saveContactRecord, because both test txtDOB.Visible.
            if(!Common.getGlobalSetting("Show DOB in Contacts").BoolValue)
            {
                this.lblDOB.Visible = false;
                this.txtDOB.Visible = false;
            }
            if (customDateName != null)
            {
                lblCustomDate.Text = customDateName.StringValue;
            }
            if (customCheckBoxName != null)
            {
                cbCustomCheckbox.Text = customCheckBoxName.StringValue;
            }
            Communications.refrshCommunicationsInDatatable("");
            Communications.refrshEmailsInDatatable("");

            dgvSalesOrders.Tag = "";
        }
        #endregion

        /// <summary>
        /// Picks the form's mode. A lookup shows the select button next to the grid. A form not
        /// opened from the shell hides the grid, the search and the select button, shrinks to the
        /// detail panel and loads lookupContactID. A form opened from the shell keeps the grid and
        /// hides only the select button.
        /// </summary>
        private void frmFileContacts_Load(object sender, EventArgs e)
        {

            // Enables the document button only when the user's permission check returns true.
            // Otherwise the button keeps its designer state.
            if (Common.getUserPermissionValue("comDocumentsToolStripMenuItem", "subMenuItemMap"))
            {
                btnCreateContactDocument.Enabled = true;
            }
            Tag = "directoryContacts";
            if (islookup)
            {
                btnSelectContactForUse.Visible = true;
            }
            else if (loadedFromShell == false)
            {
                panel3.Visible = false;
                btnSelectContactForUse.Visible = false;
                gbSearchFilter.Visible = false;
                // With the grid and search hidden, the height becomes the detail panel plus 30
                // pixels for the window frame.
                Height = panel1.Height + 30;
                loadContactRecord(lookupContactID);
            }
            else
            {
                btnSelectContactForUse.Visible = false;
            }
            // Runs again after the visibility changes above.
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, false);
        }
        #region Methods

        #region Class Level Methods
        /// <summary>
        /// Queries contacts that match the search builder's criteria and binds them to the given
        /// grid. Every call opens a new Session on the default connection string, so grid rows are
        /// different object instances from the ones loadContactRecord and saveContactRecord use
        /// through Session.DefaultSession.
        /// </summary>
        private void populateDataGridView(DevExpress.XtraGrid.GridControl gView)
        {
            try
            {
                DevExpress.Xpo.Session Session = new DevExpress.Xpo.Session();
                Session.ConnectionString = XpoDefault.ConnectionString;
                if (companyFilter == 0)
                {
                    XPCollection<tblContacts> xpccContacts = new XPCollection<tblContacts>(Session);
                    // By default archived contacts are left out. A false Archived and a NULL
                    // Archived both count as not archived.
                    xpccContacts.CriteriaString = easySQLSearchStringBuilder1.getString("(Archived = 0 OR Archived IS NULL) ", true);
                    // Show Archived rebuilds the criteria with an empty base condition, which
                    // replaces the line above and lets archived contacts through.
                    if(cbShowArchived.Checked) { xpccContacts.CriteriaString = easySQLSearchStringBuilder1.getString("", true);}
                    xpccContacts.Load();
                    gView.DataSource = xpccContacts;
                    gView.Update();
                }
                else
                {
                    XPCollection<tblContacts_Companies> xpccContacts = new XPCollection<tblContacts_Companies>(Session);
                    // Company mode starts from the link rows whose Company_ID equals the filter.
                    // For example, a filter of 12 gives the base condition "Company_ID = 12".
                    xpccContacts.CriteriaString = easySQLSearchStringBuilder1.getString("Company_ID = " + companyFilter.ToString(), true);
                    xpccContacts.Load();
                    // Link rows are reduced to their contacts so the grid columns bind to
                    // tblContacts properties in both modes. A contact with two link rows to the
                    // same company appears twice.
                    tblContacts[] contacts = new tblContacts[xpccContacts.Count];
                    for (int i = 0; i < xpccContacts.Count; i++)
                    {
                        contacts[i] = xpccContacts[i].Contact_ID;
                    }
                    gView.DataSource = contacts;
                    gView.Update();
                }
            }
            catch (Exception ex)
            {
                // The user sees any query or binding error, and the grid keeps whatever it was
                // bound to before.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }
        private void setColumns()
        {

        }

        #endregion

        #region Form events

        #region Executed on change

        /// <summary>
        /// Also serves as the search builder's update handler, so both callers rebuild the grid
        /// from the current criteria.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateDataGridView(this.gridControl1);
            setColumns();
        }

        /// <summary>
        /// Shared change handler that marks the form as edited. The load and save methods clear the
        /// flag again.
        /// </summary>
        private void setChangesMadeAsTrue(object sender, EventArgs e)
        {
            changesMade = true;
        }

        #endregion

        #endregion

        #region Data Loading Methods

        /// <summary>
        /// Resets the form, fetches the contact by key from the default session, copies each field
        /// into its control and then lists the related companies. Convert.ToInt32 throws on a
        /// non-numeric ID, and this method does not catch that. An unknown key only shows a message
        /// and leaves the form cleared.
        /// </summary>
        public void loadContactRecord(string Contact_ID)
        {
            clearFormData();
            tblContacts dbContact = Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(Contact_ID));
            if (dbContact != null)
            {
                // Stored before the controls are filled because loadRelatedCompanies and
                // saveContactRecord both read this field.
                contact = dbContact;

                txtContactIDNo.Text = contact.Contact_ID.ToString();
                txtContactTitle.Text = contact.Title;
                txtContactFornames.Text = contact.Fornames;
                txtContactInitials.Text = contact.Initials;
                txtContactSurname.Text = contact.Surname;
                txtContactPosition.Text = contact.Position;
                cmbContactCategory1.Text = contact.Category_1;
                cmbContactCategory2.Text = contact.Category_2;
                cbArchived.Checked = contact.Archived;
                try
                {
                    // Dates on or before 1900-01-01 count as "no date". That matches
                    // saveContactRecord, which stores 1900-01-01 for an empty DOB. A stored
                    // 1900-01-01 shows as blank, while 1975-06-03 shows as its short date. Any
                    // exception here is swallowed and the DOB box stays as cleared.
                    if (txtDOB.Visible)
                    {
                        DateTime dummyDate = contact.DOB;
                        if (contact.DOB > new DateTime(1900, 1, 1))
                        {
                            txtDOB.Text = contact.DOB.ToShortDateString();
                        }
                        else
                        {
                            txtDOB.Text = "";
                        }
                    }
                }
                catch { }
                txtContactAddress1.Text = contact.Address_1;
                txtContactAddress2.Text = contact.Address_2;
                txtContactAddress3.Text = contact.Address_3;
                txtContactTownCity.Text = contact.Town;
                txtContactCounty.Text = contact.County;
                txtContactPostcode.Text = contact.Postcode;
                txtContactCountry.Text = contact.Country;
                txtContactTelephoneHome.Text = contact.Tel_Number_Home;
                txtContactTelephoneMobile.Text = contact.Tel_Number_Mobile;
                txtContactTelephoneWork.Text = contact.Tel_Number_Work;
                txtContactEmailPrivate.Text = contact.Email_Address_Private;
                txtContactEmailWork.Text = contact.Email_Address_Work;
                txtContactFaxDirect.Text = contact.Fax_Number_Direct;
                cbFaxPrefered.Checked = contact.Fax_Preferred;
                exportToOutlook.Checked = contact.Export_To_Outlook;
                txtContactNotes.Text = contact.Notes;
                // Created_By holds a personnel key, and the box shows that person's logon name. If
                // no personnel record matches, the box keeps the value clearFormData left.
                tblPersonnel creator = Session.DefaultSession.GetObjectByKey<tblPersonnel>(contact.Created_By);
                if (creator != null)
                {
                    txtCreatedBy.Text = creator.Logon_Name;
                }
                tblPersonnel editor = Session.DefaultSession.GetObjectByKey<tblPersonnel>(contact.Modified_By);
                if (editor != null)
                {
                    txtLastModifiedBy.Text = editor.Logon_Name;
                }
                // Created_On and Modified_On are stored as text, the short date string written at
                // save time.
                txtCreatedOn.Text = contact.Created_On;
                txtLastModifiedOn.Text = contact.Modified_On;

                DateTime dummydate = contact.Custom_Date;
                // saveContactRecord writes 0001-01-01 for an empty custom date. That value is
                // below the 0002-02-02 threshold, so it shows as blank here.
                if (contact.Custom_Date > new DateTime(2, 2, 2))
                {
                    txtCustomDate.Text = contact.Custom_Date.ToShortDateString();
                }
                else
                {
                    txtCustomDate.Text = "";
                }
                cbCustomCheckbox.Checked = contact.Custom_Checkbox;

                // Brings the first tab forward so each loaded contact opens on the same page.
                tabControl1.SelectedTab = tabPage1;
                // Cleared only after every control has been filled, so a freshly loaded record
                // starts unedited.
                changesMade = false;
                // Needs contact to be set, which the assignment above does.
                loadRelatedCompanies();
            }
            else
            {
                MessageBox.Show("Record not found for Contact with ID of " + Contact_ID);
            }
        }

        /// <summary>
        /// Lists the company links of the current contact as "company ID - company name", for
        /// example "7 - Acme Ltd". Each item's Tag holds the link row's Contact_Company value. Link
        /// rows with no company are skipped.
        /// </summary>
        private void loadRelatedCompanies()
        {
            lbContactCompanyRelations.Items.Clear();
            XPCollection<tblContacts_Companies> xpccRelatedCompanies = new XPCollection<tblContacts_Companies>();
            // The criteria are built from contact's integer key, so contact must not be null when
            // this runs.
            xpccRelatedCompanies.CriteriaString = "Contact_ID = " + contact.Contact_ID.ToString();
            xpccRelatedCompanies.Load();
            int numItems = xpccRelatedCompanies.Count;
            foreach (tblContacts_Companies tblCC in xpccRelatedCompanies)
            {
                if (tblCC.Company_ID != null)
                {
                    int itemIndex = lbContactCompanyRelations.Items.Add((tblCC.Company_ID.Company_ID.ToString() + " - " + tblCC.Company_ID.Company_Name)).Index;
                    lbContactCompanyRelations.Items[itemIndex].Tag = tblCC.Contact_Company;
                }
            }
        }

        #endregion
        #region Record Saving Methods
        /// <summary>
        /// Behaviour depends on the ID box. Empty text saves nothing. "NEW" builds a fresh record
        /// stamped with the creator and creation date. Any other text writes the controls onto the
        /// loaded contact object. Afterwards the ID box shows the saved key, so the next save
        /// updates that record.
        /// </summary>
        private void saveContactRecord()
        {
            tblContacts dbContact = new tblContacts();
            if (txtContactIDNo.Text != "")
            {
                if (txtContactIDNo.Text == "NEW")
                {
                    // The current user's ID from the shell is converted to the integer personnel
                    // key.
                    dbContact.Created_By = Convert.ToInt32(frmShell.User_ID);
                    dbContact.Created_On = DateTime.Now.ToShortDateString();
                }
                else
                {
                    dbContact = contact;
                }
                dbContact.Title = txtContactTitle.Text;
                dbContact.Fornames = txtContactFornames.Text;
                // Initials always end with a dot when present. "JS" becomes "JS.", "J.S." stays as
                // it is, and an empty box stores "".
                if(txtContactInitials.Text.Length > 0)
                {
                    if(txtContactInitials.Text.EndsWith("."))
                    {
                        dbContact.Initials = txtContactInitials.Text;
                    }
                    else
                    {
                        dbContact.Initials = txtContactInitials.Text + ".";
                    }
                }
                else
                {
                    dbContact.Initials = "";
                }
                dbContact.Surname = txtContactSurname.Text;
                dbContact.Position = txtContactPosition.Text;
                dbContact.Category_1 = cmbContactCategory1.Text;
                dbContact.Category_2 = cmbContactCategory2.Text;
                // There are three DOB cases. A visible, filled box that parses is stored. A
                // visible, empty box stores 1900-01-01, which loadContactRecord shows as blank. A
                // hidden box leaves DOB untouched. Text that fails to parse also leaves the stored
                // DOB unchanged.
                if(txtDOB.Visible && txtDOB.Text != "")
                {
                    DateTime temp = new DateTime();
                    if( DateTime.TryParse(txtDOB.Text, out temp))
                    {
                        dbContact.DOB = temp;
                    }
                }
                else if(txtDOB.Visible)
                {
                    dbContact.DOB = new DateTime(1900, 1, 1);
                }
                dbContact.Archived = cbArchived.Checked;
                dbContact.Address_1 = txtContactAddress1.Text;
                dbContact.Address_2 = txtContactAddress2.Text;
                dbContact.Address_3 = txtContactAddress3.Text;
                dbContact.Town = txtContactTownCity.Text;
                dbContact.County = txtContactCounty.Text;
                dbContact.Postcode = txtContactPostcode.Text;
                dbContact.Country = txtContactCountry.Text;
                dbContact.Tel_Number_Home = txtContactTelephoneHome.Text;
                dbContact.Tel_Number_Mobile = txtContactTelephoneMobile.Text;
                dbContact.Tel_Number_Work = txtContactTelephoneWork.Text;
                dbContact.Email_Address_Private = txtContactEmailPrivate.Text;
                dbContact.Email_Address_Work = txtContactEmailWork.Text;
                dbContact.Fax_Number_Direct = txtContactFaxDirect.Text;
                dbContact.Fax_Preferred = cbFaxPrefered.Checked;
                dbContact.Export_To_Outlook = exportToOutlook.Checked;
                dbContact.Notes = txtContactNotes.Text;
                // Modified fields are stamped on every save, both new and existing.
                dbContact.Modified_By = Convert.ToInt32(frmShell.User_ID);
                dbContact.Modified_On = DateTime.Now.ToShortDateString();
                // The untouched mask text means no date and stores 0001-01-01. Any other text is
                // parsed, and on failure the previous Custom_Date is kept.
                if(txtCustomDate.Text != "  /  /"){DateTime customTemp; if(DateTime.TryParse(txtCustomDate.Text, out customTemp)){dbContact.Custom_Date = customTemp;}}
                else { dbContact.Custom_Date=new DateTime(1, 1, 1); }
                dbContact.Custom_Checkbox = cbCustomCheckbox.Checked;
                try
                {
                    // The record is saved through the default session. contact then points at the
                    // saved object so later saves update it.
                    Session.DefaultSession.Save(dbContact);
                    contact = dbContact;

                    //if new record was created, add company relationship
                    if(txtContactIDNo.Text == "NEW" && companyFilter != 0)
                    {
                        // Runs only for a new contact while a company filter is active. The "NEW"
                        // test has to run before the ID box is overwritten below. The new contact
                        // is linked to the company whose key is companyFilter.
                        tblCompanies dbCompany = Session.DefaultSession.GetObjectByKey<tblCompanies>(companyFilter);
                        tblContacts_Companies newCCrelation = new tblContacts_Companies()
                        { 
                            Company_ID = dbCompany,
                            Contact_ID = dbContact
                        };
                        newCCrelation.Save();
                    }
                    // Shows the key assigned by the save. The ID box then no longer reads "NEW".
                    txtContactIDNo.Text = contact.Contact_ID.ToString();
                    changesMade = false;
                }
                catch
                {
                    // Any exception from the save or the company link ends up here. changesMade is
                    // then not cleared, and the ID box keeps its earlier text.
                    MessageBox.Show("Record Not Updated!!!", "Error");
                }
            }
        }
        #endregion
        #region Utility Methods

        /// <summary>
        /// Called by loadContactRecord before it fills the controls. The created-by and modified-by
        /// boxes are written only when a personnel record is found, so their values depend on this
        /// reset. The related-companies list is emptied here as well as in loadRelatedCompanies.
        /// </summary>
        public void clearFormData()
        {
            clearGrouboxControls(gbAddressDetails);
            clearGrouboxControls(gbContactDetails);
            clearGrouboxControls(gbContacts);
            clearGrouboxControls(gbGeneral);
            clearGrouboxControls(gbNotes);
            clearGrouboxControls(gbOtherInfo);
            clearGrouboxControls(gbRelatedCompanies);
            clearGrouboxControls(gbTasks);
            lbContactCompanyRelations.Items.Clear();
        }

        #endregion
        #endregion

    }
}

// Designer of frmDirectoryContacts, written for the fields and handlers the form's code names.
namespace NORNEREN
{
    partial class frmDirectoryContacts
    {
        /// <summary>Frees the designer components.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gbContacts = new System.Windows.Forms.GroupBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gbSearchFilter = new System.Windows.Forms.GroupBox();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbShowArchived = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNewContact = new System.Windows.Forms.Button();
            this.btnSelectContactForUse = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtContactIDNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtContactTitle = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContactFornames = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtContactInitials = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtContactSurname = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtContactPosition = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbContactCategory1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbContactCategory2 = new System.Windows.Forms.ComboBox();
            this.lblDOB = new System.Windows.Forms.Label();
            this.txtDOB = new System.Windows.Forms.MaskedTextBox();
            this.cbArchived = new System.Windows.Forms.CheckBox();
            this.gbContactDetails = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtContactTelephoneHome = new System.Windows.Forms.TextBox();
            this.btnDialContactHome = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtContactTelephoneMobile = new System.Windows.Forms.TextBox();
            this.btnDialContactMobile = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.txtContactTelephoneWork = new System.Windows.Forms.TextBox();
            this.btnDialContactWork = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.txtContactEmailPrivate = new System.Windows.Forms.TextBox();
            this.btnEmailContactPrivate = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtContactEmailWork = new System.Windows.Forms.TextBox();
            this.btnEmailContactWork = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.txtContactFaxDirect = new System.Windows.Forms.TextBox();
            this.btnSelectAlternativePrivate = new System.Windows.Forms.Button();
            this.btnSelectAlternativeWork = new System.Windows.Forms.Button();
            this.cbFaxPrefered = new System.Windows.Forms.CheckBox();
            this.gbAddressDetails = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtContactAddress1 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtContactAddress2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtContactAddress3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtContactTownCity = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtContactCounty = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtContactPostcode = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtContactCountry = new System.Windows.Forms.TextBox();
            this.btnLookupAddress = new System.Windows.Forms.Button();
            this.btnLookupContactAddress = new System.Windows.Forms.Button();
            this.btnViewOtherLinkedAddress = new System.Windows.Forms.Button();
            this.gbNotes = new System.Windows.Forms.GroupBox();
            this.txtContactNotes = new System.Windows.Forms.TextBox();
            this.gbOtherInfo = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLastModifiedBy = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtLastModifiedOn = new System.Windows.Forms.TextBox();
            this.lblCustomDate = new System.Windows.Forms.Label();
            this.txtCustomDate = new System.Windows.Forms.MaskedTextBox();
            this.cbCustomCheckbox = new System.Windows.Forms.CheckBox();
            this.exportToOutlook = new System.Windows.Forms.CheckBox();
            this.btnExportToOutlook = new System.Windows.Forms.Button();
            this.gbRelatedCompanies = new System.Windows.Forms.GroupBox();
            this.lbContactCompanyRelations = new System.Windows.Forms.ListView();
            this.pnlRelatedCompanyButtons = new System.Windows.Forms.Panel();
            this.btnAddContactCompanyRelation = new System.Windows.Forms.Button();
            this.btnRemoveContactCompanyRelation = new System.Windows.Forms.Button();
            this.gbTasks = new System.Windows.Forms.GroupBox();
            this.btnAddReminder = new System.Windows.Forms.Button();
            this.btnAddApointment = new System.Windows.Forms.Button();
            this.btnAddPhonecall = new System.Windows.Forms.Button();
            this.btnAddTask = new System.Windows.Forms.Button();
            this.btnCreateContactDocument = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnImportEmail = new System.Windows.Forms.Button();
            this.btnCreateContactCommIn = new System.Windows.Forms.Button();
            this.btnAddContactAttachment = new System.Windows.Forms.Button();
            this.dgvContactCommunications = new System.Windows.Forms.DataGridView();
            this.btnCSVSalesOrders = new System.Windows.Forms.Button();
            this.btnChangeProductCode = new System.Windows.Forms.Button();
            this.lblSalesOrders = new System.Windows.Forms.Label();
            this.dgvSalesOrders = new System.Windows.Forms.DataGridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Contact_Title = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Forenames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Surname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Position = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Email_Work = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Email_Private = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Telephone_Work = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Telephone_Mobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Telephone_Private = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Export_To_Outlook = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Category_1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Category_2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.County = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Postcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Custom_Checkbox = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Custom_Date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Communication_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sending_Object_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sending_Object_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Communication_Subject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SOSO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOSO_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOPO_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOLine_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOProduct_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOIssue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SODescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SODespatch_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOBase_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOMarkUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOUnit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOUOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOVAT_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOVAT_Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SONet_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOGross_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOTBA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SOCancelled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Required_Deliveries = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SODate_Cancelled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SONotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOExternal_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOFree_Issue_Material = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SOInternal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOExternal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOQA_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SOStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cancelled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportListToCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showBottomPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteCommunicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeSubjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Name = "panel3";
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Size = new System.Drawing.Size(1100, 280);
            // 
            // gbContacts
            // 
            this.gbContacts.Name = "gbContacts";
            this.gbContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbContacts.Text = "Contacts";
            // 
            // gridControl1
            // 
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // gbSearchFilter
            // 
            this.gbSearchFilter.Name = "gbSearchFilter";
            this.gbSearchFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSearchFilter.Size = new System.Drawing.Size(1100, 64);
            this.gbSearchFilter.Text = "Search";
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // groupBox2
            // 
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox2.Size = new System.Drawing.Size(130, 45);
            this.groupBox2.Text = "Archived";
            // 
            // cbShowArchived
            // 
            this.cbShowArchived.Name = "cbShowArchived";
            this.cbShowArchived.Location = new System.Drawing.Point(8, 18);
            this.cbShowArchived.AutoSize = true;
            this.cbShowArchived.Text = "Show Archived";
            this.cbShowArchived.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Size = new System.Drawing.Size(80, 45);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Size = new System.Drawing.Size(1100, 48);
            // 
            // btnNewContact
            // 
            this.btnNewContact.Name = "btnNewContact";
            this.btnNewContact.Location = new System.Drawing.Point(8, 16);
            this.btnNewContact.Size = new System.Drawing.Size(110, 23);
            this.btnNewContact.Text = "New Contact";
            this.btnNewContact.UseVisualStyleBackColor = true;
            this.btnNewContact.Click += new System.EventHandler(this.btnNewContact_Click);
            // 
            // btnSelectContactForUse
            // 
            this.btnSelectContactForUse.Name = "btnSelectContactForUse";
            this.btnSelectContactForUse.Location = new System.Drawing.Point(124, 16);
            this.btnSelectContactForUse.Size = new System.Drawing.Size(130, 23);
            this.btnSelectContactForUse.Text = "Select Contact";
            this.btnSelectContactForUse.UseVisualStyleBackColor = true;
            this.btnSelectContactForUse.Click += new System.EventHandler(this.btnSelectContactForUse_Click);
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Size = new System.Drawing.Size(1100, 430);
            // 
            // tabControl1
            // 
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Details";
            this.tabPage1.AutoScroll = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Communications";
            // 
            // tabPage3
            // 
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Sales Orders";
            // 
            // gbGeneral
            // 
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Location = new System.Drawing.Point(4, 4);
            this.gbGeneral.Size = new System.Drawing.Size(330, 236);
            this.gbGeneral.Text = "General";
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.AutoSize = true;
            this.label1.Text = "ID";
            // 
            // txtContactIDNo
            // 
            this.txtContactIDNo.Name = "txtContactIDNo";
            this.txtContactIDNo.Location = new System.Drawing.Point(100, 20);
            this.txtContactIDNo.Size = new System.Drawing.Size(220, 20);
            this.txtContactIDNo.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(8, 47);
            this.label2.AutoSize = true;
            this.label2.Text = "Title";
            // 
            // txtContactTitle
            // 
            this.txtContactTitle.Name = "txtContactTitle";
            this.txtContactTitle.Location = new System.Drawing.Point(100, 44);
            this.txtContactTitle.Size = new System.Drawing.Size(220, 20);
            this.txtContactTitle.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(8, 71);
            this.label3.AutoSize = true;
            this.label3.Text = "Forenames";
            // 
            // txtContactFornames
            // 
            this.txtContactFornames.Name = "txtContactFornames";
            this.txtContactFornames.Location = new System.Drawing.Point(100, 68);
            this.txtContactFornames.Size = new System.Drawing.Size(220, 20);
            this.txtContactFornames.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(8, 95);
            this.label4.AutoSize = true;
            this.label4.Text = "Initials";
            // 
            // txtContactInitials
            // 
            this.txtContactInitials.Name = "txtContactInitials";
            this.txtContactInitials.Location = new System.Drawing.Point(100, 92);
            this.txtContactInitials.Size = new System.Drawing.Size(220, 20);
            this.txtContactInitials.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(8, 119);
            this.label5.AutoSize = true;
            this.label5.Text = "Surname";
            // 
            // txtContactSurname
            // 
            this.txtContactSurname.Name = "txtContactSurname";
            this.txtContactSurname.Location = new System.Drawing.Point(100, 116);
            this.txtContactSurname.Size = new System.Drawing.Size(220, 20);
            this.txtContactSurname.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(8, 143);
            this.label6.AutoSize = true;
            this.label6.Text = "Position";
            // 
            // txtContactPosition
            // 
            this.txtContactPosition.Name = "txtContactPosition";
            this.txtContactPosition.Location = new System.Drawing.Point(100, 140);
            this.txtContactPosition.Size = new System.Drawing.Size(220, 20);
            this.txtContactPosition.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(8, 167);
            this.label7.AutoSize = true;
            this.label7.Text = "Category 1";
            // 
            // cmbContactCategory1
            // 
            this.cmbContactCategory1.Name = "cmbContactCategory1";
            this.cmbContactCategory1.Location = new System.Drawing.Point(100, 164);
            this.cmbContactCategory1.Size = new System.Drawing.Size(220, 20);
            this.cmbContactCategory1.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(8, 191);
            this.label8.AutoSize = true;
            this.label8.Text = "Category 2";
            // 
            // cmbContactCategory2
            // 
            this.cmbContactCategory2.Name = "cmbContactCategory2";
            this.cmbContactCategory2.Location = new System.Drawing.Point(100, 188);
            this.cmbContactCategory2.Size = new System.Drawing.Size(220, 20);
            this.cmbContactCategory2.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // lblDOB
            // 
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Location = new System.Drawing.Point(8, 215);
            this.lblDOB.AutoSize = true;
            this.lblDOB.Text = "Date of Birth";
            // 
            // txtDOB
            // 
            this.txtDOB.Name = "txtDOB";
            this.txtDOB.Location = new System.Drawing.Point(100, 212);
            this.txtDOB.Size = new System.Drawing.Size(100, 20);
            this.txtDOB.Mask = "00/00/0000";
            this.txtDOB.ValidatingType = typeof(System.DateTime);
            this.txtDOB.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbArchived
            // 
            this.cbArchived.Name = "cbArchived";
            this.cbArchived.Location = new System.Drawing.Point(210, 212);
            this.cbArchived.AutoSize = true;
            this.cbArchived.Text = "Archived";
            this.cbArchived.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // gbContactDetails
            // 
            this.gbContactDetails.Name = "gbContactDetails";
            this.gbContactDetails.Location = new System.Drawing.Point(340, 4);
            this.gbContactDetails.Size = new System.Drawing.Size(370, 236);
            this.gbContactDetails.Text = "Contact Details";
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(8, 23);
            this.label18.AutoSize = true;
            this.label18.Text = "Tel. Home";
            // 
            // txtContactTelephoneHome
            // 
            this.txtContactTelephoneHome.Name = "txtContactTelephoneHome";
            this.txtContactTelephoneHome.Location = new System.Drawing.Point(90, 20);
            this.txtContactTelephoneHome.Size = new System.Drawing.Size(180, 20);
            this.txtContactTelephoneHome.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnDialContactHome
            // 
            this.btnDialContactHome.Name = "btnDialContactHome";
            this.btnDialContactHome.Location = new System.Drawing.Point(274, 19);
            this.btnDialContactHome.Size = new System.Drawing.Size(44, 23);
            this.btnDialContactHome.Text = "Dial";
            this.btnDialContactHome.UseVisualStyleBackColor = true;
            this.btnDialContactHome.Click += new System.EventHandler(this.btnDialContactHome_Click);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(8, 49);
            this.label19.AutoSize = true;
            this.label19.Text = "Tel. Mobile";
            // 
            // txtContactTelephoneMobile
            // 
            this.txtContactTelephoneMobile.Name = "txtContactTelephoneMobile";
            this.txtContactTelephoneMobile.Location = new System.Drawing.Point(90, 46);
            this.txtContactTelephoneMobile.Size = new System.Drawing.Size(180, 20);
            this.txtContactTelephoneMobile.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnDialContactMobile
            // 
            this.btnDialContactMobile.Name = "btnDialContactMobile";
            this.btnDialContactMobile.Location = new System.Drawing.Point(274, 45);
            this.btnDialContactMobile.Size = new System.Drawing.Size(44, 23);
            this.btnDialContactMobile.Text = "Dial";
            this.btnDialContactMobile.UseVisualStyleBackColor = true;
            this.btnDialContactMobile.Click += new System.EventHandler(this.btnDialContactMobile_Click);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(8, 75);
            this.label20.AutoSize = true;
            this.label20.Text = "Tel. Work";
            // 
            // txtContactTelephoneWork
            // 
            this.txtContactTelephoneWork.Name = "txtContactTelephoneWork";
            this.txtContactTelephoneWork.Location = new System.Drawing.Point(90, 72);
            this.txtContactTelephoneWork.Size = new System.Drawing.Size(180, 20);
            this.txtContactTelephoneWork.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnDialContactWork
            // 
            this.btnDialContactWork.Name = "btnDialContactWork";
            this.btnDialContactWork.Location = new System.Drawing.Point(274, 71);
            this.btnDialContactWork.Size = new System.Drawing.Size(44, 23);
            this.btnDialContactWork.Text = "Dial";
            this.btnDialContactWork.UseVisualStyleBackColor = true;
            this.btnDialContactWork.Click += new System.EventHandler(this.btnDialContactWork_Click);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(8, 101);
            this.label22.AutoSize = true;
            this.label22.Text = "Email Private";
            // 
            // txtContactEmailPrivate
            // 
            this.txtContactEmailPrivate.Name = "txtContactEmailPrivate";
            this.txtContactEmailPrivate.Location = new System.Drawing.Point(90, 98);
            this.txtContactEmailPrivate.Size = new System.Drawing.Size(180, 20);
            this.txtContactEmailPrivate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnEmailContactPrivate
            // 
            this.btnEmailContactPrivate.Name = "btnEmailContactPrivate";
            this.btnEmailContactPrivate.Location = new System.Drawing.Point(274, 97);
            this.btnEmailContactPrivate.Size = new System.Drawing.Size(44, 23);
            this.btnEmailContactPrivate.Text = "Email";
            this.btnEmailContactPrivate.UseVisualStyleBackColor = true;
            this.btnEmailContactPrivate.Click += new System.EventHandler(this.btnEmailContactPrivate_Click);
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(8, 127);
            this.label23.AutoSize = true;
            this.label23.Text = "Email Work";
            // 
            // txtContactEmailWork
            // 
            this.txtContactEmailWork.Name = "txtContactEmailWork";
            this.txtContactEmailWork.Location = new System.Drawing.Point(90, 124);
            this.txtContactEmailWork.Size = new System.Drawing.Size(180, 20);
            this.txtContactEmailWork.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnEmailContactWork
            // 
            this.btnEmailContactWork.Name = "btnEmailContactWork";
            this.btnEmailContactWork.Location = new System.Drawing.Point(274, 123);
            this.btnEmailContactWork.Size = new System.Drawing.Size(44, 23);
            this.btnEmailContactWork.Text = "Email";
            this.btnEmailContactWork.UseVisualStyleBackColor = true;
            this.btnEmailContactWork.Click += new System.EventHandler(this.btnEmailContactWork_Click);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(8, 153);
            this.label24.AutoSize = true;
            this.label24.Text = "Fax Direct";
            // 
            // txtContactFaxDirect
            // 
            this.txtContactFaxDirect.Name = "txtContactFaxDirect";
            this.txtContactFaxDirect.Location = new System.Drawing.Point(90, 150);
            this.txtContactFaxDirect.Size = new System.Drawing.Size(180, 20);
            this.txtContactFaxDirect.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnSelectAlternativePrivate
            // 
            this.btnSelectAlternativePrivate.Name = "btnSelectAlternativePrivate";
            this.btnSelectAlternativePrivate.Location = new System.Drawing.Point(322, 97);
            this.btnSelectAlternativePrivate.Size = new System.Drawing.Size(40, 23);
            this.btnSelectAlternativePrivate.Text = "...";
            this.btnSelectAlternativePrivate.UseVisualStyleBackColor = true;
            this.btnSelectAlternativePrivate.Click += new System.EventHandler(this.btnSelectAlternativePrivate_Click);
            // 
            // btnSelectAlternativeWork
            // 
            this.btnSelectAlternativeWork.Name = "btnSelectAlternativeWork";
            this.btnSelectAlternativeWork.Location = new System.Drawing.Point(322, 123);
            this.btnSelectAlternativeWork.Size = new System.Drawing.Size(40, 23);
            this.btnSelectAlternativeWork.Text = "...";
            this.btnSelectAlternativeWork.UseVisualStyleBackColor = true;
            this.btnSelectAlternativeWork.Click += new System.EventHandler(this.btnSelectAlternativeWork_Click);
            // 
            // cbFaxPrefered
            // 
            this.cbFaxPrefered.Name = "cbFaxPrefered";
            this.cbFaxPrefered.Location = new System.Drawing.Point(90, 176);
            this.cbFaxPrefered.AutoSize = true;
            this.cbFaxPrefered.Text = "Fax Preferred";
            this.cbFaxPrefered.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // gbAddressDetails
            // 
            this.gbAddressDetails.Name = "gbAddressDetails";
            this.gbAddressDetails.Location = new System.Drawing.Point(716, 4);
            this.gbAddressDetails.Size = new System.Drawing.Size(370, 236);
            this.gbAddressDetails.Text = "Address";
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(8, 23);
            this.label12.AutoSize = true;
            this.label12.Text = "Address 1";
            // 
            // txtContactAddress1
            // 
            this.txtContactAddress1.Name = "txtContactAddress1";
            this.txtContactAddress1.Location = new System.Drawing.Point(90, 20);
            this.txtContactAddress1.Size = new System.Drawing.Size(200, 20);
            this.txtContactAddress1.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(8, 47);
            this.label13.AutoSize = true;
            this.label13.Text = "Address 2";
            // 
            // txtContactAddress2
            // 
            this.txtContactAddress2.Name = "txtContactAddress2";
            this.txtContactAddress2.Location = new System.Drawing.Point(90, 44);
            this.txtContactAddress2.Size = new System.Drawing.Size(200, 20);
            this.txtContactAddress2.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(8, 71);
            this.label14.AutoSize = true;
            this.label14.Text = "Address 3";
            // 
            // txtContactAddress3
            // 
            this.txtContactAddress3.Name = "txtContactAddress3";
            this.txtContactAddress3.Location = new System.Drawing.Point(90, 68);
            this.txtContactAddress3.Size = new System.Drawing.Size(200, 20);
            this.txtContactAddress3.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(8, 95);
            this.label15.AutoSize = true;
            this.label15.Text = "Town/City";
            // 
            // txtContactTownCity
            // 
            this.txtContactTownCity.Name = "txtContactTownCity";
            this.txtContactTownCity.Location = new System.Drawing.Point(90, 92);
            this.txtContactTownCity.Size = new System.Drawing.Size(200, 20);
            this.txtContactTownCity.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(8, 119);
            this.label16.AutoSize = true;
            this.label16.Text = "County";
            // 
            // txtContactCounty
            // 
            this.txtContactCounty.Name = "txtContactCounty";
            this.txtContactCounty.Location = new System.Drawing.Point(90, 116);
            this.txtContactCounty.Size = new System.Drawing.Size(200, 20);
            this.txtContactCounty.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(8, 143);
            this.label17.AutoSize = true;
            this.label17.Text = "Postcode";
            // 
            // txtContactPostcode
            // 
            this.txtContactPostcode.Name = "txtContactPostcode";
            this.txtContactPostcode.Location = new System.Drawing.Point(90, 140);
            this.txtContactPostcode.Size = new System.Drawing.Size(200, 20);
            this.txtContactPostcode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(8, 167);
            this.label21.AutoSize = true;
            this.label21.Text = "Country";
            // 
            // txtContactCountry
            // 
            this.txtContactCountry.Name = "txtContactCountry";
            this.txtContactCountry.Location = new System.Drawing.Point(90, 164);
            this.txtContactCountry.Size = new System.Drawing.Size(200, 20);
            this.txtContactCountry.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnLookupAddress
            // 
            this.btnLookupAddress.Name = "btnLookupAddress";
            this.btnLookupAddress.Location = new System.Drawing.Point(294, 139);
            this.btnLookupAddress.Size = new System.Drawing.Size(70, 23);
            this.btnLookupAddress.Text = "Lookup";
            this.btnLookupAddress.UseVisualStyleBackColor = true;
            this.btnLookupAddress.Click += new System.EventHandler(this.btnLookupAddress_Click);
            // 
            // btnLookupContactAddress
            // 
            this.btnLookupContactAddress.Name = "btnLookupContactAddress";
            this.btnLookupContactAddress.Location = new System.Drawing.Point(8, 190);
            this.btnLookupContactAddress.Size = new System.Drawing.Size(130, 23);
            this.btnLookupContactAddress.Text = "Other Addresses";
            this.btnLookupContactAddress.UseVisualStyleBackColor = true;
            this.btnLookupContactAddress.Click += new System.EventHandler(this.btnLookupContactAddress_Click);
            // 
            // btnViewOtherLinkedAddress
            // 
            this.btnViewOtherLinkedAddress.Name = "btnViewOtherLinkedAddress";
            this.btnViewOtherLinkedAddress.Location = new System.Drawing.Point(144, 190);
            this.btnViewOtherLinkedAddress.Size = new System.Drawing.Size(170, 23);
            this.btnViewOtherLinkedAddress.Text = "Show Other Linked Address";
            this.btnViewOtherLinkedAddress.UseVisualStyleBackColor = true;
            this.btnViewOtherLinkedAddress.Click += new System.EventHandler(this.btnViewOtherLinkedAddress_Click);
            // 
            // gbNotes
            // 
            this.gbNotes.Name = "gbNotes";
            this.gbNotes.Location = new System.Drawing.Point(4, 244);
            this.gbNotes.Size = new System.Drawing.Size(330, 150);
            this.gbNotes.Text = "Notes";
            // 
            // txtContactNotes
            // 
            this.txtContactNotes.Name = "txtContactNotes";
            this.txtContactNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContactNotes.Multiline = true;
            this.txtContactNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContactNotes.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // gbOtherInfo
            // 
            this.gbOtherInfo.Name = "gbOtherInfo";
            this.gbOtherInfo.Location = new System.Drawing.Point(340, 244);
            this.gbOtherInfo.Size = new System.Drawing.Size(370, 150);
            this.gbOtherInfo.Text = "Other Information";
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(8, 21);
            this.label9.AutoSize = true;
            this.label9.Text = "Created By";
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.Location = new System.Drawing.Point(90, 18);
            this.txtCreatedBy.Size = new System.Drawing.Size(150, 20);
            this.txtCreatedBy.ReadOnly = true;
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(8, 45);
            this.label11.AutoSize = true;
            this.label11.Text = "Created On";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.Location = new System.Drawing.Point(90, 42);
            this.txtCreatedOn.Size = new System.Drawing.Size(150, 20);
            this.txtCreatedOn.ReadOnly = true;
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(8, 69);
            this.label10.AutoSize = true;
            this.label10.Text = "Modified By";
            // 
            // txtLastModifiedBy
            // 
            this.txtLastModifiedBy.Name = "txtLastModifiedBy";
            this.txtLastModifiedBy.Location = new System.Drawing.Point(90, 66);
            this.txtLastModifiedBy.Size = new System.Drawing.Size(150, 20);
            this.txtLastModifiedBy.ReadOnly = true;
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(8, 93);
            this.label25.AutoSize = true;
            this.label25.Text = "Modified On";
            // 
            // txtLastModifiedOn
            // 
            this.txtLastModifiedOn.Name = "txtLastModifiedOn";
            this.txtLastModifiedOn.Location = new System.Drawing.Point(90, 90);
            this.txtLastModifiedOn.Size = new System.Drawing.Size(150, 20);
            this.txtLastModifiedOn.ReadOnly = true;
            // 
            // lblCustomDate
            // 
            this.lblCustomDate.Name = "lblCustomDate";
            this.lblCustomDate.Location = new System.Drawing.Point(250, 21);
            this.lblCustomDate.AutoSize = true;
            this.lblCustomDate.Text = "Custom Date";
            // 
            // txtCustomDate
            // 
            this.txtCustomDate.Name = "txtCustomDate";
            this.txtCustomDate.Location = new System.Drawing.Point(250, 38);
            this.txtCustomDate.Size = new System.Drawing.Size(100, 20);
            this.txtCustomDate.Mask = "00/00/0000";
            this.txtCustomDate.ValidatingType = typeof(System.DateTime);
            this.txtCustomDate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbCustomCheckbox
            // 
            this.cbCustomCheckbox.Name = "cbCustomCheckbox";
            this.cbCustomCheckbox.Location = new System.Drawing.Point(250, 64);
            this.cbCustomCheckbox.AutoSize = true;
            this.cbCustomCheckbox.Text = "Custom Checkbox";
            this.cbCustomCheckbox.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // exportToOutlook
            // 
            this.exportToOutlook.Name = "exportToOutlook";
            this.exportToOutlook.Location = new System.Drawing.Point(250, 88);
            this.exportToOutlook.AutoSize = true;
            this.exportToOutlook.Text = "Export To Outlook";
            this.exportToOutlook.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnExportToOutlook
            // 
            this.btnExportToOutlook.Name = "btnExportToOutlook";
            this.btnExportToOutlook.Location = new System.Drawing.Point(250, 112);
            this.btnExportToOutlook.Size = new System.Drawing.Size(110, 23);
            this.btnExportToOutlook.Text = "Export All";
            this.btnExportToOutlook.UseVisualStyleBackColor = true;
            this.btnExportToOutlook.Click += new System.EventHandler(this.btnExportToOutlook_Click);
            // 
            // gbRelatedCompanies
            // 
            this.gbRelatedCompanies.Name = "gbRelatedCompanies";
            this.gbRelatedCompanies.Location = new System.Drawing.Point(716, 244);
            this.gbRelatedCompanies.Size = new System.Drawing.Size(370, 150);
            this.gbRelatedCompanies.Text = "Related Companies";
            // 
            // lbContactCompanyRelations
            // 
            this.lbContactCompanyRelations.Name = "lbContactCompanyRelations";
            this.lbContactCompanyRelations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbContactCompanyRelations.View = System.Windows.Forms.View.List;
            this.lbContactCompanyRelations.MultiSelect = false;
            this.lbContactCompanyRelations.HideSelection = false;
            this.lbContactCompanyRelations.DoubleClick += new System.EventHandler(this.lbContactCompanyRelations_DoubleClick);
            // 
            // pnlRelatedCompanyButtons
            // 
            this.pnlRelatedCompanyButtons.Name = "pnlRelatedCompanyButtons";
            this.pnlRelatedCompanyButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRelatedCompanyButtons.Size = new System.Drawing.Size(80, 120);
            // 
            // btnAddContactCompanyRelation
            // 
            this.btnAddContactCompanyRelation.Name = "btnAddContactCompanyRelation";
            this.btnAddContactCompanyRelation.Location = new System.Drawing.Point(4, 4);
            this.btnAddContactCompanyRelation.Size = new System.Drawing.Size(72, 23);
            this.btnAddContactCompanyRelation.Text = "Add";
            this.btnAddContactCompanyRelation.UseVisualStyleBackColor = true;
            this.btnAddContactCompanyRelation.Click += new System.EventHandler(this.btnAddContactCompanyRelation_Click);
            // 
            // btnRemoveContactCompanyRelation
            // 
            this.btnRemoveContactCompanyRelation.Name = "btnRemoveContactCompanyRelation";
            this.btnRemoveContactCompanyRelation.Location = new System.Drawing.Point(4, 32);
            this.btnRemoveContactCompanyRelation.Size = new System.Drawing.Size(72, 23);
            this.btnRemoveContactCompanyRelation.Text = "Remove";
            this.btnRemoveContactCompanyRelation.UseVisualStyleBackColor = true;
            this.btnRemoveContactCompanyRelation.Click += new System.EventHandler(this.btnRemoveContactCompanyRelation_Click);
            // 
            // gbTasks
            // 
            this.gbTasks.Name = "gbTasks";
            this.gbTasks.Location = new System.Drawing.Point(4, 398);
            this.gbTasks.Size = new System.Drawing.Size(1082, 54);
            this.gbTasks.Text = "Tasks";
            // 
            // btnAddReminder
            // 
            this.btnAddReminder.Name = "btnAddReminder";
            this.btnAddReminder.Location = new System.Drawing.Point(8, 20);
            this.btnAddReminder.Size = new System.Drawing.Size(120, 23);
            this.btnAddReminder.Text = "Reminder";
            this.btnAddReminder.UseVisualStyleBackColor = true;
            this.btnAddReminder.Click += new System.EventHandler(this.btnAddReminder_Click);
            // 
            // btnAddApointment
            // 
            this.btnAddApointment.Name = "btnAddApointment";
            this.btnAddApointment.Location = new System.Drawing.Point(134, 20);
            this.btnAddApointment.Size = new System.Drawing.Size(120, 23);
            this.btnAddApointment.Text = "Appointment";
            this.btnAddApointment.UseVisualStyleBackColor = true;
            this.btnAddApointment.Click += new System.EventHandler(this.btnAddApointment_Click);
            // 
            // btnAddPhonecall
            // 
            this.btnAddPhonecall.Name = "btnAddPhonecall";
            this.btnAddPhonecall.Location = new System.Drawing.Point(260, 20);
            this.btnAddPhonecall.Size = new System.Drawing.Size(120, 23);
            this.btnAddPhonecall.Text = "Phone Call";
            this.btnAddPhonecall.UseVisualStyleBackColor = true;
            this.btnAddPhonecall.Click += new System.EventHandler(this.btnAddPhonecall_Click);
            // 
            // btnAddTask
            // 
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Location = new System.Drawing.Point(386, 20);
            this.btnAddTask.Size = new System.Drawing.Size(120, 23);
            this.btnAddTask.Text = "Task";
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // btnCreateContactDocument
            // 
            this.btnCreateContactDocument.Name = "btnCreateContactDocument";
            this.btnCreateContactDocument.Location = new System.Drawing.Point(512, 20);
            this.btnCreateContactDocument.Size = new System.Drawing.Size(120, 23);
            this.btnCreateContactDocument.Text = "Create Document";
            this.btnCreateContactDocument.UseVisualStyleBackColor = true;
            this.btnCreateContactDocument.Click += new System.EventHandler(this.btnCreateContactDocument_Click);
            // 
            // button6
            // 
            this.button6.Name = "button6";
            this.button6.Location = new System.Drawing.Point(638, 20);
            this.button6.Size = new System.Drawing.Size(10, 23);
            this.button6.Visible = false;
            // 
            // button7
            // 
            this.button7.Name = "button7";
            this.button7.Location = new System.Drawing.Point(638, 20);
            this.button7.Size = new System.Drawing.Size(10, 23);
            this.button7.Visible = false;
            // 
            // button9
            // 
            this.button9.Name = "button9";
            this.button9.Location = new System.Drawing.Point(638, 20);
            this.button9.Size = new System.Drawing.Size(10, 23);
            this.button9.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Size = new System.Drawing.Size(1000, 32);
            // 
            // btnImportEmail
            // 
            this.btnImportEmail.Name = "btnImportEmail";
            this.btnImportEmail.Location = new System.Drawing.Point(4, 4);
            this.btnImportEmail.Size = new System.Drawing.Size(150, 23);
            this.btnImportEmail.Text = "Import Email (.msg)";
            this.btnImportEmail.UseVisualStyleBackColor = true;
            this.btnImportEmail.Click += new System.EventHandler(this.btnImportEmail_Click);
            // 
            // btnCreateContactCommIn
            // 
            this.btnCreateContactCommIn.Name = "btnCreateContactCommIn";
            this.btnCreateContactCommIn.Location = new System.Drawing.Point(160, 4);
            this.btnCreateContactCommIn.Size = new System.Drawing.Size(150, 23);
            this.btnCreateContactCommIn.Text = "New Comm In";
            this.btnCreateContactCommIn.UseVisualStyleBackColor = true;
            this.btnCreateContactCommIn.Click += new System.EventHandler(this.btnCreateContactCommIn_Click);
            // 
            // btnAddContactAttachment
            // 
            this.btnAddContactAttachment.Name = "btnAddContactAttachment";
            this.btnAddContactAttachment.Location = new System.Drawing.Point(316, 4);
            this.btnAddContactAttachment.Size = new System.Drawing.Size(150, 23);
            this.btnAddContactAttachment.Text = "Attach Document";
            this.btnAddContactAttachment.UseVisualStyleBackColor = true;
            this.btnAddContactAttachment.Click += new System.EventHandler(this.btnAddContactAttachment_Click);
            // 
            // dgvContactCommunications
            // 
            this.dgvContactCommunications.Name = "dgvContactCommunications";
            this.dgvContactCommunications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContactCommunications.AllowUserToAddRows = false;
            this.dgvContactCommunications.ReadOnly = true;
            this.dgvContactCommunications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvContactCommunications.ContextMenuStrip = this.contextMenuStrip2;
            this.dgvContactCommunications.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContactCommunications_CellDoubleClick);
            // 
            // btnCSVSalesOrders
            // 
            this.btnCSVSalesOrders.Name = "btnCSVSalesOrders";
            this.btnCSVSalesOrders.Location = new System.Drawing.Point(4, 4);
            this.btnCSVSalesOrders.Size = new System.Drawing.Size(110, 23);
            this.btnCSVSalesOrders.Text = "Export CSV";
            this.btnCSVSalesOrders.UseVisualStyleBackColor = true;
            this.btnCSVSalesOrders.Click += new System.EventHandler(this.btnCSVSalesOrders_Click);
            // 
            // btnChangeProductCode
            // 
            this.btnChangeProductCode.Name = "btnChangeProductCode";
            this.btnChangeProductCode.Location = new System.Drawing.Point(120, 4);
            this.btnChangeProductCode.Size = new System.Drawing.Size(150, 23);
            this.btnChangeProductCode.Text = "Change Product Code";
            this.btnChangeProductCode.UseVisualStyleBackColor = true;
            this.btnChangeProductCode.Click += new System.EventHandler(this.btnChangeProductCode_Click);
            // 
            // lblSalesOrders
            // 
            this.lblSalesOrders.Name = "lblSalesOrders";
            this.lblSalesOrders.Location = new System.Drawing.Point(280, 8);
            this.lblSalesOrders.AutoSize = true;
            this.lblSalesOrders.Text = "Loading...";
            this.lblSalesOrders.Visible = false;
            // 
            // dgvSalesOrders
            // 
            this.dgvSalesOrders.Name = "dgvSalesOrders";
            this.dgvSalesOrders.Location = new System.Drawing.Point(4, 34);
            this.dgvSalesOrders.Size = new System.Drawing.Size(1080, 360);
            this.dgvSalesOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSalesOrders.AllowUserToAddRows = false;
            this.dgvSalesOrders.ReadOnly = true;
            this.dgvSalesOrders.AutoGenerateColumns = false;
            this.dgvSalesOrders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesOrders_CellDoubleClick);
            this.panel3.Controls.Add(this.gbContacts);
            this.panel3.Controls.Add(this.gbSearchFilter);
            this.gbContacts.Controls.Add(this.gridControl1);
            this.gbSearchFilter.Controls.Add(this.easySQLSearchStringBuilder1);
            this.gbSearchFilter.Controls.Add(this.groupBox2);
            this.gbSearchFilter.Controls.Add(this.btnRefresh);
            this.groupBox2.Controls.Add(this.cbShowArchived);
            this.groupBox1.Controls.Add(this.btnSelectContactForUse);
            this.groupBox1.Controls.Add(this.btnNewContact);
            this.panel1.Controls.Add(this.tabControl1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabPage1.Controls.Add(this.gbTasks);
            this.tabPage1.Controls.Add(this.gbRelatedCompanies);
            this.tabPage1.Controls.Add(this.gbOtherInfo);
            this.tabPage1.Controls.Add(this.gbNotes);
            this.tabPage1.Controls.Add(this.gbAddressDetails);
            this.tabPage1.Controls.Add(this.gbContactDetails);
            this.tabPage1.Controls.Add(this.gbGeneral);
            this.gbGeneral.Controls.Add(this.cbArchived);
            this.gbGeneral.Controls.Add(this.txtDOB);
            this.gbGeneral.Controls.Add(this.lblDOB);
            this.gbGeneral.Controls.Add(this.cmbContactCategory2);
            this.gbGeneral.Controls.Add(this.label8);
            this.gbGeneral.Controls.Add(this.cmbContactCategory1);
            this.gbGeneral.Controls.Add(this.label7);
            this.gbGeneral.Controls.Add(this.txtContactPosition);
            this.gbGeneral.Controls.Add(this.label6);
            this.gbGeneral.Controls.Add(this.txtContactSurname);
            this.gbGeneral.Controls.Add(this.label5);
            this.gbGeneral.Controls.Add(this.txtContactInitials);
            this.gbGeneral.Controls.Add(this.label4);
            this.gbGeneral.Controls.Add(this.txtContactFornames);
            this.gbGeneral.Controls.Add(this.label3);
            this.gbGeneral.Controls.Add(this.txtContactTitle);
            this.gbGeneral.Controls.Add(this.label2);
            this.gbGeneral.Controls.Add(this.txtContactIDNo);
            this.gbGeneral.Controls.Add(this.label1);
            this.gbContactDetails.Controls.Add(this.cbFaxPrefered);
            this.gbContactDetails.Controls.Add(this.btnSelectAlternativeWork);
            this.gbContactDetails.Controls.Add(this.btnSelectAlternativePrivate);
            this.gbContactDetails.Controls.Add(this.txtContactFaxDirect);
            this.gbContactDetails.Controls.Add(this.label24);
            this.gbContactDetails.Controls.Add(this.btnEmailContactWork);
            this.gbContactDetails.Controls.Add(this.txtContactEmailWork);
            this.gbContactDetails.Controls.Add(this.label23);
            this.gbContactDetails.Controls.Add(this.btnEmailContactPrivate);
            this.gbContactDetails.Controls.Add(this.txtContactEmailPrivate);
            this.gbContactDetails.Controls.Add(this.label22);
            this.gbContactDetails.Controls.Add(this.btnDialContactWork);
            this.gbContactDetails.Controls.Add(this.txtContactTelephoneWork);
            this.gbContactDetails.Controls.Add(this.label20);
            this.gbContactDetails.Controls.Add(this.btnDialContactMobile);
            this.gbContactDetails.Controls.Add(this.txtContactTelephoneMobile);
            this.gbContactDetails.Controls.Add(this.label19);
            this.gbContactDetails.Controls.Add(this.btnDialContactHome);
            this.gbContactDetails.Controls.Add(this.txtContactTelephoneHome);
            this.gbContactDetails.Controls.Add(this.label18);
            this.gbAddressDetails.Controls.Add(this.btnViewOtherLinkedAddress);
            this.gbAddressDetails.Controls.Add(this.btnLookupContactAddress);
            this.gbAddressDetails.Controls.Add(this.btnLookupAddress);
            this.gbAddressDetails.Controls.Add(this.txtContactCountry);
            this.gbAddressDetails.Controls.Add(this.label21);
            this.gbAddressDetails.Controls.Add(this.txtContactPostcode);
            this.gbAddressDetails.Controls.Add(this.label17);
            this.gbAddressDetails.Controls.Add(this.txtContactCounty);
            this.gbAddressDetails.Controls.Add(this.label16);
            this.gbAddressDetails.Controls.Add(this.txtContactTownCity);
            this.gbAddressDetails.Controls.Add(this.label15);
            this.gbAddressDetails.Controls.Add(this.txtContactAddress3);
            this.gbAddressDetails.Controls.Add(this.label14);
            this.gbAddressDetails.Controls.Add(this.txtContactAddress2);
            this.gbAddressDetails.Controls.Add(this.label13);
            this.gbAddressDetails.Controls.Add(this.txtContactAddress1);
            this.gbAddressDetails.Controls.Add(this.label12);
            this.gbNotes.Controls.Add(this.txtContactNotes);
            this.gbOtherInfo.Controls.Add(this.btnExportToOutlook);
            this.gbOtherInfo.Controls.Add(this.exportToOutlook);
            this.gbOtherInfo.Controls.Add(this.cbCustomCheckbox);
            this.gbOtherInfo.Controls.Add(this.txtCustomDate);
            this.gbOtherInfo.Controls.Add(this.lblCustomDate);
            this.gbOtherInfo.Controls.Add(this.txtLastModifiedOn);
            this.gbOtherInfo.Controls.Add(this.label25);
            this.gbOtherInfo.Controls.Add(this.txtLastModifiedBy);
            this.gbOtherInfo.Controls.Add(this.label10);
            this.gbOtherInfo.Controls.Add(this.txtCreatedOn);
            this.gbOtherInfo.Controls.Add(this.label11);
            this.gbOtherInfo.Controls.Add(this.txtCreatedBy);
            this.gbOtherInfo.Controls.Add(this.label9);
            this.gbRelatedCompanies.Controls.Add(this.pnlRelatedCompanyButtons);
            this.gbRelatedCompanies.Controls.Add(this.lbContactCompanyRelations);
            this.pnlRelatedCompanyButtons.Controls.Add(this.btnRemoveContactCompanyRelation);
            this.pnlRelatedCompanyButtons.Controls.Add(this.btnAddContactCompanyRelation);
            this.gbTasks.Controls.Add(this.button9);
            this.gbTasks.Controls.Add(this.button7);
            this.gbTasks.Controls.Add(this.button6);
            this.gbTasks.Controls.Add(this.btnCreateContactDocument);
            this.gbTasks.Controls.Add(this.btnAddTask);
            this.gbTasks.Controls.Add(this.btnAddPhonecall);
            this.gbTasks.Controls.Add(this.btnAddApointment);
            this.gbTasks.Controls.Add(this.btnAddReminder);
            this.tabPage2.Controls.Add(this.dgvContactCommunications);
            this.tabPage2.Controls.Add(this.panel2);
            this.panel2.Controls.Add(this.btnAddContactAttachment);
            this.panel2.Controls.Add(this.btnCreateContactCommIn);
            this.panel2.Controls.Add(this.btnImportEmail);
            this.tabPage3.Controls.Add(this.dgvSalesOrders);
            this.tabPage3.Controls.Add(this.lblSalesOrders);
            this.tabPage3.Controls.Add(this.btnChangeProductCode);
            this.tabPage3.Controls.Add(this.btnCSVSalesOrders);
            this.gbGeneral.ContextMenuStrip = this.contextMenuStrip3;
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ID,
            this.Contact_Title,
            this.Forenames,
            this.Surname,
            this.Position,
            this.Email_Work,
            this.Email_Private,
            this.Telephone_Work,
            this.Telephone_Mobile,
            this.Telephone_Private,
            this.Export_To_Outlook,
            this.Category_1,
            this.Category_2,
            this.County,
            this.Postcode,
            this.Notes,
            this.Custom_Checkbox,
            this.Custom_Date});
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.ID.Name = "ID";
            this.ID.FieldName = "Contact_ID";
            this.ID.Caption = "ID";
            this.ID.Visible = false;
            this.Contact_Title.Name = "Contact_Title";
            this.Contact_Title.FieldName = "Title";
            this.Contact_Title.Caption = "Title";
            this.Contact_Title.Visible = true;
            this.Contact_Title.VisibleIndex = 1;
            this.Forenames.Name = "Forenames";
            this.Forenames.FieldName = "Fornames";
            this.Forenames.Caption = "Forenames";
            this.Forenames.Visible = true;
            this.Forenames.VisibleIndex = 2;
            this.Surname.Name = "Surname";
            this.Surname.FieldName = "Surname";
            this.Surname.Caption = "Surname";
            this.Surname.Visible = true;
            this.Surname.VisibleIndex = 3;
            this.Position.Name = "Position";
            this.Position.FieldName = "Position";
            this.Position.Caption = "Position";
            this.Position.Visible = true;
            this.Position.VisibleIndex = 4;
            this.Email_Work.Name = "Email_Work";
            this.Email_Work.FieldName = "Email_Address_Work";
            this.Email_Work.Caption = "Email Work";
            this.Email_Work.Visible = true;
            this.Email_Work.VisibleIndex = 5;
            this.Email_Private.Name = "Email_Private";
            this.Email_Private.FieldName = "Email_Address_Private";
            this.Email_Private.Caption = "Email Private";
            this.Email_Private.Visible = true;
            this.Email_Private.VisibleIndex = 6;
            this.Telephone_Work.Name = "Telephone_Work";
            this.Telephone_Work.FieldName = "Tel_Number_Work";
            this.Telephone_Work.Caption = "Tel. Work";
            this.Telephone_Work.Visible = true;
            this.Telephone_Work.VisibleIndex = 7;
            this.Telephone_Mobile.Name = "Telephone_Mobile";
            this.Telephone_Mobile.FieldName = "Tel_Number_Mobile";
            this.Telephone_Mobile.Caption = "Tel. Mobile";
            this.Telephone_Mobile.Visible = true;
            this.Telephone_Mobile.VisibleIndex = 8;
            this.Telephone_Private.Name = "Telephone_Private";
            this.Telephone_Private.FieldName = "Tel_Number_Home";
            this.Telephone_Private.Caption = "Tel. Home";
            this.Telephone_Private.Visible = true;
            this.Telephone_Private.VisibleIndex = 9;
            this.Export_To_Outlook.Name = "Export_To_Outlook";
            this.Export_To_Outlook.FieldName = "Export_To_Outlook";
            this.Export_To_Outlook.Caption = "Outlook";
            this.Export_To_Outlook.Visible = false;
            this.Category_1.Name = "Category_1";
            this.Category_1.FieldName = "Category_1";
            this.Category_1.Caption = "Category 1";
            this.Category_1.Visible = true;
            this.Category_1.VisibleIndex = 11;
            this.Category_2.Name = "Category_2";
            this.Category_2.FieldName = "Category_2";
            this.Category_2.Caption = "Category 2";
            this.Category_2.Visible = true;
            this.Category_2.VisibleIndex = 12;
            this.County.Name = "County";
            this.County.FieldName = "County";
            this.County.Caption = "County";
            this.County.Visible = true;
            this.County.VisibleIndex = 13;
            this.Postcode.Name = "Postcode";
            this.Postcode.FieldName = "Postcode";
            this.Postcode.Caption = "Postcode";
            this.Postcode.Visible = true;
            this.Postcode.VisibleIndex = 14;
            this.Notes.Name = "Notes";
            this.Notes.FieldName = "Notes";
            this.Notes.Caption = "Notes";
            this.Notes.Visible = false;
            this.Custom_Checkbox.Name = "Custom_Checkbox";
            this.Custom_Checkbox.FieldName = "Custom_Checkbox";
            this.Custom_Checkbox.Caption = "Custom Checkbox";
            this.Custom_Checkbox.Visible = false;
            this.Custom_Date.Name = "Custom_Date";
            this.Custom_Date.FieldName = "Custom_Date";
            this.Custom_Date.Caption = "Custom Date";
            this.Custom_Date.Visible = false;
            this.Export_To_Outlook.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Custom_Checkbox.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Communication_ID.Name = "Communication_ID";
            this.Communication_ID.DataPropertyName = "Communication_ID";
            this.Communication_ID.HeaderText = "ID";
            this.Communication_ID.Visible = false;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Date_Added";
            this.dataGridViewTextBoxColumn9.HeaderText = "Date";
            this.dataGridViewTextBoxColumn9.Visible = true;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Communication_Type";
            this.dataGridViewTextBoxColumn2.HeaderText = "Type";
            this.dataGridViewTextBoxColumn2.Visible = true;
            this.Sending_Object_Type.Name = "Sending_Object_Type";
            this.Sending_Object_Type.DataPropertyName = "Sending_Object_Type";
            this.Sending_Object_Type.HeaderText = "Object Type";
            this.Sending_Object_Type.Visible = false;
            this.Sending_Object_ID.Name = "Sending_Object_ID";
            this.Sending_Object_ID.DataPropertyName = "Sending_Object_ID";
            this.Sending_Object_ID.HeaderText = "Object ID";
            this.Sending_Object_ID.Visible = false;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Related_Company";
            this.dataGridViewTextBoxColumn5.HeaderText = "Company";
            this.dataGridViewTextBoxColumn5.Visible = true;
            this.Communication_Subject.Name = "Communication_Subject";
            this.Communication_Subject.DataPropertyName = "Communication_Subject";
            this.Communication_Subject.HeaderText = "Subject";
            this.Communication_Subject.Visible = true;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Communication_Content";
            this.dataGridViewTextBoxColumn7.HeaderText = "Content";
            this.dataGridViewTextBoxColumn7.Visible = true;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Communication_By";
            this.dataGridViewTextBoxColumn8.HeaderText = "By";
            this.dataGridViewTextBoxColumn8.Visible = true;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Related_Contact";
            this.dataGridViewTextBoxColumn10.HeaderText = "Contact";
            this.dataGridViewTextBoxColumn10.Visible = false;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Communication_Had_Attachment";
            this.dataGridViewCheckBoxColumn1.HeaderText = "Attachment";
            this.dataGridViewCheckBoxColumn1.Visible = true;
            this.dgvContactCommunications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Communication_ID,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn2,
            this.Sending_Object_Type,
            this.Sending_Object_ID,
            this.dataGridViewTextBoxColumn5,
            this.Communication_Subject,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewCheckBoxColumn1});
            this.SOSO_ID.Name = "SOSO_ID";
            this.SOSO_ID.DataPropertyName = "SO_ID";
            this.SOSO_ID.HeaderText = "SO";
            this.SOSO_Date.Name = "SOSO_Date";
            this.SOSO_Date.DataPropertyName = "SO_Date";
            this.SOSO_Date.HeaderText = "Date";
            this.SOPO_No.Name = "SOPO_No";
            this.SOPO_No.DataPropertyName = "PO_No";
            this.SOPO_No.HeaderText = "PO No";
            this.SOReference.Name = "SOReference";
            this.SOReference.DataPropertyName = "Reference";
            this.SOReference.HeaderText = "Reference";
            this.SOLine_No.Name = "SOLine_No";
            this.SOLine_No.DataPropertyName = "Line_No";
            this.SOLine_No.HeaderText = "Line";
            this.SOProduct_Code.Name = "SOProduct_Code";
            this.SOProduct_Code.DataPropertyName = "Product_Code";
            this.SOProduct_Code.HeaderText = "Product Code";
            this.SOIssue_Level.Name = "SOIssue_Level";
            this.SOIssue_Level.DataPropertyName = "Issue_Level";
            this.SOIssue_Level.HeaderText = "Issue";
            this.SODescription.Name = "SODescription";
            this.SODescription.DataPropertyName = "Description";
            this.SODescription.HeaderText = "Description";
            this.SOQty.Name = "SOQty";
            this.SOQty.DataPropertyName = "Qty";
            this.SOQty.HeaderText = "Qty";
            this.SODespatch_Qty.Name = "SODespatch_Qty";
            this.SODespatch_Qty.DataPropertyName = "Despatch_Qty";
            this.SODespatch_Qty.HeaderText = "Despatched";
            this.SOBase_Price.Name = "SOBase_Price";
            this.SOBase_Price.DataPropertyName = "Base_Price";
            this.SOBase_Price.HeaderText = "Base Price";
            this.SOMarkUp.Name = "SOMarkUp";
            this.SOMarkUp.DataPropertyName = "MarkUp";
            this.SOMarkUp.HeaderText = "Mark Up";
            this.SOUnit_Price.Name = "SOUnit_Price";
            this.SOUnit_Price.DataPropertyName = "Unit_Price";
            this.SOUnit_Price.HeaderText = "Unit Price";
            this.SOUOM.Name = "SOUOM";
            this.SOUOM.DataPropertyName = "UOM";
            this.SOUOM.HeaderText = "UOM";
            this.SOVAT_Code.Name = "SOVAT_Code";
            this.SOVAT_Code.DataPropertyName = "VAT_Code";
            this.SOVAT_Code.HeaderText = "VAT Code";
            this.SOVAT_Amount.Name = "SOVAT_Amount";
            this.SOVAT_Amount.DataPropertyName = "VAT_Amount";
            this.SOVAT_Amount.HeaderText = "VAT";
            this.SONet_Price.Name = "SONet_Price";
            this.SONet_Price.DataPropertyName = "Net_Price";
            this.SONet_Price.HeaderText = "Net";
            this.SOGross_Value.Name = "SOGross_Value";
            this.SOGross_Value.DataPropertyName = "Gross_Value";
            this.SOGross_Value.HeaderText = "Gross";
            this.SOTBA.Name = "SOTBA";
            this.SOTBA.DataPropertyName = "TBA";
            this.SOTBA.HeaderText = "TBA";
            this.SOCancelled.Name = "SOCancelled";
            this.SOCancelled.DataPropertyName = "Cancelled";
            this.SOCancelled.HeaderText = "Cancelled";
            this.Required_Deliveries.Name = "Required_Deliveries";
            this.Required_Deliveries.DataPropertyName = "Delivery_Dates";
            this.Required_Deliveries.HeaderText = "Deliveries";
            this.SODate_Cancelled.Name = "SODate_Cancelled";
            this.SODate_Cancelled.DataPropertyName = "Date_Cancelled";
            this.SODate_Cancelled.HeaderText = "Date Cancelled";
            this.SONotes.Name = "SONotes";
            this.SONotes.DataPropertyName = "Notes";
            this.SONotes.HeaderText = "Notes";
            this.SOExternal_Reference.Name = "SOExternal_Reference";
            this.SOExternal_Reference.DataPropertyName = "External_Reference";
            this.SOExternal_Reference.HeaderText = "External Ref";
            this.SOFree_Issue_Material.Name = "SOFree_Issue_Material";
            this.SOFree_Issue_Material.DataPropertyName = "Free_Issue_Material";
            this.SOFree_Issue_Material.HeaderText = "FIM";
            this.SOInternal_Notes.Name = "SOInternal_Notes";
            this.SOInternal_Notes.DataPropertyName = "Internal_Notes";
            this.SOInternal_Notes.HeaderText = "Internal Notes";
            this.SOExternal_Notes.Name = "SOExternal_Notes";
            this.SOExternal_Notes.DataPropertyName = "External_Notes";
            this.SOExternal_Notes.HeaderText = "External Notes";
            this.SOQA_Notes.Name = "SOQA_Notes";
            this.SOQA_Notes.DataPropertyName = "QA_Notes";
            this.SOQA_Notes.HeaderText = "QA Notes";
            this.SOStatus.Name = "SOStatus";
            this.SOStatus.DataPropertyName = "Status";
            this.SOStatus.HeaderText = "Status";
            this.Cancelled.Name = "Cancelled";
            this.Cancelled.DataPropertyName = "Cancelled";
            this.Cancelled.HeaderText = "Cancelled";
            this.Cancelled.Visible = false;
            this.dgvSalesOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SOSO_ID,
            this.SOSO_Date,
            this.SOPO_No,
            this.SOReference,
            this.SOLine_No,
            this.SOProduct_Code,
            this.SOIssue_Level,
            this.SODescription,
            this.SOQty,
            this.SODespatch_Qty,
            this.SOBase_Price,
            this.SOMarkUp,
            this.SOUnit_Price,
            this.SOUOM,
            this.SOVAT_Code,
            this.SOVAT_Amount,
            this.SONet_Price,
            this.SOGross_Value,
            this.SOTBA,
            this.SOCancelled,
            this.Required_Deliveries,
            this.SODate_Cancelled,
            this.SONotes,
            this.SOExternal_Reference,
            this.SOFree_Issue_Material,
            this.SOInternal_Notes,
            this.SOExternal_Notes,
            this.SOQA_Notes,
            this.SOStatus,
            this.Cancelled});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportListToCSVFileToolStripMenuItem,
            this.showGridOnlyToolStripMenuItem,
            this.showBottomPanelToolStripMenuItem});
            this.exportListToCSVFileToolStripMenuItem.Name = "exportListToCSVFileToolStripMenuItem";
            this.exportListToCSVFileToolStripMenuItem.Text = "Export List To CSV File";
            this.exportListToCSVFileToolStripMenuItem.Click += new System.EventHandler(this.exportListToCSVFileToolStripMenuItem_Click);
            this.showGridOnlyToolStripMenuItem.Name = "showGridOnlyToolStripMenuItem";
            this.showGridOnlyToolStripMenuItem.Text = "Show Grid Only";
            this.showGridOnlyToolStripMenuItem.Click += new System.EventHandler(this.showGridOnlyToolStripMenuItem_Click);
            this.showBottomPanelToolStripMenuItem.Name = "showBottomPanelToolStripMenuItem";
            this.showBottomPanelToolStripMenuItem.Text = "Show Bottom Panel";
            this.showBottomPanelToolStripMenuItem.Click += new System.EventHandler(this.showBottomPanelToolStripMenuItem_Click);
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteCommunicationToolStripMenuItem,
            this.changeSubjectToolStripMenuItem});
            this.deleteCommunicationToolStripMenuItem.Name = "deleteCommunicationToolStripMenuItem";
            this.deleteCommunicationToolStripMenuItem.Text = "Delete Communication";
            this.deleteCommunicationToolStripMenuItem.Click += new System.EventHandler(this.deleteCommunicationToolStripMenuItem_Click);
            this.changeSubjectToolStripMenuItem.Name = "changeSubjectToolStripMenuItem";
            this.changeSubjectToolStripMenuItem.Text = "Change Subject";
            this.changeSubjectToolStripMenuItem.Click += new System.EventHandler(this.changeSubjectToolStripMenuItem_Click);
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteContactToolStripMenuItem});
            this.deleteContactToolStripMenuItem.Name = "deleteContactToolStripMenuItem";
            this.deleteContactToolStripMenuItem.Text = "Delete Contact";
            this.deleteContactToolStripMenuItem.Click += new System.EventHandler(this.deleteContactToolStripMenuItem_Click);
            this.openFileDialog1.FileName = "";
            // 
            // frmDirectoryContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 790);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.Name = "frmDirectoryContacts";
            this.Text = "Directory - Contacts";
            this.Load += new System.EventHandler(this.frmFileContacts_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDirectoryContacts_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

    }
}

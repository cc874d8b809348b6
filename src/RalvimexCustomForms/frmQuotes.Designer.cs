namespace NORNEREN.RalvimexCustomForms
{
    partial class frmQuotes
    {
        /// <summary>
        /// Creates the quote screen's controls: the header (quote details, contact details, currency, quote-to and
        /// deliver-to boxes, notes, creation details and customer requirements), the line-item grid with its button bar
        /// and totals, and the authorisation, transmission, legend and conversion boxes below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtConversionRate = new System.Windows.Forms.TextBox();
            this.gbContactDetails = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOrganisation = new System.Windows.Forms.TextBox();
            this.btnLookupOrganisation = new System.Windows.Forms.Button();
            this.tbnClearOrg = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.btnLookupClient = new System.Windows.Forms.Button();
            this.tbnClearClient = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOccupationalTherapist = new System.Windows.Forms.TextBox();
            this.btnLookupOT = new System.Windows.Forms.Button();
            this.btnClearOT = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtRepresentative = new System.Windows.Forms.TextBox();
            this.btnLookupRep = new System.Windows.Forms.Button();
            this.btnClearRep = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInternalContact = new System.Windows.Forms.TextBox();
            this.btnLookupInternal = new System.Windows.Forms.Button();
            this.btnClearInternal = new System.Windows.Forms.Button();
            this.pbOnStop = new System.Windows.Forms.PictureBox();
            this.pbCeased = new System.Windows.Forms.PictureBox();
            this.pbNotApproved = new System.Windows.Forms.PictureBox();
            this.pbCreditLimit = new System.Windows.Forms.PictureBox();
            this.gbQuoteDetails = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtQuoteNo = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnGotoPO = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpReturnByDate = new System.Windows.Forms.DateTimePicker();
            this.label22 = new System.Windows.Forms.Label();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.pnlToBoxes = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cbrFairRequired = new System.Windows.Forms.CheckBox();
            this.cbrTestingReq = new System.Windows.Forms.CheckBox();
            this.cbrCofARequired = new System.Windows.Forms.CheckBox();
            this.cbrCoCRequiredOMAP = new System.Windows.Forms.CheckBox();
            this.cbrCofCRequired = new System.Windows.Forms.CheckBox();
            this.cbrCofCRequiredMat = new System.Windows.Forms.CheckBox();
            this.cbrExternalRefRequired = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtSpecialRequirements = new System.Windows.Forms.TextBox();
            this.panel30 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gbCreationDetails = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtModifiedBy = new System.Windows.Forms.TextBox();
            this.txtModifiedOn = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gbNotes = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtInternalNotes = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtExternalNotes = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.panel24 = new System.Windows.Forms.Panel();
            this.gbDeliverTo = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtDeliverToAddress = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbDeliveryContact = new System.Windows.Forms.ComboBox();
            this.btnDDDeliverToContact = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDeliveryToTelephone = new System.Windows.Forms.TextBox();
            this.btnDialDeliveryNumber = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDeliveryToEmail = new System.Windows.Forms.TextBox();
            this.btnEmailDeliveryEmail = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbDeliverTo = new System.Windows.Forms.ComboBox();
            this.btnDDDeliverTo = new System.Windows.Forms.Button();
            this.btnFilterDeliveryAddress = new System.Windows.Forms.Button();
            this.panel17 = new System.Windows.Forms.Panel();
            this.gbQuoteTo = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.txtQuoteToAddress = new System.Windows.Forms.TextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbQuoteToContact = new System.Windows.Forms.ComboBox();
            this.btnDDQuoteToContact = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQuoteToTelephone = new System.Windows.Forms.TextBox();
            this.btnDialQuoteNumber = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtQuoteToEmail = new System.Windows.Forms.TextBox();
            this.btnEmailQuoteEmail = new System.Windows.Forms.Button();
            this.panel13 = new System.Windows.Forms.Panel();
            this.cmbQuoteTo = new System.Windows.Forms.ComboBox();
            this.btnDDQuoteTo = new System.Windows.Forms.Button();
            this.btnFilterInvoiceAddress = new System.Windows.Forms.Button();
            this.btnCopyContactToDelivery = new System.Windows.Forms.Button();
            this.panel18 = new System.Windows.Forms.Panel();
            this.gbQuoteLineItemDetails = new System.Windows.Forms.GroupBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.panel27 = new System.Windows.Forms.Panel();
            this.txtNetTotal = new System.Windows.Forms.TextBox();
            this.txtVATTotal = new System.Windows.Forms.TextBox();
            this.txtTotalTotal = new System.Windows.Forms.TextBox();
            this.lblBuildingRouting = new System.Windows.Forms.Label();
            this.lblLoadingRecord = new System.Windows.Forms.Label();
            this.btnhideshowPnlBottom = new System.Windows.Forms.Button();
            this.btnDeslectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btnBOMReport = new System.Windows.Forms.Button();
            this.btnShowNotQuotedEstimated = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCopyLineItems = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnEstimateProjectSFL = new System.Windows.Forms.Button();
            this.btnLinkedEvents = new System.Windows.Forms.Button();
            this.btnEmailAttachments = new System.Windows.Forms.Button();
            this.btnAttachments = new System.Windows.Forms.Button();
            this.btnBatchQtys = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.gbQuoteOptions = new System.Windows.Forms.GroupBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btnConvertToSalesOrder = new System.Windows.Forms.Button();
            this.btnConvertToProForma = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNotStarted = new System.Windows.Forms.Label();
            this.lblStarted = new System.Windows.Forms.Label();
            this.lblMasterRouting = new System.Windows.Forms.Label();
            this.lblComplete = new System.Windows.Forms.Label();
            this.lblConvertedToSO = new System.Windows.Forms.Label();
            this.lblUnsuccessful = new System.Windows.Forms.Label();
            this.lblDTQ = new System.Windows.Forms.Label();
            this.lblOnHold = new System.Windows.Forms.Label();
            this.panel26 = new System.Windows.Forms.Panel();
            this.gbTransmissionHistory = new System.Windows.Forms.GroupBox();
            this.dgvTransmissions = new System.Windows.Forms.DataGridView();
            this.panel25 = new System.Windows.Forms.Panel();
            this.gbAuthorisation = new System.Windows.Forms.GroupBox();
            this.dgvAuthorisations = new NORNEREN.Common_Code.BoundDataGridView();
            this.btnAuthorise = new System.Windows.Forms.Button();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.Selected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsItemNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsIssueLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsBaseOrigin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsBasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsVATCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsVATAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsGrossValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsExternalReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsCC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsCCMP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsCCM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsCA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFAIR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFreeIssueMaterial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsHide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsPDB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNominalID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNominalDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsInternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsExternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsSectionHeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsQANotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SO_IDs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsItemID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TransID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Authorisation_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsDGVLineItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showProductSalesHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gotoProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addProductToDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markSelectedLinesAsRejectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markSelectionDTQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).BeginInit();
            this.SuspendLayout();
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.panel23);
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Size = new System.Drawing.Size(1264, 300);
            this.panel15.Name = "panel15";
            this.panel15.Paint += new System.Windows.Forms.PaintEventHandler(this.panel15_Paint);
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.pnlToBoxes);
            this.panel23.Controls.Add(this.panel22);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel23.Name = "panel23";
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.groupBox3);
            this.panel16.Controls.Add(this.gbContactDetails);
            this.panel16.Controls.Add(this.gbQuoteDetails);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel16.Size = new System.Drawing.Size(390, 300);
            this.panel16.Name = "panel16";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmbCurrency);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.txtConversionRate);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Size = new System.Drawing.Size(430, 48);
            this.groupBox3.Text = "Currency";
            this.groupBox3.Name = "groupBox3";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 21);
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.Text = "Currency";
            this.label6.Name = "label6";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.Location = new System.Drawing.Point(72, 18);
            this.cmbCurrency.Size = new System.Drawing.Size(90, 21);
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(180, 21);
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.Text = "Conversion Rate";
            this.label15.Name = "label15";
            // 
            // txtConversionRate
            // 
            this.txtConversionRate.Location = new System.Drawing.Point(280, 18);
            this.txtConversionRate.Size = new System.Drawing.Size(80, 20);
            this.txtConversionRate.Name = "txtConversionRate";
            this.txtConversionRate.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // gbContactDetails
            // 
            this.gbContactDetails.Controls.Add(this.label10);
            this.gbContactDetails.Controls.Add(this.txtOrganisation);
            this.gbContactDetails.Controls.Add(this.btnLookupOrganisation);
            this.gbContactDetails.Controls.Add(this.tbnClearOrg);
            this.gbContactDetails.Controls.Add(this.label12);
            this.gbContactDetails.Controls.Add(this.txtClient);
            this.gbContactDetails.Controls.Add(this.btnLookupClient);
            this.gbContactDetails.Controls.Add(this.tbnClearClient);
            this.gbContactDetails.Controls.Add(this.label11);
            this.gbContactDetails.Controls.Add(this.txtOccupationalTherapist);
            this.gbContactDetails.Controls.Add(this.btnLookupOT);
            this.gbContactDetails.Controls.Add(this.btnClearOT);
            this.gbContactDetails.Controls.Add(this.label13);
            this.gbContactDetails.Controls.Add(this.txtRepresentative);
            this.gbContactDetails.Controls.Add(this.btnLookupRep);
            this.gbContactDetails.Controls.Add(this.btnClearRep);
            this.gbContactDetails.Controls.Add(this.label14);
            this.gbContactDetails.Controls.Add(this.txtInternalContact);
            this.gbContactDetails.Controls.Add(this.btnLookupInternal);
            this.gbContactDetails.Controls.Add(this.btnClearInternal);
            this.gbContactDetails.Controls.Add(this.pbOnStop);
            this.gbContactDetails.Controls.Add(this.pbCeased);
            this.gbContactDetails.Controls.Add(this.pbNotApproved);
            this.gbContactDetails.Controls.Add(this.pbCreditLimit);
            this.gbContactDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbContactDetails.Size = new System.Drawing.Size(430, 150);
            this.gbContactDetails.Text = "Contact Details";
            this.gbContactDetails.Name = "gbContactDetails";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 21);
            this.label10.Size = new System.Drawing.Size(95, 13);
            this.label10.Text = "Organisation";
            this.label10.Name = "label10";
            // 
            // txtOrganisation
            // 
            this.txtOrganisation.Location = new System.Drawing.Point(105, 18);
            this.txtOrganisation.Size = new System.Drawing.Size(170, 20);
            this.txtOrganisation.ReadOnly = true;
            this.txtOrganisation.Name = "txtOrganisation";
            this.txtOrganisation.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnLookupOrganisation
            // 
            this.btnLookupOrganisation.Location = new System.Drawing.Point(278, 17);
            this.btnLookupOrganisation.Size = new System.Drawing.Size(26, 22);
            this.btnLookupOrganisation.Text = "...";
            this.btnLookupOrganisation.UseVisualStyleBackColor = true;
            this.btnLookupOrganisation.Name = "btnLookupOrganisation";
            this.btnLookupOrganisation.Click += new System.EventHandler(this.btnLookupOrganisation_Click);
            // 
            // tbnClearOrg
            // 
            this.tbnClearOrg.Location = new System.Drawing.Point(306, 17);
            this.tbnClearOrg.Size = new System.Drawing.Size(26, 22);
            this.tbnClearOrg.Text = "X";
            this.tbnClearOrg.UseVisualStyleBackColor = true;
            this.tbnClearOrg.Name = "tbnClearOrg";
            this.tbnClearOrg.Click += new System.EventHandler(this.tbnClearOrg_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 46);
            this.label12.Size = new System.Drawing.Size(95, 13);
            this.label12.Text = "Client";
            this.label12.Name = "label12";
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(105, 43);
            this.txtClient.Size = new System.Drawing.Size(170, 20);
            this.txtClient.ReadOnly = true;
            this.txtClient.Name = "txtClient";
            this.txtClient.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnLookupClient
            // 
            this.btnLookupClient.Location = new System.Drawing.Point(278, 42);
            this.btnLookupClient.Size = new System.Drawing.Size(26, 22);
            this.btnLookupClient.Text = "...";
            this.btnLookupClient.UseVisualStyleBackColor = true;
            this.btnLookupClient.Name = "btnLookupClient";
            this.btnLookupClient.Click += new System.EventHandler(this.btnLookupClient_Click);
            // 
            // tbnClearClient
            // 
            this.tbnClearClient.Location = new System.Drawing.Point(306, 42);
            this.tbnClearClient.Size = new System.Drawing.Size(26, 22);
            this.tbnClearClient.Text = "X";
            this.tbnClearClient.UseVisualStyleBackColor = true;
            this.tbnClearClient.Name = "tbnClearClient";
            this.tbnClearClient.Click += new System.EventHandler(this.tbnClearClient_Click);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 71);
            this.label11.Size = new System.Drawing.Size(95, 13);
            this.label11.Text = "Occ. Therapist";
            this.label11.Name = "label11";
            // 
            // txtOccupationalTherapist
            // 
            this.txtOccupationalTherapist.Location = new System.Drawing.Point(105, 68);
            this.txtOccupationalTherapist.Size = new System.Drawing.Size(170, 20);
            this.txtOccupationalTherapist.ReadOnly = true;
            this.txtOccupationalTherapist.Name = "txtOccupationalTherapist";
            this.txtOccupationalTherapist.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnLookupOT
            // 
            this.btnLookupOT.Location = new System.Drawing.Point(278, 67);
            this.btnLookupOT.Size = new System.Drawing.Size(26, 22);
            this.btnLookupOT.Text = "...";
            this.btnLookupOT.UseVisualStyleBackColor = true;
            this.btnLookupOT.Name = "btnLookupOT";
            this.btnLookupOT.Click += new System.EventHandler(this.btnLookupOT_Click);
            // 
            // btnClearOT
            // 
            this.btnClearOT.Location = new System.Drawing.Point(306, 67);
            this.btnClearOT.Size = new System.Drawing.Size(26, 22);
            this.btnClearOT.Text = "X";
            this.btnClearOT.UseVisualStyleBackColor = true;
            this.btnClearOT.Name = "btnClearOT";
            this.btnClearOT.Click += new System.EventHandler(this.btnClearOT_Click);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 96);
            this.label13.Size = new System.Drawing.Size(95, 13);
            this.label13.Text = "Representative";
            this.label13.Name = "label13";
            // 
            // txtRepresentative
            // 
            this.txtRepresentative.Location = new System.Drawing.Point(105, 93);
            this.txtRepresentative.Size = new System.Drawing.Size(170, 20);
            this.txtRepresentative.ReadOnly = true;
            this.txtRepresentative.Name = "txtRepresentative";
            this.txtRepresentative.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnLookupRep
            // 
            this.btnLookupRep.Location = new System.Drawing.Point(278, 92);
            this.btnLookupRep.Size = new System.Drawing.Size(26, 22);
            this.btnLookupRep.Text = "...";
            this.btnLookupRep.UseVisualStyleBackColor = true;
            this.btnLookupRep.Name = "btnLookupRep";
            this.btnLookupRep.Click += new System.EventHandler(this.btnLookupRep_Click);
            // 
            // btnClearRep
            // 
            this.btnClearRep.Location = new System.Drawing.Point(306, 92);
            this.btnClearRep.Size = new System.Drawing.Size(26, 22);
            this.btnClearRep.Text = "X";
            this.btnClearRep.UseVisualStyleBackColor = true;
            this.btnClearRep.Name = "btnClearRep";
            this.btnClearRep.Click += new System.EventHandler(this.btnClearRep_Click);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 121);
            this.label14.Size = new System.Drawing.Size(95, 13);
            this.label14.Text = "Internal Contact";
            this.label14.Name = "label14";
            // 
            // txtInternalContact
            // 
            this.txtInternalContact.Location = new System.Drawing.Point(105, 118);
            this.txtInternalContact.Size = new System.Drawing.Size(170, 20);
            this.txtInternalContact.ReadOnly = true;
            this.txtInternalContact.Name = "txtInternalContact";
            this.txtInternalContact.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnLookupInternal
            // 
            this.btnLookupInternal.Location = new System.Drawing.Point(278, 117);
            this.btnLookupInternal.Size = new System.Drawing.Size(26, 22);
            this.btnLookupInternal.Text = "...";
            this.btnLookupInternal.UseVisualStyleBackColor = true;
            this.btnLookupInternal.Name = "btnLookupInternal";
            this.btnLookupInternal.Click += new System.EventHandler(this.btnLookupInternal_Click);
            // 
            // btnClearInternal
            // 
            this.btnClearInternal.Location = new System.Drawing.Point(306, 117);
            this.btnClearInternal.Size = new System.Drawing.Size(26, 22);
            this.btnClearInternal.Text = "X";
            this.btnClearInternal.UseVisualStyleBackColor = true;
            this.btnClearInternal.Name = "btnClearInternal";
            this.btnClearInternal.Click += new System.EventHandler(this.btnClearInternal_Click);
            // 
            // pbOnStop
            // 
            this.pbOnStop.Location = new System.Drawing.Point(336, 20);
            this.pbOnStop.Size = new System.Drawing.Size(11, 18);
            this.pbOnStop.BackColor = System.Drawing.Color.Red;
            this.pbOnStop.Visible = false;
            this.pbOnStop.Name = "pbOnStop";
            // 
            // pbCeased
            // 
            this.pbCeased.Location = new System.Drawing.Point(349, 20);
            this.pbCeased.Size = new System.Drawing.Size(11, 18);
            this.pbCeased.BackColor = System.Drawing.Color.Black;
            this.pbCeased.Visible = false;
            this.pbCeased.Name = "pbCeased";
            // 
            // pbNotApproved
            // 
            this.pbNotApproved.Location = new System.Drawing.Point(362, 20);
            this.pbNotApproved.Size = new System.Drawing.Size(11, 18);
            this.pbNotApproved.BackColor = System.Drawing.Color.Orange;
            this.pbNotApproved.Visible = false;
            this.pbNotApproved.Name = "pbNotApproved";
            // 
            // pbCreditLimit
            // 
            this.pbCreditLimit.Location = new System.Drawing.Point(375, 20);
            this.pbCreditLimit.Size = new System.Drawing.Size(11, 18);
            this.pbCreditLimit.BackColor = System.Drawing.Color.Yellow;
            this.pbCreditLimit.Visible = false;
            this.pbCreditLimit.Name = "pbCreditLimit";
            // 
            // gbQuoteDetails
            // 
            this.gbQuoteDetails.Controls.Add(this.label7);
            this.gbQuoteDetails.Controls.Add(this.txtQuoteNo);
            this.gbQuoteDetails.Controls.Add(this.btnSearch);
            this.gbQuoteDetails.Controls.Add(this.btnGotoPO);
            this.gbQuoteDetails.Controls.Add(this.label8);
            this.gbQuoteDetails.Controls.Add(this.dtpDate);
            this.gbQuoteDetails.Controls.Add(this.label3);
            this.gbQuoteDetails.Controls.Add(this.dtpReturnByDate);
            this.gbQuoteDetails.Controls.Add(this.label22);
            this.gbQuoteDetails.Controls.Add(this.txtReference);
            this.gbQuoteDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbQuoteDetails.Size = new System.Drawing.Size(430, 100);
            this.gbQuoteDetails.Text = "Quote Details";
            this.gbQuoteDetails.Name = "gbQuoteDetails";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 21);
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.Text = "Quote No";
            this.label7.Name = "label7";
            // 
            // txtQuoteNo
            // 
            this.txtQuoteNo.Location = new System.Drawing.Point(72, 18);
            this.txtQuoteNo.Size = new System.Drawing.Size(90, 20);
            this.txtQuoteNo.ReadOnly = true;
            this.txtQuoteNo.Name = "txtQuoteNo";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(166, 17);
            this.btnSearch.Size = new System.Drawing.Size(70, 22);
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnGotoPO
            // 
            this.btnGotoPO.Location = new System.Drawing.Point(240, 17);
            this.btnGotoPO.Size = new System.Drawing.Size(50, 22);
            this.btnGotoPO.Text = "Go To";
            this.btnGotoPO.UseVisualStyleBackColor = true;
            this.btnGotoPO.Name = "btnGotoPO";
            this.btnGotoPO.Click += new System.EventHandler(this.btnGotoPO_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 46);
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.Text = "Date";
            this.label8.Name = "label8";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(72, 43);
            this.dtpDate.Size = new System.Drawing.Size(120, 20);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ValueChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(200, 46);
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.Text = "Return By";
            this.label3.Name = "label3";
            // 
            // dtpReturnByDate
            // 
            this.dtpReturnByDate.Location = new System.Drawing.Point(262, 43);
            this.dtpReturnByDate.Size = new System.Drawing.Size(120, 20);
            this.dtpReturnByDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReturnByDate.Name = "dtpReturnByDate";
            this.dtpReturnByDate.ValueChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 71);
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.Text = "Reference";
            this.label22.Name = "label22";
            // 
            // txtReference
            // 
            this.txtReference.Location = new System.Drawing.Point(72, 68);
            this.txtReference.Size = new System.Drawing.Size(310, 20);
            this.txtReference.Name = "txtReference";
            this.txtReference.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // pnlToBoxes
            // 
            this.pnlToBoxes.Controls.Add(this.panel4);
            this.pnlToBoxes.Controls.Add(this.panel24);
            this.pnlToBoxes.Controls.Add(this.gbDeliverTo);
            this.pnlToBoxes.Controls.Add(this.panel17);
            this.pnlToBoxes.Controls.Add(this.gbQuoteTo);
            this.pnlToBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToBoxes.Name = "pnlToBoxes";
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.groupBox13);
            this.panel22.Controls.Add(this.gbCreationDetails);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel22.Size = new System.Drawing.Size(215, 300);
            this.panel22.Name = "panel22";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cbrFairRequired);
            this.groupBox13.Controls.Add(this.cbrTestingReq);
            this.groupBox13.Controls.Add(this.cbrCofARequired);
            this.groupBox13.Controls.Add(this.cbrCoCRequiredOMAP);
            this.groupBox13.Controls.Add(this.cbrCofCRequired);
            this.groupBox13.Controls.Add(this.cbrCofCRequiredMat);
            this.groupBox13.Controls.Add(this.cbrExternalRefRequired);
            this.groupBox13.Controls.Add(this.label26);
            this.groupBox13.Controls.Add(this.txtSpecialRequirements);
            this.groupBox13.Controls.Add(this.panel30);
            this.groupBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox13.Text = "Customer Requirements";
            this.groupBox13.Name = "groupBox13";
            // 
            // cbrFairRequired
            // 
            this.cbrFairRequired.Location = new System.Drawing.Point(8, 16);
            this.cbrFairRequired.Size = new System.Drawing.Size(220, 18);
            this.cbrFairRequired.Text = "FAIR Required";
            this.cbrFairRequired.AutoCheck = false;
            this.cbrFairRequired.Name = "cbrFairRequired";
            this.cbrFairRequired.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrTestingReq
            // 
            this.cbrTestingReq.Location = new System.Drawing.Point(8, 35);
            this.cbrTestingReq.Size = new System.Drawing.Size(220, 18);
            this.cbrTestingReq.Text = "Testing Required";
            this.cbrTestingReq.AutoCheck = false;
            this.cbrTestingReq.Name = "cbrTestingReq";
            this.cbrTestingReq.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrCofARequired
            // 
            this.cbrCofARequired.Location = new System.Drawing.Point(8, 54);
            this.cbrCofARequired.Size = new System.Drawing.Size(220, 18);
            this.cbrCofARequired.Text = "C of A Required";
            this.cbrCofARequired.AutoCheck = false;
            this.cbrCofARequired.Name = "cbrCofARequired";
            this.cbrCofARequired.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrCoCRequiredOMAP
            // 
            this.cbrCoCRequiredOMAP.Location = new System.Drawing.Point(8, 73);
            this.cbrCoCRequiredOMAP.Size = new System.Drawing.Size(220, 18);
            this.cbrCoCRequiredOMAP.Text = "C of C Required (OMAP)";
            this.cbrCoCRequiredOMAP.AutoCheck = false;
            this.cbrCoCRequiredOMAP.Name = "cbrCoCRequiredOMAP";
            this.cbrCoCRequiredOMAP.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrCofCRequired
            // 
            this.cbrCofCRequired.Location = new System.Drawing.Point(8, 92);
            this.cbrCofCRequired.Size = new System.Drawing.Size(220, 18);
            this.cbrCofCRequired.Text = "C of C Required";
            this.cbrCofCRequired.AutoCheck = false;
            this.cbrCofCRequired.Name = "cbrCofCRequired";
            this.cbrCofCRequired.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrCofCRequiredMat
            // 
            this.cbrCofCRequiredMat.Location = new System.Drawing.Point(8, 111);
            this.cbrCofCRequiredMat.Size = new System.Drawing.Size(220, 18);
            this.cbrCofCRequiredMat.Text = "C of C Required (Material)";
            this.cbrCofCRequiredMat.AutoCheck = false;
            this.cbrCofCRequiredMat.Name = "cbrCofCRequiredMat";
            this.cbrCofCRequiredMat.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // cbrExternalRefRequired
            // 
            this.cbrExternalRefRequired.Location = new System.Drawing.Point(8, 130);
            this.cbrExternalRefRequired.Size = new System.Drawing.Size(220, 18);
            this.cbrExternalRefRequired.Text = "External Ref Required";
            this.cbrExternalRefRequired.AutoCheck = false;
            this.cbrExternalRefRequired.Name = "cbrExternalRefRequired";
            this.cbrExternalRefRequired.Click += new System.EventHandler(this.cbrExternalRefRequired_Click);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 151);
            this.label26.Size = new System.Drawing.Size(150, 13);
            this.label26.Text = "Special Requirements";
            this.label26.Name = "label26";
            // 
            // txtSpecialRequirements
            // 
            this.txtSpecialRequirements.Location = new System.Drawing.Point(8, 166);
            this.txtSpecialRequirements.Size = new System.Drawing.Size(222, 36);
            this.txtSpecialRequirements.Multiline = true;
            this.txtSpecialRequirements.ReadOnly = true;
            this.txtSpecialRequirements.Name = "txtSpecialRequirements";
            // 
            // panel30
            // 
            this.panel30.Controls.Add(this.label9);
            this.panel30.Controls.Add(this.textBox1);
            this.panel30.Location = new System.Drawing.Point(8, 204);
            this.panel30.Size = new System.Drawing.Size(222, 52);
            this.panel30.Name = "panel30";
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Size = new System.Drawing.Size(222, 14);
            this.label9.Text = "Other Requirements";
            this.label9.Name = "label9";
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.textBox1.Name = "textBox1";
            // 
            // gbCreationDetails
            // 
            this.gbCreationDetails.Controls.Add(this.label16);
            this.gbCreationDetails.Controls.Add(this.txtCreatedBy);
            this.gbCreationDetails.Controls.Add(this.txtCreatedOn);
            this.gbCreationDetails.Controls.Add(this.label19);
            this.gbCreationDetails.Controls.Add(this.txtModifiedBy);
            this.gbCreationDetails.Controls.Add(this.txtModifiedOn);
            this.gbCreationDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCreationDetails.Size = new System.Drawing.Size(240, 68);
            this.gbCreationDetails.Text = "Creation Details";
            this.gbCreationDetails.Name = "gbCreationDetails";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(6, 21);
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.Text = "Created";
            this.label16.Name = "label16";
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Location = new System.Drawing.Point(62, 18);
            this.txtCreatedBy.Size = new System.Drawing.Size(80, 20);
            this.txtCreatedBy.ReadOnly = true;
            this.txtCreatedBy.Name = "txtCreatedBy";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Location = new System.Drawing.Point(146, 18);
            this.txtCreatedOn.Size = new System.Drawing.Size(88, 20);
            this.txtCreatedOn.ReadOnly = true;
            this.txtCreatedOn.Name = "txtCreatedOn";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(6, 45);
            this.label19.Size = new System.Drawing.Size(55, 13);
            this.label19.Text = "Modified";
            this.label19.Name = "label19";
            // 
            // txtModifiedBy
            // 
            this.txtModifiedBy.Location = new System.Drawing.Point(62, 42);
            this.txtModifiedBy.Size = new System.Drawing.Size(80, 20);
            this.txtModifiedBy.ReadOnly = true;
            this.txtModifiedBy.Name = "txtModifiedBy";
            // 
            // txtModifiedOn
            // 
            this.txtModifiedOn.Location = new System.Drawing.Point(146, 42);
            this.txtModifiedOn.Size = new System.Drawing.Size(88, 20);
            this.txtModifiedOn.ReadOnly = true;
            this.txtModifiedOn.Name = "txtModifiedOn";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.gbNotes);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Size = new System.Drawing.Size(250, 300);
            this.panel4.Name = "panel4";
            // 
            // gbNotes
            // 
            this.gbNotes.Controls.Add(this.splitContainer1);
            this.gbNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbNotes.Text = "Notes";
            this.gbNotes.Name = "gbNotes";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtInternalNotes);
            this.splitContainer1.Panel1.Controls.Add(this.label17);
            this.splitContainer1.Panel2.Controls.Add(this.txtExternalNotes);
            this.splitContainer1.Panel2.Controls.Add(this.label21);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // txtInternalNotes
            // 
            this.txtInternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInternalNotes.Multiline = true;
            this.txtInternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInternalNotes.Name = "txtInternalNotes";
            this.txtInternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtInternalNotes.DoubleClick += new System.EventHandler(this.txtInternalNotes_DoubleClick);
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.Size = new System.Drawing.Size(200, 14);
            this.label17.Text = "Internal Notes";
            this.label17.Name = "label17";
            // 
            // txtExternalNotes
            // 
            this.txtExternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExternalNotes.Multiline = true;
            this.txtExternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExternalNotes.Name = "txtExternalNotes";
            this.txtExternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtExternalNotes.DoubleClick += new System.EventHandler(this.txtExternalNotes_DoubleClick);
            // 
            // label21
            // 
            this.label21.Dock = System.Windows.Forms.DockStyle.Top;
            this.label21.Size = new System.Drawing.Size(200, 14);
            this.label21.Text = "External Notes";
            this.label21.Name = "label21";
            // 
            // panel24
            // 
            this.panel24.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel24.Size = new System.Drawing.Size(6, 300);
            this.panel24.Name = "panel24";
            // 
            // gbDeliverTo
            // 
            this.gbDeliverTo.Controls.Add(this.panel2);
            this.gbDeliverTo.Controls.Add(this.panel3);
            this.gbDeliverTo.Controls.Add(this.panel1);
            this.gbDeliverTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbDeliverTo.Size = new System.Drawing.Size(260, 300);
            this.gbDeliverTo.Text = "Deliver To";
            this.gbDeliverTo.Name = "gbDeliverTo";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtDeliverToAddress);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // txtDeliverToAddress
            // 
            this.txtDeliverToAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDeliverToAddress.Multiline = true;
            this.txtDeliverToAddress.Name = "txtDeliverToAddress";
            this.txtDeliverToAddress.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label25);
            this.panel3.Controls.Add(this.cmbDeliveryContact);
            this.panel3.Controls.Add(this.btnDDDeliverToContact);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.txtDeliveryToTelephone);
            this.panel3.Controls.Add(this.btnDialDeliveryNumber);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.txtDeliveryToEmail);
            this.panel3.Controls.Add(this.btnEmailDeliveryEmail);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Size = new System.Drawing.Size(260, 80);
            this.panel3.Name = "panel3";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(2, 7);
            this.label25.Size = new System.Drawing.Size(42, 13);
            this.label25.Text = "Contact";
            this.label25.Name = "label25";
            // 
            // cmbDeliveryContact
            // 
            this.cmbDeliveryContact.Location = new System.Drawing.Point(44, 4);
            this.cmbDeliveryContact.Size = new System.Drawing.Size(184, 21);
            this.cmbDeliveryContact.DisplayMember = "contactName";
            this.cmbDeliveryContact.ValueMember = "contactID";
            this.cmbDeliveryContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDeliveryContact.Name = "cmbDeliveryContact";
            this.cmbDeliveryContact.SelectedIndexChanged += new System.EventHandler(this.cmbDeliveryContact_SelectedIndexChanged);
            this.cmbDeliveryContact.SelectedValueChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnDDDeliverToContact
            // 
            this.btnDDDeliverToContact.Location = new System.Drawing.Point(230, 3);
            this.btnDDDeliverToContact.Size = new System.Drawing.Size(28, 22);
            this.btnDDDeliverToContact.Text = "...";
            this.btnDDDeliverToContact.UseVisualStyleBackColor = true;
            this.btnDDDeliverToContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDDDeliverToContact.Name = "btnDDDeliverToContact";
            this.btnDDDeliverToContact.Click += new System.EventHandler(this.btnDDDeliverToContact_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 32);
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.Text = "Tel";
            this.label4.Name = "label4";
            // 
            // txtDeliveryToTelephone
            // 
            this.txtDeliveryToTelephone.Location = new System.Drawing.Point(44, 29);
            this.txtDeliveryToTelephone.Size = new System.Drawing.Size(184, 20);
            this.txtDeliveryToTelephone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtDeliveryToTelephone.Name = "txtDeliveryToTelephone";
            // 
            // btnDialDeliveryNumber
            // 
            this.btnDialDeliveryNumber.Location = new System.Drawing.Point(230, 28);
            this.btnDialDeliveryNumber.Size = new System.Drawing.Size(28, 22);
            this.btnDialDeliveryNumber.Text = "Dial";
            this.btnDialDeliveryNumber.UseVisualStyleBackColor = true;
            this.btnDialDeliveryNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDialDeliveryNumber.Name = "btnDialDeliveryNumber";
            this.btnDialDeliveryNumber.Click += new System.EventHandler(this.btnDialDeliveryNumber_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 57);
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.Text = "Email";
            this.label5.Name = "label5";
            // 
            // txtDeliveryToEmail
            // 
            this.txtDeliveryToEmail.Location = new System.Drawing.Point(44, 54);
            this.txtDeliveryToEmail.Size = new System.Drawing.Size(184, 20);
            this.txtDeliveryToEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtDeliveryToEmail.Name = "txtDeliveryToEmail";
            // 
            // btnEmailDeliveryEmail
            // 
            this.btnEmailDeliveryEmail.Location = new System.Drawing.Point(230, 53);
            this.btnEmailDeliveryEmail.Size = new System.Drawing.Size(28, 22);
            this.btnEmailDeliveryEmail.Text = "@";
            this.btnEmailDeliveryEmail.UseVisualStyleBackColor = true;
            this.btnEmailDeliveryEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEmailDeliveryEmail.Name = "btnEmailDeliveryEmail";
            this.btnEmailDeliveryEmail.Click += new System.EventHandler(this.btnEmailDeliveryEmail_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbDeliverTo);
            this.panel1.Controls.Add(this.btnDDDeliverTo);
            this.panel1.Controls.Add(this.btnFilterDeliveryAddress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(260, 28);
            this.panel1.Name = "panel1";
            // 
            // cmbDeliverTo
            // 
            this.cmbDeliverTo.Location = new System.Drawing.Point(4, 3);
            this.cmbDeliverTo.Size = new System.Drawing.Size(170, 21);
            this.cmbDeliverTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliverTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDeliverTo.Name = "cmbDeliverTo";
            this.cmbDeliverTo.SelectedIndexChanged += new System.EventHandler(this.cmbDeliverTo_SelectedIndexChanged);
            this.cmbDeliverTo.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnDDDeliverTo
            // 
            this.btnDDDeliverTo.Location = new System.Drawing.Point(176, 2);
            this.btnDDDeliverTo.Size = new System.Drawing.Size(26, 22);
            this.btnDDDeliverTo.Text = "...";
            this.btnDDDeliverTo.UseVisualStyleBackColor = true;
            this.btnDDDeliverTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDDDeliverTo.Name = "btnDDDeliverTo";
            this.btnDDDeliverTo.Click += new System.EventHandler(this.btnDDDeliverTo_Click);
            // 
            // btnFilterDeliveryAddress
            // 
            this.btnFilterDeliveryAddress.Location = new System.Drawing.Point(204, 2);
            this.btnFilterDeliveryAddress.Size = new System.Drawing.Size(26, 22);
            this.btnFilterDeliveryAddress.Text = "F";
            this.btnFilterDeliveryAddress.UseVisualStyleBackColor = true;
            this.btnFilterDeliveryAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFilterDeliveryAddress.Name = "btnFilterDeliveryAddress";
            // 
            // panel17
            // 
            this.panel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel17.Size = new System.Drawing.Size(6, 300);
            this.panel17.Name = "panel17";
            // 
            // gbQuoteTo
            // 
            this.gbQuoteTo.Controls.Add(this.panel8);
            this.gbQuoteTo.Controls.Add(this.panel9);
            this.gbQuoteTo.Controls.Add(this.panel13);
            this.gbQuoteTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbQuoteTo.Size = new System.Drawing.Size(260, 300);
            this.gbQuoteTo.Text = "Quote To";
            this.gbQuoteTo.Name = "gbQuoteTo";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.txtQuoteToAddress);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Name = "panel8";
            // 
            // txtQuoteToAddress
            // 
            this.txtQuoteToAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQuoteToAddress.Multiline = true;
            this.txtQuoteToAddress.Name = "txtQuoteToAddress";
            this.txtQuoteToAddress.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label24);
            this.panel9.Controls.Add(this.cmbQuoteToContact);
            this.panel9.Controls.Add(this.btnDDQuoteToContact);
            this.panel9.Controls.Add(this.label1);
            this.panel9.Controls.Add(this.txtQuoteToTelephone);
            this.panel9.Controls.Add(this.btnDialQuoteNumber);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Controls.Add(this.txtQuoteToEmail);
            this.panel9.Controls.Add(this.btnEmailQuoteEmail);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Size = new System.Drawing.Size(260, 80);
            this.panel9.Name = "panel9";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(2, 7);
            this.label24.Size = new System.Drawing.Size(42, 13);
            this.label24.Text = "Contact";
            this.label24.Name = "label24";
            // 
            // cmbQuoteToContact
            // 
            this.cmbQuoteToContact.Location = new System.Drawing.Point(44, 4);
            this.cmbQuoteToContact.Size = new System.Drawing.Size(184, 21);
            this.cmbQuoteToContact.DisplayMember = "contactName";
            this.cmbQuoteToContact.ValueMember = "contactID";
            this.cmbQuoteToContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbQuoteToContact.Name = "cmbQuoteToContact";
            this.cmbQuoteToContact.SelectedIndexChanged += new System.EventHandler(this.cmbQuoteToContact_SelectedIndexChanged);
            this.cmbQuoteToContact.SelectedValueChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnDDQuoteToContact
            // 
            this.btnDDQuoteToContact.Location = new System.Drawing.Point(230, 3);
            this.btnDDQuoteToContact.Size = new System.Drawing.Size(28, 22);
            this.btnDDQuoteToContact.Text = "...";
            this.btnDDQuoteToContact.UseVisualStyleBackColor = true;
            this.btnDDQuoteToContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDDQuoteToContact.Name = "btnDDQuoteToContact";
            this.btnDDQuoteToContact.Click += new System.EventHandler(this.btnDDQuoteToContact_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 32);
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.Text = "Tel";
            this.label1.Name = "label1";
            // 
            // txtQuoteToTelephone
            // 
            this.txtQuoteToTelephone.Location = new System.Drawing.Point(44, 29);
            this.txtQuoteToTelephone.Size = new System.Drawing.Size(184, 20);
            this.txtQuoteToTelephone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtQuoteToTelephone.Name = "txtQuoteToTelephone";
            // 
            // btnDialQuoteNumber
            // 
            this.btnDialQuoteNumber.Location = new System.Drawing.Point(230, 28);
            this.btnDialQuoteNumber.Size = new System.Drawing.Size(28, 22);
            this.btnDialQuoteNumber.Text = "Dial";
            this.btnDialQuoteNumber.UseVisualStyleBackColor = true;
            this.btnDialQuoteNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDialQuoteNumber.Name = "btnDialQuoteNumber";
            this.btnDialQuoteNumber.Click += new System.EventHandler(this.btnDialQuoteNumber_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 57);
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.Text = "Email";
            this.label2.Name = "label2";
            // 
            // txtQuoteToEmail
            // 
            this.txtQuoteToEmail.Location = new System.Drawing.Point(44, 54);
            this.txtQuoteToEmail.Size = new System.Drawing.Size(184, 20);
            this.txtQuoteToEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtQuoteToEmail.Name = "txtQuoteToEmail";
            // 
            // btnEmailQuoteEmail
            // 
            this.btnEmailQuoteEmail.Location = new System.Drawing.Point(230, 53);
            this.btnEmailQuoteEmail.Size = new System.Drawing.Size(28, 22);
            this.btnEmailQuoteEmail.Text = "@";
            this.btnEmailQuoteEmail.UseVisualStyleBackColor = true;
            this.btnEmailQuoteEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEmailQuoteEmail.Name = "btnEmailQuoteEmail";
            this.btnEmailQuoteEmail.Click += new System.EventHandler(this.btnEmailQuoteEmail_Click);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.cmbQuoteTo);
            this.panel13.Controls.Add(this.btnDDQuoteTo);
            this.panel13.Controls.Add(this.btnFilterInvoiceAddress);
            this.panel13.Controls.Add(this.btnCopyContactToDelivery);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Size = new System.Drawing.Size(260, 28);
            this.panel13.Name = "panel13";
            // 
            // cmbQuoteTo
            // 
            this.cmbQuoteTo.Location = new System.Drawing.Point(4, 3);
            this.cmbQuoteTo.Size = new System.Drawing.Size(170, 21);
            this.cmbQuoteTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuoteTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbQuoteTo.Name = "cmbQuoteTo";
            this.cmbQuoteTo.SelectedIndexChanged += new System.EventHandler(this.cmbQuoteTo_SelectedIndexChanged);
            this.cmbQuoteTo.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // btnDDQuoteTo
            // 
            this.btnDDQuoteTo.Location = new System.Drawing.Point(176, 2);
            this.btnDDQuoteTo.Size = new System.Drawing.Size(26, 22);
            this.btnDDQuoteTo.Text = "...";
            this.btnDDQuoteTo.UseVisualStyleBackColor = true;
            this.btnDDQuoteTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDDQuoteTo.Name = "btnDDQuoteTo";
            this.btnDDQuoteTo.Click += new System.EventHandler(this.btnDDQuoteTo_Click);
            // 
            // btnFilterInvoiceAddress
            // 
            this.btnFilterInvoiceAddress.Location = new System.Drawing.Point(204, 2);
            this.btnFilterInvoiceAddress.Size = new System.Drawing.Size(26, 22);
            this.btnFilterInvoiceAddress.Text = "F";
            this.btnFilterInvoiceAddress.UseVisualStyleBackColor = true;
            this.btnFilterInvoiceAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFilterInvoiceAddress.Name = "btnFilterInvoiceAddress";
            this.btnFilterInvoiceAddress.Click += new System.EventHandler(this.btnFilterInvoiceAddress_Click);
            // 
            // btnCopyContactToDelivery
            // 
            this.btnCopyContactToDelivery.Location = new System.Drawing.Point(232, 2);
            this.btnCopyContactToDelivery.Size = new System.Drawing.Size(26, 22);
            this.btnCopyContactToDelivery.Text = ">";
            this.btnCopyContactToDelivery.UseVisualStyleBackColor = true;
            this.btnCopyContactToDelivery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCopyContactToDelivery.Text = "→";
            this.btnCopyContactToDelivery.Name = "btnCopyContactToDelivery";
            this.btnCopyContactToDelivery.Click += new System.EventHandler(this.btnCopyContactToDelivery_Click);
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.gbQuoteLineItemDetails);
            this.panel18.Controls.Add(this.panel19);
            this.panel18.Controls.Add(this.pnlBottom);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel18.Name = "panel18";
            // 
            // gbQuoteLineItemDetails
            // 
            this.gbQuoteLineItemDetails.Controls.Add(this.panel21);
            this.gbQuoteLineItemDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbQuoteLineItemDetails.Text = "Line Items";
            this.gbQuoteLineItemDetails.Name = "gbQuoteLineItemDetails";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.gridControl1);
            this.panel21.Controls.Add(this.panel27);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Name = "panel21";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.ContextMenuStrip = this.cmsDGVLineItems;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1, this.repositoryItemTextEdit1, this.repositoryItemButtonEdit1 });
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridControl1.Load += new System.EventHandler(this.gridControl1_Load);
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.txtNetTotal);
            this.panel27.Controls.Add(this.txtVATTotal);
            this.panel27.Controls.Add(this.txtTotalTotal);
            this.panel27.Controls.Add(this.lblBuildingRouting);
            this.panel27.Controls.Add(this.lblLoadingRecord);
            this.panel27.Controls.Add(this.btnhideshowPnlBottom);
            this.panel27.Controls.Add(this.btnDeslectAll);
            this.panel27.Controls.Add(this.btnSelectAll);
            this.panel27.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel27.Size = new System.Drawing.Size(1000, 26);
            this.panel27.Name = "panel27";
            // 
            // txtNetTotal
            // 
            this.txtNetTotal.Location = new System.Drawing.Point(700, 3);
            this.txtNetTotal.Size = new System.Drawing.Size(90, 20);
            this.txtNetTotal.ReadOnly = true;
            this.txtNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNetTotal.Name = "txtNetTotal";
            // 
            // txtVATTotal
            // 
            this.txtVATTotal.Location = new System.Drawing.Point(795, 3);
            this.txtVATTotal.Size = new System.Drawing.Size(90, 20);
            this.txtVATTotal.ReadOnly = true;
            this.txtVATTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVATTotal.Name = "txtVATTotal";
            // 
            // txtTotalTotal
            // 
            this.txtTotalTotal.Location = new System.Drawing.Point(890, 3);
            this.txtTotalTotal.Size = new System.Drawing.Size(90, 20);
            this.txtTotalTotal.ReadOnly = true;
            this.txtTotalTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalTotal.Name = "txtTotalTotal";
            // 
            // lblBuildingRouting
            // 
            this.lblBuildingRouting.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBuildingRouting.Size = new System.Drawing.Size(130, 26);
            this.lblBuildingRouting.Text = "Building Routing...";
            this.lblBuildingRouting.Visible = false;
            this.lblBuildingRouting.ForeColor = System.Drawing.Color.Red;
            this.lblBuildingRouting.Name = "lblBuildingRouting";
            // 
            // lblLoadingRecord
            // 
            this.lblLoadingRecord.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLoadingRecord.Size = new System.Drawing.Size(120, 26);
            this.lblLoadingRecord.Text = "Loading Record...";
            this.lblLoadingRecord.Visible = false;
            this.lblLoadingRecord.ForeColor = System.Drawing.Color.Red;
            this.lblLoadingRecord.Name = "lblLoadingRecord";
            // 
            // btnhideshowPnlBottom
            // 
            this.btnhideshowPnlBottom.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnhideshowPnlBottom.Size = new System.Drawing.Size(80, 26);
            this.btnhideshowPnlBottom.Text = "Hide/Show";
            this.btnhideshowPnlBottom.UseVisualStyleBackColor = true;
            this.btnhideshowPnlBottom.Name = "btnhideshowPnlBottom";
            this.btnhideshowPnlBottom.Click += new System.EventHandler(this.btnhideshowPnlBottom_Click);
            // 
            // btnDeslectAll
            // 
            this.btnDeslectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDeslectAll.Size = new System.Drawing.Size(80, 26);
            this.btnDeslectAll.Text = "Deselect All";
            this.btnDeslectAll.UseVisualStyleBackColor = true;
            this.btnDeslectAll.Name = "btnDeslectAll";
            this.btnDeslectAll.Click += new System.EventHandler(this.btnDeslectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectAll.Size = new System.Drawing.Size(70, 26);
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.btnBOMReport);
            this.panel19.Controls.Add(this.btnShowNotQuotedEstimated);
            this.panel19.Controls.Add(this.button1);
            this.panel19.Controls.Add(this.btnCopyLineItems);
            this.panel19.Controls.Add(this.btnImport);
            this.panel19.Controls.Add(this.btnEstimateProjectSFL);
            this.panel19.Controls.Add(this.btnLinkedEvents);
            this.panel19.Controls.Add(this.btnEmailAttachments);
            this.panel19.Controls.Add(this.btnAttachments);
            this.panel19.Controls.Add(this.btnBatchQtys);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Size = new System.Drawing.Size(1264, 30);
            this.panel19.Name = "panel19";
            // 
            // btnBOMReport
            // 
            this.btnBOMReport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBOMReport.Size = new System.Drawing.Size(85, 30);
            this.btnBOMReport.Text = "BOM Report";
            this.btnBOMReport.UseVisualStyleBackColor = true;
            this.btnBOMReport.Name = "btnBOMReport";
            this.btnBOMReport.Click += new System.EventHandler(this.btnBOMReport_Click);
            // 
            // btnShowNotQuotedEstimated
            // 
            this.btnShowNotQuotedEstimated.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShowNotQuotedEstimated.Size = new System.Drawing.Size(130, 30);
            this.btnShowNotQuotedEstimated.Text = "Not Quoted/Estimated";
            this.btnShowNotQuotedEstimated.UseVisualStyleBackColor = true;
            this.btnShowNotQuotedEstimated.Name = "btnShowNotQuotedEstimated";
            this.btnShowNotQuotedEstimated.Click += new System.EventHandler(this.btnShowNotQuotedEstimated_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.Size = new System.Drawing.Size(95, 30);
            this.button1.Text = "Compare Lines";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCopyLineItems
            // 
            this.btnCopyLineItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCopyLineItems.Size = new System.Drawing.Size(80, 30);
            this.btnCopyLineItems.Text = "Copy Lines";
            this.btnCopyLineItems.UseVisualStyleBackColor = true;
            this.btnCopyLineItems.Name = "btnCopyLineItems";
            this.btnCopyLineItems.Click += new System.EventHandler(this.btnCopyLineItems_Click);
            // 
            // btnImport
            // 
            this.btnImport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnImport.Size = new System.Drawing.Size(60, 30);
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnEstimateProjectSFL
            // 
            this.btnEstimateProjectSFL.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEstimateProjectSFL.Size = new System.Drawing.Size(95, 30);
            this.btnEstimateProjectSFL.Text = "Projected SFL";
            this.btnEstimateProjectSFL.UseVisualStyleBackColor = true;
            this.btnEstimateProjectSFL.Name = "btnEstimateProjectSFL";
            this.btnEstimateProjectSFL.Click += new System.EventHandler(this.btnEstimateProjectSFL_Click);
            // 
            // btnLinkedEvents
            // 
            this.btnLinkedEvents.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLinkedEvents.Size = new System.Drawing.Size(60, 30);
            this.btnLinkedEvents.Text = "Events";
            this.btnLinkedEvents.UseVisualStyleBackColor = true;
            this.btnLinkedEvents.Name = "btnLinkedEvents";
            this.btnLinkedEvents.Click += new System.EventHandler(this.btnLinkedEvents_Click);
            // 
            // btnEmailAttachments
            // 
            this.btnEmailAttachments.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEmailAttachments.Size = new System.Drawing.Size(60, 30);
            this.btnEmailAttachments.Text = "Emails";
            this.btnEmailAttachments.UseVisualStyleBackColor = true;
            this.btnEmailAttachments.Name = "btnEmailAttachments";
            this.btnEmailAttachments.Click += new System.EventHandler(this.btnEmailAttachments_Click);
            // 
            // btnAttachments
            // 
            this.btnAttachments.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAttachments.Size = new System.Drawing.Size(60, 30);
            this.btnAttachments.Text = "Files";
            this.btnAttachments.UseVisualStyleBackColor = true;
            this.btnAttachments.Name = "btnAttachments";
            this.btnAttachments.Click += new System.EventHandler(this.btnAttachments_Click);
            // 
            // btnBatchQtys
            // 
            this.btnBatchQtys.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBatchQtys.Size = new System.Drawing.Size(80, 30);
            this.btnBatchQtys.Text = "Batch Qtys";
            this.btnBatchQtys.UseVisualStyleBackColor = true;
            this.btnBatchQtys.Name = "btnBatchQtys";
            this.btnBatchQtys.Click += new System.EventHandler(this.btnBatchQtys_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.gbQuoteOptions);
            this.pnlBottom.Controls.Add(this.groupBox1);
            this.pnlBottom.Controls.Add(this.panel26);
            this.pnlBottom.Controls.Add(this.gbTransmissionHistory);
            this.pnlBottom.Controls.Add(this.panel25);
            this.pnlBottom.Controls.Add(this.gbAuthorisation);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Size = new System.Drawing.Size(1264, 120);
            this.pnlBottom.Name = "pnlBottom";
            // 
            // gbQuoteOptions
            // 
            this.gbQuoteOptions.Controls.Add(this.panel20);
            this.gbQuoteOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbQuoteOptions.Size = new System.Drawing.Size(200, 120);
            this.gbQuoteOptions.Text = "Quote Options";
            this.gbQuoteOptions.Name = "gbQuoteOptions";
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.btnConvertToSalesOrder);
            this.panel20.Controls.Add(this.btnConvertToProForma);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel20.Name = "panel20";
            // 
            // btnConvertToSalesOrder
            // 
            this.btnConvertToSalesOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnConvertToSalesOrder.Size = new System.Drawing.Size(190, 34);
            this.btnConvertToSalesOrder.Text = "Convert To Sales Order";
            this.btnConvertToSalesOrder.UseVisualStyleBackColor = true;
            this.btnConvertToSalesOrder.Name = "btnConvertToSalesOrder";
            this.btnConvertToSalesOrder.Click += new System.EventHandler(this.btnConvertToSalesOrder_Click);
            // 
            // btnConvertToProForma
            // 
            this.btnConvertToProForma.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnConvertToProForma.Size = new System.Drawing.Size(190, 34);
            this.btnConvertToProForma.Text = "Convert To Pro Forma";
            this.btnConvertToProForma.UseVisualStyleBackColor = true;
            this.btnConvertToProForma.Name = "btnConvertToProForma";
            this.btnConvertToProForma.Click += new System.EventHandler(this.btnConvertToProForma_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNotStarted);
            this.groupBox1.Controls.Add(this.lblStarted);
            this.groupBox1.Controls.Add(this.lblMasterRouting);
            this.groupBox1.Controls.Add(this.lblComplete);
            this.groupBox1.Controls.Add(this.lblConvertedToSO);
            this.groupBox1.Controls.Add(this.lblUnsuccessful);
            this.groupBox1.Controls.Add(this.lblDTQ);
            this.groupBox1.Controls.Add(this.lblOnHold);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Size = new System.Drawing.Size(190, 120);
            this.groupBox1.Text = "Legend";
            this.groupBox1.Name = "groupBox1";
            // 
            // lblNotStarted
            // 
            this.lblNotStarted.Location = new System.Drawing.Point(6, 18);
            this.lblNotStarted.Size = new System.Drawing.Size(86, 20);
            this.lblNotStarted.Text = "Not Started";
            this.lblNotStarted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNotStarted.Name = "lblNotStarted";
            // 
            // lblStarted
            // 
            this.lblStarted.Location = new System.Drawing.Point(96, 18);
            this.lblStarted.Size = new System.Drawing.Size(86, 20);
            this.lblStarted.Text = "Started";
            this.lblStarted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStarted.Name = "lblStarted";
            // 
            // lblMasterRouting
            // 
            this.lblMasterRouting.Location = new System.Drawing.Point(6, 42);
            this.lblMasterRouting.Size = new System.Drawing.Size(86, 20);
            this.lblMasterRouting.Text = "Master Routing";
            this.lblMasterRouting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMasterRouting.Name = "lblMasterRouting";
            // 
            // lblComplete
            // 
            this.lblComplete.Location = new System.Drawing.Point(96, 42);
            this.lblComplete.Size = new System.Drawing.Size(86, 20);
            this.lblComplete.Text = "Complete";
            this.lblComplete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblComplete.Name = "lblComplete";
            // 
            // lblConvertedToSO
            // 
            this.lblConvertedToSO.Location = new System.Drawing.Point(6, 66);
            this.lblConvertedToSO.Size = new System.Drawing.Size(86, 20);
            this.lblConvertedToSO.Text = "Converted To SO";
            this.lblConvertedToSO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConvertedToSO.Name = "lblConvertedToSO";
            // 
            // lblUnsuccessful
            // 
            this.lblUnsuccessful.Location = new System.Drawing.Point(96, 66);
            this.lblUnsuccessful.Size = new System.Drawing.Size(86, 20);
            this.lblUnsuccessful.Text = "Unsuccessful";
            this.lblUnsuccessful.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUnsuccessful.Name = "lblUnsuccessful";
            // 
            // lblDTQ
            // 
            this.lblDTQ.Location = new System.Drawing.Point(6, 90);
            this.lblDTQ.Size = new System.Drawing.Size(86, 20);
            this.lblDTQ.Text = "Declined To Quote";
            this.lblDTQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDTQ.Name = "lblDTQ";
            // 
            // lblOnHold
            // 
            this.lblOnHold.Location = new System.Drawing.Point(96, 90);
            this.lblOnHold.Size = new System.Drawing.Size(86, 20);
            this.lblOnHold.Text = "On Hold";
            this.lblOnHold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOnHold.Name = "lblOnHold";
            // 
            // panel26
            // 
            this.panel26.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel26.Size = new System.Drawing.Size(6, 120);
            this.panel26.Name = "panel26";
            // 
            // gbTransmissionHistory
            // 
            this.gbTransmissionHistory.Controls.Add(this.dgvTransmissions);
            this.gbTransmissionHistory.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbTransmissionHistory.Size = new System.Drawing.Size(420, 120);
            this.gbTransmissionHistory.Text = "Transmission History";
            this.gbTransmissionHistory.Name = "gbTransmissionHistory";
            // 
            // dgvTransmissions
            // 
            this.dgvTransmissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransmissions.AllowUserToAddRows = false;
            this.dgvTransmissions.AllowUserToDeleteRows = false;
            this.dgvTransmissions.ReadOnly = true;
            this.dgvTransmissions.RowHeadersWidth = 10;
            this.dgvTransmissions.Name = "dgvTransmissions";
            this.dgvTransmissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.TransID, this.transUser, this.transType, this.transDate, this.transNotes });
            this.dgvTransmissions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransmissions_CellDoubleClick);
            // 
            // panel25
            // 
            this.panel25.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel25.Size = new System.Drawing.Size(6, 120);
            this.panel25.Name = "panel25";
            // 
            // gbAuthorisation
            // 
            this.gbAuthorisation.Controls.Add(this.dgvAuthorisations);
            this.gbAuthorisation.Controls.Add(this.btnAuthorise);
            this.gbAuthorisation.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbAuthorisation.Size = new System.Drawing.Size(420, 120);
            this.gbAuthorisation.Text = "Authorisation";
            this.gbAuthorisation.Name = "gbAuthorisation";
            // 
            // dgvAuthorisations
            // 
            this.dgvAuthorisations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAuthorisations.AllowUserToAddRows = false;
            this.dgvAuthorisations.RowHeadersWidth = 10;
            this.dgvAuthorisations.AutoGenerateColumns = false;
            this.dgvAuthorisations.Name = "dgvAuthorisations";
            this.dgvAuthorisations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Authorisation_ID, this.authUser, this.authAction, this.authDate, this.authNotes });
            this.dgvAuthorisations.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAuthorisations_CellDoubleClick);
            this.dgvAuthorisations.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvAuthorisations_UserDeletingRow);
            // 
            // btnAuthorise
            // 
            this.btnAuthorise.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAuthorise.Size = new System.Drawing.Size(80, 100);
            this.btnAuthorise.Text = "Authorise";
            this.btnAuthorise.UseVisualStyleBackColor = true;
            this.btnAuthorise.Name = "btnAuthorise";
            this.btnAuthorise.Click += new System.EventHandler(this.btnAuthorise_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.Selected, this.itemsItemNo, this.itemsProductCode, this.itemsIssueLevel, this.itemsFiles, this.itemsDescription, this.itemsQty, this.itemsUOM, this.itemsBaseOrigin, this.itemsBasePrice, this.itemsDiscount, this.itemsUnitPrice, this.itemsNetValue, this.itemsVATCode, this.itemsVATAmount, this.itemsGrossValue, this.itemsExternalReference, this.itemsCC, this.itemsCCMP, this.itemsCCM, this.itemsCA, this.itemsT, this.itemsFAIR, this.itemsFER, this.itemsFreeIssueMaterial, this.itemsHide, this.itemsPDB, this.itemsNominalID, this.itemsNominalDescription, this.itemsInternalNotes, this.itemsExternalNotes, this.itemsSectionHeader, this.itemsQANotes, this.Status, this.SO_IDs, this.itemsItemID });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.HiddenEditor += new System.EventHandler(this.gridView1_HiddenEditor);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            // 
            // Selected
            // 
            this.Selected.Caption = "S";
            this.Selected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Selected.FieldName = "Selected";
            this.Selected.Name = "Selected";
            this.Selected.Visible = true;
            this.Selected.VisibleIndex = 0;
            this.Selected.Width = 24;
            // 
            // itemsItemNo
            // 
            this.itemsItemNo.Caption = "Item";
            this.itemsItemNo.FieldName = "itemsItemNo";
            this.itemsItemNo.Name = "itemsItemNo";
            this.itemsItemNo.OptionsColumn.AllowEdit = false;
            this.itemsItemNo.Visible = true;
            this.itemsItemNo.VisibleIndex = 1;
            this.itemsItemNo.Width = 40;
            // 
            // itemsProductCode
            // 
            this.itemsProductCode.Caption = "Product Code";
            this.itemsProductCode.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsProductCode.FieldName = "itemsProductCode";
            this.itemsProductCode.Name = "itemsProductCode";
            this.itemsProductCode.Visible = true;
            this.itemsProductCode.VisibleIndex = 2;
            this.itemsProductCode.Width = 120;
            // 
            // itemsIssueLevel
            // 
            this.itemsIssueLevel.Caption = "Issue";
            this.itemsIssueLevel.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsIssueLevel.FieldName = "itemsIssueLevel";
            this.itemsIssueLevel.Name = "itemsIssueLevel";
            this.itemsIssueLevel.Visible = true;
            this.itemsIssueLevel.VisibleIndex = 3;
            this.itemsIssueLevel.Width = 45;
            // 
            // itemsFiles
            // 
            this.itemsFiles.Caption = "Files";
            this.itemsFiles.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsFiles.FieldName = "itemsFiles";
            this.itemsFiles.Name = "itemsFiles";
            this.itemsFiles.Visible = true;
            this.itemsFiles.VisibleIndex = 4;
            this.itemsFiles.Width = 40;
            // 
            // itemsDescription
            // 
            this.itemsDescription.Caption = "Description";
            this.itemsDescription.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsDescription.FieldName = "itemsDescription";
            this.itemsDescription.Name = "itemsDescription";
            this.itemsDescription.Visible = true;
            this.itemsDescription.VisibleIndex = 5;
            this.itemsDescription.Width = 220;
            // 
            // itemsQty
            // 
            this.itemsQty.Caption = "Qty";
            this.itemsQty.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsQty.FieldName = "itemsQty";
            this.itemsQty.Name = "itemsQty";
            this.itemsQty.Visible = true;
            this.itemsQty.VisibleIndex = 6;
            this.itemsQty.Width = 60;
            // 
            // itemsUOM
            // 
            this.itemsUOM.Caption = "UOM";
            this.itemsUOM.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsUOM.FieldName = "itemsUOM";
            this.itemsUOM.Name = "itemsUOM";
            this.itemsUOM.Visible = true;
            this.itemsUOM.VisibleIndex = 7;
            this.itemsUOM.Width = 45;
            // 
            // itemsBaseOrigin
            // 
            this.itemsBaseOrigin.Caption = "Base Origin";
            this.itemsBaseOrigin.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsBaseOrigin.FieldName = "itemsBaseOrigin";
            this.itemsBaseOrigin.Name = "itemsBaseOrigin";
            this.itemsBaseOrigin.Visible = true;
            this.itemsBaseOrigin.VisibleIndex = 8;
            this.itemsBaseOrigin.Width = 70;
            // 
            // itemsBasePrice
            // 
            this.itemsBasePrice.Caption = "Base Price";
            this.itemsBasePrice.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsBasePrice.FieldName = "itemsBasePrice";
            this.itemsBasePrice.Name = "itemsBasePrice";
            this.itemsBasePrice.Visible = true;
            this.itemsBasePrice.VisibleIndex = 9;
            this.itemsBasePrice.Width = 70;
            // 
            // itemsDiscount
            // 
            this.itemsDiscount.Caption = "Disc %";
            this.itemsDiscount.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsDiscount.FieldName = "itemsDiscount";
            this.itemsDiscount.Name = "itemsDiscount";
            this.itemsDiscount.Visible = true;
            this.itemsDiscount.VisibleIndex = 10;
            this.itemsDiscount.Width = 50;
            // 
            // itemsUnitPrice
            // 
            this.itemsUnitPrice.Caption = "Unit Price";
            this.itemsUnitPrice.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsUnitPrice.FieldName = "itemsUnitPrice";
            this.itemsUnitPrice.Name = "itemsUnitPrice";
            this.itemsUnitPrice.Visible = true;
            this.itemsUnitPrice.VisibleIndex = 11;
            this.itemsUnitPrice.Width = 70;
            // 
            // itemsNetValue
            // 
            this.itemsNetValue.Caption = "Net Value";
            this.itemsNetValue.FieldName = "itemsNetValue";
            this.itemsNetValue.Name = "itemsNetValue";
            this.itemsNetValue.OptionsColumn.AllowEdit = false;
            this.itemsNetValue.Visible = true;
            this.itemsNetValue.VisibleIndex = 12;
            this.itemsNetValue.Width = 80;
            // 
            // itemsVATCode
            // 
            this.itemsVATCode.Caption = "VAT Code";
            this.itemsVATCode.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsVATCode.FieldName = "itemsVATCode";
            this.itemsVATCode.Name = "itemsVATCode";
            this.itemsVATCode.Visible = true;
            this.itemsVATCode.VisibleIndex = 13;
            this.itemsVATCode.Width = 50;
            // 
            // itemsVATAmount
            // 
            this.itemsVATAmount.Caption = "VAT";
            this.itemsVATAmount.FieldName = "itemsVATAmount";
            this.itemsVATAmount.Name = "itemsVATAmount";
            this.itemsVATAmount.OptionsColumn.AllowEdit = false;
            this.itemsVATAmount.Visible = true;
            this.itemsVATAmount.VisibleIndex = 14;
            this.itemsVATAmount.Width = 70;
            // 
            // itemsGrossValue
            // 
            this.itemsGrossValue.Caption = "Gross Value";
            this.itemsGrossValue.FieldName = "itemsGrossValue";
            this.itemsGrossValue.Name = "itemsGrossValue";
            this.itemsGrossValue.OptionsColumn.AllowEdit = false;
            this.itemsGrossValue.Visible = true;
            this.itemsGrossValue.VisibleIndex = 15;
            this.itemsGrossValue.Width = 80;
            // 
            // itemsExternalReference
            // 
            this.itemsExternalReference.Caption = "External Ref";
            this.itemsExternalReference.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsExternalReference.FieldName = "itemsExternalReference";
            this.itemsExternalReference.Name = "itemsExternalReference";
            this.itemsExternalReference.Visible = true;
            this.itemsExternalReference.VisibleIndex = 16;
            this.itemsExternalReference.Width = 90;
            // 
            // itemsCC
            // 
            this.itemsCC.Caption = "CC";
            this.itemsCC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCC.FieldName = "itemsCC";
            this.itemsCC.Name = "itemsCC";
            this.itemsCC.Visible = true;
            this.itemsCC.VisibleIndex = 17;
            this.itemsCC.Width = 28;
            // 
            // itemsCCMP
            // 
            this.itemsCCMP.Caption = "CCMP";
            this.itemsCCMP.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCCMP.FieldName = "itemsCCMP";
            this.itemsCCMP.Name = "itemsCCMP";
            this.itemsCCMP.Visible = true;
            this.itemsCCMP.VisibleIndex = 18;
            this.itemsCCMP.Width = 34;
            // 
            // itemsCCM
            // 
            this.itemsCCM.Caption = "CCM";
            this.itemsCCM.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCCM.FieldName = "itemsCCM";
            this.itemsCCM.Name = "itemsCCM";
            this.itemsCCM.Visible = true;
            this.itemsCCM.VisibleIndex = 19;
            this.itemsCCM.Width = 32;
            // 
            // itemsCA
            // 
            this.itemsCA.Caption = "CA";
            this.itemsCA.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCA.FieldName = "itemsCA";
            this.itemsCA.Name = "itemsCA";
            this.itemsCA.Visible = true;
            this.itemsCA.VisibleIndex = 20;
            this.itemsCA.Width = 28;
            // 
            // itemsT
            // 
            this.itemsT.Caption = "T";
            this.itemsT.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsT.FieldName = "itemsT";
            this.itemsT.Name = "itemsT";
            this.itemsT.Visible = true;
            this.itemsT.VisibleIndex = 21;
            this.itemsT.Width = 24;
            // 
            // itemsFAIR
            // 
            this.itemsFAIR.Caption = "FAIR";
            this.itemsFAIR.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsFAIR.FieldName = "itemsFAIR";
            this.itemsFAIR.Name = "itemsFAIR";
            this.itemsFAIR.Visible = true;
            this.itemsFAIR.VisibleIndex = 22;
            this.itemsFAIR.Width = 34;
            // 
            // itemsFER
            // 
            this.itemsFER.Caption = "FER";
            this.itemsFER.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsFER.FieldName = "itemsFER";
            this.itemsFER.Name = "itemsFER";
            this.itemsFER.Visible = true;
            this.itemsFER.VisibleIndex = 23;
            this.itemsFER.Width = 40;
            // 
            // itemsFreeIssueMaterial
            // 
            this.itemsFreeIssueMaterial.Caption = "FIM";
            this.itemsFreeIssueMaterial.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsFreeIssueMaterial.FieldName = "itemsFreeIssueMaterial";
            this.itemsFreeIssueMaterial.Name = "itemsFreeIssueMaterial";
            this.itemsFreeIssueMaterial.Visible = true;
            this.itemsFreeIssueMaterial.VisibleIndex = 24;
            this.itemsFreeIssueMaterial.Width = 30;
            // 
            // itemsHide
            // 
            this.itemsHide.Caption = "Hide";
            this.itemsHide.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsHide.FieldName = "itemsHide";
            this.itemsHide.Name = "itemsHide";
            this.itemsHide.Visible = true;
            this.itemsHide.VisibleIndex = 25;
            this.itemsHide.Width = 30;
            // 
            // itemsPDB
            // 
            this.itemsPDB.Caption = "PDB";
            this.itemsPDB.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsPDB.FieldName = "itemsPDB";
            this.itemsPDB.Name = "itemsPDB";
            this.itemsPDB.Visible = true;
            this.itemsPDB.VisibleIndex = 26;
            this.itemsPDB.Width = 30;
            // 
            // itemsNominalID
            // 
            this.itemsNominalID.Caption = "Nominal";
            this.itemsNominalID.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsNominalID.FieldName = "itemsNominalID";
            this.itemsNominalID.Name = "itemsNominalID";
            this.itemsNominalID.Visible = true;
            this.itemsNominalID.VisibleIndex = 27;
            this.itemsNominalID.Width = 60;
            // 
            // itemsNominalDescription
            // 
            this.itemsNominalDescription.Caption = "Nominal Description";
            this.itemsNominalDescription.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsNominalDescription.FieldName = "itemsNominalDescription";
            this.itemsNominalDescription.Name = "itemsNominalDescription";
            this.itemsNominalDescription.Visible = true;
            this.itemsNominalDescription.VisibleIndex = 28;
            this.itemsNominalDescription.Width = 110;
            // 
            // itemsInternalNotes
            // 
            this.itemsInternalNotes.Caption = "Internal Notes";
            this.itemsInternalNotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsInternalNotes.FieldName = "itemsInternalNotes";
            this.itemsInternalNotes.Name = "itemsInternalNotes";
            this.itemsInternalNotes.Visible = true;
            this.itemsInternalNotes.VisibleIndex = 29;
            this.itemsInternalNotes.Width = 110;
            // 
            // itemsExternalNotes
            // 
            this.itemsExternalNotes.Caption = "External Notes";
            this.itemsExternalNotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsExternalNotes.FieldName = "itemsExternalNotes";
            this.itemsExternalNotes.Name = "itemsExternalNotes";
            this.itemsExternalNotes.Visible = true;
            this.itemsExternalNotes.VisibleIndex = 30;
            this.itemsExternalNotes.Width = 110;
            // 
            // itemsSectionHeader
            // 
            this.itemsSectionHeader.Caption = "Section Header";
            this.itemsSectionHeader.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsSectionHeader.FieldName = "itemsSectionHeader";
            this.itemsSectionHeader.Name = "itemsSectionHeader";
            this.itemsSectionHeader.Visible = true;
            this.itemsSectionHeader.VisibleIndex = 31;
            this.itemsSectionHeader.Width = 100;
            // 
            // itemsQANotes
            // 
            this.itemsQANotes.Caption = "QA Notes";
            this.itemsQANotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsQANotes.FieldName = "itemsQANotes";
            this.itemsQANotes.Name = "itemsQANotes";
            this.itemsQANotes.Visible = true;
            this.itemsQANotes.VisibleIndex = 32;
            this.itemsQANotes.Width = 100;
            // 
            // Status
            // 
            this.Status.Caption = "Status";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.OptionsColumn.AllowEdit = false;
            this.Status.Visible = true;
            this.Status.VisibleIndex = 33;
            this.Status.Width = 45;
            // 
            // SO_IDs
            // 
            this.SO_IDs.Caption = "SO";
            this.SO_IDs.ColumnEdit = this.repositoryItemButtonEdit1;
            this.SO_IDs.FieldName = "SO_IDs";
            this.SO_IDs.Name = "SO_IDs";
            this.SO_IDs.Visible = true;
            this.SO_IDs.VisibleIndex = 34;
            this.SO_IDs.Width = 45;
            // 
            // itemsItemID
            // 
            this.itemsItemID.Caption = "ID";
            this.itemsItemID.FieldName = "itemsItemID";
            this.itemsItemID.Name = "itemsItemID";
            this.itemsItemID.OptionsColumn.AllowEdit = false;
            this.itemsItemID.Visible = true;
            this.itemsItemID.VisibleIndex = 35;
            this.itemsItemID.Width = 50;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.DoubleClick += new System.EventHandler(this.repositoryItemTextEdit1_DoubleClick);
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            this.repositoryItemButtonEdit1.Click += new System.EventHandler(this.repositoryItemButtonEdit1_Click);
            // 
            // TransID
            // 
            this.TransID.DataPropertyName = "ID";
            this.TransID.HeaderText = "ID";
            this.TransID.Name = "TransID";
            this.TransID.ReadOnly = true;
            this.TransID.Visible = false;
            // 
            // transUser
            // 
            this.transUser.DataPropertyName = "transUser";
            this.transUser.HeaderText = "User";
            this.transUser.Name = "transUser";
            this.transUser.ReadOnly = true;
            // 
            // transType
            // 
            this.transType.DataPropertyName = "transType";
            this.transType.HeaderText = "Method";
            this.transType.Name = "transType";
            this.transType.ReadOnly = true;
            // 
            // transDate
            // 
            this.transDate.DataPropertyName = "transDate";
            this.transDate.HeaderText = "Date";
            this.transDate.Name = "transDate";
            this.transDate.ReadOnly = true;
            // 
            // transNotes
            // 
            this.transNotes.DataPropertyName = "transNotes";
            this.transNotes.HeaderText = "Notes";
            this.transNotes.Name = "transNotes";
            this.transNotes.ReadOnly = true;
            this.transNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // Authorisation_ID
            // 
            this.Authorisation_ID.DataPropertyName = "authID";
            this.Authorisation_ID.HeaderText = "ID";
            this.Authorisation_ID.Name = "Authorisation_ID";
            this.Authorisation_ID.ReadOnly = true;
            this.Authorisation_ID.Visible = false;
            // 
            // authUser
            // 
            this.authUser.DataPropertyName = "authUser";
            this.authUser.HeaderText = "User";
            this.authUser.Name = "authUser";
            this.authUser.ReadOnly = true;
            // 
            // authAction
            // 
            this.authAction.DataPropertyName = "authAction";
            this.authAction.HeaderText = "Action";
            this.authAction.Name = "authAction";
            this.authAction.ReadOnly = true;
            // 
            // authDate
            // 
            this.authDate.DataPropertyName = "authDate";
            this.authDate.HeaderText = "Date";
            this.authDate.Name = "authDate";
            this.authDate.ReadOnly = true;
            // 
            // authNotes
            // 
            this.authNotes.DataPropertyName = "authNotes";
            this.authNotes.HeaderText = "Notes";
            this.authNotes.Name = "authNotes";
            this.authNotes.ReadOnly = true;
            this.authNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // cmsDGVLineItems
            // 
            this.cmsDGVLineItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.showProductSalesHistoryToolStripMenuItem, this.gotoProductToolStripMenuItem, this.toolStripSeparator1, this.addProductToDBToolStripMenuItem, this.markSelectedLinesAsRejectedToolStripMenuItem, this.markSelectionDTQToolStripMenuItem, this.toolStripSeparator2, this.resetGridStylesToolStripMenuItem });
            this.cmsDGVLineItems.Name = "cmsDGVLineItems";
            // 
            // showProductSalesHistoryToolStripMenuItem
            // 
            this.showProductSalesHistoryToolStripMenuItem.Name = "showProductSalesHistoryToolStripMenuItem";
            this.showProductSalesHistoryToolStripMenuItem.Text = "Show Product Sales History";
            this.showProductSalesHistoryToolStripMenuItem.Click += new System.EventHandler(this.showProductSalesHistoryToolStripMenuItem_Click);
            // 
            // gotoProductToolStripMenuItem
            // 
            this.gotoProductToolStripMenuItem.Name = "gotoProductToolStripMenuItem";
            this.gotoProductToolStripMenuItem.Text = "Go To Product";
            this.gotoProductToolStripMenuItem.Click += new System.EventHandler(this.gotoProductToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // addProductToDBToolStripMenuItem
            // 
            this.addProductToDBToolStripMenuItem.Name = "addProductToDBToolStripMenuItem";
            this.addProductToDBToolStripMenuItem.Text = "Add Product To DB";
            this.addProductToDBToolStripMenuItem.Click += new System.EventHandler(this.addProductToDBToolStripMenuItem_Click);
            // 
            // markSelectedLinesAsRejectedToolStripMenuItem
            // 
            this.markSelectedLinesAsRejectedToolStripMenuItem.Name = "markSelectedLinesAsRejectedToolStripMenuItem";
            this.markSelectedLinesAsRejectedToolStripMenuItem.Text = "Mark Selected Lines As Rejected";
            this.markSelectedLinesAsRejectedToolStripMenuItem.Click += new System.EventHandler(this.markSelectedLinesAsRejectedToolStripMenuItem_Click);
            // 
            // markSelectionDTQToolStripMenuItem
            // 
            this.markSelectionDTQToolStripMenuItem.Name = "markSelectionDTQToolStripMenuItem";
            this.markSelectionDTQToolStripMenuItem.Text = "Mark Selected Lines As DTQ";
            this.markSelectionDTQToolStripMenuItem.Click += new System.EventHandler(this.markSelectionDTQToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // resetGridStylesToolStripMenuItem
            // 
            this.resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            this.resetGridStylesToolStripMenuItem.Text = "Reset Grid Styles";
            this.resetGridStylesToolStripMenuItem.Click += new System.EventHandler(this.resetGridStylesToolStripMenuItem_Click);
            // 
            // frmQuotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 760);
            this.Controls.Add(this.panel18);
            this.Controls.Add(this.panel15);
            this.Name = "frmQuotes";
            this.Text = "Quoting - Quotes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQuotes_FormClosing);
            this.Load += new System.EventHandler(this.frmQuotes_Load);
            this.Shown += new System.EventHandler(this.frmQuotes_Shown);
            this.Resize += new System.EventHandler(this.frmQuotes_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

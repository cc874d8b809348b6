namespace NORNEREN.RalvimexCustomForms
{
	partial class frmProFormas
	{
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gbProFormaDetails = new System.Windows.Forms.GroupBox();
			this.txtSOStatus = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtReference = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.btnSearch = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.txtPONo = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtQuoteID = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtProFormaNo = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.gbContactDetails = new System.Windows.Forms.GroupBox();
			this.btnClearInternal = new System.Windows.Forms.Button();
			this.btnClearRep = new System.Windows.Forms.Button();
			this.tbnClearClient = new System.Windows.Forms.Button();
			this.btnClearOT = new System.Windows.Forms.Button();
			this.tbnClearOrg = new System.Windows.Forms.Button();
			this.btnLookupInternal = new System.Windows.Forms.Button();
			this.txtInternalContact = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.btnLookupRep = new System.Windows.Forms.Button();
			this.txtRepresentative = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.btnLookupClient = new System.Windows.Forms.Button();
			this.txtClient = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnLookupOT = new System.Windows.Forms.Button();
			this.txtOccupationalTherapist = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnLookupOrganisation = new System.Windows.Forms.Button();
			this.txtOrganisation = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.gbProFormaLineItemDetails = new System.Windows.Forms.GroupBox();
			this.panel21 = new System.Windows.Forms.Panel();
			this.dgvLineItems = new NORNEREN.Common_Code.BoundDataGridView();
			this.itemsItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsItemNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsIssueLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsBaseOrigin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsBasePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsUOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsNetValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsVATCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsVATAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsGrossValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsExternal_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsSectionHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel27 = new System.Windows.Forms.Panel();
			this.btnhideshowPnlBottom = new System.Windows.Forms.Button();
			this.txtGrossTotal = new System.Windows.Forms.TextBox();
			this.txtVATTotal = new System.Windows.Forms.TextBox();
			this.txtNetTotal = new System.Windows.Forms.TextBox();
			this.gbProFormaOptions = new System.Windows.Forms.GroupBox();
			this.panel20 = new System.Windows.Forms.Panel();
			this.btnConvertToSalesOrder = new System.Windows.Forms.Button();
			this.gbDeliverTo = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtDeliverToAddress = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.txtDeliveryToEmail = new System.Windows.Forms.TextBox();
			this.btnEmailDeliveryEmail = new System.Windows.Forms.Button();
			this.panel6 = new System.Windows.Forms.Panel();
			this.txtDeliveryToTelephone = new System.Windows.Forms.TextBox();
			this.btnDialDeliveryNumber = new System.Windows.Forms.Button();
			this.panel29 = new System.Windows.Forms.Panel();
			this.cmbDeliveryContact = new System.Windows.Forms.ComboBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label25 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmbDeliverTo = new System.Windows.Forms.ComboBox();
			this.btnLookupDeliveryRecipient = new System.Windows.Forms.Button();
			this.gbProFormaTo = new System.Windows.Forms.GroupBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.txtProFormaToAddress = new System.Windows.Forms.TextBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.txtProFormaToEmail = new System.Windows.Forms.TextBox();
			this.btnEmailProFormaEmail = new System.Windows.Forms.Button();
			this.panel11 = new System.Windows.Forms.Panel();
			this.txtProFormaToTelephone = new System.Windows.Forms.TextBox();
			this.btnDialProFormaNumber = new System.Windows.Forms.Button();
			this.panel28 = new System.Windows.Forms.Panel();
			this.cmbPFToContact = new System.Windows.Forms.ComboBox();
			this.panel12 = new System.Windows.Forms.Panel();
			this.label24 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.cmbProFormaTo = new System.Windows.Forms.ComboBox();
			this.btnLookupProFormaRecipient = new System.Windows.Forms.Button();
			this.panel15 = new System.Windows.Forms.Panel();
			this.panel23 = new System.Windows.Forms.Panel();
			this.pnlToBoxes = new System.Windows.Forms.Panel();
			this.gbNotes = new System.Windows.Forms.GroupBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.txtInternalNotes = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtExternalNotes = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.panel24 = new System.Windows.Forms.Panel();
			this.panel17 = new System.Windows.Forms.Panel();
			this.panel22 = new System.Windows.Forms.Panel();
			this.gbCreationDetails = new System.Windows.Forms.GroupBox();
			this.txtModifiedOn = new System.Windows.Forms.TextBox();
			this.pnlModifiedOn = new System.Windows.Forms.Panel();
			this.label20 = new System.Windows.Forms.Label();
			this.txtModifiedBy = new System.Windows.Forms.TextBox();
			this.pnlModifiedBy = new System.Windows.Forms.Panel();
			this.label19 = new System.Windows.Forms.Label();
			this.txtCreatedOn = new System.Windows.Forms.TextBox();
			this.pnlCreatedOn = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.txtCreatedBy = new System.Windows.Forms.TextBox();
			this.pnlCreatedBy = new System.Windows.Forms.Panel();
			this.label16 = new System.Windows.Forms.Label();
			this.panel16 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtConversionRate = new System.Windows.Forms.TextBox();
			this.cmbCurrency = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panel18 = new System.Windows.Forms.Panel();
			this.panel19 = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.panel26 = new System.Windows.Forms.Panel();
			this.gbTransmissionHistory = new System.Windows.Forms.GroupBox();
			this.dgvTransmissions = new System.Windows.Forms.DataGridView();
			this.transUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.transType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.transDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.transNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel25 = new System.Windows.Forms.Panel();
			this.gbAuthorisation = new System.Windows.Forms.GroupBox();
			this.dgvAuthorisations = new System.Windows.Forms.DataGridView();
			this.authUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.authAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.authDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.authNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAuthorise = new System.Windows.Forms.Button();
			this.gbProFormaDetails.SuspendLayout();
			this.gbContactDetails.SuspendLayout();
			this.gbProFormaLineItemDetails.SuspendLayout();
			this.panel21.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvLineItems)).BeginInit();
			this.panel27.SuspendLayout();
			this.gbProFormaOptions.SuspendLayout();
			this.panel20.SuspendLayout();
			this.gbDeliverTo.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel29.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbProFormaTo.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel28.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel13.SuspendLayout();
			this.panel15.SuspendLayout();
			this.panel23.SuspendLayout();
			this.pnlToBoxes.SuspendLayout();
			this.gbNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel22.SuspendLayout();
			this.gbCreationDetails.SuspendLayout();
			this.pnlModifiedOn.SuspendLayout();
			this.pnlModifiedBy.SuspendLayout();
			this.pnlCreatedOn.SuspendLayout();
			this.pnlCreatedBy.SuspendLayout();
			this.panel16.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel18.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.gbTransmissionHistory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).BeginInit();
			this.gbAuthorisation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).BeginInit();
			this.SuspendLayout();
			// 
			// gbProFormaDetails
			// 
			this.gbProFormaDetails.Controls.Add(this.txtSOStatus);
			this.gbProFormaDetails.Controls.Add(this.label23);
			this.gbProFormaDetails.Controls.Add(this.txtReference);
			this.gbProFormaDetails.Controls.Add(this.label22);
			this.gbProFormaDetails.Controls.Add(this.dtpDate);
			this.gbProFormaDetails.Controls.Add(this.btnSearch);
			this.gbProFormaDetails.Controls.Add(this.label8);
			this.gbProFormaDetails.Controls.Add(this.txtPONo);
			this.gbProFormaDetails.Controls.Add(this.label15);
			this.gbProFormaDetails.Controls.Add(this.txtQuoteID);
			this.gbProFormaDetails.Controls.Add(this.label9);
			this.gbProFormaDetails.Controls.Add(this.txtProFormaNo);
			this.gbProFormaDetails.Controls.Add(this.label7);
			this.gbProFormaDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbProFormaDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbProFormaDetails.Location = new System.Drawing.Point(6, 0);
			this.gbProFormaDetails.Name = "gbProFormaDetails";
			this.gbProFormaDetails.Size = new System.Drawing.Size(354, 133);
			this.gbProFormaDetails.TabIndex = 0;
			this.gbProFormaDetails.TabStop = false;
			this.gbProFormaDetails.Text = "Pro Forma Header Details";
			// 
			// txtSOStatus
			// 
			this.txtSOStatus.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtSOStatus.ForeColor = System.Drawing.Color.Black;
			this.txtSOStatus.Location = new System.Drawing.Point(75, 102);
			this.txtSOStatus.Name = "txtSOStatus";
			this.txtSOStatus.ReadOnly = true;
			this.txtSOStatus.Size = new System.Drawing.Size(270, 21);
			this.txtSOStatus.TabIndex = 1006;
			this.txtSOStatus.TabStop = false;
			this.txtSOStatus.Visible = false;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.ForeColor = System.Drawing.Color.Black;
			this.label23.Location = new System.Drawing.Point(6, 105);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(61, 15);
			this.label23.TabIndex = 1005;
			this.label23.Text = "SO Status";
			this.label23.Visible = false;
			// 
			// txtReference
			// 
			this.txtReference.BackColor = System.Drawing.Color.White;
			this.txtReference.ForeColor = System.Drawing.Color.Black;
			this.txtReference.Location = new System.Drawing.Point(75, 47);
			this.txtReference.Name = "txtReference";
			this.txtReference.Size = new System.Drawing.Size(89, 21);
			this.txtReference.TabIndex = 1002;
			this.txtReference.TabStop = false;
			this.txtReference.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.ForeColor = System.Drawing.Color.Black;
			this.label22.Location = new System.Drawing.Point(6, 50);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(64, 15);
			this.label22.TabIndex = 1001;
			this.label22.Text = "Reference";
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(245, 18);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(98, 21);
			this.dtpDate.TabIndex = 1;
			this.dtpDate.ValueChanged += new System.EventHandler(this.setChangesMade);
			// 
			// btnSearch
			// 
			this.btnSearch.ForeColor = System.Drawing.Color.Black;
			this.btnSearch.Image = global::NORNEREN.Properties.Resources.magnifier_left;
			this.btnSearch.Location = new System.Drawing.Point(170, 16);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(26, 24);
			this.btnSearch.TabIndex = 0;
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(206, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(33, 15);
			this.label8.TabIndex = 1;
			this.label8.Text = "Date";
			// 
			// txtPONo
			// 
			this.txtPONo.ForeColor = System.Drawing.Color.Black;
			this.txtPONo.Location = new System.Drawing.Point(216, 46);
			this.txtPONo.Name = "txtPONo";
			this.txtPONo.Size = new System.Drawing.Size(129, 21);
			this.txtPONo.TabIndex = 2;
			this.txtPONo.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = System.Drawing.Color.Black;
			this.label15.Location = new System.Drawing.Point(171, 49);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(46, 15);
			this.label15.TabIndex = 5;
			this.label15.Text = "PO No.";
			// 
			// txtQuoteID
			// 
			this.txtQuoteID.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtQuoteID.ForeColor = System.Drawing.Color.Black;
			this.txtQuoteID.Location = new System.Drawing.Point(75, 74);
			this.txtQuoteID.Name = "txtQuoteID";
			this.txtQuoteID.ReadOnly = true;
			this.txtQuoteID.Size = new System.Drawing.Size(270, 21);
			this.txtQuoteID.TabIndex = 1000;
			this.txtQuoteID.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(6, 77);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(55, 15);
			this.label9.TabIndex = 3;
			this.label9.Text = "Quote ID";
			// 
			// txtProFormaNo
			// 
			this.txtProFormaNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtProFormaNo.ForeColor = System.Drawing.Color.Black;
			this.txtProFormaNo.Location = new System.Drawing.Point(75, 18);
			this.txtProFormaNo.Name = "txtProFormaNo";
			this.txtProFormaNo.ReadOnly = true;
			this.txtProFormaNo.Size = new System.Drawing.Size(89, 21);
			this.txtProFormaNo.TabIndex = 1000;
			this.txtProFormaNo.TabStop = false;
			this.txtProFormaNo.Text = "NEW";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(6, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(44, 15);
			this.label7.TabIndex = 0;
			this.label7.Text = "PF No.";
			// 
			// gbContactDetails
			// 
			this.gbContactDetails.Controls.Add(this.btnClearInternal);
			this.gbContactDetails.Controls.Add(this.btnClearRep);
			this.gbContactDetails.Controls.Add(this.tbnClearClient);
			this.gbContactDetails.Controls.Add(this.btnClearOT);
			this.gbContactDetails.Controls.Add(this.tbnClearOrg);
			this.gbContactDetails.Controls.Add(this.btnLookupInternal);
			this.gbContactDetails.Controls.Add(this.txtInternalContact);
			this.gbContactDetails.Controls.Add(this.label14);
			this.gbContactDetails.Controls.Add(this.btnLookupRep);
			this.gbContactDetails.Controls.Add(this.txtRepresentative);
			this.gbContactDetails.Controls.Add(this.label13);
			this.gbContactDetails.Controls.Add(this.btnLookupClient);
			this.gbContactDetails.Controls.Add(this.txtClient);
			this.gbContactDetails.Controls.Add(this.label12);
			this.gbContactDetails.Controls.Add(this.btnLookupOT);
			this.gbContactDetails.Controls.Add(this.txtOccupationalTherapist);
			this.gbContactDetails.Controls.Add(this.label11);
			this.gbContactDetails.Controls.Add(this.btnLookupOrganisation);
			this.gbContactDetails.Controls.Add(this.txtOrganisation);
			this.gbContactDetails.Controls.Add(this.label10);
			this.gbContactDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbContactDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbContactDetails.Location = new System.Drawing.Point(6, 136);
			this.gbContactDetails.Name = "gbContactDetails";
			this.gbContactDetails.Size = new System.Drawing.Size(354, 166);
			this.gbContactDetails.TabIndex = 1;
			this.gbContactDetails.TabStop = false;
			this.gbContactDetails.Text = "Contact Details";
			// 
			// btnClearInternal
			// 
			this.btnClearInternal.ForeColor = System.Drawing.Color.Black;
			this.btnClearInternal.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnClearInternal.Location = new System.Drawing.Point(316, 78);
			this.btnClearInternal.Name = "btnClearInternal";
			this.btnClearInternal.Size = new System.Drawing.Size(29, 23);
			this.btnClearInternal.TabIndex = 1910;
			this.btnClearInternal.UseVisualStyleBackColor = true;
			this.btnClearInternal.Click += new System.EventHandler(this.btnClearInternal_Click);
			// 
			// btnClearRep
			// 
			this.btnClearRep.ForeColor = System.Drawing.Color.Black;
			this.btnClearRep.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnClearRep.Location = new System.Drawing.Point(316, 104);
			this.btnClearRep.Name = "btnClearRep";
			this.btnClearRep.Size = new System.Drawing.Size(29, 23);
			this.btnClearRep.TabIndex = 1909;
			this.btnClearRep.UseVisualStyleBackColor = true;
			this.btnClearRep.Click += new System.EventHandler(this.btnClearRep_Click);
			// 
			// tbnClearClient
			// 
			this.tbnClearClient.ForeColor = System.Drawing.Color.Black;
			this.tbnClearClient.Image = global::NORNEREN.Properties.Resources.cross;
			this.tbnClearClient.Location = new System.Drawing.Point(316, 50);
			this.tbnClearClient.Name = "tbnClearClient";
			this.tbnClearClient.Size = new System.Drawing.Size(29, 23);
			this.tbnClearClient.TabIndex = 1908;
			this.tbnClearClient.UseVisualStyleBackColor = true;
			this.tbnClearClient.Click += new System.EventHandler(this.tbnClearClient_Click);
			// 
			// btnClearOT
			// 
			this.btnClearOT.ForeColor = System.Drawing.Color.Black;
			this.btnClearOT.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnClearOT.Location = new System.Drawing.Point(316, 132);
			this.btnClearOT.Name = "btnClearOT";
			this.btnClearOT.Size = new System.Drawing.Size(29, 23);
			this.btnClearOT.TabIndex = 1907;
			this.btnClearOT.UseVisualStyleBackColor = true;
			this.btnClearOT.Click += new System.EventHandler(this.btnClearOT_Click);
			// 
			// tbnClearOrg
			// 
			this.tbnClearOrg.ForeColor = System.Drawing.Color.Black;
			this.tbnClearOrg.Image = global::NORNEREN.Properties.Resources.cross;
			this.tbnClearOrg.Location = new System.Drawing.Point(316, 20);
			this.tbnClearOrg.Name = "tbnClearOrg";
			this.tbnClearOrg.Size = new System.Drawing.Size(29, 23);
			this.tbnClearOrg.TabIndex = 1906;
			this.tbnClearOrg.UseVisualStyleBackColor = true;
			this.tbnClearOrg.Click += new System.EventHandler(this.tbnClearOrg_Click);
			// 
			// btnLookupInternal
			// 
			this.btnLookupInternal.ForeColor = System.Drawing.Color.Black;
			this.btnLookupInternal.Location = new System.Drawing.Point(281, 78);
			this.btnLookupInternal.Name = "btnLookupInternal";
			this.btnLookupInternal.Size = new System.Drawing.Size(29, 23);
			this.btnLookupInternal.TabIndex = 7;
			this.btnLookupInternal.Text = "...";
			this.btnLookupInternal.UseVisualStyleBackColor = true;
			this.btnLookupInternal.Click += new System.EventHandler(this.btnLookupInternal_Click);
			// 
			// txtInternalContact
			// 
			this.txtInternalContact.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtInternalContact.ForeColor = System.Drawing.Color.Black;
			this.txtInternalContact.Location = new System.Drawing.Point(75, 80);
			this.txtInternalContact.Name = "txtInternalContact";
			this.txtInternalContact.ReadOnly = true;
			this.txtInternalContact.Size = new System.Drawing.Size(205, 21);
			this.txtInternalContact.TabIndex = 25;
			this.txtInternalContact.TabStop = false;
			this.txtInternalContact.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(6, 83);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 15);
			this.label14.TabIndex = 24;
			this.label14.Text = "Internal";
			// 
			// btnLookupRep
			// 
			this.btnLookupRep.ForeColor = System.Drawing.Color.Black;
			this.btnLookupRep.Location = new System.Drawing.Point(281, 104);
			this.btnLookupRep.Name = "btnLookupRep";
			this.btnLookupRep.Size = new System.Drawing.Size(29, 23);
			this.btnLookupRep.TabIndex = 6;
			this.btnLookupRep.Text = "...";
			this.btnLookupRep.UseVisualStyleBackColor = true;
			this.btnLookupRep.Click += new System.EventHandler(this.btnLookupRep_Click);
			// 
			// txtRepresentative
			// 
			this.txtRepresentative.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtRepresentative.ForeColor = System.Drawing.Color.Black;
			this.txtRepresentative.Location = new System.Drawing.Point(75, 106);
			this.txtRepresentative.Name = "txtRepresentative";
			this.txtRepresentative.ReadOnly = true;
			this.txtRepresentative.Size = new System.Drawing.Size(205, 21);
			this.txtRepresentative.TabIndex = 22;
			this.txtRepresentative.TabStop = false;
			this.txtRepresentative.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(6, 109);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(33, 15);
			this.label13.TabIndex = 21;
			this.label13.Text = "Rep.";
			// 
			// btnLookupClient
			// 
			this.btnLookupClient.ForeColor = System.Drawing.Color.Black;
			this.btnLookupClient.Location = new System.Drawing.Point(281, 50);
			this.btnLookupClient.Name = "btnLookupClient";
			this.btnLookupClient.Size = new System.Drawing.Size(29, 23);
			this.btnLookupClient.TabIndex = 5;
			this.btnLookupClient.Text = "...";
			this.btnLookupClient.UseVisualStyleBackColor = true;
			this.btnLookupClient.Click += new System.EventHandler(this.btnLookupClient_Click);
			// 
			// txtClient
			// 
			this.txtClient.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtClient.ForeColor = System.Drawing.Color.Black;
			this.txtClient.Location = new System.Drawing.Point(75, 52);
			this.txtClient.Name = "txtClient";
			this.txtClient.ReadOnly = true;
			this.txtClient.Size = new System.Drawing.Size(205, 21);
			this.txtClient.TabIndex = 1900;
			this.txtClient.TabStop = false;
			this.txtClient.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(6, 55);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(38, 15);
			this.label12.TabIndex = 18;
			this.label12.Text = "Client";
			// 
			// btnLookupOT
			// 
			this.btnLookupOT.ForeColor = System.Drawing.Color.Black;
			this.btnLookupOT.Location = new System.Drawing.Point(281, 132);
			this.btnLookupOT.Name = "btnLookupOT";
			this.btnLookupOT.Size = new System.Drawing.Size(29, 23);
			this.btnLookupOT.TabIndex = 4;
			this.btnLookupOT.Text = "...";
			this.btnLookupOT.UseVisualStyleBackColor = true;
			this.btnLookupOT.Click += new System.EventHandler(this.btnLookupOT_Click);
			// 
			// txtOccupationalTherapist
			// 
			this.txtOccupationalTherapist.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtOccupationalTherapist.ForeColor = System.Drawing.Color.Black;
			this.txtOccupationalTherapist.Location = new System.Drawing.Point(75, 134);
			this.txtOccupationalTherapist.Name = "txtOccupationalTherapist";
			this.txtOccupationalTherapist.ReadOnly = true;
			this.txtOccupationalTherapist.Size = new System.Drawing.Size(205, 21);
			this.txtOccupationalTherapist.TabIndex = 1600;
			this.txtOccupationalTherapist.TabStop = false;
			this.txtOccupationalTherapist.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(6, 137);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(26, 15);
			this.label11.TabIndex = 15;
			this.label11.Text = "OT.";
			// 
			// btnLookupOrganisation
			// 
			this.btnLookupOrganisation.ForeColor = System.Drawing.Color.Black;
			this.btnLookupOrganisation.Location = new System.Drawing.Point(281, 20);
			this.btnLookupOrganisation.Name = "btnLookupOrganisation";
			this.btnLookupOrganisation.Size = new System.Drawing.Size(29, 23);
			this.btnLookupOrganisation.TabIndex = 3;
			this.btnLookupOrganisation.Text = "...";
			this.btnLookupOrganisation.UseVisualStyleBackColor = true;
			this.btnLookupOrganisation.Click += new System.EventHandler(this.btnLookupOrganisation_Click);
			// 
			// txtOrganisation
			// 
			this.txtOrganisation.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtOrganisation.ForeColor = System.Drawing.Color.Black;
			this.txtOrganisation.Location = new System.Drawing.Point(75, 22);
			this.txtOrganisation.Name = "txtOrganisation";
			this.txtOrganisation.ReadOnly = true;
			this.txtOrganisation.Size = new System.Drawing.Size(205, 21);
			this.txtOrganisation.TabIndex = 1300;
			this.txtOrganisation.TabStop = false;
			this.txtOrganisation.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(6, 25);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 15);
			this.label10.TabIndex = 12;
			this.label10.Text = "Company";
			// 
			// gbProFormaLineItemDetails
			// 
			this.gbProFormaLineItemDetails.Controls.Add(this.panel21);
			this.gbProFormaLineItemDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbProFormaLineItemDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gbProFormaLineItemDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbProFormaLineItemDetails.Location = new System.Drawing.Point(6, 0);
			this.gbProFormaLineItemDetails.Name = "gbProFormaLineItemDetails";
			this.gbProFormaLineItemDetails.Size = new System.Drawing.Size(1175, 186);
			this.gbProFormaLineItemDetails.TabIndex = 4;
			this.gbProFormaLineItemDetails.TabStop = false;
			this.gbProFormaLineItemDetails.Text = "Pro Forma Line Item Details";
			// 
			// panel21
			// 
			this.panel21.Controls.Add(this.dgvLineItems);
			this.panel21.Controls.Add(this.panel27);
			this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel21.Location = new System.Drawing.Point(3, 16);
			this.panel21.Name = "panel21";
			this.panel21.Padding = new System.Windows.Forms.Padding(3);
			this.panel21.Size = new System.Drawing.Size(1169, 167);
			this.panel21.TabIndex = 0;
			// 
			// dgvLineItems
			// 
			this.dgvLineItems.AllowUserToAddRows = false;
			this.dgvLineItems.AllowUserToOrderColumns = true;
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
			dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvLineItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
			this.dgvLineItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLineItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemsItemID,
            this.itemsItemNo,
            this.itemsProductCode,
            this.itemsIssueLevel,
            this.itemsDescription,
            this.itemsQty,
            this.itemsBaseOrigin,
            this.itemsBasePrice,
            this.itemsDiscount,
            this.itemsUnitPrice,
            this.itemsUOM,
            this.itemsNetValue,
            this.itemsVATCode,
            this.itemsVATAmount,
            this.itemsGrossValue,
            this.itemsExternal_Reference,
            this.itemsNotes,
            this.itemsSectionHeader});
			this.dgvLineItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvLineItems.EnableHeadersVisualStyles = false;
			this.dgvLineItems.Location = new System.Drawing.Point(3, 3);
			this.dgvLineItems.Name = "dgvLineItems";
			dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dgvLineItems.RowsDefaultCellStyle = dataGridViewCellStyle26;
			this.dgvLineItems.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dgvLineItems.Size = new System.Drawing.Size(1163, 133);
			this.dgvLineItems.TabIndex = 14;
			this.dgvLineItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLineItems_CellDoubleClick);
			this.dgvLineItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLineItems_CellEndEdit);
			this.dgvLineItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLineItems_CellValueChanged);
			this.dgvLineItems.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLineItems_DataError);
			this.dgvLineItems.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvLineItems_RowsAdded);
			this.dgvLineItems.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvLineItems_RowsRemoved);
			this.dgvLineItems.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvLineItems_UserAddedRow);
			this.dgvLineItems.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvLineItems_UserDeletingRow);
			this.dgvLineItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvLineItems_KeyUp);
			// 
			// itemsItemID
			// 
			this.itemsItemID.DataPropertyName = "itemsItemID";
			this.itemsItemID.HeaderText = "itemsItemID";
			this.itemsItemID.Name = "itemsItemID";
			this.itemsItemID.ReadOnly = true;
			this.itemsItemID.ToolTipText = "Hidden";
			this.itemsItemID.Visible = false;
			// 
			// itemsItemNo
			// 
			this.itemsItemNo.DataPropertyName = "itemsItemNo";
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			this.itemsItemNo.DefaultCellStyle = dataGridViewCellStyle1;
			this.itemsItemNo.HeaderText = "Item No";
			this.itemsItemNo.Name = "itemsItemNo";
			this.itemsItemNo.Width = 70;
			// 
			// itemsProductCode
			// 
			this.itemsProductCode.DataPropertyName = "itemsProductCode";
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			this.itemsProductCode.DefaultCellStyle = dataGridViewCellStyle2;
			this.itemsProductCode.HeaderText = "Product Code";
			this.itemsProductCode.Name = "itemsProductCode";
			// 
			// itemsIssueLevel
			// 
			this.itemsIssueLevel.DataPropertyName = "itemsIssueLevel";
			this.itemsIssueLevel.HeaderText = "I/L";
			this.itemsIssueLevel.Name = "itemsIssueLevel";
			this.itemsIssueLevel.Width = 60;
			// 
			// itemsDescription
			// 
			this.itemsDescription.DataPropertyName = "itemsDescription";
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
			this.itemsDescription.DefaultCellStyle = dataGridViewCellStyle3;
			this.itemsDescription.HeaderText = "Description";
			this.itemsDescription.Name = "itemsDescription";
			this.itemsDescription.Width = 200;
			// 
			// itemsQty
			// 
			this.itemsQty.DataPropertyName = "itemsQty";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.NullValue = "0";
			this.itemsQty.DefaultCellStyle = dataGridViewCellStyle4;
			this.itemsQty.HeaderText = "Qty";
			this.itemsQty.Name = "itemsQty";
			this.itemsQty.Width = 70;
			// 
			// itemsBaseOrigin
			// 
			this.itemsBaseOrigin.DataPropertyName = "itemsBaseOrigin";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle5.Format = "N2";
			dataGridViewCellStyle5.NullValue = "0.00";
			this.itemsBaseOrigin.DefaultCellStyle = dataGridViewCellStyle5;
			this.itemsBaseOrigin.HeaderText = "Base (*)";
			this.itemsBaseOrigin.Name = "itemsBaseOrigin";
			this.itemsBaseOrigin.Width = 70;
			// 
			// itemsBasePrice
			// 
			this.itemsBasePrice.DataPropertyName = "itemsBasePrice";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.Format = "N2";
			dataGridViewCellStyle6.NullValue = "0.0000";
			this.itemsBasePrice.DefaultCellStyle = dataGridViewCellStyle6;
			this.itemsBasePrice.HeaderText = "Base (£)";
			this.itemsBasePrice.Name = "itemsBasePrice";
			this.itemsBasePrice.Width = 80;
			// 
			// itemsDiscount
			// 
			this.itemsDiscount.DataPropertyName = "itemsDiscount";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle7.Format = "P2";
			dataGridViewCellStyle7.NullValue = "0";
			this.itemsDiscount.DefaultCellStyle = dataGridViewCellStyle7;
			this.itemsDiscount.HeaderText = "MU +/- (%)";
			this.itemsDiscount.Name = "itemsDiscount";
			this.itemsDiscount.Width = 50;
			// 
			// itemsUnitPrice
			// 
			this.itemsUnitPrice.DataPropertyName = "itemsUnitPrice";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle8.Format = "N4";
			dataGridViewCellStyle8.NullValue = "0.0000";
			this.itemsUnitPrice.DefaultCellStyle = dataGridViewCellStyle8;
			this.itemsUnitPrice.HeaderText = "Unit (£)";
			this.itemsUnitPrice.Name = "itemsUnitPrice";
			this.itemsUnitPrice.Width = 90;
			// 
			// itemsUOM
			// 
			this.itemsUOM.DataPropertyName = "itemsUOM";
			dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
			this.itemsUOM.DefaultCellStyle = dataGridViewCellStyle9;
			this.itemsUOM.HeaderText = "UOM";
			this.itemsUOM.Name = "itemsUOM";
			this.itemsUOM.Width = 60;
			// 
			// itemsNetValue
			// 
			this.itemsNetValue.DataPropertyName = "itemsNetValue";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle10.Format = "N2";
			dataGridViewCellStyle10.NullValue = "0.00";
			this.itemsNetValue.DefaultCellStyle = dataGridViewCellStyle10;
			this.itemsNetValue.HeaderText = "Net (£)";
			this.itemsNetValue.Name = "itemsNetValue";
			this.itemsNetValue.ReadOnly = true;
			this.itemsNetValue.Width = 95;
			// 
			// itemsVATCode
			// 
			this.itemsVATCode.DataPropertyName = "itemsVATCode";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
			this.itemsVATCode.DefaultCellStyle = dataGridViewCellStyle11;
			this.itemsVATCode.HeaderText = "VAT Code";
			this.itemsVATCode.Name = "itemsVATCode";
			this.itemsVATCode.Width = 60;
			// 
			// itemsVATAmount
			// 
			this.itemsVATAmount.DataPropertyName = "itemsVATAmount";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle12.Format = "N2";
			dataGridViewCellStyle12.NullValue = "0.00";
			this.itemsVATAmount.DefaultCellStyle = dataGridViewCellStyle12;
			this.itemsVATAmount.HeaderText = "VAT (£)";
			this.itemsVATAmount.Name = "itemsVATAmount";
			this.itemsVATAmount.ReadOnly = true;
			this.itemsVATAmount.Width = 95;
			// 
			// itemsGrossValue
			// 
			this.itemsGrossValue.DataPropertyName = "itemsGrossValue";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle13.Format = "N2";
			dataGridViewCellStyle13.NullValue = "0.00";
			this.itemsGrossValue.DefaultCellStyle = dataGridViewCellStyle13;
			this.itemsGrossValue.HeaderText = "Gross (£)";
			this.itemsGrossValue.Name = "itemsGrossValue";
			this.itemsGrossValue.ReadOnly = true;
			this.itemsGrossValue.Width = 95;
			// 
			// itemsExternal_Reference
			// 
			this.itemsExternal_Reference.DataPropertyName = "itemsExternal_Reference";
			dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
			this.itemsExternal_Reference.DefaultCellStyle = dataGridViewCellStyle14;
			this.itemsExternal_Reference.HeaderText = "External Reference ";
			this.itemsExternal_Reference.Name = "itemsExternal_Reference";
			// 
			// itemsNotes
			// 
			this.itemsNotes.DataPropertyName = "itemsNotes";
			dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
			this.itemsNotes.DefaultCellStyle = dataGridViewCellStyle15;
			this.itemsNotes.HeaderText = "Notes";
			this.itemsNotes.Name = "itemsNotes";
			// 
			// itemsSectionHeader
			// 
			this.itemsSectionHeader.DataPropertyName = "itemsSectionHeader";
			dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
			this.itemsSectionHeader.DefaultCellStyle = dataGridViewCellStyle16;
			this.itemsSectionHeader.HeaderText = "Section Header";
			this.itemsSectionHeader.Name = "itemsSectionHeader";
			// 
			// panel27
			// 
			this.panel27.Controls.Add(this.btnhideshowPnlBottom);
			this.panel27.Controls.Add(this.txtGrossTotal);
			this.panel27.Controls.Add(this.txtVATTotal);
			this.panel27.Controls.Add(this.txtNetTotal);
			this.panel27.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel27.Location = new System.Drawing.Point(3, 136);
			this.panel27.Name = "panel27";
			this.panel27.Size = new System.Drawing.Size(1163, 28);
			this.panel27.TabIndex = 16;
			// 
			// btnhideshowPnlBottom
			// 
			this.btnhideshowPnlBottom.Image = global::NORNEREN.Properties.Resources.arrow_expand_19x19;
			this.btnhideshowPnlBottom.Location = new System.Drawing.Point(0, 1);
			this.btnhideshowPnlBottom.Name = "btnhideshowPnlBottom";
			this.btnhideshowPnlBottom.Size = new System.Drawing.Size(32, 26);
			this.btnhideshowPnlBottom.TabIndex = 22;
			this.btnhideshowPnlBottom.UseVisualStyleBackColor = true;
			this.btnhideshowPnlBottom.Click += new System.EventHandler(this.btnhideshowPnlBottom_Click);
			// 
			// txtGrossTotal
			// 
			this.txtGrossTotal.Location = new System.Drawing.Point(997, 5);
			this.txtGrossTotal.Name = "txtGrossTotal";
			this.txtGrossTotal.Size = new System.Drawing.Size(100, 20);
			this.txtGrossTotal.TabIndex = 2;
			this.txtGrossTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtVATTotal
			// 
			this.txtVATTotal.Location = new System.Drawing.Point(891, 5);
			this.txtVATTotal.Name = "txtVATTotal";
			this.txtVATTotal.Size = new System.Drawing.Size(100, 20);
			this.txtVATTotal.TabIndex = 1;
			this.txtVATTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtNetTotal
			// 
			this.txtNetTotal.Location = new System.Drawing.Point(692, 5);
			this.txtNetTotal.Name = "txtNetTotal";
			this.txtNetTotal.Size = new System.Drawing.Size(100, 20);
			this.txtNetTotal.TabIndex = 0;
			this.txtNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// gbProFormaOptions
			// 
			this.gbProFormaOptions.Controls.Add(this.panel20);
			this.gbProFormaOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbProFormaOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbProFormaOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbProFormaOptions.Location = new System.Drawing.Point(607, 0);
			this.gbProFormaOptions.Name = "gbProFormaOptions";
			this.gbProFormaOptions.Size = new System.Drawing.Size(317, 100);
			this.gbProFormaOptions.TabIndex = 5;
			this.gbProFormaOptions.TabStop = false;
			this.gbProFormaOptions.Text = "Pro Forma Options";
			// 
			// panel20
			// 
			this.panel20.Controls.Add(this.btnConvertToSalesOrder);
			this.panel20.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel20.Location = new System.Drawing.Point(3, 66);
			this.panel20.Name = "panel20";
			this.panel20.Padding = new System.Windows.Forms.Padding(0, 4, 4, 4);
			this.panel20.Size = new System.Drawing.Size(311, 31);
			this.panel20.TabIndex = 1;
			// 
			// btnConvertToSalesOrder
			// 
			this.btnConvertToSalesOrder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnConvertToSalesOrder.Enabled = false;
			this.btnConvertToSalesOrder.ForeColor = System.Drawing.Color.Black;
			this.btnConvertToSalesOrder.Location = new System.Drawing.Point(152, 4);
			this.btnConvertToSalesOrder.Name = "btnConvertToSalesOrder";
			this.btnConvertToSalesOrder.Size = new System.Drawing.Size(155, 23);
			this.btnConvertToSalesOrder.TabIndex = 16;
			this.btnConvertToSalesOrder.Text = "Convert To Sales Order";
			this.btnConvertToSalesOrder.UseVisualStyleBackColor = true;
			this.btnConvertToSalesOrder.Visible = false;
			this.btnConvertToSalesOrder.Click += new System.EventHandler(this.btnConvertToSalesOrder_Click);
			// 
			// gbDeliverTo
			// 
			this.gbDeliverTo.Controls.Add(this.panel2);
			this.gbDeliverTo.Controls.Add(this.panel3);
			this.gbDeliverTo.Controls.Add(this.panel1);
			this.gbDeliverTo.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbDeliverTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbDeliverTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbDeliverTo.Location = new System.Drawing.Point(244, 0);
			this.gbDeliverTo.Name = "gbDeliverTo";
			this.gbDeliverTo.Size = new System.Drawing.Size(278, 244);
			this.gbDeliverTo.TabIndex = 6;
			this.gbDeliverTo.TabStop = false;
			this.gbDeliverTo.Text = "Deliver To";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtDeliverToAddress);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 48);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 8);
			this.panel2.Size = new System.Drawing.Size(272, 114);
			this.panel2.TabIndex = 14;
			// 
			// txtDeliverToAddress
			// 
			this.txtDeliverToAddress.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtDeliverToAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDeliverToAddress.Location = new System.Drawing.Point(5, 0);
			this.txtDeliverToAddress.Multiline = true;
			this.txtDeliverToAddress.Name = "txtDeliverToAddress";
			this.txtDeliverToAddress.ReadOnly = true;
			this.txtDeliverToAddress.Size = new System.Drawing.Size(262, 106);
			this.txtDeliverToAddress.TabIndex = 6;
			this.txtDeliverToAddress.TabStop = false;
			this.txtDeliverToAddress.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel7);
			this.panel3.Controls.Add(this.panel6);
			this.panel3.Controls.Add(this.panel29);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(3, 162);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.panel3.Size = new System.Drawing.Size(272, 79);
			this.panel3.TabIndex = 15;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.txtDeliveryToEmail);
			this.panel7.Controls.Add(this.btnEmailDeliveryEmail);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(55, 56);
			this.panel7.Name = "panel7";
			this.panel7.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panel7.Size = new System.Drawing.Size(213, 30);
			this.panel7.TabIndex = 2;
			// 
			// txtDeliveryToEmail
			// 
			this.txtDeliveryToEmail.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtDeliveryToEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDeliveryToEmail.ForeColor = System.Drawing.Color.Black;
			this.txtDeliveryToEmail.Location = new System.Drawing.Point(0, 0);
			this.txtDeliveryToEmail.Name = "txtDeliveryToEmail";
			this.txtDeliveryToEmail.ReadOnly = true;
			this.txtDeliveryToEmail.Size = new System.Drawing.Size(184, 21);
			this.txtDeliveryToEmail.TabIndex = 9;
			this.txtDeliveryToEmail.TabStop = false;
			// 
			// btnEmailDeliveryEmail
			// 
			this.btnEmailDeliveryEmail.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEmailDeliveryEmail.ForeColor = System.Drawing.Color.Black;
			this.btnEmailDeliveryEmail.Image = global::NORNEREN.Properties.Resources.mail_send1;
			this.btnEmailDeliveryEmail.Location = new System.Drawing.Point(184, 0);
			this.btnEmailDeliveryEmail.Name = "btnEmailDeliveryEmail";
			this.btnEmailDeliveryEmail.Size = new System.Drawing.Size(29, 22);
			this.btnEmailDeliveryEmail.TabIndex = 13;
			this.btnEmailDeliveryEmail.UseVisualStyleBackColor = true;
			this.btnEmailDeliveryEmail.Click += new System.EventHandler(this.btnEmailDeliveryEmail_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.txtDeliveryToTelephone);
			this.panel6.Controls.Add(this.btnDialDeliveryNumber);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(55, 28);
			this.panel6.Name = "panel6";
			this.panel6.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.panel6.Size = new System.Drawing.Size(213, 28);
			this.panel6.TabIndex = 1;
			// 
			// txtDeliveryToTelephone
			// 
			this.txtDeliveryToTelephone.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtDeliveryToTelephone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDeliveryToTelephone.ForeColor = System.Drawing.Color.Black;
			this.txtDeliveryToTelephone.Location = new System.Drawing.Point(0, 0);
			this.txtDeliveryToTelephone.Name = "txtDeliveryToTelephone";
			this.txtDeliveryToTelephone.ReadOnly = true;
			this.txtDeliveryToTelephone.Size = new System.Drawing.Size(184, 21);
			this.txtDeliveryToTelephone.TabIndex = 9;
			this.txtDeliveryToTelephone.TabStop = false;
			// 
			// btnDialDeliveryNumber
			// 
			this.btnDialDeliveryNumber.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDialDeliveryNumber.Enabled = false;
			this.btnDialDeliveryNumber.ForeColor = System.Drawing.Color.Black;
			this.btnDialDeliveryNumber.Image = global::NORNEREN.Properties.Resources.mobile_phone__arrow;
			this.btnDialDeliveryNumber.Location = new System.Drawing.Point(184, 0);
			this.btnDialDeliveryNumber.Name = "btnDialDeliveryNumber";
			this.btnDialDeliveryNumber.Size = new System.Drawing.Size(29, 22);
			this.btnDialDeliveryNumber.TabIndex = 12;
			this.btnDialDeliveryNumber.UseVisualStyleBackColor = true;
			// 
			// panel29
			// 
			this.panel29.Controls.Add(this.cmbDeliveryContact);
			this.panel29.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel29.Location = new System.Drawing.Point(55, 0);
			this.panel29.Name = "panel29";
			this.panel29.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panel29.Size = new System.Drawing.Size(213, 28);
			this.panel29.TabIndex = 5;
			// 
			// cmbDeliveryContact
			// 
			this.cmbDeliveryContact.DisplayMember = "contactName";
			this.cmbDeliveryContact.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbDeliveryContact.FormattingEnabled = true;
			this.cmbDeliveryContact.Location = new System.Drawing.Point(0, 0);
			this.cmbDeliveryContact.Name = "cmbDeliveryContact";
			this.cmbDeliveryContact.Size = new System.Drawing.Size(213, 23);
			this.cmbDeliveryContact.TabIndex = 0;
			this.cmbDeliveryContact.ValueMember = "contactID";
			this.cmbDeliveryContact.SelectedIndexChanged += new System.EventHandler(this.cmbDeliveryContact_SelectedIndexChanged);
			this.cmbDeliveryContact.SelectedValueChanged += new System.EventHandler(this.setChangesMade);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.label25);
			this.panel5.Controls.Add(this.label5);
			this.panel5.Controls.Add(this.label4);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(55, 79);
			this.panel5.TabIndex = 0;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.ForeColor = System.Drawing.Color.Black;
			this.label25.Location = new System.Drawing.Point(3, 3);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(48, 15);
			this.label25.TabIndex = 11;
			this.label25.Text = "Contact";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(3, 31);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 15);
			this.label5.TabIndex = 7;
			this.label5.Text = "Tel.";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(3, 59);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 15);
			this.label4.TabIndex = 8;
			this.label4.Text = "Email";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cmbDeliverTo);
			this.panel1.Controls.Add(this.btnLookupDeliveryRecipient);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 17);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(4, 2, 4, 7);
			this.panel1.Size = new System.Drawing.Size(272, 31);
			this.panel1.TabIndex = 13;
			// 
			// cmbDeliverTo
			// 
			this.cmbDeliverTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbDeliverTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeliverTo.FormattingEnabled = true;
			this.cmbDeliverTo.Location = new System.Drawing.Point(4, 2);
			this.cmbDeliverTo.Name = "cmbDeliverTo";
			this.cmbDeliverTo.Size = new System.Drawing.Size(235, 23);
			this.cmbDeliverTo.TabIndex = 9;
			this.cmbDeliverTo.SelectedIndexChanged += new System.EventHandler(this.cmbDeliverTo_SelectedIndexChanged);
			this.cmbDeliverTo.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// btnLookupDeliveryRecipient
			// 
			this.btnLookupDeliveryRecipient.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnLookupDeliveryRecipient.Enabled = false;
			this.btnLookupDeliveryRecipient.ForeColor = System.Drawing.Color.Black;
			this.btnLookupDeliveryRecipient.Location = new System.Drawing.Point(239, 2);
			this.btnLookupDeliveryRecipient.Name = "btnLookupDeliveryRecipient";
			this.btnLookupDeliveryRecipient.Size = new System.Drawing.Size(29, 22);
			this.btnLookupDeliveryRecipient.TabIndex = 4;
			this.btnLookupDeliveryRecipient.Text = "...";
			this.btnLookupDeliveryRecipient.UseVisualStyleBackColor = true;
			// 
			// gbProFormaTo
			// 
			this.gbProFormaTo.Controls.Add(this.panel8);
			this.gbProFormaTo.Controls.Add(this.panel9);
			this.gbProFormaTo.Controls.Add(this.panel13);
			this.gbProFormaTo.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbProFormaTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbProFormaTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbProFormaTo.Location = new System.Drawing.Point(0, 0);
			this.gbProFormaTo.Name = "gbProFormaTo";
			this.gbProFormaTo.Size = new System.Drawing.Size(238, 244);
			this.gbProFormaTo.TabIndex = 7;
			this.gbProFormaTo.TabStop = false;
			this.gbProFormaTo.Text = "Pro Forma To";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.txtProFormaToAddress);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel8.Location = new System.Drawing.Point(3, 48);
			this.panel8.Name = "panel8";
			this.panel8.Padding = new System.Windows.Forms.Padding(5, 0, 5, 8);
			this.panel8.Size = new System.Drawing.Size(232, 114);
			this.panel8.TabIndex = 14;
			// 
			// txtProFormaToAddress
			// 
			this.txtProFormaToAddress.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtProFormaToAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtProFormaToAddress.Location = new System.Drawing.Point(5, 0);
			this.txtProFormaToAddress.Multiline = true;
			this.txtProFormaToAddress.Name = "txtProFormaToAddress";
			this.txtProFormaToAddress.ReadOnly = true;
			this.txtProFormaToAddress.Size = new System.Drawing.Size(222, 106);
			this.txtProFormaToAddress.TabIndex = 900;
			this.txtProFormaToAddress.TabStop = false;
			this.txtProFormaToAddress.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.panel10);
			this.panel9.Controls.Add(this.panel11);
			this.panel9.Controls.Add(this.panel28);
			this.panel9.Controls.Add(this.panel12);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel9.Location = new System.Drawing.Point(3, 162);
			this.panel9.Name = "panel9";
			this.panel9.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.panel9.Size = new System.Drawing.Size(232, 79);
			this.panel9.TabIndex = 15;
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.txtProFormaToEmail);
			this.panel10.Controls.Add(this.btnEmailProFormaEmail);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(55, 56);
			this.panel10.Name = "panel10";
			this.panel10.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panel10.Size = new System.Drawing.Size(173, 30);
			this.panel10.TabIndex = 2;
			// 
			// txtProFormaToEmail
			// 
			this.txtProFormaToEmail.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtProFormaToEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtProFormaToEmail.ForeColor = System.Drawing.Color.Black;
			this.txtProFormaToEmail.Location = new System.Drawing.Point(0, 0);
			this.txtProFormaToEmail.Name = "txtProFormaToEmail";
			this.txtProFormaToEmail.ReadOnly = true;
			this.txtProFormaToEmail.Size = new System.Drawing.Size(144, 21);
			this.txtProFormaToEmail.TabIndex = 9;
			this.txtProFormaToEmail.TabStop = false;
			// 
			// btnEmailProFormaEmail
			// 
			this.btnEmailProFormaEmail.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEmailProFormaEmail.ForeColor = System.Drawing.Color.Black;
			this.btnEmailProFormaEmail.Image = global::NORNEREN.Properties.Resources.mail_send1;
			this.btnEmailProFormaEmail.Location = new System.Drawing.Point(144, 0);
			this.btnEmailProFormaEmail.Name = "btnEmailProFormaEmail";
			this.btnEmailProFormaEmail.Size = new System.Drawing.Size(29, 22);
			this.btnEmailProFormaEmail.TabIndex = 11;
			this.btnEmailProFormaEmail.UseVisualStyleBackColor = true;
			this.btnEmailProFormaEmail.Click += new System.EventHandler(this.btnEmailProFormaEmail_Click);
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.txtProFormaToTelephone);
			this.panel11.Controls.Add(this.btnDialProFormaNumber);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(55, 28);
			this.panel11.Name = "panel11";
			this.panel11.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.panel11.Size = new System.Drawing.Size(173, 28);
			this.panel11.TabIndex = 1;
			// 
			// txtProFormaToTelephone
			// 
			this.txtProFormaToTelephone.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtProFormaToTelephone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtProFormaToTelephone.ForeColor = System.Drawing.Color.Black;
			this.txtProFormaToTelephone.Location = new System.Drawing.Point(0, 0);
			this.txtProFormaToTelephone.Name = "txtProFormaToTelephone";
			this.txtProFormaToTelephone.ReadOnly = true;
			this.txtProFormaToTelephone.Size = new System.Drawing.Size(144, 21);
			this.txtProFormaToTelephone.TabIndex = 9;
			this.txtProFormaToTelephone.TabStop = false;
			// 
			// btnDialProFormaNumber
			// 
			this.btnDialProFormaNumber.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDialProFormaNumber.Enabled = false;
			this.btnDialProFormaNumber.ForeColor = System.Drawing.Color.Black;
			this.btnDialProFormaNumber.Image = global::NORNEREN.Properties.Resources.mobile_phone__arrow;
			this.btnDialProFormaNumber.Location = new System.Drawing.Point(144, 0);
			this.btnDialProFormaNumber.Name = "btnDialProFormaNumber";
			this.btnDialProFormaNumber.Size = new System.Drawing.Size(29, 22);
			this.btnDialProFormaNumber.TabIndex = 10;
			this.btnDialProFormaNumber.UseVisualStyleBackColor = true;
			// 
			// panel28
			// 
			this.panel28.Controls.Add(this.cmbPFToContact);
			this.panel28.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel28.Location = new System.Drawing.Point(55, 0);
			this.panel28.Name = "panel28";
			this.panel28.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panel28.Size = new System.Drawing.Size(173, 28);
			this.panel28.TabIndex = 5;
			// 
			// cmbPFToContact
			// 
			this.cmbPFToContact.DisplayMember = "contactName";
			this.cmbPFToContact.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbPFToContact.FormattingEnabled = true;
			this.cmbPFToContact.Location = new System.Drawing.Point(0, 0);
			this.cmbPFToContact.Name = "cmbPFToContact";
			this.cmbPFToContact.Size = new System.Drawing.Size(173, 23);
			this.cmbPFToContact.TabIndex = 0;
			this.cmbPFToContact.ValueMember = "contactID";
			this.cmbPFToContact.SelectedIndexChanged += new System.EventHandler(this.cmbPFToContact_SelectedIndexChanged);
			this.cmbPFToContact.SelectedValueChanged += new System.EventHandler(this.setChangesMade);
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.label24);
			this.panel12.Controls.Add(this.label1);
			this.panel12.Controls.Add(this.label2);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel12.Location = new System.Drawing.Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(55, 79);
			this.panel12.TabIndex = 0;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.ForeColor = System.Drawing.Color.Black;
			this.label24.Location = new System.Drawing.Point(3, 3);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(48, 15);
			this.label24.TabIndex = 11;
			this.label24.Text = "Contact";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(3, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 15);
			this.label1.TabIndex = 7;
			this.label1.Text = "Tel.";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(3, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "Email";
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.cmbProFormaTo);
			this.panel13.Controls.Add(this.btnLookupProFormaRecipient);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(3, 17);
			this.panel13.Name = "panel13";
			this.panel13.Padding = new System.Windows.Forms.Padding(4, 2, 4, 7);
			this.panel13.Size = new System.Drawing.Size(232, 31);
			this.panel13.TabIndex = 13;
			// 
			// cmbProFormaTo
			// 
			this.cmbProFormaTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbProFormaTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProFormaTo.FormattingEnabled = true;
			this.cmbProFormaTo.Location = new System.Drawing.Point(4, 2);
			this.cmbProFormaTo.Name = "cmbProFormaTo";
			this.cmbProFormaTo.Size = new System.Drawing.Size(195, 23);
			this.cmbProFormaTo.TabIndex = 8;
			this.cmbProFormaTo.SelectedIndexChanged += new System.EventHandler(this.cmbProFormaTo_SelectedIndexChanged);
			this.cmbProFormaTo.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// btnLookupProFormaRecipient
			// 
			this.btnLookupProFormaRecipient.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnLookupProFormaRecipient.Enabled = false;
			this.btnLookupProFormaRecipient.ForeColor = System.Drawing.Color.Black;
			this.btnLookupProFormaRecipient.Location = new System.Drawing.Point(199, 2);
			this.btnLookupProFormaRecipient.Name = "btnLookupProFormaRecipient";
			this.btnLookupProFormaRecipient.Size = new System.Drawing.Size(29, 22);
			this.btnLookupProFormaRecipient.TabIndex = 4;
			this.btnLookupProFormaRecipient.Text = "...";
			this.btnLookupProFormaRecipient.UseVisualStyleBackColor = true;
			// 
			// panel15
			// 
			this.panel15.Controls.Add(this.panel23);
			this.panel15.Controls.Add(this.panel16);
			this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel15.Location = new System.Drawing.Point(0, 0);
			this.panel15.Name = "panel15";
			this.panel15.Padding = new System.Windows.Forms.Padding(0, 6, 6, 6);
			this.panel15.Size = new System.Drawing.Size(1187, 318);
			this.panel15.TabIndex = 8;
			this.panel15.Paint += new System.Windows.Forms.PaintEventHandler(this.panel15_Paint);
			// 
			// panel23
			// 
			this.panel23.Controls.Add(this.pnlToBoxes);
			this.panel23.Controls.Add(this.panel22);
			this.panel23.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel23.Location = new System.Drawing.Point(366, 6);
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(815, 306);
			this.panel23.TabIndex = 7;
			// 
			// pnlToBoxes
			// 
			this.pnlToBoxes.Controls.Add(this.gbNotes);
			this.pnlToBoxes.Controls.Add(this.panel24);
			this.pnlToBoxes.Controls.Add(this.gbDeliverTo);
			this.pnlToBoxes.Controls.Add(this.panel17);
			this.pnlToBoxes.Controls.Add(this.gbProFormaTo);
			this.pnlToBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlToBoxes.Location = new System.Drawing.Point(0, 0);
			this.pnlToBoxes.Name = "pnlToBoxes";
			this.pnlToBoxes.Size = new System.Drawing.Size(815, 244);
			this.pnlToBoxes.TabIndex = 11;
			// 
			// gbNotes
			// 
			this.gbNotes.Controls.Add(this.splitContainer1);
			this.gbNotes.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbNotes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbNotes.Location = new System.Drawing.Point(528, 0);
			this.gbNotes.Name = "gbNotes";
			this.gbNotes.Size = new System.Drawing.Size(280, 244);
			this.gbNotes.TabIndex = 10;
			this.gbNotes.TabStop = false;
			this.gbNotes.Text = "Notes";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(3, 17);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.txtInternalNotes);
			this.splitContainer1.Panel1.Controls.Add(this.label17);
			this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(6);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.txtExternalNotes);
			this.splitContainer1.Panel2.Controls.Add(this.label21);
			this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(6);
			this.splitContainer1.Size = new System.Drawing.Size(274, 224);
			this.splitContainer1.SplitterDistance = 94;
			this.splitContainer1.TabIndex = 1;
			// 
			// txtInternalNotes
			// 
			this.txtInternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtInternalNotes.ForeColor = System.Drawing.Color.Black;
			this.txtInternalNotes.Location = new System.Drawing.Point(6, 21);
			this.txtInternalNotes.Multiline = true;
			this.txtInternalNotes.Name = "txtInternalNotes";
			this.txtInternalNotes.Size = new System.Drawing.Size(262, 67);
			this.txtInternalNotes.TabIndex = 3;
			this.txtInternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Dock = System.Windows.Forms.DockStyle.Top;
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Location = new System.Drawing.Point(6, 6);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 15);
			this.label17.TabIndex = 0;
			this.label17.Text = "Internal";
			// 
			// txtExternalNotes
			// 
			this.txtExternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtExternalNotes.ForeColor = System.Drawing.Color.Black;
			this.txtExternalNotes.Location = new System.Drawing.Point(6, 21);
			this.txtExternalNotes.Multiline = true;
			this.txtExternalNotes.Name = "txtExternalNotes";
			this.txtExternalNotes.Size = new System.Drawing.Size(262, 99);
			this.txtExternalNotes.TabIndex = 2;
			this.txtExternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Dock = System.Windows.Forms.DockStyle.Top;
			this.label21.ForeColor = System.Drawing.Color.Black;
			this.label21.Location = new System.Drawing.Point(6, 6);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(52, 15);
			this.label21.TabIndex = 1;
			this.label21.Text = "External";
			// 
			// panel24
			// 
			this.panel24.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel24.Location = new System.Drawing.Point(522, 0);
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(6, 244);
			this.panel24.TabIndex = 11;
			// 
			// panel17
			// 
			this.panel17.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel17.Location = new System.Drawing.Point(238, 0);
			this.panel17.Name = "panel17";
			this.panel17.Size = new System.Drawing.Size(6, 244);
			this.panel17.TabIndex = 9;
			// 
			// panel22
			// 
			this.panel22.Controls.Add(this.gbCreationDetails);
			this.panel22.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel22.Location = new System.Drawing.Point(0, 244);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(815, 62);
			this.panel22.TabIndex = 10;
			// 
			// gbCreationDetails
			// 
			this.gbCreationDetails.Controls.Add(this.txtModifiedOn);
			this.gbCreationDetails.Controls.Add(this.pnlModifiedOn);
			this.gbCreationDetails.Controls.Add(this.txtModifiedBy);
			this.gbCreationDetails.Controls.Add(this.pnlModifiedBy);
			this.gbCreationDetails.Controls.Add(this.txtCreatedOn);
			this.gbCreationDetails.Controls.Add(this.pnlCreatedOn);
			this.gbCreationDetails.Controls.Add(this.txtCreatedBy);
			this.gbCreationDetails.Controls.Add(this.pnlCreatedBy);
			this.gbCreationDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbCreationDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbCreationDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbCreationDetails.Location = new System.Drawing.Point(0, 7);
			this.gbCreationDetails.Name = "gbCreationDetails";
			this.gbCreationDetails.Padding = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.gbCreationDetails.Size = new System.Drawing.Size(815, 55);
			this.gbCreationDetails.TabIndex = 0;
			this.gbCreationDetails.TabStop = false;
			this.gbCreationDetails.Text = "Creation Details";
			// 
			// txtModifiedOn
			// 
			this.txtModifiedOn.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtModifiedOn.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtModifiedOn.ForeColor = System.Drawing.Color.Black;
			this.txtModifiedOn.Location = new System.Drawing.Point(601, 23);
			this.txtModifiedOn.Name = "txtModifiedOn";
			this.txtModifiedOn.ReadOnly = true;
			this.txtModifiedOn.Size = new System.Drawing.Size(80, 21);
			this.txtModifiedOn.TabIndex = 7;
			this.txtModifiedOn.TabStop = false;
			// 
			// pnlModifiedOn
			// 
			this.pnlModifiedOn.Controls.Add(this.label20);
			this.pnlModifiedOn.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlModifiedOn.Location = new System.Drawing.Point(518, 23);
			this.pnlModifiedOn.Name = "pnlModifiedOn";
			this.pnlModifiedOn.Size = new System.Drawing.Size(83, 29);
			this.pnlModifiedOn.TabIndex = 6;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.ForeColor = System.Drawing.Color.Black;
			this.label20.Location = new System.Drawing.Point(3, 3);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(74, 15);
			this.label20.TabIndex = 0;
			this.label20.Text = "Modified On";
			// 
			// txtModifiedBy
			// 
			this.txtModifiedBy.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtModifiedBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtModifiedBy.ForeColor = System.Drawing.Color.Black;
			this.txtModifiedBy.Location = new System.Drawing.Point(418, 23);
			this.txtModifiedBy.Name = "txtModifiedBy";
			this.txtModifiedBy.ReadOnly = true;
			this.txtModifiedBy.Size = new System.Drawing.Size(100, 21);
			this.txtModifiedBy.TabIndex = 5;
			this.txtModifiedBy.TabStop = false;
			// 
			// pnlModifiedBy
			// 
			this.pnlModifiedBy.Controls.Add(this.label19);
			this.pnlModifiedBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlModifiedBy.Location = new System.Drawing.Point(339, 23);
			this.pnlModifiedBy.Name = "pnlModifiedBy";
			this.pnlModifiedBy.Size = new System.Drawing.Size(79, 29);
			this.pnlModifiedBy.TabIndex = 4;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.ForeColor = System.Drawing.Color.Black;
			this.label19.Location = new System.Drawing.Point(3, 3);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(71, 15);
			this.label19.TabIndex = 0;
			this.label19.Text = "Modified By";
			// 
			// txtCreatedOn
			// 
			this.txtCreatedOn.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtCreatedOn.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtCreatedOn.ForeColor = System.Drawing.Color.Black;
			this.txtCreatedOn.Location = new System.Drawing.Point(259, 23);
			this.txtCreatedOn.Name = "txtCreatedOn";
			this.txtCreatedOn.ReadOnly = true;
			this.txtCreatedOn.Size = new System.Drawing.Size(80, 21);
			this.txtCreatedOn.TabIndex = 3;
			this.txtCreatedOn.TabStop = false;
			// 
			// pnlCreatedOn
			// 
			this.pnlCreatedOn.Controls.Add(this.label18);
			this.pnlCreatedOn.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlCreatedOn.Location = new System.Drawing.Point(179, 23);
			this.pnlCreatedOn.Name = "pnlCreatedOn";
			this.pnlCreatedOn.Size = new System.Drawing.Size(80, 29);
			this.pnlCreatedOn.TabIndex = 2;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.ForeColor = System.Drawing.Color.Black;
			this.label18.Location = new System.Drawing.Point(3, 3);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(69, 15);
			this.label18.TabIndex = 0;
			this.label18.Text = "Created On";
			// 
			// txtCreatedBy
			// 
			this.txtCreatedBy.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtCreatedBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtCreatedBy.ForeColor = System.Drawing.Color.Black;
			this.txtCreatedBy.Location = new System.Drawing.Point(79, 23);
			this.txtCreatedBy.Name = "txtCreatedBy";
			this.txtCreatedBy.ReadOnly = true;
			this.txtCreatedBy.Size = new System.Drawing.Size(100, 21);
			this.txtCreatedBy.TabIndex = 1;
			this.txtCreatedBy.TabStop = false;
			// 
			// pnlCreatedBy
			// 
			this.pnlCreatedBy.Controls.Add(this.label16);
			this.pnlCreatedBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlCreatedBy.Location = new System.Drawing.Point(3, 23);
			this.pnlCreatedBy.Name = "pnlCreatedBy";
			this.pnlCreatedBy.Size = new System.Drawing.Size(76, 29);
			this.pnlCreatedBy.TabIndex = 0;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Black;
			this.label16.Location = new System.Drawing.Point(3, 3);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 0;
			this.label16.Text = "Created By";
			// 
			// panel16
			// 
			this.panel16.Controls.Add(this.groupBox3);
			this.panel16.Controls.Add(this.gbProFormaDetails);
			this.panel16.Controls.Add(this.gbContactDetails);
			this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel16.Location = new System.Drawing.Point(0, 6);
			this.panel16.Name = "panel16";
			this.panel16.Size = new System.Drawing.Size(366, 306);
			this.panel16.TabIndex = 8;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.txtConversionRate);
			this.groupBox3.Controls.Add(this.cmbCurrency);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.groupBox3.Location = new System.Drawing.Point(6, 308);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(354, 55);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Other Details";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(142, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 15);
			this.label3.TabIndex = 48;
			this.label3.Text = "Conversion Rate";
			// 
			// txtConversionRate
			// 
			this.txtConversionRate.Location = new System.Drawing.Point(242, 23);
			this.txtConversionRate.Name = "txtConversionRate";
			this.txtConversionRate.Size = new System.Drawing.Size(63, 21);
			this.txtConversionRate.TabIndex = 47;
			this.txtConversionRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtConversionRate.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// cmbCurrency
			// 
			this.cmbCurrency.FormattingEnabled = true;
			this.cmbCurrency.Location = new System.Drawing.Point(75, 23);
			this.cmbCurrency.Name = "cmbCurrency";
			this.cmbCurrency.Size = new System.Drawing.Size(59, 23);
			this.cmbCurrency.TabIndex = 7;
			this.cmbCurrency.TextChanged += new System.EventHandler(this.setChangesMade);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(6, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(55, 15);
			this.label6.TabIndex = 6;
			this.label6.Text = "Currency";
			// 
			// panel18
			// 
			this.panel18.Controls.Add(this.gbProFormaLineItemDetails);
			this.panel18.Controls.Add(this.panel19);
			this.panel18.Controls.Add(this.pnlBottom);
			this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel18.Location = new System.Drawing.Point(0, 318);
			this.panel18.Name = "panel18";
			this.panel18.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.panel18.Size = new System.Drawing.Size(1187, 298);
			this.panel18.TabIndex = 9;
			// 
			// panel19
			// 
			this.panel19.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel19.Location = new System.Drawing.Point(6, 186);
			this.panel19.Name = "panel19";
			this.panel19.Size = new System.Drawing.Size(1175, 6);
			this.panel19.TabIndex = 6;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.gbProFormaOptions);
			this.pnlBottom.Controls.Add(this.panel26);
			this.pnlBottom.Controls.Add(this.gbTransmissionHistory);
			this.pnlBottom.Controls.Add(this.panel25);
			this.pnlBottom.Controls.Add(this.gbAuthorisation);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(6, 192);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(1175, 100);
			this.pnlBottom.TabIndex = 8;
			// 
			// panel26
			// 
			this.panel26.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel26.Location = new System.Drawing.Point(601, 0);
			this.panel26.Name = "panel26";
			this.panel26.Size = new System.Drawing.Size(6, 100);
			this.panel26.TabIndex = 11;
			// 
			// gbTransmissionHistory
			// 
			this.gbTransmissionHistory.Controls.Add(this.dgvTransmissions);
			this.gbTransmissionHistory.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbTransmissionHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbTransmissionHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbTransmissionHistory.Location = new System.Drawing.Point(366, 0);
			this.gbTransmissionHistory.Name = "gbTransmissionHistory";
			this.gbTransmissionHistory.Padding = new System.Windows.Forms.Padding(6);
			this.gbTransmissionHistory.Size = new System.Drawing.Size(235, 100);
			this.gbTransmissionHistory.TabIndex = 8;
			this.gbTransmissionHistory.TabStop = false;
			this.gbTransmissionHistory.Text = "Transmission History";
			// 
			// dgvTransmissions
			// 
			this.dgvTransmissions.AllowUserToAddRows = false;
			this.dgvTransmissions.AllowUserToDeleteRows = false;
			this.dgvTransmissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTransmissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.transUser,
            this.transType,
            this.transDate,
            this.transNotes});
			this.dgvTransmissions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvTransmissions.Location = new System.Drawing.Point(6, 20);
			this.dgvTransmissions.Name = "dgvTransmissions";
			this.dgvTransmissions.ReadOnly = true;
			this.dgvTransmissions.RowHeadersWidth = 10;
			this.dgvTransmissions.Size = new System.Drawing.Size(223, 74);
			this.dgvTransmissions.TabIndex = 0;
			// 
			// transUser
			// 
			this.transUser.DataPropertyName = "transUser";
			dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
			this.transUser.DefaultCellStyle = dataGridViewCellStyle17;
			this.transUser.HeaderText = "User";
			this.transUser.Name = "transUser";
			this.transUser.ReadOnly = true;
			this.transUser.Width = 50;
			// 
			// transType
			// 
			this.transType.DataPropertyName = "transType";
			dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
			this.transType.DefaultCellStyle = dataGridViewCellStyle18;
			this.transType.HeaderText = "Method";
			this.transType.Name = "transType";
			this.transType.ReadOnly = true;
			// 
			// transDate
			// 
			this.transDate.DataPropertyName = "transDate";
			dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
			this.transDate.DefaultCellStyle = dataGridViewCellStyle19;
			this.transDate.HeaderText = "Date";
			this.transDate.Name = "transDate";
			this.transDate.ReadOnly = true;
			this.transDate.Width = 80;
			// 
			// transNotes
			// 
			this.transNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.transNotes.DataPropertyName = "transNotes";
			dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
			this.transNotes.DefaultCellStyle = dataGridViewCellStyle20;
			this.transNotes.HeaderText = "Notes";
			this.transNotes.Name = "transNotes";
			this.transNotes.ReadOnly = true;
			// 
			// panel25
			// 
			this.panel25.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel25.Location = new System.Drawing.Point(360, 0);
			this.panel25.Name = "panel25";
			this.panel25.Size = new System.Drawing.Size(6, 100);
			this.panel25.TabIndex = 10;
			// 
			// gbAuthorisation
			// 
			this.gbAuthorisation.Controls.Add(this.dgvAuthorisations);
			this.gbAuthorisation.Controls.Add(this.btnAuthorise);
			this.gbAuthorisation.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbAuthorisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.gbAuthorisation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.gbAuthorisation.Location = new System.Drawing.Point(0, 0);
			this.gbAuthorisation.Name = "gbAuthorisation";
			this.gbAuthorisation.Padding = new System.Windows.Forms.Padding(6);
			this.gbAuthorisation.Size = new System.Drawing.Size(360, 100);
			this.gbAuthorisation.TabIndex = 7;
			this.gbAuthorisation.TabStop = false;
			this.gbAuthorisation.Text = "Authorisation";
			// 
			// dgvAuthorisations
			// 
			this.dgvAuthorisations.AllowUserToAddRows = false;
			this.dgvAuthorisations.AllowUserToDeleteRows = false;
			this.dgvAuthorisations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAuthorisations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.authUser,
            this.authAction,
            this.authDate,
            this.authNotes});
			this.dgvAuthorisations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvAuthorisations.Location = new System.Drawing.Point(91, 20);
			this.dgvAuthorisations.Name = "dgvAuthorisations";
			this.dgvAuthorisations.ReadOnly = true;
			this.dgvAuthorisations.RowHeadersWidth = 10;
			this.dgvAuthorisations.Size = new System.Drawing.Size(263, 74);
			this.dgvAuthorisations.TabIndex = 1;
			// 
			// authUser
			// 
			this.authUser.DataPropertyName = "authUser";
			dataGridViewCellStyle21.ForeColor = System.Drawing.Color.Black;
			this.authUser.DefaultCellStyle = dataGridViewCellStyle21;
			this.authUser.HeaderText = "User";
			this.authUser.Name = "authUser";
			this.authUser.ReadOnly = true;
			this.authUser.Width = 50;
			// 
			// authAction
			// 
			this.authAction.DataPropertyName = "authAction";
			dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
			this.authAction.DefaultCellStyle = dataGridViewCellStyle22;
			this.authAction.HeaderText = "Action";
			this.authAction.Name = "authAction";
			this.authAction.ReadOnly = true;
			// 
			// authDate
			// 
			this.authDate.DataPropertyName = "authDate";
			dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
			this.authDate.DefaultCellStyle = dataGridViewCellStyle23;
			this.authDate.HeaderText = "Date";
			this.authDate.Name = "authDate";
			this.authDate.ReadOnly = true;
			this.authDate.Width = 80;
			// 
			// authNotes
			// 
			this.authNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.authNotes.DataPropertyName = "authNotes";
			dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
			this.authNotes.DefaultCellStyle = dataGridViewCellStyle24;
			this.authNotes.HeaderText = "Notes";
			this.authNotes.Name = "authNotes";
			this.authNotes.ReadOnly = true;
			// 
			// btnAuthorise
			// 
			this.btnAuthorise.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAuthorise.ForeColor = System.Drawing.Color.Black;
			this.btnAuthorise.Image = global::NORNEREN.Properties.Resources.tick_shield;
			this.btnAuthorise.Location = new System.Drawing.Point(6, 20);
			this.btnAuthorise.Name = "btnAuthorise";
			this.btnAuthorise.Size = new System.Drawing.Size(85, 74);
			this.btnAuthorise.TabIndex = 2;
			this.btnAuthorise.Text = "Authorise";
			this.btnAuthorise.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnAuthorise.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnAuthorise.UseVisualStyleBackColor = true;
			this.btnAuthorise.Click += new System.EventHandler(this.btnAuthorise_Click);
			// 
			// frmProFormas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1187, 616);
			this.Controls.Add(this.panel18);
			this.Controls.Add(this.panel15);
			this.Location = new System.Drawing.Point(10, 10);
			this.Name = "frmProFormas";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Selling - Pro Formas";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProFormas_FormClosing);
			this.Load += new System.EventHandler(this.frmProFormas_Load);
			this.Shown += new System.EventHandler(this.frmProFormas_Shown);
			this.Resize += new System.EventHandler(this.frmProFormas_Resize);
			this.gbProFormaDetails.ResumeLayout(false);
			this.gbProFormaDetails.PerformLayout();
			this.gbContactDetails.ResumeLayout(false);
			this.gbContactDetails.PerformLayout();
			this.gbProFormaLineItemDetails.ResumeLayout(false);
			this.panel21.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvLineItems)).EndInit();
			this.panel27.ResumeLayout(false);
			this.panel27.PerformLayout();
			this.gbProFormaOptions.ResumeLayout(false);
			this.panel20.ResumeLayout(false);
			this.gbDeliverTo.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel29.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.gbProFormaTo.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel9.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			this.panel28.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.panel13.ResumeLayout(false);
			this.panel15.ResumeLayout(false);
			this.panel23.ResumeLayout(false);
			this.pnlToBoxes.ResumeLayout(false);
			this.gbNotes.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel22.ResumeLayout(false);
			this.gbCreationDetails.ResumeLayout(false);
			this.gbCreationDetails.PerformLayout();
			this.pnlModifiedOn.ResumeLayout(false);
			this.pnlModifiedOn.PerformLayout();
			this.pnlModifiedBy.ResumeLayout(false);
			this.pnlModifiedBy.PerformLayout();
			this.pnlCreatedOn.ResumeLayout(false);
			this.pnlCreatedOn.PerformLayout();
			this.pnlCreatedBy.ResumeLayout(false);
			this.pnlCreatedBy.PerformLayout();
			this.panel16.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel18.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.gbTransmissionHistory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).EndInit();
			this.gbAuthorisation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

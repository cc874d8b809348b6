namespace NORNEREN {
    partial class frmInvoicingViewAmendSalesInvoices {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoicingViewAmendSalesInvoices));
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnPrintPackingNotes = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnReprint = new System.Windows.Forms.Button();
            this.btnTransmit = new System.Windows.Forms.Button();
            this.btnPostSL = new System.Windows.Forms.Button();
            this.btnAuthorise = new System.Windows.Forms.Button();
            this.txtNetTotal = new System.Windows.Forms.TextBox();
            this.dgvSalesInvoice = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtCarriageTotal = new System.Windows.Forms.TextBox();
            this.txtGrossTotal = new System.Windows.Forms.TextBox();
            this.txtVATTotal = new System.Windows.Forms.TextBox();
            this.btnDeselectGroups = new System.Windows.Forms.Button();
            this.btnSelectAllGroups = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gbSalesInvoice = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gbFilteredBy = new System.Windows.Forms.GroupBox();
            this.gbFilterByCustomer = new System.Windows.Forms.GroupBox();
            this.cmbCCP = new System.Windows.Forms.ComboBox();
            this.btnClearCustomer = new System.Windows.Forms.Button();
            this.btnSelectCustomer = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.gbDateRange = new System.Windows.Forms.GroupBox();
            this.cbDateRange = new System.Windows.Forms.CheckBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbShowAll = new System.Windows.Forms.RadioButton();
            this.rbUnread = new System.Windows.Forms.RadioButton();
            this.rbAbleToPrint = new System.Windows.Forms.RadioButton();
            this.rbCofCs = new System.Windows.Forms.RadioButton();
            this.rbFiled = new System.Windows.Forms.RadioButton();
            this.rbCancelled = new System.Windows.Forms.RadioButton();
            this.rbPackingNotes = new System.Windows.Forms.RadioButton();
            this.rbPDFsNR = new System.Windows.Forms.RadioButton();
            this.rbNotPSL = new System.Windows.Forms.RadioButton();
            this.rbUnauthorised = new System.Windows.Forms.RadioButton();
            this.rbUnableToPrint = new System.Windows.Forms.RadioButton();
            this.btnRefreshFilter = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.S = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SI_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Customer_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credit_Note = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Carriage_Charged = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Carriage_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Net_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VAT_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gross_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Due_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delivery_Transport_Method = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Driver_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trans_Method = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Include_PNS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Invoice_Contact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Invoice_Contact_Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delivery_Contact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delivery_Contact_Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Invoice_Printed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCP_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Internal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QA_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.External_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoice)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gbSalesInvoice.SuspendLayout();
            this.panel5.SuspendLayout();
            this.gbFilteredBy.SuspendLayout();
            this.gbFilterByCustomer.SuspendLayout();
            this.gbDateRange.SuspendLayout();
            this.gbStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 607);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1464, 52);
            this.panel1.TabIndex = 2;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.button2);
            this.gbOptions.Controls.Add(this.button1);
            this.gbOptions.Controls.Add(this.btnPrintPackingNotes);
            this.gbOptions.Controls.Add(this.panel6);
            this.gbOptions.Controls.Add(this.btnPostSL);
            this.gbOptions.Controls.Add(this.btnAuthorise);
            this.gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOptions.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbOptions.Location = new System.Drawing.Point(0, 0);
            this.gbOptions.Margin = new System.Windows.Forms.Padding(0);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.gbOptions.Size = new System.Drawing.Size(1464, 52);
            this.gbOptions.TabIndex = 0;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options For Selected Items";
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button2.Image = global::NORNEREN.Properties.Resources.excel1;
            this.button2.Location = new System.Drawing.Point(578, 19);
            this.button2.Name = "button2";
            this.button2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.button2.Size = new System.Drawing.Size(136, 27);
            this.button2.TabIndex = 59;
            this.button2.Text = "Export To CSV";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Image = global::NORNEREN.Properties.Resources.application_dock;
            this.button1.Location = new System.Drawing.Point(437, 19);
            this.button1.Name = "button1";
            this.button1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.button1.Size = new System.Drawing.Size(136, 27);
            this.button1.TabIndex = 58;
            this.button1.Text = "Export To Sage";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btnPrintPackingNotes
            // 
            this.btnPrintPackingNotes.Enabled = false;
            this.btnPrintPackingNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrintPackingNotes.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintPackingNotes.Image")));
            this.btnPrintPackingNotes.Location = new System.Drawing.Point(133, 19);
            this.btnPrintPackingNotes.Name = "btnPrintPackingNotes";
            this.btnPrintPackingNotes.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnPrintPackingNotes.Size = new System.Drawing.Size(181, 27);
            this.btnPrintPackingNotes.TabIndex = 57;
            this.btnPrintPackingNotes.Text = "Print Packing Note";
            this.btnPrintPackingNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintPackingNotes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrintPackingNotes.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnReprint);
            this.panel6.Controls.Add(this.btnTransmit);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(1263, 14);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(198, 35);
            this.panel6.TabIndex = 56;
            // 
            // btnReprint
            // 
            this.btnReprint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReprint.Location = new System.Drawing.Point(9, 6);
            this.btnReprint.Name = "btnReprint";
            this.btnReprint.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnReprint.Size = new System.Drawing.Size(90, 27);
            this.btnReprint.TabIndex = 55;
            this.btnReprint.Text = "Reprint";
            this.btnReprint.UseVisualStyleBackColor = true;
            this.btnReprint.Click += new System.EventHandler(this.btnReprint_Click);
            // 
            // btnTransmit
            // 
            this.btnTransmit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTransmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTransmit.Location = new System.Drawing.Point(105, 6);
            this.btnTransmit.Name = "btnTransmit";
            this.btnTransmit.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnTransmit.Size = new System.Drawing.Size(90, 27);
            this.btnTransmit.TabIndex = 54;
            this.btnTransmit.Text = "Transmit";
            this.btnTransmit.UseVisualStyleBackColor = true;
            this.btnTransmit.Click += new System.EventHandler(this.btnTransmit_Click);
            // 
            // btnPostSL
            // 
            this.btnPostSL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPostSL.Location = new System.Drawing.Point(320, 19);
            this.btnPostSL.Name = "btnPostSL";
            this.btnPostSL.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnPostSL.Size = new System.Drawing.Size(111, 27);
            this.btnPostSL.TabIndex = 53;
            this.btnPostSL.Text = "Post -> S/L";
            this.btnPostSL.UseVisualStyleBackColor = true;
            this.btnPostSL.Click += new System.EventHandler(this.btnPostSL_Click);
            // 
            // btnAuthorise
            // 
            this.btnAuthorise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAuthorise.Image = global::NORNEREN.Properties.Resources.tick_shield;
            this.btnAuthorise.Location = new System.Drawing.Point(12, 19);
            this.btnAuthorise.Name = "btnAuthorise";
            this.btnAuthorise.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnAuthorise.Size = new System.Drawing.Size(114, 27);
            this.btnAuthorise.TabIndex = 48;
            this.btnAuthorise.Text = "Authorise";
            this.btnAuthorise.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAuthorise.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAuthorise.UseVisualStyleBackColor = true;
            this.btnAuthorise.Click += new System.EventHandler(this.btnAuthorise_Click);
            // 
            // txtNetTotal
            // 
            this.txtNetTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNetTotal.Location = new System.Drawing.Point(435, 3);
            this.txtNetTotal.Name = "txtNetTotal";
            this.txtNetTotal.ReadOnly = true;
            this.txtNetTotal.Size = new System.Drawing.Size(88, 21);
            this.txtNetTotal.TabIndex = 51;
            this.txtNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgvSalesInvoice
            // 
            this.dgvSalesInvoice.AllowUserToAddRows = false;
            this.dgvSalesInvoice.AllowUserToDeleteRows = false;
            this.dgvSalesInvoice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalesInvoice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.S,
            this.SI_ID,
            this.SI_Date,
            this.Customer_Name,
            this.Credit_Note,
            this.Carriage_Charged,
            this.Carriage_Value,
            this.Net_Value,
            this.VAT_Value,
            this.Gross_Value,
            this.Due_Date,
            this.Delivery_Transport_Method,
            this.Driver_Name,
            this.Trans_Method,
            this.Include_PNS,
            this.Invoice_Contact,
            this.Invoice_Contact_Email,
            this.Delivery_Contact,
            this.Delivery_Contact_Email,
            this.Invoice_Printed,
            this.status,
            this.CCP,
            this.CCP_ID,
            this.Internal_Notes,
            this.QA_Notes,
            this.External_Notes});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.MediumBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalesInvoice.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSalesInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSalesInvoice.Location = new System.Drawing.Point(3, 17);
            this.dgvSalesInvoice.Name = "dgvSalesInvoice";
            this.dgvSalesInvoice.RowHeadersWidth = 10;
            this.dgvSalesInvoice.Size = new System.Drawing.Size(1458, 435);
            this.dgvSalesInvoice.TabIndex = 1;
            this.dgvSalesInvoice.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInvoice_CellDoubleClick);
            this.dgvSalesInvoice.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInvoice_CellEndEdit);
            this.dgvSalesInvoice.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvSalesInvoice_DataBindingComplete);
            this.dgvSalesInvoice.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSalesInvoice_DataError);
            this.dgvSalesInvoice.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvSalesInvoice_Paint);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtCarriageTotal);
            this.panel4.Controls.Add(this.txtGrossTotal);
            this.panel4.Controls.Add(this.txtVATTotal);
            this.panel4.Controls.Add(this.btnDeselectGroups);
            this.panel4.Controls.Add(this.txtNetTotal);
            this.panel4.Controls.Add(this.btnSelectAllGroups);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(3, 452);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1458, 26);
            this.panel4.TabIndex = 2;
            // 
            // txtCarriageTotal
            // 
            this.txtCarriageTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCarriageTotal.Location = new System.Drawing.Point(341, 3);
            this.txtCarriageTotal.Name = "txtCarriageTotal";
            this.txtCarriageTotal.ReadOnly = true;
            this.txtCarriageTotal.Size = new System.Drawing.Size(88, 21);
            this.txtCarriageTotal.TabIndex = 59;
            this.txtCarriageTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGrossTotal
            // 
            this.txtGrossTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtGrossTotal.Location = new System.Drawing.Point(623, 3);
            this.txtGrossTotal.Name = "txtGrossTotal";
            this.txtGrossTotal.ReadOnly = true;
            this.txtGrossTotal.Size = new System.Drawing.Size(88, 21);
            this.txtGrossTotal.TabIndex = 58;
            this.txtGrossTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVATTotal
            // 
            this.txtVATTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtVATTotal.Location = new System.Drawing.Point(529, 3);
            this.txtVATTotal.Name = "txtVATTotal";
            this.txtVATTotal.ReadOnly = true;
            this.txtVATTotal.Size = new System.Drawing.Size(88, 21);
            this.txtVATTotal.TabIndex = 57;
            this.txtVATTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnDeselectGroups
            // 
            this.btnDeselectGroups.Image = global::NORNEREN.Properties.Resources.cross_button;
            this.btnDeselectGroups.Location = new System.Drawing.Point(25, 2);
            this.btnDeselectGroups.Name = "btnDeselectGroups";
            this.btnDeselectGroups.Size = new System.Drawing.Size(24, 23);
            this.btnDeselectGroups.TabIndex = 56;
            this.btnDeselectGroups.UseVisualStyleBackColor = true;
            this.btnDeselectGroups.Click += new System.EventHandler(this.btnDeselectGroups_Click);
            // 
            // btnSelectAllGroups
            // 
            this.btnSelectAllGroups.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnSelectAllGroups.Location = new System.Drawing.Point(1, 2);
            this.btnSelectAllGroups.Name = "btnSelectAllGroups";
            this.btnSelectAllGroups.Size = new System.Drawing.Size(24, 23);
            this.btnSelectAllGroups.TabIndex = 55;
            this.btnSelectAllGroups.UseVisualStyleBackColor = true;
            this.btnSelectAllGroups.Click += new System.EventHandler(this.btnSelectAllGroups_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gbSalesInvoice);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 126);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1464, 481);
            this.panel3.TabIndex = 2;
            // 
            // gbSalesInvoice
            // 
            this.gbSalesInvoice.Controls.Add(this.dgvSalesInvoice);
            this.gbSalesInvoice.Controls.Add(this.panel4);
            this.gbSalesInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSalesInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSalesInvoice.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbSalesInvoice.Location = new System.Drawing.Point(0, 0);
            this.gbSalesInvoice.Name = "gbSalesInvoice";
            this.gbSalesInvoice.Size = new System.Drawing.Size(1464, 481);
            this.gbSalesInvoice.TabIndex = 3;
            this.gbSalesInvoice.TabStop = false;
            this.gbSalesInvoice.Text = "Sales Invoice";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.gbFilteredBy);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1464, 123);
            this.panel5.TabIndex = 3;
            // 
            // gbFilteredBy
            // 
            this.gbFilteredBy.Controls.Add(this.gbFilterByCustomer);
            this.gbFilteredBy.Controls.Add(this.gbDateRange);
            this.gbFilteredBy.Controls.Add(this.gbStatus);
            this.gbFilteredBy.Controls.Add(this.btnRefreshFilter);
            this.gbFilteredBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFilteredBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFilteredBy.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbFilteredBy.Location = new System.Drawing.Point(0, 0);
            this.gbFilteredBy.Name = "gbFilteredBy";
            this.gbFilteredBy.Size = new System.Drawing.Size(1464, 123);
            this.gbFilteredBy.TabIndex = 0;
            this.gbFilteredBy.TabStop = false;
            this.gbFilteredBy.Text = "Filtered By";
            this.gbFilteredBy.Enter += new System.EventHandler(this.gbFilteredBy_Enter);
            // 
            // gbFilterByCustomer
            // 
            this.gbFilterByCustomer.Controls.Add(this.cmbCCP);
            this.gbFilterByCustomer.Controls.Add(this.btnClearCustomer);
            this.gbFilterByCustomer.Controls.Add(this.btnSelectCustomer);
            this.gbFilterByCustomer.Controls.Add(this.txtCustomer);
            this.gbFilterByCustomer.Location = new System.Drawing.Point(748, 17);
            this.gbFilterByCustomer.Name = "gbFilterByCustomer";
            this.gbFilterByCustomer.Size = new System.Drawing.Size(419, 51);
            this.gbFilterByCustomer.TabIndex = 57;
            this.gbFilterByCustomer.TabStop = false;
            this.gbFilterByCustomer.Text = "Filter by Customer";
            // 
            // cmbCCP
            // 
            this.cmbCCP.Enabled = false;
            this.cmbCCP.FormattingEnabled = true;
            this.cmbCCP.Items.AddRange(new object[] {
            "Company",
            "Contact",
            "Personnel"});
            this.cmbCCP.Location = new System.Drawing.Point(6, 18);
            this.cmbCCP.Name = "cmbCCP";
            this.cmbCCP.Size = new System.Drawing.Size(83, 23);
            this.cmbCCP.TabIndex = 3;
            this.cmbCCP.Text = "Company";
            // 
            // btnClearCustomer
            // 
            this.btnClearCustomer.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnClearCustomer.Location = new System.Drawing.Point(380, 16);
            this.btnClearCustomer.Name = "btnClearCustomer";
            this.btnClearCustomer.Size = new System.Drawing.Size(29, 23);
            this.btnClearCustomer.TabIndex = 2;
            this.btnClearCustomer.UseVisualStyleBackColor = true;
            this.btnClearCustomer.Click += new System.EventHandler(this.btnClearCustomer_Click);
            // 
            // btnSelectCustomer
            // 
            this.btnSelectCustomer.Location = new System.Drawing.Point(344, 16);
            this.btnSelectCustomer.Name = "btnSelectCustomer";
            this.btnSelectCustomer.Size = new System.Drawing.Size(30, 23);
            this.btnSelectCustomer.TabIndex = 1;
            this.btnSelectCustomer.Text = "...";
            this.btnSelectCustomer.UseVisualStyleBackColor = true;
            this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(93, 18);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(245, 21);
            this.txtCustomer.TabIndex = 0;
            // 
            // gbDateRange
            // 
            this.gbDateRange.Controls.Add(this.cbDateRange);
            this.gbDateRange.Controls.Add(this.lblTo);
            this.gbDateRange.Controls.Add(this.lblFrom);
            this.gbDateRange.Controls.Add(this.dtpTo);
            this.gbDateRange.Controls.Add(this.dtpFrom);
            this.gbDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDateRange.ForeColor = System.Drawing.Color.Black;
            this.gbDateRange.Location = new System.Drawing.Point(589, 16);
            this.gbDateRange.Name = "gbDateRange";
            this.gbDateRange.Size = new System.Drawing.Size(152, 104);
            this.gbDateRange.TabIndex = 1;
            this.gbDateRange.TabStop = false;
            this.gbDateRange.Text = "Date Range";
            // 
            // cbDateRange
            // 
            this.cbDateRange.AutoSize = true;
            this.cbDateRange.Location = new System.Drawing.Point(10, 20);
            this.cbDateRange.Name = "cbDateRange";
            this.cbDateRange.Size = new System.Drawing.Size(117, 19);
            this.cbDateRange.TabIndex = 61;
            this.cbDateRange.Text = "Use Date Range";
            this.cbDateRange.UseVisualStyleBackColor = true;
            this.cbDateRange.CheckedChanged += new System.EventHandler(this.cbDateRange_CheckedChanged);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(7, 76);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(21, 15);
            this.lblTo.TabIndex = 60;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(7, 50);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(36, 15);
            this.lblFrom.TabIndex = 59;
            this.lblFrom.Text = "From";
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(53, 72);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(86, 21);
            this.dtpTo.TabIndex = 58;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(53, 46);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(86, 21);
            this.dtpFrom.TabIndex = 57;
            // 
            // gbStatus
            // 
            this.gbStatus.Controls.Add(this.radioButton1);
            this.gbStatus.Controls.Add(this.rbShowAll);
            this.gbStatus.Controls.Add(this.rbUnread);
            this.gbStatus.Controls.Add(this.rbAbleToPrint);
            this.gbStatus.Controls.Add(this.rbCofCs);
            this.gbStatus.Controls.Add(this.rbFiled);
            this.gbStatus.Controls.Add(this.rbCancelled);
            this.gbStatus.Controls.Add(this.rbPackingNotes);
            this.gbStatus.Controls.Add(this.rbPDFsNR);
            this.gbStatus.Controls.Add(this.rbNotPSL);
            this.gbStatus.Controls.Add(this.rbUnauthorised);
            this.gbStatus.Controls.Add(this.rbUnableToPrint);
            this.gbStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbStatus.ForeColor = System.Drawing.Color.Black;
            this.gbStatus.Location = new System.Drawing.Point(3, 17);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(582, 103);
            this.gbStatus.TabIndex = 1;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(436, 47);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(142, 19);
            this.radioButton1.TabIndex = 12;
            this.radioButton1.Text = "Not Exported -> Sage";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbShowAll
            // 
            this.rbShowAll.AutoSize = true;
            this.rbShowAll.Location = new System.Drawing.Point(82, 73);
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.Size = new System.Drawing.Size(72, 19);
            this.rbShowAll.TabIndex = 3;
            this.rbShowAll.Text = "Show All";
            this.rbShowAll.UseVisualStyleBackColor = true;
            // 
            // rbUnread
            // 
            this.rbUnread.AutoSize = true;
            this.rbUnread.Enabled = false;
            this.rbUnread.Location = new System.Drawing.Point(507, 20);
            this.rbUnread.Name = "rbUnread";
            this.rbUnread.Size = new System.Drawing.Size(66, 19);
            this.rbUnread.TabIndex = 11;
            this.rbUnread.Text = "Unread";
            this.rbUnread.UseVisualStyleBackColor = true;
            // 
            // rbAbleToPrint
            // 
            this.rbAbleToPrint.AutoSize = true;
            this.rbAbleToPrint.Checked = true;
            this.rbAbleToPrint.Location = new System.Drawing.Point(221, 47);
            this.rbAbleToPrint.Name = "rbAbleToPrint";
            this.rbAbleToPrint.Size = new System.Drawing.Size(90, 19);
            this.rbAbleToPrint.TabIndex = 6;
            this.rbAbleToPrint.TabStop = true;
            this.rbAbleToPrint.Text = "Able to Print";
            this.rbAbleToPrint.UseVisualStyleBackColor = true;
            this.rbAbleToPrint.CheckedChanged += new System.EventHandler(this.rbAbleToPrint_CheckedChanged);
            // 
            // rbCofCs
            // 
            this.rbCofCs.AutoSize = true;
            this.rbCofCs.Location = new System.Drawing.Point(185, 20);
            this.rbCofCs.Name = "rbCofCs";
            this.rbCofCs.Size = new System.Drawing.Size(130, 19);
            this.rbCofCs.TabIndex = 2;
            this.rbCofCs.Text = "C of C's Not Printed";
            this.rbCofCs.UseVisualStyleBackColor = true;
            // 
            // rbFiled
            // 
            this.rbFiled.AutoSize = true;
            this.rbFiled.Enabled = false;
            this.rbFiled.Location = new System.Drawing.Point(12, 73);
            this.rbFiled.Name = "rbFiled";
            this.rbFiled.Size = new System.Drawing.Size(52, 19);
            this.rbFiled.TabIndex = 10;
            this.rbFiled.Text = "Filed";
            this.rbFiled.UseVisualStyleBackColor = true;
            // 
            // rbCancelled
            // 
            this.rbCancelled.AutoSize = true;
            this.rbCancelled.Location = new System.Drawing.Point(414, 20);
            this.rbCancelled.Name = "rbCancelled";
            this.rbCancelled.Size = new System.Drawing.Size(80, 19);
            this.rbCancelled.TabIndex = 9;
            this.rbCancelled.Text = "Cancelled";
            this.rbCancelled.UseVisualStyleBackColor = true;
            // 
            // rbPackingNotes
            // 
            this.rbPackingNotes.AutoSize = true;
            this.rbPackingNotes.Location = new System.Drawing.Point(10, 20);
            this.rbPackingNotes.Name = "rbPackingNotes";
            this.rbPackingNotes.Size = new System.Drawing.Size(168, 19);
            this.rbPackingNotes.TabIndex = 0;
            this.rbPackingNotes.Text = "Packing Notes Not Printed";
            this.rbPackingNotes.UseVisualStyleBackColor = true;
            // 
            // rbPDFsNR
            // 
            this.rbPDFsNR.AutoSize = true;
            this.rbPDFsNR.Location = new System.Drawing.Point(322, 20);
            this.rbPDFsNR.Name = "rbPDFsNR";
            this.rbPDFsNR.Size = new System.Drawing.Size(79, 19);
            this.rbPDFsNR.TabIndex = 8;
            this.rbPDFsNR.Text = "PDFs N/R";
            this.rbPDFsNR.UseVisualStyleBackColor = true;
            // 
            // rbNotPSL
            // 
            this.rbNotPSL.AutoSize = true;
            this.rbNotPSL.Location = new System.Drawing.Point(316, 47);
            this.rbNotPSL.Name = "rbNotPSL";
            this.rbNotPSL.Size = new System.Drawing.Size(120, 19);
            this.rbNotPSL.TabIndex = 7;
            this.rbNotPSL.Text = "Not Posted -> S/L";
            this.rbNotPSL.UseVisualStyleBackColor = true;
            // 
            // rbUnauthorised
            // 
            this.rbUnauthorised.AutoSize = true;
            this.rbUnauthorised.Location = new System.Drawing.Point(120, 47);
            this.rbUnauthorised.Name = "rbUnauthorised";
            this.rbUnauthorised.Size = new System.Drawing.Size(99, 19);
            this.rbUnauthorised.TabIndex = 5;
            this.rbUnauthorised.Text = "Unauthorised";
            this.rbUnauthorised.UseVisualStyleBackColor = true;
            // 
            // rbUnableToPrint
            // 
            this.rbUnableToPrint.AutoSize = true;
            this.rbUnableToPrint.Location = new System.Drawing.Point(11, 47);
            this.rbUnableToPrint.Name = "rbUnableToPrint";
            this.rbUnableToPrint.Size = new System.Drawing.Size(106, 19);
            this.rbUnableToPrint.TabIndex = 4;
            this.rbUnableToPrint.Text = "Unable to Print";
            this.toolTip1.SetToolTip(this.rbUnableToPrint, "invoices not able to print due to either verbal, carriage cost missing and invoice price null");
            this.rbUnableToPrint.UseVisualStyleBackColor = true;
            // 
            // btnRefreshFilter
            // 
            this.btnRefreshFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRefreshFilter.Image = global::NORNEREN.Properties.Resources.refresh_icon3;
            this.btnRefreshFilter.Location = new System.Drawing.Point(1008, 76);
            this.btnRefreshFilter.Name = "btnRefreshFilter";
            this.btnRefreshFilter.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnRefreshFilter.Size = new System.Drawing.Size(159, 37);
            this.btnRefreshFilter.TabIndex = 56;
            this.btnRefreshFilter.Text = "Refresh Filter";
            this.btnRefreshFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefreshFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshFilter.UseVisualStyleBackColor = true;
            this.btnRefreshFilter.Click += new System.EventHandler(this.btnRefreshFilter_Click);
            // 
            // S
            // 
            this.S.DataPropertyName = "selected";
            this.S.FalseValue = "False";
            this.S.HeaderText = "S";
            this.S.IndeterminateValue = "False";
            this.S.Name = "S";
            this.S.TrueValue = "True";
            this.S.Width = 30;
            // 
            // SI_ID
            // 
            this.SI_ID.DataPropertyName = "SI_ID";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.SI_ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.SI_ID.HeaderText = "ID";
            this.SI_ID.Name = "SI_ID";
            this.SI_ID.ReadOnly = true;
            this.SI_ID.Width = 50;
            // 
            // SI_Date
            // 
            this.SI_Date.DataPropertyName = "SI_Date";
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.SI_Date.DefaultCellStyle = dataGridViewCellStyle3;
            this.SI_Date.HeaderText = "Date";
            this.SI_Date.Name = "SI_Date";
            this.SI_Date.ReadOnly = true;
            this.SI_Date.Width = 80;
            // 
            // Customer_Name
            // 
            this.Customer_Name.DataPropertyName = "Customer_Name";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.Customer_Name.DefaultCellStyle = dataGridViewCellStyle4;
            this.Customer_Name.HeaderText = "Customer Name";
            this.Customer_Name.Name = "Customer_Name";
            this.Customer_Name.ReadOnly = true;
            this.Customer_Name.Width = 200;
            // 
            // Credit_Note
            // 
            this.Credit_Note.DataPropertyName = "Credit_Note";
            this.Credit_Note.HeaderText = "C/N";
            this.Credit_Note.Name = "Credit_Note";
            this.Credit_Note.ReadOnly = true;
            this.Credit_Note.ToolTipText = "Credit Note";
            this.Credit_Note.Width = 40;
            // 
            // Carriage_Charged
            // 
            this.Carriage_Charged.DataPropertyName = "Carriage_Charged";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.NullValue = false;
            this.Carriage_Charged.DefaultCellStyle = dataGridViewCellStyle5;
            this.Carriage_Charged.HeaderText = "Carriage Charged";
            this.Carriage_Charged.Name = "Carriage_Charged";
            this.Carriage_Charged.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Carriage_Charged.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Carriage_Charged.Width = 60;
            // 
            // Carriage_Value
            // 
            this.Carriage_Value.DataPropertyName = "Carriage";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0.00";
            this.Carriage_Value.DefaultCellStyle = dataGridViewCellStyle6;
            this.Carriage_Value.HeaderText = "Carriage (£)";
            this.Carriage_Value.Name = "Carriage_Value";
            this.Carriage_Value.Width = 70;
            // 
            // Net_Value
            // 
            this.Net_Value.DataPropertyName = "Net_Value";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = null;
            this.Net_Value.DefaultCellStyle = dataGridViewCellStyle7;
            this.Net_Value.HeaderText = "Net (£)";
            this.Net_Value.Name = "Net_Value";
            this.Net_Value.ReadOnly = true;
            // 
            // VAT_Value
            // 
            this.VAT_Value.DataPropertyName = "VAT_Value";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.Format = "N2";
            this.VAT_Value.DefaultCellStyle = dataGridViewCellStyle8;
            this.VAT_Value.HeaderText = "VAT (£)";
            this.VAT_Value.Name = "VAT_Value";
            this.VAT_Value.ReadOnly = true;
            // 
            // Gross_Value
            // 
            this.Gross_Value.DataPropertyName = "Gross_Value";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.Format = "N2";
            this.Gross_Value.DefaultCellStyle = dataGridViewCellStyle9;
            this.Gross_Value.HeaderText = "Gross (£)";
            this.Gross_Value.Name = "Gross_Value";
            this.Gross_Value.ReadOnly = true;
            // 
            // Due_Date
            // 
            this.Due_Date.DataPropertyName = "Due_Date";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.Format = "d";
            this.Due_Date.DefaultCellStyle = dataGridViewCellStyle10;
            this.Due_Date.HeaderText = "Due Date";
            this.Due_Date.Name = "Due_Date";
            this.Due_Date.ReadOnly = true;
            this.Due_Date.Width = 70;
            // 
            // Delivery_Transport_Method
            // 
            this.Delivery_Transport_Method.DataPropertyName = "Delivery_Transport_Method";
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Delivery_Transport_Method.DefaultCellStyle = dataGridViewCellStyle11;
            this.Delivery_Transport_Method.HeaderText = "Delivery Transport Method";
            this.Delivery_Transport_Method.Name = "Delivery_Transport_Method";
            // 
            // Driver_Name
            // 
            this.Driver_Name.DataPropertyName = "Driver_Name";
            this.Driver_Name.HeaderText = "Driver";
            this.Driver_Name.Name = "Driver_Name";
            this.Driver_Name.ReadOnly = true;
            this.Driver_Name.Width = 120;
            // 
            // Trans_Method
            // 
            this.Trans_Method.DataPropertyName = "Trans_Method";
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.Trans_Method.DefaultCellStyle = dataGridViewCellStyle12;
            this.Trans_Method.HeaderText = "Invoice Transmission Method";
            this.Trans_Method.Items.AddRange(new object[] {
            "Email",
            "Print"});
            this.Trans_Method.Name = "Trans_Method";
            this.Trans_Method.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Trans_Method.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Include_PNS
            // 
            this.Include_PNS.DataPropertyName = "Include_PNS";
            this.Include_PNS.HeaderText = "Inc. PNS With Email";
            this.Include_PNS.Name = "Include_PNS";
            this.Include_PNS.Width = 50;
            // 
            // Invoice_Contact
            // 
            this.Invoice_Contact.DataPropertyName = "Invoice_Contact";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Invoice_Contact.DefaultCellStyle = dataGridViewCellStyle13;
            this.Invoice_Contact.HeaderText = "Invoice Contact";
            this.Invoice_Contact.Name = "Invoice_Contact";
            // 
            // Invoice_Contact_Email
            // 
            this.Invoice_Contact_Email.DataPropertyName = "Invoice_Contact_Email";
            this.Invoice_Contact_Email.HeaderText = "Invoice Contact Email";
            this.Invoice_Contact_Email.Name = "Invoice_Contact_Email";
            // 
            // Delivery_Contact
            // 
            this.Delivery_Contact.DataPropertyName = "Delivery_Contact";
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.Delivery_Contact.DefaultCellStyle = dataGridViewCellStyle14;
            this.Delivery_Contact.HeaderText = "Delivery Contact";
            this.Delivery_Contact.Name = "Delivery_Contact";
            // 
            // Delivery_Contact_Email
            // 
            this.Delivery_Contact_Email.DataPropertyName = "Delivery_Contact_Email";
            this.Delivery_Contact_Email.HeaderText = "Delivery Contact Email";
            this.Delivery_Contact_Email.Name = "Delivery_Contact_Email";
            // 
            // Invoice_Printed
            // 
            this.Invoice_Printed.DataPropertyName = "Invoice_Printed";
            this.Invoice_Printed.HeaderText = "I/P";
            this.Invoice_Printed.Name = "Invoice_Printed";
            this.Invoice_Printed.ReadOnly = true;
            this.Invoice_Printed.ToolTipText = "Invoice Printed / Sent";
            this.Invoice_Printed.Width = 40;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "status";
            this.status.Name = "status";
            this.status.Visible = false;
            // 
            // CCP
            // 
            this.CCP.DataPropertyName = "CCP";
            this.CCP.HeaderText = "CCP";
            this.CCP.Name = "CCP";
            this.CCP.Visible = false;
            // 
            // CCP_ID
            // 
            this.CCP_ID.DataPropertyName = "CCP_ID";
            this.CCP_ID.HeaderText = "CCP_ID";
            this.CCP_ID.Name = "CCP_ID";
            this.CCP_ID.Visible = false;
            // 
            // Internal_Notes
            // 
            this.Internal_Notes.DataPropertyName = "Internal_Notes";
            this.Internal_Notes.HeaderText = "Internal Notes";
            this.Internal_Notes.Name = "Internal_Notes";
            this.Internal_Notes.ReadOnly = true;
            // 
            // QA_Notes
            // 
            this.QA_Notes.DataPropertyName = "QA_Notes";
            this.QA_Notes.HeaderText = "QA Notes";
            this.QA_Notes.Name = "QA_Notes";
            this.QA_Notes.ReadOnly = true;
            // 
            // External_Notes
            // 
            this.External_Notes.DataPropertyName = "External_Notes";
            this.External_Notes.HeaderText = "External Notes";
            this.External_Notes.Name = "External_Notes";
            this.External_Notes.ReadOnly = true;
            // 
            // frmInvoicingViewAmendSalesInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1470, 662);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "frmInvoicingViewAmendSalesInvoices";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Invoicing - View/Amend Sales Invoices";
            this.Load += new System.EventHandler(this.frmInvoicingViewAmendSalesInvoices_Load);
            this.panel1.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoice)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.gbSalesInvoice.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.gbFilteredBy.ResumeLayout(false);
            this.gbFilterByCustomer.ResumeLayout(false);
            this.gbFilterByCustomer.PerformLayout();
            this.gbDateRange.ResumeLayout(false);
            this.gbDateRange.PerformLayout();
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.Button btnAuthorise;
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.DataGridView dgvSalesInvoice;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox gbSalesInvoice;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnReprint;
        private System.Windows.Forms.Button btnTransmit;
        private System.Windows.Forms.Button btnPostSL;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox gbFilteredBy;
        private System.Windows.Forms.GroupBox gbDateRange;
        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.RadioButton rbUnread;
        private System.Windows.Forms.RadioButton rbFiled;
        private System.Windows.Forms.RadioButton rbCancelled;
        private System.Windows.Forms.RadioButton rbPDFsNR;
        private System.Windows.Forms.RadioButton rbNotPSL;
        private System.Windows.Forms.RadioButton rbAbleToPrint;
        private System.Windows.Forms.RadioButton rbUnauthorised;
        private System.Windows.Forms.RadioButton rbUnableToPrint;
        private System.Windows.Forms.RadioButton rbShowAll;
        private System.Windows.Forms.RadioButton rbCofCs;
        private System.Windows.Forms.RadioButton rbPackingNotes;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Button btnRefreshFilter;
        private System.Windows.Forms.CheckBox cbDateRange;
        private System.Windows.Forms.Button btnPrintPackingNotes;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDeselectGroups;
        private System.Windows.Forms.Button btnSelectAllGroups;
        private System.Windows.Forms.TextBox txtGrossTotal;
        private System.Windows.Forms.TextBox txtVATTotal;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtCarriageTotal;
        private System.Windows.Forms.GroupBox gbFilterByCustomer;
        private System.Windows.Forms.ComboBox cmbCCP;
        private System.Windows.Forms.Button btnClearCustomer;
        private System.Windows.Forms.Button btnSelectCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn S;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Customer_Name;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Credit_Note;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Carriage_Charged;
        private System.Windows.Forms.DataGridViewTextBoxColumn Carriage_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Net_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn VAT_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gross_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Due_Date;
        private System.Windows.Forms.DataGridViewComboBoxColumn Delivery_Transport_Method;
        private System.Windows.Forms.DataGridViewTextBoxColumn Driver_Name;
        private System.Windows.Forms.DataGridViewComboBoxColumn Trans_Method;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Include_PNS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Invoice_Contact;
        private System.Windows.Forms.DataGridViewTextBoxColumn Invoice_Contact_Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn Delivery_Contact;
        private System.Windows.Forms.DataGridViewTextBoxColumn Delivery_Contact_Email;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Invoice_Printed;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCP;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCP_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Internal_Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn QA_Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn External_Notes;
    }
}

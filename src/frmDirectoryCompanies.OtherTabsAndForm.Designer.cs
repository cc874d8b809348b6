namespace NORNEREN
{
    public partial class frmDirectoryCompanies : System.Windows.Forms.Form
    {
         private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle129 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle130 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle131 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle132 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle133 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle134 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle135 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle136 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle137 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle138 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle139 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle140 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle141 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle142 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle143 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle147 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle149 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle150 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle151 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle152 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle153 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle154 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle155 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle156 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle157 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle158 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle159 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle160 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle161 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle162 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle163 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle164 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle165 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle166 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtDefaultSalesRep.Name = "txtDefaultSalesRep";
            this.txtDefaultSalesRep.ReadOnly = true;
            this.txtDefaultSalesRep.Size = new System.Drawing.Size(278, 20);
            this.txtDefaultSalesRep.TabIndex = 10;
            //
            // label59
            //
            this.label59.AutoSize = true;
            this.label59.ForeColor = System.Drawing.Color.Black;
            this.label59.Location = new System.Drawing.Point(6, 21);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(59, 13);
            this.label59.TabIndex = 9;
            this.label59.Text = "Sales Rep.";
            //
            // gbpQuoteISO
            //
            this.gbpQuoteISO.Controls.Add(this.btnUseDefaultExternalNotes);
            this.gbpQuoteISO.Controls.Add(this.txtExternalQuoteNotes);
            this.gbpQuoteISO.Controls.Add(this.label30);
            this.gbpQuoteISO.Controls.Add(this.cbUseExternalRef);
            this.gbpQuoteISO.ForeColor = System.Drawing.Color.Blue;
            this.gbpQuoteISO.Location = new System.Drawing.Point(8, 6);
            this.gbpQuoteISO.Name = "gbpQuoteISO";
            this.gbpQuoteISO.Size = new System.Drawing.Size(938, 258);
            this.gbpQuoteISO.TabIndex = 2;
            this.gbpQuoteISO.TabStop = false;
            this.gbpQuoteISO.Text = "Quote Options";
            //
            // btnUseDefaultExternalNotes
            //
            this.btnUseDefaultExternalNotes.ForeColor = System.Drawing.Color.Black;
            this.btnUseDefaultExternalNotes.Location = new System.Drawing.Point(857, 33);
            this.btnUseDefaultExternalNotes.Name = "btnUseDefaultExternalNotes";
            this.btnUseDefaultExternalNotes.Size = new System.Drawing.Size(75, 22);
            this.btnUseDefaultExternalNotes.TabIndex = 4;
            this.btnUseDefaultExternalNotes.Text = "Default";
            this.btnUseDefaultExternalNotes.UseVisualStyleBackColor = true;
            this.btnUseDefaultExternalNotes.Click += new System.EventHandler(this.btnUseDefaultExternalNotes_Click);
            //
            // txtExternalQuoteNotes
            //
            this.txtExternalQuoteNotes.ForeColor = System.Drawing.Color.Black;
            this.txtExternalQuoteNotes.Location = new System.Drawing.Point(9, 59);
            this.txtExternalQuoteNotes.Multiline = true;
            this.txtExternalQuoteNotes.Name = "txtExternalQuoteNotes";
            this.txtExternalQuoteNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExternalQuoteNotes.Size = new System.Drawing.Size(923, 187);
            this.txtExternalQuoteNotes.TabIndex = 3;
            this.txtExternalQuoteNotes.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(6, 43);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(108, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "External Quote Notes";
            //
            // cbUseExternalRef
            //
            this.cbUseExternalRef.AutoSize = true;
            this.cbUseExternalRef.ForeColor = System.Drawing.Color.Black;
            this.cbUseExternalRef.Location = new System.Drawing.Point(9, 19);
            this.cbUseExternalRef.Name = "cbUseExternalRef";
            this.cbUseExternalRef.Size = new System.Drawing.Size(139, 17);
            this.cbUseExternalRef.TabIndex = 1;
            this.cbUseExternalRef.Text = "Use External Reference";
            this.cbUseExternalRef.UseVisualStyleBackColor = true;
            this.cbUseExternalRef.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.cmbSITransMethod);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.cmbSOTransMethod);
            this.groupBox2.Controls.Add(this.label44);
            this.groupBox2.Controls.Add(this.cmbQuotesTransMethod);
            this.groupBox2.Controls.Add(this.label43);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(8, 270);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(209, 162);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Preferred Trans. Method";
            //
            // cmbSITransMethod
            //
            this.cmbSITransMethod.ForeColor = System.Drawing.Color.Black;
            this.cmbSITransMethod.FormattingEnabled = true;
            this.cmbSITransMethod.Items.AddRange(new object[] {
            "Email",
            "Print",
            "Both"});
            this.cmbSITransMethod.Location = new System.Drawing.Point(88, 92);
            this.cmbSITransMethod.Name = "cmbSITransMethod";
            this.cmbSITransMethod.Size = new System.Drawing.Size(110, 21);
            this.cmbSITransMethod.TabIndex = 5;
            this.cmbSITransMethod.SelectedIndexChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(6, 95);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(76, 13);
            this.label45.TabIndex = 4;
            this.label45.Text = "Sales Invoices";
            //
            // cmbSOTransMethod
            //
            this.cmbSOTransMethod.ForeColor = System.Drawing.Color.Black;
            this.cmbSOTransMethod.FormattingEnabled = true;
            this.cmbSOTransMethod.Items.AddRange(new object[] {
            "Email",
            "Print",
            "Both"});
            this.cmbSOTransMethod.Location = new System.Drawing.Point(88, 59);
            this.cmbSOTransMethod.Name = "cmbSOTransMethod";
            this.cmbSOTransMethod.Size = new System.Drawing.Size(110, 21);
            this.cmbSOTransMethod.TabIndex = 3;
            this.cmbSOTransMethod.SelectedIndexChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(6, 62);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(67, 13);
            this.label44.TabIndex = 2;
            this.label44.Text = "Sales Orders";
            //
            // cmbQuotesTransMethod
            //
            this.cmbQuotesTransMethod.ForeColor = System.Drawing.Color.Black;
            this.cmbQuotesTransMethod.FormattingEnabled = true;
            this.cmbQuotesTransMethod.Items.AddRange(new object[] {
            "Email",
            "Print",
            "Both"});
            this.cmbQuotesTransMethod.Location = new System.Drawing.Point(88, 26);
            this.cmbQuotesTransMethod.Name = "cmbQuotesTransMethod";
            this.cmbQuotesTransMethod.Size = new System.Drawing.Size(110, 21);
            this.cmbQuotesTransMethod.TabIndex = 1;
            this.cmbQuotesTransMethod.SelectedIndexChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(6, 29);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(41, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "Quotes";
            //
            // tpNonConformances
            //
            this.tpNonConformances.Location = new System.Drawing.Point(4, 22);
            this.tpNonConformances.Name = "tpNonConformances";
            this.tpNonConformances.Padding = new System.Windows.Forms.Padding(3);
            this.tpNonConformances.Size = new System.Drawing.Size(1200, 546);
            this.tpNonConformances.TabIndex = 11;
            this.tpNonConformances.Tag = "Supplier";
            this.tpNonConformances.Text = "Non Conformances";
            this.tpNonConformances.UseVisualStyleBackColor = true;
            //
            // tpEnquiries
            //
            this.tpEnquiries.Location = new System.Drawing.Point(4, 22);
            this.tpEnquiries.Name = "tpEnquiries";
            this.tpEnquiries.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnquiries.Size = new System.Drawing.Size(1200, 546);
            this.tpEnquiries.TabIndex = 13;
            this.tpEnquiries.Tag = "Supplier";
            this.tpEnquiries.Text = "Enquiries";
            this.tpEnquiries.UseVisualStyleBackColor = true;
            //
            // tpProducts
            //
            this.tpProducts.Location = new System.Drawing.Point(4, 22);
            this.tpProducts.Name = "tpProducts";
            this.tpProducts.Padding = new System.Windows.Forms.Padding(3);
            this.tpProducts.Size = new System.Drawing.Size(1200, 546);
            this.tpProducts.TabIndex = 14;
            this.tpProducts.Tag = "Supplier";
            this.tpProducts.Text = "Products";
            this.tpProducts.UseVisualStyleBackColor = true;
            //
            // tpProFormas
            //
            this.tpProFormas.Controls.Add(this.pnlProFormas);
            this.tpProFormas.Location = new System.Drawing.Point(4, 22);
            this.tpProFormas.Name = "tpProFormas";
            this.tpProFormas.Padding = new System.Windows.Forms.Padding(3);
            this.tpProFormas.Size = new System.Drawing.Size(1200, 546);
            this.tpProFormas.TabIndex = 15;
            this.tpProFormas.Tag = "Customer";
            this.tpProFormas.Text = "Pro-Formas";
            this.tpProFormas.UseVisualStyleBackColor = true;
            //
            // pnlProFormas
            //
            this.pnlProFormas.Controls.Add(this.btnCSVProFormas);
            this.pnlProFormas.Controls.Add(this.dgvProFormas);
            this.pnlProFormas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProFormas.Location = new System.Drawing.Point(3, 3);
            this.pnlProFormas.Name = "pnlProFormas";
            this.pnlProFormas.Padding = new System.Windows.Forms.Padding(10, 44, 10, 10);
            this.pnlProFormas.Size = new System.Drawing.Size(1194, 540);
            this.pnlProFormas.TabIndex = 1;
            //
            // btnCSVProFormas
            //
            this.btnCSVProFormas.Image = global::NORNEREN.Properties.Resources.excel1;
            this.btnCSVProFormas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCSVProFormas.Location = new System.Drawing.Point(1148, 10);
            this.btnCSVProFormas.Name = "btnCSVProFormas";
            this.btnCSVProFormas.Size = new System.Drawing.Size(36, 28);
            this.btnCSVProFormas.TabIndex = 2;
            this.btnCSVProFormas.UseVisualStyleBackColor = true;
            this.btnCSVProFormas.Click += new System.EventHandler(this.btnCSVProFormas_Click);
            //
            // dgvProFormas
            //
            this.dgvProFormas.AllowUserToAddRows = false;
            this.dgvProFormas.AllowUserToDeleteRows = false;
            this.dgvProFormas.AllowUserToOrderColumns = true;
            dataGridViewCellStyle129.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle129.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle129.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle129.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle129.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle129.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle129.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProFormas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle129;
            this.dgvProFormas.ColumnHeadersHeight = 34;
            this.dgvProFormas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProFormas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PFPF_ID,
            this.PFPF_Date,
            this.PFPO_No,
            this.PFReference,
            this.PFLine_No,
            this.PFProduct_Code,
            this.PFIssue_Level,
            this.PF_Description,
            this.PFQty,
            this.PFBase_Price,
            this.PFMarkUp,
            this.PFUnit_Price,
            this.PFUOM,
            this.PFVAT_Code,
            this.PFVAT_Amount,
            this.PFNet_Price,
            this.PFGross_Value,
            this.PFNotes});
            dataGridViewCellStyle133.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle133.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle133.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle133.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle133.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle133.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle133.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProFormas.DefaultCellStyle = dataGridViewCellStyle133;
            this.dgvProFormas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProFormas.Location = new System.Drawing.Point(10, 44);
            this.dgvProFormas.Name = "dgvProFormas";
            this.dgvProFormas.ReadOnly = true;
            dataGridViewCellStyle135.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle135.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle135.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle135.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle135.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle135.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle135.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProFormas.RowHeadersDefaultCellStyle = dataGridViewCellStyle135;
            this.dgvProFormas.Size = new System.Drawing.Size(1174, 486);
            this.dgvProFormas.TabIndex = 0;
            //
            // PFPF_ID
            //
            this.PFPF_ID.DataPropertyName = "PF_ID";
            dataGridViewCellStyle130.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle130.ForeColor = System.Drawing.Color.Blue;
            this.PFPF_ID.DefaultCellStyle = dataGridViewCellStyle130;
            this.PFPF_ID.HeaderText = "PF ID";
            this.PFPF_ID.Name = "PFPF_ID";
            this.PFPF_ID.ReadOnly = true;
            this.PFPF_ID.Width = 40;
            //
            // PFPF_Date
            //
            this.PFPF_Date.DataPropertyName = "PF_Date";
            dataGridViewCellStyle131.Format = "d";
            this.PFPF_Date.DefaultCellStyle = dataGridViewCellStyle131;
            this.PFPF_Date.HeaderText = "Date";
            this.PFPF_Date.Name = "PFPF_Date";
            this.PFPF_Date.ReadOnly = true;
            this.PFPF_Date.Width = 70;
            //
            // PFPO_No
            //
            this.PFPO_No.HeaderText = "PO No";
            this.PFPO_No.Name = "PFPO_No";
            this.PFPO_No.ReadOnly = true;
            //
            // PFReference
            //
            this.PFReference.HeaderText = "Reference";
            this.PFReference.Name = "PFReference";
            this.PFReference.ReadOnly = true;
            //
            // PFLine_No
            //
            dataGridViewCellStyle132.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PFLine_No.DefaultCellStyle = dataGridViewCellStyle132;
            this.PFLine_No.HeaderText = "I/N";
            this.PFLine_No.Name = "PFLine_No";
            this.PFLine_No.ReadOnly = true;
            this.PFLine_No.Width = 30;
            //
            // PFProduct_Code
            //
            this.PFProduct_Code.HeaderText = "Product Code";
            this.PFProduct_Code.Name = "PFProduct_Code";
            this.PFProduct_Code.ReadOnly = true;
            //
            // PFIssue_Level
            //
            this.PFIssue_Level.HeaderText = "I/L";
            this.PFIssue_Level.Name = "PFIssue_Level";
            this.PFIssue_Level.ReadOnly = true;
            this.PFIssue_Level.Visible = false;
            //
            // PF_Description
            //
            this.PF_Description.DataPropertyName = "Description";
            this.PF_Description.HeaderText = "Description";
            this.PF_Description.Name = "PF_Description";
            this.PF_Description.ReadOnly = true;
            //
            // PFQty
            //
            this.PFQty.DataPropertyName = "Qty";
            dataGridViewCellStyle134.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle134.NullValue = "0";
            this.PFQty.DefaultCellStyle = dataGridViewCellStyle134;
            this.PFQty.HeaderText = "Qty";
            this.PFQty.Name = "PFQty";
            this.PFQty.ReadOnly = true;
            this.PFQty.Width = 50;
            //
            // PFBase_Price
            //
            this.PFBase_Price.DataPropertyName = "Base_Price";
            dataGridViewCellStyle136.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle136.Format = "N2";
            this.PFBase_Price.DefaultCellStyle = dataGridViewCellStyle136;
            this.PFBase_Price.HeaderText = "Base (£)";
            this.PFBase_Price.Name = "PFBase_Price";
            this.PFBase_Price.ReadOnly = true;
            this.PFBase_Price.Width = 60;
            //
            // PFMarkUp
            //
            this.PFMarkUp.DataPropertyName = "Discount";
            dataGridViewCellStyle137.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle137.NullValue = "0";
            this.PFMarkUp.DefaultCellStyle = dataGridViewCellStyle137;
            this.PFMarkUp.HeaderText = "M/U (%)";
            this.PFMarkUp.Name = "PFMarkUp";
            this.PFMarkUp.ReadOnly = true;
            this.PFMarkUp.Width = 40;
            //
            // PFUnit_Price
            //
            this.PFUnit_Price.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle138.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle138.Format = "N2";
            this.PFUnit_Price.DefaultCellStyle = dataGridViewCellStyle138;
            this.PFUnit_Price.HeaderText = "Unit (£)";
            this.PFUnit_Price.Name = "PFUnit_Price";
            this.PFUnit_Price.ReadOnly = true;
            this.PFUnit_Price.Width = 60;
            //
            // PFUOM
            //
            this.PFUOM.DataPropertyName = "UOM";
            this.PFUOM.HeaderText = "UOM";
            this.PFUOM.Name = "PFUOM";
            this.PFUOM.ReadOnly = true;
            this.PFUOM.Width = 50;
            //
            // PFVAT_Code
            //
            this.PFVAT_Code.DataPropertyName = "VAT_Code";
            dataGridViewCellStyle139.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PFVAT_Code.DefaultCellStyle = dataGridViewCellStyle139;
            this.PFVAT_Code.HeaderText = "VC";
            this.PFVAT_Code.Name = "PFVAT_Code";
            this.PFVAT_Code.ReadOnly = true;
            this.PFVAT_Code.Width = 40;
            //
            // PFVAT_Amount
            //
            this.PFVAT_Amount.DataPropertyName = "VAT_Amount";
            dataGridViewCellStyle140.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle140.Format = "N2";
            this.PFVAT_Amount.DefaultCellStyle = dataGridViewCellStyle140;
            this.PFVAT_Amount.HeaderText = "VAT (£)";
            this.PFVAT_Amount.Name = "PFVAT_Amount";
            this.PFVAT_Amount.ReadOnly = true;
            this.PFVAT_Amount.Width = 60;
            //
            // PFNet_Price
            //
            this.PFNet_Price.DataPropertyName = "Net_Price";
            dataGridViewCellStyle141.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle141.Format = "N2";
            this.PFNet_Price.DefaultCellStyle = dataGridViewCellStyle141;
            this.PFNet_Price.HeaderText = "Net (£)";
            this.PFNet_Price.Name = "PFNet_Price";
            this.PFNet_Price.ReadOnly = true;
            this.PFNet_Price.Width = 60;
            //
            // PFGross_Value
            //
            this.PFGross_Value.DataPropertyName = "Gross_Value";
            dataGridViewCellStyle142.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle142.Format = "N2";
            this.PFGross_Value.DefaultCellStyle = dataGridViewCellStyle142;
            this.PFGross_Value.HeaderText = "Gross (£)";
            this.PFGross_Value.Name = "PFGross_Value";
            this.PFGross_Value.ReadOnly = true;
            this.PFGross_Value.Width = 70;
            //
            // PFNotes
            //
            this.PFNotes.DataPropertyName = "Notes";
            this.PFNotes.HeaderText = "Notes";
            this.PFNotes.Name = "PFNotes";
            this.PFNotes.ReadOnly = true;
            //
            // tpCustomFeilds
            //
            this.tpCustomFeilds.Controls.Add(this.btnAddCustomFeild);
            this.tpCustomFeilds.Controls.Add(this.dgvCustomFields);
            this.tpCustomFeilds.Location = new System.Drawing.Point(4, 22);
            this.tpCustomFeilds.Name = "tpCustomFeilds";
            this.tpCustomFeilds.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomFeilds.Size = new System.Drawing.Size(1200, 546);
            this.tpCustomFeilds.TabIndex = 16;
            this.tpCustomFeilds.Tag = "Customer";
            this.tpCustomFeilds.Text = "Custom Fields";
            this.tpCustomFeilds.UseVisualStyleBackColor = true;
            //
            // btnAddCustomFeild
            //
            this.btnAddCustomFeild.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddCustomFeild.Location = new System.Drawing.Point(9, 8);
            this.btnAddCustomFeild.Name = "btnAddCustomFeild";
            this.btnAddCustomFeild.Size = new System.Drawing.Size(31, 25);
            this.btnAddCustomFeild.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnAddCustomFeild, "Add New Custom Field");
            this.btnAddCustomFeild.UseVisualStyleBackColor = true;
            this.btnAddCustomFeild.Visible = false;
            this.btnAddCustomFeild.Click += new System.EventHandler(this.btnAddCustomFeild_Click);
            //
            // dgvCustomFields
            //
            this.dgvCustomFields.AllowUserToAddRows = false;
            this.dgvCustomFields.AllowUserToDeleteRows = false;
            dataGridViewCellStyle143.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle143.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle143.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle143.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle143.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle143.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle143.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomFields.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle143;
            this.dgvCustomFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Field,
            this.StringValue,
            this.DateValue,
            this.IntValue,
            this.DoubleValue,
            this.BoolValue,
            this.Field_ID});
            dataGridViewCellStyle147.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle147.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle147.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle147.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle147.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle147.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle147.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCustomFields.DefaultCellStyle = dataGridViewCellStyle147;
            this.dgvCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomFields.Location = new System.Drawing.Point(3, 3);
            this.dgvCustomFields.Name = "dgvCustomFields";
            dataGridViewCellStyle149.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle149.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle149.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle149.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle149.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle149.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle149.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomFields.RowHeadersDefaultCellStyle = dataGridViewCellStyle149;
            this.dgvCustomFields.Size = new System.Drawing.Size(1194, 540);
            this.dgvCustomFields.TabIndex = 0;
            this.dgvCustomFields.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomFields_CellEndEdit);
            //
            // Field
            //
            this.Field.DataPropertyName = "Field_Name";
            this.Field.DividerWidth = 2;
            this.Field.Frozen = true;
            this.Field.HeaderText = "Field";
            this.Field.Name = "Field";
            this.Field.ReadOnly = true;
            this.Field.Width = 160;
            //
            // StringValue
            //
            this.StringValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StringValue.DataPropertyName = "StringValue";
            this.StringValue.HeaderText = "String Value";
            this.StringValue.Name = "StringValue";
            //
            // DateValue
            //
            this.DateValue.DataPropertyName = "DateValue";
            dataGridViewCellStyle150.Format = "d";
            this.DateValue.DefaultCellStyle = dataGridViewCellStyle150;
            this.DateValue.HeaderText = "Date";
            this.DateValue.Name = "DateValue";
            this.DateValue.Width = 80;
            //
            // IntValue
            //
            this.IntValue.DataPropertyName = "IntValue";
            dataGridViewCellStyle151.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.IntValue.DefaultCellStyle = dataGridViewCellStyle151;
            this.IntValue.HeaderText = "Int Value";
            this.IntValue.Name = "IntValue";
            //
            // DoubleValue
            //
            this.DoubleValue.DataPropertyName = "DoubleValue";
            dataGridViewCellStyle152.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DoubleValue.DefaultCellStyle = dataGridViewCellStyle152;
            this.DoubleValue.HeaderText = "Double Value";
            this.DoubleValue.Name = "DoubleValue";
            //
            // BoolValue
            //
            this.BoolValue.DataPropertyName = "BoolValue";
            this.BoolValue.HeaderText = "✓";
            this.BoolValue.Name = "BoolValue";
            this.BoolValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BoolValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BoolValue.Width = 40;
            //
            // Field_ID
            //
            this.Field_ID.DataPropertyName = "Field_ID";
            this.Field_ID.HeaderText = "Field ID";
            this.Field_ID.Name = "Field_ID";
            this.Field_ID.ReadOnly = true;
            this.Field_ID.Visible = false;
            this.Field_ID.Width = 20;
            //
            // tpSalesInvoices
            //
            this.tpSalesInvoices.Controls.Add(this.lblSalesInvoices);
            this.tpSalesInvoices.Controls.Add(this.btnCSVSalesInvoices);
            this.tpSalesInvoices.Controls.Add(this.dgvSalesInvoices);
            this.tpSalesInvoices.Controls.Add(this.pnlSalesInvoices);
            this.tpSalesInvoices.Location = new System.Drawing.Point(4, 22);
            this.tpSalesInvoices.Name = "tpSalesInvoices";
            this.tpSalesInvoices.Padding = new System.Windows.Forms.Padding(10, 44, 10, 10);
            this.tpSalesInvoices.Size = new System.Drawing.Size(1200, 546);
            this.tpSalesInvoices.TabIndex = 17;
            this.tpSalesInvoices.Tag = "Customer";
            this.tpSalesInvoices.Text = "Sales Invoices";
            this.tpSalesInvoices.UseVisualStyleBackColor = true;
            //
            // lblSalesInvoices
            //
            this.lblSalesInvoices.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSalesInvoices.AutoSize = true;
            this.lblSalesInvoices.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSalesInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesInvoices.ForeColor = System.Drawing.Color.White;
            this.lblSalesInvoices.Location = new System.Drawing.Point(468, 263);
            this.lblSalesInvoices.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSalesInvoices.Name = "lblSalesInvoices";
            this.lblSalesInvoices.Size = new System.Drawing.Size(265, 20);
            this.lblSalesInvoices.TabIndex = 8;
            this.lblSalesInvoices.Text = "Loading Records, Please Wait...";
            //
            // btnCSVSalesInvoices
            //
            this.btnCSVSalesInvoices.Image = global::NORNEREN.Properties.Resources.excel1;
            this.btnCSVSalesInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCSVSalesInvoices.Location = new System.Drawing.Point(1154, 10);
            this.btnCSVSalesInvoices.Name = "btnCSVSalesInvoices";
            this.btnCSVSalesInvoices.Size = new System.Drawing.Size(36, 28);
            this.btnCSVSalesInvoices.TabIndex = 3;
            this.btnCSVSalesInvoices.UseVisualStyleBackColor = true;
            this.btnCSVSalesInvoices.Click += new System.EventHandler(this.btnCSVSalesInvoices_Click);
            //
            // dgvSalesInvoices
            //
            this.dgvSalesInvoices.AllowUserToAddRows = false;
            this.dgvSalesInvoices.AllowUserToDeleteRows = false;
            this.dgvSalesInvoices.AllowUserToOrderColumns = true;
            dataGridViewCellStyle153.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle153.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle153.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle153.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle153.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle153.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle153.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalesInvoices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle153;
            this.dgvSalesInvoices.ColumnHeadersHeight = 34;
            this.dgvSalesInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSalesInvoices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SISI_ID,
            this.SISI_Date,
            this.SIPO_No,
            this.SIReference,
            this.SILine_No,
            this.SIProduct_Code,
            this.SIIssue_Level,
            this.SIDescription,
            this.SIQty,
            this.SIBase_Price,
            this.SIMarkUp,
            this.SIUnit_Price,
            this.SIUOM,
            this.SIVAT_Code,
            this.SIVAT_Amount,
            this.SINet_Price,
            this.SIGross_Value,
            this.SIExternal_Reference,
            this.SINotes,
            this.SIExternal_Notes,
            this.SIInternal_Notes,
            this.SIQA_Notes,
            this.SITBA});
            dataGridViewCellStyle157.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle157.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle157.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle157.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle157.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle157.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle157.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalesInvoices.DefaultCellStyle = dataGridViewCellStyle157;
            this.dgvSalesInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSalesInvoices.Location = new System.Drawing.Point(10, 44);
            this.dgvSalesInvoices.Name = "dgvSalesInvoices";
            this.dgvSalesInvoices.ReadOnly = true;
            dataGridViewCellStyle158.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle158.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle158.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle158.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle158.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle158.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle158.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalesInvoices.RowHeadersDefaultCellStyle = dataGridViewCellStyle158;
            this.dgvSalesInvoices.Size = new System.Drawing.Size(1180, 462);
            this.dgvSalesInvoices.TabIndex = 1;
            this.dgvSalesInvoices.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInvoices_CellDoubleClick);
            //
            // SISI_ID
            //
            this.SISI_ID.DataPropertyName = "SI_ID";
            dataGridViewCellStyle154.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle154.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle154.ForeColor = System.Drawing.Color.Blue;
            this.SISI_ID.DefaultCellStyle = dataGridViewCellStyle154;
            this.SISI_ID.HeaderText = "SI ID";
            this.SISI_ID.Name = "SISI_ID";
            this.SISI_ID.ReadOnly = true;
            this.SISI_ID.Width = 40;
            //
            // SISI_Date
            //
            this.SISI_Date.DataPropertyName = "SI_Date";
            dataGridViewCellStyle155.Format = "d";
            this.SISI_Date.DefaultCellStyle = dataGridViewCellStyle155;
            this.SISI_Date.HeaderText = "Date";
            this.SISI_Date.Name = "SISI_Date";
            this.SISI_Date.ReadOnly = true;
            this.SISI_Date.Width = 70;
            //
            // SIPO_No
            //
            this.SIPO_No.DataPropertyName = "PO_No";
            this.SIPO_No.HeaderText = "PO No";
            this.SIPO_No.Name = "SIPO_No";
            this.SIPO_No.ReadOnly = true;
            //
            // SIReference
            //
            this.SIReference.DataPropertyName = "Reference";
            this.SIReference.HeaderText = "Reference";
            this.SIReference.Name = "SIReference";
            this.SIReference.ReadOnly = true;
            //
            // SILine_No
            //
            this.SILine_No.DataPropertyName = "Line_No";
            dataGridViewCellStyle156.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SILine_No.DefaultCellStyle = dataGridViewCellStyle156;
            this.SILine_No.HeaderText = "I/N";
            this.SILine_No.Name = "SILine_No";
            this.SILine_No.ReadOnly = true;
            this.SILine_No.Width = 40;
            //
            // SIProduct_Code
            //
            this.SIProduct_Code.DataPropertyName = "Product_Code";
            this.SIProduct_Code.HeaderText = "Product Code";
            this.SIProduct_Code.Name = "SIProduct_Code";
            this.SIProduct_Code.ReadOnly = true;
            //
            // SIIssue_Level
            //
            this.SIIssue_Level.DataPropertyName = "Issue_Level";
            this.SIIssue_Level.HeaderText = "I/L";
            this.SIIssue_Level.Name = "SIIssue_Level";
            this.SIIssue_Level.ReadOnly = true;
            this.SIIssue_Level.Width = 40;
            //
            // SIDescription
            //
            this.SIDescription.DataPropertyName = "Description";
            this.SIDescription.HeaderText = "Description";
            this.SIDescription.Name = "SIDescription";
            this.SIDescription.ReadOnly = true;
            //
            // SIQty
            //
            this.SIQty.DataPropertyName = "Qty";
            dataGridViewCellStyle159.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle159.NullValue = "0";
            this.SIQty.DefaultCellStyle = dataGridViewCellStyle159;
            this.SIQty.HeaderText = "Qty";
            this.SIQty.Name = "SIQty";
            this.SIQty.ReadOnly = true;
            this.SIQty.Width = 50;
            //
            // SIBase_Price
            //
            this.SIBase_Price.DataPropertyName = "Base_Price";
            dataGridViewCellStyle160.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle160.Format = "N2";
            this.SIBase_Price.DefaultCellStyle = dataGridViewCellStyle160;
            this.SIBase_Price.HeaderText = "Base (£)";
            this.SIBase_Price.Name = "SIBase_Price";
            this.SIBase_Price.ReadOnly = true;
            this.SIBase_Price.Width = 60;
            //
            // SIMarkUp
            //
            this.SIMarkUp.DataPropertyName = "Discount";
            dataGridViewCellStyle161.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle161.NullValue = "0";
            this.SIMarkUp.DefaultCellStyle = dataGridViewCellStyle161;
            this.SIMarkUp.HeaderText = "M/U (%)";
            this.SIMarkUp.Name = "SIMarkUp";
            this.SIMarkUp.ReadOnly = true;
            this.SIMarkUp.Width = 50;
            //
            // SIUnit_Price
            //
            this.SIUnit_Price.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle162.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle162.Format = "N2";
            this.SIUnit_Price.DefaultCellStyle = dataGridViewCellStyle162;
            this.SIUnit_Price.HeaderText = "Unit (£)";
            this.SIUnit_Price.Name = "SIUnit_Price";
            this.SIUnit_Price.ReadOnly = true;
            this.SIUnit_Price.Width = 60;
            //
            // SIUOM
            //
            this.SIUOM.DataPropertyName = "UOM";
            this.SIUOM.HeaderText = "UOM";
            this.SIUOM.Name = "SIUOM";
            this.SIUOM.ReadOnly = true;
            this.SIUOM.Width = 50;
            //
            // SIVAT_Code
            //
            this.SIVAT_Code.DataPropertyName = "VAT_Code";
            dataGridViewCellStyle163.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SIVAT_Code.DefaultCellStyle = dataGridViewCellStyle163;
            this.SIVAT_Code.HeaderText = "VC";
            this.SIVAT_Code.Name = "SIVAT_Code";
            this.SIVAT_Code.ReadOnly = true;
            this.SIVAT_Code.Width = 30;
            //
            // SIVAT_Amount
            //
            this.SIVAT_Amount.DataPropertyName = "VAT_Amount";
            dataGridViewCellStyle164.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle164.Format = "N2";
            this.SIVAT_Amount.DefaultCellStyle = dataGridViewCellStyle164;
            this.SIVAT_Amount.HeaderText = "VAT (£)";
            this.SIVAT_Amount.Name = "SIVAT_Amount";
            this.SIVAT_Amount.ReadOnly = true;
            this.SIVAT_Amount.Width = 60;
            //
            // SINet_Price
            //
            this.SINet_Price.DataPropertyName = "Net_Price";
            dataGridViewCellStyle165.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle165.Format = "N2";
            this.SINet_Price.DefaultCellStyle = dataGridViewCellStyle165;
            this.SINet_Price.HeaderText = "Net (£)";
            this.SINet_Price.Name = "SINet_Price";
            this.SINet_Price.ReadOnly = true;
            this.SINet_Price.Width = 60;
            //
            // SIGross_Value
            //
            this.SIGross_Value.DataPropertyName = "Gross_Value";
            dataGridViewCellStyle166.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle166.Format = "N2";
            this.SIGross_Value.DefaultCellStyle = dataGridViewCellStyle166;
            this.SIGross_Value.HeaderText = "Gross (£)";
            this.SIGross_Value.Name = "SIGross_Value";
            this.SIGross_Value.ReadOnly = true;
            this.SIGross_Value.Width = 70;
            //
            // SIExternal_Reference
            //
            this.SIExternal_Reference.DataPropertyName = "External_Reference";
            this.SIExternal_Reference.HeaderText = "Ext. Reference";
            this.SIExternal_Reference.Name = "SIExternal_Reference";
            this.SIExternal_Reference.ReadOnly = true;
            this.SIExternal_Reference.Width = 200;
            //
            // SINotes
            //
            this.SINotes.DataPropertyName = "Notes";
            this.SINotes.HeaderText = "Notes";
            this.SINotes.Name = "SINotes";
            this.SINotes.ReadOnly = true;
            //
            // SIExternal_Notes
            //
            this.SIExternal_Notes.HeaderText = "Ext. Notes";
            this.SIExternal_Notes.Name = "SIExternal_Notes";
            this.SIExternal_Notes.ReadOnly = true;
            this.SIExternal_Notes.ToolTipText = "Hidden";
            this.SIExternal_Notes.Visible = false;
            //
            // SIInternal_Notes
            //
            this.SIInternal_Notes.HeaderText = "Int. Notes";
            this.SIInternal_Notes.Name = "SIInternal_Notes";
            this.SIInternal_Notes.ReadOnly = true;
            this.SIInternal_Notes.ToolTipText = "Hidden";
            this.SIInternal_Notes.Visible = false;
            //
            // SIQA_Notes
            //
            this.SIQA_Notes.DataPropertyName = "QA_Notes";
            this.SIQA_Notes.HeaderText = "QA. Notes";
            this.SIQA_Notes.Name = "SIQA_Notes";
            this.SIQA_Notes.ReadOnly = true;
            this.SIQA_Notes.ToolTipText = "Hidden";
            this.SIQA_Notes.Visible = false;
            //
            // SITBA
            //
            this.SITBA.DataPropertyName = "TBA";
            this.SITBA.HeaderText = "TBA";
            this.SITBA.Name = "SITBA";
            this.SITBA.ReadOnly = true;
            this.SITBA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SITBA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // pnlSalesInvoices
            //
            this.pnlSalesInvoices.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSalesInvoices.Location = new System.Drawing.Point(10, 506);
            this.pnlSalesInvoices.Name = "pnlSalesInvoices";
            this.pnlSalesInvoices.Size = new System.Drawing.Size(1180, 30);
            this.pnlSalesInvoices.TabIndex = 2;
            this.pnlSalesInvoices.Visible = false;
            //
            // tpDeficiencies
            //
            this.tpDeficiencies.Location = new System.Drawing.Point(4, 22);
            this.tpDeficiencies.Name = "tpDeficiencies";
            this.tpDeficiencies.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeficiencies.Size = new System.Drawing.Size(1199, 575);
            this.tpDeficiencies.TabIndex = 9;
            this.tpDeficiencies.Text = "Deficiencies";
            this.tpDeficiencies.UseVisualStyleBackColor = true;
            //
            // tpConsessions
            //
            this.tpConsessions.Location = new System.Drawing.Point(4, 22);
            this.tpConsessions.Name = "tpConsessions";
            this.tpConsessions.Padding = new System.Windows.Forms.Padding(3);
            this.tpConsessions.Size = new System.Drawing.Size(1199, 575);
            this.tpConsessions.TabIndex = 10;
            this.tpConsessions.Tag = "Customer";
            this.tpConsessions.Text = "Concessions";
            this.tpConsessions.UseVisualStyleBackColor = true;
            //
            // tpDRG_QA_BOM_Profiles
            //
            this.tpDRG_QA_BOM_Profiles.Location = new System.Drawing.Point(4, 22);
            this.tpDRG_QA_BOM_Profiles.Name = "tpDRG_QA_BOM_Profiles";
            this.tpDRG_QA_BOM_Profiles.Padding = new System.Windows.Forms.Padding(3);
            this.tpDRG_QA_BOM_Profiles.Size = new System.Drawing.Size(1199, 575);
            this.tpDRG_QA_BOM_Profiles.TabIndex = 15;
            this.tpDRG_QA_BOM_Profiles.Text = "DRGs/QA/BOM/Profiles";
            this.tpDRG_QA_BOM_Profiles.UseVisualStyleBackColor = true;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.lblCompanyID);
            this.panel1.Controls.Add(this.btnDialMainNumber);
            this.panel1.Controls.Add(this.txtTelephoneNo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtCompanyName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1208, 43);
            this.panel1.TabIndex = 2;
            //
            // btnSearch
            //
            this.btnSearch.Image = global::NORNEREN.Properties.Resources.magnifier_left;
            this.btnSearch.Location = new System.Drawing.Point(899, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(37, 26);
            this.btnSearch.TabIndex = 28;
            this.btnSearch.TabStop = false;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // lblCompanyID
            //
            this.lblCompanyID.AutoSize = true;
            this.lblCompanyID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyID.Location = new System.Drawing.Point(28, 34);
            this.lblCompanyID.Name = "lblCompanyID";
            this.lblCompanyID.Size = new System.Drawing.Size(89, 20);
            this.lblCompanyID.TabIndex = 26;
            this.lblCompanyID.Text = "Company #";
            this.lblCompanyID.Visible = false;
            //
            // btnDialMainNumber
            //
            this.btnDialMainNumber.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialMainNumber.Location = new System.Drawing.Point(1163, 8);
            this.btnDialMainNumber.Name = "btnDialMainNumber";
            this.btnDialMainNumber.Size = new System.Drawing.Size(34, 26);
            this.btnDialMainNumber.TabIndex = 25;
            this.btnDialMainNumber.UseVisualStyleBackColor = true;
            this.btnDialMainNumber.Click += new System.EventHandler(this.btnDialMainNumber_Click);
            //
            // txtTelephoneNo
            //
            this.txtTelephoneNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTelephoneNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTelephoneNo.Location = new System.Drawing.Point(1003, 8);
            this.txtTelephoneNo.Name = "txtTelephoneNo";
            this.txtTelephoneNo.Size = new System.Drawing.Size(152, 26);
            this.txtTelephoneNo.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(958, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 20);
            this.label2.TabIndex = 22;
            this.label2.Text = "Tel #";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "Company Name";
            //
            // txtCompanyName
            //
            this.txtCompanyName.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyName.Location = new System.Drawing.Point(143, 8);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.ReadOnly = true;
            this.txtCompanyName.Size = new System.Drawing.Size(750, 26);
            this.txtCompanyName.TabIndex = 0;
            this.toolTip1.SetToolTip(this.txtCompanyName, "Right Click to Edit");
            this.txtCompanyName.TextChanged += new System.EventHandler(setChangesMadeAsTrue);
            this.txtCompanyName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCompanyName_MouseDown);
            //
            // pictureBox1
            //
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 43);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1208, 572);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            //
            // openFileDialog1
            //
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Multiselect = true;
            //
            // btnViewComDocuments
            //
            this.btnViewComDocuments.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnViewComDocuments.Location = new System.Drawing.Point(152, 17);
            this.btnViewComDocuments.Name = "btnViewComDocuments";
            this.btnViewComDocuments.Size = new System.Drawing.Size(58, 26);
            this.btnViewComDocuments.TabIndex = 21;
            this.btnViewComDocuments.TabStop = false;
            this.btnViewComDocuments.Text = "View";
            this.toolTip1.SetToolTip(this.btnViewComDocuments, "View Created Com-Documents");
            this.btnViewComDocuments.UseVisualStyleBackColor = true;
            this.btnViewComDocuments.Click += new System.EventHandler(this.btnViewComDocuments_Click);
            //
            // frmDirectoryCompanies
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 615);
            this.Controls.Add(this.tcCompanies);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(10, 10);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1211, 646);
            this.Name = "frmDirectoryCompanies";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmFileCustomers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDirectoryCompanies_FormClosing);
            this.Load += new System.EventHandler(this.frmFileCompanies_Load);
            this.Shown += new System.EventHandler(this.frmDirectoryCompanies_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDirectoryCompanies_KeyUp);
            this.Leave += new System.EventHandler(this.frmFileCompanies_Leave);
            this.tcCompanies.ResumeLayout(false);
            this.tpCompaniesGeneral.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesCategories)).EndInit();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCompanyLogo)).EndInit();
            this.gbOtherInfo.ResumeLayout(false);
            this.gbOtherInfo.PerformLayout();
            this.gbAccountFunctions.ResumeLayout(false);
            this.gbAccountFunctions.PerformLayout();
            this.gbCompanyInformation.ResumeLayout(false);
            this.gbCompanyInformation.PerformLayout();
            this.gbAccountDetails.ResumeLayout(false);
            this.gbAccountDetails.PerformLayout();
            this.gbNotes.ResumeLayout(false);
            this.gbNotes.PerformLayout();
            this.gbTasks.ResumeLayout(false);
            this.gbDeliveryAddress.ResumeLayout(false);
            this.gbDeliveryAddress.PerformLayout();
            this.gbDelivery.ResumeLayout(false);
            this.gbDelivery.PerformLayout();
            this.gbInvoiceAddress.ResumeLayout(false);
            this.gbInvoiceAddress.PerformLayout();
            this.gbCommnunication.ResumeLayout(false);
            this.gbCommnunication.PerformLayout();
            this.tpCompaniesContacts.ResumeLayout(false);
            this.gbContactList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactCommunications)).EndInit();
            this.cmsContactCommunications.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tpCommunications.ResumeLayout(false);
            this.tpCommunications.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommunications)).EndInit();
            this.cmsCommunications.ResumeLayout(false);
            this.tpQuotes.ResumeLayout(false);
            this.pnlQuotes.ResumeLayout(false);
            this.pnlQuotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuotes)).EndInit();
            this.tpSalesOrders.ResumeLayout(false);
            this.pnlSalesOrders.ResumeLayout(false);
            this.pnlSalesOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesOrders)).EndInit();
            this.tpPurchaseOrders.ResumeLayout(false);
            this.tpPurchaseOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseOrders)).EndInit();
            this.tpAccountingSupplier.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.gbBankDetails.ResumeLayout(false);
            this.gbBankDetails.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tpAccountingCustomer.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.gbCustomerTerms.ResumeLayout(false);
            this.gbCustomerTerms.PerformLayout();
            this.gbCustomerAccountingDetails.ResumeLayout(false);
            this.gbCustomerAccountingDetails.PerformLayout();
            this.gbViewCustomerInvoices.ResumeLayout(false);
            this.tpGEN_ISO_Supplier.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tpGEN_ISO_Customer.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.gbpQuoteISO.ResumeLayout(false);
            this.gbpQuoteISO.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tpProFormas.ResumeLayout(false);
            this.pnlProFormas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProFormas)).EndInit();
            this.tpCustomFeilds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFields)).EndInit();
            this.tpSalesInvoices.ResumeLayout(false);
            this.tpSalesInvoices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoices)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

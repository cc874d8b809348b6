namespace NORNEREN
{
    partial class frmDirectoryAddresses
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbAddresses = new System.Windows.Forms.GroupBox();
            this.dgvAddresses = new System.Windows.Forms.DataGridView();
            this.gbAddressDetails = new System.Windows.Forms.GroupBox();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDepartment = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLookupAddress = new System.Windows.Forms.Button();
            this.cmbAddressCountry = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAddressPostcode = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAddressCounty = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtAddressTownCity = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtAddressAddress3 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtAddressAddress2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtAddressAddress1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPrintAddress = new System.Windows.Forms.Button();
            this.btnPrintLabel = new System.Windows.Forms.Button();
            this.btnDeleteAddress = new System.Windows.Forms.Button();
            this.btnSelectAddress = new System.Windows.Forms.Button();
            this.btnCloneAddress = new System.Windows.Forms.Button();
            this.btnEditAddress = new System.Windows.Forms.Button();
            this.btnAddNewAddress = new System.Windows.Forms.Button();
            this.gbFilterOptions = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.gbOtherInfo = new System.Windows.Forms.GroupBox();
            this.txtLastModifiedOn = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtLastModifiedBy = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbAddresses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddresses)).BeginInit();
            this.gbAddressDetails.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbFilterOptions.SuspendLayout();
            this.gbOtherInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAddresses
            // 
            this.gbAddresses.Controls.Add(this.dgvAddresses);
            this.gbAddresses.Location = new System.Drawing.Point(10, 70);
            this.gbAddresses.Name = "gbAddresses";
            this.gbAddresses.Size = new System.Drawing.Size(840, 186);
            this.gbAddresses.TabIndex = 0;
            this.gbAddresses.TabStop = false;
            this.gbAddresses.Text = "Addresses";
            // 
            // dgvAddresses
            // 
            this.dgvAddresses.AllowUserToAddRows = false;
            this.dgvAddresses.AllowUserToDeleteRows = false;
            this.dgvAddresses.AllowUserToOrderColumns = true;
            this.dgvAddresses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAddresses.Location = new System.Drawing.Point(3, 16);
            this.dgvAddresses.Name = "dgvAddresses";
            this.dgvAddresses.ReadOnly = true;
            this.dgvAddresses.Size = new System.Drawing.Size(834, 167);
            this.dgvAddresses.TabIndex = 0;
            this.dgvAddresses.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddresses_CellClick);
            this.dgvAddresses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddresses_CellDoubleClick);
            // 
            // gbAddressDetails
            // 
            this.gbAddressDetails.Controls.Add(this.txtFullName);
            this.gbAddressDetails.Controls.Add(this.label2);
            this.gbAddressDetails.Controls.Add(this.txtDepartment);
            this.gbAddressDetails.Controls.Add(this.label1);
            this.gbAddressDetails.Controls.Add(this.btnLookupAddress);
            this.gbAddressDetails.Controls.Add(this.cmbAddressCountry);
            this.gbAddressDetails.Controls.Add(this.label21);
            this.gbAddressDetails.Controls.Add(this.txtAddressPostcode);
            this.gbAddressDetails.Controls.Add(this.label17);
            this.gbAddressDetails.Controls.Add(this.txtAddressCounty);
            this.gbAddressDetails.Controls.Add(this.label16);
            this.gbAddressDetails.Controls.Add(this.txtAddressTownCity);
            this.gbAddressDetails.Controls.Add(this.label15);
            this.gbAddressDetails.Controls.Add(this.txtAddressAddress3);
            this.gbAddressDetails.Controls.Add(this.label14);
            this.gbAddressDetails.Controls.Add(this.txtAddressAddress2);
            this.gbAddressDetails.Controls.Add(this.label13);
            this.gbAddressDetails.Controls.Add(this.txtAddressAddress1);
            this.gbAddressDetails.Controls.Add(this.label12);
            this.gbAddressDetails.Location = new System.Drawing.Point(10, 262);
            this.gbAddressDetails.Name = "gbAddressDetails";
            this.gbAddressDetails.Size = new System.Drawing.Size(473, 262);
            this.gbAddressDetails.TabIndex = 15;
            this.gbAddressDetails.TabStop = false;
            this.gbAddressDetails.Text = "Address Details";
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(78, 20);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.ReadOnly = true;
            this.txtFullName.Size = new System.Drawing.Size(290, 20);
            this.txtFullName.TabIndex = 37;
            this.txtFullName.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Name";
            // 
            // txtDepartment
            // 
            this.txtDepartment.Location = new System.Drawing.Point(78, 50);
            this.txtDepartment.Name = "txtDepartment";
            this.txtDepartment.ReadOnly = true;
            this.txtDepartment.Size = new System.Drawing.Size(290, 20);
            this.txtDepartment.TabIndex = 35;
            this.txtDepartment.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Department";
            // 
            // btnLookupAddress
            // 
            this.btnLookupAddress.Enabled = false;
            this.btnLookupAddress.Location = new System.Drawing.Point(378, 18);
            this.btnLookupAddress.Name = "btnLookupAddress";
            this.btnLookupAddress.Size = new System.Drawing.Size(86, 232);
            this.btnLookupAddress.TabIndex = 33;
            this.btnLookupAddress.Text = "Auto Fill Address";
            this.btnLookupAddress.UseVisualStyleBackColor = true;
            this.btnLookupAddress.Click += new System.EventHandler(this.btnLookupAddress_Click);
            // 
            // cmbAddressCountry
            // 
            this.cmbAddressCountry.Enabled = false;
            this.cmbAddressCountry.FormattingEnabled = true;
            this.cmbAddressCountry.Location = new System.Drawing.Point(263, 230);
            this.cmbAddressCountry.Name = "cmbAddressCountry";
            this.cmbAddressCountry.Size = new System.Drawing.Size(105, 21);
            this.cmbAddressCountry.TabIndex = 31;
            this.cmbAddressCountry.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(198, 233);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 30;
            this.label21.Text = "Country";
            // 
            // txtAddressPostcode
            // 
            this.txtAddressPostcode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAddressPostcode.Location = new System.Drawing.Point(78, 230);
            this.txtAddressPostcode.Name = "txtAddressPostcode";
            this.txtAddressPostcode.ReadOnly = true;
            this.txtAddressPostcode.Size = new System.Drawing.Size(105, 20);
            this.txtAddressPostcode.TabIndex = 23;
            this.txtAddressPostcode.TextChanged += new System.EventHandler(this.txtPostcode_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 233);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "Postcode";
            // 
            // txtAddressCounty
            // 
            this.txtAddressCounty.Location = new System.Drawing.Point(78, 200);
            this.txtAddressCounty.Name = "txtAddressCounty";
            this.txtAddressCounty.ReadOnly = true;
            this.txtAddressCounty.Size = new System.Drawing.Size(290, 20);
            this.txtAddressCounty.TabIndex = 21;
            this.txtAddressCounty.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 203);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 20;
            this.label16.Text = "County";
            // 
            // txtAddressTownCity
            // 
            this.txtAddressTownCity.Location = new System.Drawing.Point(78, 170);
            this.txtAddressTownCity.Name = "txtAddressTownCity";
            this.txtAddressTownCity.ReadOnly = true;
            this.txtAddressTownCity.Size = new System.Drawing.Size(290, 20);
            this.txtAddressTownCity.TabIndex = 19;
            this.txtAddressTownCity.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 173);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "Town / City";
            // 
            // txtAddressAddress3
            // 
            this.txtAddressAddress3.Location = new System.Drawing.Point(78, 140);
            this.txtAddressAddress3.Name = "txtAddressAddress3";
            this.txtAddressAddress3.ReadOnly = true;
            this.txtAddressAddress3.Size = new System.Drawing.Size(290, 20);
            this.txtAddressAddress3.TabIndex = 17;
            this.txtAddressAddress3.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 143);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Address 3";
            // 
            // txtAddressAddress2
            // 
            this.txtAddressAddress2.Location = new System.Drawing.Point(78, 110);
            this.txtAddressAddress2.Name = "txtAddressAddress2";
            this.txtAddressAddress2.ReadOnly = true;
            this.txtAddressAddress2.Size = new System.Drawing.Size(290, 20);
            this.txtAddressAddress2.TabIndex = 15;
            this.txtAddressAddress2.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 113);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Address 2";
            // 
            // txtAddressAddress1
            // 
            this.txtAddressAddress1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAddressAddress1.Location = new System.Drawing.Point(78, 80);
            this.txtAddressAddress1.Name = "txtAddressAddress1";
            this.txtAddressAddress1.ReadOnly = true;
            this.txtAddressAddress1.Size = new System.Drawing.Size(290, 20);
            this.txtAddressAddress1.TabIndex = 13;
            this.txtAddressAddress1.TextChanged += new System.EventHandler(this.setChangesMadeTrue);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 83);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Address 1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPrintAddress);
            this.groupBox1.Controls.Add(this.btnPrintLabel);
            this.groupBox1.Controls.Add(this.btnDeleteAddress);
            this.groupBox1.Controls.Add(this.btnSelectAddress);
            this.groupBox1.Controls.Add(this.btnCloneAddress);
            this.groupBox1.Controls.Add(this.btnEditAddress);
            this.groupBox1.Controls.Add(this.btnAddNewAddress);
            this.groupBox1.Location = new System.Drawing.Point(489, 262);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 174);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // btnPrintAddress
            // 
            this.btnPrintAddress.Location = new System.Drawing.Point(242, 54);
            this.btnPrintAddress.Name = "btnPrintAddress";
            this.btnPrintAddress.Size = new System.Drawing.Size(110, 32);
            this.btnPrintAddress.TabIndex = 40;
            this.btnPrintAddress.Text = "Print Address";
            this.btnPrintAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintLabel
            // 
            this.btnPrintLabel.Location = new System.Drawing.Point(126, 54);
            this.btnPrintLabel.Name = "btnPrintLabel";
            this.btnPrintLabel.Size = new System.Drawing.Size(110, 32);
            this.btnPrintLabel.TabIndex = 39;
            this.btnPrintLabel.Text = "Print Label";
            this.btnPrintLabel.UseVisualStyleBackColor = true;
            // 
            // btnDeleteAddress
            // 
            this.btnDeleteAddress.Enabled = false;
            this.btnDeleteAddress.Location = new System.Drawing.Point(242, 16);
            this.btnDeleteAddress.Name = "btnDeleteAddress";
            this.btnDeleteAddress.Size = new System.Drawing.Size(110, 34);
            this.btnDeleteAddress.TabIndex = 38;
            this.btnDeleteAddress.Text = "Delete Address";
            this.btnDeleteAddress.UseVisualStyleBackColor = true;
            // 
            // btnSelectAddress
            // 
            this.btnSelectAddress.Image = global::NORNEREN.Properties.Resources.tick_icon;
            this.btnSelectAddress.Location = new System.Drawing.Point(10, 92);
            this.btnSelectAddress.Name = "btnSelectAddress";
            this.btnSelectAddress.Size = new System.Drawing.Size(342, 71);
            this.btnSelectAddress.TabIndex = 37;
            this.btnSelectAddress.Text = "Select Address For Use + Close Form";
            this.btnSelectAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectAddress.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectAddress.UseVisualStyleBackColor = true;
            this.btnSelectAddress.Click += new System.EventHandler(this.btnSelectAddress_Click);
            // 
            // btnCloneAddress
            // 
            this.btnCloneAddress.Location = new System.Drawing.Point(10, 54);
            this.btnCloneAddress.Name = "btnCloneAddress";
            this.btnCloneAddress.Size = new System.Drawing.Size(110, 32);
            this.btnCloneAddress.TabIndex = 36;
            this.btnCloneAddress.Text = "Clone Address";
            this.btnCloneAddress.UseVisualStyleBackColor = true;
            this.btnCloneAddress.Click += new System.EventHandler(this.btnCloneAddress_Click);
            // 
            // btnEditAddress
            // 
            this.btnEditAddress.Location = new System.Drawing.Point(126, 16);
            this.btnEditAddress.Name = "btnEditAddress";
            this.btnEditAddress.Size = new System.Drawing.Size(110, 34);
            this.btnEditAddress.TabIndex = 35;
            this.btnEditAddress.Text = "Edit Address";
            this.btnEditAddress.UseVisualStyleBackColor = true;
            this.btnEditAddress.Click += new System.EventHandler(this.btnEditAddress_Click);
            // 
            // btnAddNewAddress
            // 
            this.btnAddNewAddress.Location = new System.Drawing.Point(10, 16);
            this.btnAddNewAddress.Name = "btnAddNewAddress";
            this.btnAddNewAddress.Size = new System.Drawing.Size(110, 34);
            this.btnAddNewAddress.TabIndex = 34;
            this.btnAddNewAddress.Text = "Add New Address";
            this.btnAddNewAddress.UseVisualStyleBackColor = true;
            this.btnAddNewAddress.Click += new System.EventHandler(this.btnAddNewAddress_Click);
            // 
            // gbFilterOptions
            // 
            this.gbFilterOptions.Controls.Add(this.btnRefresh);
            this.gbFilterOptions.Controls.Add(this.easySQLSearchStringBuilder1);
            this.gbFilterOptions.Location = new System.Drawing.Point(10, 2);
            this.gbFilterOptions.Name = "gbFilterOptions";
            this.gbFilterOptions.Size = new System.Drawing.Size(840, 65);
            this.gbFilterOptions.TabIndex = 19;
            this.gbFilterOptions.TabStop = false;
            this.gbFilterOptions.Text = "Filter Options";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(3, 39);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(834, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
            this.easySQLSearchStringBuilder1.Location = new System.Drawing.Point(3, 16);
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.Size = new System.Drawing.Size(834, 23);
            this.easySQLSearchStringBuilder1.TabIndex = 0;
            // 
            // gbOtherInfo
            // 
            this.gbOtherInfo.Controls.Add(this.txtLastModifiedOn);
            this.gbOtherInfo.Controls.Add(this.label25);
            this.gbOtherInfo.Controls.Add(this.txtCreatedOn);
            this.gbOtherInfo.Controls.Add(this.label11);
            this.gbOtherInfo.Controls.Add(this.txtLastModifiedBy);
            this.gbOtherInfo.Controls.Add(this.label10);
            this.gbOtherInfo.Controls.Add(this.txtCreatedBy);
            this.gbOtherInfo.Controls.Add(this.label9);
            this.gbOtherInfo.Location = new System.Drawing.Point(489, 442);
            this.gbOtherInfo.Name = "gbOtherInfo";
            this.gbOtherInfo.Size = new System.Drawing.Size(361, 82);
            this.gbOtherInfo.TabIndex = 20;
            this.gbOtherInfo.TabStop = false;
            this.gbOtherInfo.Text = "Other Information";
            // 
            // txtLastModifiedOn
            // 
            this.txtLastModifiedOn.Location = new System.Drawing.Point(71, 50);
            this.txtLastModifiedOn.Name = "txtLastModifiedOn";
            this.txtLastModifiedOn.ReadOnly = true;
            this.txtLastModifiedOn.Size = new System.Drawing.Size(67, 20);
            this.txtLastModifiedOn.TabIndex = 29;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(7, 53);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 13);
            this.label25.TabIndex = 28;
            this.label25.Text = "Modified On";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Location = new System.Drawing.Point(71, 20);
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.ReadOnly = true;
            this.txtCreatedOn.Size = new System.Drawing.Size(67, 20);
            this.txtCreatedOn.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "Created On";
            // 
            // txtLastModifiedBy
            // 
            this.txtLastModifiedBy.Location = new System.Drawing.Point(209, 50);
            this.txtLastModifiedBy.Name = "txtLastModifiedBy";
            this.txtLastModifiedBy.ReadOnly = true;
            this.txtLastModifiedBy.Size = new System.Drawing.Size(141, 20);
            this.txtLastModifiedBy.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(144, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Modified By";
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Location = new System.Drawing.Point(209, 20);
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.ReadOnly = true;
            this.txtCreatedBy.Size = new System.Drawing.Size(141, 20);
            this.txtCreatedBy.TabIndex = 23;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(144, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "Created By";
            // 
            // frmDirectoryAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 537);
            this.Controls.Add(this.gbOtherInfo);
            this.Controls.Add(this.gbFilterOptions);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbAddressDetails);
            this.Controls.Add(this.gbAddresses);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(865, 566);
            this.MinimizeBox = false;
            this.Name = "frmDirectoryAddresses";
            this.Text = "Addresses";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDirectoryAddresses_FormClosing);
            this.Load += new System.EventHandler(this.frmAddresses_Load);
            this.Leave += new System.EventHandler(this.frmAddresses_Leave);
            this.gbAddresses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddresses)).EndInit();
            this.gbAddressDetails.ResumeLayout(false);
            this.gbAddressDetails.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gbFilterOptions.ResumeLayout(false);
            this.gbOtherInfo.ResumeLayout(false);
            this.gbOtherInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbAddresses;
        private System.Windows.Forms.GroupBox gbAddressDetails;
        private System.Windows.Forms.Button btnLookupAddress;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvAddresses;
        private System.Windows.Forms.Button btnSelectAddress;
        private System.Windows.Forms.Button btnCloneAddress;
        private System.Windows.Forms.Button btnEditAddress;
        private System.Windows.Forms.Button btnAddNewAddress;
        private System.Windows.Forms.GroupBox gbFilterOptions;
        private System.Windows.Forms.Button btnRefresh;
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private System.Windows.Forms.GroupBox gbOtherInfo;
        private System.Windows.Forms.TextBox txtLastModifiedOn;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtCreatedOn;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtLastModifiedBy;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCreatedBy;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrintAddress;
        private System.Windows.Forms.Button btnPrintLabel;
        private System.Windows.Forms.Button btnDeleteAddress;
        public System.Windows.Forms.ComboBox cmbAddressCountry;
        public System.Windows.Forms.TextBox txtAddressPostcode;
        public System.Windows.Forms.TextBox txtAddressCounty;
        public System.Windows.Forms.TextBox txtAddressTownCity;
        public System.Windows.Forms.TextBox txtAddressAddress3;
        public System.Windows.Forms.TextBox txtAddressAddress2;
        public System.Windows.Forms.TextBox txtAddressAddress1;
        public System.Windows.Forms.TextBox txtFullName;
        public System.Windows.Forms.TextBox txtDepartment;
    }
}

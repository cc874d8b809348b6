namespace NORNEREN.frmAccounting
{
    partial class frmEditNominalTransactions
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDueDate = new System.Windows.Forms.CheckBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.cbEnabledGridEditing = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cbReference = new System.Windows.Forms.CheckBox();
            this.cbDate = new System.Windows.Forms.CheckBox();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblAccountTotals = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSync = new System.Windows.Forms.Button();
            this.S = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlAC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nominal_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Due_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlAnalysisCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POD_Line = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Original_Line_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCP_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbDueDate);
            this.panel1.Controls.Add(this.dtpDueDate);
            this.panel1.Controls.Add(this.cbEnabledGridEditing);
            this.panel1.Controls.Add(this.btnApply);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.cbReference);
            this.panel1.Controls.Add(this.cbDate);
            this.panel1.Controls.Add(this.txtReference);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1481, 53);
            this.panel1.TabIndex = 1;
            // 
            // cbDueDate
            // 
            this.cbDueDate.AutoSize = true;
            this.cbDueDate.Location = new System.Drawing.Point(122, 7);
            this.cbDueDate.Name = "cbDueDate";
            this.cbDueDate.Size = new System.Drawing.Size(72, 17);
            this.cbDueDate.TabIndex = 12;
            this.cbDueDate.Text = "Due Date";
            this.cbDueDate.UseVisualStyleBackColor = true;
            this.cbDueDate.CheckedChanged += new System.EventHandler(this.cbDueDate_CheckedChanged);
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Enabled = false;
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDueDate.Location = new System.Drawing.Point(122, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new System.Drawing.Size(101, 20);
            this.dtpDueDate.TabIndex = 11;
            // 
            // cbEnabledGridEditing
            // 
            this.cbEnabledGridEditing.AutoSize = true;
            this.cbEnabledGridEditing.Location = new System.Drawing.Point(456, 26);
            this.cbEnabledGridEditing.Name = "cbEnabledGridEditing";
            this.cbEnabledGridEditing.Size = new System.Drawing.Size(128, 17);
            this.cbEnabledGridEditing.TabIndex = 10;
            this.cbEnabledGridEditing.Text = "Enable In-Grid Editing";
            this.cbEnabledGridEditing.UseVisualStyleBackColor = true;
            this.cbEnabledGridEditing.CheckedChanged += new System.EventHandler(this.cbEnabledGridEditing_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Image = global::NORNEREN.Properties.Resources.tick;
            this.btnApply.Location = new System.Drawing.Point(364, 22);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Apply";
            this.btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnRefresh);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1343, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(138, 53);
            this.panel3.TabIndex = 8;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon3;
            this.btnRefresh.Location = new System.Drawing.Point(47, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 53);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cbReference
            // 
            this.cbReference.AutoSize = true;
            this.cbReference.Location = new System.Drawing.Point(235, 7);
            this.cbReference.Name = "cbReference";
            this.cbReference.Size = new System.Drawing.Size(76, 17);
            this.cbReference.TabIndex = 5;
            this.cbReference.Text = "Reference";
            this.cbReference.UseVisualStyleBackColor = true;
            this.cbReference.CheckedChanged += new System.EventHandler(this.cbReference_CheckedChanged);
            // 
            // cbDate
            // 
            this.cbDate.AutoSize = true;
            this.cbDate.Location = new System.Drawing.Point(12, 7);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new System.Drawing.Size(49, 17);
            this.cbDate.TabIndex = 4;
            this.cbDate.Text = "Date";
            this.cbDate.UseVisualStyleBackColor = true;
            this.cbDate.CheckedChanged += new System.EventHandler(this.cbDate_CheckedChanged);
            // 
            // txtReference
            // 
            this.txtReference.Enabled = false;
            this.txtReference.Location = new System.Drawing.Point(235, 24);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(123, 20);
            this.txtReference.TabIndex = 2;
            // 
            // dtpDate
            // 
            this.dtpDate.Enabled = false;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(12, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(101, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // txtValue
            // 
            this.txtValue.Enabled = false;
            this.txtValue.Location = new System.Drawing.Point(845, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(81, 20);
            this.txtValue.TabIndex = 3;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1481, 559);
            this.panel2.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.S,
            this.nlNo,
            this.nlAC_ID,
            this.Nominal_Description,
            this.nlName,
            this.nlType,
            this.nlReference,
            this.nlDate,
            this.Due_Date,
            this.nlDescription,
            this.nlAnalysisCode,
            this.nlValue,
            this.PO_ID,
            this.POD_Line,
            this.Original_Line_No,
            this.CCP_Name});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 10;
            this.dataGridView1.Size = new System.Drawing.Size(1481, 494);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblAccountTotals);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.btnSync);
            this.panel4.Controls.Add(this.txtValue);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 494);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1481, 65);
            this.panel4.TabIndex = 2;
            // 
            // lblAccountTotals
            // 
            this.lblAccountTotals.AutoSize = true;
            this.lblAccountTotals.Location = new System.Drawing.Point(83, 43);
            this.lblAccountTotals.Name = "lblAccountTotals";
            this.lblAccountTotals.Size = new System.Drawing.Size(13, 13);
            this.lblAccountTotals.TabIndex = 12;
            this.lblAccountTotals.Text = "--";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Account Totals: ";
            // 
            // btnSync
            // 
            this.btnSync.Image = global::NORNEREN.Properties.Resources.tick;
            this.btnSync.Location = new System.Drawing.Point(3, 3);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(355, 23);
            this.btnSync.TabIndex = 10;
            this.btnSync.Text = "Sync Nominal Codes And Description With SI/PI (For Selected)";
            this.btnSync.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSync.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // S
            // 
            this.S.DataPropertyName = "S";
            this.S.HeaderText = "S";
            this.S.Name = "S";
            this.S.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.S.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.S.Width = 30;
            // 
            // nlNo
            // 
            this.nlNo.DataPropertyName = "No";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlNo.DefaultCellStyle = dataGridViewCellStyle1;
            this.nlNo.HeaderText = "No";
            this.nlNo.Name = "nlNo";
            this.nlNo.ReadOnly = true;
            this.nlNo.Width = 50;
            // 
            // nlAC_ID
            // 
            this.nlAC_ID.DataPropertyName = "Account_ID";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlAC_ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.nlAC_ID.HeaderText = "A/C ID";
            this.nlAC_ID.Name = "nlAC_ID";
            this.nlAC_ID.ReadOnly = true;
            this.nlAC_ID.Width = 50;
            // 
            // Nominal_Description
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Nominal_Description.DefaultCellStyle = dataGridViewCellStyle3;
            this.Nominal_Description.HeaderText = "A/C Description";
            this.Nominal_Description.Name = "Nominal_Description";
            this.Nominal_Description.ReadOnly = true;
            this.Nominal_Description.Width = 120;
            // 
            // nlName
            // 
            this.nlName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlName.DataPropertyName = "Name";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlName.DefaultCellStyle = dataGridViewCellStyle4;
            this.nlName.FillWeight = 30F;
            this.nlName.HeaderText = "Name";
            this.nlName.Name = "nlName";
            this.nlName.ReadOnly = true;
            // 
            // nlType
            // 
            this.nlType.DataPropertyName = "Type";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlType.DefaultCellStyle = dataGridViewCellStyle5;
            this.nlType.HeaderText = "T";
            this.nlType.Name = "nlType";
            this.nlType.ReadOnly = true;
            this.nlType.Width = 30;
            // 
            // nlReference
            // 
            this.nlReference.DataPropertyName = "Reference";
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlReference.DefaultCellStyle = dataGridViewCellStyle6;
            this.nlReference.HeaderText = "Reference";
            this.nlReference.Name = "nlReference";
            this.nlReference.ReadOnly = true;
            // 
            // nlDate
            // 
            this.nlDate.DataPropertyName = "Date";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlDate.DefaultCellStyle = dataGridViewCellStyle7;
            this.nlDate.HeaderText = "Date";
            this.nlDate.Name = "nlDate";
            this.nlDate.ReadOnly = true;
            this.nlDate.Width = 80;
            // 
            // Due_Date
            // 
            this.Due_Date.DataPropertyName = "Due_Date";
            dataGridViewCellStyle8.Format = "d";
            this.Due_Date.DefaultCellStyle = dataGridViewCellStyle8;
            this.Due_Date.HeaderText = "Due Date";
            this.Due_Date.Name = "Due_Date";
            this.Due_Date.ReadOnly = true;
            // 
            // nlDescription
            // 
            this.nlDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlDescription.DataPropertyName = "Description";
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlDescription.DefaultCellStyle = dataGridViewCellStyle9;
            this.nlDescription.HeaderText = "Description";
            this.nlDescription.Name = "nlDescription";
            this.nlDescription.ReadOnly = true;
            // 
            // nlAnalysisCode
            // 
            this.nlAnalysisCode.DataPropertyName = "nlAnalysisCode";
            this.nlAnalysisCode.HeaderText = "Analysis Code";
            this.nlAnalysisCode.Name = "nlAnalysisCode";
            this.nlAnalysisCode.Width = 50;
            // 
            // nlValue
            // 
            this.nlValue.DataPropertyName = "Value";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle10.Format = "N4";
            this.nlValue.DefaultCellStyle = dataGridViewCellStyle10;
            this.nlValue.HeaderText = "Value (£)";
            this.nlValue.Name = "nlValue";
            this.nlValue.ReadOnly = true;
            this.nlValue.Width = 80;
            // 
            // PO_ID
            // 
            this.PO_ID.DataPropertyName = "PO_ID";
            this.PO_ID.HeaderText = "PO ID";
            this.PO_ID.Name = "PO_ID";
            this.PO_ID.ReadOnly = true;
            this.PO_ID.Width = 60;
            // 
            // POD_Line
            // 
            this.POD_Line.DataPropertyName = "PO_Line";
            this.POD_Line.HeaderText = "PO Line";
            this.POD_Line.Name = "POD_Line";
            this.POD_Line.ReadOnly = true;
            this.POD_Line.Width = 50;
            // 
            // Original_Line_No
            // 
            this.Original_Line_No.DataPropertyName = "Original_Line_No";
            this.Original_Line_No.HeaderText = "Orig. Line No.";
            this.Original_Line_No.Name = "Original_Line_No";
            this.Original_Line_No.ReadOnly = true;
            this.Original_Line_No.Width = 50;
            // 
            // CCP_Name
            // 
            this.CCP_Name.DataPropertyName = "CCP_Name";
            this.CCP_Name.HeaderText = "CCP Name";
            this.CCP_Name.Name = "CCP_Name";
            this.CCP_Name.ReadOnly = true;
            this.CCP_Name.Width = 150;
            // 
            // frmEditNominalTransactions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1481, 612);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmEditNominalTransactions";
            this.Text = "Edit Nominal Transactions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditNominalTransactions_FormClosing);
            this.Load += new System.EventHandler(this.frmEditNominalTransactions_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox cbReference;
        private System.Windows.Forms.CheckBox cbDate;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.CheckBox cbEnabledGridEditing;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.CheckBox cbDueDate;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label lblAccountTotals;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn S;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlAC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nominal_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Due_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlAnalysisCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn POD_Line;
        private System.Windows.Forms.DataGridViewTextBoxColumn Original_Line_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCP_Name;
    }
}

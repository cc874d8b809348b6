namespace NORNEREN.frmAccounting
{
    partial class ucTrialBalance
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTrialBalance));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnCreateYearEndFile = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.dgvNominalAccounts = new System.Windows.Forms.DataGridView();
            this.nNominal_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nAccount_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Debit_Opening_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credit_Opening_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Debit_Movements = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credit_Movements = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Debit_Closing_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credit_Closing_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nBankAccount = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nPetty_Cash = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nCommonly_Used = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlTotals = new System.Windows.Forms.Panel();
            this.btnPrintDetails = new System.Windows.Forms.Button();
            this.btnExportToCSV = new System.Windows.Forms.Button();
            this.btnHTML = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtClosingBalanceDifference = new System.Windows.Forms.TextBox();
            this.txtMovementsDifference = new System.Windows.Forms.TextBox();
            this.txtOpeningBalanceDifference = new System.Windows.Forms.TextBox();
            this.txtCreditOpeningBalanceTotal = new System.Windows.Forms.TextBox();
            this.txtDebitOpeningBalanceTotal = new System.Windows.Forms.TextBox();
            this.txtCreditMovementsTotal = new System.Windows.Forms.TextBox();
            this.txtDebitClosingBalanceTotal = new System.Windows.Forms.TextBox();
            this.txtDebitMovementsTotal = new System.Windows.Forms.TextBox();
            this.txtCreditClosingBalanceTotal = new System.Windows.Forms.TextBox();
            this.pnlTop.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).BeginInit();
            this.pnlTotals.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCreateYearEndFile);
            this.pnlTop.Controls.Add(this.groupBox3);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1181, 54);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
            // 
            // btnCreateYearEndFile
            // 
            this.btnCreateYearEndFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateYearEndFile.ForeColor = System.Drawing.Color.Black;
            this.btnCreateYearEndFile.Location = new System.Drawing.Point(896, 15);
            this.btnCreateYearEndFile.Name = "btnCreateYearEndFile";
            this.btnCreateYearEndFile.Size = new System.Drawing.Size(281, 28);
            this.btnCreateYearEndFile.TabIndex = 27;
            this.btnCreateYearEndFile.Text = "Create/Update Year End File For Selected Range";
            this.btnCreateYearEndFile.UseVisualStyleBackColor = true;
            this.btnCreateYearEndFile.Click += new System.EventHandler(this.btnCreateYearEndFile_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnLoad);
            this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.groupBox3.Location = new System.Drawing.Point(3, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(848, 44);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Date Range";
            // 
            // btnLoad
            // 
            this.btnLoad.ForeColor = System.Drawing.Color.Black;
            this.btnLoad.Location = new System.Drawing.Point(766, 10);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 28);
            this.btnLoad.TabIndex = 11;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.lblLoading);
            this.pnlFill.Controls.Add(this.dgvNominalAccounts);
            this.pnlFill.Controls.Add(this.pnlTotals);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 54);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(1181, 494);
            this.pnlFill.TabIndex = 1;
            // 
            // lblLoading
            // 
            this.lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(458, 237);
            this.lblLoading.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(265, 20);
            this.lblLoading.TabIndex = 14;
            this.lblLoading.Text = "Loading Records, Please Wait...";
            this.lblLoading.Visible = false;
            // 
            // dgvNominalAccounts
            // 
            this.dgvNominalAccounts.AllowUserToAddRows = false;
            this.dgvNominalAccounts.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNominalAccounts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNominalAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNominalAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nNominal_ID,
            this.nDescription,
            this.nType,
            this.nAccount_Type,
            this.Debit_Opening_Balance,
            this.Credit_Opening_Balance,
            this.Debit_Movements,
            this.Credit_Movements,
            this.Debit_Closing_Balance,
            this.Credit_Closing_Balance,
            this.nBankAccount,
            this.nPetty_Cash,
            this.nCommonly_Used});
            this.dgvNominalAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNominalAccounts.Location = new System.Drawing.Point(0, 0);
            this.dgvNominalAccounts.Name = "dgvNominalAccounts";
            this.dgvNominalAccounts.ReadOnly = true;
            this.dgvNominalAccounts.Size = new System.Drawing.Size(1181, 440);
            this.dgvNominalAccounts.TabIndex = 1;
            this.dgvNominalAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNominalAccounts_CellDoubleClick);
            this.dgvNominalAccounts.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvNominalAccounts_ColumnWidthChanged);
            this.dgvNominalAccounts.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvNominalAccounts_Paint);
            this.dgvNominalAccounts.Resize += new System.EventHandler(this.dgvNominalAccounts_Resize);
            // 
            // nNominal_ID
            // 
            this.nNominal_ID.DataPropertyName = "Nominal_ID";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.nNominal_ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.nNominal_ID.HeaderText = "Account ID";
            this.nNominal_ID.Name = "nNominal_ID";
            this.nNominal_ID.ReadOnly = true;
            // 
            // nDescription
            // 
            this.nDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nDescription.DataPropertyName = "Description";
            this.nDescription.HeaderText = "Description";
            this.nDescription.Name = "nDescription";
            this.nDescription.ReadOnly = true;
            // 
            // nType
            // 
            this.nType.DataPropertyName = "Type";
            this.nType.HeaderText = "Type";
            this.nType.Name = "nType";
            this.nType.ReadOnly = true;
            this.nType.Width = 40;
            // 
            // nAccount_Type
            // 
            this.nAccount_Type.DataPropertyName = "Account_Type";
            this.nAccount_Type.HeaderText = "A/C T";
            this.nAccount_Type.Name = "nAccount_Type";
            this.nAccount_Type.ReadOnly = true;
            this.nAccount_Type.ToolTipText = "Account Type";
            this.nAccount_Type.Width = 50;
            // 
            // Debit_Opening_Balance
            // 
            this.Debit_Opening_Balance.DataPropertyName = "Debit_Opening_Balance";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.Debit_Opening_Balance.DefaultCellStyle = dataGridViewCellStyle3;
            this.Debit_Opening_Balance.HeaderText = "Dr Opening Bal. (£)";
            this.Debit_Opening_Balance.Name = "Debit_Opening_Balance";
            this.Debit_Opening_Balance.ReadOnly = true;
            // 
            // Credit_Opening_Balance
            // 
            this.Credit_Opening_Balance.DataPropertyName = "Credit_Opening_Balance";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.Credit_Opening_Balance.DefaultCellStyle = dataGridViewCellStyle4;
            this.Credit_Opening_Balance.HeaderText = "Cr Opening Bal. (£)";
            this.Credit_Opening_Balance.Name = "Credit_Opening_Balance";
            this.Credit_Opening_Balance.ReadOnly = true;
            // 
            // Debit_Movements
            // 
            this.Debit_Movements.DataPropertyName = "Debit_Movements";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle5.Format = "N2";
            this.Debit_Movements.DefaultCellStyle = dataGridViewCellStyle5;
            this.Debit_Movements.HeaderText = "Dr Movements (£)";
            this.Debit_Movements.Name = "Debit_Movements";
            this.Debit_Movements.ReadOnly = true;
            // 
            // Credit_Movements
            // 
            this.Credit_Movements.DataPropertyName = "Credit_Movements";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle6.Format = "N2";
            this.Credit_Movements.DefaultCellStyle = dataGridViewCellStyle6;
            this.Credit_Movements.HeaderText = "Cr Movements (£)";
            this.Credit_Movements.Name = "Credit_Movements";
            this.Credit_Movements.ReadOnly = true;
            // 
            // Debit_Closing_Balance
            // 
            this.Debit_Closing_Balance.DataPropertyName = "Debit_Closing_Balance";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.Debit_Closing_Balance.DefaultCellStyle = dataGridViewCellStyle7;
            this.Debit_Closing_Balance.HeaderText = "Dr Closing Bal. (£)";
            this.Debit_Closing_Balance.Name = "Debit_Closing_Balance";
            this.Debit_Closing_Balance.ReadOnly = true;
            // 
            // Credit_Closing_Balance
            // 
            this.Credit_Closing_Balance.DataPropertyName = "Credit_Closing_Balance";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Credit_Closing_Balance.DefaultCellStyle = dataGridViewCellStyle8;
            this.Credit_Closing_Balance.HeaderText = "Cr Closing Bal. (£)";
            this.Credit_Closing_Balance.Name = "Credit_Closing_Balance";
            this.Credit_Closing_Balance.ReadOnly = true;
            // 
            // nBankAccount
            // 
            this.nBankAccount.DataPropertyName = "Bank_Account";
            this.nBankAccount.HeaderText = "BA";
            this.nBankAccount.Name = "nBankAccount";
            this.nBankAccount.ReadOnly = true;
            this.nBankAccount.Visible = false;
            this.nBankAccount.Width = 30;
            // 
            // nPetty_Cash
            // 
            this.nPetty_Cash.DataPropertyName = "Petty_Cash";
            this.nPetty_Cash.HeaderText = "PC";
            this.nPetty_Cash.Name = "nPetty_Cash";
            this.nPetty_Cash.ReadOnly = true;
            this.nPetty_Cash.Visible = false;
            this.nPetty_Cash.Width = 30;
            // 
            // nCommonly_Used
            // 
            this.nCommonly_Used.DataPropertyName = "Commonly_Used";
            this.nCommonly_Used.HeaderText = "C";
            this.nCommonly_Used.Name = "nCommonly_Used";
            this.nCommonly_Used.ReadOnly = true;
            this.nCommonly_Used.Visible = false;
            this.nCommonly_Used.Width = 30;
            // 
            // pnlTotals
            // 
            this.pnlTotals.Controls.Add(this.btnPrintDetails);
            this.pnlTotals.Controls.Add(this.btnExportToCSV);
            this.pnlTotals.Controls.Add(this.btnHTML);
            this.pnlTotals.Controls.Add(this.panel1);
            this.pnlTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotals.Location = new System.Drawing.Point(0, 440);
            this.pnlTotals.Name = "pnlTotals";
            this.pnlTotals.Size = new System.Drawing.Size(1181, 54);
            this.pnlTotals.TabIndex = 0;
            // 
            // btnPrintDetails
            // 
            this.btnPrintDetails.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrintDetails.Location = new System.Drawing.Point(157, 6);
            this.btnPrintDetails.Name = "btnPrintDetails";
            this.btnPrintDetails.Size = new System.Drawing.Size(118, 45);
            this.btnPrintDetails.TabIndex = 17;
            this.btnPrintDetails.Text = "Print Details";
            this.btnPrintDetails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintDetails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrintDetails.UseVisualStyleBackColor = true;
            this.btnPrintDetails.Click += new System.EventHandler(this.btnPrintDetails_Click);
            // 
            // btnExportToCSV
            // 
            this.btnExportToCSV.Image = global::NORNEREN.Properties.Resources.excel1;
            this.btnExportToCSV.Location = new System.Drawing.Point(80, 6);
            this.btnExportToCSV.Name = "btnExportToCSV";
            this.btnExportToCSV.Size = new System.Drawing.Size(75, 45);
            this.btnExportToCSV.TabIndex = 16;
            this.btnExportToCSV.Text = "Excel";
            this.btnExportToCSV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportToCSV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportToCSV.UseVisualStyleBackColor = true;
            this.btnExportToCSV.Click += new System.EventHandler(this.btnExportToCSV_Click);
            // 
            // btnHTML
            // 
            this.btnHTML.Image = ((System.Drawing.Image)(resources.GetObject("btnHTML.Image")));
            this.btnHTML.Location = new System.Drawing.Point(3, 6);
            this.btnHTML.Name = "btnHTML";
            this.btnHTML.Size = new System.Drawing.Size(75, 45);
            this.btnHTML.TabIndex = 15;
            this.btnHTML.Text = "HTML";
            this.btnHTML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHTML.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHTML.UseVisualStyleBackColor = true;
            this.btnHTML.Click += new System.EventHandler(this.btnHTML_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.txtClosingBalanceDifference);
            this.panel1.Controls.Add(this.txtMovementsDifference);
            this.panel1.Controls.Add(this.txtOpeningBalanceDifference);
            this.panel1.Controls.Add(this.txtCreditOpeningBalanceTotal);
            this.panel1.Controls.Add(this.txtDebitOpeningBalanceTotal);
            this.panel1.Controls.Add(this.txtCreditMovementsTotal);
            this.panel1.Controls.Add(this.txtDebitClosingBalanceTotal);
            this.panel1.Controls.Add(this.txtDebitMovementsTotal);
            this.panel1.Controls.Add(this.txtCreditClosingBalanceTotal);
            this.panel1.Location = new System.Drawing.Point(565, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(616, 54);
            this.panel1.TabIndex = 6;
            // 
            // txtClosingBalanceDifference
            // 
            this.txtClosingBalanceDifference.Location = new System.Drawing.Point(463, 31);
            this.txtClosingBalanceDifference.Name = "txtClosingBalanceDifference";
            this.txtClosingBalanceDifference.Size = new System.Drawing.Size(95, 20);
            this.txtClosingBalanceDifference.TabIndex = 8;
            this.txtClosingBalanceDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMovementsDifference
            // 
            this.txtMovementsDifference.Location = new System.Drawing.Point(263, 31);
            this.txtMovementsDifference.Name = "txtMovementsDifference";
            this.txtMovementsDifference.Size = new System.Drawing.Size(95, 20);
            this.txtMovementsDifference.TabIndex = 7;
            this.txtMovementsDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOpeningBalanceDifference
            // 
            this.txtOpeningBalanceDifference.Location = new System.Drawing.Point(66, 31);
            this.txtOpeningBalanceDifference.Name = "txtOpeningBalanceDifference";
            this.txtOpeningBalanceDifference.Size = new System.Drawing.Size(95, 20);
            this.txtOpeningBalanceDifference.TabIndex = 6;
            this.txtOpeningBalanceDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCreditOpeningBalanceTotal
            // 
            this.txtCreditOpeningBalanceTotal.Location = new System.Drawing.Point(114, 6);
            this.txtCreditOpeningBalanceTotal.Name = "txtCreditOpeningBalanceTotal";
            this.txtCreditOpeningBalanceTotal.Size = new System.Drawing.Size(95, 20);
            this.txtCreditOpeningBalanceTotal.TabIndex = 0;
            this.txtCreditOpeningBalanceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDebitOpeningBalanceTotal
            // 
            this.txtDebitOpeningBalanceTotal.Location = new System.Drawing.Point(15, 6);
            this.txtDebitOpeningBalanceTotal.Name = "txtDebitOpeningBalanceTotal";
            this.txtDebitOpeningBalanceTotal.Size = new System.Drawing.Size(95, 20);
            this.txtDebitOpeningBalanceTotal.TabIndex = 5;
            this.txtDebitOpeningBalanceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCreditMovementsTotal
            // 
            this.txtCreditMovementsTotal.Location = new System.Drawing.Point(313, 6);
            this.txtCreditMovementsTotal.Name = "txtCreditMovementsTotal";
            this.txtCreditMovementsTotal.Size = new System.Drawing.Size(95, 20);
            this.txtCreditMovementsTotal.TabIndex = 1;
            this.txtCreditMovementsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDebitClosingBalanceTotal
            // 
            this.txtDebitClosingBalanceTotal.Location = new System.Drawing.Point(413, 6);
            this.txtDebitClosingBalanceTotal.Name = "txtDebitClosingBalanceTotal";
            this.txtDebitClosingBalanceTotal.Size = new System.Drawing.Size(95, 20);
            this.txtDebitClosingBalanceTotal.TabIndex = 4;
            this.txtDebitClosingBalanceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDebitMovementsTotal
            // 
            this.txtDebitMovementsTotal.Location = new System.Drawing.Point(213, 6);
            this.txtDebitMovementsTotal.Name = "txtDebitMovementsTotal";
            this.txtDebitMovementsTotal.Size = new System.Drawing.Size(95, 20);
            this.txtDebitMovementsTotal.TabIndex = 2;
            this.txtDebitMovementsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCreditClosingBalanceTotal
            // 
            this.txtCreditClosingBalanceTotal.Location = new System.Drawing.Point(513, 6);
            this.txtCreditClosingBalanceTotal.Name = "txtCreditClosingBalanceTotal";
            this.txtCreditClosingBalanceTotal.Size = new System.Drawing.Size(95, 20);
            this.txtCreditClosingBalanceTotal.TabIndex = 3;
            this.txtCreditClosingBalanceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ucTrialBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucTrialBalance";
            this.Size = new System.Drawing.Size(1181, 548);
            this.Load += new System.EventHandler(this.ucSalesLedger_Load);
            this.pnlTop.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).EndInit();
            this.pnlTotals.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.Panel pnlTotals;
        private System.Windows.Forms.DataGridView dgvNominalAccounts;
        private System.Windows.Forms.TextBox txtDebitOpeningBalanceTotal;
        private System.Windows.Forms.TextBox txtDebitClosingBalanceTotal;
        private System.Windows.Forms.TextBox txtCreditClosingBalanceTotal;
        private System.Windows.Forms.TextBox txtDebitMovementsTotal;
        private System.Windows.Forms.TextBox txtCreditMovementsTotal;
        private System.Windows.Forms.TextBox txtCreditOpeningBalanceTotal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtClosingBalanceDifference;
        private System.Windows.Forms.TextBox txtMovementsDifference;
        private System.Windows.Forms.TextBox txtOpeningBalanceDifference;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnExportToCSV;
        private System.Windows.Forms.Button btnHTML;
        private System.Windows.Forms.Button btnPrintDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn nNominal_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn nType;
        private System.Windows.Forms.DataGridViewTextBoxColumn nAccount_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debit_Opening_Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credit_Opening_Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debit_Movements;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credit_Movements;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debit_Closing_Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credit_Closing_Balance;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nBankAccount;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nPetty_Cash;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nCommonly_Used;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCreateYearEndFile;
        private System.Windows.Forms.Label lblLoading;
    }
}

namespace NORNEREN
{
    partial class frmSearchPettyCashRecords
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
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.Claim_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bank_Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ref = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receipt_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Net_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VAT_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gross_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Personnel_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Group_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToOrderColumns = true;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Claim_Date,
            this.Bank_Account,
            this.Ref,
            this.Receipt_Date,
            this.Supplier_Name,
            this.Notes,
            this.Net_Value,
            this.VAT_Value,
            this.Gross_Value,
            this.Personnel_ID,
            this.Group_No});
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.Location = new System.Drawing.Point(0, 46);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.Size = new System.Drawing.Size(803, 501);
            this.dgvResults.TabIndex = 3;
            this.dgvResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellContentClick);
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContacts_CellDoubleClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Location = new System.Drawing.Point(0, 23);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(803, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
            this.easySQLSearchStringBuilder1.Location = new System.Drawing.Point(0, 0);
            this.easySQLSearchStringBuilder1.Margin = new System.Windows.Forms.Padding(10);
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.Size = new System.Drawing.Size(803, 23);
            this.easySQLSearchStringBuilder1.TabIndex = 4;
            // 
            // Claim_Date
            // 
            this.Claim_Date.DataPropertyName = "Claim_Date";
            this.Claim_Date.HeaderText = "Claim Date";
            this.Claim_Date.Name = "Claim_Date";
            this.Claim_Date.ReadOnly = true;
            // 
            // Bank_Account
            // 
            this.Bank_Account.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Bank_Account.DataPropertyName = "Bank_Account";
            this.Bank_Account.HeaderText = "Bank Account";
            this.Bank_Account.Name = "Bank_Account";
            this.Bank_Account.ReadOnly = true;
            // 
            // Ref
            // 
            this.Ref.DataPropertyName = "Reference";
            this.Ref.HeaderText = "Reference";
            this.Ref.Name = "Ref";
            this.Ref.ReadOnly = true;
            // 
            // Receipt_Date
            // 
            this.Receipt_Date.DataPropertyName = "Receipt_Date";
            this.Receipt_Date.HeaderText = "Rec. Date";
            this.Receipt_Date.Name = "Receipt_Date";
            this.Receipt_Date.ReadOnly = true;
            this.Receipt_Date.Visible = false;
            // 
            // Supplier_Name
            // 
            this.Supplier_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Supplier_Name.DataPropertyName = "Supplier_Name";
            this.Supplier_Name.HeaderText = "Supplier";
            this.Supplier_Name.Name = "Supplier_Name";
            this.Supplier_Name.ReadOnly = true;
            this.Supplier_Name.Visible = false;
            // 
            // Notes
            // 
            this.Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Notes.DataPropertyName = "Notes";
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.ReadOnly = true;
            this.Notes.Visible = false;
            // 
            // Net_Value
            // 
            this.Net_Value.DataPropertyName = "Net_Value";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N2";
            this.Net_Value.DefaultCellStyle = dataGridViewCellStyle1;
            this.Net_Value.HeaderText = "Net (£)";
            this.Net_Value.Name = "Net_Value";
            this.Net_Value.ReadOnly = true;
            // 
            // VAT_Value
            // 
            this.VAT_Value.DataPropertyName = "VAT_Total";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.VAT_Value.DefaultCellStyle = dataGridViewCellStyle2;
            this.VAT_Value.HeaderText = "VAT (£)";
            this.VAT_Value.Name = "VAT_Value";
            this.VAT_Value.ReadOnly = true;
            // 
            // Gross_Value
            // 
            this.Gross_Value.DataPropertyName = "Gross_Total";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.Gross_Value.DefaultCellStyle = dataGridViewCellStyle3;
            this.Gross_Value.HeaderText = "Gross (£)";
            this.Gross_Value.Name = "Gross_Value";
            this.Gross_Value.ReadOnly = true;
            // 
            // Personnel_ID
            // 
            this.Personnel_ID.DataPropertyName = "Personnel_ID";
            this.Personnel_ID.HeaderText = "Personnel_ID";
            this.Personnel_ID.Name = "Personnel_ID";
            this.Personnel_ID.ReadOnly = true;
            this.Personnel_ID.Visible = false;
            // 
            // Group_No
            // 
            this.Group_No.DataPropertyName = "Group_No";
            this.Group_No.HeaderText = "Group No";
            this.Group_No.Name = "Group_No";
            this.Group_No.ReadOnly = true;
            this.Group_No.Visible = false;
            this.Group_No.Width = 50;
            // 
            // frmSearchPettyCashRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 547);
            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.easySQLSearchStringBuilder1);
            this.Name = "frmSearchPettyCashRecords";
            this.Text = "Search Petty Cash Records";
            this.Load += new System.EventHandler(this.frmSearchContacts_Load);
            this.Shown += new System.EventHandler(this.frmSearchRalvimexProducts_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.Button btnRefresh;
        public EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Claim_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bank_Account;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ref;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receipt_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Supplier_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Net_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn VAT_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gross_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Personnel_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Group_No;
    }
}

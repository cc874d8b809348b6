namespace NORNEREN
{
    partial class frmSearchRalvimexQuotes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvQuotes = new System.Windows.Forms.DataGridView();
            this.QuoteID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quote_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuoteTo_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuoteTo_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Internal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.External_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quote_Authorised = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnRefresh = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            btnLookupOrganisation = new System.Windows.Forms.Button();
            txtCompany = new System.Windows.Forms.TextBox();
            comboBox1 = new System.Windows.Forms.ComboBox();
            cbFilterCompany = new System.Windows.Forms.CheckBox();
            easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            ((System.ComponentModel.ISupportInitialize)this.dgvQuotes).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvQuotes
            // 
            this.dgvQuotes.AllowUserToAddRows = false;
            this.dgvQuotes.AllowUserToDeleteRows = false;
            this.dgvQuotes.AllowUserToOrderColumns = true;
            this.dgvQuotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.QuoteID,
            this.Quote_Date,
            this.PO_No,
            this.Reference,
            this.QuoteTo_Type,
            this.QuoteTo_ID,
            this.Internal_Notes,
            this.External_Notes,
            this.Quote_Authorised});
            this.dgvQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuotes.Location = new System.Drawing.Point(0, 68);
            this.dgvQuotes.Name = "dgvQuotes";
            this.dgvQuotes.ReadOnly = true;
            this.dgvQuotes.Size = new System.Drawing.Size(1219, 580);
            this.dgvQuotes.TabIndex = 3;
            this.dgvQuotes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContacts_CellDoubleClick);
            this.dgvQuotes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvQuotes_KeyUp);
            // 
            // QuoteID
            // 
            this.QuoteID.DataPropertyName = "Quote_ID";
            this.QuoteID.HeaderText = "ID";
            this.QuoteID.Name = "QuoteID";
            this.QuoteID.ReadOnly = true;
            this.QuoteID.Width = 70;
            // 
            // Quote_Date
            // 
            this.Quote_Date.DataPropertyName = "Quote_Date";
            dataGridViewCellStyle1.Format = "d";
            this.Quote_Date.DefaultCellStyle = dataGridViewCellStyle1;
            this.Quote_Date.HeaderText = "Date";
            this.Quote_Date.Name = "Quote_Date";
            this.Quote_Date.ReadOnly = true;
            // 
            // PO_No
            // 
            this.PO_No.DataPropertyName = "PO_No";
            this.PO_No.HeaderText = "PO No";
            this.PO_No.Name = "PO_No";
            this.PO_No.ReadOnly = true;
            this.PO_No.ToolTipText = "Hidden";
            this.PO_No.Visible = false;
            // 
            // Reference
            // 
            this.Reference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Reference.DataPropertyName = "Reference";
            this.Reference.HeaderText = "Reference";
            this.Reference.Name = "Reference";
            this.Reference.ReadOnly = true;
            // 
            // QuoteTo_Type
            // 
            this.QuoteTo_Type.DataPropertyName = "QuoteTo_Type";
            this.QuoteTo_Type.HeaderText = "C/C/P";
            this.QuoteTo_Type.Name = "QuoteTo_Type";
            this.QuoteTo_Type.ReadOnly = true;
            this.QuoteTo_Type.ToolTipText = "Hidden";
            this.QuoteTo_Type.Visible = false;
            // 
            // QuoteTo_ID
            // 
            this.QuoteTo_ID.DataPropertyName = "QuoteTo_ID";
            this.QuoteTo_ID.HeaderText = "QuoteTo_ID";
            this.QuoteTo_ID.Name = "QuoteTo_ID";
            this.QuoteTo_ID.ReadOnly = true;
            this.QuoteTo_ID.ToolTipText = "Hidden";
            this.QuoteTo_ID.Visible = false;
            // 
            // Internal_Notes
            // 
            this.Internal_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Internal_Notes.DataPropertyName = "Internal_Notes";
            this.Internal_Notes.HeaderText = "Int. Notes";
            this.Internal_Notes.Name = "Internal_Notes";
            this.Internal_Notes.ReadOnly = true;
            // 
            // External_Notes
            // 
            this.External_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.External_Notes.DataPropertyName = "External_Notes";
            this.External_Notes.HeaderText = "Ext. Notes";
            this.External_Notes.Name = "External_Notes";
            this.External_Notes.ReadOnly = true;
            // 
            // Quote_Authorised
            // 
            this.Quote_Authorised.DataPropertyName = "Quote_Authorised";
            this.Quote_Authorised.HeaderText = "Authorised";
            this.Quote_Authorised.Name = "Quote_Authorised";
            this.Quote_Authorised.ReadOnly = true;
            this.Quote_Authorised.Width = 40;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Location = new System.Drawing.Point(0, 45);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(1219, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(btnLookupOrganisation);
            panel1.Controls.Add(txtCompany);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(cbFilterCompany);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 23);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1219, 22);
            panel1.TabIndex = 6;
            // 
            // btnLookupOrganisation
            // 
            btnLookupOrganisation.Enabled = false;
            btnLookupOrganisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnLookupOrganisation.ForeColor = System.Drawing.Color.Black;
            btnLookupOrganisation.Location = new System.Drawing.Point(449, 0);
            btnLookupOrganisation.Name = "btnLookupOrganisation";
            btnLookupOrganisation.Size = new System.Drawing.Size(24, 22);
            btnLookupOrganisation.TabIndex = 1902;
            btnLookupOrganisation.Text = "...";
            btnLookupOrganisation.UseVisualStyleBackColor = true;
            btnLookupOrganisation.Click += new System.EventHandler(this.btnLookupOrganisation_Click);
            // 
            // txtCompany
            // 
            txtCompany.Location = new System.Drawing.Point(189, 1);
            txtCompany.Name = "txtCompany";
            txtCompany.ReadOnly = true;
            txtCompany.Size = new System.Drawing.Size(261, 20);
            txtCompany.TabIndex = 2;
            txtCompany.TextChanged += new System.EventHandler(this.txtCompany_TextChanged);
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] {
            "Company",
            "Contact"});
            comboBox1.Location = new System.Drawing.Point(68, 0);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(121, 21);
            comboBox1.TabIndex = 1;
            comboBox1.Text = "Company";
            comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // cbFilterCompany
            // 
            cbFilterCompany.AutoSize = true;
            cbFilterCompany.Location = new System.Drawing.Point(0, 3);
            cbFilterCompany.Name = "cbFilterCompany";
            cbFilterCompany.Size = new System.Drawing.Size(66, 17);
            cbFilterCompany.TabIndex = 0;
            cbFilterCompany.Text = "Filter For";
            cbFilterCompany.UseVisualStyleBackColor = true;
            cbFilterCompany.CheckedChanged += new System.EventHandler(this.cbFilterCompany_CheckedChanged);
            // 
            // easySQLSearchStringBuilder1
            // 
            easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
            easySQLSearchStringBuilder1.Location = new System.Drawing.Point(0, 0);
            easySQLSearchStringBuilder1.Margin = new System.Windows.Forms.Padding(10);
            easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            easySQLSearchStringBuilder1.Size = new System.Drawing.Size(1219, 23);
            easySQLSearchStringBuilder1.TabIndex = 4;
            // 
            // frmSearchRalvimexQuotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1219, 648);
            this.Controls.Add(this.dgvQuotes);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(panel1);
            this.Controls.Add(easySQLSearchStringBuilder1);
            this.Name = "frmSearchRalvimexQuotes";
            this.Text = "Search Quotes";
            this.Load += new System.EventHandler(this.frmSearchContacts_Load);
            this.Shown += new System.EventHandler(this.frmSearchRalvimexQuotes_Shown);
            ((System.ComponentModel.ISupportInitialize)this.dgvQuotes).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView dgvQuotes;
        private System.Windows.Forms.Button btnRefresh;
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuoteID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quote_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reference;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuoteTo_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuoteTo_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Internal_Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn External_Notes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Quote_Authorised;

        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.CheckBox cbFilterCompany;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Button btnLookupOrganisation;
    }
}

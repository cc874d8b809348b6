namespace NORNEREN
{
    partial class frmSearchRalvimexSalesOrders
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

        private void InitializeComponent()
        {
            this.dgvQuotes = new System.Windows.Forms.DataGridView();
            this.SO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLookupOrganisation = new System.Windows.Forms.Button();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cbFilterCompany = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuotes)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvQuotes
            // 
            this.dgvQuotes.AllowUserToAddRows = false;
            this.dgvQuotes.AllowUserToDeleteRows = false;
            this.dgvQuotes.AllowUserToOrderColumns = true;
            this.dgvQuotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SO_ID});
            this.dgvQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuotes.Location = new System.Drawing.Point(0, 68);
            this.dgvQuotes.Name = "dgvQuotes";
            this.dgvQuotes.ReadOnly = true;
            this.dgvQuotes.Size = new System.Drawing.Size(912, 486);
            this.dgvQuotes.TabIndex = 3;
            this.dgvQuotes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContacts_CellDoubleClick);
            this.dgvQuotes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvQuotes_KeyUp);
            // 
            // SO_ID
            // 
            this.SO_ID.DataPropertyName = "SO_ID";
            this.SO_ID.HeaderText = "SO ID";
            this.SO_ID.Name = "SO_ID";
            this.SO_ID.ReadOnly = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Location = new System.Drawing.Point(0, 45);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(912, 23);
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
            this.easySQLSearchStringBuilder1.Size = new System.Drawing.Size(912, 23);
            this.easySQLSearchStringBuilder1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLookupOrganisation);
            this.panel1.Controls.Add(this.txtCompany);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.cbFilterCompany);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(912, 22);
            this.panel1.TabIndex = 7;
            // 
            // btnLookupOrganisation
            // 
            this.btnLookupOrganisation.Enabled = false;
            this.btnLookupOrganisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLookupOrganisation.ForeColor = System.Drawing.Color.Black;
            this.btnLookupOrganisation.Location = new System.Drawing.Point(449, 0);
            this.btnLookupOrganisation.Name = "btnLookupOrganisation";
            this.btnLookupOrganisation.Size = new System.Drawing.Size(24, 22);
            this.btnLookupOrganisation.TabIndex = 1902;
            this.btnLookupOrganisation.Text = "...";
            this.btnLookupOrganisation.UseVisualStyleBackColor = true;
            this.btnLookupOrganisation.Click += new System.EventHandler(this.btnLookupOrganisation_Click);
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(189, 1);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(261, 20);
            this.txtCompany.TabIndex = 2;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Company",
            "Contact"});
            this.comboBox1.Location = new System.Drawing.Point(68, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Text = "Company";
            // 
            // cbFilterCompany
            // 
            this.cbFilterCompany.AutoSize = true;
            this.cbFilterCompany.Location = new System.Drawing.Point(0, 3);
            this.cbFilterCompany.Name = "cbFilterCompany";
            this.cbFilterCompany.Size = new System.Drawing.Size(66, 17);
            this.cbFilterCompany.TabIndex = 0;
            this.cbFilterCompany.Text = "Filter For";
            this.cbFilterCompany.UseVisualStyleBackColor = true;
            this.cbFilterCompany.CheckedChanged += new System.EventHandler(this.cbFilterCompany_CheckedChanged);
            // 
            // frmSearchRalvimexSalesOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 554);
            this.Controls.Add(this.dgvQuotes);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.easySQLSearchStringBuilder1);
            this.Name = "frmSearchRalvimexSalesOrders";
            this.Text = "Search Sales Orders";
            this.Load += new System.EventHandler(this.frmSearchContacts_Load);
            this.Shown += new System.EventHandler(this.frmSearchRalvimexSalesOrders_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuotes)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvQuotes;
        private System.Windows.Forms.Button btnRefresh;
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnLookupOrganisation;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SO_ID;
        public System.Windows.Forms.CheckBox cbFilterCompany;
    }
}

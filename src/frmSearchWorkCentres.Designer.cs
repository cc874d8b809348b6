namespace NORNEREN
{
    partial class frmSearchWorkCentres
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
            this.dgvNominalAccounts = new System.Windows.Forms.DataGridView();
            this.WC_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CC_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvNominalAccounts
            // 
            this.dgvNominalAccounts.AllowUserToAddRows = false;
            this.dgvNominalAccounts.AllowUserToDeleteRows = false;
            this.dgvNominalAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNominalAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.WC_Code,
            this.CC_Description,
            this.Selected});
            this.dgvNominalAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNominalAccounts.Location = new System.Drawing.Point(0, 0);
            this.dgvNominalAccounts.Name = "dgvNominalAccounts";
            this.dgvNominalAccounts.Size = new System.Drawing.Size(562, 533);
            this.dgvNominalAccounts.TabIndex = 0;
            this.dgvNominalAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNominalAccounts_CellDoubleClick);
            this.dgvNominalAccounts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvNominalAccounts_KeyUp);
            // 
            // WC_Code
            // 
            this.WC_Code.DataPropertyName = "WC_Code";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.WC_Code.DefaultCellStyle = dataGridViewCellStyle1;
            this.WC_Code.HeaderText = "Code";
            this.WC_Code.Name = "WC_Code";
            this.WC_Code.ReadOnly = true;
            // 
            // CC_Description
            // 
            this.CC_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CC_Description.DataPropertyName = "Description";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            this.CC_Description.DefaultCellStyle = dataGridViewCellStyle2;
            this.CC_Description.HeaderText = "Description";
            this.CC_Description.Name = "CC_Description";
            this.CC_Description.ReadOnly = true;
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.Width = 30;
            // 
            // frmSearchWorkCentres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 533);
            this.Controls.Add(this.dgvNominalAccounts);
            this.Name = "frmSearchWorkCentres";
            this.Text = "Search Work Centres";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearchWorkCentres_FormClosing);
            this.Load += new System.EventHandler(this.frmNominalAccounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvNominalAccounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn WC_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn CC_Description;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
    }
}

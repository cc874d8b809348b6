namespace NORNEREN
{
    partial class frmCostCentres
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
            this.dgvNominalAccounts = new System.Windows.Forms.DataGridView();
            this.CC_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CC_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvNominalAccounts
            // 
            this.dgvNominalAccounts.AllowUserToAddRows = false;
            this.dgvNominalAccounts.AllowUserToDeleteRows = false;
            this.dgvNominalAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNominalAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CC_Code,
            this.CC_Description});
            this.dgvNominalAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNominalAccounts.Location = new System.Drawing.Point(0, 0);
            this.dgvNominalAccounts.Name = "dgvNominalAccounts";
            this.dgvNominalAccounts.ReadOnly = true;
            this.dgvNominalAccounts.Size = new System.Drawing.Size(562, 348);
            this.dgvNominalAccounts.TabIndex = 0;
            this.dgvNominalAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNominalAccounts_CellDoubleClick);
            this.dgvNominalAccounts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvNominalAccounts_KeyUp);
            // 
            // CC_Code
            // 
            this.CC_Code.DataPropertyName = "CC_Code";
            this.CC_Code.HeaderText = "Code";
            this.CC_Code.Name = "CC_Code";
            this.CC_Code.ReadOnly = true;
            // 
            // CC_Description
            // 
            this.CC_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CC_Description.DataPropertyName = "Description";
            this.CC_Description.HeaderText = "Description";
            this.CC_Description.Name = "CC_Description";
            this.CC_Description.ReadOnly = true;
            // 
            // frmCostCentres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 348);
            this.Controls.Add(this.dgvNominalAccounts);
            this.Name = "frmCostCentres";
            this.Text = "Cost Centres";
            this.Load += new System.EventHandler(this.frmNominalAccounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvNominalAccounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn CC_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn CC_Description;
    }
}

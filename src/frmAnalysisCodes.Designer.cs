namespace NORNEREN
{
    partial class frmAnalysisCodes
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
            this.Analysis_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvNominalAccounts
            // 
            this.dgvNominalAccounts.AllowUserToAddRows = false;
            this.dgvNominalAccounts.AllowUserToDeleteRows = false;
            this.dgvNominalAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNominalAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Analysis_Code,
            this.acDescription});
            this.dgvNominalAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNominalAccounts.Location = new System.Drawing.Point(0, 0);
            this.dgvNominalAccounts.Name = "dgvNominalAccounts";
            this.dgvNominalAccounts.ReadOnly = true;
            this.dgvNominalAccounts.Size = new System.Drawing.Size(840, 548);
            this.dgvNominalAccounts.TabIndex = 0;
            this.dgvNominalAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNominalAccounts_CellDoubleClick);
            this.dgvNominalAccounts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvNominalAccounts_KeyUp);
            // 
            // Analysis_Code
            // 
            this.Analysis_Code.DataPropertyName = "Analysis_Code";
            this.Analysis_Code.HeaderText = "Analysis_Code";
            this.Analysis_Code.Name = "Analysis_Code";
            this.Analysis_Code.ReadOnly = true;
            // 
            // acDescription
            // 
            this.acDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.acDescription.DataPropertyName = "Description";
            this.acDescription.HeaderText = "Description";
            this.acDescription.Name = "acDescription";
            this.acDescription.ReadOnly = true;
            // 
            // frmAnalysisCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 548);
            this.Controls.Add(this.dgvNominalAccounts);
            this.Name = "frmAnalysisCodes";
            this.Text = "Analysis Code";
            this.Load += new System.EventHandler(this.frmNominalAccounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNominalAccounts)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvNominalAccounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn Analysis_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn acDescription;
    }
}

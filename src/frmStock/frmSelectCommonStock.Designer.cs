namespace NORNEREN.frmStock
{
    partial class frmSelectCommonStock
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
            this.dgvStock = new System.Windows.Forms.DataGridView();
            this.pnlAllocate = new System.Windows.Forms.Panel();
            this.lblRequired = new System.Windows.Forms.Label();
            this.txtRequired = new System.Windows.Forms.TextBox();
            this.lblAllocated = new System.Windows.Forms.Label();
            this.txtAllocated = new System.Windows.Forms.TextBox();
            this.lblAllocatedFrom = new System.Windows.Forms.Label();
            this.txtAllocatedFrom = new System.Windows.Forms.TextBox();
            this.btnAllocate = new System.Windows.Forms.Button();
            this.btnRelease = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).BeginInit();
            this.pnlAllocate.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // dgvStock
            //
            this.dgvStock.AllowUserToAddRows = false;
            this.dgvStock.AllowUserToDeleteRows = false;
            this.dgvStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStock.Name = "dgvStock";
            this.dgvStock.ReadOnly = true;
            this.dgvStock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStock.TabIndex = 0;
            //
            // pnlAllocate
            //
            this.pnlAllocate.Controls.Add(this.lblRequired);
            this.pnlAllocate.Controls.Add(this.txtRequired);
            this.pnlAllocate.Controls.Add(this.lblAllocated);
            this.pnlAllocate.Controls.Add(this.txtAllocated);
            this.pnlAllocate.Controls.Add(this.lblAllocatedFrom);
            this.pnlAllocate.Controls.Add(this.txtAllocatedFrom);
            this.pnlAllocate.Controls.Add(this.btnAllocate);
            this.pnlAllocate.Controls.Add(this.btnRelease);
            this.pnlAllocate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAllocate.Name = "pnlAllocate";
            this.pnlAllocate.Size = new System.Drawing.Size(700, 72);
            //
            // lblRequired
            //
            this.lblRequired.Location = new System.Drawing.Point(12, 12);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Size = new System.Drawing.Size(60, 18);
            this.lblRequired.Text = "Required";
            //
            // txtRequired
            //
            this.txtRequired.Location = new System.Drawing.Point(76, 9);
            this.txtRequired.Name = "txtRequired";
            this.txtRequired.ReadOnly = true;
            this.txtRequired.Size = new System.Drawing.Size(80, 21);
            //
            // lblAllocated
            //
            this.lblAllocated.Location = new System.Drawing.Point(170, 12);
            this.lblAllocated.Name = "lblAllocated";
            this.lblAllocated.Size = new System.Drawing.Size(60, 18);
            this.lblAllocated.Text = "Allocated";
            //
            // txtAllocated
            //
            this.txtAllocated.Location = new System.Drawing.Point(234, 9);
            this.txtAllocated.Name = "txtAllocated";
            this.txtAllocated.ReadOnly = true;
            this.txtAllocated.Size = new System.Drawing.Size(80, 21);
            //
            // lblAllocatedFrom
            //
            this.lblAllocatedFrom.Location = new System.Drawing.Point(12, 42);
            this.lblAllocatedFrom.Name = "lblAllocatedFrom";
            this.lblAllocatedFrom.Size = new System.Drawing.Size(60, 18);
            this.lblAllocatedFrom.Text = "From";
            //
            // txtAllocatedFrom
            //
            this.txtAllocatedFrom.Location = new System.Drawing.Point(76, 39);
            this.txtAllocatedFrom.Name = "txtAllocatedFrom";
            this.txtAllocatedFrom.ReadOnly = true;
            this.txtAllocatedFrom.Size = new System.Drawing.Size(400, 21);
            //
            // btnAllocate
            //
            this.btnAllocate.Location = new System.Drawing.Point(490, 6);
            this.btnAllocate.Name = "btnAllocate";
            this.btnAllocate.Size = new System.Drawing.Size(200, 28);
            this.btnAllocate.TabIndex = 1;
            this.btnAllocate.Text = "Allocate From Selected Stock";
            this.btnAllocate.Click += new System.EventHandler(this.btnAllocate_Click);
            //
            // btnRelease
            //
            this.btnRelease.Location = new System.Drawing.Point(490, 38);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(200, 28);
            this.btnRelease.TabIndex = 2;
            this.btnRelease.Text = "Release Allocations";
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(700, 40);
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(608, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmSelectCommonStock
            //
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Controls.Add(this.dgvStock);
            this.Controls.Add(this.pnlAllocate);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmSelectCommonStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Common Stock";
            this.Load += new System.EventHandler(this.frmSelectCommonStock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).EndInit();
            this.pnlAllocate.ResumeLayout(false);
            this.pnlAllocate.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvStock;
        private System.Windows.Forms.Panel pnlAllocate;
        private System.Windows.Forms.Label lblRequired;
        private System.Windows.Forms.TextBox txtRequired;
        private System.Windows.Forms.Label lblAllocated;
        private System.Windows.Forms.TextBox txtAllocated;
        private System.Windows.Forms.Label lblAllocatedFrom;
        private System.Windows.Forms.TextBox txtAllocatedFrom;
        private System.Windows.Forms.Button btnAllocate;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
    }
}

namespace NORNEREN.frmReporting
{
    partial class frmRecoveryDrillDown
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dgvDetails = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValueTotal = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBaseValueTotal = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.ReadOnly = true;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtValueTotal);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtBaseValueTotal);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Value (£):";
            // 
            // txtValueTotal
            // 
            this.txtValueTotal.Location = new System.Drawing.Point(75, 6);
            this.txtValueTotal.Name = "txtValueTotal";
            this.txtValueTotal.ReadOnly = true;
            this.txtValueTotal.Size = new System.Drawing.Size(90, 20);
            this.txtValueTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Base Value (£):";
            // 
            // txtBaseValueTotal
            // 
            this.txtBaseValueTotal.Location = new System.Drawing.Point(275, 6);
            this.txtBaseValueTotal.Name = "txtBaseValueTotal";
            this.txtBaseValueTotal.ReadOnly = true;
            this.txtBaseValueTotal.Size = new System.Drawing.Size(90, 20);
            this.txtBaseValueTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmRecoveryDrillDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.panel1);
            this.Name = "frmRecoveryDrillDown";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recovery Drill Down";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDetails;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtValueTotal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBaseValueTotal;
    }
}

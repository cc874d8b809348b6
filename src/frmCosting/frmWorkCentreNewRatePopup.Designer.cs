namespace NORNEREN.frmCosting
{
    partial class frmWorkCentreNewRatePopup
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
            this.lblReason = new System.Windows.Forms.Label();
            this.txtReasonForChange = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new System.Drawing.Point(12, 12);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Reason for the rate change:";
            // 
            // txtReasonForChange
            // 
            this.txtReasonForChange.Location = new System.Drawing.Point(12, 32);
            this.txtReasonForChange.Multiline = true;
            this.txtReasonForChange.Name = "txtReasonForChange";
            this.txtReasonForChange.Size = new System.Drawing.Size(360, 80);
            this.txtReasonForChange.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(297, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmWorkCentreNewRatePopup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 157);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.txtReasonForChange);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorkCentreNewRatePopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Costing - New Hourly Rate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblReason;
        public System.Windows.Forms.TextBox txtReasonForChange;
        private System.Windows.Forms.Button btnOK;
    }
}

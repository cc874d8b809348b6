namespace NORNEREN
{
    partial class frmViewEmail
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.lblBCC = new System.Windows.Forms.Label();
            this.txtBCC = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.wbBody = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.Controls.Add(this.txtSubject);
            this.pnlHeader.Controls.Add(this.lblSubject);
            this.pnlHeader.Controls.Add(this.txtBCC);
            this.pnlHeader.Controls.Add(this.lblBCC);
            this.pnlHeader.Controls.Add(this.txtCC);
            this.pnlHeader.Controls.Add(this.lblCC);
            this.pnlHeader.Controls.Add(this.txtTo);
            this.pnlHeader.Controls.Add(this.lblTo);
            this.pnlHeader.Controls.Add(this.lblStatus);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Size = new System.Drawing.Size(700, 130);
            this.pnlHeader.TabIndex = 0;
            //
            // lblStatus
            //
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Location = new System.Drawing.Point(10, 8);
            this.lblStatus.Size = new System.Drawing.Size(600, 18);
            this.lblStatus.TabIndex = 1;
            //
            // lblTo
            //
            this.lblTo.Name = "lblTo";
            this.lblTo.Location = new System.Drawing.Point(10, 32);
            this.lblTo.Size = new System.Drawing.Size(60, 18);
            this.lblTo.Text = "To:";
            this.lblTo.TabIndex = 2;
            //
            // txtTo
            //
            this.txtTo.Name = "txtTo";
            this.txtTo.Location = new System.Drawing.Point(75, 30);
            this.txtTo.Size = new System.Drawing.Size(615, 20);
            this.txtTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTo.ReadOnly = true;
            this.txtTo.TabIndex = 3;
            //
            // lblCC
            //
            this.lblCC.Name = "lblCC";
            this.lblCC.Location = new System.Drawing.Point(10, 56);
            this.lblCC.Size = new System.Drawing.Size(60, 18);
            this.lblCC.Text = "CC:";
            this.lblCC.TabIndex = 4;
            //
            // txtCC
            //
            this.txtCC.Name = "txtCC";
            this.txtCC.Location = new System.Drawing.Point(75, 54);
            this.txtCC.Size = new System.Drawing.Size(615, 20);
            this.txtCC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtCC.ReadOnly = true;
            this.txtCC.TabIndex = 5;
            //
            // lblBCC
            //
            this.lblBCC.Name = "lblBCC";
            this.lblBCC.Location = new System.Drawing.Point(10, 80);
            this.lblBCC.Size = new System.Drawing.Size(60, 18);
            this.lblBCC.Text = "BCC:";
            this.lblBCC.TabIndex = 6;
            //
            // txtBCC
            //
            this.txtBCC.Name = "txtBCC";
            this.txtBCC.Location = new System.Drawing.Point(75, 78);
            this.txtBCC.Size = new System.Drawing.Size(615, 20);
            this.txtBCC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtBCC.ReadOnly = true;
            this.txtBCC.TabIndex = 7;
            //
            // lblSubject
            //
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Location = new System.Drawing.Point(10, 104);
            this.lblSubject.Size = new System.Drawing.Size(60, 18);
            this.lblSubject.Text = "Subject:";
            this.lblSubject.TabIndex = 8;
            //
            // txtSubject
            //
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Location = new System.Drawing.Point(75, 102);
            this.txtSubject.Size = new System.Drawing.Size(615, 20);
            this.txtSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSubject.ReadOnly = true;
            this.txtSubject.TabIndex = 9;
            //
            // wbBody
            //
            this.wbBody.Name = "wbBody";
            this.wbBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBody.AllowWebBrowserDrop = false;
            this.wbBody.IsWebBrowserContextMenuEnabled = false;
            this.wbBody.TabIndex = 10;
            //
            // frmViewEmail
            //
            this.ClientSize = new System.Drawing.Size(700, 540);
            this.Controls.Add(this.wbBody);
            this.Controls.Add(this.pnlHeader);
            this.Name = "frmViewEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-mail";
            this.Load += new System.EventHandler(this.frmViewEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.Label lblBCC;
        private System.Windows.Forms.TextBox txtBCC;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.WebBrowser wbBody;
    }
}

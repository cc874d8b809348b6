namespace NORNEREN
{
    partial class frmSendEmail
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
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.lblBCC = new System.Windows.Forms.Label();
            this.txtBCC = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lstAttachments = new System.Windows.Forms.ListBox();
            this.btnAttach = new System.Windows.Forms.Button();
            this.btnRemoveAttachment = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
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
            this.pnlHeader.Controls.Add(this.lblFrom);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Size = new System.Drawing.Size(640, 130);
            this.pnlHeader.TabIndex = 0;
            //
            // lblFrom
            //
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Location = new System.Drawing.Point(10, 8);
            this.lblFrom.Size = new System.Drawing.Size(400, 18);
            this.lblFrom.TabIndex = 1;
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
            this.txtTo.Size = new System.Drawing.Size(555, 20);
            this.txtTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.txtCC.Size = new System.Drawing.Size(555, 20);
            this.txtCC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.txtBCC.Size = new System.Drawing.Size(555, 20);
            this.txtBCC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.txtSubject.Size = new System.Drawing.Size(555, 20);
            this.txtSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSubject.TabIndex = 9;
            //
            // txtBody
            //
            this.txtBody.Name = "txtBody";
            this.txtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBody.Multiline = true;
            this.txtBody.AcceptsReturn = true;
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.TabIndex = 10;
            //
            // pnlBottom
            //
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnSend);
            this.pnlBottom.Controls.Add(this.btnRemoveAttachment);
            this.pnlBottom.Controls.Add(this.btnAttach);
            this.pnlBottom.Controls.Add(this.lstAttachments);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Size = new System.Drawing.Size(640, 110);
            this.pnlBottom.TabIndex = 11;
            //
            // lstAttachments
            //
            this.lstAttachments.Name = "lstAttachments";
            this.lstAttachments.Location = new System.Drawing.Point(10, 6);
            this.lstAttachments.Size = new System.Drawing.Size(450, 95);
            this.lstAttachments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstAttachments.TabIndex = 12;
            //
            // btnAttach
            //
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Location = new System.Drawing.Point(470, 6);
            this.btnAttach.Size = new System.Drawing.Size(75, 26);
            this.btnAttach.Text = "Attach...";
            this.btnAttach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            this.btnAttach.TabIndex = 13;
            //
            // btnRemoveAttachment
            //
            this.btnRemoveAttachment.Name = "btnRemoveAttachment";
            this.btnRemoveAttachment.Location = new System.Drawing.Point(550, 6);
            this.btnRemoveAttachment.Size = new System.Drawing.Size(80, 26);
            this.btnRemoveAttachment.Text = "Remove";
            this.btnRemoveAttachment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveAttachment.Click += new System.EventHandler(this.btnRemoveAttachment_Click);
            this.btnRemoveAttachment.TabIndex = 14;
            //
            // btnSend
            //
            this.btnSend.Name = "btnSend";
            this.btnSend.Location = new System.Drawing.Point(470, 74);
            this.btnSend.Size = new System.Drawing.Size(75, 28);
            this.btnSend.Text = "Send";
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.TabIndex = 15;
            //
            // btnCancel
            //
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(550, 74);
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.TabIndex = 16;
            //
            // frmSendEmail
            //
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlHeader);
            this.Name = "frmSendEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send E-mail";
            this.Load += new System.EventHandler(this.frmSendEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        public System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label lblCC;
        public System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.Label lblBCC;
        public System.Windows.Forms.TextBox txtBCC;
        private System.Windows.Forms.Label lblSubject;
        public System.Windows.Forms.TextBox txtSubject;
        public System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.ListBox lstAttachments;
        private System.Windows.Forms.Button btnAttach;
        private System.Windows.Forms.Button btnRemoveAttachment;
        public System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace NORNEREN
{
    partial class frmQuotingPurchaseEnquiries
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
            this.lblPEID = new System.Windows.Forms.Label();
            this.txtPEID = new System.Windows.Forms.TextBox();
            this.lblPEDate = new System.Windows.Forms.Label();
            this.dtpPEDate = new System.Windows.Forms.DateTimePicker();
            this.lblOurContact = new System.Windows.Forms.Label();
            this.txtOurContact = new System.Windows.Forms.TextBox();
            this.cbSent = new System.Windows.Forms.CheckBox();
            this.lblTransportIn = new System.Windows.Forms.Label();
            this.txtTransportIn = new System.Windows.Forms.TextBox();
            this.lblTransportOut = new System.Windows.Forms.Label();
            this.txtTransportOut = new System.Windows.Forms.TextBox();
            this.lblHeaderNotes = new System.Windows.Forms.Label();
            this.txtHeaderNotes = new System.Windows.Forms.TextBox();
            this.lblFooterNotes = new System.Windows.Forms.Label();
            this.txtFooterNotes = new System.Windows.Forms.TextBox();
            this.dgvSuppliers = new System.Windows.Forms.DataGridView();
            this.dgvLines = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnAllBatchQtys = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.Controls.Add(this.lblPEID);
            this.pnlHeader.Controls.Add(this.txtPEID);
            this.pnlHeader.Controls.Add(this.lblPEDate);
            this.pnlHeader.Controls.Add(this.dtpPEDate);
            this.pnlHeader.Controls.Add(this.lblOurContact);
            this.pnlHeader.Controls.Add(this.txtOurContact);
            this.pnlHeader.Controls.Add(this.cbSent);
            this.pnlHeader.Controls.Add(this.lblTransportIn);
            this.pnlHeader.Controls.Add(this.txtTransportIn);
            this.pnlHeader.Controls.Add(this.lblTransportOut);
            this.pnlHeader.Controls.Add(this.txtTransportOut);
            this.pnlHeader.Controls.Add(this.lblHeaderNotes);
            this.pnlHeader.Controls.Add(this.txtHeaderNotes);
            this.pnlHeader.Controls.Add(this.lblFooterNotes);
            this.pnlHeader.Controls.Add(this.txtFooterNotes);
            this.pnlHeader.Controls.Add(this.dgvSuppliers);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(900, 190);
            //
            // lblPEID
            //
            this.lblPEID.Location = new System.Drawing.Point(12, 12);
            this.lblPEID.Name = "lblPEID";
            this.lblPEID.Size = new System.Drawing.Size(90, 18);
            this.lblPEID.Text = "Enquiry No";
            //
            // txtPEID
            //
            this.txtPEID.Location = new System.Drawing.Point(106, 9);
            this.txtPEID.Name = "txtPEID";
            this.txtPEID.ReadOnly = true;
            this.txtPEID.Size = new System.Drawing.Size(80, 21);
            //
            // lblPEDate
            //
            this.lblPEDate.Location = new System.Drawing.Point(200, 12);
            this.lblPEDate.Name = "lblPEDate";
            this.lblPEDate.Size = new System.Drawing.Size(40, 18);
            this.lblPEDate.Text = "Date";
            //
            // dtpPEDate
            //
            this.dtpPEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpPEDate.Location = new System.Drawing.Point(244, 9);
            this.dtpPEDate.Name = "dtpPEDate";
            this.dtpPEDate.Size = new System.Drawing.Size(110, 21);
            this.dtpPEDate.TabIndex = 0;
            //
            // lblOurContact
            //
            this.lblOurContact.Location = new System.Drawing.Point(12, 40);
            this.lblOurContact.Name = "lblOurContact";
            this.lblOurContact.Size = new System.Drawing.Size(90, 18);
            this.lblOurContact.Text = "Our Contact";
            //
            // txtOurContact
            //
            this.txtOurContact.Location = new System.Drawing.Point(106, 37);
            this.txtOurContact.Name = "txtOurContact";
            this.txtOurContact.ReadOnly = true;
            this.txtOurContact.Size = new System.Drawing.Size(248, 21);
            //
            // cbSent
            //
            this.cbSent.Location = new System.Drawing.Point(370, 10);
            this.cbSent.Name = "cbSent";
            this.cbSent.Size = new System.Drawing.Size(60, 20);
            this.cbSent.TabIndex = 1;
            this.cbSent.Text = "Sent";
            //
            // lblTransportIn
            //
            this.lblTransportIn.Location = new System.Drawing.Point(12, 68);
            this.lblTransportIn.Name = "lblTransportIn";
            this.lblTransportIn.Size = new System.Drawing.Size(90, 18);
            this.lblTransportIn.Text = "Transport In";
            //
            // txtTransportIn
            //
            this.txtTransportIn.Location = new System.Drawing.Point(106, 65);
            this.txtTransportIn.Name = "txtTransportIn";
            this.txtTransportIn.Size = new System.Drawing.Size(248, 21);
            this.txtTransportIn.TabIndex = 2;
            //
            // lblTransportOut
            //
            this.lblTransportOut.Location = new System.Drawing.Point(12, 96);
            this.lblTransportOut.Name = "lblTransportOut";
            this.lblTransportOut.Size = new System.Drawing.Size(90, 18);
            this.lblTransportOut.Text = "Transport Out";
            //
            // txtTransportOut
            //
            this.txtTransportOut.Location = new System.Drawing.Point(106, 93);
            this.txtTransportOut.Name = "txtTransportOut";
            this.txtTransportOut.Size = new System.Drawing.Size(248, 21);
            this.txtTransportOut.TabIndex = 3;
            //
            // lblHeaderNotes
            //
            this.lblHeaderNotes.Location = new System.Drawing.Point(370, 40);
            this.lblHeaderNotes.Name = "lblHeaderNotes";
            this.lblHeaderNotes.Size = new System.Drawing.Size(84, 18);
            this.lblHeaderNotes.Text = "Header Notes";
            //
            // txtHeaderNotes
            //
            this.txtHeaderNotes.Location = new System.Drawing.Point(458, 37);
            this.txtHeaderNotes.Multiline = true;
            this.txtHeaderNotes.Name = "txtHeaderNotes";
            this.txtHeaderNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHeaderNotes.Size = new System.Drawing.Size(200, 64);
            this.txtHeaderNotes.TabIndex = 4;
            //
            // lblFooterNotes
            //
            this.lblFooterNotes.Location = new System.Drawing.Point(370, 112);
            this.lblFooterNotes.Name = "lblFooterNotes";
            this.lblFooterNotes.Size = new System.Drawing.Size(84, 18);
            this.lblFooterNotes.Text = "Footer Notes";
            //
            // txtFooterNotes
            //
            this.txtFooterNotes.Location = new System.Drawing.Point(458, 109);
            this.txtFooterNotes.Multiline = true;
            this.txtFooterNotes.Name = "txtFooterNotes";
            this.txtFooterNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFooterNotes.Size = new System.Drawing.Size(200, 64);
            this.txtFooterNotes.TabIndex = 5;
            //
            // dgvSuppliers
            //
            this.dgvSuppliers.AllowUserToAddRows = false;
            this.dgvSuppliers.AllowUserToDeleteRows = false;
            this.dgvSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSuppliers.Location = new System.Drawing.Point(672, 9);
            this.dgvSuppliers.Name = "dgvSuppliers";
            this.dgvSuppliers.ReadOnly = true;
            this.dgvSuppliers.RowHeadersVisible = false;
            this.dgvSuppliers.Size = new System.Drawing.Size(216, 164);
            this.dgvSuppliers.TabIndex = 6;
            //
            // dgvLines
            //
            this.dgvLines.AllowUserToAddRows = false;
            this.dgvLines.AllowUserToDeleteRows = false;
            this.dgvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.TabIndex = 7;
            this.dgvLines.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLines_CellDoubleClick);
            this.dgvLines.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLines_DataError);
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnAllBatchQtys);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(900, 40);
            //
            // btnAllBatchQtys
            //
            this.btnAllBatchQtys.Location = new System.Drawing.Point(12, 6);
            this.btnAllBatchQtys.Name = "btnAllBatchQtys";
            this.btnAllBatchQtys.Size = new System.Drawing.Size(200, 28);
            this.btnAllBatchQtys.TabIndex = 8;
            this.btnAllBatchQtys.Text = "Batch Qtys And Prices";
            this.btnAllBatchQtys.Click += new System.EventHandler(this.btnAllBatchQtys_Click);
            //
            // btnSave
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(716, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 28);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(808, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmQuotingPurchaseEnquiries
            //
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmQuotingPurchaseEnquiries";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Purchase Enquiry";
            this.Load += new System.EventHandler(this.frmQuotingPurchaseEnquiries_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblPEID;
        private System.Windows.Forms.TextBox txtPEID;
        private System.Windows.Forms.Label lblPEDate;
        private System.Windows.Forms.DateTimePicker dtpPEDate;
        private System.Windows.Forms.Label lblOurContact;
        private System.Windows.Forms.TextBox txtOurContact;
        private System.Windows.Forms.CheckBox cbSent;
        private System.Windows.Forms.Label lblTransportIn;
        private System.Windows.Forms.TextBox txtTransportIn;
        private System.Windows.Forms.Label lblTransportOut;
        private System.Windows.Forms.TextBox txtTransportOut;
        private System.Windows.Forms.Label lblHeaderNotes;
        private System.Windows.Forms.TextBox txtHeaderNotes;
        private System.Windows.Forms.Label lblFooterNotes;
        private System.Windows.Forms.TextBox txtFooterNotes;
        private System.Windows.Forms.DataGridView dgvSuppliers;
        private System.Windows.Forms.DataGridView dgvLines;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnAllBatchQtys;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}

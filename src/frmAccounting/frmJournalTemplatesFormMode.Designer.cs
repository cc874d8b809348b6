namespace NORNEREN.frmAccounting
{
    partial class frmJournalTemplatesFormMode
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
            this.lblNo = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.lblPostingDate = new System.Windows.Forms.Label();
            this.dtpPostingDate = new System.Windows.Forms.DateTimePicker();
            this.lblNarrative = new System.Windows.Forms.Label();
            this.txtNarrative = new System.Windows.Forms.TextBox();
            this.dgvLines = new NORNEREN.Common_Code.BoundDataGridView();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblTotalDebit = new System.Windows.Forms.Label();
            this.txtTotalDebit = new System.Windows.Forms.TextBox();
            this.lblTotalCredit = new System.Windows.Forms.Label();
            this.txtTotalCredit = new System.Windows.Forms.TextBox();
            this.lblDifference = new System.Windows.Forms.Label();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.Controls.Add(this.lblNo);
            this.pnlHeader.Controls.Add(this.txtNo);
            this.pnlHeader.Controls.Add(this.lblType);
            this.pnlHeader.Controls.Add(this.txtType);
            this.pnlHeader.Controls.Add(this.lblPostingDate);
            this.pnlHeader.Controls.Add(this.dtpPostingDate);
            this.pnlHeader.Controls.Add(this.lblNarrative);
            this.pnlHeader.Controls.Add(this.txtNarrative);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(900, 70);
            //
            // lblNo
            //
            this.lblNo.Location = new System.Drawing.Point(12, 12);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(40, 18);
            this.lblNo.Text = "No";
            //
            // txtNo
            //
            this.txtNo.Location = new System.Drawing.Point(56, 9);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(80, 21);
            this.txtNo.TabIndex = 0;
            //
            // lblType
            //
            this.lblType.Location = new System.Drawing.Point(150, 12);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(40, 18);
            this.lblType.Text = "Type";
            //
            // txtType
            //
            this.txtType.Location = new System.Drawing.Point(194, 9);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(150, 21);
            this.txtType.TabIndex = 1;
            //
            // lblPostingDate
            //
            this.lblPostingDate.Location = new System.Drawing.Point(360, 12);
            this.lblPostingDate.Name = "lblPostingDate";
            this.lblPostingDate.Size = new System.Drawing.Size(80, 18);
            this.lblPostingDate.Text = "Posting Date";
            //
            // dtpPostingDate
            //
            this.dtpPostingDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpPostingDate.Location = new System.Drawing.Point(444, 9);
            this.dtpPostingDate.Name = "dtpPostingDate";
            this.dtpPostingDate.Size = new System.Drawing.Size(110, 21);
            this.dtpPostingDate.TabIndex = 2;
            //
            // lblNarrative
            //
            this.lblNarrative.Location = new System.Drawing.Point(12, 42);
            this.lblNarrative.Name = "lblNarrative";
            this.lblNarrative.Size = new System.Drawing.Size(60, 18);
            this.lblNarrative.Text = "Narrative";
            //
            // txtNarrative
            //
            this.txtNarrative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNarrative.Location = new System.Drawing.Point(76, 39);
            this.txtNarrative.Name = "txtNarrative";
            this.txtNarrative.Size = new System.Drawing.Size(812, 21);
            this.txtNarrative.TabIndex = 3;
            //
            // dgvLines
            //
            this.dgvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.TabIndex = 4;
            this.dgvLines.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLines_CellEndEdit);
            this.dgvLines.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvLines_UserDeletingRow);
            this.dgvLines.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvLines_UserDeletedRow);
            this.dgvLines.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLines_DataError);
            //
            // pnlFooter
            //
            this.pnlFooter.Controls.Add(this.lblTotalDebit);
            this.pnlFooter.Controls.Add(this.txtTotalDebit);
            this.pnlFooter.Controls.Add(this.lblTotalCredit);
            this.pnlFooter.Controls.Add(this.txtTotalCredit);
            this.pnlFooter.Controls.Add(this.lblDifference);
            this.pnlFooter.Controls.Add(this.txtDifference);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(900, 44);
            //
            // lblTotalDebit
            //
            this.lblTotalDebit.Location = new System.Drawing.Point(12, 14);
            this.lblTotalDebit.Name = "lblTotalDebit";
            this.lblTotalDebit.Size = new System.Drawing.Size(50, 18);
            this.lblTotalDebit.Text = "Debits";
            //
            // txtTotalDebit
            //
            this.txtTotalDebit.Location = new System.Drawing.Point(66, 11);
            this.txtTotalDebit.Name = "txtTotalDebit";
            this.txtTotalDebit.ReadOnly = true;
            this.txtTotalDebit.Size = new System.Drawing.Size(100, 21);
            //
            // lblTotalCredit
            //
            this.lblTotalCredit.Location = new System.Drawing.Point(180, 14);
            this.lblTotalCredit.Name = "lblTotalCredit";
            this.lblTotalCredit.Size = new System.Drawing.Size(50, 18);
            this.lblTotalCredit.Text = "Credits";
            //
            // txtTotalCredit
            //
            this.txtTotalCredit.Location = new System.Drawing.Point(234, 11);
            this.txtTotalCredit.Name = "txtTotalCredit";
            this.txtTotalCredit.ReadOnly = true;
            this.txtTotalCredit.Size = new System.Drawing.Size(100, 21);
            //
            // lblDifference
            //
            this.lblDifference.Location = new System.Drawing.Point(348, 14);
            this.lblDifference.Name = "lblDifference";
            this.lblDifference.Size = new System.Drawing.Size(66, 18);
            this.lblDifference.Text = "Difference";
            //
            // txtDifference
            //
            this.txtDifference.Location = new System.Drawing.Point(418, 11);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(100, 21);
            //
            // btnSave
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(716, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 28);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(808, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmJournalTemplatesFormMode
            //
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);
            this.Name = "frmJournalTemplatesFormMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Journal Template";
            this.Load += new System.EventHandler(this.frmJournalTemplatesFormMode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label lblPostingDate;
        private System.Windows.Forms.DateTimePicker dtpPostingDate;
        private System.Windows.Forms.Label lblNarrative;
        private System.Windows.Forms.TextBox txtNarrative;
        private System.Windows.Forms.DataGridView dgvLines;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblTotalDebit;
        private System.Windows.Forms.TextBox txtTotalDebit;
        private System.Windows.Forms.Label lblTotalCredit;
        private System.Windows.Forms.TextBox txtTotalCredit;
        private System.Windows.Forms.Label lblDifference;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}

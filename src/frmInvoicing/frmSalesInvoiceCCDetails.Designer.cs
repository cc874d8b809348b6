namespace NORNEREN.frmInvoicing
{
    partial class frmSalesInvoiceCCDetails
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
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.lblCCNo = new System.Windows.Forms.Label();
            this.txtCCNo = new System.Windows.Forms.TextBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblInvoiceDate = new System.Windows.Forms.Label();
            this.txtInvoiceDate = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblNumbering = new System.Windows.Forms.Label();
            this.cmbNumbering = new System.Windows.Forms.ComboBox();
            this.lblCondition = new System.Windows.Forms.Label();
            this.cmbCondition = new System.Windows.Forms.ComboBox();
            this.lblInspectedBy = new System.Windows.Forms.Label();
            this.cmbInspectedBy = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvLines = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlDetails
            //
            this.pnlDetails.Controls.Add(this.lblCCNo);
            this.pnlDetails.Controls.Add(this.txtCCNo);
            this.pnlDetails.Controls.Add(this.lblInvoiceNo);
            this.pnlDetails.Controls.Add(this.txtInvoiceNo);
            this.pnlDetails.Controls.Add(this.lblInvoiceDate);
            this.pnlDetails.Controls.Add(this.txtInvoiceDate);
            this.pnlDetails.Controls.Add(this.lblCustomer);
            this.pnlDetails.Controls.Add(this.txtCustomer);
            this.pnlDetails.Controls.Add(this.lblNumbering);
            this.pnlDetails.Controls.Add(this.cmbNumbering);
            this.pnlDetails.Controls.Add(this.lblCondition);
            this.pnlDetails.Controls.Add(this.cmbCondition);
            this.pnlDetails.Controls.Add(this.lblInspectedBy);
            this.pnlDetails.Controls.Add(this.cmbInspectedBy);
            this.pnlDetails.Controls.Add(this.btnSearch);
            this.pnlDetails.Controls.Add(this.btnSave);
            this.pnlDetails.Controls.Add(this.btnClose);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(760, 130);
            //
            // lblCCNo
            //
            this.lblCCNo.Location = new System.Drawing.Point(12, 12);
            this.lblCCNo.Name = "lblCCNo";
            this.lblCCNo.Size = new System.Drawing.Size(90, 18);
            this.lblCCNo.Text = "C of C No";
            //
            // txtCCNo
            //
            this.txtCCNo.Location = new System.Drawing.Point(106, 9);
            this.txtCCNo.Name = "txtCCNo";
            this.txtCCNo.ReadOnly = true;
            this.txtCCNo.Size = new System.Drawing.Size(90, 21);
            //
            // lblInvoiceNo
            //
            this.lblInvoiceNo.Location = new System.Drawing.Point(210, 12);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(70, 18);
            this.lblInvoiceNo.Text = "Invoice No";
            //
            // txtInvoiceNo
            //
            this.txtInvoiceNo.Location = new System.Drawing.Point(284, 9);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Size = new System.Drawing.Size(90, 21);
            //
            // lblInvoiceDate
            //
            this.lblInvoiceDate.Location = new System.Drawing.Point(390, 12);
            this.lblInvoiceDate.Name = "lblInvoiceDate";
            this.lblInvoiceDate.Size = new System.Drawing.Size(80, 18);
            this.lblInvoiceDate.Text = "Invoice Date";
            //
            // txtInvoiceDate
            //
            this.txtInvoiceDate.Location = new System.Drawing.Point(474, 9);
            this.txtInvoiceDate.Name = "txtInvoiceDate";
            this.txtInvoiceDate.ReadOnly = true;
            this.txtInvoiceDate.Size = new System.Drawing.Size(100, 21);
            //
            // lblCustomer
            //
            this.lblCustomer.Location = new System.Drawing.Point(12, 40);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(90, 18);
            this.lblCustomer.Text = "Customer";
            //
            // txtCustomer
            //
            this.txtCustomer.Location = new System.Drawing.Point(106, 37);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(468, 21);
            //
            // lblNumbering
            //
            this.lblNumbering.Location = new System.Drawing.Point(12, 68);
            this.lblNumbering.Name = "lblNumbering";
            this.lblNumbering.Size = new System.Drawing.Size(90, 18);
            this.lblNumbering.Text = "Numbering";
            //
            // cmbNumbering
            //
            this.cmbNumbering.Location = new System.Drawing.Point(106, 65);
            this.cmbNumbering.Name = "cmbNumbering";
            this.cmbNumbering.Size = new System.Drawing.Size(180, 21);
            this.cmbNumbering.TabIndex = 0;
            //
            // lblCondition
            //
            this.lblCondition.Location = new System.Drawing.Point(300, 68);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(70, 18);
            this.lblCondition.Text = "Condition";
            //
            // cmbCondition
            //
            this.cmbCondition.Location = new System.Drawing.Point(374, 65);
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Size = new System.Drawing.Size(200, 21);
            this.cmbCondition.TabIndex = 1;
            //
            // lblInspectedBy
            //
            this.lblInspectedBy.Location = new System.Drawing.Point(12, 96);
            this.lblInspectedBy.Name = "lblInspectedBy";
            this.lblInspectedBy.Size = new System.Drawing.Size(90, 18);
            this.lblInspectedBy.Text = "Inspected By";
            //
            // cmbInspectedBy
            //
            this.cmbInspectedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInspectedBy.Location = new System.Drawing.Point(106, 93);
            this.cmbInspectedBy.Name = "cmbInspectedBy";
            this.cmbInspectedBy.Size = new System.Drawing.Size(250, 21);
            this.cmbInspectedBy.TabIndex = 2;
            //
            // btnSearch
            //
            this.btnSearch.Location = new System.Drawing.Point(600, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(140, 28);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search C of Cs";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(600, 54);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(140, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(600, 88);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(140, 28);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // dgvLines
            //
            this.dgvLines.AllowUserToAddRows = false;
            this.dgvLines.AllowUserToDeleteRows = false;
            this.dgvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.ReadOnly = true;
            this.dgvLines.TabIndex = 6;
            //
            // frmSalesInvoiceCCDetails
            //
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.pnlDetails);
            this.Name = "frmSalesInvoiceCCDetails";
            this.Text = "C of C Details";
            this.Load += new System.EventHandler(this.frmSalesInvoiceCCDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Label lblCCNo;
        private System.Windows.Forms.TextBox txtCCNo;
        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblInvoiceDate;
        private System.Windows.Forms.TextBox txtInvoiceDate;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblNumbering;
        private System.Windows.Forms.ComboBox cmbNumbering;
        private System.Windows.Forms.Label lblCondition;
        private System.Windows.Forms.ComboBox cmbCondition;
        private System.Windows.Forms.Label lblInspectedBy;
        private System.Windows.Forms.ComboBox cmbInspectedBy;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvLines;
    }
}

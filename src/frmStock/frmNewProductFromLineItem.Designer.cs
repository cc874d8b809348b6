namespace NORNEREN.frmStock
{
    partial class frmNewProductFromLineItem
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
            this.lblProductCode = new System.Windows.Forms.Label();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.lblIssueLevel = new System.Windows.Forms.Label();
            this.txtIssueLevel = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblProductType = new System.Windows.Forms.Label();
            this.cmbProductType = new System.Windows.Forms.ComboBox();
            this.lblSalesUOM = new System.Windows.Forms.Label();
            this.txtSalesUOM = new System.Windows.Forms.TextBox();
            this.cbInternalManufacture = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblProductCode
            //
            this.lblProductCode.Location = new System.Drawing.Point(12, 15);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(110, 18);
            this.lblProductCode.Text = "Product Code";
            //
            // txtProductCode
            //
            this.txtProductCode.Location = new System.Drawing.Point(128, 12);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(260, 21);
            this.txtProductCode.TabIndex = 0;
            //
            // lblIssueLevel
            //
            this.lblIssueLevel.Location = new System.Drawing.Point(12, 43);
            this.lblIssueLevel.Name = "lblIssueLevel";
            this.lblIssueLevel.Size = new System.Drawing.Size(110, 18);
            this.lblIssueLevel.Text = "Issue Level";
            //
            // txtIssueLevel
            //
            this.txtIssueLevel.Location = new System.Drawing.Point(128, 40);
            this.txtIssueLevel.Name = "txtIssueLevel";
            this.txtIssueLevel.Size = new System.Drawing.Size(260, 21);
            this.txtIssueLevel.TabIndex = 1;
            //
            // lblDescription
            //
            this.lblDescription.Location = new System.Drawing.Point(12, 71);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(110, 18);
            this.lblDescription.Text = "Description";
            //
            // txtDescription
            //
            this.txtDescription.Location = new System.Drawing.Point(128, 68);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(260, 21);
            this.txtDescription.TabIndex = 2;
            //
            // lblProductType
            //
            this.lblProductType.Location = new System.Drawing.Point(12, 99);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(110, 18);
            this.lblProductType.Text = "Product Type";
            //
            // cmbProductType
            //
            this.cmbProductType.Location = new System.Drawing.Point(128, 96);
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Size = new System.Drawing.Size(260, 21);
            this.cmbProductType.TabIndex = 3;
            //
            // lblSalesUOM
            //
            this.lblSalesUOM.Location = new System.Drawing.Point(12, 127);
            this.lblSalesUOM.Name = "lblSalesUOM";
            this.lblSalesUOM.Size = new System.Drawing.Size(110, 18);
            this.lblSalesUOM.Text = "Sales UOM";
            //
            // txtSalesUOM
            //
            this.txtSalesUOM.Location = new System.Drawing.Point(128, 124);
            this.txtSalesUOM.Name = "txtSalesUOM";
            this.txtSalesUOM.Size = new System.Drawing.Size(260, 21);
            this.txtSalesUOM.TabIndex = 4;
            //
            // cbInternalManufacture
            //
            this.cbInternalManufacture.Location = new System.Drawing.Point(128, 152);
            this.cbInternalManufacture.Name = "cbInternalManufacture";
            this.cbInternalManufacture.Size = new System.Drawing.Size(260, 21);
            this.cbInternalManufacture.TabIndex = 5;
            this.cbInternalManufacture.Text = "Internal Manufacture";
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(128, 186);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(224, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmNewProductFromLineItem
            //
            this.ClientSize = new System.Drawing.Size(410, 228);
            this.Controls.Add(this.lblProductCode);
            this.Controls.Add(this.txtProductCode);
            this.Controls.Add(this.lblIssueLevel);
            this.Controls.Add(this.txtIssueLevel);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblProductType);
            this.Controls.Add(this.cmbProductType);
            this.Controls.Add(this.lblSalesUOM);
            this.Controls.Add(this.txtSalesUOM);
            this.Controls.Add(this.cbInternalManufacture);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewProductFromLineItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Product From Line Item";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.Label lblIssueLevel;
        private System.Windows.Forms.TextBox txtIssueLevel;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblProductType;
        private System.Windows.Forms.ComboBox cmbProductType;
        private System.Windows.Forms.Label lblSalesUOM;
        private System.Windows.Forms.TextBox txtSalesUOM;
        public System.Windows.Forms.CheckBox cbInternalManufacture;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}

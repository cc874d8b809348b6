namespace NORNEREN.frmStock
{
    partial class frmProductCodeGenerator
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
            this.lblPrefix = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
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
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblPrefix
            //
            this.lblPrefix.Location = new System.Drawing.Point(12, 15);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(110, 18);
            this.lblPrefix.Text = "Code Prefix";
            //
            // txtPrefix
            //
            this.txtPrefix.Location = new System.Drawing.Point(128, 12);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(260, 21);
            this.txtPrefix.TabIndex = 0;
            //
            // lblProductCode
            //
            this.lblProductCode.Location = new System.Drawing.Point(12, 43);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(110, 18);
            this.lblProductCode.Text = "Product Code";
            //
            // txtProductCode
            //
            this.txtProductCode.Location = new System.Drawing.Point(128, 40);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(260, 21);
            this.txtProductCode.TabIndex = 1;
            //
            // lblIssueLevel
            //
            this.lblIssueLevel.Location = new System.Drawing.Point(12, 71);
            this.lblIssueLevel.Name = "lblIssueLevel";
            this.lblIssueLevel.Size = new System.Drawing.Size(110, 18);
            this.lblIssueLevel.Text = "Issue Level";
            //
            // txtIssueLevel
            //
            this.txtIssueLevel.Location = new System.Drawing.Point(128, 68);
            this.txtIssueLevel.Name = "txtIssueLevel";
            this.txtIssueLevel.Size = new System.Drawing.Size(260, 21);
            this.txtIssueLevel.TabIndex = 2;
            //
            // lblDescription
            //
            this.lblDescription.Location = new System.Drawing.Point(12, 99);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(110, 18);
            this.lblDescription.Text = "Description";
            //
            // txtDescription
            //
            this.txtDescription.Location = new System.Drawing.Point(128, 96);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(260, 21);
            this.txtDescription.TabIndex = 3;
            //
            // lblProductType
            //
            this.lblProductType.Location = new System.Drawing.Point(12, 127);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(110, 18);
            this.lblProductType.Text = "Product Type";
            //
            // cmbProductType
            //
            this.cmbProductType.Location = new System.Drawing.Point(128, 124);
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Size = new System.Drawing.Size(260, 21);
            this.cmbProductType.TabIndex = 4;
            //
            // lblSalesUOM
            //
            this.lblSalesUOM.Location = new System.Drawing.Point(12, 155);
            this.lblSalesUOM.Name = "lblSalesUOM";
            this.lblSalesUOM.Size = new System.Drawing.Size(110, 18);
            this.lblSalesUOM.Text = "Sales UOM";
            //
            // txtSalesUOM
            //
            this.txtSalesUOM.Location = new System.Drawing.Point(128, 152);
            this.txtSalesUOM.Name = "txtSalesUOM";
            this.txtSalesUOM.Size = new System.Drawing.Size(260, 21);
            this.txtSalesUOM.TabIndex = 5;
            //
            // cbInternalManufacture
            //
            this.cbInternalManufacture.Location = new System.Drawing.Point(128, 180);
            this.cbInternalManufacture.Name = "cbInternalManufacture";
            this.cbInternalManufacture.Size = new System.Drawing.Size(260, 21);
            this.cbInternalManufacture.TabIndex = 6;
            this.cbInternalManufacture.Text = "Internal Manufacture";
            //
            // btnGenerate
            //
            this.btnGenerate.Location = new System.Drawing.Point(128, 214);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(90, 28);
            this.btnGenerate.TabIndex = 7;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            //
            // btnCreate
            //
            this.btnCreate.Location = new System.Drawing.Point(224, 214);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(90, 28);
            this.btnCreate.TabIndex = 8;
            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(320, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmProductCodeGenerator
            //
            this.ClientSize = new System.Drawing.Size(410, 256);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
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
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductCodeGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Product Code Generator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtPrefix;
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
        private System.Windows.Forms.CheckBox cbInternalManufacture;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCancel;
    }
}

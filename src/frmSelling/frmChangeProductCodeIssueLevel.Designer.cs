namespace NORNEREN.frmSelling
{
    partial class frmChangeProductCodeIssueLevel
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
            this.btnLookupProduct = new System.Windows.Forms.Button();
            this.lblIssueLevel = new System.Windows.Forms.Label();
            this.txtIssueLevel = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblProductCode
            //
            this.lblProductCode.AutoSize = true;
            this.lblProductCode.Location = new System.Drawing.Point(12, 15);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Text = "Product Code";
            //
            // txtProductCode
            //
            this.txtProductCode.Location = new System.Drawing.Point(100, 12);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(180, 20);
            //
            // btnLookupProduct
            //
            this.btnLookupProduct.Location = new System.Drawing.Point(285, 10);
            this.btnLookupProduct.Name = "btnLookupProduct";
            this.btnLookupProduct.Size = new System.Drawing.Size(30, 23);
            this.btnLookupProduct.Text = "...";
            this.btnLookupProduct.Click += new System.EventHandler(this.btnLookupProduct_Click);
            //
            // lblIssueLevel
            //
            this.lblIssueLevel.AutoSize = true;
            this.lblIssueLevel.Location = new System.Drawing.Point(12, 45);
            this.lblIssueLevel.Name = "lblIssueLevel";
            this.lblIssueLevel.Text = "Issue Level";
            //
            // txtIssueLevel
            //
            this.txtIssueLevel.Location = new System.Drawing.Point(100, 42);
            this.txtIssueLevel.Name = "txtIssueLevel";
            this.txtIssueLevel.Size = new System.Drawing.Size(80, 20);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(159, 75);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(240, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            //
            // frmChangeProductCodeIssueLevel
            //
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 112);
            this.Controls.Add(this.lblProductCode);
            this.Controls.Add(this.txtProductCode);
            this.Controls.Add(this.btnLookupProduct);
            this.Controls.Add(this.lblIssueLevel);
            this.Controls.Add(this.txtIssueLevel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmChangeProductCodeIssueLevel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Product Code / Issue Level";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.Button btnLookupProduct;
        private System.Windows.Forms.Label lblIssueLevel;
        private System.Windows.Forms.TextBox txtIssueLevel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}

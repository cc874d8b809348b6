namespace NORNEREN.frmQuality
{
    partial class frmConcessions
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
            this.pnlHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNo = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.lblDateRaised = new System.Windows.Forms.Label();
            this.txtDateRaised = new System.Windows.Forms.TextBox();
            this.lblSalesOrder = new System.Windows.Forms.Label();
            this.txtSalesOrder = new System.Windows.Forms.TextBox();
            this.lblRaisedBy = new System.Windows.Forms.Label();
            this.txtRaisedBy = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvDetails = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Height = 36;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Controls.Add(this.lblNo);
            this.pnlHeader.Controls.Add(this.txtNo);
            this.pnlHeader.Controls.Add(this.lblDateRaised);
            this.pnlHeader.Controls.Add(this.txtDateRaised);
            this.pnlHeader.Controls.Add(this.lblSalesOrder);
            this.pnlHeader.Controls.Add(this.txtSalesOrder);
            this.pnlHeader.Controls.Add(this.lblRaisedBy);
            this.pnlHeader.Controls.Add(this.txtRaisedBy);
            this.pnlHeader.Controls.Add(this.btnSave);
            //
            // header labels and boxes
            //
            this.lblNo.AutoSize = true;
            this.lblNo.Text = "Concession No";
            this.txtNo.Name = "txtNo";
            this.txtNo.ReadOnly = true;
            this.txtNo.Width = 60;
            this.lblDateRaised.AutoSize = true;
            this.lblDateRaised.Text = "Date Raised";
            this.txtDateRaised.Name = "txtDateRaised";
            this.txtDateRaised.ReadOnly = true;
            this.txtDateRaised.Width = 80;
            this.lblSalesOrder.AutoSize = true;
            this.lblSalesOrder.Text = "Sales Order";
            this.txtSalesOrder.Name = "txtSalesOrder";
            this.txtSalesOrder.ReadOnly = true;
            this.txtSalesOrder.Width = 60;
            this.lblRaisedBy.AutoSize = true;
            this.lblRaisedBy.Text = "Raised By";
            this.txtRaisedBy.Name = "txtRaisedBy";
            this.txtRaisedBy.ReadOnly = true;
            this.txtRaisedBy.Width = 150;
            //
            // btnSave
            //
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // dgvDetails
            //
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.Name = "dgvDetails";
            //
            // frmConcessions
            //
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.pnlHeader);
            this.Name = "frmConcessions";
            this.Text = "Quality - Concessions";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel pnlHeader;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.Label lblDateRaised;
        private System.Windows.Forms.TextBox txtDateRaised;
        private System.Windows.Forms.Label lblSalesOrder;
        private System.Windows.Forms.TextBox txtSalesOrder;
        private System.Windows.Forms.Label lblRaisedBy;
        private System.Windows.Forms.TextBox txtRaisedBy;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvDetails;
    }
}

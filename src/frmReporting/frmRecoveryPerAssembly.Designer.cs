namespace NORNEREN.frmReporting
{
    partial class frmRecoveryPerAssembly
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
            this.gridView1 = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTop = new System.Windows.Forms.FlowLayoutPanel();
            this.lblUnitPrice = new System.Windows.Forms.Label();
            this.txtUnitPrice = new System.Windows.Forms.TextBox();
            this.lblRecSales = new System.Windows.Forms.Label();
            this.txtRecSales = new System.Windows.Forms.TextBox();
            this.lblTotalBOM = new System.Windows.Forms.Label();
            this.txtTotalBOM = new System.Windows.Forms.TextBox();
            this.lblBOMBaseTotal = new System.Windows.Forms.Label();
            this.txtBOMBaseTotal = new System.Windows.Forms.TextBox();
            this.lblTotalXS = new System.Windows.Forms.Label();
            this.txtTotalXS = new System.Windows.Forms.TextBox();
            this.lblXSBaseTotal = new System.Windows.Forms.Label();
            this.txtXSBaseTotal = new System.Windows.Forms.TextBox();
            this.lblTotalSCM = new System.Windows.Forms.Label();
            this.txtTotalSCM = new System.Windows.Forms.TextBox();
            this.lblSCMBaseTotal = new System.Windows.Forms.Label();
            this.txtSCMBaseTotal = new System.Windows.Forms.TextBox();
            this.lblTotalSCP = new System.Windows.Forms.Label();
            this.txtTotalSCP = new System.Windows.Forms.TextBox();
            this.lblSCPBaseTotal = new System.Windows.Forms.Label();
            this.txtSCPBaseTotal = new System.Windows.Forms.TextBox();
            this.lblEstLabourTotal = new System.Windows.Forms.Label();
            this.txtEstLabourTotal = new System.Windows.Forms.TextBox();
            this.lblActLabourTotal = new System.Windows.Forms.Label();
            this.txtActLabourTotal = new System.Windows.Forms.TextBox();
            this.lblTotalLabour = new System.Windows.Forms.Label();
            this.txtTotalLabour = new System.Windows.Forms.TextBox();
            this.lblRecoveryPercent = new System.Windows.Forms.Label();
            this.txtRecoveryPercent = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            //
            // gridView1
            //
            this.gridView1.AllowUserToAddRows = false;
            this.gridView1.ReadOnly = true;
            this.gridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView1.Name = "gridView1";
            this.gridView1.TabIndex = 0;
            //
            // pnlTop
            //
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 96;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(4);
            this.pnlTop.Controls.Add(this.lblUnitPrice);
            this.pnlTop.Controls.Add(this.txtUnitPrice);
            this.pnlTop.Controls.Add(this.lblRecSales);
            this.pnlTop.Controls.Add(this.txtRecSales);
            this.pnlTop.Controls.Add(this.lblTotalBOM);
            this.pnlTop.Controls.Add(this.txtTotalBOM);
            this.pnlTop.Controls.Add(this.lblBOMBaseTotal);
            this.pnlTop.Controls.Add(this.txtBOMBaseTotal);
            this.pnlTop.Controls.Add(this.lblTotalXS);
            this.pnlTop.Controls.Add(this.txtTotalXS);
            this.pnlTop.Controls.Add(this.lblXSBaseTotal);
            this.pnlTop.Controls.Add(this.txtXSBaseTotal);
            this.pnlTop.Controls.Add(this.lblTotalSCM);
            this.pnlTop.Controls.Add(this.txtTotalSCM);
            this.pnlTop.Controls.Add(this.lblSCMBaseTotal);
            this.pnlTop.Controls.Add(this.txtSCMBaseTotal);
            this.pnlTop.Controls.Add(this.lblTotalSCP);
            this.pnlTop.Controls.Add(this.txtTotalSCP);
            this.pnlTop.Controls.Add(this.lblSCPBaseTotal);
            this.pnlTop.Controls.Add(this.txtSCPBaseTotal);
            this.pnlTop.Controls.Add(this.lblEstLabourTotal);
            this.pnlTop.Controls.Add(this.txtEstLabourTotal);
            this.pnlTop.Controls.Add(this.lblActLabourTotal);
            this.pnlTop.Controls.Add(this.txtActLabourTotal);
            this.pnlTop.Controls.Add(this.lblTotalLabour);
            this.pnlTop.Controls.Add(this.txtTotalLabour);
            this.pnlTop.Controls.Add(this.lblRecoveryPercent);
            this.pnlTop.Controls.Add(this.txtRecoveryPercent);
            //
            // lblUnitPrice
            //
            this.lblUnitPrice.AutoSize = true;
            this.lblUnitPrice.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblUnitPrice.Name = "lblUnitPrice";
            this.lblUnitPrice.Text = "Unit Price";
            //
            // txtUnitPrice
            //
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Size = new System.Drawing.Size(80, 21);
            this.txtUnitPrice.TabIndex = 1;
            //
            // lblRecSales
            //
            this.lblRecSales.AutoSize = true;
            this.lblRecSales.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblRecSales.Name = "lblRecSales";
            this.lblRecSales.Text = "Sales";
            //
            // txtRecSales
            //
            this.txtRecSales.Name = "txtRecSales";
            this.txtRecSales.Size = new System.Drawing.Size(80, 21);
            this.txtRecSales.TabIndex = 2;
            //
            // lblTotalBOM
            //
            this.lblTotalBOM.AutoSize = true;
            this.lblTotalBOM.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTotalBOM.Name = "lblTotalBOM";
            this.lblTotalBOM.Text = "BOM";
            //
            // txtTotalBOM
            //
            this.txtTotalBOM.Name = "txtTotalBOM";
            this.txtTotalBOM.Size = new System.Drawing.Size(80, 21);
            this.txtTotalBOM.TabIndex = 3;
            //
            // lblBOMBaseTotal
            //
            this.lblBOMBaseTotal.AutoSize = true;
            this.lblBOMBaseTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblBOMBaseTotal.Name = "lblBOMBaseTotal";
            this.lblBOMBaseTotal.Text = "BOM Base";
            //
            // txtBOMBaseTotal
            //
            this.txtBOMBaseTotal.Name = "txtBOMBaseTotal";
            this.txtBOMBaseTotal.Size = new System.Drawing.Size(80, 21);
            this.txtBOMBaseTotal.TabIndex = 4;
            //
            // lblTotalXS
            //
            this.lblTotalXS.AutoSize = true;
            this.lblTotalXS.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTotalXS.Name = "lblTotalXS";
            this.lblTotalXS.Text = "XS";
            //
            // txtTotalXS
            //
            this.txtTotalXS.Name = "txtTotalXS";
            this.txtTotalXS.Size = new System.Drawing.Size(80, 21);
            this.txtTotalXS.TabIndex = 5;
            //
            // lblXSBaseTotal
            //
            this.lblXSBaseTotal.AutoSize = true;
            this.lblXSBaseTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblXSBaseTotal.Name = "lblXSBaseTotal";
            this.lblXSBaseTotal.Text = "XS Base";
            //
            // txtXSBaseTotal
            //
            this.txtXSBaseTotal.Name = "txtXSBaseTotal";
            this.txtXSBaseTotal.Size = new System.Drawing.Size(80, 21);
            this.txtXSBaseTotal.TabIndex = 6;
            //
            // lblTotalSCM
            //
            this.lblTotalSCM.AutoSize = true;
            this.lblTotalSCM.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTotalSCM.Name = "lblTotalSCM";
            this.lblTotalSCM.Text = "SCM";
            //
            // txtTotalSCM
            //
            this.txtTotalSCM.Name = "txtTotalSCM";
            this.txtTotalSCM.Size = new System.Drawing.Size(80, 21);
            this.txtTotalSCM.TabIndex = 7;
            //
            // lblSCMBaseTotal
            //
            this.lblSCMBaseTotal.AutoSize = true;
            this.lblSCMBaseTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblSCMBaseTotal.Name = "lblSCMBaseTotal";
            this.lblSCMBaseTotal.Text = "SCM Base";
            //
            // txtSCMBaseTotal
            //
            this.txtSCMBaseTotal.Name = "txtSCMBaseTotal";
            this.txtSCMBaseTotal.Size = new System.Drawing.Size(80, 21);
            this.txtSCMBaseTotal.TabIndex = 8;
            //
            // lblTotalSCP
            //
            this.lblTotalSCP.AutoSize = true;
            this.lblTotalSCP.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTotalSCP.Name = "lblTotalSCP";
            this.lblTotalSCP.Text = "SCP";
            //
            // txtTotalSCP
            //
            this.txtTotalSCP.Name = "txtTotalSCP";
            this.txtTotalSCP.Size = new System.Drawing.Size(80, 21);
            this.txtTotalSCP.TabIndex = 9;
            //
            // lblSCPBaseTotal
            //
            this.lblSCPBaseTotal.AutoSize = true;
            this.lblSCPBaseTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblSCPBaseTotal.Name = "lblSCPBaseTotal";
            this.lblSCPBaseTotal.Text = "SCP Base";
            //
            // txtSCPBaseTotal
            //
            this.txtSCPBaseTotal.Name = "txtSCPBaseTotal";
            this.txtSCPBaseTotal.Size = new System.Drawing.Size(80, 21);
            this.txtSCPBaseTotal.TabIndex = 10;
            //
            // lblEstLabourTotal
            //
            this.lblEstLabourTotal.AutoSize = true;
            this.lblEstLabourTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblEstLabourTotal.Name = "lblEstLabourTotal";
            this.lblEstLabourTotal.Text = "Est. Labour";
            //
            // txtEstLabourTotal
            //
            this.txtEstLabourTotal.Name = "txtEstLabourTotal";
            this.txtEstLabourTotal.Size = new System.Drawing.Size(80, 21);
            this.txtEstLabourTotal.TabIndex = 11;
            //
            // lblActLabourTotal
            //
            this.lblActLabourTotal.AutoSize = true;
            this.lblActLabourTotal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblActLabourTotal.Name = "lblActLabourTotal";
            this.lblActLabourTotal.Text = "Act. Labour";
            //
            // txtActLabourTotal
            //
            this.txtActLabourTotal.Name = "txtActLabourTotal";
            this.txtActLabourTotal.Size = new System.Drawing.Size(80, 21);
            this.txtActLabourTotal.TabIndex = 12;
            //
            // lblTotalLabour
            //
            this.lblTotalLabour.AutoSize = true;
            this.lblTotalLabour.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTotalLabour.Name = "lblTotalLabour";
            this.lblTotalLabour.Text = "Labour";
            //
            // txtTotalLabour
            //
            this.txtTotalLabour.Name = "txtTotalLabour";
            this.txtTotalLabour.Size = new System.Drawing.Size(80, 21);
            this.txtTotalLabour.TabIndex = 13;
            //
            // lblRecoveryPercent
            //
            this.lblRecoveryPercent.AutoSize = true;
            this.lblRecoveryPercent.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblRecoveryPercent.Name = "lblRecoveryPercent";
            this.lblRecoveryPercent.Text = "Recovery %";
            //
            // txtRecoveryPercent
            //
            this.txtRecoveryPercent.Name = "txtRecoveryPercent";
            this.txtRecoveryPercent.Size = new System.Drawing.Size(80, 21);
            this.txtRecoveryPercent.TabIndex = 14;
            //
            // pnlButtons
            //
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Controls.Add(this.btnClose);
            //
            // btnClose
            //
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 28);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmRecoveryPerAssembly
            //
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gridView1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmRecoveryPerAssembly";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recovery Per Assembly";
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.DataGridView gridView1;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.FlowLayoutPanel pnlTop;
        private System.Windows.Forms.Label lblUnitPrice;
        public System.Windows.Forms.TextBox txtUnitPrice;
        private System.Windows.Forms.Label lblRecSales;
        public System.Windows.Forms.TextBox txtRecSales;
        private System.Windows.Forms.Label lblTotalBOM;
        public System.Windows.Forms.TextBox txtTotalBOM;
        private System.Windows.Forms.Label lblBOMBaseTotal;
        public System.Windows.Forms.TextBox txtBOMBaseTotal;
        private System.Windows.Forms.Label lblTotalXS;
        public System.Windows.Forms.TextBox txtTotalXS;
        private System.Windows.Forms.Label lblXSBaseTotal;
        public System.Windows.Forms.TextBox txtXSBaseTotal;
        private System.Windows.Forms.Label lblTotalSCM;
        public System.Windows.Forms.TextBox txtTotalSCM;
        private System.Windows.Forms.Label lblSCMBaseTotal;
        public System.Windows.Forms.TextBox txtSCMBaseTotal;
        private System.Windows.Forms.Label lblTotalSCP;
        public System.Windows.Forms.TextBox txtTotalSCP;
        private System.Windows.Forms.Label lblSCPBaseTotal;
        public System.Windows.Forms.TextBox txtSCPBaseTotal;
        private System.Windows.Forms.Label lblEstLabourTotal;
        public System.Windows.Forms.TextBox txtEstLabourTotal;
        private System.Windows.Forms.Label lblActLabourTotal;
        public System.Windows.Forms.TextBox txtActLabourTotal;
        private System.Windows.Forms.Label lblTotalLabour;
        public System.Windows.Forms.TextBox txtTotalLabour;
        private System.Windows.Forms.Label lblRecoveryPercent;
        public System.Windows.Forms.TextBox txtRecoveryPercent;
        private System.Windows.Forms.Button btnClose;
    }
}

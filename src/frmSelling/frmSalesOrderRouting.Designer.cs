namespace NORNEREN.frmSelling
{
    partial class frmSalesOrderRouting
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

        private System.Windows.Forms.Label addLabel(string text)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Text = text;
            label.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            return label;
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.FlowLayoutPanel();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.txtRoutingCost = new System.Windows.Forms.TextBox();
            this.txtBOMCost = new System.Windows.Forms.TextBox();
            this.txtBasePrice = new System.Windows.Forms.TextBox();
            this.txtMarkup = new System.Windows.Forms.TextBox();
            this.txtUnitPrice = new System.Windows.Forms.TextBox();
            this.cbComplete = new System.Windows.Forms.CheckBox();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRoutings = new System.Windows.Forms.TabPage();
            this.tabBOMs = new System.Windows.Forms.TabPage();
            this.dgvRoutings = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvBOMs = new NORNEREN.Common_Code.BoundDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBOMs)).BeginInit();
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 34;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Controls.Add(addLabel("Product"));
            this.pnlTop.Controls.Add(this.txtProductCode);
            this.pnlTop.Controls.Add(addLabel("Qty"));
            this.pnlTop.Controls.Add(this.txtQty);
            this.pnlTop.Controls.Add(addLabel("Description"));
            this.pnlTop.Controls.Add(this.txtDescription);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.ReadOnly = true;
            this.txtProductCode.Width = 160;
            this.txtQty.Name = "txtQty";
            this.txtQty.ReadOnly = true;
            this.txtQty.Width = 60;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Width = 400;
            //
            // pnlBottom
            //
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 34;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Controls.Add(addLabel("Routing Cost"));
            this.pnlBottom.Controls.Add(this.txtRoutingCost);
            this.pnlBottom.Controls.Add(addLabel("BOM Cost"));
            this.pnlBottom.Controls.Add(this.txtBOMCost);
            this.pnlBottom.Controls.Add(addLabel("Base Price"));
            this.pnlBottom.Controls.Add(this.txtBasePrice);
            this.pnlBottom.Controls.Add(addLabel("Markup %"));
            this.pnlBottom.Controls.Add(this.txtMarkup);
            this.pnlBottom.Controls.Add(addLabel("Unit Price"));
            this.pnlBottom.Controls.Add(this.txtUnitPrice);
            this.pnlBottom.Controls.Add(this.cbComplete);
            this.pnlBottom.Controls.Add(this.btnDeleteRow);
            this.txtRoutingCost.Name = "txtRoutingCost";
            this.txtRoutingCost.ReadOnly = true;
            this.txtRoutingCost.Width = 80;
            this.txtBOMCost.Name = "txtBOMCost";
            this.txtBOMCost.ReadOnly = true;
            this.txtBOMCost.Width = 80;
            this.txtBasePrice.Name = "txtBasePrice";
            this.txtBasePrice.ReadOnly = true;
            this.txtBasePrice.Width = 80;
            this.txtMarkup.Name = "txtMarkup";
            this.txtMarkup.Width = 60;
            this.txtMarkup.TextChanged += new System.EventHandler(this.txtMarkup_TextChanged);
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.ReadOnly = true;
            this.txtUnitPrice.Width = 80;
            //
            // cbComplete
            //
            this.cbComplete.AutoSize = true;
            this.cbComplete.Name = "cbComplete";
            this.cbComplete.Text = "Routing Complete";
            this.cbComplete.CheckedChanged += new System.EventHandler(this.cbComplete_CheckedChanged);
            //
            // btnDeleteRow
            //
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(100, 25);
            this.btnDeleteRow.Text = "Delete Row";
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabRoutings);
            this.tabControl1.Controls.Add(this.tabBOMs);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabRoutings.Controls.Add(this.dgvRoutings);
            this.tabRoutings.Name = "tabRoutings";
            this.tabRoutings.Text = "Routing";
            this.tabBOMs.Controls.Add(this.dgvBOMs);
            this.tabBOMs.Name = "tabBOMs";
            this.tabBOMs.Text = "Bill of Materials";
            //
            // dgvRoutings
            //
            this.dgvRoutings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRoutings.Name = "dgvRoutings";
            this.dgvRoutings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            //
            // dgvBOMs
            //
            this.dgvBOMs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBOMs.Name = "dgvBOMs";
            this.dgvBOMs.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            //
            // frmSalesOrderRouting
            //
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmSalesOrderRouting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sales Order Line Routing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSalesOrderRouting_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBOMs)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel pnlTop;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.FlowLayoutPanel pnlBottom;
        private System.Windows.Forms.TextBox txtRoutingCost;
        private System.Windows.Forms.TextBox txtBOMCost;
        private System.Windows.Forms.TextBox txtBasePrice;
        public System.Windows.Forms.TextBox txtMarkup;
        private System.Windows.Forms.TextBox txtUnitPrice;
        public System.Windows.Forms.CheckBox cbComplete;
        private System.Windows.Forms.Button btnDeleteRow;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabRoutings;
        private System.Windows.Forms.TabPage tabBOMs;
        private System.Windows.Forms.DataGridView dgvRoutings;
        private System.Windows.Forms.DataGridView dgvBOMs;
    }
}

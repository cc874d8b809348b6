/*
 * Shows the supplier's purchase orders that are not cancelled, highest PO_ID first, and reports
 * the user's choice through selection once the form closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing.PurchasingHelpers
{
    /// <summary>
    /// Chooses where new purchase-order lines for a supplier go: one of the supplier's purchase orders
    /// that are not cancelled, or a new one. selection is the chosen PO_ID, -1 for a new PO, 0 when closed.
    /// </summary>
    public class frmSelectNewPurchaseOrder : Form
    {
        public int selection;
        public DataGridView dgvPurchaseOrders;
        private Panel pnlButtons;
        private Button btnUseSelected;
        private Button btnNewPO;
        private readonly DataTable dtPurchaseOrders = new DataTable();

        public frmSelectNewPurchaseOrder(int supplierId)
        {
            InitializeComponent();
            this.Text = "Purchase Order for " + Common.getCompanyName(supplierId);
            Common.fillDataTable(dtPurchaseOrders,
                "SELECT PO_ID, Purchase_Order_Date AS PO_Date, Supplier_Reference, Date_Required FROM tblPurchaseOrderHeaders " +
                "WHERE Company_No = @supplierId AND ISNULL(Cancelled_Unused, 0) = 0 ORDER BY PO_ID DESC",
                new SqlParameter("@supplierId", supplierId));
            dgvPurchaseOrders.DataSource = dtPurchaseOrders;
            // With no orders there is nothing to add to, so only New Purchase Order can be used.
            btnUseSelected.Enabled = dtPurchaseOrders.Rows.Count > 0;
        }

        private void InitializeComponent()
        {
            this.dgvPurchaseOrders = new DataGridView();
            this.pnlButtons = new Panel();
            this.btnUseSelected = new Button();
            this.btnNewPO = new Button();
            this.dgvPurchaseOrders.Dock = DockStyle.Fill;
            this.dgvPurchaseOrders.ReadOnly = true;
            this.dgvPurchaseOrders.AllowUserToAddRows = false;
            this.dgvPurchaseOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPurchaseOrders.MultiSelect = false;
            this.dgvPurchaseOrders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPurchaseOrders.Name = "dgvPurchaseOrders";
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Controls.AddRange(new Control[] { this.btnUseSelected, this.btnNewPO });
            this.btnUseSelected.Location = new Point(8, 7);
            this.btnUseSelected.Size = new Size(150, 26);
            this.btnUseSelected.Text = "Add To Selected PO";
            this.btnUseSelected.Name = "btnUseSelected";
            this.btnUseSelected.Click += new EventHandler(this.btnUseSelected_Click);
            this.btnNewPO.Location = new Point(166, 7);
            this.btnNewPO.Size = new Size(150, 26);
            this.btnNewPO.Text = "New Purchase Order";
            this.btnNewPO.Name = "btnNewPO";
            this.btnNewPO.Click += new EventHandler(this.btnNewPO_Click);
            this.ClientSize = new Size(500, 280);
            this.Controls.Add(this.dgvPurchaseOrders);
            this.Controls.Add(this.pnlButtons);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSelectNewPurchaseOrder";
        }

        private void btnUseSelected_Click(object sender, EventArgs e)
        {
            // Without a current row a message is shown and the form stays open with selection
            // unchanged.
            if (dgvPurchaseOrders.CurrentRow == null)
            {
                MessageBox.Show("Please select a purchase order.");
                return;
            }
            // Reads the cell of the bound PO_ID column, so the query must keep selecting PO_ID
            // under that name.
            selection = Convert.ToInt32(dgvPurchaseOrders.CurrentRow.Cells["PO_ID"].Value);
            Close();
        }

        private void btnNewPO_Click(object sender, EventArgs e)
        {
            selection = -1;
            Close();
        }
    }
}

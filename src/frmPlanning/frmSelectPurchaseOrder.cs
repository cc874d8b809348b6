/*
 * Loads into a single-select grid the distinct purchase orders whose required deliveries name the
 * given production order and routing stage, with the highest PO_ID first. The user picks one by
 * double-clicking a row or by pressing the button. Either way, the PO_ID of the current row is
 * stored in selectedRecord and the form closes. If nothing is chosen, selectedRecord stays 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Picks one of the purchase orders raised for a stage of a production order (through the
    /// required deliveries that name the order and stage). selectedRecord is the chosen PO_ID, 0 for none.
    /// </summary>
    public class frmSelectPurchaseOrder : Form
    {
        /// <summary>
        /// This is set only in btnSelect_Click, so a caller that finds 0 knows the window closed
        /// without a choice.
        /// </summary>
        public int selectedRecord;
        public DataGridView dgvPurchaseOrders;
        private Button btnSelect;
        private readonly DataTable dtPurchaseOrders = new DataTable();

        public frmSelectPurchaseOrder(string PRO_ID, string stage)
        {
            InitializeComponent();
            this.Text = "Purchase Orders for PRO " + PRO_ID + " stage " + stage;
            int proId, stageNo;
            // If the id or the stage does not parse, TryParse leaves the value at 0, and that 0 is
            // what the query receives.
            int.TryParse(PRO_ID, out proId);
            int.TryParse(stage, out stageNo);
            // DISTINCT keeps a purchase order to one row even when several of its delivery lines
            // name this stage. The LEFT JOIN keeps an order that has no matching company, with its
            // Supplier left empty.
            Common.fillDataTable(dtPurchaseOrders,
                "SELECT DISTINCT tblPurchaseOrderHeaders.PO_ID, tblCompanies.Company_Name AS Supplier, tblPurchaseOrderHeaders.Purchase_Order_Date AS PO_Date " +
                "FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID " +
                "INNER JOIN tblPurchaseOrderHeaders ON tblPurchaseOrderDetails.PO_ID = tblPurchaseOrderHeaders.PO_ID " +
                "LEFT JOIN tblCompanies ON tblPurchaseOrderHeaders.Company_No = tblCompanies.Company_ID " +
                "WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = @proId AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = @stage ORDER BY tblPurchaseOrderHeaders.PO_ID DESC",
                new SqlParameter("@proId", proId), new SqlParameter("@stage", stageNo));
            dgvPurchaseOrders.DataSource = dtPurchaseOrders;
            // The message appears while the form is being built, before it is shown; the form
            // still opens with an empty grid.
            if (dtPurchaseOrders.Rows.Count == 0)
            {
                MessageBox.Show("No purchase orders have been raised for this stage.");
            }
        }

        private void InitializeComponent()
        {
            this.dgvPurchaseOrders = new DataGridView();
            this.btnSelect = new Button();
            this.dgvPurchaseOrders.Dock = DockStyle.Fill;
            this.dgvPurchaseOrders.ReadOnly = true;
            this.dgvPurchaseOrders.AllowUserToAddRows = false;
            this.dgvPurchaseOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPurchaseOrders.MultiSelect = false;
            this.dgvPurchaseOrders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPurchaseOrders.Name = "dgvPurchaseOrders";
            this.dgvPurchaseOrders.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPurchaseOrders_CellDoubleClick);
            this.btnSelect.Dock = DockStyle.Bottom;
            this.btnSelect.Height = 30;
            this.btnSelect.Text = "Open Selected";
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.ClientSize = new Size(460, 260);
            this.Controls.Add(this.dgvPurchaseOrders);
            this.Controls.Add(this.btnSelect);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSelectPurchaseOrder";
        }

        private void dgvPurchaseOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was double-clicked, and that must not count
            // as a choice.
            if (e.RowIndex >= 0)
            {
                btnSelect_Click(sender, e);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (dgvPurchaseOrders.CurrentRow == null)
            {
                MessageBox.Show("Please select a purchase order.");
                return;
            }
            // The PO_ID cell is found by the column name the grid generated from the query.
            selectedRecord = Convert.ToInt32(dgvPurchaseOrders.CurrentRow.Cells["PO_ID"].Value);
            // The form closes without setting a DialogResult, so the caller has to read
            // selectedRecord.
            Close();
        }
    }
}

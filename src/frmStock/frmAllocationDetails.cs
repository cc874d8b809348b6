/*
 * Shows one stock transaction's allocations in a read-only grid. The rows are loaded once from the
 * constructor, and a label underneath sums their quantities. Each allocation row points at a table
 * name and an object ID. The query turns that pair into a readable order reference.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Lists what one stock transaction is allocated to (tblStockTransactions_tblAllocationObjects): the sales
    /// order delivery or production order BOM line, the order it belongs to and the quantity.
    /// </summary>
    public class frmAllocationDetails : Form
    {
        private readonly int transactionID;

        private DataGridView dgvAllocations;
        private Label lblTotal;

        public frmAllocationDetails(int Transaction_ID)
        {
            transactionID = Transaction_ID;
            InitializeComponent();
            // Puts the transaction ID in the caption so that several open dialogs can be told
            // apart.
            Text = "Stock - Transaction " + transactionID + " Allocations";
            loadAllocations();
        }

        private void InitializeComponent()
        {
            this.dgvAllocations = new DataGridView();
            this.lblTotal = new Label();
            this.dgvAllocations.Dock = DockStyle.Fill;
            this.dgvAllocations.ReadOnly = true;
            this.dgvAllocations.AllowUserToAddRows = false;
            this.dgvAllocations.AllowUserToDeleteRows = false;
            this.dgvAllocations.RowHeadersVisible = false;
            this.dgvAllocations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAllocations.Name = "dgvAllocations";
            this.lblTotal.Dock = DockStyle.Bottom;
            this.lblTotal.Height = 22;
            this.lblTotal.TextAlign = ContentAlignment.MiddleRight;
            this.lblTotal.Name = "lblTotal";
            this.ClientSize = new Size(520, 260);
            this.Controls.Add(this.dgvAllocations);
            this.Controls.Add(this.lblTotal);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.Name = "frmAllocationDetails";
        }

        private void loadAllocations()
        {
            DataTable dtAllocations = new DataTable();
            // For a sales order delivery, the CASE follows delivery to order detail to SO_ID,
            // giving for example "SO 123". For a production order BOM line it reads PRO_ID, giving
            // for example "PRO 45". Any other table shows its own name. If the subquery finds no
            // row, the concatenation comes out as NULL.
            Common.fillDataTable(dtAllocations,
                "SELECT a.OID, CASE a.Object_Table_Name " +
                "WHEN 'tblSalesOrderRequiredDeliveries' THEN 'SO ' + CAST((SELECT s.SO_ID FROM tblSalesOrderRequiredDeliveries r INNER JOIN tblSalesOrderDetails s ON s.Detail_ID = r.SOD_ID WHERE r.ID = a.Object_ID) AS nvarchar(20)) " +
                "WHEN 'tblProductionOrderRoutingBOMs' THEN 'PRO ' + CAST((SELECT b.PRO_ID FROM tblProductionOrderRoutingBOMs b WHERE b.BOM_ID = a.Object_ID) AS nvarchar(20)) " +
                "ELSE a.Object_Table_Name END AS Allocated_To, a.Object_Table_Name, a.Object_ID, a.Qty " +
                "FROM tblStockTransactions_tblAllocationObjects a WHERE a.Transaction_ID = @TID ORDER BY a.OID",
                new SqlParameter("@TID", transactionID));
            dgvAllocations.DataSource = dtAllocations;
            double total = 0;
            foreach (DataRow row in dtAllocations.Rows)
            {
                // A NULL Qty counts as zero, so rows with 2, NULL and 3.5 show "Total Allocated:
                // 5.50".
                total += row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
            }
            lblTotal.Text = "Total Allocated: " + total.ToString("N2");
        }
    }
}

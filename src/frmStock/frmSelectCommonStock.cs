using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Common (stocked) items for a requirement. Opened for a requirement (a table and row, e.g. a production
    /// order's BOM line, and the quantity it needs) it lists the product's stock-ins that still have free
    /// quantity and allocates from the chosen one (tblStockTransactions_tblAllocationObjects through
    /// Stock_Engine), or releases what the requirement holds. Opened for a product code and issue level it
    /// shows where that product's stock is allocated.
    /// </summary>
    public partial class frmSelectCommonStock : Form
    {
        private readonly string objectTableName = "";
        private readonly int objectID;
        private readonly double qtyRequired;
        private readonly string productKey = "";
        private readonly bool allocating;

        /// <summary>Allocating common stock to a requirement.</summary>
        public frmSelectCommonStock(string objectTable, int objectId, double requiredQty)
        {
            InitializeComponent();
            objectTableName = objectTable ?? "";
            objectID = objectId;
            qtyRequired = requiredQty;
            productKey = ProductKeyOf(objectTableName, objectID);
            allocating = true;
        }

        /// <summary>Viewing where a product's stock is allocated.</summary>
        public frmSelectCommonStock(string productCode, string issueLevel)
        {
            InitializeComponent();
            productKey = (productCode ?? "") + "+" + (issueLevel ?? "");
            pnlAllocate.Visible = false;
        }

        /// <summary>"Product_Code+Issue_Level" of the product a requirement row asks for ("" when unknown).</summary>
        private static string ProductKeyOf(string table, int id)
        {
            if (table != "tblProductionOrderRoutingBOMs")
            {
                return "";
            }
            DataTable row = new DataTable();
            Common.fillDataTable(row, "SELECT Req_Product_Code, Issue_Level FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = @ID", new SqlParameter("@ID", id));
            return row.Rows.Count == 0 ? "" : Convert.ToString(row.Rows[0]["Req_Product_Code"]) + "+" + Convert.ToString(row.Rows[0]["Issue_Level"]);
        }

        /// <summary>
        /// How much one allocation may take: what the requirement still needs, rounded up to whole units, but
        /// no more than the whole units free on the stock row. 0 when nothing is needed or nothing is free.
        /// </summary>
        public static int AllocatableQty(double required, double alreadyAllocated, double free)
        {
            double outstanding = required - alreadyAllocated;
            if (outstanding <= 0 || free <= 0)
            {
                return 0;
            }
            return (int)Math.Min(Math.Ceiling(outstanding - 1e-9), Math.Floor(free + 1e-9));
        }

        private void frmSelectCommonStock_Load(object sender, EventArgs e)
        {
            this.Text = (allocating ? "Select Common Stock - " : "Stock Allocations - ") + productKey.Replace("+", " / ");
            loadRecords();
        }

        private double allocatedToObject()
        {
            return Stock_Engine.getQtyStockTransactionsIsAllocated(objectTableName, objectID);
        }

        private void loadRecords()
        {
            DataTable rows = new DataTable();
            if (allocating)
            {
                Common.fillDataTable(rows, "SELECT t.Transaction_ID, t.Date, t.Sending_Object_Type, t.Sending_Object_ID, t.State, t.Qty, " +
                    "ISNULL(t.Qty, 0) - ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a WHERE a.Transaction_ID = t.Transaction_ID), 0) AS Free_Qty " +
                    "FROM tblStockTransactions t WHERE t.Product_Key = @Key AND t.Transaction_Type LIKE 'SIT%' " +
                    "AND ISNULL(t.Qty, 0) - ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a WHERE a.Transaction_ID = t.Transaction_ID), 0) > 0 " +
                    "ORDER BY t.Date, t.Transaction_ID", new SqlParameter("@Key", productKey));
                double allocated = allocatedToObject();
                txtRequired.Text = qtyRequired.ToString("0.##");
                txtAllocated.Text = allocated.ToString("0.##");
                txtAllocatedFrom.Text = Stock_Engine.getAllocatedStockStringIfStockTransactionIsAllocated(objectTableName, objectID);
            }
            else
            {
                Common.fillDataTable(rows, "SELECT t.Transaction_ID, t.Date, t.Sending_Object_Type, t.Sending_Object_ID, t.State, a.Object_Table_Name, a.Object_ID, " +
                    "b.PRO_ID, a.Qty AS Allocated_Qty FROM tblStockTransactions_tblAllocationObjects a INNER JOIN tblStockTransactions t ON t.Transaction_ID = a.Transaction_ID " +
                    "LEFT JOIN tblProductionOrderRoutingBOMs b ON a.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND b.BOM_ID = a.Object_ID " +
                    "WHERE t.Product_Key = @Key ORDER BY t.Transaction_ID, a.OID", new SqlParameter("@Key", productKey));
            }
            dgvStock.DataSource = rows;
        }

        private void btnAllocate_Click(object sender, EventArgs e)
        {
            DataRowView row = dgvStock.CurrentRow == null ? null : dgvStock.CurrentRow.DataBoundItem as DataRowView;
            if (row == null)
            {
                MessageBox.Show("Choose the stock to allocate from.", "Select Common Stock");
                return;
            }
            int qty = AllocatableQty(qtyRequired, allocatedToObject(), Convert.ToDouble(row["Free_Qty"]));
            if (qty == 0)
            {
                MessageBox.Show("Nothing more can be allocated: the requirement is covered or this stock has no whole unit free.", "Select Common Stock");
                return;
            }
            Stock_Engine.CreateStockAllocation(objectTableName, objectID, Convert.ToInt32(row["Transaction_ID"]), qty);
            Stock_Engine.RefreshProductTotals(productKey);
            loadRecords();
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Release all the stock allocated to this requirement?", "Select Common Stock", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Stock_Engine.deleteAllAllocatedStockStringIfStockTransactionIsAllocated(objectTableName, objectID);
                Stock_Engine.RefreshProductTotals(productKey);
                loadRecords();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

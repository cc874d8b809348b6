using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmSelling
{
    /// <summary>
    /// The routing (tblSalesOrderRoutingRoutings) and bill of materials (tblSalesOrderRoutingBOMs) of one sales
    /// order line, with the line's base price worked out from them: routing time at each stage's hourly rate plus
    /// the BOM's material and batch costs, for the line quantity, per unit. The markup (percent) gives the unit
    /// price; soDetail holds the results (Discount as a fraction) when the form closes.
    /// </summary>
    public partial class frmSalesOrderRouting : Form
    {
        private readonly int soDetailID;
        private readonly int topLevelDetailID;
        private DataTable routings;
        private DataTable boms;

        public tblSalesOrderDetails soDetail;

        public frmSalesOrderRouting(int soDetailID, bool useExistingRouting, int topLevelDetailID)
        {
            InitializeComponent();
            this.soDetailID = soDetailID;
            this.topLevelDetailID = topLevelDetailID;
            soDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(soDetailID, true) ?? new tblSalesOrderDetails();
            txtProductCode.Text = soDetail.Product_Code + " " + soDetail.Issue_Level;
            txtQty.Text = soDetail.Qty.ToString();
            txtDescription.Text = soDetail.Description;
            cbComplete.Checked = soDetail.Status == "Routing Complete";
            loadRecords();
        }

        private void loadRecords()
        {
            routings = new DataTable();
            Common.fillDataTable(routings, "SELECT OID, Stage, Work_Center_ID, Description, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative, Notes FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = @SOD ORDER BY Stage, OID",
                new SqlParameter("@SOD", soDetailID));
            dgvRoutings.DataSource = routings;
            dgvRoutings.Columns["OID"].ReadOnly = true;

            boms = new DataTable();
            Common.fillDataTable(boms, "SELECT BOM_ID, Routing_Stage, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty, Cost_Price, Set_Batch_Cost, Other_Costs, Carriage_Price, Alternative, Nominal_ID FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = @SOD ORDER BY Routing_Stage, BOM_ID",
                new SqlParameter("@SOD", soDetailID));
            dgvBOMs.DataSource = boms;
            dgvBOMs.Columns["BOM_ID"].ReadOnly = true;
            calcTotals();
        }

        private static double num(DataRow row, string column)
        {
            double v;
            return row[column] == DBNull.Value || !double.TryParse(row[column].ToString(), out v) ? 0 : v;
        }

        private static bool isAlternative(DataRow row)
        {
            return row["Alternative"] != DBNull.Value && Convert.ToBoolean(row["Alternative"]);
        }

        /// <summary>Works out the base (per unit) and unit price for the line quantity.</summary>
        private void calcTotals()
        {
            double qty = soDetail.Qty > 0 ? soDetail.Qty : 1;
            double routingCost = 0, bomCost = 0, markup = 0;
            foreach (DataRow row in routings.Rows)
            {
                if (row.RowState == DataRowState.Deleted || isAlternative(row)) continue;
                routingCost += (num(row, "Set_Minutes") + num(row, "Run_Minutes") * qty) / 60 * num(row, "Hourly_Rate");
            }
            foreach (DataRow row in boms.Rows)
            {
                if (row.RowState == DataRowState.Deleted || isAlternative(row)) continue;
                bomCost += num(row, "Req_Product_Qty") * qty * num(row, "Cost_Price") + num(row, "Set_Batch_Cost") + num(row, "Other_Costs") + num(row, "Carriage_Price");
            }
            double basePrice = Math.Round((routingCost + bomCost) / qty, 4, MidpointRounding.AwayFromZero);
            double.TryParse(txtMarkup.Text, out markup);
            txtRoutingCost.Text = routingCost.ToString("N2");
            txtBOMCost.Text = bomCost.ToString("N2");
            txtBasePrice.Text = basePrice.ToString("N4");
            txtUnitPrice.Text = Math.Round(basePrice + ((basePrice / 100) * markup), 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        private void saveRecords()
        {
            dgvRoutings.EndEdit();
            dgvBOMs.EndEdit();
            foreach (DataRow row in routings.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                tblSalesOrderRoutingRoutings r = row["OID"] == DBNull.Value
                    ? new tblSalesOrderRoutingRoutings() { SO_Detail_ID = soDetailID, Use_Routing = true }
                    : Session.DefaultSession.GetObjectByKey<tblSalesOrderRoutingRoutings>(Convert.ToInt32(row["OID"]), true);
                r.Stage = (int)num(row, "Stage");
                r.Work_Center_ID = row["Work_Center_ID"].ToString();
                r.Description = row["Description"].ToString();
                r.Set_Minutes = num(row, "Set_Minutes");
                r.Run_Minutes = num(row, "Run_Minutes");
                r.Hourly_Rate = num(row, "Hourly_Rate");
                r.Alternative = isAlternative(row);
                r.Notes = row["Notes"].ToString();
                r.Save();
            }
            foreach (DataRow row in boms.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                tblSalesOrderRoutingBOMs b = row["BOM_ID"] == DBNull.Value
                    ? new tblSalesOrderRoutingBOMs() { SO_Detail_ID = soDetailID }
                    : Session.DefaultSession.GetObjectByKey<tblSalesOrderRoutingBOMs>(Convert.ToInt32(row["BOM_ID"]), true);
                b.Routing_Stage = (int)num(row, "Routing_Stage");
                b.Req_Product_Code = row["Req_Product_Code"].ToString();
                b.Issue_Level = row["Issue_Level"].ToString();
                b.Req_Product_Description = row["Req_Product_Description"].ToString();
                b.Req_Product_Qty = num(row, "Req_Product_Qty");
                b.Cost_Price = num(row, "Cost_Price");
                b.Set_Batch_Cost = num(row, "Set_Batch_Cost");
                b.Other_Costs = num(row, "Other_Costs");
                b.Carriage_Price = num(row, "Carriage_Price");
                b.Alternative = isAlternative(row);
                b.Nominal_ID = row["Nominal_ID"].ToString();
                b.Save();
            }
        }

        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
            DataGridView grid = tabControl1.SelectedTab == tabBOMs ? dgvBOMs : dgvRoutings;
            if (cbComplete.Checked || grid.CurrentRow == null || grid.CurrentRow.DataBoundItem == null) return;
            DataRowView row = (DataRowView)grid.CurrentRow.DataBoundItem;
            if (grid == dgvBOMs && row["BOM_ID"] != DBNull.Value)
            {
                Common.executeNonQuery("DELETE FROM tblSalesOrderRoutingBOMs WHERE BOM_ID = @ID", new SqlParameter("@ID", Convert.ToInt32(row["BOM_ID"])));
            }
            else if (grid == dgvRoutings && row["OID"] != DBNull.Value)
            {
                Common.executeNonQuery("DELETE FROM tblSalesOrderRoutingRoutings WHERE OID = @ID", new SqlParameter("@ID", Convert.ToInt32(row["OID"])));
            }
            row.Row.Delete();
            ((DataTable)grid.DataSource).AcceptChanges();
            calcTotals();
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            calcTotals();
        }

        private void txtMarkup_TextChanged(object sender, EventArgs e)
        {
            if (routings != null) calcTotals();
        }

        private void cbComplete_CheckedChanged(object sender, EventArgs e)
        {
            dgvRoutings.ReadOnly = cbComplete.Checked;
            dgvBOMs.ReadOnly = cbComplete.Checked;
            dgvRoutings.AllowUserToAddRows = !cbComplete.Checked;
            dgvBOMs.AllowUserToAddRows = !cbComplete.Checked;
            txtMarkup.ReadOnly = cbComplete.Checked;
        }

        private void frmSalesOrderRouting_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveRecords();
            calcTotals();
            double markup = 0;
            double.TryParse(txtMarkup.Text, out markup);
            soDetail.Base_Price = Convert.ToDouble(txtBasePrice.Text);
            soDetail.Discount = markup / 100;
            soDetail.Unit_Price = Convert.ToDouble(txtUnitPrice.Text);
            soDetail.Description = txtDescription.Text;
            if (soDetail.Detail_ID != 0) soDetail.Save();
        }
    }
}

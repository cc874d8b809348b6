/*
 * Builds a read-only summary of a route card from the combi table the caller passes in, keeping
 * only rows that are not deleted and not switched off in Use. Each kept row becomes one summary
 * line with its stage, a Routing or Material type, the work centre, a description, and its hours
 * and cost rounded to two places. The grid shows these lines sorted by stage. The header label
 * shows the sales order line (or a note that there is none), the quantities and a COMPLETE flag.
 * The totals label shows the summed hours and cost, and a unit cost taken against the manufactured
 * quantity.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;

namespace NORNEREN
{
    /// <summary>
    /// Summary of a route card: per stage in use, its work centre or material, and the hours and
    /// cost the routing screen shows for it; with the order line, the quantities and the totals.
    /// </summary>
    public class frmRouteCardSummary2 : Form
    {
        public DataGridView dgvSummary;
        public Label lblHeader;
        public Label lblTotals;
        public readonly DataTable dtSummary = new DataTable();

        public frmRouteCardSummary2(DataTable combi, double manQty, double orderQty, tblSalesOrderDetails salesOrderLine, bool complete)
        {
            InitializeComponent();
            dtSummary.Columns.Add("Stage", typeof(int));
            dtSummary.Columns.Add("Type", typeof(string));
            dtSummary.Columns.Add("Work_Centre", typeof(string));
            dtSummary.Columns.Add("Description", typeof(string));
            dtSummary.Columns.Add("Hours", typeof(double));
            dtSummary.Columns.Add("Cost", typeof(double));
            dtSummary.Columns.Add("Complete", typeof(bool));

            // Deleted rows are filtered out first because reading a field of a deleted DataRow
            // throws.
            foreach (DataRow row in combi.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
            {
                // A row is skipped only when Use holds the boolean false; DBNull or any
                // non-boolean value counts as in use.
                if (row["Use"] is bool use && !use)
                {
                    continue;
                }
                bool routing = row["Routing"] is bool isRouting && isRouting;
                double hours = Number(row["Total_Hours"]);
                double cost = Number(row["Total_Cost"]);
                // For a material line the description is the product code plus the description,
                // trimmed; for example code "ABC" and an empty description give "ABC".
                dtSummary.Rows.Add(Number(row["Stage"]), routing ? "Routing" : "Material", row["Work_Centre"].ToString(),
                    routing ? row["Description"].ToString() : (row["Req_Product_Code"] + " " + row["Description"]).Trim(),
                    Math.Round(hours, 2), Math.Round(cost, 2), row["Complete"] is bool done && done);
            }
            // The sort is set on DefaultView, and the grid binds through that view, so the rows
            // appear in stage order while dtSummary.Rows keeps the order they were added in.
            dtSummary.DefaultView.Sort = "Stage";
            dgvSummary.DataSource = dtSummary;

            lblHeader.Text = (salesOrderLine == null ? "No sales order line" : "SO " + salesOrderLine.SO_ID + " line " + salesOrderLine.Line_No + ": " + salesOrderLine.Description)
                + Environment.NewLine + "Man. Qty: " + manQty + "    Order Qty: " + orderQty + (complete ? "    COMPLETE" : "");
            // The direct double casts hold because every row above was added with double Hours and
            // Cost, so the totals add up the already-rounded figures.
            double totalHours = dtSummary.Rows.Cast<DataRow>().Sum(r => (double)r["Hours"]);
            double totalCost = dtSummary.Rows.Cast<DataRow>().Sum(r => (double)r["Cost"]);
            // For example, a total cost of 150 with manQty 4 shows a unit cost of 37.50; a manQty
            // of 0 or below shows "-" instead of dividing.
            lblTotals.Text = "Total Hours: " + totalHours.ToString("0.00") + "    Total Cost: " + totalCost.ToString("0.00")
                + "    Unit Cost: " + (manQty > 0 ? (totalCost / manQty).ToString("0.00") : "-");
        }

        private static double Number(object value)
        {
            double number;
            // Null, DBNull and any text that does not parse as a double all give 0, so a bad cell
            // adds nothing to the totals.
            return value != null && value != DBNull.Value && double.TryParse(value.ToString(), out number) ? number : 0;
        }

        private void InitializeComponent()
        {
            this.dgvSummary = new DataGridView();
            this.lblHeader = new Label();
            this.lblTotals = new Label();
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Height = 40;
            this.lblHeader.Name = "lblHeader";
            this.lblTotals.Dock = DockStyle.Bottom;
            this.lblTotals.Height = 26;
            this.lblTotals.Name = "lblTotals";
            this.lblTotals.Font = new Font(this.Font, FontStyle.Bold);
            this.dgvSummary.Dock = DockStyle.Fill;
            this.dgvSummary.ReadOnly = true;
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSummary.Name = "dgvSummary";
            this.ClientSize = new Size(760, 420);
            this.Controls.Add(this.dgvSummary);
            this.Controls.Add(this.lblTotals);
            this.Controls.Add(this.lblHeader);
            this.Name = "frmRouteCardSummary2";
            this.Text = "Route Card Summary";
        }
    }
}

/*
 * Summarises an estimate grid by stage and works out its prices, all in the constructor. The rows
 * of combi are grouped by Stage into dtStages, which counts the lines and sums hours and cost per
 * stage. The grand totals are kept alongside. The stage table is shown sorted by stage. The
 * totals, quantities and markup then give the base price, unit price and value text. cbComplete is
 * only set from the complete argument; the caller reads it back after the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NORNEREN.frmQuoting
{
    /// <summary>
    /// A summary of an estimate's grid: cost and hours per stage, the estimate total, the base
    /// price per manufactured unit, the unit price after markup and the value of the required
    /// quantity, with the estimate's "complete" tick (read back by the caller through cbComplete).
    /// </summary>
    public class frmEstimateSummary : Form
    {
        public CheckBox cbComplete;
        private DataGridView dgvStages;
        private TextBox txtSummary;
        private Panel pnlBottom;
        private Button btnClose;
        /// <summary>
        /// One row per distinct stage, holding the line count, summed hours and summed cost.
        /// </summary>
        private readonly DataTable dtStages = new DataTable();

        public frmEstimateSummary(DataTable combi, double manQty, double reqQty, double markup, bool complete)
        {
            InitializeComponent();
            cbComplete.Checked = complete;

            dtStages.Columns.Add("Stage", typeof(int));
            dtStages.Columns.Add("Lines", typeof(int));
            dtStages.Columns.Add("Hours", typeof(double));
            dtStages.Columns.Add("Cost", typeof(double));
            double total = 0, hours = 0;
            foreach (DataRow row in combi.Rows)
            {
                // Stage is optional: a missing column or a null value puts the row under stage 0.
                // Total_Cost and Total_Hours must exist, with nulls counted as 0.
                int stage = row.Table.Columns.Contains("Stage") && row["Stage"] != DBNull.Value ? Convert.ToInt32(row["Stage"]) : 0;
                double cost = row["Total_Cost"] != DBNull.Value ? Convert.ToDouble(row["Total_Cost"]) : 0;
                double hrs = row["Total_Hours"] != DBNull.Value ? Convert.ToDouble(row["Total_Hours"]) : 0;
                DataRow[] found = dtStages.Select("Stage = " + stage);
                // A new stage starts at zeros before the adds below. For example, stages 10, 10
                // and 20 with costs 5, 7 and 3 give stage 10 with 2 lines and cost 12, stage 20
                // with 1 line and cost 3, and a total of 15.
                DataRow s = found.Length > 0 ? found[0] : dtStages.Rows.Add(stage, 0, 0.0, 0.0);
                s["Lines"] = (int)s["Lines"] + 1;
                s["Hours"] = (double)s["Hours"] + hrs;
                s["Cost"] = (double)s["Cost"] + cost;
                total += cost;
                hours += hrs;
            }
            // Sorting the view orders the grid by stage; the table itself keeps first-seen order.
            dtStages.DefaultView.Sort = "Stage";
            dgvStages.DataSource = dtStages.DefaultView;

            // The same sums as the estimate itself: base = total / man qty (4 places), unit price =
            // base plus markup % (2 places).
            double basePrice = manQty != 0 ? Math.Round(total / manQty, 4, MidpointRounding.AwayFromZero) : 0;
            // For example, total 250 and man qty 3 give a base of 83.3333. A 20% markup adds
            // 16.66666, giving 99.99996, which rounds to 100.00. A man qty of 0 gives 0 for both
            // prices.
            double unitPrice = Math.Round(basePrice + ((basePrice / 100) * markup), 2, MidpointRounding.AwayFromZero);
            // The value of the required quantity is the unrounded product of the unit price and
            // reqQty, e.g. 100.00 × 4 = 400.00, and is only rounded for display by N2.
            txtSummary.Text = "Estimate Total: " + total.ToString("N2") + Environment.NewLine +
                "Total Hours: " + hours.ToString("N2") + Environment.NewLine +
                "Man Qty: " + manQty.ToString("N2") + "    Req Qty: " + reqQty.ToString("N2") + Environment.NewLine +
                "Base Price: " + basePrice.ToString("N4") + Environment.NewLine +
                "Markup: " + markup.ToString("N2") + "%    Unit Price: " + unitPrice.ToString("N2") + Environment.NewLine +
                "Value of Req Qty: " + (unitPrice * reqQty).ToString("N2");
        }

        private void InitializeComponent()
        {
            this.dgvStages = new DataGridView();
            this.txtSummary = new TextBox();
            this.pnlBottom = new Panel();
            this.cbComplete = new CheckBox();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStages)).BeginInit();
            this.SuspendLayout();
            this.dgvStages.AllowUserToAddRows = false;
            this.dgvStages.AllowUserToDeleteRows = false;
            this.dgvStages.Dock = DockStyle.Fill;
            this.dgvStages.Name = "dgvStages";
            this.dgvStages.ReadOnly = true;
            this.dgvStages.RowHeadersVisible = false;
            this.txtSummary.Dock = DockStyle.Bottom;
            this.txtSummary.Multiline = true;
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.ReadOnly = true;
            this.txtSummary.Size = new System.Drawing.Size(420, 100);
            this.pnlBottom.Controls.Add(this.cbComplete);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(420, 36);
            this.cbComplete.Location = new System.Drawing.Point(8, 8);
            this.cbComplete.Name = "cbComplete";
            this.cbComplete.Size = new System.Drawing.Size(150, 20);
            this.cbComplete.Text = "Estimate Complete";
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(337, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(420, 400);
            this.Controls.Add(this.dgvStages);
            this.Controls.Add(this.txtSummary);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmEstimateSummary";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Estimate Summary";
            ((System.ComponentModel.ISupportInitialize)(this.dgvStages)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

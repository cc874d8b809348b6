/*
 * Shows the open routing stages of one work centre whose last calculated start date falls in a
 * half-open range, with each stage's hours, sorted by that date. The constructor builds the two
 * controls, runs one parameterised query through Common.fillDataTable and binds the result to the
 * grid. The total in the header comes from the caller's hours argument, not from the listed rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// The open routing operations behind one cell of the 20-week loading grid: the stages of
    /// open orders on the work centre whose calculated start falls in [from, to), with their
    /// hours; the cell's total is shown above the list.
    /// </summary>
    public class frm20WeekLoadingDetailPopup : Form
    {
        private DataGridView dgvOperations;
        private Label lblTotal;

        public frm20WeekLoadingDetailPopup(DateTime from, DateTime to, string workCentre, double hours)
        {
            dgvOperations = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, Name = "dgvOperations" };
            // The total is formatted to two decimals, so 12.5 shows as "12.50 hours".
            lblTotal = new Label() { Dock = DockStyle.Top, Height = 22, Name = "lblTotal", Text = workCentre + " - " + hours.ToString("N2") + " hours" };
            Controls.Add(dgvOperations);
            Controls.Add(lblTotal);
            Width = 900;
            Height = 500;
            Text = "Planning - Production Orders - 20 Week Loading Detail - " + workCentre;

            DataTable dt = new DataTable();
            // Hours counts Prog and Set minutes once and Run minutes once per manufactured unit.
            // For example, Prog 30, Set 60, Run 5 and Man_Qty 10 give (30 + 60 + 50) / 60 = 2.33.
            // The 60.0 keeps the division in floating point, and ISNULL turns missing minutes into
            // 0.
            Common.fillDataTable(dt,
                "SELECT tblProductionOrderRoutingRoutings.PRO_ID, tblProductionOrderRoutingRoutings.Stage, tblProductionOrderRoutingRoutings.Description, " +
                "tblProductionOrderRoutingRoutings.Last_Calc_Start_Date, tblProductionOrderHeaders.Man_Qty, " +
                "(ISNULL(Prog_Minutes,0) + ISNULL(Set_Minutes,0) + ISNULL(Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0)) / 60.0 AS Hours " +
                "FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID " +
                "WHERE ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled,0) = 0 AND ISNULL(tblProductionOrderHeaders.Complete,0) = 0 " +
                "AND ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete,0) = 0 AND ISNULL(Alternative,0) = 0 AND tblProductionOrderRoutingRoutings.PRO_ID > 200 " +
                "AND Work_Center_ID = @WorkCentre AND Last_Calc_Start_Date >= @From AND Last_Calc_Start_Date < @To ORDER BY Last_Calc_Start_Date",
                new[] { new SqlParameter("@WorkCentre", workCentre), new SqlParameter("@From", from), new SqlParameter("@To", to) });
            dgvOperations.DataSource = dt;
        }
    }
}

/*
 * Lists every open routing operation of the work centre picked in the combo box, with its start
 * date and the hours it still needs, and shows the count and total hours above the grid. The
 * productive work centres are read once on Load. Choosing one, or pressing Refresh, reruns
 * loadOperations, which refills the shared dtOperations table. OperationHours and OpenOperations
 * are internal so the shop-floor summary builds its per-work-centre totals from the same SQL
 * rules.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Loading by work centre (a tab of the production-order list): the open routing operations of one
    /// work centre, earliest start first, with the hours each needs for its order's manufacture
    /// quantity and their total.
    /// </summary>
    public class ucLoadingByWorkCentre : UserControl
    {
        // The hours an open operation still needs: programming and setting once, running per part.
        internal const string OperationHours = "(ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes, 0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes, 0) + ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes, 0) * ISNULL(tblProductionOrderHeaders.Man_Qty, 0)) / 60.0";

        // Operations in use on orders that are neither complete nor cancelled, not yet complete themselves.
        internal const string OpenOperations = "FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID " +
            "WHERE ISNULL(tblProductionOrderRoutingRoutings.Stage_Complete, 0) = 0 AND ISNULL(tblProductionOrderRoutingRoutings.Alternative, 0) = 0 AND ISNULL(tblProductionOrderRoutingRoutings.Use_Routing, 1) = 1 " +
            "AND ISNULL(tblProductionOrderHeaders.Complete, 0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled, 0) = 0 ";

        public ComboBox cbWorkCentre;
        public DataGridView dgvOperations;
        public Label lblTotal;
        private Panel pnlTop;
        private Button btnRefresh;
        /// <summary>
        /// One table for the control's whole life: loadOperations clears and refills it rather than
        /// creating a new one, so the grid is rebound to the same object each time.
        /// </summary>
        public readonly DataTable dtOperations = new DataTable();

        public ucLoadingByWorkCentre()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.cbWorkCentre = new ComboBox();
            this.btnRefresh = new Button();
            this.lblTotal = new Label();
            this.dgvOperations = new DataGridView();
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 34;
            this.pnlTop.Controls.AddRange(new Control[] { this.cbWorkCentre, this.btnRefresh, this.lblTotal });
            this.cbWorkCentre.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbWorkCentre.Location = new Point(6, 6);
            this.cbWorkCentre.Size = new Size(200, 21);
            this.cbWorkCentre.Name = "cbWorkCentre";
            this.cbWorkCentre.SelectedIndexChanged += new EventHandler(this.cbWorkCentre_SelectedIndexChanged);
            this.btnRefresh.Location = new Point(212, 4);
            this.btnRefresh.Size = new Size(80, 25);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.lblTotal.Location = new Point(300, 9);
            this.lblTotal.Size = new Size(300, 20);
            this.lblTotal.Name = "lblTotal";
            this.dgvOperations.Dock = DockStyle.Fill;
            this.dgvOperations.ReadOnly = true;
            this.dgvOperations.AllowUserToAddRows = false;
            this.dgvOperations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOperations.Name = "dgvOperations";
            this.Controls.Add(this.dgvOperations);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucLoadingByWorkCentre";
            this.Size = new Size(800, 500);
            this.Load += new EventHandler(this.ucLoadingByWorkCentre_Load);
        }

        private void ucLoadingByWorkCentre_Load(object sender, EventArgs e)
        {
            DataTable workCentres = new DataTable();
            Common.fillDataTable(workCentres, "SELECT WC_Code FROM tblWorkCentres WHERE ISNULL(Non_Productive, 0) = 0 ORDER BY WC_Code");
            // Each code goes in as a plain string, so SelectedItem converts straight back to the
            // code passed to the query.
            cbWorkCentre.Items.AddRange(workCentres.Rows.Cast<DataRow>().Select(row => (object)row["WC_Code"].ToString()).ToArray());
            if (cbWorkCentre.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads the first work
                // centre's operations; with no productive work centres nothing is selected and the
                // grid stays empty.
                cbWorkCentre.SelectedIndex = 0;
            }
        }

        private void cbWorkCentre_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadOperations();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadOperations();
        }

        public void loadOperations()
        {
            // Empties the rows of the previously shown work centre before the refill.
            dtOperations.Clear();
            // Hours comes from OperationHours: with 30 programming, 60 setting and 5 running
            // minutes on an order of 12, it is (30 + 60 + 5 × 12) / 60.0 = 2.5, and dividing by
            // 60.0 keeps fractions when the minute columns are integers. Start_Date is the
            // operation's last calculated start, or the order's start when none was calculated;
            // the same expression orders the rows, with PRO_ID breaking ties.
            Common.fillDataTable(dtOperations,
                "SELECT tblProductionOrderRoutingRoutings.PRO_ID, tblProductionOrderRoutingRoutings.Stage, tblProductionOrderHeaders.Product_Code, tblProductionOrderHeaders.Issue_Level, " +
                "tblProductionOrderRoutingRoutings.Description, ISNULL(tblProductionOrderRoutingRoutings.Last_Calc_Start_Date, tblProductionOrderHeaders.Start_Date) AS Start_Date, " +
                "tblProductionOrderHeaders.Man_Qty, " + OperationHours + " AS Hours " +
                OpenOperations + "AND tblProductionOrderRoutingRoutings.Work_Center_ID = @workCentre " +
                "ORDER BY ISNULL(tblProductionOrderRoutingRoutings.Last_Calc_Start_Date, tblProductionOrderHeaders.Start_Date), tblProductionOrderRoutingRoutings.PRO_ID",
                new SqlParameter("@workCentre", Convert.ToString(cbWorkCentre.SelectedItem) ?? ""));
            dgvOperations.DataSource = dtOperations;
            // Null hours count as 0; operations of 2.5, 1.25 and 3.75 hours give 7.50, and the
            // label reads "3 operations, 7.50 hours".
            double total = dtOperations.Rows.Cast<DataRow>().Sum(row => row["Hours"] == DBNull.Value ? 0 : Convert.ToDouble(row["Hours"]));
            lblTotal.Text = dtOperations.Rows.Count + " operations, " + total.ToString("0.00") + " hours";
        }
    }
}

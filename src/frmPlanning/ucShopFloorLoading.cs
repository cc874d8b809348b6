/*
 * Summarises the open routing operations per work centre: how many there are, the hours they still
 * need, and the work centre's weekly capacity per machine. The grid is refilled on Load and on
 * Refresh.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Shop floor loading (a tab of the production-order list): per work centre, how many open routing
    /// operations it has and the hours they still need, against its weekly capacity.
    /// </summary>
    public class ucShopFloorLoading : UserControl
    {
        public DataGridView dgvLoading;
        private Button btnRefresh;
        public readonly DataTable dtLoading = new DataTable();

        public ucShopFloorLoading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvLoading = new DataGridView();
            this.btnRefresh = new Button();
            this.btnRefresh.Dock = DockStyle.Top;
            this.btnRefresh.Height = 28;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.dgvLoading.Dock = DockStyle.Fill;
            this.dgvLoading.ReadOnly = true;
            this.dgvLoading.AllowUserToAddRows = false;
            this.dgvLoading.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLoading.Name = "dgvLoading";
            this.Controls.Add(this.dgvLoading);
            this.Controls.Add(this.btnRefresh);
            this.Name = "ucShopFloorLoading";
            this.Size = new Size(800, 500);
            this.Load += new EventHandler(this.ucShopFloorLoading_Load);
        }

        private void ucShopFloorLoading_Load(object sender, EventArgs e)
        {
            loadShopFloorLoading();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadShopFloorLoading();
        }

        public void loadShopFloorLoading()
        {
            dtLoading.Clear();
            // Replace puts a LEFT JOIN on tblWorkCentres just before the single WHERE in
            // OpenOperations, so the open-operation rules stay shared with the per-work-centre
            // list. The LEFT JOIN keeps work centres that have no row in tblWorkCentres, with an
            // empty capacity, and MAX lets the capacity column stand beside the grouped totals.
            Common.fillDataTable(dtLoading,
                "SELECT tblProductionOrderRoutingRoutings.Work_Center_ID AS Work_Centre, COUNT(*) AS Operations, SUM(" + ucLoadingByWorkCentre.OperationHours + ") AS Hours, " +
                "MAX(tblWorkCentres.Max_Capacity_Hours_Per_Machine_Per_Week) AS Weekly_Capacity " +
                ucLoadingByWorkCentre.OpenOperations.Replace("WHERE", "LEFT JOIN tblWorkCentres ON tblWorkCentres.WC_Code = tblProductionOrderRoutingRoutings.Work_Center_ID WHERE") +
                "GROUP BY tblProductionOrderRoutingRoutings.Work_Center_ID ORDER BY tblProductionOrderRoutingRoutings.Work_Center_ID");
            dgvLoading.DataSource = dtLoading;
        }
    }
}

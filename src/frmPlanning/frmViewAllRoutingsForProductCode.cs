/*
 * Fills a read-only grid in one query that combines the product master routing lines and the
 * routing lines of every production order for the product code. With issueLevelOnly, both parts
 * are limited to the given issue level. Master lines carry PRO_ID 0, so they sort after all
 * production orders.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// Lists every routing of a product code: the product master's routing lines (tblProductRoutings) and the
    /// routing lines of each production order made for it (tblProductionOrderRoutingRoutings), newest order
    /// first. With issueLevelOnly only the given issue level is listed, else every issue of the code.
    /// </summary>
    public class frmViewAllRoutingsForProductCode : Form
    {
        private readonly string productCode;
        private readonly string issueLevel;
        private readonly bool issueLevelOnly;

        private DataGridView dgvRoutings;

        public frmViewAllRoutingsForProductCode(string productCode, string issueLevel, bool issueLevelOnly)
        {
            // A null code or issue becomes an empty string, so the title and the SQL parameters
            // never receive null.
            this.productCode = productCode ?? "";
            this.issueLevel = issueLevel ?? "";
            this.issueLevelOnly = issueLevelOnly;
            InitializeComponent();
            Text = "Planning - All Routings For " + this.productCode + (issueLevelOnly ? " (Iss." + this.issueLevel + ")" : "");
            loadRoutings();
        }

        private void InitializeComponent()
        {
            this.dgvRoutings = new DataGridView();
            this.dgvRoutings.Dock = DockStyle.Fill;
            this.dgvRoutings.ReadOnly = true;
            this.dgvRoutings.AllowUserToAddRows = false;
            this.dgvRoutings.AllowUserToDeleteRows = false;
            this.dgvRoutings.RowHeadersVisible = false;
            this.dgvRoutings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvRoutings.Name = "dgvRoutings";
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.dgvRoutings);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmViewAllRoutingsForProductCode";
        }

        private void loadRoutings()
        {
            DataTable dtRoutings = new DataTable();
            // With @IssueOnly 0 the test "@IssueOnly = 0" is true, so the issue filter is ignored.
            // With 1, only rows whose Issue_Level equals @Issue are kept. ORDER BY PRO_ID DESC
            // puts the newest order first; for example orders 120 and 95 come before the master
            // rows with PRO_ID 0.
            Common.fillDataTable(dtRoutings,
                "SELECT 'Product' AS Source, 0 AS PRO_ID, p.Issue_Level, r.Stage, r.Work_Center_ID, r.Description, r.Prog_Minutes, r.Set_Minutes, r.Run_Minutes, r.Hourly_Rate, r.Alternative " +
                "FROM tblProductRoutings r INNER JOIN tblProducts p ON p.Product_Key = r.Product_ID " +
                "WHERE p.Product_Code = @Code AND (@IssueOnly = 0 OR p.Issue_Level = @Issue) " +
                "UNION ALL " +
                "SELECT 'Production Order' AS Source, h.PRO_ID, h.Issue_Level, r.Stage, r.Work_Center_ID, r.Description, r.Prog_Minutes, r.Set_Minutes, r.Run_Minutes, r.Hourly_Rate, r.Alternative " +
                "FROM tblProductionOrderRoutingRoutings r INNER JOIN tblProductionOrderHeaders h ON h.PRO_ID = r.PRO_ID " +
                "WHERE h.Product_Code = @Code AND (@IssueOnly = 0 OR h.Issue_Level = @Issue) " +
                "ORDER BY PRO_ID DESC, Issue_Level, Stage",
                new SqlParameter("@Code", productCode), new SqlParameter("@Issue", issueLevel), new SqlParameter("@IssueOnly", issueLevelOnly ? 1 : 0));
            dgvRoutings.DataSource = dtRoutings;
        }
    }
}

/*
 * Builds a new database with the company schema and inserts four companies. It then opens the
 * customer company search and checks that the grid lists only the active customers, in name order.
 * XPO's default connection points at that database, and the shell's user ID is set before the
 * screen is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// A first-commit screen whose designer builds a grid with repository items shows the rows
    /// of its table.
    /// </summary>
    [Collection("Database")]
    public class ProgramGridScreenTests
    {
        private readonly SqlServerFixture server;

        /// <summary>
        /// The fixture comes through the "Database" collection and supplies connection strings for
        /// named databases on its SQL Server.
        /// </summary>
        public ProgramGridScreenTests(SqlServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CompanySearchShowsTheActiveCustomers()
        {
            // The name is "Grid_" plus ten hex digits of a new GUID, so each run gets its own
            // database.
            string connectionString = server.ConnectionString("Grid_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            SchemaLoader.Run(connectionString, SchemaLoader.CompanyScript);
            XpoDefault.ConnectionString = connectionString;
            // Only Alpha Metals and Gamma Tools are both customers and active: Beta Plastics is
            // only a supplier and Delta Closed is inactive.
            Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblCompanies (Company_Name, Is_Customer, Is_Supplier, Account_Active) VALUES ('Gamma Tools', 1, 1, 1), ('Beta Plastics', 0, 1, 1), ('Alpha Metals', 1, 0, 1), ('Delta Closed', 1, 0, 0)");
            frmShell.User_ID = "1";

            using (frmSearchCompanies search = new frmSearchCompanies("Customers", false))
            {
                search.Show();
                // Lets the shown form handle its pending messages, including its load, before the
                // grid is read.
                Application.DoEvents();
                GridView view = (GridView)search.Controls.Find("gridControl1", true).OfType<GridControl>().Single().MainView;
                Assert.Equal(new[] { "Alpha Metals", "Gamma Tools" }, Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, "Company_Name")).ToArray());
            }
        }
    }
}

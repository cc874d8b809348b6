using NORNEREN.Components;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NORNEREN
{
    // Search Customers / Suppliers using the shared ReusableGridSearch component.
    public partial class frmSearchCompanies : Form
    {
        /// <summary>
        /// Stays null until a row is picked or the default selection runs on Shown.
        /// </summary>
        public String company_ID;
        // Index (visible row) of the selected company — kept for the Next/Previous navigation.
        private int row_ID;
        private bool stopDefaultSelection;
        private readonly string companyType;
        public string CompanyName { get; private set; } = "";

        // Shared search/sort/filter/paging engine.
        private ReusableGridSearch searchList;
        private System.Data.DataTable dt = new System.Data.DataTable();

        // Columns the search text is matched against. Is_Supplier / Is_Customer / Account_Active
        // are bit columns, matched as 'Yes' / 'No'.
        private static readonly System.Collections.Generic.Dictionary<string, SearchableColumn> SearchableColumns =
            new System.Collections.Generic.Dictionary<string, SearchableColumn>(System.StringComparer.OrdinalIgnoreCase)
            {
                { "Company_Name", SearchableColumn.FreeText("Company_Name") },
                { "Accounts_ID", SearchableColumn.FreeText("Accounts_ID") },
                { "Address_1", SearchableColumn.FreeText("Address_1") },
                { "Town", SearchableColumn.FreeText("Town") },
                { "County", SearchableColumn.FreeText("County") },
                { "Postcode", SearchableColumn.FreeText("Postcode") },
                { "Supplier_Type", SearchableColumn.FreeText("Supplier_Type") },
                { "Is_Supplier", SearchableColumn.Scoped(SearchableColumn.AsYesNo("Is_Supplier")) },
                { "Is_Customer", SearchableColumn.Scoped(SearchableColumn.AsYesNo("Is_Customer")) },
                { "Account_Active", SearchableColumn.Scoped(SearchableColumn.AsYesNo("Account_Active")) },
            };

        public frmSearchCompanies(string Type, bool suspendDefaultSelection)
        {
            InitializeComponent();
            companyType = Type;
            this.Text = "Search " + Type;
            // When this is true, Shown does not pre-select row 0. company_ID then stays null
            // unless the user picks a row.
            stopDefaultSelection = suspendDefaultSelection;
            // Bind the grid to the DataTable the search component fills client-side.
            gridControl1.DataSource = dt;
            // Copy & export of the search results is allowed only with the user's permission.
            bool canExport = Common.checkPermissionsExists(this.Name, "CopyAndExport", "E", "A.X.X - Allow user to copy and export the search grid results.")
                ? Common.getUserPermissionValue(this.Name, "CopyAndExport")
                : false;
            // The search bar lives in a normal in-form control ABOVE the grid.
            InitSearchBar(canExport);
        }

        private void InitSearchBar(bool allowExport)
        {
            Panel resultsSearchPanel = new Panel
            {
                Dock = DockStyle.Top,
                Height = 29
            };
            Controls.Add(resultsSearchPanel);
            // Docking is laid out in reverse z-order. Sending the panel to the back docks it
            // first, so it takes the top strip and the Fill grid gets the space below it.
            resultsSearchPanel.SendToBack();

            searchList = new ReusableGridSearch(gridView1, gridControl1, dt)
            {
                ListName = "companies",
                Columns = SearchableColumns,
                // Scope: customers or suppliers by Type, and only active companies when the checkbox is on.
                // Is_Supplier / Is_Customer / Account_Active are INT 0/1 — NOT 'Y' / 'True'.
                BaseFilter = args =>
                {
                    string baseFilter = "";

                    // Type is compared exactly and case-sensitively. Any other value adds no
                    // customer/supplier scope.
                    if (companyType == "Customers")
                    {
                        baseFilter = "Is_Customer = 1 AND ";
                    }
                    else if (companyType == "Suppliers")
                    {
                        baseFilter = "Is_Supplier = 1 AND ";
                    }

                    // The designer starts this checkbox checked, so the first load shows only
                    // active companies.
                    if (cbShowOnlyActive.Checked)
                    {
                        baseFilter += "Account_Active = 1 AND ";
                    }

                    // Strip the trailing "AND " so the filter ends on a condition. For example,
                    // "Customers" with the checkbox on gives "Is_Customer = 1 AND Account_Active =
                    // 1". Any other Type with the checkbox off gives an empty filter, so there is
                    // no scoping at all.
                    if (baseFilter.EndsWith("AND "))
                    {
                        baseFilter = baseFilter.Substring(0, baseFilter.Length - 4);
                    }

                    return baseFilter;
                },
                // The DB hook — the only place the component touches the tables.
                LoadRecords = LoadForSearch,
                CountFrom = "dbo.tblCompanies",
                // Instant search: re-filter as the user types.
                PollIntervalMs = 0,
                // READ-ONLY search grid → copy & export (Excel/PDF) when permitted.
                AllowExport = allowExport
            };

            searchList.Attach(resultsSearchPanel);
            // Right-click export uses the same export actions as the search component.
            searchList.AddExportMenu(contextMenuStrip1);
        }

        // The DB hook — one SELECT. The WHERE clause comes from the search component with its
        // parameters (the search text is never concatenated into SQL). `topLimit` is the
        // hard-cutoff limit for the initial load; 0 = all.
        private void LoadForSearch(string whereClause, SqlParameter[] parameters, int topLimit)
        {
            // topLimit is an int, so only digits reach the SQL text. For example, 500 gives "TOP
            // 500 ". Zero or a negative value gives no TOP clause, so all matching rows load.
            string topClause = topLimit > 0 ? "TOP " + topLimit.ToString() + " " : "";

            // Rows are fetched ordered by name. The grid's visible order can still change if the
            // user sorts a column.
            string selectSQL = "SELECT " + topClause +
                               "Company_ID, Company_Name, Accounts_ID, Address_1, Address_2, Address_3, Town, County, " +
                               "Postcode, Country, Is_Supplier, Is_Customer, Account_Active, Date_Account_Active, " +
                               "Supplier_Type, Notes, Standard_Delivery_Days " +
                               "FROM dbo.tblCompanies WHERE " + whereClause + " ORDER BY Company_Name ASC";

            Common.fillDataTable(dt, selectSQL, parameters);
        }

        private void cbShowOnlyActive_CheckedChanged(object sender, EventArgs e)
        {
            // Re-scope against the new Only-Active state.
            if (searchList != null)
            {
                // Reload runs the BaseFilter lambda again, which reads the checkbox at that
                // moment.
                searchList.Reload();
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Negative handles are not data rows, for example group rows. Only a real row can be
            // picked.
            if (gridView1.FocusedRowHandle < 0)
                return;

            // Store the visible index, not the data row. The navigation methods step through this
            // same visible index space, so they follow the grid's current sort and filter.
            row_ID = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);

            company_ID = gridView1.GetFocusedRowCellValue(colCompanyID).ToString();
            CompanyName = gridView1.GetFocusedRowCellValue(colCompanyName).ToString();

            Close();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the same path as a double-click, so keyboard and mouse selection set the
            // same fields.
            if (e.KeyCode == Keys.Return && gridView1.FocusedRowHandle >= 0)
                gridView1_DoubleClick(sender, e);
        }

        public void getNextCompany_ID()
        {
            // row_ID stays within 0..RowCount-1. On an empty grid this test fails (0 < -1 is
            // false), so nothing changes.
            if (row_ID < gridView1.RowCount - 1)
            {
                row_ID++;
                SetCompanyIdFromRow(row_ID);
            }
        }

        public void getPreviousCompany_ID()
        {
            // The RowCount guard also keeps an empty grid from running a lookup.
            if (gridView1.RowCount > 0 && row_ID > 0)
            {
                row_ID = Math.Min(row_ID, gridView1.RowCount) - 1;
                SetCompanyIdFromRow(row_ID);
            }
        }

        public void getFirstCompany_ID()
        {
            if (gridView1.RowCount > 0)
            {
                row_ID = 0;
                SetCompanyIdFromRow(row_ID);
            }
        }

        public void getLastCompany_ID()
        {
            if (gridView1.RowCount > 0)
            {
                row_ID = gridView1.RowCount - 1;
                SetCompanyIdFromRow(row_ID);
            }
        }

        private void SetCompanyIdFromRow(int visibleIndex)
        {
            // GetRowHandle maps the visible position back to a grid row handle before the cell is
            // read. Only company_ID is updated here. CompanyName keeps the value from the
            // double-click.
            company_ID = gridView1.GetRowCellValue(gridView1.GetRowHandle(visibleIndex), colCompanyID).ToString();
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void frmSearchCompanies_Shown(object sender, EventArgs e)
        {
            // The saved layout is applied before the first Reload, so the initial rows come up in
            // the user's column layout.
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, false);

            // Initial load + search-box focus.
            searchList.Reload();
            if (searchList != null)
            {
                searchList.FocusSearchBox();
            }

            // Default to the first (hard-capped) row.
            if (gridView1.RowCount > 0 && !stopDefaultSelection)
            {
                // The default is the grid's first visible row, so it follows the saved sort
                // and matches row_ID for the Next/Previous navigation.
                row_ID = 0;
                SetCompanyIdFromRow(row_ID);
            }
        }

        private void frmSearchCompanies_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving on close keeps column changes for the next time this dialog opens.
            Common_Code.DataGridViewFunctions.saveGridViewLayout(this.Name, gridView1, false);
        }
    }
}

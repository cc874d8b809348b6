/*
 * Lists sales order headers (tblSalesOrderHeadersReduced) in a read-only grid and exposes the
 * chosen one through the public salesOrder_ID. Each populateGrid builds a new XPO collection on a
 * fresh Session, using the search bar's criteria plus an optional company or contact clause. It
 * orders the rows by SO_ID descending, binds them, then may re-sort the grid on its first visible
 * column. row_ID is the index of the current grid row and is shared by the reload, navigation and
 * filter methods. Callers can set or clear an organisation filter through applyCCPFilter and
 * removeCCPFilter.
 */
using System;
using NORNEREN.Common_Code;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmSearchRalvimexSalesOrders : Form
    {
        /// <summary>
        /// Public result for callers; set by a double-click, a reload, navigation or the filter
        /// methods.
        /// </summary>
        public string salesOrder_ID;
        /// <summary>
        /// Grid index behind salesOrder_ID; each navigation method moves from here.
        /// </summary>
        private int row_ID;
        /// <summary>
        /// When true, reloads leave row_ID and salesOrder_ID alone, so a fresh form keeps
        /// salesOrder_ID null and row_ID 0.
        /// </summary>
        private bool suspendDefaultSelection;

        public frmSearchRalvimexSalesOrders(bool SuspendDefaultSelection = false)
        {
            InitializeComponent();
            NORNEREN.Components.OrganisationFilter.Adopt(panel1, cbFilterCompany, comboBox1, txtCompany, btnLookupOrganisation);
            // Add event subscriptions
            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click;

            // Tell the EasySQLSearchStringBuilder what the user can filter on by adding columns
            // to it
            easySQLSearchStringBuilder1.addSearchColumn("SO ID", "SO_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Date", "SO_Date");
            easySQLSearchStringBuilder1.addSearchColumn("PO_No", "PO_No");
            easySQLSearchStringBuilder1.addSearchColumn("Reference", "Reference");

            // Set default filter type
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem =
                easySQLSearchStringBuilder1.cmbColumnList.Items[0];

            // Is the results filter active?
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            suspendDefaultSelection = SuspendDefaultSelection;
            // The grid is filled during construction, before the form is shown, and again on Load.
            getRecords(suspendDefaultSelection);
        }

        #region Public Methods

        /// <summary>
        /// Selects row 0, which holds the highest SO_ID unless the first-visible-column sort in
        /// populateGrid reordered the grid. Passing true reloads without touching the selection.
        /// </summary>
        public void getRecords(bool SuspendDefaultSelection = false)
        {
            populateGrid();

            if ((dgvQuotes.Rows.Count > 0) && !SuspendDefaultSelection)
            {
                row_ID = 0;
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Keeps row_ID if it is still inside the reloaded grid, else moves to the last row. For
        /// example, row_ID 7 with 5 rows becomes 4; an empty grid sets row_ID to -1 and keeps the
        /// old salesOrder_ID.
        /// </summary>
        public void refreshRecords()
        {
            populateGrid();

            if (row_ID >= 0 && dgvQuotes.Rows.Count > row_ID)
            {
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
            else
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                if (row_ID >= 0)
                {
                    salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
                }
            }
        }
        #endregion

        #region private methods
        private void populateGrid()
        {
            try
            {
                // new database engine way
                XPCollection<tblSalesOrderHeadersReduced> xpSalesOrders = new XPCollection<tblSalesOrderHeadersReduced>(new Session());

                // set the data connection string
                xpSalesOrders.Session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                int? chosenId = NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany);
                if (cbFilterCompany.Checked && chosenId.HasValue)
                {
                    // Quotes in the combo text are doubled and the ID is an int. With "Contact"
                    // and 17 the clause reads (InvoiceTo_Type = 'Contact' AND InvoiceTo_ID = 17),
                    // handed to getString with the flag true.
                    xpSalesOrders.CriteriaString = easySQLSearchStringBuilder1.getString("(InvoiceTo_Type = '" + comboBox1.Text.Replace("'", "''") + "' AND InvoiceTo_ID = " + chosenId.Value.ToString() + ")", true);
                }
                else
                {
                    xpSalesOrders.CriteriaString = easySQLSearchStringBuilder1.getString();
                }

                // A fresh collection is made on every call, so this sort property is only ever
                // added once per collection.
                xpSalesOrders.Sorting.Add(new SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                xpSalesOrders.Load();
                dgvQuotes.DataSource = xpSalesOrders;

                dgvQuotes.Update();

                // Sort on the first visible column unless it is SO_ID
                bool found = false;
                // Stops at the first column, in Columns order, whose Visible is true.
                for (int x = 0; !found && x < dgvQuotes.Columns.Count; x++)
                {
                    if (dgvQuotes.Columns[x].Visible)
                    {
                        found = true;
                        // If that column is SO_ID, the grid is left in the collection's descending
                        // SO_ID order; any other first column sorts the grid ascending by that
                        // column instead.
                        if (dgvQuotes.Columns[x].Name != SO_ID.Name)
                        {
                            this.dgvQuotes.Sort(this.dgvQuotes.Columns[x], ListSortDirection.Ascending);
                        }
                    }
                }

                dgvQuotes.Focus();
            }
            catch (Exception ex)
            {
                // On any failure, the message is shown and the grid keeps whatever it was bound to
                // before.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }

        public void applyCCPFilter(string CCP, int CCP_ID)
        {
            // Ticking fires cbFilterCompany_CheckedChanged, which can reload before Choose sets
            // the new organisation.
            cbFilterCompany.Checked = true;
            // The given organisation is the chosen one, and the grid is reloaded.
            NORNEREN.Components.OrganisationFilter.Choose(comboBox1, txtCompany, CCP, CCP_ID);
            getRecords(suspendDefaultSelection);

            // Selects row 0 even when suspendDefaultSelection is true, but row_ID is not changed
            // here.
            if (dgvQuotes.Rows.Count > 0)
            {
                salesOrder_ID = dgvQuotes.Rows[0].Cells["SO_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Unticking first triggers a reload through CheckedChanged. The fields are then cleared so
        /// no stale choice survives, and the grid is loaded again.
        /// </summary>
        public void removeCCPFilter()
        {
            cbFilterCompany.Checked = false;
            comboBox1.Text = "";
            txtCompany.Text = "";
            txtCompany.Tag = null;

            populateGrid();

            // Puts row_ID back on the order that was current, so navigation continues from it in
            // the unfiltered list. If that order is absent, row_ID keeps its old value.
            foreach (DataGridViewRow r in dgvQuotes.Rows)
            {
                if (r.Cells["SO_ID"].Value.ToString() == salesOrder_ID)
                {
                    row_ID = r.Index;
                    break;
                }
            }
        }
        #endregion

        #region Events
        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header gives RowIndex -1, which picks nothing.
            if (e.RowIndex < 0) return;
            // Read before Close so the caller sees the pick when the dialog returns.
            salesOrder_ID = dgvQuotes.Rows[e.RowIndex].Cells["SO_ID"].Value.ToString();
            row_ID = e.RowIndex;
            this.Close();
        }

        private void frmSearchContacts_Load(object sender, EventArgs e)
        {
            getRecords(suspendDefaultSelection);
        }

        /// <summary>
        /// Moves to a higher grid index. With the default SO_ID descending order that means a lower
        /// SO_ID, and at the last row nothing happens.
        /// </summary>
        public void getPreviousID()
        {
            if (row_ID < (dgvQuotes.Rows.Count - 1))
            {
                row_ID++;
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
        }

        public void getNextID()
        {
            if ((dgvQuotes.Rows.Count > 0) && (row_ID > 0))
            {
                // Clamps a stale position: row_ID 9 with 4 rows gives 3, the last row; otherwise
                // it is row_ID minus 1. At row 0 nothing moves.
                row_ID = Math.Min(row_ID, dgvQuotes.Rows.Count) - 1;
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Row 0 is the top of the grid, the highest SO_ID under the default order.
        /// </summary>
        public void getLastID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// The bottom row, the lowest SO_ID under the default order.
        /// </summary>
        public void getFirstID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                salesOrder_ID = dgvQuotes.Rows[row_ID].Cells["SO_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Shared with the search bar's updateRequested. It reloads the rows but keeps row_ID and
        /// salesOrder_ID as they were.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateGrid();
        }

        private void frmSearchRalvimexSalesOrders_Shown(object sender, EventArgs e)
        {
            easySQLSearchStringBuilder1.txtValue.Focus();
        }

        private void dgvQuotes_KeyUp(object sender, KeyEventArgs e)
        {
            DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvQuotes, e);
        }
        #endregion

        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "Company")
            {
                frmSearchCompanies sc = new frmSearchCompanies("Customers", true);
                sc.ShowDialog();

                // A null or empty ID means no company was picked, and the current choice then
                // stays.
                if (sc.company_ID != "" && sc.company_ID != null)
                {
                    tblCompanies qrCompany = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(sc.company_ID));
                    txtCompany.Text = qrCompany.Company_Name;
                    txtCompany.Tag = qrCompany.Company_ID;
                }
                sc.Dispose();
            }
            else if (comboBox1.Text == "Contact")
            {
                frmDirectoryContacts fdc = new frmDirectoryContacts(null,true);
                fdc.ShowDialog();
                if (fdc.useSelected)
                {
                    txtCompany.Text = NORNEREN.CommonCode.Common.getFormattedContactName(fdc.contact.Contact_ID);
                    txtCompany.Tag = fdc.contact.Contact_ID;
                }
                // Contact details are taken before Dispose.
                fdc.Dispose();
            }
            // Reloads whether or not anything was chosen, still honouring suspendDefaultSelection.
            getRecords(suspendDefaultSelection);
        }

        private void cbFilterCompany_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking reloads unfiltered and disables the lookup. Ticking reloads only once an
            // organisation is already chosen, since before that the query would not change.
            if (!cbFilterCompany.Checked) { btnLookupOrganisation.Enabled = false; getRecords(suspendDefaultSelection); return; }
            btnLookupOrganisation.Enabled = true;

            if (NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany) != null)
            {
                getRecords(suspendDefaultSelection);
            }
        }
    }
}

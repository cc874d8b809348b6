/*
 * Shows pro forma headers in a read-only grid and records which one the user picks, in the public
 * proForma_ID. Each reload builds a fresh XPO collection of tblProFormaHeaders on a new Session
 * and binds it as the grid's DataSource. The criteria combine the search bar's text with an
 * optional clause naming one company or contact. Callers can read proForma_ID after the dialog
 * closes, or step through the loaded rows with the get…ID methods. Those methods share row_ID, the
 * index of the current grid row.
 */
using System;
using NORNEREN.Common_Code;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmSearchRalvimexProFormas : Form
    {
        /// <summary>
        /// Public result for callers; set by a double-click, a reload or navigation, and left
        /// untouched when the grid is empty.
        /// </summary>
        public string proForma_ID;
        /// <summary>
        /// Grid index of the row that proForma_ID came from; every navigation method starts from
        /// it.
        /// </summary>
        private int row_ID;

        public frmSearchRalvimexProFormas()
        {
            InitializeComponent();
            NORNEREN.Components.OrganisationFilter.Adopt(panel1, cbFilterCompany, comboBox1, txtCompany, btnLookupOrganisation);
            // Add event subscriptions
            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click;

            // Tell the EasySQLSearchStringBuilder what the user can filter on by adding columns
            // to it
            easySQLSearchStringBuilder1.addSearchColumn("PF ID", "PF_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Date", "PF_Date");
            easySQLSearchStringBuilder1.addSearchColumn("PO No", "PO_No");
            easySQLSearchStringBuilder1.addSearchColumn("Reference", "Reference");

            // Set default filter type
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem =
                easySQLSearchStringBuilder1.cmbColumnList.Items[0];

            // Is the results filter active?
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            // Loading here means proForma_ID and row_ID are already set before the form is shown.
            // The Load event queries again.
            getRecords();
        }

        #region Public Methods

        /// <summary>
        /// Reloads and selects the last grid row. The PF_ID cell is looked up by name, so the bound
        /// collection must produce a column called PF_ID.
        /// </summary>
        public void getRecords()
        {
            populateGrid();

            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Keeps the current position if it still exists after the reload, else falls back to the
        /// last row. For example, row_ID 7 with 5 rows gives row_ID 4; with 0 rows row_ID becomes
        /// -1 and proForma_ID keeps its old value.
        /// </summary>
        public void refreshRecords()
        {
            populateGrid();

            if (row_ID >= 0 && dgvQuotes.Rows.Count > row_ID)
            {
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
            else
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                if (row_ID >= 0)
                {
                    proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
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
                XPCollection<tblProFormaHeaders> xpProFormas = new XPCollection<tblProFormaHeaders>(new Session());

                // set the data connection string
                xpProFormas.Session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                int? chosenId = NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany);
                // The organisation clause is used only when the box is ticked and a company or
                // contact has been picked; otherwise only the search bar's criteria apply.
                if (cbFilterCompany.Checked && chosenId.HasValue)
                {
                    // Single quotes in the type text are doubled so it stays one string literal,
                    // and the ID is an int, so only digits go in. With "Company" and ID 42 this
                    // gives (PFTo_Type = 'Company' AND PFTo_ID = 42), passed to getString with the
                    // flag true.
                    xpProFormas.CriteriaString = easySQLSearchStringBuilder1.getString("(PFTo_Type = '" + comboBox1.Text.Replace("'", "''") + "' AND PFTo_ID = " + chosenId.Value.ToString() + ")", true);
                }
                else
                {
                    xpProFormas.CriteriaString = easySQLSearchStringBuilder1.getString();
                }

                xpProFormas.Load();

                // Binding replaces the previous collection. The grid's row order is whatever Load
                // returned, since no sorting is set here.
                dgvQuotes.DataSource = xpProFormas;
                dgvQuotes.Update();
                dgvQuotes.Focus();
            }
            catch (Exception ex)
            {
                // Any failure in building, loading or binding is shown to the user, and the grid
                // keeps its previous data.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }
        #endregion

        #region Events
        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header gives RowIndex -1, which picks nothing.
            if (e.RowIndex < 0) return;
            // The ID is read before Close so the caller finds it set once the dialog returns.
            proForma_ID = dgvQuotes.Rows[e.RowIndex].Cells["PF_ID"].Value.ToString();
            row_ID = e.RowIndex;
            this.Close();
        }

        private void frmSearchContacts_Load(object sender, EventArgs e)
        {
            getRecords();
        }

        /// <summary>
        /// Moves one row down the grid. At the last row, or with an empty grid, nothing changes.
        /// </summary>
        public void getNextID()
        {
            if (row_ID < (dgvQuotes.Rows.Count - 1))
            {
                row_ID++;
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
        }

        public void getPreviousID()
        {
            if ((dgvQuotes.Rows.Count > 0) && (row_ID > 0))
            {
                // Min clamps a position left past the end by a smaller reload. For example, row_ID
                // 7 with 5 rows moves to 4, the last row; otherwise it is just row_ID minus 1.
                row_ID = Math.Min(row_ID, dgvQuotes.Rows.Count) - 1;
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
        }

        public void getFirstID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
        }

        public void getLastID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                proForma_ID = dgvQuotes.Rows[row_ID].Cells["PF_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Also runs when the search bar raises updateRequested. It only reloads; it does not
        /// change row_ID or proForma_ID.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateGrid();
        }

        /// <summary>
        /// Shown fires after Load, so the user can start typing a search value straight away.
        /// </summary>
        private void frmSearchRalvimexProFormas_Shown(object sender, EventArgs e)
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

                // Both the null and the empty case mean the company dialog closed without a
                // choice, and the filter then stays as it was.
                if (sc.company_ID != "" && sc.company_ID != null)
                {
                    tblCompanies qrCompany = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(sc.company_ID));
                    txtCompany.Text = qrCompany.Company_Name;
                    // Tag holds the chosen key, and the display name goes into Text.
                    txtCompany.Tag = qrCompany.Company_ID;
                }
                sc.Dispose();
            }
            else if (comboBox1.Text == "Contact")
            {
                frmDirectoryContacts fdc = new frmDirectoryContacts(null, true);
                fdc.ShowDialog();
                if (fdc.useSelected)
                {
                    txtCompany.Text = NORNEREN.CommonCode.Common.getFormattedContactName(fdc.contact.Contact_ID);
                    txtCompany.Tag = fdc.contact.Contact_ID;
                }
                // The contact is read before Dispose, while the dialog object is still usable.
                fdc.Dispose();
            }
            // Reloads even when the lookup was cancelled.
            getRecords();
        }

        private void cbFilterCompany_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking drops the organisation clause at once, so the grid reloads unfiltered and
            // the lookup button is disabled.
            if (!cbFilterCompany.Checked) { btnLookupOrganisation.Enabled = false; getRecords(); return; }
            btnLookupOrganisation.Enabled = true;

            // Ticking with nothing chosen yet would not change the query, so the reload waits
            // until the lookup picks someone.
            if (NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany) != null)
            {
                getRecords();
            }
        }
    }
}

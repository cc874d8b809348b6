/*
 * A quote search form lists quote headers in a grid, newest ID first, and keeps a current quote_ID
 * and its row index (row_ID) that callers read after the form closes or step with the get…ID
 * methods. Every reload goes through populateGrid, which builds its criteria from the
 * search-string control plus an optional company or contact filter from the panel. Most of the
 * public entry points reload the grid and then point row_ID and quote_ID at the first row. A
 * double-click or Enter records the chosen row and closes the form.
 */
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmSearchRalvimexQuotes : Form
    {

        public frmSearchRalvimexQuotes(bool suspendDefaultSelection = false)
        {
            InitializeComponent();
            // Enter moves the current cell down after KeyDown (except on the last row), so the chosen row is noted here.
            dgvQuotes.KeyDown += (s, ke) => { if (ke.KeyCode == Keys.Enter) enterRowIndex = dgvQuotes.CurrentCell != null ? dgvQuotes.CurrentCell.RowIndex : -1; };

            // The filter panel's controls are handed to the shared organisation filter before any
            // records are loaded.
            Components.OrganisationFilter.Adopt(panel1, cbFilterCompany, comboBox1, txtCompany, btnLookupOrganisation);

            // Refresh requests from the search control reuse the Refresh button handler, so both
            // run populateGrid.
            easySQLSearchStringBuilder1.updateRequested += new EasySQLSearchControl.EasySQLSearchStringBuilder.UpdateRequested(this.btnRefresh_Click);
            easySQLSearchStringBuilder1.addSearchColumn("Quote ID", "Quote_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Date", "Quote_Date");
            easySQLSearchStringBuilder1.addSearchColumn("PO No", "PO_No");
            easySQLSearchStringBuilder1.addSearchColumn("Reference", "Reference");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];

            // The initial load happens here, before the form is shown; suspendDefaultSelection
            // leaves quote_ID unset so a caller can choose the row itself.
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;
            getRecords(suspendDefaultSelection);


        }

        /// <summary>
        /// quote_ID holds the chosen quote's ID as text, and row_ID is its row index in the current
        /// grid order.
        /// </summary>
        public string quote_ID;
        int row_ID;
        int enterRowIndex = -1;

        public void getRecords(bool suspendDefaultSelection = false)
        {
            populateGrid();

            // Row 0 holds the highest Quote_ID, because populateGrid sorts descending.
            if (dgvQuotes.Rows.Count > 0 && suspendDefaultSelection == false)
            {
                row_ID = 0;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        /// <summary>
        /// A new record has the highest ID, so it lands at row 0 after the reload. Otherwise the
        /// same row index is kept, so a row that has been removed leaves row_ID pointing at a
        /// neighbour. If the list has shrunk below row_ID, it falls back to row 0.
        /// </summary>
        public void refreshRecords(bool newRecord)
        {
            populateGrid();

            if (row_ID >= 0 && dgvQuotes.Rows.Count > row_ID)
            {
                if (newRecord == true)
                {
                    quote_ID = dgvQuotes.Rows[0].Cells["QuoteID"].Value.ToString();
                }
                else
                {
                    quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
                }
            }
            else
            {
                row_ID = 0;
                if (dgvQuotes.Rows.Count > 0)
                    quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        private void populateGrid()
        {
            try
            {
                // Each load opens its own session on the default connection string.
                Session session = new DevExpress.Xpo.Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                XPCollection<tblQuoteHeadersREDUCED> quotes = new XPCollection<tblQuoteHeadersREDUCED>(session);

                int? _cid = Components.OrganisationFilter.ChosenId(this.txtCompany);
                // The organisation clause is added only while the box is ticked and an ID has been
                // chosen. The combo text is quoted with doubled apostrophes, so a value like
                // O'Neil becomes O''Neil.
                if (cbFilterCompany.Checked && _cid.HasValue)
                    quotes.CriteriaString = easySQLSearchStringBuilder1.getString("(QuoteTo_Type = '" + this.comboBox1.Text.Replace("'", "''") + "' AND QuoteTo_ID = " + _cid.Value + ")", true);
                else
                    quotes.CriteriaString = easySQLSearchStringBuilder1.getString(null, true);
                quotes.Sorting.Add(new SortProperty("Quote_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                quotes.Load();

                dgvQuotes.DataSource = quotes;
                dgvQuotes.Update();
                dgvQuotes.Focus();
            }
            catch (Exception ex)
            {
                // On failure the grid keeps its previous data source and the user sees only the
                // message.
                MessageBox.Show("There has been an error reading the data from the database." + " The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }

        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgvQuotes.Rows.Count > 0)
            {
                // A header double-click (RowIndex -1) takes the first row's quote.
                if (e.RowIndex == -1)
                {
                    quote_ID = dgvQuotes.Rows[0].Cells["QuoteID"].Value.ToString();
                    row_ID = e.RowIndex;
                }
                else
                {
                    quote_ID = dgvQuotes.Rows[e.RowIndex].Cells["QuoteID"].Value.ToString();
                    row_ID = e.RowIndex;
                }

                // With one match, the search text is cleared and the full list reloaded, and
                // row_ID becomes that quote's place in it so later stepping moves through all
                // quotes.
                if (dgvQuotes.Rows.Count == 1) //if only one result found, then do a full search and show all records for selected row
                {
                    easySQLSearchStringBuilder1.txtValue.Text = "";

                    populateGrid();

                    foreach (DataGridViewRow row in dgvQuotes.Rows)
                    {
                        if (row.Cells["QuoteID"].Value.ToString() == quote_ID)
                        {
                            row_ID = row.Index;
                            break;
                        }
                    }
                }

                this.Close();
            }
        }

        /// <summary>
        /// Loading the form reloads the grid and picks the first row whenever any rows exist.
        /// </summary>
        private void frmSearchContacts_Load(object sender, EventArgs e)
        {
            getRecords();
        }

        /// <summary>
        /// Rows run from the highest ID to the lowest, so the previous, lower ID is the next row
        /// down. At the last row nothing changes.
        /// </summary>
        public void getPreviousID()
        {
            if (row_ID < dgvQuotes.Rows.Count - 1)
            {
                row_ID = row_ID + 1;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        public void getNextID()
        {
            if (dgvQuotes.Rows.Count > 0 && row_ID > 0)
            {
                // Math.Min caps an index left over from a longer list: row_ID 10 with 5 rows gives
                // Min(10, 5) - 1 = 4, the last row.
                row_ID = Math.Min(row_ID, dgvQuotes.Rows.Count) - 1;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        /// <summary>
        /// The last ID is the highest, held in row 0.
        /// </summary>
        public void getLastID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        public void getFirstID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                // The first, lowest ID is the bottom row.
                row_ID = dgvQuotes.Rows.Count - 1;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateGrid();
        }

        private void frmSearchRalvimexQuotes_Shown(object sender, EventArgs e)
        {
            this.easySQLSearchStringBuilder1.txtValue.Focus();
        }

        private void dgvQuotes_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvQuotes.CurrentCell != null)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter acts on the row noted on KeyDown, the one the user was on.
                    if (enterRowIndex >= 0)
                        this.dgvContacts_CellDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                    // The noted row is reset after use so a later Enter doesn't reuse a stale
                    // index.
                    enterRowIndex = -1;
                }
                else DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvQuotes, e);
            }
        }

        public void applyCCPFilter(string CCP, int CCP_ID)
        {
            // Ticking the box raises CheckedChanged, which reloads at once if an ID was already
            // chosen.
            cbFilterCompany.Checked = true;
            // The given organisation is the chosen one, and the grid is reloaded.
            Components.OrganisationFilter.Choose(comboBox1, txtCompany, CCP, CCP_ID);
            getRecords(); // populate grid

            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                quote_ID = dgvQuotes.Rows[row_ID].Cells["QuoteID"].Value.ToString();
            }
        }

        public void removeCCPFilter()
        {
            // Unticking raises CheckedChanged, which reloads the grid and sets quote_ID to the
            // first row when any rows exist.
            cbFilterCompany.Checked = false;
            comboBox1.Text = "";
            txtCompany.Text = "";
            // Clearing Tag along with the text drops the ID that the lookup button stores there.
            txtCompany.Tag = null;

            populateGrid();

            // row_ID is moved to the row holding the current quote_ID, so stepping continues from
            // there in the unfiltered list; if that row isn't found, row_ID stays as it was.
            foreach (DataGridViewRow row in dgvQuotes.Rows)
            {
                if (row.Cells["QuoteID"].Value.ToString() == quote_ID)
                {
                    row_ID = row.Index;
                    break;
                }
            }
        }

        /// <summary>
        /// Used to select a company/contact.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "Company")
            {
                frmSearchCompanies searchCompanies = new frmSearchCompanies("Customers", true);
                searchCompanies.ShowDialog(); //If Company is the choice in combo box, searches for Clients only.

                // A blank or null company_ID means no company was picked, and the text box is left
                // unchanged.
                if (searchCompanies.company_ID != "" && searchCompanies.company_ID != null) //if the item selected is null, no changes will be made
                {
                    tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(searchCompanies.company_ID));

                    txtCompany.Text = company.Company_Name;
                    txtCompany.Tag = company.Company_ID;
                }

                searchCompanies.Dispose();
            }
            else if (comboBox1.Text == "Contact")
            {
                frmDirectoryContacts searchContacts = new frmDirectoryContacts(null, true, 0);
                searchContacts.ShowDialog();
                if (searchContacts.useSelected == true)
                {
                    txtCompany.Text = Common.getFormattedContactName(searchContacts.contact.Contact_ID, false, null, "");
                    txtCompany.Tag = searchContacts.contact.Contact_ID;
                }

                searchContacts.Dispose();
            }

            // The grid reloads and selection returns to row 0 even if the lookup dialog was
            // cancelled.
            getRecords();
        }

        private void cbFilterCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (cbFilterCompany.Checked)
            {
                btnLookupOrganisation.Enabled = true;
                // With no organisation chosen yet, ticking the box can't change the results, so
                // the reload is skipped.
                if (NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany) != null)
                {
                    getRecords();
                }
            }
            else
            {
                btnLookupOrganisation.Enabled = false;
                getRecords();
            }
        }

        private void txtCompany_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}

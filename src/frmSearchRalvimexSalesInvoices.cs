/*
 * Lists sales invoice headers in a read-only grid and keeps track of one current row, row_ID,
 * together with its SI_ID, salesInvoice_ID. The rows are narrowed by the search-string builder, an
 * optional company or contact filter, a caller-supplied programmersFilter condition, and whether
 * the user may see private invoices. After each load the grid is sorted descending on its first
 * visible column. Callers then step through the rows with the first, last, next and previous
 * methods, or read salesInvoice_ID after a double-click has closed the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    public partial class frmSearchRalvimexSalesInvoices : Form
    {
        /// <summary>
        /// Keeps its last value when a reload returns no rows.
        /// </summary>
        public string salesInvoice_ID;
        int row_ID;
        /// <summary>
        /// When false, every query adds a condition hiding rows whose Private flag is set.
        /// </summary>
        bool allowPrivate;
        /// <summary>
        /// Raw SQL condition used only when the organisation filter is not active; it is ignored
        /// while a company or contact filter applies.
        /// </summary>
        public string programmersFilter = "";
        public System.Windows.Forms.CheckBox cbFilterCompany;

        public frmSearchRalvimexSalesInvoices()
        {
            InitializeComponent();
            // The filter controls are handed to OrganisationFilter before the first query, since
            // populateGrid reads the chosen organisation ID through it.
            NORNEREN.Components.OrganisationFilter.Adopt(panel1, cbFilterCompany, comboBox1, txtCompany, btnLookupOrganisation);
            // The search control's update request runs the same reload as the Refresh button.
            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click;
            easySQLSearchStringBuilder1.addSearchColumn("SI ID", "SI_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Date", "SI_Date");
            easySQLSearchStringBuilder1.addSearchColumn("PO No", "PO_No");
            easySQLSearchStringBuilder1.addSearchColumn("Reference", "Reference");
            // Each search column pairs a display name with a database column, and the first one is
            // preselected.
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];

            // The permission is read before the first load because populateGrid uses it to decide
            // whether private invoices appear.
            allowPrivate = Common.getUserPermissionValue("frmPreviewReprintInvoicesAllowUserPrivateAccess", "frmPreviewReprintInvoicesAllowUserPrivateAccess");
            getRecords();

        }

        /// <summary>
        /// Reloads and moves the current row back to the top of the grid.
        /// </summary>
        public void getRecords()
        {
            populateGrid();
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
            }

        }

        /// <summary>
        /// Reloads but keeps the current row index if it still exists; for example, row_ID 7 with
        /// only 5 rows falls back to row 0.
        /// </summary>
        public void refreshRecords()
        {
            populateGrid();
            if (dgvQuotes.Rows.Count > row_ID)
            {
                salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
            }
            else
            {
                row_ID = 0;
                if (dgvQuotes.Rows.Count > 0)
                {
                    salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Chooses one of four query shapes. The organisation filter applies only when the box is
        /// ticked and an ID has been chosen. The combo text is quote-doubled and the ID is numeric.
        /// Without private access, the Private condition is added on its own or joined with AND to
        /// programmersFilter.
        /// </summary>
        private void populateGrid()
        {
            try
            {
                DataTable dataTable = new DataTable();

                int? ccpId = NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany);
                if (cbFilterCompany.Checked && ccpId.HasValue)
                {
                    if (allowPrivate)
                    {
                        Common.fillDataTable(dataTable, "SELECT SI_ID, SI_Date, PO_No, Reference, InvoiceTo_Type, tblCompanies.Company_Name, tblSalesInvoiceHeaders.Created_On, Modified_On, External_Notes, Packing_Note_Printed, Able_To_Print, Invoice_Printed, Posted_To_Sales_Ledger, Cancelled, Due_Date FROM tblSalesInvoiceHeaders LEFT JOIN tblCompanies on tblSalesInvoiceHeaders.SI_Company = tblCompanies.Company_ID " + easySQLSearchStringBuilder1.getString(@"(InvoiceTo_Type = '" + comboBox1.Text.Replace("'", "''") + "' AND InvoiceTo_ID = " + ccpId.Value.ToString() + ")", false));
                    }
                    else
                    {
                        Common.fillDataTable(dataTable, "SELECT SI_ID, SI_Date, PO_No, Reference, InvoiceTo_Type, tblCompanies.Company_Name, tblSalesInvoiceHeaders.Created_On, Modified_On, External_Notes, Packing_Note_Printed, Able_To_Print, Invoice_Printed, Posted_To_Sales_Ledger, Cancelled, Due_Date FROM tblSalesInvoiceHeaders LEFT JOIN tblCompanies on tblSalesInvoiceHeaders.SI_Company = tblCompanies.Company_ID " + easySQLSearchStringBuilder1.getString(@"(InvoiceTo_Type = '" + comboBox1.Text.Replace("'", "''") + "' AND InvoiceTo_ID = " + ccpId.Value.ToString() + ") AND ISNULL(tblSalesInvoiceHeaders.Private,0) = 0", false));
                    }
                }
                else
                {
                    if (allowPrivate)
                    {
                        Common.fillDataTable(dataTable, "SELECT SI_ID, SI_Date, PO_No, Reference, InvoiceTo_Type, tblCompanies.Company_Name, tblSalesInvoiceHeaders.Created_On, Modified_On, External_Notes, Packing_Note_Printed, Able_To_Print, Invoice_Printed, Posted_To_Sales_Ledger, Cancelled, Due_Date FROM tblSalesInvoiceHeaders LEFT JOIN tblCompanies on tblSalesInvoiceHeaders.SI_Company = tblCompanies.Company_ID " + easySQLSearchStringBuilder1.getString(programmersFilter, false));
                    }
                    else
                    {
                        if (programmersFilter == "")
                        {
                            Common.fillDataTable(dataTable, "SELECT SI_ID, SI_Date, PO_No, Reference, InvoiceTo_Type, tblCompanies.Company_Name, tblSalesInvoiceHeaders.Created_On, Modified_On, External_Notes, Packing_Note_Printed, Able_To_Print, Invoice_Printed, Posted_To_Sales_Ledger, Cancelled, Due_Date FROM tblSalesInvoiceHeaders LEFT JOIN tblCompanies on tblSalesInvoiceHeaders.SI_Company = tblCompanies.Company_ID " + easySQLSearchStringBuilder1.getString(@"ISNULL(tblSalesInvoiceHeaders.Private,0) = 0", false));
                        }
                        else
                        {
                            Common.fillDataTable(dataTable, "SELECT SI_ID, SI_Date, PO_No, Reference, InvoiceTo_Type, tblCompanies.Company_Name, tblSalesInvoiceHeaders.Created_On, Modified_On, External_Notes, Packing_Note_Printed, Able_To_Print, Invoice_Printed, Posted_To_Sales_Ledger, Cancelled, Due_Date FROM tblSalesInvoiceHeaders LEFT JOIN tblCompanies on tblSalesInvoiceHeaders.SI_Company = tblCompanies.Company_ID " + easySQLSearchStringBuilder1.getString(programmersFilter + @" AND ISNULL(tblSalesInvoiceHeaders.Private,0) = 0", false));
                        }
                    }
                }

                

                dgvQuotes.DataSource = dataTable;
                dgvQuotes.Update();
                // Only the first visible column is sorted, descending, so row 0 holds its highest
                // value.
                bool sorted = false;
                int i = 0;
                while (sorted == false && i < dgvQuotes.Columns.Count)
                {
                    if (dgvQuotes.Columns[i].Visible == true)
                    {
                        sorted = true;
                        dgvQuotes.Sort(dgvQuotes.Columns[i], ListSortDirection.Descending);
                    }
                    i++;
                }
                dgvQuotes.Focus();
            }
            catch (Exception em)
            {
                // On error the grid keeps whatever data it already showed.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + em.Message + " From: " + em.Source);
            }

        }

        /// <summary>
        /// Ticking the box raises CheckedChanged, which reloads only if an organisation was already
        /// chosen. The reload after Choose is the one that uses the new organisation.
        /// </summary>
        public void applyCCPFilter(string CCP, int CCP_ID)
        {
            cbFilterCompany.Checked = true;
            NORNEREN.Components.OrganisationFilter.Choose(comboBox1, txtCompany, CCP, CCP_ID);
            getRecords();
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                salesInvoice_ID = dgvQuotes.Rows[0].Cells["SI_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Unticking the box raises CheckedChanged, which reloads and resets the current row. The
        /// grid is then filled again and row_ID moves to the row whose SI_ID equals
        /// salesInvoice_ID; it is left unchanged if no row matches.
        /// </summary>
        public void removeCCPFilter()
        {
            cbFilterCompany.Checked = false;
            comboBox1.Text = "";
            txtCompany.Text = "";
            txtCompany.Tag = null;
            populateGrid();
            foreach (DataGridViewRow row in dgvQuotes.Rows)
            {
                if (row.Cells["SI_ID"].Value.ToString() == salesInvoice_ID)
                {
                    row_ID = row.Index;
                    break;
                }
            }

        }

        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a row index of -1 and are ignored.
            if (e.RowIndex < 0) return;
            salesInvoice_ID = dgvQuotes.Rows[e.RowIndex].Cells["SI_ID"].Value.ToString();
            row_ID = e.RowIndex;
            Close();
        }

        /// <summary>
        /// The rows are fetched again when the form is shown, after the load already done in the
        /// constructor.
        /// </summary>
        private void frmSearchContacts_Load(object sender, EventArgs e)
        {
            getRecords();
        }

        /// <summary>
        /// Moves one row toward row 0. Math.Min pulls a stale index back inside a grid that has
        /// shrunk: row_ID 9 with 4 rows becomes 3.
        /// </summary>
        public void getNextID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                if (row_ID > 0)
                {
                    row_ID = Math.Min(row_ID, dgvQuotes.Rows.Count) - 1;
                    salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Moves one row toward the bottom of the grid and stops at the last row; an empty grid
        /// makes the limit -1, so nothing changes.
        /// </summary>
        public void getPreviousID()
        {
            if (row_ID < dgvQuotes.Rows.Count - 1)
            {
                row_ID++;
                salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Selects the bottom row, which holds the lowest value of the sorted column.
        /// </summary>
        public void getFirstID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = dgvQuotes.Rows.Count - 1;
                salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
            }
        }

        /// <summary>
        /// Selects row 0, the top of the descending sort.
        /// </summary>
        public void getLastID()
        {
            if (dgvQuotes.Rows.Count > 0)
            {
                row_ID = 0;
                salesInvoice_ID = dgvQuotes.Rows[row_ID].Cells["SI_ID"].Value.ToString();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateGrid();
        }

        private void dgvQuotes_KeyUp(object sender, KeyEventArgs e)
        {
            // Typing in the grid is passed to the shared text search helper.
            NORNEREN.Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvQuotes, e);
        }

        /// <summary>
        /// Opens a company or contact picker according to the combo text. The picked name goes into
        /// the text box and its ID into the box's Tag. The rows are always reloaded afterwards,
        /// even when the picker returns nothing.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "Company")
            {
                frmSearchCompanies frmSearchCompanies = new frmSearchCompanies("Customers", true);
                frmSearchCompanies.ShowDialog();

                if (frmSearchCompanies.company_ID != "" && frmSearchCompanies.company_ID != null)
                {
                    // The picker returns the company ID as a string, so it is converted to an int
                    // before being used as the lookup key.
                    tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frmSearchCompanies.company_ID));
                    txtCompany.Text = company.Company_Name;
                    txtCompany.Tag = company.Company_ID;

                }
                frmSearchCompanies.Dispose();
            }
            else if (comboBox1.Text == "Contact")
            {
                frmDirectoryContacts openForm = new frmDirectoryContacts(null, true, 0);

                openForm.ShowDialog();

                if (openForm.useSelected)
                {
                    txtCompany.Text = NORNEREN.CommonCode.Common.getFormattedContactName(openForm.contact.Contact_ID, false, null, "");
                    txtCompany.Tag = openForm.contact.Contact_ID;
                }
                openForm.Dispose();
            }
            getRecords();
        }

        /// <summary>
        /// Ticking enables the lookup button but reloads only when an organisation is already
        /// chosen; unticking disables it and reloads without the organisation filter.
        /// </summary>
        private void cbFilterCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (cbFilterCompany.Checked)
            {
                btnLookupOrganisation.Enabled = true;
                if (NORNEREN.Components.OrganisationFilter.ChosenId(txtCompany).HasValue)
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
    }
}

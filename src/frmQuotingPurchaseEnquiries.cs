/*
 * Shows one purchase enquiry, chosen by recordToLoad, and saves edits to its header and lines.
 * loadRecord reads the header, the suppliers and the lines into the grids and keeps the lines
 * table in the field lines. saveRecord first updates the header, then updates each changed line,
 * then calls loadRecord again. Double-clicking a line, or using the all-batch-quantities button,
 * opens frmPurchaseEnquiryBatchQtyDetails as a dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// One purchase enquiry (recordToLoad = PE_ID): its header (date, transport, header and footer notes,
    /// sent), the suppliers it goes to and its lines (tblPurchaseEnquiryHeaders, tblPurchaseEnquirySuppliers,
    /// tblPurchaseEnquiryDetails). Header and lines are edited and saved here; a line's batch quantities and
    /// supplier prices open in frmPurchaseEnquiryBatchQtyDetails.
    /// </summary>
    public partial class frmQuotingPurchaseEnquiries : Form
    {
        /// <summary>
        /// Set this before the form loads. The value 0, or any PE_ID with no header row, shows a
        /// message and disables saving.
        /// </summary>
        public int recordToLoad = 0;

        /// <summary>
        /// This is the grid's data source. saveRecord reads each row's RowState here, so any change
        /// must come through this table.
        /// </summary>
        private DataTable lines = new DataTable();

        /// <summary>
        /// This list builds both the SELECT in loadRecord and the SET list in saveRecord, so a
        /// column added here is read and written. Each entry must be a real column name that is
        /// also usable as a parameter name.
        /// </summary>
        private static readonly string[] LineColumns = { "Item_No", "Product_Code", "Issue_Level", "Description", "Internal_Notes", "External_Notes", "C_of_C_Required", "C_of_A_Required", "Testing_Required" };

        public frmQuotingPurchaseEnquiries()
        {
            InitializeComponent();
        }

        private void frmQuotingPurchaseEnquiries_Load(object sender, EventArgs e)
        {
            loadRecord();
        }

        private void loadRecord()
        {
            DataTable header = new DataTable();
            Common.fillDataTable(header, "SELECT PE_ID, PE_Date, Our_Contact_No, Transport_Method_In, Transport_Method_Out, Header_Notes, Footer_Notes, ISNULL(Sent, 0) AS Sent " +
                "FROM tblPurchaseEnquiryHeaders WHERE PE_ID = @PE", new SqlParameter("@PE", recordToLoad));
            bool found = header.Rows.Count > 0;
            btnSave.Enabled = found;
            btnAllBatchQtys.Enabled = found;
            if (!found)
            {
                MessageBox.Show("There is no purchase enquiry " + recordToLoad + ".", "Purchase Enquiry");
                return;
            }
            DataRow row = header.Rows[0];
            this.Text = "Purchase Enquiry - " + recordToLoad;
            txtPEID.Text = recordToLoad.ToString();
            // A null PE_Date shows as today, and the next save writes today into the header.
            dtpPEDate.Value = row["PE_Date"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(row["PE_Date"]);
            // The contact is shown only as a formatted name. saveRecord never writes it back.
            txtOurContact.Text = row["Our_Contact_No"] == DBNull.Value ? "" : Common.getFormattedPersonnelName(Convert.ToInt32(row["Our_Contact_No"]), false);
            txtTransportIn.Text = Convert.ToString(row["Transport_Method_In"]);
            txtTransportOut.Text = Convert.ToString(row["Transport_Method_Out"]);
            txtHeaderNotes.Text = Convert.ToString(row["Header_Notes"]);
            txtFooterNotes.Text = Convert.ToString(row["Footer_Notes"]);
            // The query's ISNULL makes Sent 0 rather than DBNull, which Convert.ToBoolean needs.
            cbSent.Checked = Convert.ToBoolean(row["Sent"]);

            DataTable suppliers = new DataTable();
            Common.fillDataTable(suppliers, "SELECT co.Company_Name, LTRIM(RTRIM(ISNULL(ct.Fornames, '') + ' ' + ISNULL(ct.Surname, ''))) AS Contact " +
                "FROM tblPurchaseEnquirySuppliers s LEFT JOIN tblCompanies co ON co.Company_ID = s.Company LEFT JOIN tblContacts ct ON ct.Contact_ID = s.Contact_No " +
                "WHERE s.PE_ID = @PE ORDER BY co.Company_Name", new SqlParameter("@PE", recordToLoad));
            dgvSuppliers.DataSource = suppliers;

            // A fresh table on each load throws away unsaved grid edits, and every row starts as
            // Unchanged.
            lines = new DataTable();
            Common.fillDataTable(lines, "SELECT Detail_ID, " + string.Join(", ", LineColumns) + " FROM tblPurchaseEnquiryDetails WHERE PE_ID = @PE ORDER BY Item_No, Detail_ID",
                new SqlParameter("@PE", recordToLoad));
            dgvLines.DataSource = lines;
            // Detail_ID is kept as the update key but hidden from view.
            if (dgvLines.Columns.Contains("Detail_ID"))
            {
                dgvLines.Columns["Detail_ID"].Visible = false;
            }
        }

        private void saveRecord()
        {
            // This commits the cell still being edited, so its row counts as Modified before the
            // loop runs.
            dgvLines.EndEdit();
            Common.executeNonQuery("UPDATE tblPurchaseEnquiryHeaders SET PE_Date = @Date, Transport_Method_In = @In, Transport_Method_Out = @Out, " +
                "Header_Notes = @HeaderNotes, Footer_Notes = @FooterNotes, Sent = @Sent WHERE PE_ID = @PE",
                new SqlParameter("@Date", dtpPEDate.Value.Date),
                new SqlParameter("@In", txtTransportIn.Text),
                new SqlParameter("@Out", txtTransportOut.Text),
                new SqlParameter("@HeaderNotes", txtHeaderNotes.Text),
                new SqlParameter("@FooterNotes", txtFooterNotes.Text),
                new SqlParameter("@Sent", cbSent.Checked),
                new SqlParameter("@PE", recordToLoad));
            foreach (DataRow row in lines.Rows)
            {
                // Only edited rows are written. Rows in any other state are not saved here.
                if (row.RowState != DataRowState.Modified)
                {
                    continue;
                }
                // There is one parameter for each line column plus @Detail and @PE. With the nine
                // columns, that is 11 parameters.
                SqlParameter[] values = new SqlParameter[LineColumns.Length + 2];
                string[] sets = new string[LineColumns.Length];
                for (int i = 0; i < LineColumns.Length; i++)
                {
                    sets[i] = LineColumns[i] + " = @" + LineColumns[i];
                    values[i] = new SqlParameter("@" + LineColumns[i], row[LineColumns[i]]);
                }
                values[LineColumns.Length] = new SqlParameter("@Detail", row["Detail_ID"]);
                values[LineColumns.Length + 1] = new SqlParameter("@PE", recordToLoad);
                // Matching PE_ID as well as Detail_ID limits the update to lines of this enquiry.
                Common.executeNonQuery("UPDATE tblPurchaseEnquiryDetails SET " + string.Join(", ", sets) + " WHERE Detail_ID = @Detail AND PE_ID = @PE", values);
            }
            // Reloading shows what was stored and clears the Modified states, so the next save
            // does not write the same rows again.
            loadRecord();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveRecord();
        }

        private void dgvLines_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataRowView row = dgvLines.Rows[e.RowIndex].DataBoundItem as DataRowView;
            // A row without a Detail_ID has no stored line to open.
            if (row != null && row["Detail_ID"] != DBNull.Value)
            {
                frmQuoting.frmPurchaseEnquiryBatchQtyDetails batchQtys = new frmQuoting.frmPurchaseEnquiryBatchQtyDetails(recordToLoad, Convert.ToInt32(row["Detail_ID"]), false);
                batchQtys.ShowDialog();
                // A form shown with ShowDialog is hidden on close rather than disposed, so it is
                // disposed here.
                batchQtys.Dispose();
            }
        }

        private void btnAllBatchQtys_Click(object sender, EventArgs e)
        {
            // This call passes 0 for the line and true, where a double-click passes the line's
            // Detail_ID and false.
            frmQuoting.frmPurchaseEnquiryBatchQtyDetails batchQtys = new frmQuoting.frmPurchaseEnquiryBatchQtyDetails(recordToLoad, 0, true);
            batchQtys.ShowDialog();
            batchQtys.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvLines_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("That value does not fit the column " + dgvLines.Columns[e.ColumnIndex].HeaderText + ".", "Purchase Enquiry");
            // Cancelling keeps the cell in edit mode, so the value that does not fit never reaches
            // lines.
            e.Cancel = true;
        }
    }
}

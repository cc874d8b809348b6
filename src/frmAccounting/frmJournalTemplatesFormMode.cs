/*
 * Loads one journal template header and its lines from the database, lets the user edit the lines
 * in a bound grid, and writes the changes back on Save. The lines DataTable is the state
 * everything shares: grid edits change its row states, Totals reads it for the debit and credit
 * figures, and saveRecord walks it to choose insert, update or skip for each row. Deleted lines
 * are tracked separately in deletedLines, because a deleted DataRow can no longer give up its OID.
 * Each save ends with loadRecord, which rebuilds the table and empties that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// One journal template in form mode: its header (number, type, posting date, narrative) and its lines
    /// (tblJournalTemplateHeaders / tblJournalTemplateDetails), edited and saved here, with the debit and
    /// credit totals so the user can see whether the journal balances.
    /// </summary>
    public partial class frmJournalTemplatesFormMode : Form
    {
        /// <summary>
        /// Key of the tblJournalTemplateHeaders row; it also limits every line query, insert,
        /// update and delete to this template.
        /// </summary>
        private readonly int templateID;
        private DataTable lines = new DataTable();
        /// <summary>
        /// OIDs of saved lines the user removed from the grid; saveRecord deletes them from the
        /// database and loadRecord empties the list.
        /// </summary>
        private readonly List<int> deletedLines = new List<int>();

        /// <summary>
        /// One list drives the SELECT columns, the INSERT columns and values, and the UPDATE SET
        /// clause, with each parameter named "@" plus the column, so a name added here must be a
        /// column of tblJournalTemplateDetails.
        /// </summary>
        private static readonly string[] LineColumns = { "Line_No", "Nominal_Account_ID", "Narrative", "Debit", "Credit", "VAT_Code", "Analysis_Code", "Cost_Centre", "Line_Qty", "Unit_Price", "Hours", "Type", "PO_ID", "POD_ID" };

        public frmJournalTemplatesFormMode(int templateId)
        {
            InitializeComponent();
            templateID = templateId;
        }

        private void frmJournalTemplatesFormMode_Load(object sender, EventArgs e)
        {
            loadRecord();
        }

        private void loadRecord()
        {
            DataTable header = new DataTable();
            Common.fillDataTable(header, "SELECT ID, No, Type, Posting_Date, Narrative FROM tblJournalTemplateHeaders WHERE ID = @ID", new SqlParameter("@ID", templateID));
            if (header.Rows.Count == 0)
            {
                // When the header row is missing, the form stays empty and Save is disabled, so
                // nothing is written against that ID.
                MessageBox.Show("Journal template " + templateID + " does not exist.", "Journal Template");
                btnSave.Enabled = false;
                return;
            }
            DataRow row = header.Rows[0];
            this.Text = "Journal Template " + templateID;
            txtNo.Text = Convert.ToString(row["No"]);
            txtType.Text = Convert.ToString(row["Type"]);
            // A null posting date is shown as today, so saving such a template stores today's
            // date.
            dtpPostingDate.Value = row["Posting_Date"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(row["Posting_Date"]);
            txtNarrative.Text = Convert.ToString(row["Narrative"]);

            // A fresh table replaces the previous one, dropping the row states of the last load.
            lines = new DataTable();
            // OID is read but is not in LineColumns: it is the key for updates and deletes and is
            // never written. Ordering by OID after Line_No keeps lines with the same number in a
            // fixed order.
            Common.fillDataTable(lines, "SELECT OID, " + string.Join(", ", LineColumns) + " FROM tblJournalTemplateDetails WHERE JT_ID = @ID ORDER BY Line_No, OID",
                new SqlParameter("@ID", templateID));
            deletedLines.Clear();
            dgvLines.DataSource = lines;
            // OID stays in the table for saving but is hidden from the user.
            if (dgvLines.Columns.Contains("OID"))
            {
                dgvLines.Columns["OID"].Visible = false;
            }
            showTotals();
        }

        /// <summary>Debit and credit totals of the lines (blank amounts count as 0, deleted rows not at all).</summary>
        public static void Totals(DataTable journalLines, out double debit, out double credit)
        {
            debit = 0;
            credit = 0;
            foreach (DataRow row in journalLines.Rows)
            {
                // Fields of a Deleted row cannot be read, so these rows are skipped before Debit
                // and Credit are touched.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // A blank amount adds 0, so a line of 120.50 debit and a line with no debit total
                // 120.50.
                debit += row["Debit"] == DBNull.Value ? 0 : Convert.ToDouble(row["Debit"]);
                credit += row["Credit"] == DBNull.Value ? 0 : Convert.ToDouble(row["Credit"]);
            }
        }

        /// <summary>A journal balances when its debits and credits agree to the penny.</summary>
        public static bool Balances(double debit, double credit)
        {
            // Only the difference is rounded, to two places: debit 100.004 against credit 100.00
            // gives 0.00 and balances, while 100.01 against 100.00 gives 0.01 and does not.
            return Math.Round(debit - credit, 2) == 0;
        }

        private void showTotals()
        {
            double debit, credit;
            Totals(lines, out debit, out credit);
            txtTotalDebit.Text = debit.ToString("N2");
            txtTotalCredit.Text = credit.ToString("N2");
            // The difference is debit minus credit, so a positive figure means the debits are
            // larger.
            txtDifference.Text = (debit - credit).ToString("N2");
            txtDifference.BackColor = Balances(debit, credit) ? System.Drawing.Color.PaleGreen : System.Drawing.Color.LightPink;
        }

        private void saveRecord()
        {
            // Commits the cell still being edited so its value is in the row before the rows are
            // read.
            dgvLines.EndEdit();
            // A No that does not parse as an integer is saved as NULL.
            Common.executeNonQuery("UPDATE tblJournalTemplateHeaders SET No = @No, Type = @Type, Posting_Date = @Date, Narrative = @Narrative WHERE ID = @ID",
                new SqlParameter("@No", int.TryParse(txtNo.Text, out int no) ? no : DBNull.Value),
                new SqlParameter("@Type", txtType.Text),
                new SqlParameter("@Date", dtpPostingDate.Value.Date),
                new SqlParameter("@Narrative", txtNarrative.Text),
                new SqlParameter("@ID", templateID));
            // Removed lines are deleted first; the JT_ID condition confines each delete to this
            // template's lines.
            foreach (int oid in deletedLines)
            {
                Common.executeNonQuery("DELETE FROM tblJournalTemplateDetails WHERE OID = @OID AND JT_ID = @ID", new SqlParameter("@OID", oid), new SqlParameter("@ID", templateID));
            }
            foreach (DataRow row in lines.Rows)
            {
                // Deleted rows are skipped because their values cannot be read; Unchanged rows
                // need no write.
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Unchanged)
                {
                    continue;
                }
                List<SqlParameter> values = new List<SqlParameter>();
                foreach (string column in LineColumns)
                {
                    values.Add(new SqlParameter("@" + column, row[column]));
                }
                values.Add(new SqlParameter("@JT_ID", templateID));
                // New rows, or any row with no OID, are inserted; the INSERT names no OID column,
                // and the reload after saving brings the stored rows back with their OIDs.
                if (row.RowState == DataRowState.Added || row["OID"] == DBNull.Value)
                {
                    Common.executeNonQuery("INSERT INTO tblJournalTemplateDetails (JT_ID, " + string.Join(", ", LineColumns) + ") VALUES (@JT_ID, @" + string.Join(", @", LineColumns) + ")", values.ToArray());
                }
                else
                {
                    List<string> sets = new List<string>();
                    foreach (string column in LineColumns)
                    {
                        sets.Add(column + " = @" + column);
                    }
                    // Other changed rows are updated by OID, with JT_ID again limiting the change
                    // to this template.
                    values.Add(new SqlParameter("@OID", row["OID"]));
                    Common.executeNonQuery("UPDATE tblJournalTemplateDetails SET " + string.Join(", ", sets) + " WHERE OID = @OID AND JT_ID = @JT_ID", values.ToArray());
                }
            }
            // Reloading replaces the Added rows with stored ones and clears deletedLines, so a
            // second Save does not insert the same lines again.
            loadRecord();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveRecord();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvLines_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are recomputed after every cell edit, so the balance colour follows each
            // change.
            showTotals();
        }

        private void dgvLines_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Runs before the row is removed, while its OID can still be read. Rows added since
            // the last load have no stored record, so only rows that are not Added and have an OID
            // are queued for deletion.
            DataRowView view = e.Row.DataBoundItem as DataRowView;
            if (view != null && view.Row.RowState != DataRowState.Added && view["OID"] != DBNull.Value)
            {
                deletedLines.Add(Convert.ToInt32(view["OID"]));
            }
        }

        private void dgvLines_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Runs after removal, when the row is Deleted and Totals leaves it out.
            showTotals();
        }

        private void dgvLines_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shown when a typed value cannot be stored in the column, such as text in Debit; the
            // column is named by its header text.
            MessageBox.Show("That value does not fit the column " + dgvLines.Columns[e.ColumnIndex].HeaderText + ".", "Journal Template");
            e.Cancel = true;
        }
    }
}

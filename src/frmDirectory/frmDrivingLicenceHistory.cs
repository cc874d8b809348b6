/*
 * Keeps one person's driving licence check records in an editable grid and saves each change as it
 * is made. On load it defines the columns of an in-memory table, fills it from
 * tblPersonnelDrivingLicenceHistory through a short-lived XPO session, and binds it to the grid.
 * Each finished cell edit, and each checker picked by double-clicking the Checked_By column, saves
 * the whole row through the default session; a new record is created when Detail_ID is empty or
 * matches no record. Deleting a grid row deletes its record by Detail_ID, and closing the form
 * first commits any pending edit, which saves it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using static NORNEREN.CommonCode.Common;

namespace NORNEREN.frmDirectory
{
    public partial class frmDrivingLicenceHistory : Form
    {
        /// <summary>
        /// Stays 0 when the string constructor gets text that is not a number.
        /// </summary>
        int personnelID;
        DataTable dtRecords = new DataTable();

        public frmDrivingLicenceHistory(int Personnel_ID)
        {
            InitializeComponent();
            this.personnelID = Personnel_ID;
        }
        public frmDrivingLicenceHistory(string Personnel_ID)
        {
            InitializeComponent();
            int tempID = 0;
            // A non-numeric string such as "abc" leaves tempID at 0.
            int.TryParse(Personnel_ID, out tempID);
            this.personnelID = tempID;
        }

        private void frmDrivingLicenceHistory_Load(object sender, EventArgs e)
        {
            dtRecords.Columns.Add("Detail_ID", typeof(int));
            dtRecords.Columns.Add("Date_Checked", typeof(DateTime));
            // Checked_By_ID holds the personnel key that gets saved; Checked_By holds only the
            // name shown for it.
            dtRecords.Columns.Add("Checked_By_ID", typeof(int));
            dtRecords.Columns.Add("Checked_By", typeof(string));
            dtRecords.Columns.Add("Licence_Clean", typeof(bool));
            dtRecords.Columns.Add("Currently_Banned", typeof(bool));
            dtRecords.Columns.Add("Notes", typeof(string));
            loadRecords();
        }
        private void loadRecords()
        {
            // Reading uses its own session on the XPO default connection string, disposed once the
            // loop ends; saving and deleting use Session.DefaultSession instead.
            Session sess = new Session();
            sess.ConnectionString = XpoDefault.ConnectionString;
            using (XPCollection<tblPersonnelDrivingLicenceHistory> records = new XPCollection<tblPersonnelDrivingLicenceHistory>(sess))
            {
                records.CriteriaString = "Personnel_ID = " + personnelID.ToString();
                records.Load();
                foreach (tblPersonnelDrivingLicenceHistory record in records)
                {
                    DataRow rw = dtRecords.NewRow();
                    rw["Detail_ID"] = record.Detail_ID;
                    // Only the date part is kept; the short date string is converted back into the
                    // DateTime column, giving midnight of that day.
                    rw["Date_Checked"] = record.Date_Checked.Date.ToShortDateString();
                    rw["Checked_By_ID"] = record.Checked_By;
                    rw["Checked_By"] = getFormattedPersonnelName(record.Checked_By, false);
                    rw["Licence_Clean"] = record.Licence_Clean;
                    rw["Currently_Banned"] = record.Currently_Banned;
                    rw["Notes"] = record.Notes;
                    dtRecords.Rows.Add(rw);
                }
            }
            sess.Dispose();
            dgvHistory.DataSource = dtRecords;
        }

        private void saveRow(DataGridViewRow row)
        {

            int record_ID = 0;
            if (row.Cells["Detail_ID"].Value != null)
            {
                int.TryParse(row.Cells["Detail_ID"].Value.ToString(), out record_ID);
            }
            // record_ID stays 0 for an empty cell; when no record has that key, GetObjectByKey
            // returns null and a new record is built.
            tblPersonnelDrivingLicenceHistory record =
                        Session.DefaultSession.GetObjectByKey<tblPersonnelDrivingLicenceHistory>(record_ID);
            if (record == null)
            {
                record = new tblPersonnelDrivingLicenceHistory();
            }
            DateTime date_checked = new DateTime();
            int checked_by_id = 0;
            bool licence_clean = true;
            bool banned = false;

            // Each field is set only when its cell text parses; otherwise the record keeps its
            // previous value, or the new record's default.
            if (DateTime.TryParse(row.Cells["Date_Checked"].Value.ToString(), out date_checked))
            {
                record.Date_Checked = date_checked;
            }

            if (int.TryParse(row.Cells["Checked_By_ID"].Value.ToString(), out checked_by_id))
            {
                // A checker of 0 falls back to the logged-in user.
                record.Checked_By = (checked_by_id == 0 ? Convert.ToInt32(frmShell.User_ID) : checked_by_id);
            }

            if (bool.TryParse(row.Cells["Licence_Clean"].Value.ToString(), out licence_clean))
            {
                record.Licence_Clean = licence_clean;
            }
            if (bool.TryParse(row.Cells["Currently_Banned"].Value.ToString(), out banned))
            {
                record.Currently_Banned = banned;
            }
            record.Notes = row.Cells["Notes"].Value.ToString();

            // Set on every save, so new records belong to this person.
            record.Personnel_ID = personnelID;

            record.Save();
            // The key given on save is written back into the row, so later edits to that row
            // update the same record instead of adding another.
            row.Cells["Detail_ID"].Value = record.Detail_ID;



        }

        private void dgvHistory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An empty or zero checker becomes the current user before the save; the visible name
            // is then frmShell.Username, not a formatted personnel name.
            if (dgvHistory.Rows[e.RowIndex].Cells["Checked_By_ID"].Value == null ||
                dgvHistory.Rows[e.RowIndex].Cells["Checked_By_ID"].Value.ToString() == "" ||
                dgvHistory.Rows[e.RowIndex].Cells["Checked_By_ID"].Value.ToString() == "0")
            {
                dgvHistory.Rows[e.RowIndex].Cells["Checked_By_ID"].Value = Convert.ToInt32(frmShell.User_ID);
                dgvHistory.Rows[e.RowIndex].Cells["Checked_By"].Value = frmShell.Username;
            }

            saveRow(dgvHistory.Rows[e.RowIndex]);
        }

        private void dgvHistory_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int record_ID = 0;
            // A row that was never saved has no Detail_ID, so nothing is deleted. The grid still
            // removes the row because the deletion is not cancelled.
            if (int.TryParse(e.Row.Cells["Detail_ID"].Value.ToString(), out record_ID))
            {
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblPersonnelDrivingLicenceHistory WHERE Detail_ID = " + record_ID.ToString());
            }

        }

        private void dgvHistory_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

        }



        private void frmDrivingLicenceHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits any cell still being edited, which raises CellEndEdit, so the last change is
            // saved before the form closes.
            dgvHistory.EndEdit();
        }

        private void dgvHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex >= 0 ignores double-clicks on the column header.
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvHistory.Columns["Checked_By"].Index)
            {
                frmSearchPersonnel searchPers = new frmSearchPersonnel(true, true);
                searchPers.ShowDialog();
                // An empty personnel_ID leaves the row unchanged and unsaved.
                if (searchPers.personnel_ID != "")
                {
                    dgvHistory.Rows[e.RowIndex].Cells["Checked_By_ID"].Value = Convert.ToInt32(searchPers.personnel_ID);
                    dgvHistory.Rows[e.RowIndex].Cells["Checked_By"].Value = getFormattedPersonnelName(Convert.ToInt32(searchPers.personnel_ID), false);
                    saveRow(dgvHistory.Rows[e.RowIndex]);
                }
            }
        }
    }
}

/*
 * Shows clocking patterns as two linked grids. The upper grid gets one row per pattern code from a
 * grouped SQL query, with a count of the personnel using that code. Clicking a row loads that
 * code's per-day rows into the lower grid as XPO objects, where they are edited directly. Header
 * edits, adding, copying and deleting each run against tblClockingPatterns and then reload or
 * rebind the grids. Select puts the chosen code in CP_To_Use and closes the form, so the caller
 * reads that field after the form closes.
 */
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NORNEREN.frmDirectory
{
    public partial class frmDirectoryEditClockingPattern : Form
    {
        /// <summary>
        /// Lookup for the Day combo column: 1 to 7 map Sunday to Saturday, and 0 maps to a blank
        /// entry.
        /// </summary>
        private DataTable dtDays = new DataTable();
        /// <summary>
        /// Backing table for the upper grid, refilled by loadClockingPatterns on load and after an
        /// add or copy.
        /// </summary>
        private DataTable dtClockingPatternHeaders = new DataTable();
        /// <summary>
        /// Stays empty unless Select is clicked with a current row, so an empty value after Cancel
        /// means nothing was chosen.
        /// </summary>
        public string CP_To_Use = "";

        public frmDirectoryEditClockingPattern()
        {
            InitializeComponent();

            dtClockingPatternHeaders.Columns.Add("CP_Code");
            dtClockingPatternHeaders.Columns.Add("Description");
            dtClockingPatternHeaders.Columns.Add("OT1_Hours_Limit");
            dtClockingPatternHeaders.Columns.Add("OT2_Hours_Limit");

            dtDays.Columns.Add("Day", typeof(string));
            dtDays.Columns.Add("Value", typeof(int));

            // A combo cell whose value is missing from its list raises a DataError, so a Day of 0
            // needs its own row to show as blank.
            dtDays.Rows.Add(new object[] { "", 0 });
            dtDays.Rows.Add(new object[] { "Sunday", 1 });
            dtDays.Rows.Add(new object[] { "Monday", 2 });
            dtDays.Rows.Add(new object[] { "Tuesday", 3 });
            dtDays.Rows.Add(new object[] { "Wednesday", 4 });
            dtDays.Rows.Add(new object[] { "Thursday", 5 });
            dtDays.Rows.Add(new object[] { "Friday", 6 });
            dtDays.Rows.Add(new object[] { "Saturday", 7 });

            Day.DataSource = dtDays;
            Day.DisplayMember = "Day";
            Day.ValueMember = "Value";

            // Without this, binding an XPCollection would add a column for each persisted property
            // besides the designer's columns.
            dgvClockingPatternDetails.AutoGenerateColumns = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {

            if (dgvClockingPatterns.CurrentRow != null)
            {
                // Returns the code as it is shown, which may be one just renamed by a header edit.
                CP_To_Use = dgvClockingPatterns.CurrentRow.Cells["CP_Code"].Value.ToString();
                Close();
            }
            else
            {
                MessageBox.Show("Please select a clocking pattern first!");
            }
        }

        private void frmDirectoryEditClockingPattern_Load(object sender, EventArgs e)
        {
            loadClockingPatterns();
        }

        private void loadClockingPatterns()
        {
            // Clearing first keeps a reload from appending a second copy of every header row.
            dtClockingPatternHeaders.Rows.Clear();

            try
            {
                // A pattern is stored as many day rows sharing a CP_Code, and GROUP BY folds them
                // into one header. Two rows of one code with different descriptions or limits
                // would give two headers. CP_Code_Original keeps the code as loaded, so a later
                // rename can still find the rows.
                Common.fillDataTable(dtClockingPatternHeaders, @"SELECT CP_Code, (CP_Code) as CP_Code_Original, Description, OT1_Hours_Limit, OT2_Hours_Limit, 
(SELECT COUNT(*) FROM tblPersonnel WHERE tblPersonnel.Current_Clocking_Code = tblClockingPatterns.CP_Code) AS Times_Used FROM tblClockingPatterns GROUP BY CP_Code, Description, OT1_Hours_Limit, OT2_Hours_Limit ");
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                // Any error except a null reference also saves a "Default" pattern with one Monday
                // row (Day 2). It is not shown until the next load.
                MessageBox.Show(ex.Message);

                tblClockingPatterns _tblClockingPatterns = new tblClockingPatterns()
                {
                    CP_Code = "Default",
                    Description = "Default system created clocking pattern (can be customised)",
                    Day = 2,
                };

                _tblClockingPatterns.Save();
            }

            // Bound after filling, so the grid picks up whatever columns the fill left in the
            // table.
            dgvClockingPatterns.DataSource = dtClockingPatternHeaders;
        }

        private void loadClockingPatternDetails(string cp_Code)
        {
            // Each call uses a new session, and the lower grid edits the objects held by that
            // session.
            XPCollection<tblClockingPatterns> col = new XPCollection<tblClockingPatterns>(Factory.CreateNewSession());
            // Rows are ordered by day number, then by clock-in time within a day.
            col.Sorting.Add(new SortProperty("Day", SortingDirection.Ascending));
            col.Sorting.Add(new SortProperty("Clock_In_Time", SortingDirection.Ascending));
            col.Criteria = CriteriaOperator.Parse("CP_Code = ?", cp_Code);
            col.Load();
            // With this set, deleting a row in the lower grid deletes its object as well as hiding
            // it.
            col.DeleteObjectOnRemove = true;

            dgvClockingPatternDetails.DataSource = col;
        }

        private void dgvClockingPatterns_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header row, which has no code to load.
            if (e.RowIndex >= 0)
            {
                loadClockingPatternDetails(dgvClockingPatterns.Rows[e.RowIndex].Cells["CP_Code"].Value.ToString());
            }
        }

        private void dgvClockingPatternDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A day's hours are its clock-out less its clock-in (a clock-out before the clock-in is on the next
            // day), less its breaks. Set through the cell, they are stored with the row.
            tblClockingPatterns day = dgvClockingPatternDetails.Rows[e.RowIndex].DataBoundItem as tblClockingPatterns;
            // Returns when the row has no bound object, for example the grid's empty new-row line.
            if (day == null) return;
            // Example: clock-in 22:00 and clock-out 06:00 give -16h, which becomes 8h. Less 30
            // break minutes that is 7.5, shown as 7.50 by the N2 format.
            TimeSpan worked = day.Clock_Out_Time.TimeOfDay - day.Clock_In_Time.TimeOfDay;
            if (worked < TimeSpan.Zero) worked += TimeSpan.FromDays(1);
            dgvClockingPatternDetails.Rows[e.RowIndex].Cells[Hrs.Name].Value = (worked - TimeSpan.FromMinutes(day.Total_Break_Minutes)).TotalHours;
        }

        private void dgvClockingPatternDetails_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A new detail row gets the selected header's code, description and limits in the
            // hidden columns. Without this, the saved row would belong to no pattern. Mono also raises this while
            // the empty grid is first created, before any row or header is current: there is nothing to fill then.
            if (dgvClockingPatternDetails.CurrentRow == null || dgvClockingPatterns.CurrentRow == null) return;
            // CP_Code2 and the other hidden columns are bound to the row object's own CP_Code,
            // Description and limit properties.
            dgvClockingPatternDetails.CurrentRow.Cells["CP_Code2"].Value = dgvClockingPatterns.CurrentRow.Cells["CP_Code"].Value.ToString();
            dgvClockingPatternDetails.CurrentRow.Cells["Description2"].Value = dgvClockingPatterns.CurrentRow.Cells["Description"].Value.ToString();
            dgvClockingPatternDetails.CurrentRow.Cells["OT1_Hours_Limit2"].Value = dgvClockingPatterns.CurrentRow.Cells["OT1_Hours_Limit"].Value;
            dgvClockingPatternDetails.CurrentRow.Cells["OT2_Hours_Limit2"].Value = dgvClockingPatterns.CurrentRow.Cells["OT2_Hours_Limit"].Value;
            // Commits the edit so the copied values reach the bound object, not just the cells.
            dgvClockingPatternDetails.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Wired to the upper grid, whose AllowUserToAddRows is false; it does nothing.
        /// </summary>
        private void dgvClockingPatterns_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

        }

        private void dgvClockingPatterns_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // TryParse leaves 0 when the text is not a whole number, so a value such as "39.5"
                // or "abc" is saved as 0.
                int OT1 = 0;
                int OT2 = 0;
                int.TryParse(dgvClockingPatterns.Rows[e.RowIndex].Cells["OT1_Hours_Limit"].Value.ToString(), out OT1);
                int.TryParse(dgvClockingPatterns.Rows[e.RowIndex].Cells["OT2_Hours_Limit"].Value.ToString(), out OT2);
                string description = dgvClockingPatterns.Rows[e.RowIndex].Cells["Description"].Value.ToString();
                string CP_Code = dgvClockingPatterns.Rows[e.RowIndex].Cells["CP_Code"].Value.ToString();
                string CP_Code_Original = dgvClockingPatterns.Rows[e.RowIndex].Cells["CP_Code_Original"].Value.ToString();

                // One UPDATE rewrites every day row found under the original code, so a rename or
                // a limit change applies to the whole pattern. Single quotes are doubled for the
                // SQL literal.
                Session.DefaultSession.ExecuteNonQuery(@"UPDATE tblClockingPatterns SET CP_Code = '" + CP_Code.Replace("'", "''") + "', Description = '" + description.Replace("'", "''") + "', OT1_Hours_Limit = " + OT1 + ", OT2_Hours_Limit = " + OT2 + " WHERE CP_Code = '" + CP_Code_Original.Replace("'", "''") + "'");
                // Moving the original code forward lets a second edit on this row find the rows it
                // has just renamed.
                dgvClockingPatterns.Rows[e.RowIndex].Cells["CP_Code_Original"].Value = dgvClockingPatterns.Rows[e.RowIndex].Cells["CP_Code"].Value;

                // Reloads the details under the possibly new code, because the old session's
                // objects still hold the old values.
                loadClockingPatternDetails(CP_Code);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks for a new code and refuses an empty or existing one. It then saves one Monday row
        /// with limits of 39 and 50 as the pattern's starting point.
        /// </summary>
        private void btnAddClockingPattern_Click(object sender, EventArgs e)
        {
            frmSimpleTextInput _frmSimpleTextInput = new frmSimpleTextInput();
            _frmSimpleTextInput.txtText.Text = "";
            _frmSimpleTextInput.Text = "Enter New Pattern Code:";
            _frmSimpleTextInput.ShowDialog();
            // An unchanged empty box covers both cancelling the dialog and entering nothing.
            if (_frmSimpleTextInput.txtText.Text == "")
            {
                return;
            }

            object ob = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblClockingPatterns WHERE CP_Code = '" + _frmSimpleTextInput.txtText.Text.Replace("'", "''") + "'");
            if (ob != null && (int)ob > 0 )
            {
                MessageBox.Show("Clocking pattern code already exists!");
                return;
            }

            tblClockingPatterns _tblClockingPatterns = new tblClockingPatterns()
            {
                CP_Code = _frmSimpleTextInput.txtText.Text,
                Description = "",
                Day = 2,
                OT1_Hours_Limit = 39,
                OT2_Hours_Limit = 50
            };

            _tblClockingPatterns.Save();

            loadClockingPatterns();
        }

        /// <summary>
        /// Wired to the detail grid's CellContentClick; it does nothing.
        /// </summary>
        private void dgvClockingPatternDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Copies every day row of the selected pattern to a new code after the same empty and
        /// duplicate checks used by add. The copy includes fields with no column in the grid.
        /// </summary>
        private void copySelectedToNewPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvClockingPatterns.CurrentRow == null)
            {
                return;
            }
            frmSimpleTextInput _frmSimpleTextInput = new frmSimpleTextInput();
            _frmSimpleTextInput.txtText.Text = "";
            _frmSimpleTextInput.Text = "Enter New Pattern Code:";
            _frmSimpleTextInput.ShowDialog();
            if (_frmSimpleTextInput.txtText.Text == "")
            {
                return;
            }

            object ob = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblClockingPatterns WHERE CP_Code = '" + _frmSimpleTextInput.txtText.Text.Replace("'", "''") + "'");
            if (ob != null && (int)ob > 0)
            {
                MessageBox.Show("Clocking pattern code already exists!");
                return;
            }

            // Without a session argument this collection uses XPO's default session, not the one
            // from loadClockingPatternDetails.
            using (XPCollection<tblClockingPatterns> col = new XPCollection<tblClockingPatterns>())
            {
                col.Sorting.Add(new SortProperty("Day", SortingDirection.Ascending));
                col.Sorting.Add(new SortProperty("Clock_In_Time", SortingDirection.Ascending));
                col.Criteria = CriteriaOperator.Parse("CP_Code = ?", dgvClockingPatterns.CurrentRow.Cells[CP_Code.Name].Value?.ToString());
                col.Load();

                foreach (tblClockingPatterns item in col)
                {
                    tblClockingPatterns _tblClockingPatterns = new tblClockingPatterns()
                    {
                        CP_Code = _frmSimpleTextInput.txtText.Text,
                        Description = item.Description,
                        Day = item.Day,
                        OT1_Hours_Limit = item.OT1_Hours_Limit,
                        OT2_Hours_Limit = item.OT2_Hours_Limit,
                        Assume_Clock_In_Time = item.Assume_Clock_In_Time,
                        Assume_Clock_Out_Time = item.Assume_Clock_Out_Time,
                        Assume_Clock_Out_Time_Minutes = item.Assume_Clock_Out_Time_Minutes,
                        Clock_In_Time = item.Clock_In_Time,
                        Clock_Out_Time = item.Clock_Out_Time,
                        Start_Of_Day = item.Start_Of_Day,
                        Hrs = item.Hrs,
                        Disable_Clock_In_Rounding = item.Disable_Clock_In_Rounding,
                        Disable_Clock_Out_Rounding = item.Disable_Clock_Out_Rounding,
                        Total_Break_Minutes = item.Total_Break_Minutes
                    };

                    _tblClockingPatterns.Save();
                }
            }

            // Reloading shows the new header; the detail grid still shows the source pattern.
            loadClockingPatterns();

            MessageBox.Show("Done. Copied pattern should now be in the list.");
        }

        private void deleteClockingPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvClockingPatterns.CurrentRow == null)
            {
                return;
            }

            // Times_Used is the count taken at the last load, so personnel assigned since then are
            // not counted.
            if (Convert.ToInt32(dgvClockingPatterns.CurrentRow.Cells[Times_Used.Name].Value) > 0)
            {
                MessageBox.Show("Clocking pattern is in use! Can't delete whilst in use!");
                return;
            }

            // Unbinding first keeps the detail grid from holding objects whose rows the DELETE is
            // about to remove.
            dgvClockingPatternDetails.DataSource = null;

            // Deletes every day row of the code in one statement.
            Session.DefaultSession.ExecuteNonQuery(string.Format(@"DELETE FROM tblClockingPatterns WHERE CP_Code = '{0}'", Convert.ToString(dgvClockingPatterns.CurrentRow.Cells[CP_Code.Name].Value).Replace("'", "''")));

            // Removes only the header row from the grid instead of reloading the whole list.
            dgvClockingPatterns.Rows.Remove(dgvClockingPatterns.CurrentRow);
        }

        private void dgvClockingPatterns_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click in the Times Used column does anything: it lists the logon
            // names, one per line, of personnel whose current clocking code is this pattern.
            if (dgvClockingPatterns.CurrentCell.ColumnIndex == dgvClockingPatterns.Columns[Times_Used.Name].Index)
            {
                XPQuery<tblPersonnel> tblPersonnels = new XPQuery<tblPersonnel>(Session.DefaultSession);

                // XPO translates the query to SQL, and it runs when the loop below enumerates it.
                var varr = from p in tblPersonnels
                           where p.Current_Clocking_Code == dgvClockingPatterns.CurrentRow.Cells[CP_Code.Name].Value.ToString()
                           select p.Logon_Name;

                StringBuilder sb = new StringBuilder();

                foreach (var item in varr)
                {
                    sb.AppendLine(item.ToString());
                }

                MessageBox.Show(sb.ToString());
            }
        }
    }
}

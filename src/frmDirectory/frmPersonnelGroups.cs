/*
 * Lists the rows of tblPersonnelGroups in a grid whose mode is fixed in the constructor. In pick
 * mode the grid is read-only. The Select button, or a double-click on a data row, stores the
 * current row's Group_ID and closes the dialog with OK, and the caller can then load that group's
 * members. In manage mode rows can be added and edited but not deleted. When the grid validates a
 * changed row, it is written back: an INSERT if the row has no Group_ID yet, an UPDATE otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmDirectory
{
    /// <summary>
    /// Personnel groups (tblPersonnelGroups). Opened to pick one (selectGroup: GroupSelected,
    /// SelectedGroupID and the members through GetSelectedGroupPersonnel) or to manage them: a
    /// group is added on the grid's new row and renamed in place.
    /// </summary>
    public class frmPersonnelGroups : Form
    {
        /// <summary>
        /// Only btnSelect_Click sets these two fields, so after Cancel they keep false and 0.
        /// </summary>
        public bool GroupSelected;
        public int SelectedGroupID;

        private readonly bool selectGroup;
        private readonly DataGridView dgvGroups = new NORNEREN.Common_Code.BoundDataGridView
        {
            Dock = DockStyle.Fill, RowHeadersWidth = 20, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvGroups"
        };
        private readonly Button btnSelect = new Button { Text = "Select", Name = "btnSelect", Width = 90 };
        /// <summary>
        /// Replaced by each loadGroups call, and the grid is rebound to the new table.
        /// </summary>
        private DataTable groups = new DataTable();

        public frmPersonnelGroups(bool selectGroup)
        {
            this.selectGroup = selectGroup;
            Text = selectGroup ? "Select Personnel Group" : "Personnel Groups";
            ClientSize = new Size(520, 380);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = selectGroup ? "Cancel" : "Close", Width = 90, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(close);
            // In manage mode the Select button is never placed on the form, though its Click
            // handler is still wired below.
            if (selectGroup) buttons.Controls.Add(btnSelect);
            Controls.Add(dgvGroups);
            Controls.Add(buttons);
            CancelButton = close;
            // In manage mode the grid's new row is how a group is added, and rows can never be
            // deleted from here.
            dgvGroups.AllowUserToAddRows = !selectGroup;
            dgvGroups.AllowUserToDeleteRows = false;
            dgvGroups.ReadOnly = selectGroup;
            dgvGroups.RowValidated += dgvGroups_RowValidated;
            // RowIndex is -1 for a header double-click, which must not select anything.
            dgvGroups.CellDoubleClick += (s, e) => { if (selectGroup && e.RowIndex >= 0) btnSelect_Click(s, e); };
            btnSelect.Click += btnSelect_Click;
            Load += (s, e) => loadGroups();
        }

        private void loadGroups()
        {
            groups = new DataTable();
            Common.fillDataTable(groups, "SELECT Group_ID, Group_Name, Group_Description FROM tblPersonnelGroups ORDER BY Group_Name");
            dgvGroups.DataSource = groups;
            // Group_ID is hidden but stays in the table, because saving and selecting both read
            // it.
            dgvGroups.Columns["Group_ID"].Visible = false;
            dgvGroups.Columns["Group_Name"].HeaderText = "Group Name";
            dgvGroups.Columns["Group_Name"].Width = 180;
            dgvGroups.Columns["Group_Description"].HeaderText = "Description";
            dgvGroups.Columns["Group_Description"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void dgvGroups_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The new-row placeholder has no data row behind it yet, so it is skipped until it
            // becomes a real row.
            if (selectGroup || e.RowIndex < 0 || e.RowIndex >= dgvGroups.Rows.Count || dgvGroups.Rows[e.RowIndex].IsNewRow) return;
            DataRowView row = dgvGroups.Rows[e.RowIndex].DataBoundItem as DataRowView;
            // AcceptChanges below resets a saved row to Unchanged, so moving through rows without
            // editing writes nothing.
            if (row == null || row.Row.RowState == DataRowState.Unchanged) return;
            string name = Convert.ToString(row["Group_Name"]).Trim();
            // A blank name writes nothing and leaves the row changed, so it is saved on a later
            // validation once it has a name.
            if (name.Length == 0) return;
            SqlParameter[] values = { new SqlParameter("@Name", name), new SqlParameter("@Description", Convert.ToString(row["Group_Description"])) };
            // A row added on the grid has a null Group_ID. The INSERT returns the new identity,
            // and storing it here makes later edits of the same row take the UPDATE branch.
            if (row["Group_ID"] == DBNull.Value)
            {
                object id = Common.executeScalar("INSERT INTO tblPersonnelGroups (Group_Name, Group_Description) VALUES (@Name, @Description); SELECT CAST(SCOPE_IDENTITY() AS int);", values);
                row["Group_ID"] = Convert.ToInt32(id);
            }
            else
            {
                Common.executeNonQuery("UPDATE tblPersonnelGroups SET Group_Name = @Name, Group_Description = @Description WHERE Group_ID = " + Convert.ToInt32(row["Group_ID"]), values);
            }
            row.Row.AcceptChanges();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            DataRowView row = dgvGroups.CurrentRow == null ? null : dgvGroups.CurrentRow.DataBoundItem as DataRowView;
            // Catches both the case with no current row and an unsaved new row that has no
            // Group_ID yet.
            if (row == null || row["Group_ID"] == DBNull.Value)
            {
                MessageBox.Show("Please choose a group.");
                return;
            }
            SelectedGroupID = Convert.ToInt32(row["Group_ID"]);
            GroupSelected = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>The member rows of the chosen group.</summary>
        public IEnumerable<tblPersonnelGroups_Personnel> GetSelectedGroupPersonnel()
        {
            // Reads the members whose Group_ID matches SelectedGroupID. If no group was selected
            // the value is 0.
            XPCollection<tblPersonnelGroups_Personnel> members = new XPCollection<tblPersonnelGroups_Personnel>();
            members.CriteriaString = "Group_ID = " + SelectedGroupID;
            members.Load();
            return members;
        }
    }
}

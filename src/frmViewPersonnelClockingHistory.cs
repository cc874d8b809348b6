/*
 * Loads one person's clockings into a grid on Load, newest clock-in first, and writes each edited
 * time cell back to the database as soon as the edit ends, one UPDATE per cell. Only the four
 * columns in Editable can change, so ID and Location stay read-only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// One person's clockings (tblClockings), newest first; a corrected time is written back
    /// when the cell is left.
    /// </summary>
    public class frmViewPersonnelClockingHistory : Form
    {
        private readonly int personnelId;
        private readonly DataGridView dgvClockings = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 5, Name = "dgvClockings"
        };
        private static readonly string[] Editable = { "Clocked_In_Time", "Clocked_Out_Time", "Rounded_In_Time", "Rounded_Out_Time" };

        public frmViewPersonnelClockingHistory(int personnelId)
        {
            this.personnelId = personnelId;
            Text = "Clocking History - " + Common.getFormattedPersonnelName(personnelId);
            ClientSize = new Size(820, 520);
            Controls.Add(dgvClockings);
            dgvClockings.CellEndEdit += dgvClockings_CellEndEdit;
            // This fires when typed text cannot be converted to the column's type, and cancelling
            // keeps the bad entry from being committed.
            dgvClockings.DataError += (s, e) => { MessageBox.Show("Please enter a date and time."); e.Cancel = true; };
            Load += (s, e) => loadClockings();
        }

        private void loadClockings()
        {
            DataTable clockings = new DataTable();
            Common.fillDataTable(clockings, "SELECT ID, Clocked_In_Time, Clocked_Out_Time, Rounded_In_Time, Rounded_Out_Time, Location FROM tblClockings WHERE Personnel_ID = @Personnel ORDER BY Clocked_In_Time DESC",
                new SqlParameter("@Personnel", personnelId));
            dgvClockings.DataSource = clockings;
            // The columns only exist once DataSource is set, so the read-only flags and the date
            // format are applied after binding.
            foreach (DataGridViewColumn column in dgvClockings.Columns)
            {
                column.ReadOnly = Array.IndexOf(Editable, column.Name) < 0;
                if (column.ValueType == typeof(DateTime)) column.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            }
        }

        private void dgvClockings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string column = dgvClockings.Columns[e.ColumnIndex].Name;
            // The column name is concatenated into the SQL text, so only names in Editable get
            // that far. A negative row index is a header cell.
            if (e.RowIndex < 0 || Array.IndexOf(Editable, column) < 0) return;
            object value = dgvClockings.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // The row is matched by its own ID cell, so the grid's sort order does not affect
            // which record is updated, and a null cell value is sent as DBNull.
            Common.executeNonQuery("UPDATE tblClockings SET " + column + " = @Value WHERE ID = @ID",
                new SqlParameter("@Value", value ?? DBNull.Value),
                new SqlParameter("@ID", Convert.ToInt32(dgvClockings.Rows[e.RowIndex].Cells["ID"].Value)));
        }
    }
}

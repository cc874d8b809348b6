/*
 * Shows, in a read-only grid, the sales orders linked to one event through rows of
 * tblEvents_SalesOrders, with the company name and PO_No pulled in by LEFT JOINs. The constructor
 * builds the controls in code and leaves the first query to the Load event. Linking opens the
 * sales order search dialog and inserts a row only when that event and order are not yet paired.
 * Removing deletes the selected link by its hidden OID, and both actions reload the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.DateKeeper
{
    /// <summary>The sales orders linked to a DateKeeper event (tblEvents_SalesOrders): add one through the sales order search, or remove the selected link.</summary>
    public class frmDatekeeperLinkedRecords : Form
    {
        private readonly int eventId;
        private readonly DataGridView dgvLinked = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersWidth = 5, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvLinked"
        };

        public frmDatekeeperLinkedRecords(int eventId)
        {
            this.eventId = eventId;
            Text = "Linked Records - Event " + eventId;
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            Button add = new Button { Text = "Link Sales Order...", Name = "btnAddSalesOrder", AutoSize = true };
            Button remove = new Button { Text = "Remove Link", Name = "btnRemove", AutoSize = true };
            add.Click += btnAddSalesOrder_Click;
            remove.Click += btnRemove_Click;
            buttons.Controls.Add(add);
            buttons.Controls.Add(remove);
            // The Fill grid is added before the Bottom panel. WinForms docks later-added controls
            // first, so the panel takes its strip and the grid fills the rest.
            Controls.Add(dgvLinked);
            Controls.Add(buttons);
            Load += (s, e) => loadLinks();
        }

        private void loadLinks()
        {
            DataTable links = new DataTable();
            Common.fillDataTable(links, "SELECT l.OID, l.SO_ID, c.Company_Name, h.PO_No FROM tblEvents_SalesOrders l LEFT JOIN tblSalesOrderHeaders h ON h.SO_ID = l.SO_ID LEFT JOIN tblCompanies c ON c.Company_ID = h.SO_Company WHERE l.Event = @Event ORDER BY l.SO_ID",
                new SqlParameter("@Event", eventId));
            dgvLinked.DataSource = links;
            // Hidden but kept, because btnRemove_Click reads the OID cell of the current row.
            dgvLinked.Columns["OID"].Visible = false;
        }

        private void btnAddSalesOrder_Click(object sender, EventArgs e)
        {
            using (frmSearchRalvimexSalesOrders search = new frmSearchRalvimexSalesOrders())
            {
                search.ShowDialog();
                int soId;
                // A null, empty or non-numeric id, or one of 0 or below, adds nothing; returning
                // here also skips the reload.
                if (!int.TryParse(search.salesOrder_ID, out soId) || soId <= 0) return;
                object already = Common.executeScalar("SELECT COUNT(*) FROM tblEvents_SalesOrders WHERE Event = @Event AND SO_ID = @SO", new SqlParameter("@Event", eventId), new SqlParameter("@SO", soId));
                // Checked first, so linking order 42 to the same event twice leaves one row: the
                // second count is 1 and no insert runs.
                if (Convert.ToInt32(already) == 0)
                    Common.executeNonQuery("INSERT INTO tblEvents_SalesOrders (Event, SO_ID) VALUES (@Event, @SO)", new SqlParameter("@Event", eventId), new SqlParameter("@SO", soId));
            }
            loadLinks();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // An empty grid has no current row, so the click does nothing.
            if (dgvLinked.CurrentRow == null) return;
            Common.executeNonQuery("DELETE FROM tblEvents_SalesOrders WHERE OID = @OID", new SqlParameter("@OID", Convert.ToInt32(dgvLinked.CurrentRow.Cells["OID"].Value)));
            loadLinks();
        }
    }
}

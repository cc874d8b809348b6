/*
 * A dialog lists the current user's speed-dial entries in a read-only grid bound to an in-memory
 * table, and lets the user dial, remove or reorder them. The constructor builds the controls and
 * then calls Reload, which refills the table from SpeedDial.For for the current user. Remove and
 * Shift change the stored list through SpeedDial and then call Reload, so the grid is redrawn from
 * stored data rather than edited in place. Rows are identified by the hidden Method_ID column;
 * SelectedMethodId returns 0 when no row is current, which disables the actions.
 */
namespace NORNEREN.frmDirectory
{
    /// <summary>
    /// The personal speed-dial list.
    /// Order is personal - Up reshuffles for this user only.
    /// </summary>
    public class frmSpeedDial : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Button call, up, down, remove;
        private System.Windows.Forms.Label empty;

        /// <summary>
        /// The grid's data source; its column names are also the string keys the handlers use to
        /// find cells, so renaming a column means changing every lookup that uses it.
        /// </summary>
        private readonly System.Data.DataTable rows = new System.Data.DataTable();

        public frmSpeedDial()
        {
            this.Text = "Speed Dial";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(760, 420);
            MinimumSize = new System.Drawing.Size(560, 300);
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;

            // Build must run first: Reload touches grid and empty, which only exist once Build has
            // created them.
            Build();
            Reload();
        }

        private void Build()
        {
            // Column order must match the argument order of rows.Rows.Add in Reload, which fills
            // the columns by position.
            rows.Columns.Add("Method_ID", typeof(int));
            rows.Columns.Add("Company", typeof(string));
            rows.Columns.Add("Contact / Department", typeof(string));
            rows.Columns.Add("Type", typeof(string));
            rows.Columns.Add("Number", typeof(string));
            rows.Columns.Add("Extension", typeof(string));

            grid = new System.Windows.Forms.DataGridView
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = true,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                BackgroundColor = System.Drawing.SystemColors.Window,
                DataSource = rows
            };
            // The grid generates its columns from the bound table, so the layout is applied each
            // time binding completes; the Contains checks let this run safely when a column is
            // absent.
            grid.DataBindingComplete += delegate
            {
                if (grid.Columns.Contains("Method_ID")) grid.Columns["Method_ID"].Visible = false;
                if (grid.Columns.Contains("Company")) grid.Columns["Company"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                if (grid.Columns.Contains("Contact / Department")) grid.Columns["Contact / Department"].Width = 160;
                if (grid.Columns.Contains("Type")) grid.Columns["Type"].Width = 80;
                if (grid.Columns.Contains("Number")) grid.Columns["Number"].Width = 150;
                if (grid.Columns.Contains("Extension")) grid.Columns["Extension"].Width = 80;
            };
            grid.CellDoubleClick += delegate(object s, System.Windows.Forms.DataGridViewCellEventArgs e)
            {
                // A header double-click has RowIndex -1 and is ignored.
                if (e.RowIndex >= 0) Call();
            };
            grid.SelectionChanged += delegate { ShowWhatCanBeDone(); };

            empty = new System.Windows.Forms.Label
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                ForeColor = System.Drawing.SystemColors.GrayText,
                Visible = false,
                Text = "No numbers on your speed dial yet." + System.Environment.NewLine + System.Environment.NewLine +
                       "Open a company on Directory - Companies, go to Contact Methods," + System.Environment.NewLine +
                       "and click the star against a telephone or mobile row."
            };

            var buttons = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 44, Padding = new System.Windows.Forms.Padding(10, 8, 10, 8) };
            call = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Left, Width = 120, Text = "Call" };
            call.Click += delegate { Call(); };
            up = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 40, Text = "▲" };
            up.Click += delegate { Shift(true); };
            down = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 40, Text = "▼" };
            down.Click += delegate { Shift(false); };
            remove = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 90, Text = "Remove" };
            remove.Click += delegate { Remove(); };
            var done = new System.Windows.Forms.Button { Dock = System.Windows.Forms.DockStyle.Right, Width = 90, Text = "Close" };
            done.Click += delegate { Close(); };

            // Right-docked buttons stack from the edge inward in reverse order of adding, so Close
            // ends rightmost, then Remove, then Down, then Up, with Call docked left.
            buttons.Controls.Add(up);
            buttons.Controls.Add(down);
            buttons.Controls.Add(remove);
            buttons.Controls.Add(done);
            buttons.Controls.Add(call);
            // The note and the grid fill the same area; Reload makes exactly one of them visible,
            // depending on whether any rows exist.
            Controls.Add(empty);
            Controls.Add(grid);
            // Docking runs from the last control added to the first, so the button panel is added
            // last to take the bottom first; the grid and the note then fill the space it leaves.
            Controls.Add(buttons);
            // Pressing Enter in the dialog clicks Call.
            AcceptButton = call;
        }

        /// <summary>Fills the rows from the current user's speed dial, keeping the selection where possible.</summary>
        public void Reload()
        {
            // Read before Clear, because clearing drops the current row; if entry 42 was selected
            // and moved, Reselect finds id 42 again at its new position.
            int keep = SelectedMethodId();
            rows.Rows.Clear();
            foreach (NORNEREN.Common_Code.SpeedDial.Entry entry in NORNEREN.Common_Code.SpeedDial.For(NORNEREN.Common_Code.SpeedDial.CurrentUserId()))
            {
                rows.Rows.Add(entry.MethodId, entry.CompanyName, entry.Department, entry.Type, entry.Value, entry.Extension);
            }

            empty.Visible = rows.Rows.Count == 0;
            grid.Visible = rows.Rows.Count > 0;
            Reselect(keep);
            ShowWhatCanBeDone();
        }

        private void Reselect(int methodId)
        {
            // An id of 0 or less means nothing was selected before the reload.
            if (methodId <= 0 || grid.Rows.Count == 0) return;
            foreach (System.Windows.Forms.DataGridViewRow row in grid.Rows)
            {
                // If the id is no longer listed, as after a removal, no row matches and the loop
                // leaves the grid's own current row alone.
                if (System.Convert.ToInt32(row.Cells["Method_ID"].Value) == methodId)
                {
                    row.Selected = true;
                    // Setting CurrentCell moves the current row that SelectedMethodId and
                    // ShowWhatCanBeDone read; Company is used because the hidden Method_ID cell
                    // cannot be made current.
                    grid.CurrentCell = row.Cells["Company"];
                    return;
                }
            }
        }

        /// <summary>Up / Down are disabled at the ends of the list.</summary>
        private void ShowWhatCanBeDone()
        {
            bool anything = SelectedMethodId() > 0;
            // With three rows and the current row at index 2, Up is enabled (2 > 0) and Down is
            // disabled (2 < 2 fails).
            int at = grid.CurrentRow == null ? -1 : grid.CurrentRow.Index;
            call.Enabled = anything;
            remove.Enabled = anything;
            up.Enabled = anything && at > 0;
            down.Enabled = anything && at >= 0 && at < grid.Rows.Count - 1;
        }

        private int SelectedMethodId()
        {
            // Returns 0 when there is no grid or no current row, and also when the cell holds null
            // or DBNull, so callers only need to test for a positive id.
            if (grid == null || grid.CurrentRow == null) return 0;
            object value = grid.CurrentRow.Cells["Method_ID"].Value;
            return value == null || value == System.DBNull.Value ? 0 : System.Convert.ToInt32(value);
        }

        private void Call()
        {
            if (grid.CurrentRow == null) return;
            // Convert.ToString gives an empty string for null, which the next check rejects, so a
            // row without a number dials nothing.
            string number = System.Convert.ToString(grid.CurrentRow.Cells["Number"].Value);
            if (string.IsNullOrWhiteSpace(number)) return;
            NORNEREN.CommonCode.Communications.dialNumber(number);
        }

        private void Remove()
        {
            int methodId = SelectedMethodId();
            if (methodId <= 0) return;
            // The company name is used only in the confirmation text.
            string company = System.Convert.ToString(grid.CurrentRow.Cells["Company"].Value);
            if (System.Windows.Forms.MessageBox.Show("Take " + company + " off your speed dial?", "Speed Dial", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

            NORNEREN.Common_Code.SpeedDial.Unstar(NORNEREN.Common_Code.SpeedDial.CurrentUserId(), methodId);
            // The removed id is no longer in the reloaded list, so Reselect finds no match for it.
            Reload();
        }

        private void Shift(bool up)
        {
            int methodId = SelectedMethodId();
            if (methodId <= 0) return;

            // The new order comes back through SpeedDial.For on Reload, and Reselect keeps the
            // moved entry selected, so repeated clicks keep moving the same entry.
            NORNEREN.Common_Code.SpeedDial.Move(NORNEREN.Common_Code.SpeedDial.CurrentUserId(), methodId, up);
            Reload();
        }
    }
}

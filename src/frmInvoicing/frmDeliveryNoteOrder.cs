/*
 * Shows the stops of a delivery run in a grid, sorted by their incoming SortOrder. The user can
 * move the selected row up or down and edit its notes, and OK writes the new positions and notes
 * back into the stop objects. The grid rows and the private stops list are kept in step by index:
 * each move is applied to both, and OK reads row i's note into stops[i].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// Lets the user put the stops of a delivery run in the order the driver visits them and add
    /// a note to each, before the notice is printed. OK gives ConfirmedStops, numbered from 1.
    /// </summary>
    internal class frmDeliveryNoteOrder : Form
    {
        private readonly List<DeliveryStop> stops;
        private DataGridView dgvStops;
        private Button btnUp;
        private Button btnDown;
        private Button btnOK;
        private Button btnCancel;

        public frmDeliveryNoteOrder(List<DeliveryStop> stops)
        {
            // A null list gives an empty run. ToList builds a new list, but the DeliveryStop
            // objects still belong to the caller, so OK changes them in place.
            this.stops = (stops ?? new List<DeliveryStop>()).OrderBy(s => s.SortOrder).ToList();
            InitializeComponent();
            foreach (DeliveryStop stop in this.stops)
            {
                dgvStops.Rows.Add(stop.CustomerName, stop.HasDelivery, stop.HasCollection, stop.Notes);
            }
        }

        public List<DeliveryStop> ConfirmedStops { get; private set; } = new List<DeliveryStop>();

        private void InitializeComponent()
        {
            this.dgvStops = new DataGridView();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            var pnlButtons = new FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStops)).BeginInit();
            this.SuspendLayout();
            this.dgvStops.Dock = DockStyle.Fill;
            this.dgvStops.AllowUserToAddRows = false;
            this.dgvStops.AllowUserToDeleteRows = false;
            this.dgvStops.MultiSelect = false;
            this.dgvStops.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvStops.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStops.Name = "dgvStops";
            this.dgvStops.Columns.Add(new DataGridViewTextBoxColumn { Name = "Customer", HeaderText = "Customer", ReadOnly = true });
            this.dgvStops.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Delivery", HeaderText = "Delivery", ReadOnly = true, FillWeight = 30 });
            this.dgvStops.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Collection", HeaderText = "Collection", ReadOnly = true, FillWeight = 30 });
            this.dgvStops.Columns.Add(new DataGridViewTextBoxColumn { Name = "Notes", HeaderText = "Notes" });
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 36;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnDown.Text = "Down";
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnUp.Text = "Up";
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            pnlButtons.Controls.AddRange(new Control[] { this.btnCancel, this.btnOK, this.btnDown, this.btnUp });
            this.Controls.Add(this.dgvStops);
            this.Controls.Add(pnlButtons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmDeliveryNoteOrder";
            this.Text = "Invoicing - Delivery Run Order";
            ((System.ComponentModel.ISupportInitialize)(this.dgvStops)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            moveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            moveSelected(1);
        }

        /// <summary>Moves the selected stop one place up (-1) or down (+1), keeping it selected.</summary>
        internal void moveSelected(int step)
        {
            if (dgvStops.CurrentRow == null) return;
            int from = dgvStops.CurrentRow.Index;
            int to = from + step;
            // Moving the first row up (to -1) or the last row down (to Rows.Count) does nothing.
            if (to < 0 || to >= dgvStops.Rows.Count) return;
            // Commits any note still being typed before its row is removed and reinserted.
            dgvStops.EndEdit();
            DataGridViewRow row = dgvStops.Rows[from];
            dgvStops.Rows.RemoveAt(from);
            dgvStops.Rows.Insert(to, row);
            DeliveryStop stop = stops[from];
            stops.RemoveAt(from);
            stops.Insert(to, stop);
            dgvStops.CurrentCell = dgvStops.Rows[to].Cells[0];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvStops.EndEdit();
            for (int i = 0; i < stops.Count; i++)
            {
                stops[i].SortOrder = i + 1;
                stops[i].Notes = Convert.ToString(dgvStops.Rows[i].Cells["Notes"].Value) ?? "";
            }
            ConfirmedStops = stops;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

/*
 * A driver picker whose dropdown holds only the current choice until it is opened, and then loads
 * the eligible drivers through XPO. SetDriver and Clear set the choice from code without raising
 * events. A user pick raises DriverSelected, and the clear button raises DriverCleared. The
 * loading flag is set around every rebinding of the combo so that those changes are not taken as
 * user picks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Picks the driver who delivers: the personnel marked as drivers (tblPersonnel.Driver) who
    /// have not left, plus whoever is set by SetDriver. DriverId is 0 when no driver is chosen.
    /// </summary>
    public class DriverSelectorControl : UserControl
    {
        private readonly ComboBox cmbDriver;
        private readonly Button btnClear;
        /// <summary>
        /// True only while code rebinds the combo; cmbDriver_SelectionChangeCommitted ignores
        /// changes while it is set.
        /// </summary>
        private bool loading;

        public event EventHandler<DriverSelectedEventArgs> DriverSelected;
        public event EventHandler DriverCleared;

        public DriverSelectorControl()
        {
            cmbDriver = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id" };
            btnClear = new Button { Dock = DockStyle.Right, Width = 23, Text = "X" };
            Controls.Add(cmbDriver);
            Controls.Add(btnClear);
            Height = 23;
            // The driver list is queried afresh each time the dropdown opens.
            cmbDriver.DropDown += (s, e) => loadDrivers();
            cmbDriver.SelectionChangeCommitted += cmbDriver_SelectionChangeCommitted;
            btnClear.Click += (s, e) => { Clear(); DriverCleared?.Invoke(this, EventArgs.Empty); };
        }

        public int DriverId { get; private set; }

        public string DriverName { get; private set; } = "";

        public void SetDriver(int id, string name)
        {
            DriverId = id;
            // An id of 0 always blanks the name.
            DriverName = id == 0 ? "" : (name ?? "");
            showCurrent();
        }

        public void Clear()
        {
            SetDriver(0, "");
        }

        private void showCurrent()
        {
            loading = true;
            // DataSource must be cleared before Items.Clear can run. With DriverId 0, the combo is
            // left empty.
            cmbDriver.DataSource = null;
            cmbDriver.Items.Clear();
            if (DriverId != 0)
            {
                cmbDriver.DataSource = new[] { new DriverItem(DriverId, DriverName) };
                cmbDriver.SelectedIndex = 0;
            }
            loading = false;
        }

        private void loadDrivers()
        {
            // Without a default session or connection string, the combo keeps the single item from
            // showCurrent.
            if (Session.DefaultSession == null || string.IsNullOrEmpty(XpoDefault.ConnectionString))
            {
                return;
            }
            var drivers = new XPCollection<tblPersonnel>(Session.DefaultSession)
                .Where(p => p.Driver && !p.Leaver)
                .Select(p => new DriverItem(p.Personnel_ID, Common.formatPersonnelName(p, false)))
                .OrderBy(d => d.Name)
                .ToList();
            // A current driver who has left, or is no longer marked as a driver, is put first so
            // the selection is not lost.
            if (DriverId != 0 && !drivers.Any(d => d.Id == DriverId))
            {
                drivers.Insert(0, new DriverItem(DriverId, DriverName));
            }
            loading = true;
            cmbDriver.DataSource = drivers;
            // FindIndex gives -1 when DriverId is 0, which leaves nothing selected.
            cmbDriver.SelectedIndex = drivers.FindIndex(d => d.Id == DriverId);
            loading = false;
        }

        private void cmbDriver_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Also skips any selection that is not a DriverItem.
            if (loading || !(cmbDriver.SelectedItem is DriverItem item))
            {
                return;
            }
            DriverId = item.Id;
            DriverName = item.Name;
            DriverSelected?.Invoke(this, new DriverSelectedEventArgs(item.Id, item.Name));
        }

        /// <summary>
        /// Its Name and Id properties match the combo's DisplayMember and ValueMember strings.
        /// </summary>
        private class DriverItem
        {
            public DriverItem(int id, string name)
            {
                Id = id;
                Name = name;
            }

            public int Id { get; }

            public string Name { get; }
        }
    }

    /// <summary>The driver just chosen in a DriverSelectorControl.</summary>
    public class DriverSelectedEventArgs : EventArgs
    {
        public DriverSelectedEventArgs(int driverId, string driverName)
        {
            DriverId = driverId;
            DriverName = driverName;
        }

        public int DriverId { get; }

        public string DriverName { get; }
    }
}

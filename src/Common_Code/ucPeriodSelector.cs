/*
 * Builds a two-row range picker in code. The top row holds the year and period lists, the step
 * buttons, the two date pickers and Update, and the bottom row holds the three mode radio buttons.
 * Choosing a year loads that year's periods into both the periods array and cmbPeriod. Any change
 * of period or mode then calls applyRange, which copies dates into the pickers. The step buttons
 * only change the list selections, so these same handlers do the rest, and all data is read
 * through XPO sessions opened on XpoDefault.ConnectionString.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Picks a date range by accounting year: the whole year, one period of it, or a free range.
    /// The host reads dtpFrom/dtpTo and is told through updateRequested when the user asks to
    /// load.
    /// </summary>
    public class ucPeriodSelector : UserControl
    {
        public delegate void UpdateRequested(object sender, EventArgs e);

        public event UpdateRequested updateRequested;

        public ComboBox cmbAccountingYear = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
        public ComboBox cmbPeriod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        public DateTimePicker dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 95 };
        public DateTimePicker dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 95 };
        public RadioButton rbYearToDate = new RadioButton { Text = "Year", AutoSize = true };
        public RadioButton rbSpecificPeriod = new RadioButton { Text = "Period", AutoSize = true, Checked = true };
        public RadioButton rbDateRange = new RadioButton { Text = "Date Range", AutoSize = true };
        public Button btnPrevPeriod = new Button { Text = "<", Width = 25 };
        public Button btnNextPeriod = new Button { Text = ">", Width = 25 };
        public Button btnUpdate = new Button { Text = "Update" };

        /// <summary>
        /// Holds the selected year's periods in ascending Period order, with indexes matching
        /// cmbPeriod's items. It starts empty, so applyRange does nothing before a year is loaded.
        /// </summary>
        private tblAccountingPeriods[] periods = new tblAccountingPeriods[0];

        public ucPeriodSelector()
        {
            Width = 560;
            Height = 58;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 29, WrapContents = false };
            top.Controls.AddRange(new Control[] { cmbAccountingYear, btnPrevPeriod, cmbPeriod, btnNextPeriod, dtpFrom, dtpTo, btnUpdate });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 27, WrapContents = false };
            bottom.Controls.AddRange(new Control[] { rbYearToDate, rbSpecificPeriod, rbDateRange });
            // Docked controls are laid out from the last one added, so adding bottom before top
            // puts top above it.
            Controls.Add(bottom);
            Controls.Add(top);

            // A year change reloads the periods, and that reload itself ends in applyRange. The
            // other handlers only recompute the range.
            cmbAccountingYear.SelectedIndexChanged += (s, e) => loadPeriods();
            cmbPeriod.SelectedIndexChanged += (s, e) => applyRange();
            rbYearToDate.CheckedChanged += (s, e) => applyRange();
            rbSpecificPeriod.CheckedChanged += (s, e) => applyRange();
            rbDateRange.CheckedChanged += (s, e) => applyRange();
            btnPrevPeriod.Click += (s, e) => step(-1);
            btnNextPeriod.Click += (s, e) => step(1);
            // Update only raises updateRequested, and the host reads dtpFrom and dtpTo itself.
            btnUpdate.Click += (s, e) => updateRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the accounting years (newest first) and selects the year and period holding
        /// today, else the newest year.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, or with no connection string set, the database is not touched and
            // both lists stay empty.
            if (DesignMode || string.IsNullOrEmpty(XpoDefault.ConnectionString))
            {
                return;
            }
            Session session = new Session { ConnectionString = XpoDefault.ConnectionString };
            XPCollection<tblAccountingYears> years = new XPCollection<tblAccountingYears>(session);
            years.Sorting.Add(new SortProperty("Accounting_Year", DevExpress.Xpo.DB.SortingDirection.Descending));
            cmbAccountingYear.Items.AddRange(years.Cast<tblAccountingYears>().Select(y => (object)y.Accounting_Year).ToArray());

            // Looks up the period whose start and end bracket today's date.
            tblAccountingPeriods current = session.FindObject<tblAccountingPeriods>(
                CriteriaOperator.Parse("Period_Start <= ? AND Period_End >= ?", DateTime.Now.Date, DateTime.Now.Date));
            // Only a listed year is selected; otherwise the newest year, first in the list, is
            // taken.
            if (current != null && cmbAccountingYear.Items.Contains(current.Accounting_Year))
            {
                // Setting the year runs loadPeriods at once, so cmbPeriod is already filled when
                // the next line selects the period by value.
                cmbAccountingYear.SelectedItem = current.Accounting_Year;
                cmbPeriod.SelectedItem = current.Period;
            }
            else if (cmbAccountingYear.Items.Count > 0)
            {
                cmbAccountingYear.SelectedIndex = 0;
            }
        }

        private void loadPeriods()
        {
            // Filters by the year list's text, and sorting by Period gives the order that step and
            // applyRange depend on.
            XPCollection<tblAccountingPeriods> list = new XPCollection<tblAccountingPeriods>(
                new Session { ConnectionString = XpoDefault.ConnectionString },
                CriteriaOperator.Parse("Accounting_Year = ?", cmbAccountingYear.Text));
            list.Sorting.Add(new SortProperty("Period", DevExpress.Xpo.DB.SortingDirection.Ascending));
            periods = list.Cast<tblAccountingPeriods>().ToArray();
            cmbPeriod.Items.Clear();
            cmbPeriod.Items.AddRange(periods.Select(p => (object)p.Period).ToArray());
            if (cmbPeriod.Items.Count > 0)
            {
                // Selecting the first period already triggers applyRange. The call below still
                // covers a year with no periods and Year mode.
                cmbPeriod.SelectedIndex = 0;
            }
            applyRange();
        }

        /// <summary>
        /// Sets the pickers from the chosen year or period; a free range leaves them to the user.
        /// </summary>
        private void applyRange()
        {
            // The pickers can be edited only in Date Range mode, and the period list only in
            // Period mode.
            dtpFrom.Enabled = dtpTo.Enabled = rbDateRange.Checked;
            cmbPeriod.Enabled = rbSpecificPeriod.Checked;
            // With no periods loaded, or a free range chosen, the pickers keep their current
            // dates.
            if (periods.Length == 0 || rbDateRange.Checked)
            {
                return;
            }
            if (rbYearToDate.Checked)
            {
                // Year mode spans from the first period's start to the last period's end. For
                // example, periods 1 to 12 give period 1's start and period 12's end.
                dtpFrom.Value = periods[0].Period_Start.Date;
                dtpTo.Value = periods[periods.Length - 1].Period_End.Date;
            }
            else if (cmbPeriod.SelectedIndex >= 0)
            {
                // The list index doubles as the array index, since both were filled from the same
                // sorted list.
                dtpFrom.Value = periods[cmbPeriod.SelectedIndex].Period_Start.Date;
                dtpTo.Value = periods[cmbPeriod.SelectedIndex].Period_End.Date;
            }
        }

        /// <summary>
        /// Moves one period on or back, crossing into the next or previous year (years are listed
        /// newest first).
        /// </summary>
        private void step(int direction)
        {
            // Tries the neighbouring period in the same year first; for example, index 3 with
            // direction -1 selects index 2.
            int index = cmbPeriod.SelectedIndex + direction;
            if (index >= 0 && index < cmbPeriod.Items.Count)
            {
                cmbPeriod.SelectedIndex = index;
                return;
            }
            // Years are listed newest first, so stepping forward moves to a lower year index; for
            // example, index 2 becomes 1. Selecting that year reloads its periods starting at the
            // first.
            int year = cmbAccountingYear.SelectedIndex - direction;
            if (year >= 0 && year < cmbAccountingYear.Items.Count)
            {
                cmbAccountingYear.SelectedIndex = year;
                // Stepping back lands on the new year's last period instead. At either end of the
                // year list nothing happens.
                if (direction < 0 && cmbPeriod.Items.Count > 0)
                {
                    cmbPeriod.SelectedIndex = cmbPeriod.Items.Count - 1;
                }
            }
        }
    }
}

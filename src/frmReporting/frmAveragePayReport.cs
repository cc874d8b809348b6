/*
 * A window that shows, for each current employee, the average weekly hours over the statutory
 * reference period as at a chosen date, and exports a holiday-pay extract for that same period.
 * The constructor builds every control in code, with the building flag set so the date picker
 * stays quiet. Fill runs on Load and on each date change: it reads the payroll week-one date, gets
 * per-person figures from TimesheetAverage.Statutory, joins them to current staff and hands the
 * table to Show. Show binds a filtered, sorted view of the cached rows table, so the overtime
 * checkbox can re-filter without running a new query.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;

namespace NORNEREN.frmReporting
{
    public class frmAveragePayReport : Form
    {
        /// <summary>
        /// Nothing is added to this container; it is kept only so that Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmAveragePayReport()
        {
            // InitializeComponent sets only scaling and a name; the layout comes from Build below.
            InitializeComponent();
            Text = "Average Pay Calculation";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(1000, 620);
            MinimumSize = new Size(760, 420);
            // Setting the picker's Value inside Build would otherwise call Fill before the grid
            // and labels exist.
            building = true;
            Build();
            building = false;
            // The first query waits until the form loads, not the constructor.
            Load += (s, e) => Fill();
        }

        /// <summary>
        /// The last tick of today, so the picker allows any time today but no later date.
        /// </summary>
        private static DateTime EndOfToday() { return DateTime.Today.AddDays(1).AddTicks(-1); }

        #region Layout

        

        private DataGridView grid;
        private Label window, summary;
        private CheckBox overtimeOnly;
        private Button export, exportGrid;
        private DateTimePicker asAt;
        /// <summary>
        /// Last computed table; it stays null until a Fill succeeds.
        /// </summary>
        private DataTable rows;
        private bool building;

        private void Build()
        {
            Panel header = new Panel { Dock = DockStyle.Top, Height = 62, Padding = new Padding(12, 10, 12, 8) };

            // window holds the period heading, and summary the count or the explanation.
            window = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(Font, FontStyle.Bold) };
            summary = new Label { Dock = DockStyle.Top, Height = 18, ForeColor = SystemColors.GrayText };

            asAt = new DateTimePicker
            {
                Dock = DockStyle.Fill,
                Format = DateTimePickerFormat.Long,
                Value = DateTime.Today,
                MaxDate = EndOfToday()
            };
            // Each date change reruns the whole calculation.
            asAt.ValueChanged += (s, e) => { if (!building) Fill(); };

            Label asAtLabel = new Label { Dock = DockStyle.Left, Width = 44, Text = "As at", TextAlign = ContentAlignment.MiddleLeft };
            Panel asAtPanel = new Panel { Dock = DockStyle.Right, Width = 260, Padding = new Padding(0, 3, 0, 0) };
            asAtPanel.Controls.Add(asAt);
            asAtPanel.Controls.Add(asAtLabel);

            header.Controls.Add(summary);
            header.Controls.Add(window);
            header.Controls.Add(asAtPanel);

            Panel footer = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(12, 5, 12, 5) };
            overtimeOnly = new CheckBox { Dock = DockStyle.Left, Width = 320, Checked = true, Text = "Only people who worked over contract" };
            // Re-filters the cached rows without a new query; Show returns early while rows is
            // null.
            overtimeOnly.CheckedChanged += (s, e) => Show(rows);
            export = new Button { Dock = DockStyle.Right, Width = 100, Text = "Export" };
            // Exports what the grid shows, so the overtime filter applies.
            export.Click += (s, e) => GridExport.ToExcel(grid, "Average Pay Calculation");
            exportGrid = new Button { Dock = DockStyle.Right, Width = 170, Text = "Export Holiday Pay Grid" };
            exportGrid.Click += (s, e) => ExportHolidayPayGrid();
            footer.Controls.Add(overtimeOnly);
            footer.Controls.Add(exportGrid);
            footer.Controls.Add(export);

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            grid.CellFormatting += Paint;

            // In WinForms the control added first is docked last, so the grid fills whatever the
            // footer and header leave.
            Controls.Add(grid);
            Controls.Add(footer);
            Controls.Add(header);
        }

        #endregion

        void Fill()
        {
            // With no week-one date there are no payroll weeks, so the labels say so and the grid
            // keeps its old contents.
            DateTime? weekOne = NORNEREN.Common_Code.PayrollWeeks.WeekOneStart();
            if (weekOne == null)
            {
                window.Text = "Payroll week 1 has not been set on this database.";
                summary.Text = "Options - System Settings. Without it there are no payroll weeks to count.";
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                DateTime asAtDate = asAt.Value.Date;
                // The dictionary is keyed by Personnel_ID; only people it contains appear in the
                // grid.
                System.Collections.Generic.Dictionary<int, TimesheetAverage.Reference> computed = TimesheetAverage.Statutory(asAtDate, weekOne.Value);
                // rows is replaced only when the calculation succeeds; on an exception the
                // previous grid stays and the labels show the error.
                rows = Build(computed);
                Describe(weekOne.Value, asAtDate);
                Show(rows);
            }
            catch (Exception error)
            {
                window.Text = "The calculation could not be run.";
                summary.Text = error.Message;
            }
            finally { Cursor = Cursors.Default; }
        }

        // Readable reasons from what HolidayPayExtractBuilder reports back, rather than the bare number
        static string Reasons(System.Collections.Generic.List<NORNEREN.Common_Code.HolidayPayExtractBuilder.SkippedWeek> skipped)
        {
            // Turns the builder's skipped weeks into text for the message boxes.
            return NORNEREN.Common_Code.HolidayPayExtractBuilder.Describe(skipped);
        }

        void ExportHolidayPayGrid()
        {
            DateTime? weekOne = NORNEREN.Common_Code.PayrollWeeks.WeekOneStart();
            if (weekOne == null)
            {
                System.Windows.Forms.MessageBox.Show("The payroll week one date is not set, so the weeks cannot be worked out.", "Export Holiday Pay Grid");
                return;
            }
            // Same rolling window the on-screen figures use, taken from the picker's date, so
            // export and grid cover the same weeks.
            NORNEREN.Common_Code.TimesheetAverage.Window win =
                NORNEREN.Common_Code.TimesheetAverage.RollingWindow(asAt.Value.Date, weekOne.Value);

            // The cursor is restored and the button re-enabled in finally, even after a failure;
            // disabling it blocks a second export while one runs.
            Cursor before = Cursor;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            exportGrid.Enabled = false;
            try
            {
                System.Collections.Generic.List<NORNEREN.Common_Code.HolidayPayExtractBuilder.SkippedWeek> skipped;
                System.Collections.Generic.List<NORNEREN.Common_Code.HolidayPayExtractExporter.Row> extractRows =
                    NORNEREN.Common_Code.HolidayPayExtractBuilder.Build(
                        win.Start, win.EndExclusive,
                        new NORNEREN.Common_Code.TimesheetAnalysisWeek.Options(),
                        out skipped);

                // EndExclusive is the day after the window, so one day less gives the last day
                // included.
                string period = win.Start.ToString("dd MMM yyyy") + " to " + win.EndExclusive.AddDays(-1).ToString("dd MMM yyyy");

                // No rows can mean either no hours at all or that every week failed to read; the
                // message tells the two apart.
                if (extractRows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(skipped.Count == 0
                        ? "There are no hours recorded anywhere in the reference period, " + period + ", so there is nothing to export."
                        : "None of the " + skipped.Count.ToString() + " weeks in the reference period, " + period + ", could be read, so there is nothing to export." +
                          System.Environment.NewLine + System.Environment.NewLine + Reasons(skipped),
                        "Export Holiday Pay Grid");
                    return;
                }

                string file = "HolidayPayGrid_Extract_" + win.EndExclusive.AddDays(-1).ToString("dd-MM-yyyy") + ".xlsx";
                // WriteAndOpen returns the path it wrote, which the success message shows.
                string path = NORNEREN.Common_Code.HolidayPayExtractExporter.WriteAndOpen(
                    extractRows, file, 0);

                // Weeks that could not be read are listed, as they are missing from the file.
                System.Windows.Forms.MessageBox.Show(
                    extractRows.Count.ToString("N0") + " employee weeks written to:" + System.Environment.NewLine +
                    System.Environment.NewLine + path +
                    (skipped.Count == 0
                        ? System.String.Empty
                        : System.Environment.NewLine + System.Environment.NewLine + skipped.Count.ToString() + " week(s) in the period could not be read and are NOT in this file:" + System.Environment.NewLine + System.Environment.NewLine + Reasons(skipped)),
                    "Export Holiday Pay Grid");
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("The Holiday Pay Grid could not be exported." + System.Environment.NewLine + System.Environment.NewLine + ex.Message, "Export Holiday Pay Grid");
            }
            finally
            {
                exportGrid.Enabled = true;
                Cursor = before;
            }
        }

        void Describe(DateTime weekOne, DateTime asAtDate)
        {
            TimesheetAverage.Window w = TimesheetAverage.RollingWindow(asAtDate, weekOne);
            // The heading names the window's last day and its payroll week number.
            window.Text = "52 paid weeks ending " + w.EndExclusive.AddDays(-1).ToString("dd MMMM yyyy") + "  (week " + w.LastWeek + " of the payroll year)";
            summary.Text = "Weeks with no pay are skipped and made up from further back, to a limit of 104 weeks - the statutory reference period. Anyone found short of 52 is marked.";
            // A past as-at date is flagged, so a historic view is not taken for today's figures.
            if (asAtDate < DateTime.Today)
                summary.Text = "As it stood on " + asAtDate.ToString("dd MMMM yyyy") + ", not today.  " + summary.Text;
        }

        /// <summary>
        /// Joins the computed figures to current staff and returns the table that Show binds.
        /// </summary>
        DataTable Build(System.Collections.Generic.Dictionary<int, TimesheetAverage.Reference> found)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Personnel_ID", typeof(int));
            table.Columns.Add("Clock No", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Avg Weekly Hrs", typeof(double));
            table.Columns.Add("Paid Weeks", typeof(int));
            table.Columns.Add("Looked Back", typeof(int));
            table.Columns.Add("Weeks Over Contract", typeof(int));
            table.Columns.Add("Note", typeof(string));

            DataTable people = new DataTable();
            // Leavers, potential employees and non-personnel accounts are excluded, with null
            // flags counting as 0; a missing clock number reads 0.
            Common.fillDataTable(people,
                "SELECT Personnel_ID, ISNULL(Clock_No,0) AS Clock_No, " +
                "       LTRIM(RTRIM(ISNULL(Forenames,'') + ' ' + ISNULL(Surname,''))) AS Name " +
                "FROM   tblPersonnel WHERE ISNULL(Leaver,0) = 0 AND ISNULL(Potential_Employee,0) = 0 AND ISNULL(Non_Personnel_Account,0) = 0");

            foreach (DataRow person in people.Rows)
            {
                int personnelId = Convert.ToInt32(person["Personnel_ID"]);
                // Staff with no computed figures are left out, and so are computed IDs that this
                // query does not return.
                if (found.ContainsKey(personnelId))
                {
                    TimesheetAverage.Reference f = found[personnelId];
                    // The note is set only for someone short of a full reference period.
                    table.Rows.Add(personnelId, Convert.ToString(person["Clock_No"]), Convert.ToString(person["Name"]), f.Average, f.PaidWeeks, f.WeeksLookedBack, f.WeeksOverContract,
                        f.Short ? "Only " + f.PaidWeeks + " paid weeks in 104 - average is of those" : "");
                }
            }
            return table;
        }

        void Show(DataTable table)
        {
            if (table == null) return;
            DataView view = new DataView(table);
            // The filter keeps those with at least one week over contract; the view sorts by
            // highest average first.
            if (overtimeOnly.Checked) view.RowFilter = "[Weeks Over Contract] > 0";
            view.Sort = "[Avg Weekly Hrs] DESC";
            grid.DataSource = view;
            // Hiding and formatting run after each bind, guarded in case a column is absent.
            if (grid.Columns.Contains("Personnel_ID")) grid.Columns["Personnel_ID"].Visible = false;
            if (grid.Columns.Contains("Avg Weekly Hrs")) grid.Columns["Avg Weekly Hrs"].DefaultCellStyle.Format = "N2";
            // Replaces the text Describe set with a count of the rows now visible.
            summary.Text = view.Count + (view.Count == 1 ? " employee" : " employees") + (overtimeOnly.Checked ? " who worked over contract" : "")
                + ".  Weeks with no pay are skipped and made up from further back, to a limit of 104 weeks.";
        }

        void Paint(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (row -1) are skipped, and so is any grid without a Paid Weeks column.
            if (e.RowIndex < 0 || !grid.Columns.Contains("Paid Weeks")) return;
            object value = grid.Rows[e.RowIndex].Cells["Paid Weeks"].Value;
            if (value == null || value == DBNull.Value) return;
            // CellFormatting runs for each cell, so a whole row turns dark red when its Paid Weeks
            // is below TimesheetAverage.RollingWeeks.
            if (Convert.ToInt32(value) < TimesheetAverage.RollingWeeks) e.CellStyle.ForeColor = Color.FromArgb(163, 45, 45);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls built in Build are left
            // to the form's own disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only font scaling and the form name; every control is built in Build.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "frmAveragePayReport";
            this.Text = "Average Pay Calculation";
            this.ResumeLayout(false);
        }
    }
}

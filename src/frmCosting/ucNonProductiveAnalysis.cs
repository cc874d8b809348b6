/*
 * Totals the shop-floor bookings made against production order IDs below 200 over a date range, as
 * hours and pay cost per code and per code and person. The constructor builds every control in
 * code: From and To pickers defaulting to the last 28 days, a Load button, a total label, and two
 * read-only grids stacked in a split. Load passes the picked dates to loadAnalysis. That method
 * runs two grouped queries that share one FROM/WHERE text and the same hours and cost expressions,
 * binds both grids, and sums the per-code table into the label.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmCosting
{
    /// <summary>
    /// Non-productive time between two dates: the shop-floor bookings (tblSFDCEntries) made against
    /// the non-productive codes, which are the production orders numbered below 200 (as the
    /// personnel non-productive options list them). Shows the hours and their pay cost per code,
    /// and per code and person.
    /// </summary>
    public class ucNonProductiveAnalysis : UserControl
    {
        internal DateTimePicker dtpFrom;
        internal DateTimePicker dtpTo;
        internal Button btnLoad;
        internal DataGridView dgvByCode;
        internal DataGridView dgvByPerson;
        internal Label lblTotal;

        public ucNonProductiveAnalysis()
        {
            Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 36 };
            // By default From is 28 days before today, so the range covers four weeks up to and
            // including today.
            dtpFrom = new DateTimePicker { Name = "dtpFrom", Format = DateTimePickerFormat.Short, Location = new Point(50, 8), Width = 100, Value = DateTime.Today.AddDays(-28) };
            dtpTo = new DateTimePicker { Name = "dtpTo", Format = DateTimePickerFormat.Short, Location = new Point(190, 8), Width = 100, Value = DateTime.Today };
            btnLoad = new Button { Name = "btnLoad", Text = "Load", Location = new Point(300, 6), Width = 75 };
            lblTotal = new Label { Name = "lblTotal", AutoSize = true, Location = new Point(390, 11) };
            pnlTop.Controls.Add(new Label { Text = "From:", AutoSize = true, Location = new Point(8, 11) });
            pnlTop.Controls.Add(dtpFrom);
            pnlTop.Controls.Add(new Label { Text = "To:", AutoSize = true, Location = new Point(162, 11) });
            pnlTop.Controls.Add(dtpTo);
            pnlTop.Controls.Add(btnLoad);
            pnlTop.Controls.Add(lblTotal);

            dgvByCode = NewGrid("dgvByCode");
            dgvByPerson = NewGrid("dgvByPerson");
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(dgvByCode);
            split.Panel2.Controls.Add(dgvByPerson);

            // The split is added before the top panel because the last-added docked control is
            // laid out first; pnlTop then takes its 36 px strip and the Fill split takes what
            // remains.
            this.Controls.Add(split);
            this.Controls.Add(pnlTop);
            btnLoad.Click += new EventHandler(btnLoad_Click);
        }

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView
            {
                Name = name,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // .Date drops the time of day, so the range starts at midnight of From.
            loadAnalysis(dtpFrom.Value.Date, dtpTo.Value.Date);
        }

        /// <summary>Loads both grids for bookings dated from..to inclusive.</summary>
        internal void loadAnalysis(DateTime from, DateTime to)
        {
            // Bookings missing a start or end time are left out, as they have no duration. The
            // LEFT JOIN keeps codes with no header row; their Description is null.
            string bookings = "FROM tblSFDCEntries s LEFT JOIN tblProductionOrderHeaders h ON h.PRO_ID = s.PRO_ID " +
                "WHERE s.PRO_ID < 200 AND s.Booking_Date >= @From AND s.Booking_Date < @To AND s.Start_Time IS NOT NULL AND s.End_Time IS NOT NULL ";
            // Minutes are summed first and divided once, e.g. 90 + 45 minutes gives 135 / 60.0 =
            // 2.25 hours.
            string hours = "SUM(DATEDIFF(minute, s.Start_Time, s.End_Time)) / 60.0";
            // Each booking's hours are multiplied by its own pay rate before summing, e.g. 90 min
            // at 12.00 plus 45 min at 10.00 gives 18.00 + 7.50 = 25.50. A null rate costs 0, but
            // its hours still count.
            string cost = "SUM(DATEDIFF(minute, s.Start_Time, s.End_Time) / 60.0 * ISNULL(s.Hourly_Pay_Rate, 0))";

            DataTable byCode = new DataTable();
            // @To is the day after To and the test is "<", so every time on the To day is
            // included: 1st to 7th becomes >= 1st 00:00 and < 8th 00:00.
            Common.fillDataTable(byCode, "SELECT s.PRO_ID AS Code, MAX(h.Non_Productive_Description) AS Description, " + hours + " AS Hours, " + cost + " AS Cost " +
                bookings + "GROUP BY s.PRO_ID ORDER BY s.PRO_ID",
                new SqlParameter("@From", from), new SqlParameter("@To", to.AddDays(1)));
            DataTable byPerson = new DataTable();
            // Replace puts the personnel join in front of the single WHERE in the shared text, so
            // the filters stay the same as in the per-code query. MAX gives each group one
            // description without adding it to GROUP BY.
            Common.fillDataTable(byPerson, "SELECT s.PRO_ID AS Code, MAX(h.Non_Productive_Description) AS Description, ISNULL(p.Forenames, '') + ' ' + ISNULL(p.Surname, '') AS Person, " + hours + " AS Hours, " + cost + " AS Cost " +
                bookings.Replace("WHERE", "LEFT JOIN tblPersonnel p ON p.Personnel_ID = s.Personnel_ID WHERE") + "GROUP BY s.PRO_ID, p.Forenames, p.Surname ORDER BY s.PRO_ID, p.Surname, p.Forenames",
                new SqlParameter("@From", from), new SqlParameter("@To", to.AddDays(1)));

            dgvByCode.DataSource = byCode;
            dgvByPerson.DataSource = byPerson;

            // The total comes only from the per-code table; the per-person rows split the same
            // bookings, and adding them in as well would count each booking twice. A DBNull sum
            // counts as 0.
            double totalHours = 0, totalCost = 0;
            foreach (DataRow dr in byCode.Rows)
            {
                totalHours += dr["Hours"] == DBNull.Value ? 0 : Convert.ToDouble(dr["Hours"]);
                totalCost += dr["Cost"] == DBNull.Value ? 0 : Convert.ToDouble(dr["Cost"]);
            }
            lblTotal.Text = "Total: " + totalHours.ToString("0.00") + " hours, cost " + totalCost.ToString("0.00");
        }
    }
}

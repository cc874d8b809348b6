/*
 * Fills the stage list with "All" followed by one "Stage - Work_Center_ID" entry per routing row,
 * then selects the entry for the requested stage. Setting the selection raises
 * SelectedIndexChanged, and the handler runs loadBookings. loadBookings queries the tblSFDCEntries
 * rows for the order, filtered by stage unless "All" is selected. It adds a personnel name and the
 * hours for each booking, and shows the total hours.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// The shop-floor bookings of one production order, one routing stage at a time. The cost
    /// card opens it on the stage of the row that was double-clicked; the stage list comes from
    /// the routing rows the card already loaded.
    /// </summary>
    public partial class frmViewProductionOrderBookings : Form
    {
        private int proID;

        public frmViewProductionOrderBookings(int proID, DataTable routings, int stage)
        {
            InitializeComponent();
            this.proID = proID;
            this.Text = "Bookings for Production Order " + proID.ToString();
            // "All" is always at index 0; loadBookings reads any index above 0 as a particular
            // stage.
            cmbStage.Items.Add("All");
            if (routings != null)
            {
                foreach (DataRow dr in routings.Rows)
                {
                    cmbStage.Items.Add(dr["Stage"].ToString() + " - " + dr["Work_Center_ID"].ToString());
                }
            }
            int index = 0;
            // Each entry is matched on its first word, so "20 - CNC1" matches stage 20. If several
            // routing rows share the stage, the last one wins, and with no match "All" stays
            // selected.
            for (int i = 1; i < cmbStage.Items.Count; i++)
            {
                if (cmbStage.Items[i].ToString().Split(' ')[0] == stage.ToString())
                {
                    index = i;
                }
            }
            // The index starts at -1, so this assignment always raises SelectedIndexChanged, and
            // that is what first loads the bookings.
            cmbStage.SelectedIndex = index;
        }

        private void loadBookings()
        {
            DataTable dt = new DataTable();
            string sql = "SELECT Entry_ID, Stage, Work_Centre, Booking_Date, Start_Time, End_Time, Entered_By, Prog, [Set], Run, Second_MC, Rework, Remake, QTY_Complete, Notes FROM tblSFDCEntries WHERE PRO_ID = @PRO_ID";
            if (cmbStage.SelectedIndex > 0)
            {
                sql += " AND Stage = @Stage";
            }
            sql += " ORDER BY Start_Time";
            int stage = 0;
            // With "All", the word "All" does not parse, so @Stage is 0; it is always passed but
            // appears in the SQL only when a stage is chosen.
            int.TryParse(cmbStage.Text.Split(' ')[0], out stage);
            Common.fillDataTable(dt, sql, new SqlParameter("@PRO_ID", proID), new SqlParameter("@Stage", stage));
            dt.Columns.Add("Personnel_Name", typeof(string));
            dt.Columns.Add("Hours", typeof(double));
            double total = 0;
            foreach (DataRow dr in dt.Rows)
            {
                dr["Personnel_Name"] = Common.getFormattedPersonnelName(Convert.ToInt32(dr["Entered_By"]));
                // Hours are filled only when both times are present, for example 08:00 to 10:30
                // gives 2.5; otherwise the cell stays empty and adds nothing to the total.
                if (dr["Start_Time"] != DBNull.Value && dr["End_Time"] != DBNull.Value)
                {
                    dr["Hours"] = Convert.ToDateTime(dr["End_Time"]).Subtract(Convert.ToDateTime(dr["Start_Time"])).TotalHours;
                    total += (double)dr["Hours"];
                }
            }
            dgvBookings.DataSource = dt;
            // N2 shows the total with two decimals and group separators, so 2.5 appears as "2.50".
            txtTotalHours.Text = total.ToString("N2");
        }

        private void cmbStage_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadBookings();
        }
    }
}

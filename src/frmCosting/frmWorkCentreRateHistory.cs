/*
 * Lists one work centre's hourly-rate changes, newest first, with who made each and why. The
 * constructor stores the code and puts it in the title; loading queries and binds the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmCosting
{
    /// <summary>
    /// The hourly-rate history of one work centre (tblWorkCentreRateHistory), newest first, with
    /// the name of the user who made each change.
    /// </summary>
    public partial class frmWorkCentreRateHistory : Form
    {
        private readonly string wcCode;

        public frmWorkCentreRateHistory(string WC_Code)
        {
            InitializeComponent();
            // A null code becomes an empty string, so the title and the query parameter always get
            // a string.
            wcCode = WC_Code ?? "";
            this.Text = "Costing - Hourly Rate History - " + wcCode;
        }

        private void frmWorkCentreRateHistory_Load(object sender, EventArgs e)
        {
            DataTable dtHistory = new DataTable();
            // The LEFT JOIN keeps changes with no matching personnel row, whose name shows as a
            // blank. Changes on the same date fall back to OID order.
            Common.fillDataTable(dtHistory, "SELECT h.Date, h.Hourly_Rate, ISNULL(p.Forenames, '') + ' ' + ISNULL(p.Surname, '') AS Changed_By, h.Reason_For_Change " +
                "FROM tblWorkCentreRateHistory h LEFT JOIN tblPersonnel p ON p.Personnel_ID = h.Changed_By WHERE h.WC_Code = @WC ORDER BY h.Date DESC, h.OID DESC",
                new SqlParameter("@WC", wcCode));
            dgvHistory.DataSource = dtHistory;
        }
    }
}

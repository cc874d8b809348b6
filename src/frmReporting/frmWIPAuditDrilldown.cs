using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// What makes up the sold WIP value of one production order and work centre: the positive
    /// journal log lines (tblJournalCreationLogArchive) that the WIP audit sums, LAB meaning every
    /// labour work centre.
    /// </summary>
    public class frmWIPAuditDrilldown : Form
    {
        public DataGridView dgvJournalLines = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        public DataTable dtRecords = new DataTable();

        public frmWIPAuditDrilldown(int proId, string workCentre)
        {
            Text = "WIP Audit - PRO " + proId + " - " + workCentre + " - Journal Lines";
            Width = 700;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(dgvJournalLines);

            string workCentreTest = workCentre == "LAB" ? "Work_Centre LIKE 'LAB%'" : "Work_Centre = @WC";
            Common.fillDataTable(dtRecords, "SELECT tblJournalCreationLogArchive.ID, Work_Centre, Personnel_ID, Value FROM tblJournalCreationLogArchive " +
                "WHERE Value > 0 AND PRO_ID = @PRO AND " + workCentreTest + " ORDER BY Work_Centre, tblJournalCreationLogArchive.ID",
                new SqlParameter("@PRO", proId), new SqlParameter("@WC", workCentre));
            dgvJournalLines.DataSource = dtRecords;
        }
    }
}

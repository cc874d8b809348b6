/*
 * Shows rows of tblJournalCreationLog either for one journal reference or for a personnel and
 * production-order pair, where 0 matches any. It adds a display name for each personnel ID and
 * totals the Value column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// The journal creation log (tblJournalCreationLog): the per-person, per-order work-centre
    /// values a journal was built from. With byReference the lines of one journal reference are
    /// shown; otherwise those of a person and/or production order (0 = any).
    /// </summary>
    public class frmViewJournalCreationLog : Form
    {
        public DataTable dtRecords = new DataTable();
        private DataGridView dgvLog;
        private Label lblTotal;

        public frmViewJournalCreationLog(int personnelId, int proId, bool byReference, string reference)
        {
            InitializeComponent();
            string sql = "SELECT ID, Reference, Personnel_ID, PRO_ID, Work_Centre, Value FROM tblJournalCreationLog WHERE ";
            if (byReference)
            {
                Text = "Accounting - Journal Creation Log - " + reference;
                sql += "Reference = @Reference";
            }
            else
            {
                Text = "Accounting - Journal Creation Log";
                // A 0 argument makes its condition true for every row: personnelId 0 with proId 12
                // shows the lines of all persons for order 12.
                sql += "(@Personnel = 0 OR Personnel_ID = @Personnel) AND (@PRO = 0 OR PRO_ID = @PRO)";
            }
            // All three parameters are always supplied, and the branch above decides which ones
            // the SQL uses; a null reference is sent as an empty string.
            Common.fillDataTable(dtRecords, sql + " ORDER BY ID", new SqlParameter("@Reference", reference ?? ""),
                new SqlParameter("@Personnel", personnelId), new SqlParameter("@PRO", proId));

            // Personnel is added after the fill, so it is a local column holding the formatted
            // name, left empty when Personnel_ID is NULL.
            dtRecords.Columns.Add("Personnel");
            double total = 0;
            foreach (DataRow dr in dtRecords.Rows)
            {
                if (dr["Personnel_ID"] != DBNull.Value)
                {
                    dr["Personnel"] = Common.getFormattedPersonnelName(Convert.ToInt32(dr["Personnel_ID"]), false);
                }
                // NULL values add nothing to the total.
                if (dr["Value"] != DBNull.Value)
                {
                    total += Convert.ToDouble(dr["Value"]);
                }
            }
            dgvLog.DataSource = dtRecords;
            lblTotal.Text = "Total: " + Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        private void InitializeComponent()
        {
            this.dgvLog = new DataGridView();
            this.lblTotal = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            this.dgvLog.Dock = DockStyle.Fill;
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.ReadOnly = true;
            this.dgvLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLog.Name = "dgvLog";
            this.lblTotal.Dock = DockStyle.Bottom;
            this.lblTotal.Height = 24;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTotal.Name = "lblTotal";
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.lblTotal);
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmViewJournalCreationLog";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

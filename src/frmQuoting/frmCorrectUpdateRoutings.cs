/*
 * Edits the non-alternative routing rows of one estimate line, or of its sub-level, and writes
 * changed rows back one UPDATE at a time. On Load the rows are read into dtRoutings and bound to
 * the grid. The editable flag decides whether the grid and Save can be used at all. On Save, each
 * Modified row is checked against tblWorkCentres before it is written. Each row that is written is
 * then accepted, so it is not sent again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmQuoting
{
    /// <summary>
    /// Corrects the routing rows of one estimate line or sub-level (tblQuoteEstimationRoutings with
    /// Quote_Detail_ID and Sub_Level): stage, work centre, description, times and numbers are edited
    /// in the grid and written back with Save. A work centre that tblWorkCentres does not hold is
    /// refused.
    /// </summary>
    public class frmCorrectUpdateRoutings : Form
    {
        private readonly int detailID;
        private readonly bool subLevel;
        private readonly bool editable;
        /// <summary>
        /// Replaced on every Load; Save works on whichever table is bound at that time.
        /// </summary>
        private DataTable dtRoutings = new DataTable();
        private DataGridView dgvRoutings;
        private FlowLayoutPanel pnlButtons;
        private Button btnSave;
        private Button btnClose;

        public frmCorrectUpdateRoutings(int detailID, bool subLevel, int topLevelDetailID, double upLevelManQty, bool editable)
        {
            this.detailID = detailID;
            this.subLevel = subLevel;
            this.editable = editable;
            InitializeComponent();
            this.Text = "Correct/Update Routings - Line " + detailID + (subLevel ? " (sub-level of " + topLevelDetailID + ")" : "");
        }

        private void InitializeComponent()
        {
            this.dgvRoutings = new DataGridView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnSave = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutings)).BeginInit();
            this.SuspendLayout();
            this.dgvRoutings.AllowUserToAddRows = false;
            this.dgvRoutings.AllowUserToDeleteRows = false;
            this.dgvRoutings.Dock = DockStyle.Fill;
            this.dgvRoutings.Name = "dgvRoutings";
            this.dgvRoutings.RowHeadersWidth = 20;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(900, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.dgvRoutings);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmCorrectUpdateRoutings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmCorrectUpdateRoutings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutings)).EndInit();
            this.ResumeLayout(false);
        }

        private void frmCorrectUpdateRoutings_Load(object sender, EventArgs e)
        {
            dtRoutings = new DataTable();
            // The bool parameter is compared as a bit, so a NULL Sub_Level counts as top level.
            // Rows with a non-zero Alternative are left out.
            Common.fillDataTable(dtRoutings, "SELECT Routing_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Tool_No, Prog_No, Notes " +
                "FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @Detail AND ISNULL(Sub_Level, 0) = @SubLevel AND ISNULL(Alternative, 0) = 0 ORDER BY Stage",
                new SqlParameter("@Detail", detailID), new SqlParameter("@SubLevel", subLevel));
            dgvRoutings.DataSource = dtRoutings;
            // Routing_ID is the key of the UPDATE in Save and must not change.
            dgvRoutings.Columns["Routing_ID"].ReadOnly = true;
            // When not editable, the whole grid is read-only and Save is disabled, so nothing can
            // be written.
            dgvRoutings.ReadOnly = !editable;
            btnSave.Enabled = editable;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvRoutings.EndEdit();
            // The grid's EndEdit leaves the row itself in edit; ending that makes it Modified.
            BindingContext[dtRoutings].EndCurrentEdit();
            foreach (DataRow row in dtRoutings.Rows)
            {
                // Only edited rows are written; Unchanged rows, including those accepted by an
                // earlier Save, are skipped.
                if (row.RowState != DataRowState.Modified)
                {
                    continue;
                }
                // Counts the work centres with this exact code; zero means the code is unknown.
                object wc = Common.executeScalar("SELECT COUNT(*) FROM tblWorkCentres WHERE WC_Code = @WC", new SqlParameter("@WC", Convert.ToString(row["Work_Center_ID"])));
                if (Convert.ToInt32(wc) == 0)
                {
                    MessageBox.Show("Work Centre '" + row["Work_Center_ID"] + "' (stage " + row["Stage"] + ") does not exist. Nothing was saved for that line.");
                    // The refused row is not accepted, so it stays Modified and is tried again on
                    // the next Save.
                    continue;
                }
                // Every editable column is written from the row as it stands; DBNull values become
                // NULL in the table.
                Common.executeNonQuery("UPDATE tblQuoteEstimationRoutings SET Stage = @Stage, Work_Center_ID = @WC, Description = @Description, Prog_Minutes = @Prog, " +
                    "Set_Minutes = @Set, Run_Minutes = @Run, Hourly_Rate = @Rate, Tool_No = @Tool, Prog_No = @ProgNo, Notes = @Notes WHERE Routing_ID = @ID",
                    new SqlParameter("@Stage", row["Stage"]), new SqlParameter("@WC", row["Work_Center_ID"]), new SqlParameter("@Description", row["Description"]),
                    new SqlParameter("@Prog", row["Prog_Minutes"]), new SqlParameter("@Set", row["Set_Minutes"]), new SqlParameter("@Run", row["Run_Minutes"]),
                    new SqlParameter("@Rate", row["Hourly_Rate"]), new SqlParameter("@Tool", row["Tool_No"]), new SqlParameter("@ProgNo", row["Prog_No"]),
                    new SqlParameter("@Notes", row["Notes"]), new SqlParameter("@ID", row["Routing_ID"]));
                // Marks the row Unchanged after its UPDATE, so pressing Save again does not resend
                // it.
                row.AcceptChanges();
            }
            MessageBox.Show("Routings saved.");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without saving; edits not yet saved are lost with the form.
            this.Close();
        }
    }
}

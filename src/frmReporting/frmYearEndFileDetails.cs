/*
 * Shows one year-end file's account lines for checking and writes ticks and notes back straight
 * away. The constructor copies the file's details into dtDetails, sorted by account group and
 * nominal code. One Session serves both the load and every later edit. The loading flag mutes
 * CellValueChanged while rows are filled or rewritten in code. Ticking a box commits the edit at
 * once, which runs CellValueChanged and saves the detail.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// One year-end file's accounts (tblYearEndFileDetails) for checking: a tick records who
    /// checked the balance and when (and clears Updated), an untick clears them as the trial
    /// balance does when a balance changes; notes are saved as they are edited.
    /// </summary>
    public class frmYearEndFileDetails : Form
    {
        public DataTable dtDetails = new DataTable();
        /// <summary>
        /// Rows are fetched again by key from this same session when a cell changes, so the session
        /// must live as long as the form.
        /// </summary>
        private readonly Session session = new Session { ConnectionString = XpoDefault.ConnectionString };
        /// <summary>
        /// While true, CellValueChanged returns at once, so setting values from code is not taken
        /// as a user edit.
        /// </summary>
        private bool loading;
        private DataGridView dgvDetails;
        private Label lblHeading;

        public frmYearEndFileDetails(int yefId)
        {
            InitializeComponent();
            // The columns are built by hand because Checked, Checked_By and Checked_On are worked
            // out by showChecked, not read directly.
            dtDetails.Columns.Add("Detail_ID", typeof(int));
            dtDetails.Columns.Add("Nominal_Code");
            dtDetails.Columns.Add("Account_Group");
            dtDetails.Columns.Add("Opening_Balance", typeof(double));
            dtDetails.Columns.Add("Closing_Balance", typeof(double));
            dtDetails.Columns.Add("Updated", typeof(bool));
            dtDetails.Columns.Add("Checked", typeof(bool));
            dtDetails.Columns.Add("Checked_By");
            dtDetails.Columns.Add("Checked_On");
            dtDetails.Columns.Add("Notes");

            // If no header matches, the heading label stays empty but the details still load.
            tblYearEndFileHeaders yef = session.GetObjectByKey<tblYearEndFileHeaders>(yefId);
            Text = "Accounting - Year End File " + yefId.ToString();
            if (yef != null)
            {
                lblHeading.Text = "Year End File " + yefId.ToString() + ": " + yef.Start_Date.ToShortDateString() + " to " + yef.End_Date.ToShortDateString();
            }

            // Set before binding and filling so that no CellValueChanged raised during setup
            // reaches the save logic.
            loading = true;
            XPCollection<tblYearEndFileDetails> details = new XPCollection<tblYearEndFileDetails>(session);
            details.CriteriaString = "YEF_ID = " + yefId.ToString();
            details.Load();
            // Sorted in memory after loading: by Account_Group, then by Nominal_Code within a
            // group.
            foreach (tblYearEndFileDetails d in details.Cast<tblYearEndFileDetails>().OrderBy(x => x.Account_Group).ThenBy(x => x.Nominal_Code))
            {
                DataRow dr = dtDetails.NewRow();
                dr["Detail_ID"] = d.Detail_ID;
                dr["Nominal_Code"] = d.Nominal_Code;
                dr["Account_Group"] = d.Account_Group;
                dr["Opening_Balance"] = d.Opening_Balance;
                dr["Closing_Balance"] = d.Closing_Balance;
                dr["Updated"] = d.Updated;
                dr["Notes"] = d.Notes;
                showChecked(dr, d);
                dtDetails.Rows.Add(dr);
            }
            dgvDetails.DataSource = dtDetails;
            dgvDetails.Columns["Detail_ID"].Visible = false;
            foreach (DataGridViewColumn column in dgvDetails.Columns)
            {
                // Only Checked and Notes can be edited, which matches the two columns that
                // CellValueChanged handles.
                column.ReadOnly = column.Name != "Checked" && column.Name != "Notes";
            }
            loading = false;
        }

        /// <summary>
        /// A Checked_By of 0 means unchecked. For example, Checked_By 0 gives Checked false with a
        /// blank name and date, while Checked_By 12 gives Checked true, person 12's formatted name
        /// and the stored Checked_On.
        /// </summary>
        private static void showChecked(DataRow dr, tblYearEndFileDetails d)
        {
            dr["Checked"] = d.Checked_By != 0;
            dr["Checked_By"] = d.Checked_By != 0 ? Common.getFormattedPersonnelName(d.Checked_By, false) : "";
            dr["Checked_On"] = d.Checked_By != 0 ? d.Checked_On.ToString() : "";
        }

        /// <summary>
        /// A checkbox edit stays pending until the cell is committed. Committing here raises
        /// CellValueChanged right away, so a tick is saved without leaving the cell.
        /// </summary>
        private void dgvDetails_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvDetails.IsCurrentCellDirty && dgvDetails.CurrentCell is DataGridViewCheckBoxCell)
            {
                dgvDetails.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (loading || e.RowIndex < 0)
            {
                return;
            }
            // The DataRow is taken through DataBoundItem, so the correct row is found even after
            // the grid is re-sorted.
            DataRow dr = ((DataRowView)dgvDetails.Rows[e.RowIndex].DataBoundItem).Row;
            tblYearEndFileDetails d = session.GetObjectByKey<tblYearEndFileDetails>(Convert.ToInt32(dr["Detail_ID"]));
            if (d == null)
            {
                return;
            }
            string column = dgvDetails.Columns[e.ColumnIndex].Name;
            if (column == "Notes")
            {
                // An empty notes cell is saved as "" rather than null.
                d.Notes = dr["Notes"] == DBNull.Value ? "" : dr["Notes"].ToString();
            }
            else if (column == "Checked")
            {
                // A null Checked value counts as an untick.
                if (dr["Checked"] != DBNull.Value && (bool)dr["Checked"])
                {
                    d.Checked_By = Convert.ToInt32(frmShell.User_ID);
                    d.Checked_On = DateTime.Now;
                    d.Updated = false;
                }
                else
                {
                    d.Checked_By = 0;
                    d.Checked_On = new DateTime(1900, 1, 1);
                }
                // Writing Updated and the checked-by columns back to the row would raise
                // CellValueChanged again, so loading masks that.
                loading = true;
                dr["Updated"] = d.Updated;
                showChecked(dr, d);
                loading = false;
            }
            else
            {
                // The other columns are read-only, so there is nothing to save.
                return;
            }
            // One save covers either change: the notes, or the three checked fields.
            d.Save();
        }

        private void InitializeComponent()
        {
            this.dgvDetails = new DataGridView();
            this.lblHeading = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            this.lblHeading.Dock = DockStyle.Top;
            this.lblHeading.Height = 24;
            this.lblHeading.Name = "lblHeading";
            this.dgvDetails.Dock = DockStyle.Fill;
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.CurrentCellDirtyStateChanged += new EventHandler(this.dgvDetails_CurrentCellDirtyStateChanged);
            this.dgvDetails.CellValueChanged += new DataGridViewCellEventHandler(this.dgvDetails_CellValueChanged);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.lblHeading);
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmYearEndFileDetails";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

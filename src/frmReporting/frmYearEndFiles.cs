/*
 * Lists the year-end file headers, newest first, and either returns a choice to the caller or
 * opens a file's details. The caller sets dateLocked, startDate and endDate before showing the
 * form. Load reads them to filter and label the list. In select mode a double-click sets
 * selectedYEFID, and the new-file button leaves it at 0, both closing with OK. Otherwise a
 * double-click opens frmYearEndFileDetails modally.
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
    /// The year-end files (tblYearEndFileHeaders). In select mode the trial balance picks one to
    /// update (selectedYEFID), or "Create New File" leaves selectedYEFID at 0 for a new file; with
    /// dateLocked only the files of startDate..endDate are offered. Otherwise a double-click opens
    /// the file's details.
    /// </summary>
    public class frmYearEndFiles : Form
    {
        /// <summary>
        /// These three are read in Load, not in the constructor, so they must be set before the
        /// form is shown.
        /// </summary>
        public bool dateLocked;
        public DateTime startDate;
        public DateTime endDate;
        public int selectedYEFID;

        public DataTable dtFiles = new DataTable();
        /// <summary>
        /// Fixed at construction. It decides whether the button is visible and what a double-click
        /// does.
        /// </summary>
        private readonly bool selectMode;
        private DataGridView dgvFiles;
        private Panel pnlBottom;
        private Button btnNew;
        private Label lblRange;

        public frmYearEndFiles(bool selectMode)
        {
            this.selectMode = selectMode;
            InitializeComponent();
            btnNew.Visible = selectMode;
            dtFiles.Columns.Add("YEF_ID", typeof(int));
            dtFiles.Columns.Add("Start_Date", typeof(DateTime));
            dtFiles.Columns.Add("End_Date", typeof(DateTime));
            dtFiles.Columns.Add("Created_By");
            dtFiles.Columns.Add("Created_On", typeof(DateTime));
        }

        /// <summary>
        /// A fresh session reads all headers each time the form loads. The date filter is then
        /// applied in memory.
        /// </summary>
        private void frmYearEndFiles_Load(object sender, EventArgs e)
        {
            lblRange.Text = dateLocked ? "Year end files for " + startDate.ToShortDateString() + " to " + endDate.ToShortDateString() : "All year end files";
            Session session = new Session { ConnectionString = XpoDefault.ConnectionString };
            XPCollection<tblYearEndFileHeaders> files = new XPCollection<tblYearEndFileHeaders>(session);
            files.Load();
            // Clearing first stops rows from doubling up if Load runs again.
            dtFiles.Rows.Clear();
            foreach (tblYearEndFileHeaders yef in files.Cast<tblYearEndFileHeaders>().OrderByDescending(f => f.YEF_ID))
            {
                // Only the date parts are compared, and both ends must match exactly. For example,
                // a file from 1 April to 31 March is kept for startDate 1 April 09:00, but a file
                // from 2 April is skipped.
                if (dateLocked && (yef.Start_Date.Date != startDate.Date || yef.End_Date.Date != endDate.Date))
                {
                    continue;
                }
                dtFiles.Rows.Add(yef.YEF_ID, yef.Start_Date, yef.End_Date, Common.getFormattedPersonnelName(yef.Created_By, false), yef.Created_On);
            }
            dgvFiles.DataSource = dtFiles;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // A value of 0 tells the caller that a new file was asked for, not an existing one.
            selectedYEFID = 0;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void dgvFiles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives index -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            int yefId = Convert.ToInt32(dgvFiles.Rows[e.RowIndex].Cells["YEF_ID"].Value);
            if (selectMode)
            {
                selectedYEFID = yefId;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The details form opens modally, so this list waits until it closes.
                new frmYearEndFileDetails(yefId).ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            this.dgvFiles = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnNew = new Button();
            this.lblRange = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.lblRange.Dock = DockStyle.Top;
            this.lblRange.Height = 24;
            this.lblRange.Name = "lblRange";
            this.dgvFiles.Dock = DockStyle.Fill;
            this.dgvFiles.AllowUserToAddRows = false;
            this.dgvFiles.AllowUserToDeleteRows = false;
            this.dgvFiles.ReadOnly = true;
            this.dgvFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFiles.Name = "dgvFiles";
            this.dgvFiles.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvFiles_CellDoubleClick);
            this.btnNew.Text = "Create New File";
            this.btnNew.Width = 120;
            this.btnNew.Dock = DockStyle.Right;
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 30;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Controls.Add(this.btnNew);
            this.Controls.Add(this.dgvFiles);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.pnlBottom);
            this.ClientSize = new System.Drawing.Size(600, 320);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmYearEndFiles";
            this.Text = "Accounting - Year End Files";
            this.Load += new EventHandler(this.frmYearEndFiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lists the front-end reviews of one quote line and writes every change to the database as soon as
 * it is made. loadReviews fills a fresh table and binds it, on Load and after each Add, so new IDs
 * appear. Ticking a box commits the cell at once, which raises CellValueChanged and its UPDATE.
 * Deleting a grid row issues a DELETE for its ID before the grid removes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmQuoting
{
    /// <summary>
    /// The front-end reviews of one quote line (tblQuoteFrontEndReviews, SOD_ID = the quote detail
    /// id): add a review, tick it completed, delete it. Changes are written as they are made.
    /// </summary>
    public class frmFrontEndReviews : Form
    {
        private readonly int quoteDetailId;
        /// <summary>
        /// Replaced on every reload; the grid is rebound to the new table each time.
        /// </summary>
        private DataTable dtReviews = new DataTable();
        private DataGridView dgvReviews;
        private FlowLayoutPanel pnlButtons;
        private Button btnAdd;
        private Button btnClose;

        public frmFrontEndReviews(int quoteDetailId)
        {
            this.quoteDetailId = quoteDetailId;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvReviews = new NORNEREN.Common_Code.BoundDataGridView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnAdd = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReviews)).BeginInit();
            this.SuspendLayout();
            this.dgvReviews.AllowUserToAddRows = false;
            this.dgvReviews.Dock = DockStyle.Fill;
            this.dgvReviews.Name = "dgvReviews";
            this.dgvReviews.RowHeadersWidth = 20;
            this.dgvReviews.CellValueChanged += new DataGridViewCellEventHandler(this.dgvReviews_CellValueChanged);
            this.dgvReviews.CurrentCellDirtyStateChanged += new EventHandler(this.dgvReviews_CurrentCellDirtyStateChanged);
            this.dgvReviews.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvReviews_UserDeletingRow);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(360, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 26);
            this.btnAdd.Text = "Add Review";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(360, 260);
            this.Controls.Add(this.dgvReviews);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmFrontEndReviews";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Front End Reviews";
            this.Load += new EventHandler(this.frmFrontEndReviews_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReviews)).EndInit();
            this.ResumeLayout(false);
        }

        private void frmFrontEndReviews_Load(object sender, EventArgs e)
        {
            loadReviews();
        }

        private void loadReviews()
        {
            dtReviews = new DataTable();
            // The cast makes Completed a bool column, so the grid shows a check box; a NULL
            // Completed shows unticked.
            Common.fillDataTable(dtReviews, "SELECT ID, CAST(ISNULL(Completed, 0) AS bit) AS Completed FROM tblQuoteFrontEndReviews WHERE SOD_ID = @Detail ORDER BY ID",
                new SqlParameter("@Detail", quoteDetailId));
            dgvReviews.DataSource = dtReviews;
            // ID is the key used by the UPDATE and the DELETE and must not be edited.
            dgvReviews.Columns["ID"].ReadOnly = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // New reviews start not completed; the reload fetches the ID the database gave the
            // row.
            Common.executeNonQuery("INSERT INTO tblQuoteFrontEndReviews (SOD_ID, Completed) VALUES (@Detail, 0)", new SqlParameter("@Detail", quoteDetailId));
            loadReviews();
        }

        private void dgvReviews_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box cell only reports its new value once committed.
            if (dgvReviews.IsCurrentCellDirty)
            {
                // Committing here raises CellValueChanged straight away, so the tick is saved
                // without leaving the cell.
                dgvReviews.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvReviews_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header cells (row index -1) and every column other than Completed.
            if (e.RowIndex < 0 || dgvReviews.Columns[e.ColumnIndex].Name != "Completed")
            {
                return;
            }
            DataGridViewRow row = dgvReviews.Rows[e.RowIndex];
            Common.executeNonQuery("UPDATE tblQuoteFrontEndReviews SET Completed = @Completed WHERE ID = @ID",
                new SqlParameter("@Completed", Convert.ToBoolean(row.Cells["Completed"].Value)), new SqlParameter("@ID", Convert.ToInt32(row.Cells["ID"].Value)));
        }

        private void dgvReviews_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The row is deleted in the database first; the event is never cancelled, so the grid
            // then drops it too.
            Common.executeNonQuery("DELETE FROM tblQuoteFrontEndReviews WHERE ID = @ID", new SqlParameter("@ID", Convert.ToInt32(e.Row.Cells["ID"].Value)));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Nothing is pending on close, because every change has already been written.
            this.Close();
        }
    }
}

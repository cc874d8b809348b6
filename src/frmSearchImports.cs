/*
 * Lists the tblImportHeaders records whose Import_Object_Type equals the name given to the
 * constructor, and keeps one chosen record's Import_ID in record_ID for the caller. The grid is
 * filled and sorted in the constructor, so record_ID can hold the first row's ID before the form
 * is ever shown. row_ID is the grid position behind record_ID. A double-click or Enter sets it and
 * closes the form, and the getNext_ID, getPrevious_ID, getFirst_ID and getLast_ID methods move it
 * through the grid's sorted order.
 */
using NORNEREN.Common_Code;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmSearchImports : Form
    {
        /// <summary>
        /// When true, the constructor leaves record_ID at 0 instead of taking the first row's
        /// Import_ID.
        /// </summary>
        bool stopDefaultSelection;
        public int record_ID = 0;
        int row_ID = 0;
        int enterRowIndex = -1;
        string FormName = "";
        public frmSearchImports(string formName, bool suspendDefaultSelection = false)
        {
            InitializeComponent();
            // Enter moves the current cell down after KeyDown (except on the last row), so the chosen row is noted here.
            dgvFixedAssets.KeyDown += (s, ke) => { if (ke.KeyCode == Keys.Return) enterRowIndex = dgvFixedAssets.CurrentCell != null ? dgvFixedAssets.CurrentCell.RowIndex : -1; };
            FormName = formName;
            stopDefaultSelection = suspendDefaultSelection;
            populateDataGridView(dgvFixedAssets);
            // This runs after the sort, so the default is the first row in sorted order. With no
            // rows, or after a load error, record_ID stays 0.
            if (dgvFixedAssets.Rows.Count > 0 && stopDefaultSelection == false)
            {
                record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
            }
        }

        private void frmSearchPersonnel_Load(object sender, EventArgs e)
        {

        }

        private void populateDataGridView(DataGridView dgView)
        {
            try
            {
                XPCollection<Database_Objects.tblImportHeaders> dgvDefs = new XPCollection<Database_Objects.tblImportHeaders>();
                // FormName is bound as the positional value for ?, not spliced into the criteria
                // text.
                dgvDefs.Criteria = CriteriaOperator.Parse("Import_Object_Type = ?", FormName);
                dgvDefs.Load();
                dgView.DataSource = dgvDefs;
                dgView.Update();
                Boolean firstSort = false;
                // Sorts by the first visible column only. The hidden Import_ID column is skipped,
                // and the loop stops as soon as firstSort is set.
                for (int i = 0; i < dgView.Columns.Count && firstSort == false; i++)
                {
                    if (dgView.Columns[i].Visible == true)
                    {
                        firstSort = true;
                        dgView.Sort(dgView.Columns[i], ListSortDirection.Ascending);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is shown rather than thrown, so the constructor still finishes, with
                // an unbound grid.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }

        private void dgvPersonnel_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            row_ID = dgvFixedAssets.Rows[e.RowIndex].Index;
            record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
            this.Close();
        }

        public void getNext_ID()
        {
            // Stays on the last row: with 5 rows and row_ID 4, 4 < 4 fails and record_ID is
            // unchanged. With no rows, row_ID < -1 is false.
            if (row_ID < dgvFixedAssets.Rows.Count - 1)
            {
                row_ID++;
                record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
            }
        }

        public void getPrevious_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                if (row_ID > 0)
                {
                    row_ID--;
                    record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
                }
            }
        }

        public void getFirst_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                row_ID = 0;
                record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
            }
        }

        public void getLast_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                row_ID = dgvFixedAssets.Rows.Count - 1;
                record_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Import_ID"].Value);
            }
        }

        private void dgvPersonnel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (enterRowIndex >= 0)
                {
                    // Reuses the double-click path for the row Enter was pressed on. That path
                    // reads only the row index, so column 0 has no effect.
                    dgvPersonnel_CellContentDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                }
                enterRowIndex = -1;
            }
            else
            {
                NORNEREN.Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvFixedAssets, e);
            }
        }

        private void frmSearchPersonnel_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NORNEREN.Common_Code.frmVisibleColumns frm = new NORNEREN.Common_Code.frmVisibleColumns(dgvFixedAssets);
            frm.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            frm.Dispose();
        }
    }
}

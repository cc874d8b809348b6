/*
 * Lets the user look up a concession header and hands back its number in CC_ID, either by
 * double-click or Enter on a row or by stepping through the loaded rows with getFirst_ID,
 * getPrevious_ID, getNext_ID and getLast_ID. The search builder's criteria text drives an XPO load
 * sorted by No descending. Both the builder's update request and the Refresh button reload the
 * grid through populateDataGridView. row_ID is the cursor shared by the picking and stepping
 * methods. The grid layout is read from the database under the form name at construction and
 * written back on closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using NORNEREN.Common_Code;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmSearchConcessions : Form
    {

        /// <summary>
        /// When true, the constructor leaves CC_ID unset instead of taking the No of the row at
        /// row_ID.
        /// </summary>
        private bool stopDefaultSelection = false;
        public int CC_ID;
        /// <summary>
        /// Index into dgvFixedAssets.Rows of the current row. It starts at 0, so the default
        /// selection and the stepping methods begin at the top row, which holds the highest No
        /// because of the descending sort.
        /// </summary>
        int row_ID;
        int enterRowIndex = -1;

        public frmSearchConcessions(bool suspendDefaultSelection = false)
        {
            InitializeComponent();
            easySQLSearchStringBuilder1.updateRequested += new EasySQLSearchControl.EasySQLSearchStringBuilder.UpdateRequested(btnRefresh_Click);
            dgvFixedAssets.KeyDown += new KeyEventHandler(dgvFixedAssets_KeyDown);
            // Each search column pairs a caption with a property name, for example Concession No
            // with No; the first one, Concession No, is then preselected.
            easySQLSearchStringBuilder1.removeAllSearchColumns();
            easySQLSearchStringBuilder1.addSearchColumn("Concession No", "No");
            easySQLSearchStringBuilder1.addSearchColumn("SO ID", "SO_ID");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;
          
            stopDefaultSelection = suspendDefaultSelection;
            // The grid is filled in the constructor rather than on Load, so rows, and CC_ID, exist
            // before the form is shown, which the stepping methods need.
            populateDataGridView(dgvFixedAssets);
            DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvFixedAssets);

            if (dgvFixedAssets.Rows.Count > 0 && !stopDefaultSelection)
            {
                // With the default row_ID of 0 this takes the top row's No; rows sorted 120, 119,
                // 118 give CC_ID 120.
                CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            }
          
        }
        
        private void frmSearchPersonnel_Load(object sender, EventArgs e)
        {
        }

        private void populateDataGridView(DataGridView dgView)
        {
            try
            {
                // No session is passed, so the collection uses XPO's default session.
                XPCollection<tblConcessionHeaders> xpoTimeCollection = new XPCollection<tblConcessionHeaders>();
                xpoTimeCollection.CriteriaString = easySQLSearchStringBuilder1.getString("", true);
                xpoTimeCollection.Sorting.Add(new SortProperty("No", DevExpress.Xpo.DB.SortingDirection.Descending));
                xpoTimeCollection.Load();

                dgView.DataSource = xpoTimeCollection;
                dgView.Update();

            }
            catch (Exception ee)
            {
                // A failure before binding leaves the grid on its previous data source.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ee.Message + " From: " + ee.Source);
            }
        }

        private void dgvPersonnel_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            row_ID = dgvFixedAssets.Rows[e.RowIndex].Index;
            CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            Close();
        }
        
        /// <summary>
        /// Steps down one row and updates CC_ID; on the last row, or on an empty grid where Count -
        /// 1 is -1, nothing changes.
        /// </summary>
        public void getNext_ID()
        {
            if (row_ID < dgvFixedAssets.Rows.Count - 1)
            {
                row_ID++;
                CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            }
        }

        /// <summary>
        /// Steps up one row; at row 0 or on an empty grid nothing changes.
        /// </summary>
        public void getPrevious_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0 && row_ID > 0)
            {
                row_ID--;
                CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            }
        }

        public void getFirst_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                row_ID = 0;
                CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            }
        }

        public void getLast_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                // With 5 rows, row_ID becomes 4.
                row_ID = dgvFixedAssets.Rows.Count - 1;
                CC_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["No"].Value);
            }
        }

        private void dgvFixedAssets_KeyDown(object sender, KeyEventArgs e)
        {
            // Notes the chosen row before Enter moves the current cell down (or not, on the last row).
            if (e.KeyCode == Keys.Return)
            {
                enterRowIndex = dgvFixedAssets.CurrentCell != null ? dgvFixedAssets.CurrentCell.RowIndex : -1;
            }
        }

        private void dgvPersonnel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The row noted on KeyDown is the chosen one; none is noted on an empty grid.
                if (enterRowIndex >= 0)
                {
                    // Replays the double-click path, so Enter sets row_ID and CC_ID and closes the
                    // form just as a double-click does.
                    dgvPersonnel_CellContentDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                }
                enterRowIndex = -1;
            }
            else
            {
                // Other keys go to the shared type-to-search helper.
                Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvFixedAssets, e);
            }
        }

        private void frmSearchPersonnel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved under this.Name, the same key the constructor loads from, so the layout set
            // here is what the next instance loads.
            DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvFixedAssets);
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the column chooser modally on this grid, then disposes it, since a form shown
            // with ShowDialog is not disposed on close.
            Common_Code.frmVisibleColumns f = new Common_Code.frmVisibleColumns(dgvFixedAssets);
            f.ShowDialog();
            f.Dispose();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads with the search builder's current criteria; the builder's update request
            // also lands here.
            populateDataGridView(dgvFixedAssets);
        }
    }
}

/*
 * Lets the user filter fixed-asset records, shows them in a read-only grid sorted by No from
 * highest to lowest, and hands back the chosen asset through the public asset_ID and assetNo
 * fields. The constructor sets up the search columns, fills the grid and preselects the first row.
 * A double-click or Enter picks a row and closes the form. The getFirst, getPrevious, getNext and
 * getLast methods move row_ID over the loaded rows, so a caller can step through the results
 * without reopening the form. The grid's column layout is loaded from the database after the first
 * fill and saved back on closing, keyed by the form's Name.
 */
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmSearchFixedAssets : Form
    {
        Boolean stopDefaultSelection, fixedAssets;
        /// <summary>
        /// asset_ID and assetNo are the results callers read; row_ID is the grid row they came
        /// from, shared by the selection and navigation methods.
        /// </summary>
        public int asset_ID, assetNo;  int row_ID;
        /// <summary>
        /// Row on which Enter was pressed, or -1 when none is pending.
        /// </summary>
        int enterRowIndex = -1;
        
        public frmSearchFixedAssets(Boolean Fixed_Assets, Boolean suspendDefaultSelection = false)
        {
            InitializeComponent();

            // Decides which records the grid shows, because it becomes the Fixed_Asset condition
            // in every query.
            fixedAssets = Fixed_Assets;

            // The search control's update request and the Refresh button both reload the grid
            // through the same handler.
            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click;
            dgvFixedAssets.KeyDown += dgvFixedAssets_KeyDown;

            easySQLSearchStringBuilder1.removeAllSearchColumns();
            easySQLSearchStringBuilder1.addSearchColumn("No", "No");
            easySQLSearchStringBuilder1.addSearchColumn("Asset ID", "Asset_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Date Acquired", "Date_Aquired");
            easySQLSearchStringBuilder1.addSearchColumn("Date Commissioned", "Date_Commissioned");
            easySQLSearchStringBuilder1.addSearchColumn("Description", "Description");
            easySQLSearchStringBuilder1.addSearchColumn("Asset Type", "Asset_Type");
            easySQLSearchStringBuilder1.addSearchColumn("Serial No", "Serial_No");

            // Preselects the first search column, "No", and turns result filtering on.
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            stopDefaultSelection = suspendDefaultSelection;

            populateDataGridView(dgvFixedAssets);
            // Comes after the first fill because the grid has no designed columns; they appear
            // only once data is bound, and the saved layout needs them to exist.
            NORNEREN.Common_Code.DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvFixedAssets);
            // row_ID is still 0 here, so the first row, which holds the highest No, is chosen.
            // Callers passing suspendDefaultSelection as true keep asset_ID and assetNo at 0 until
            // the user picks a row.
            if (dgvFixedAssets.Rows.Count > 0 && !suspendDefaultSelection)
            {
                // Applies to the first row only on the start up of the search box.
                asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
                tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
                assetNo = fa.No;
            }
        }

        private void frmSearchPersonnel_Load(object sender, EventArgs e)
        {
        }

        private void populateDataGridView(DataGridView dgView)
        {
            try
            {
                XPCollection<tblFixedAssets> fixedAssets = new XPCollection<tblFixedAssets>();

                // bool.ToString yields "True" or "False", so the base condition reads, for
                // example, "Fixed_Asset = True", and the search control adds the user's filter to
                // it.
                fixedAssets.CriteriaString = easySQLSearchStringBuilder1.getString("Fixed_Asset = " + this.fixedAssets.ToString(), true);
                fixedAssets.Sorting.Add(new SortProperty("No", DevExpress.Xpo.DB.SortingDirection.Descending));
                fixedAssets.Load();

                dgView.DataSource = fixedAssets;

                dgView.Update();
            }
            catch (System.Exception err)
            {
                MessageBox.Show(
                    "There has been an error reading the data from the database. The actual error was: " +
                    err.Message + " From: " + err.Source);
            }
        }

        private void dgvPersonnel_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, which selects nothing.
            if (e.RowIndex < 0)
                return;

            row_ID = dgvFixedAssets.Rows[e.RowIndex].Index;

            asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
            tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
            assetNo = fa.No;
            // Closing is how the choice is returned; the caller reads asset_ID and assetNo
            // afterwards.
            this.Close();
        }

        public void getNext_ID()
        {
            // Does nothing on the last row, and nothing on an empty grid, since Count - 1 is then
            // -1 and row_ID is at least 0.
            if (row_ID < dgvFixedAssets.Rows.Count - 1)
            {
                row_ID = row_ID + 1;

                asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
                tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
                assetNo = fa.No;
            }
        }

        public void getPrevious_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                // Stays on row 0 instead of wrapping round.
                if (row_ID > 0)
                {
                    row_ID = row_ID - 1;
                    asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
                    tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
                    assetNo = fa.No;
                }
            }
        }

        public void getFirst_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                row_ID = 0;
                asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
                tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
                assetNo = fa.No;
            }
        }

        public void getLast_ID()
        {
            if (dgvFixedAssets.Rows.Count > 0)
            {
                row_ID = dgvFixedAssets.Rows.Count - 1;
                asset_ID = Convert.ToInt32(dgvFixedAssets.Rows[row_ID].Cells["Asset_ID"].Value);
                tblFixedAssets fa = Session.DefaultSession.GetObjectByKey<tblFixedAssets>(asset_ID);
                assetNo = fa.No;
            }
        }

        private void dgvPersonnel_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter picks a row the same way a double-click does; other keys jump to a row by the
            // typed text.
            if (e.KeyCode == Keys.Return)
            {
                // The row noted on KeyDown is the chosen one; none is noted on an empty grid.
                if (enterRowIndex >= 0)
                    dgvPersonnel_CellContentDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                // Reset so that a later Enter with no KeyDown in this grid picks nothing.
                enterRowIndex = -1;
            } else
            {
                Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvFixedAssets, e);
            }
        }

        private void dgvFixedAssets_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves the current cell down after KeyDown (except on the last row), so the row is noted here.
            if (e.KeyCode == Keys.Return)
                enterRowIndex = dgvFixedAssets.CurrentCell != null ? dgvFixedAssets.CurrentCell.RowIndex : -1;
        }

        private void frmSearchPersonnel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid layout under the form's Name, the same key the constructor loads it
            // with.
            NORNEREN.Common_Code.DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvFixedAssets);
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common_Code.frmVisibleColumns visibleColumns = new NORNEREN.Common_Code.frmVisibleColumns(dgvFixedAssets);
            // The dialog works on this grid directly. It is disposed afterwards because a form
            // shown with ShowDialog is not disposed when it closes.
            visibleColumns.ShowDialog();
            visibleColumns.Dispose();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateDataGridView(dgvFixedAssets);
        }
    }
}

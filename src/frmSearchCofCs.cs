/*
 * Lists C of C detail records in a grid and lets the user pick one, whose CC_ID the caller reads
 * after the form closes. The records are loaded through XPO, filtered by the criteria string from
 * the search builder, and sorted by CC_ID in descending order. A double-click or Enter stores the
 * picked row's CC_ID and closes the form. The navigation methods step row_ID through the grid rows
 * and refresh CC_ID from the new row. The grid layout is loaded from the database at construction
 * and saved back on closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN {
    public partial class frmSearchCofCs : Form {
        /// <summary>
        /// When true, the constructor leaves CC_ID at its default of 0 instead of taking it from
        /// the first row.
        /// </summary>
        private bool stopDefaultSelection = false;

        public frmSearchCofCs(bool suspendDefaultSelection = false) {
            InitializeComponent();

            //Clear the default columns that we wish to search and add the ones we want
            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click; 
            // If there is no current cell, this stores -1, and KeyUp then selects nothing.
            dgvFixedAssets.KeyDown += (s, ke) => { if (ke.KeyCode == Keys.Return) enterRowIndex = dgvFixedAssets.CurrentCell != null ? dgvFixedAssets.CurrentCell.RowIndex : -1; };
            // Selecting item 0 makes "C of C No" the default search column.
            easySQLSearchStringBuilder1.removeAllSearchColumns();
			easySQLSearchStringBuilder1.addSearchColumn ("C of C No" , "CC_ID");
			easySQLSearchStringBuilder1.addSearchColumn("SI ID", "SI_ID");
			easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            // This must be set before the check below reads it.
            this.stopDefaultSelection = suspendDefaultSelection;

            populateDataGridView(dgvFixedAssets);
            // The layout is applied after data binding, so the grid's columns already exist.
            DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, this.dgvFixedAssets);

            if(dgvFixedAssets.Rows.Count > 0 && !this.stopDefaultSelection) {
                // row_ID is still 0 here, so CC_ID comes from the top row, which holds the highest
                // CC_ID in the descending sort.
                CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            }
           
        }

        //We dont want the end user to change the current ID which is selected by the grid on this form. Make it private...  
        private int row_ID;
        private int enterRowIndex = -1;
        public int CC_ID;

        private void frmSearchPersonnel_Load(object sender , EventArgs e) {
        }

        private void populateDataGridView(DataGridView dgView) {
            try {
                XPCollection<tblSalesInvoiceCCDetails> dataSet_fix_ass = new XPCollection<tblSalesInvoiceCCDetails>();
                // If loading throws, the message box is shown and the grid keeps its previous data
                // source.
                dataSet_fix_ass.CriteriaString = easySQLSearchStringBuilder1.getString(string.Empty, true);
                dataSet_fix_ass.Sorting.Add(new SortProperty("CC_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                dataSet_fix_ass.Load();
                dgView.DataSource = dataSet_fix_ass;
                dgView.Update();

            }
            catch (Exception ex) {
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);

            }
        }

        /// <summary>
        /// Header cells report RowIndex -1 and are ignored.
        /// </summary>
        private void dgvPersonnel_CellContentDoubleClick(object sender , DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }
            this.row_ID = dgvFixedAssets.Rows[e.RowIndex].Index;
            this.CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            this.Close();
        }

        /// <summary>
        /// Decrementing the index moves toward row 0, where the CC_IDs are larger. For example,
        /// with rows 30, 20, 10 and row_ID 1, this moves to row 0 and CC_ID 30, then stops there.
        /// </summary>
        public void getNext_ID() {
            if (dgvFixedAssets.Rows.Count > 0 && this.row_ID > 0) {
                this.row_ID--;
                this.CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            }
        }

        /// <summary>
        /// On an empty grid, Rows.Count - 1 is -1, so the condition fails and nothing changes.
        /// </summary>
        public void getPrevious_ID() {
            if (this.row_ID < dgvFixedAssets.Rows.Count - 1) {
                this.row_ID++;
                this.CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            }
        }

        /// <summary>
        /// The last row holds the smallest CC_ID under the descending sort.
        /// </summary>
        public void getFirst_ID() {
            if (dgvFixedAssets.Rows.Count > 0) {
                this.row_ID = dgvFixedAssets.Rows.Count - 1;
                this.CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            }
        }

        public void getLast_ID() {
            if (dgvFixedAssets.Rows.Count > 0) {
                this.row_ID = 0;
                this.CC_ID = System.Convert.ToInt32(dgvFixedAssets.Rows[this.row_ID].Cells["CC_ID"].Value);
            }
        }

        private void dgvPersonnel_KeyUp(object sender , KeyEventArgs e) {

            //If the enter button is pressed we do the same as a click, otherwise we search for the string typed.
            if (e.KeyCode == Keys.Return) {               
                // The row the user was on is noted on KeyDown, before Enter moves the current cell
                // down (or not, on the last row).
                if (enterRowIndex >= 0) {
                    // Column 0 is arbitrary, because the handler uses only the row index.
                    this.dgvPersonnel_CellContentDoubleClick(null , new DataGridViewCellEventArgs(0 , enterRowIndex));
                }
                enterRowIndex = -1;
            }
            else {
                DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvFixedAssets , e);
            }
        }

        private void frmSearchPersonnel_FormClosing(object sender , FormClosingEventArgs e) {
            // The layout is saved under the form's Name, the same key used to load it in the
            // constructor.
            DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name , dgvFixedAssets);

        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender , EventArgs e) {
            NORNEREN.Common_Code.frmVisibleColumns fvis = new NORNEREN.Common_Code.frmVisibleColumns(this.dgvFixedAssets);
            fvis.ShowDialog();
            fvis.Dispose();
        }

        /// <summary>
        /// This handler also runs on the search builder's updateRequested event, which re-queries
        /// with the current criteria.
        /// </summary>
        private void btnRefresh_Click(object sender , EventArgs e) {
            populateDataGridView(dgvFixedAssets);
        }
    }
}

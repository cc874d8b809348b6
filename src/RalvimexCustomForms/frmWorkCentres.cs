/*
 * Shows the work-centre table in an editable grid, backed by an XPO collection loaded through a
 * session owned by this form. populateWorkCentresGrid saves any collection already loaded, builds
 * a new one (filtered to current work centres when the checkbox is ticked), binds it and then
 * sorts the grid. DataBindingComplete then paints each row from its stored "R,G,B" colour string.
 * Cell events record hourly-rate changes in a rate history, open the rate history, push a rate
 * into product routings and pick row colours. On closing, the form saves the collection and the
 * grid layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmWorkCentres : Form
    {

        /// <summary>
        /// Connected to the default XPO connection string in the constructor; workCentres is loaded
        /// and saved through this session.
        /// </summary>
        private Session sessionWorkCentres = new Session();
        private XPCollection<Database_Objects.tblWorkCentres> workCentres;

        /// <summary>
        /// Name of the grid column to sort by. It keeps its last value when the combo text matches
        /// no case in sortAndColorLineItems.
        /// </summary>
        private string sortCol;

        public frmWorkCentres()
        {
            InitializeComponent();

            sessionWorkCentres.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            // Only the designer-defined columns appear; bound properties with no matching column
            // are not shown.
            dgvWorkCenters.AutoGenerateColumns = false;
        }

        private void frmWorkCentres_Load(object sender, EventArgs e)
        {
            resizeColumns();

            sortCol = "SortCode";

            populateWorkCentresGrid();

            // The stored layout is applied after the first bind and sort, so saved column widths
            // and order override what resizeColumns set.
            Common_Code.DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvWorkCenters);
        }

        /// <summary>
        /// Splits the grid width left over after the fixed columns equally between the two
        /// description columns. With designer widths, Type at the default 100 and a 1790-pixel
        /// grid: (1790 − 586) / 2 = 602 each, using integer division.
        /// </summary>
        private void resizeColumns()
        {
            int descWidth = (dgvWorkCenters.Width -
                                ( dgvWorkCenters.Columns["Nominal_ID"].Width +
                                  dgvWorkCenters.Columns["SortCode"].Width +
                                  dgvWorkCenters.Columns["Code"].Width +
                                  dgvWorkCenters.Columns["HourlyRate"].Width + 
                                  dgvWorkCenters.Columns["MarkUp"].Width + 
                                  dgvWorkCenters.Columns["Capacity"].Width +  
                                  dgvWorkCenters.Columns["Direct"].Width +  
                                  dgvWorkCenters.Columns["Type"].Width +  
                                  dgvWorkCenters.Columns["CurrentlyAvailible"].Width +  
                                  dgvWorkCenters.Columns["PieceWork"].Width 
                                  + 41 
                                  )) / 2;

            dgvWorkCenters.Columns["Description"].Width = descWidth;
            dgvWorkCenters.Columns["StandardOpDescription"].Width = descWidth;
        }

        private void frmWorkCentres_Resize(object sender, EventArgs e)
        {
            resizeColumns();
        }

        private void populateWorkCentresGrid()
        {
            // Null only on the first load; later calls save pending edits before the collection is
            // replaced. A failed save is reported but the reload still goes ahead.
            if (workCentres != null)
            {
                try
                {
                    sessionWorkCentres.Save(workCentres);
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Unable to save changes!" + Environment.NewLine + exp.Message);
                }
            }

            workCentres = new XPCollection<Database_Objects.tblWorkCentres>(sessionWorkCentres);

            workCentres.DeleteObjectOnRemove = true; // this is a MUST when binding to a DataGridView

            if (cbOnlyShowCurrent.Checked)
            {
                // ISNULL maps a null flag to 0, so rows with no value are left out along with
                // those set to false. The checkbox starts ticked, so the first load is filtered.
                workCentres.CriteriaString = "ISNULL(Currently_Available,0) = 1";
            }

            workCentres.Load();

            // Rebinding replaces the previous collection; the old one is saved above before it is
            // replaced, so its edits are not lost.
            dgvWorkCenters.DataSource = workCentres;

            sortAndColorLineItems();
        }

        private void frmWorkCentres_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A failed save is only reported; the form still closes and the layout is still
            // stored.
            try
            {
                sessionWorkCentres.Save(workCentres);
            }
            catch (Exception exp)
            {
                MessageBox.Show("Unable to save changes!" + Environment.NewLine + exp.Message);
            }

            Common_Code.DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvWorkCenters);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            sortAndColorLineItems();
        }

        /// <summary>
        /// Maps the combo text to a column name and sorts ascending. The combo starts with the text
        /// "Code", so the first call sets sortCol to "Code".
        /// </summary>
        private void sortAndColorLineItems()
        {
            switch (cmbGroupBy.Text)
            {
                case "Sort Code":
                    {
                        sortCol = "SortCode";
                        break;
                    }

                case "Code":
                    {
                        sortCol = "Code";
                        break;
                    }

                case "Description":
                    {
                        sortCol = "Description";
                        break;
                    }

                case "Hourly Rate":
                    {
                        sortCol = "HourlyRate";
                        break;
                    }

                case "Mark Up (%)":
                    {
                        sortCol = "MarkUp";
                        break;
                    }

                case "Type":
                    {
                        sortCol = "Type";
                        break;
                    }
            }

            dgvWorkCenters.Sort(dgvWorkCenters.Columns[sortCol], ListSortDirection.Ascending);
            dgvWorkCenters.Update();
            dgvWorkCenters.Refresh();
        }

        private void dgvWorkCenters_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }

        private void dgvWorkCenters_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which is ignored.
            if (e.ColumnIndex == dgvWorkCenters.Columns["Cost_History"].Index && e.RowIndex != -1)
            {
                var rateHistory = new NORNEREN.frmCosting.frmWorkCentreRateHistory(dgvWorkCenters.Rows[e.RowIndex].Cells["Code"].Value.ToString());
                rateHistory.Show();
            }

            if (e.ColumnIndex == dgvWorkCenters.Columns["UpdateProductRoutings"].Index && e.RowIndex != -1)
            {
                if(MessageBox.Show("Are you sure you want to update all product routings with this rate?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The invariant culture keeps '.' as the decimal separator in the SQL text
                    // whatever the user's locale.
                    string rate = Convert.ToDouble(dgvWorkCenters.Rows[e.RowIndex].Cells["HourlyRate"].Value).ToString(CultureInfo.InvariantCulture);
                    // Single quotes are doubled so the code can sit inside the quoted SQL literal.
                    string wcCode = dgvWorkCenters.Rows[e.RowIndex].Cells["Code"].Value.ToString().Replace("'", "''");

                    // ExecuteNonQuery returns the number of affected rows, which is shown to the
                    // user.
                    string aff = DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductRoutings SET Hourly_Rate = " + rate + " WHERE Work_Center_ID = '" + wcCode + "'").ToString();

                    MessageBox.Show(aff + " Records updated.");
                }
            }
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NORNEREN.Common_Code.frmVisibleColumns frmVisCols = new NORNEREN.Common_Code.frmVisibleColumns(dgvWorkCenters);
            // Modal, so the dialog is disposed only after the user closes it.
            frmVisCols.ShowDialog();
            frmVisCols.Dispose();
        }

        private void dgvWorkCenters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A history record is written each time an edit of the hourly-rate column ends. It
            // takes the code and rate from the current row and the reason from a popup.
            if (e.ColumnIndex == dgvWorkCenters.Columns["HourlyRate"].Index)
            {
                Database_Objects.tblWorkCentreRateHistory wcr = new Database_Objects.tblWorkCentreRateHistory();

                wcr.WC_Code = dgvWorkCenters.CurrentRow.Cells["Code"].Value.ToString();
                wcr.Hourly_Rate = Convert.ToDouble(dgvWorkCenters.CurrentRow.Cells["HourlyRate"].Value.ToString());
                wcr.Changed_By = Convert.ToInt32(frmShell.User_ID);

                NORNEREN.frmCosting.frmWorkCentreNewRatePopup nr = new NORNEREN.frmCosting.frmWorkCentreNewRatePopup();
                // ShowDialog blocks until the popup is dismissed, so its reason text is read
                // before the popup is closed.
                nr.ShowDialog();

                wcr.Reason_For_Change = nr.txtReasonForChange.Text;

                nr.Close();

                wcr.Date = DateTime.Now;
                wcr.Save();
            }
        }

        private void dgvWorkCenters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // WC_Color is read-only, so this double-click is the way the colour is set in the
            // grid. A cancelled dialog leaves the row unchanged.
            if (e.ColumnIndex == dgvWorkCenters.Columns[WC_Color.Name].Index && e.RowIndex >= 0)
            {
                ColorDialog colorDlg = new ColorDialog();
                if (colorDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Stored as decimal components joined by commas, e.g. "255,0,128", the same format
                // DataBindingComplete reads back.
                dgvWorkCenters.Rows[e.RowIndex].Cells[WC_Color.Name].Value = colorDlg.Color.R.ToString() + "," + colorDlg.Color.G.ToString() + "," + colorDlg.Color.B.ToString();
                dgvWorkCenters.Rows[e.RowIndex].DefaultCellStyle.BackColor = NORNEREN.Common_Code.StockColorScheme.convertStringRGBtoRGB(colorDlg.Color.R.ToString() + "," + colorDlg.Color.G.ToString() + "," + colorDlg.Color.B.ToString());
            }
        }

        private void dgvWorkCenters_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow dr in dgvWorkCenters.Rows)
            {
                // Rows with a null or empty colour keep the grid's default background.
                if (dr.Cells[WC_Color.Name].Value != null && dr.Cells[WC_Color.Name].Value.ToString() != "")
                {
                    dr.DefaultCellStyle.BackColor = NORNEREN.Common_Code.StockColorScheme.convertStringRGBtoRGB(dr.Cells[WC_Color.Name].Value.ToString());
                }
            }
        }

        private void setAllWCsInSameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the current row as the source; that row matches its own category and is
            // rewritten with the same value.
            string wcColor = dgvWorkCenters.CurrentRow.Cells[WC_Color.Name].Value.ToString();
            string wcCat = dgvWorkCenters.CurrentRow.Cells[Category.Name].Value.ToString();

            foreach (DataGridViewRow dr in dgvWorkCenters.Rows)
            {
                // Categories are matched as exact strings; rows with a null category are skipped.
                if (dr.Cells[Category.Name].Value != null && dr.Cells[Category.Name].Value.ToString() == wcCat)
                {
                    dr.DefaultCellStyle.BackColor = NORNEREN.Common_Code.StockColorScheme.convertStringRGBtoRGB(wcColor);
                    dr.Cells[WC_Color.Name].Value = wcColor;
                }
            }
        }

        private void cbOnlyShowCurrent_Click(object sender, EventArgs e)
        {
            // Reloading saves pending edits first, then applies or drops the currently-available
            // filter according to the new check state.
            populateWorkCentresGrid();
        }
    }
}

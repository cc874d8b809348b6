/*
 * Lists the batch quantities of one purchase enquiry line, or of every line in an enquiry, in a
 * grid bound to a DataTable, and adds one read-only price column per supplier on the enquiry.
 * Loading fills the table by SQL, then loadSupplierPrices adds the supplier columns and fills each
 * row's cells from stored supplier prices. Cell edits set a flag and rerun the price fill.
 * Deleting a row removes its stored record at once, while new and changed quantities are written
 * only when the form closes, through saveRecords and the default XPO session.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmQuoting
{
    public partial class frmPurchaseEnquiryBatchQtyDetails : Form
    {
        /// <summary>
        /// The single line shown when showAllLinesForPE is false, and the line ID given to added
        /// rows and to rows saved without one.
        /// </summary>
        private int peDetailID;
        /// <summary>
        /// The enquiry whose suppliers become price columns and, in the all-lines view, whose lines
        /// are listed.
        /// </summary>
        private int peID;
        /// <summary>
        /// Grid data source; supplier price columns are added to it later, named by the supplier's
        /// company key as a string.
        /// </summary>
        DataTable dtBatchQtys = new DataTable();
        private DataTable suppliers = new DataTable();
        /// <summary>
        /// Set only in the single-line view; stays null when all lines are shown.
        /// </summary>
        private tblPurchaseEnquiryDetails detail;
        /// <summary>
        /// Set by any finished cell edit and decides whether closing the form saves.
        /// </summary>
        private bool changesMade = false;
        bool showAllLinesForPE = false;
        public frmPurchaseEnquiryBatchQtyDetails(int peid, int PEDetailID, bool showAllLines)
        {
            InitializeComponent();

            peDetailID = PEDetailID;
            peID = peid;

            showAllLinesForPE = showAllLines;

            // Designer grid columns bind to these names through DataPropertyName, so the names
            // must match the query aliases below.
            dtBatchQtys.Columns.Add("PE_Detail_ID", typeof(int));
            dtBatchQtys.Columns.Add("Detail_ID", typeof(int));
            dtBatchQtys.Columns.Add("Batch_Qty", typeof(double));
            dtBatchQtys.Columns.Add("Description", typeof(string));
        }

        private void frmBatchQtyDetails_Load(object sender, EventArgs e)
        {
            loadRecords();
        }

        private void loadRecords()
        {
            // The table is bound before it is filled so that the rows read by the query appear in
            // the grid.
            dgvBatchQtys.DataSource = dtBatchQtys;

            // A separate session serves this read and is disposed afterwards; saves and deletes
            // use Session.DefaultSession instead.
            Session maysession = new Session();
            maysession.ConnectionString = XpoDefault.ConnectionString;

            if (showAllLinesForPE == false)
            {
                detail = maysession.GetObjectByKey<tblPurchaseEnquiryDetails>(peDetailID);
                // The line's own Detail_ID is aliased to PE_Detail_ID, while the batch record's
                // Detail_ID fills the Detail_ID column, which saveRecords and the delete handler
                // use as the batch record key.
                Common.fillDataTable(dtBatchQtys, "SELECT tblPurchaseEnquiryDetails.Detail_ID as PE_Detail_ID, tblPurchaseEnquiryDetails.Item_No, " +
                                                               "tblPurchaseEnquiryDetails.Description, " +
                                                               "tblPurchaseEnquiryBatchEnquiries.Batch_Qty, " +
                                                               "tblPurchaseEnquiryBatchEnquiries.Detail_ID " +
                                                               "FROM tblPurchaseEnquiryDetails " +
                                                               "INNER JOIN tblPurchaseEnquiryBatchEnquiries " +
                                                               "ON tblPurchaseEnquiryDetails.Detail_ID = tblPurchaseEnquiryBatchEnquiries.PE_Detail_ID " +
                                                               "WHERE PE_Detail_ID = " + peDetailID.ToString() + " " +
                                                               "ORDER BY tblPurchaseEnquiryDetails.Item_No, tblPurchaseEnquiryBatchEnquiries.Batch_Qty");
            }
            else
            {
                // Same columns and ordering as the single-line query, but every line of the
                // enquiry is included.
                Common.fillDataTable(dtBatchQtys, "SELECT tblPurchaseEnquiryDetails.Detail_ID as PE_Detail_ID, tblPurchaseEnquiryDetails.Item_No, " +
                                                               "tblPurchaseEnquiryDetails.Description, " +
                                                               "tblPurchaseEnquiryBatchEnquiries.Batch_Qty, " +
                                                               "tblPurchaseEnquiryBatchEnquiries.Detail_ID " +
                                                               "FROM tblPurchaseEnquiryDetails " +
                                                               "INNER JOIN tblPurchaseEnquiryBatchEnquiries " +
                                                               "ON tblPurchaseEnquiryDetails.Detail_ID = tblPurchaseEnquiryBatchEnquiries.PE_Detail_ID " +
                                                               "WHERE tblPurchaseEnquiryDetails.PE_ID = " + peID.ToString() + " " +
                                                               "ORDER BY tblPurchaseEnquiryDetails.Item_No, tblPurchaseEnquiryBatchEnquiries.Batch_Qty");
            }

            maysession.Dispose();

            // Prices are filled after the rows exist, because they are written into existing grid
            // rows.
            loadSupplierPrices();
        }

        private void loadSupplierPrices()
        {
            Session maysession = new Session();
            maysession.ConnectionString = XpoDefault.ConnectionString;

            XPCollection<tblPurchaseEnquirySuppliers> xpCollection = new XPCollection<tblPurchaseEnquirySuppliers>(maysession);
            xpCollection.CriteriaString = "PE_ID = " + peID.ToString();
            xpCollection.Load();

            // Builds an OR list of suppliers; with suppliers 7 and 9 it becomes "(Supplier_ID = 7
            // OR Supplier_ID = 9 OR Supplier_ID = 100000000000)", the fixed last term closing the
            // trailing OR, also when there are no suppliers.
            string supIDs = "(";

            foreach (var tbl in xpCollection)
            {
                // This method runs again after every cell edit, and adding a column name that
                // already exists would throw, so existing columns are kept.
                if (dtBatchQtys.Columns.Contains(tbl.Company.ToString()) == false)
                {
                    dtBatchQtys.Columns.Add(tbl.Company.ToString(), typeof(double));
                }

                tblCompanies company = maysession.GetObjectByKey<tblCompanies>(tbl.Company);

                // Without a company record the column still exists but keeps its default header,
                // style, width and editability.
                if (company != null)
                {
                    dgvBatchQtys.Columns[tbl.Company.ToString()].HeaderText = company.Company_Name + Environment.NewLine + "(£)";
                    // Reuses the hidden Unit_Price style: right aligned, two decimals, grey
                    // background.
                    dgvBatchQtys.Columns[tbl.Company.ToString()].DefaultCellStyle = dgvBatchQtys.Columns["Unit_Price"].DefaultCellStyle;
                    dgvBatchQtys.Columns[tbl.Company.ToString()].Width = 80;
                    dgvBatchQtys.Columns[tbl.Company.ToString()].ReadOnly = true;
                }
                supIDs = supIDs + "Supplier_ID = " + tbl.Company.ToString() + " OR ";
            }

            supIDs = supIDs + "Supplier_ID = 100000000000)";


            foreach (DataGridViewRow row in dgvBatchQtys.Rows)
            {
                if (row.IsNewRow == false)
                {
                    // Stays 0 when the cell is empty or not numeric.
                    double Quantity = 0;
                    if (row.Cells["Batch_Qty"].Value != null)
                    {
                        double.TryParse(row.Cells["Batch_Qty"].Value.ToString(), out Quantity);
                    }

                    // Rows without a line ID are skipped, since the price lookup is keyed by it.
                    if (row.Cells["PE_Detail_ID"].Value != null && row.Cells["PE_Detail_ID"].Value.ToString() != "")
                    {
                        var xpCollectionSupPrices = new XPCollection<tblPurchaseEnquiryBatchEnquirieSupplierPrices>(maysession);
                        xpCollectionSupPrices.CriteriaString = "Batch_Qty = " + Quantity.ToString() + " AND " +
                                                               supIDs + " AND PE_Detail_ID = " + row.Cells["PE_Detail_ID"].Value.ToString();
                        xpCollectionSupPrices.Load();

                        foreach (var tbl in xpCollectionSupPrices)
                        {
                            // Shows the all-in unit cost; for a quoted price of 2.50, quantity
                            // 100, carriage 10 and other costs 5 this gives (250 + 10 + 5) / 100 =
                            // 2.65. The cell is found by Supplier_ID, which matches the column
                            // named after the company key.
                            row.Cells[tbl.Supplier_ID.ToString()].Value = (tbl.Quoted_Price * Quantity + tbl.Carriage + tbl.Other_Costs) / Quantity;
                        }
                    }
                }
            }

            maysession.Dispose();
        }

        /// <summary>
        /// Writes every committed grid row: rows with no Detail_ID become new records, the others
        /// reload their record by that key; each record is saved on its own.
        /// </summary>
        private void saveRecords()
        {
            foreach (DataGridViewRow row in dgvBatchQtys.Rows)
            {
                if (row.IsNewRow == false)
                {
                    tblPurchaseEnquiryBatchEnquiries batchEnquiryData = null;
                    if (row.Cells["Detail_ID"].Value == null || row.Cells["Detail_ID"].Value.ToString() == "")
                    {
                        batchEnquiryData = new tblPurchaseEnquiryBatchEnquiries();
                    }
                    else
                    {
                        batchEnquiryData = Session.DefaultSession.GetObjectByKey<tblPurchaseEnquiryBatchEnquiries>
                            (System.Convert.ToInt32(row.Cells["Detail_ID"].Value));
                    }

                    // Each saved row keeps its own line ID; rows without one get this form's line ID.
                    batchEnquiryData.PE_Detail_ID = (row.Cells["PE_Detail_ID"].Value == null || row.Cells["PE_Detail_ID"].Value.ToString() == "")
                        ? peDetailID : System.Convert.ToInt32(row.Cells["PE_Detail_ID"].Value);

                    // Text that does not parse as a number is saved as quantity 0.
                    double quantity = 0;
                    if (row.Cells["Batch_Qty"].Value != null)
                    {
                        double.TryParse(row.Cells["Batch_Qty"].Value.ToString(), out quantity);
                    }

                    batchEnquiryData.Batch_Qty = quantity;


                    batchEnquiryData.Save();
                }
            }
        }

        /// <summary>
        /// Deletes the stored batch record at once, whether or not changesMade is set; rows never
        /// saved have no Detail_ID and nothing is deleted.
        /// </summary>
        private void dgvBatchQtys_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["Detail_ID"].Value != null && e.Row.Cells["Detail_ID"].Value.ToString() != "")
            {
                tblPurchaseEnquiryBatchEnquiries batchEnquiryData = Session.DefaultSession.GetObjectByKey<tblPurchaseEnquiryBatchEnquiries>
                                        (System.Convert.ToInt32(e.Row.Cells["Detail_ID"].Value));
                if (batchEnquiryData != null)
                {
                    batchEnquiryData.Delete();
                }
            }
        }

        private void dgvBatchQtys_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

            // Ties a new row to this form's line so that saveRecords and the price lookup can use
            // it before it is saved.
            e.Row.Cells["PE_Detail_ID"].Value = peDetailID;

        }

        private void dgvBatchQtys_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Both branches mark the form as changed, so any finished edit leads to a save on
            // close.
            if (e.ColumnIndex != dgvBatchQtys.Columns["Detail_ID"].Index &&
                e.ColumnIndex != dgvBatchQtys.Columns["Item_No"].Index &&
                e.ColumnIndex != dgvBatchQtys.Columns["Unit_Price"].Index)
            {
                // Uses the detail loaded in loadRecords, which is only set when a single line is
                // shown; in the all-lines view it is null and the row keeps its own values.
                if (detail != null)
                {
                    dgvBatchQtys.Rows[e.RowIndex].Cells["Item_No"].Value = detail.Item_No;
                    dgvBatchQtys.Rows[e.RowIndex].Cells["Description"].Value = detail.Description;
                    dgvBatchQtys.Rows[e.RowIndex].Cells["PE_Detail_ID"].Value = detail.Detail_ID;
                }

                double Quantity = 0;
                if (dgvBatchQtys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out Quantity);
                }

                double unitPrice = 0;
                if (dgvBatchQtys.Rows[e.RowIndex].Cells["Batch_Qty"].Value != null)
                {
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells["Batch_Qty"].Value.ToString(), out unitPrice);
                }

                changesMade = true;
            }
            else
            {
                changesMade = true;
            }

            // Refills supplier prices so they follow the edited batch quantity.
            loadSupplierPrices();
        }

        private void frmBatchQtyDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is written when no cell edit was finished; row deletions are stored already.
            if (changesMade == true)
            {
                saveRecords();
            }
        }
    }
}

/*
 * Lists quote line items joined with their quote headers in a DevExpress grid, lets the user
 * narrow them by status, customer, internal contact and a free-text search, and changes line
 * statuses in the database. Every reload runs through loadRecords, which rebuilds one SQL query
 * from the search builder and getFilterType, fills the shared dtRecords table, derives each row's
 * markup and rebinds the grid. The status radio buttons, the search builder's update request and
 * the pick or clear buttons for customer and estimator all trigger that reload. Context menu items
 * write a new Status to tblQuoteDetails per selected row and copy the change into the grid only
 * when the update hit a row. Double-clicking a cell opens a different dialog depending on the
 * column: estimates, attachments, notes, batch quantities or the parent quote.
 */
using NORNEREN.Common_Code;
using NORNEREN.RalvimexCustomForms;
using NORNEREN.frmSearch;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System;
using System.Windows.Forms;
using DevExpress;
using DevExpress.Xpo;
using Database_Objects;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

namespace NORNEREN.frmQuoting
{
    public class frmQuotingSalesEnquiriesList : Form
    {
        XPCollection<tblQuoteDetails> lineItems;
        private Session session2;

        /// <summary>
        /// Backing table for the grid, shared by every reload: fillDataTable clears and refills it,
        /// loadRecordsCore writes the Discount column and then rebinds it.
        /// </summary>
        System.Data.DataTable dtRecords = new System.Data.DataTable();
        /// <summary>
        /// Passed to loadGridViewLayout when the form is first shown; it is set to true only when
        /// the form is reopened through the simplified layout menu item.
        /// </summary>
        private bool reducedGridStyles;

        System.Data.DataTable dttblQuoteBatchEnquries = new System.Data.DataTable();

        /// <summary>
        /// The search builder's update request is wired to the same handler as the Refresh button,
        /// so a search change and a manual refresh run the same query. Each addSearchColumn pairs a
        /// caption with the qualified SQL column it searches, and those table names must match the
        /// aliases in the query built in loadRecordsCore.
        /// </summary>
        public frmQuotingSalesEnquiriesList(bool ReducedGridStyles = false)
        {
            InitializeComponent();
            this.reducedGridStyles = ReducedGridStyles;

            easySQLSearchStringBuilder1.updateRequested += new EasySQLSearchControl.EasySQLSearchStringBuilder.UpdateRequested(btnRefresh_Click);
            easySQLSearchStringBuilder1.removeAllSearchColumns();
            easySQLSearchStringBuilder1.addSearchColumn("Company Reference", "tblQuoteHeaders.Reference");
            easySQLSearchStringBuilder1.addSearchColumn("Quote No", "tblQuoteHeaders.Quote_ID");
            easySQLSearchStringBuilder1.addSearchColumn("Product Code", "tblQuoteDetails.Product_Code");
            easySQLSearchStringBuilder1.addSearchColumn("Description", "tblQuoteDetails.Description");
            easySQLSearchStringBuilder1.addSearchColumn("External Reference", "tblQuoteDetails.External_Reference");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[2];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;
        }

        private void frmQuotingSalesEnquiriesList_Load(object sender, EventArgs e)
        {
            // The records load before the radio colours are set. The grid is painted later from
            // those radio BackColors, so the status colours still show correctly.
            loadRecords();

            // Set colors for filtering options
            rbFilterInProgress.BackColor = frmShell.color1;
            rbFilterEstimated.BackColor = frmShell.color3;
            rbFilterOnHold.BackColor = frmShell.color7;
            rbFilterSuccessful.BackColor = frmShell.color4;
            rbFilterUnsuccessful.BackColor = frmShell.color5;
            rbFilterDeclinedToQuote.BackColor = frmShell.color6;
        }

        /// <summary>
        /// Opens its own connection on the XPO default connection string rather than using an XPO
        /// session. The table is cleared before Fill, so a reload replaces rows instead of
        /// appending. If opening or filling throws, only a message box appears, and dt may be left
        /// empty or partly filled.
        /// </summary>
        private void fillDataTable(System.Data.DataTable dt, string SQL)
        {
            // Check Global Connection String is Available and Correct
            using (System.Data.SqlClient.SqlConnection thisConnection = new System.Data.SqlClient.SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString))
            {
                try
                {
                    thisConnection.Open();
                    using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(SQL, thisConnection))
                    {
                        dt.Clear();
                        da.Fill(dt);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds a WHERE-style fragment from the filter controls, joining the parts with AND.
        /// Example: In Progress checked and a customer picked with ID 42 gives "Status = 'RA' AND
        /// QuoteTo_ID = 42". With All checked and no customer or estimator, the result is "", which
        /// means no extra condition.
        /// </summary>
        private string getFilterType()
        {
            string filterString = "";

            // Get Status Filters
            if (rbFilterNotEstimated.Checked)
            {
                filterString = "Status = ''";
            }
            else if (rbFilterInProgress.Checked)
            {
                filterString = "Status = 'RA'";
            }
            else if (rbFilterEstimated.Checked)
            {
                filterString = "Status = 'C'";
            }
            else if (rbFilterOnHold.Checked)
            {
                filterString = "Status = 'OH'";
            }
            else if (rbFilterSuccessful.Checked)
            {
                filterString = "Status = 'SC'";
            }
            else if (rbFilterUnsuccessful.Checked)
            {
                filterString = "Status = 'U'";
            }
            else if (rbFilterDeclinedToQuote.Checked)
            {
                filterString = "Status = 'DTQ'";
            }

            // Get Customer Filters
            if (txtCustomer.Tag != null && txtCustomer.Tag != "")
            {
                if (filterString != "")
                {
                    filterString = filterString + " AND QuoteTo_ID = " + txtCustomer.Tag.ToString();
                }
                else
                {
                    filterString = "QuoteTo_ID = " + txtCustomer.Tag.ToString();
                }
            }

            // Get Estimator Filters
            if (txtEstimator.Tag != null && txtEstimator.Tag != "")
            {
                if (filterString != "")
                {
                    filterString = filterString + " AND Internal_Contact = " + txtEstimator.Tag.ToString();
                }
                else
                {
                    filterString = "Internal_Contact = " + txtEstimator.Tag.ToString();
                }
            }

            return filterString;
        }

        private void loadRecords()
        {
            // DoEvents lets the "Loading" label paint before the query blocks the UI thread. The
            // finally block hides the label again even if loading throws.
            lblLoading.Visible = true;
            Application.DoEvents();
            try
            {
                loadRecordsCore();
            }
            finally
            {
                lblLoading.Visible = false;
            }
        }

        private void loadRecordsCore()
        {
            // "0.00 as Discount" adds an empty numeric column that the loop below fills, because a
            // DataTable can only hold values for columns it already has. Both tables are selected
            // with *, so their shared column names come back twice. The adapter renames the second
            // copy with a "1" suffix, which is why the grid has columns such as External_Notes1.
            // The search builder output with the filter fragment sits between the joins and ORDER
            // BY, so it must supply any WHERE keyword itself. The Files subquery keys attachments
            // by Product_Code + '/' + Issue_Level, the same key the Files double-click passes to
            // frmAttachments.
            fillDataTable(dtRecords, "SELECT tblQuoteHeaders.*, tblQuoteDetails.*, 0.00 as Discount, tblCompanies.Company_Name as Company, (SELECT TOP 1 Login_Name FROM tblPersonnel WHERE Personnel_ID = tblQuoteHeaders.Internal_Contact) as Int_Contact_Name, (SELECT TOP 1 Login_Name FROM tblPersonnel WHERE Personnel_ID = tblQuoteDetails.Estimator AND Personnel_ID > 0) as Estimator_Name, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblQuoteDetails.Product_Code + '/' + tblQuoteDetails.Issue_Level AND Attachment_Type = 'Product') as Files, (SELECT COUNT(*) FROM tblQuoteBatchEnquiries WHERE tblQuoteBatchEnquiries.Quote_Detail_ID = tblQuoteDetails.Detail_ID) AS Batch_Qty_Count, tblNominalAccounts.Description as Nominal_Description FROM tblQuoteHeaders INNER JOIN tblQuoteDetails ON tblQuoteHeaders.Quote_ID=tblQuoteDetails.Quote_ID LEFT JOIN tblCompanies ON tblQuoteHeaders.Quote_Company = tblCompanies.Company_ID LEFT JOIN tblNominalAccounts ON tblQuoteDetails.Nominal_ID = tblNominalAccounts.Nominal_ID " + easySQLSearchStringBuilder1.getString(getFilterType(), false) + " ORDER BY tblQuoteHeaders.Quote_ID DESC");
            foreach (System.Data.DataRow dr in dtRecords.Rows)
            {
                // Markup is the fraction of Unit_Price above Base_Price. Example: unit 12 and base
                // 10 give (12 - 10) / 10 = 0.2, which the P2 column format shows as 20.00%.
                double discValue = (Convert.ToDouble(dr["Unit_Price"]) - Convert.ToDouble(dr["Base_Price"])) / Convert.ToDouble(dr["Base_Price"]);
                // A zero Base_Price makes the division give Infinity, or NaN when Unit_Price is
                // also zero. Both cases are stored as 0 so the column always holds a finite
                // number.
                dr["Discount"] = Double.IsNaN(discValue) == false && Double.IsInfinity(discValue) == false ? discValue : 0;
            }
            // Reassigning the same table instance rebinds the grid after the refill.
            gridControl1.DataSource = dtRecords;
        }

        private void colorRow(DataGridViewRow row)
        {
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadRecords();
        }

        private void btnSelectCustomer_Click(object sender, EventArgs e)
        {
            // Opens the company search modally. An empty or null company_ID afterwards means the
            // user picked nothing, and the current filter stays unchanged.
            frmSearchCompanies searchCompanies = new frmSearchCompanies("Customers", true);
            searchCompanies.ShowDialog();
            if (searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                // The company is reloaded by key so the box can show its name while the Tag keeps
                // the numeric ID that getFilterType puts into the SQL.
                tblCompanies comp = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(searchCompanies.company_ID));
                txtCustomer.Text = comp.Company_Name;
                txtCustomer.Tag = comp.Company_ID;

                loadRecords();
            }
            searchCompanies.Dispose();
        }

        private void btnSelectEstimator_Click(object sender, EventArgs e)
        {
            // Works like the customer picker. The text box shows the person's title, forenames and
            // surname, and the Tag holds the Personnel_ID used for the Internal_Contact filter.
            frmSearchPersonnel searchPerson = new frmSearchPersonnel(true, false);
            searchPerson.ShowDialog();
            if (searchPerson.personnel_ID != "" && searchPerson.personnel_ID != null)
            {
                tblPersonnel temp = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(searchPerson.personnel_ID));
                txtEstimator.Text = temp.Title + " " + temp.Forenames + " " + temp.Surname;
                txtEstimator.Tag = temp.Personnel_ID;

                loadRecords();
            }
            searchPerson.Dispose();
        }

        private void btnClearCustomer_Click(object sender, EventArgs e)
        {
            // Setting the Tag to "" rather than null still counts as "no customer" in
            // getFilterType. The reload then shows every customer again.
            txtCustomer.Text = "";
            txtCustomer.Tag = "";
            loadRecords();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Clears the estimator filter in the same way that btnClearCustomer_Click clears the
            // customer filter.
            txtEstimator.Text = "";
            txtEstimator.Tag = "";
            loadRecords();
        }

        private void frmQuotingSalesEnquiriesList_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dgvEnquiryDetails_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.S:
                    break;
                default:
                    break;
            }
        }

        private void setVisableColumns_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The saved layout is applied in Shown, after Load has already bound the data. Any failure
        /// is ignored, so the form opens with the designer layout instead.
        /// </summary>
        private void frmQuotingSalesEnquiriesList_Shown(object sender, EventArgs e)
        {
            // Load the selected gridview layout from the database
            try
            {
                DataGridViewFunctions.loadGridViewLayout(this.gridView1.Name, this.Name, this.gridView1, false, reducedGridStyles);
            }
            catch { }
        }

        private void setAsOnHoldHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu handler passes one status code to updateLineStatus. These are the same
            // codes that getFilterType filters on and gridView1_RowCellStyle colours.
            updateLineStatus("OH");
        }

        private void setAsSuccessfulSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateLineStatus("SC");
        }

        private void setAsUnsuccessfulUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateLineStatus("U");
        }

        private void declinedToQuoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateLineStatus("DTQ");
        }

        private void setAsEstimatedCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateLineStatus("C");
        }

        private void setAsNotEstimatedNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateLineStatus("");
        }

        private void addPartDetailsToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a single selected row is copied. The text has the form "Qty off Product_Code
            // Issue_Level Description External_Reference", and the values are read from the
            // focused row.
            if (gridView1.SelectedRowsCount == 1)
            {
                int handle = gridView1.FocusedRowHandle;
                Clipboard.SetText(gridView1.GetRowCellValue(handle, this.itemsQty) +
                    " off " + gridView1.GetRowCellValue(handle, this.Product_Code) +
                    " " + gridView1.GetRowCellValue(handle, this.Issue_Level) +
                    " " + gridView1.GetRowCellValue(handle, this.Description) +
                    " " + gridView1.GetRowCellValue(handle, this.External_Reference));
            }
        }

        /// <summary>
        /// Loops over the selected row handles and updates each line by its Detail_ID. The dialog
        /// asking for a declined-to-quote reason appears once per selected row, so each line can
        /// get its own reason.
        /// </summary>
        private void updateLineStatus(string newStatus)
        {
            foreach (int i in gridView1.GetSelectedRows())
            {
                int rows = 0;   // Rows changed

                // Does Quote require DTQ note, load small form
                if (newStatus != "DTQ")
                {
                    // ExecuteNonQuery returns the affected row count. Zero means no line with that
                    // Detail_ID exists any more, and the grid is left unchanged for that row.
                    rows = Session.DefaultSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET Status = '" + newStatus + "' WHERE Detail_ID = " + gridView1.GetRowCellValue(i, this.Detail_ID));
                }
                else
                {
                    frmSimpleTextInput thisForm = new frmSimpleTextInput();
                    thisForm.Text = "Reason for DTQ?";
                    thisForm.ShowDialog();
                    // The reason is added in front of the existing detail notes with one space
                    // between them. Single quotes in the reason are doubled so they stay inside
                    // the SQL string literal.
                    rows = Session.DefaultSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET Status = '" + newStatus + "', External_Notes = CONCAT('" + thisForm.txtText.Text.Replace("'", "''") + " ',External_Notes) WHERE Detail_ID = " + gridView1.GetRowCellValue(i, this.Detail_ID));

                    // Update line item (as visible) with notes
                    if (rows > 0)
                    {
                        // External_Notes1 is the detail-level notes column, the renamed second
                        // copy from the joined SELECT. The grid cell is updated the same way as
                        // the UPDATE so it matches the database without a reload.
                        gridView1.SetRowCellValue(i, this.External_Notes1, thisForm.txtText.Text + " " + gridView1.GetRowCellValue(i, this.External_Notes1));
                    }
                }

                // Update grid as required if line updated
                if (rows > 0)
                {
                    // The grid is changed only after the database accepted the update, so the row
                    // colour, which comes from Status, matches the stored value.
                    gridView1.SetRowCellValue(i, this.Status, newStatus);
                }
                else
                {
                    MessageBox.Show("Failed to update row status for selected row, it may no longer exist!");
                }
            }
        }

        private void dgvEnquiryDetails_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs for every visible cell on each repaint. Any exception, for example from a missing
        /// Batch_Qty_Count value, is swallowed so painting continues.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {

                // Color the cells that indicated the status of the row
                if (gridView1.GetRowCellValue(e.RowHandle, this.Status) != DBNull.Value && gridView1.GetRowCellValue(e.RowHandle, this.Status).ToString() != "")
                {
                    switch (gridView1.GetRowCellValue(e.RowHandle, this.Status).ToString())
                    {
                        case "C":
                            e.Appearance.BackColor = this.rbFilterEstimated.BackColor;
                            break;

                        case "RA":
                            e.Appearance.BackColor = this.rbFilterInProgress.BackColor;
                            break;

                        case "SC":
                            e.Appearance.BackColor = this.rbFilterSuccessful.BackColor;
                            break;

                        case "U":
                            e.Appearance.BackColor = this.rbFilterUnsuccessful.BackColor;
                            break;

                        case "DTQ":
                            e.Appearance.BackColor = this.rbFilterDeclinedToQuote.BackColor;
                            break;

                        case "OH":
                            e.Appearance.BackColor = this.rbFilterOnHold.BackColor;
                            break;

                        default:
                            e.Appearance.BackColor = Color.White;
                            break;
                    }
                }

                // Outline the focused row
                if (e.RowHandle == this.gridView1.FocusedRowHandle)
                {
                    // The focused row is drawn bold because the designer turns off
                    // EnableAppearanceFocusedRow.
                    e.Appearance.Font = new Font(this.gridView1.Appearance.Row.Font, FontStyle.Bold);
                }

                // Underline qty and highlight blue to indicate batch qty's exist
                if (e.Column == this.itemsQty && Convert.ToDouble(gridView1.GetRowCellValue(e.RowHandle, this.Batch_Qty_Count)) > 0)
                {
                    e.Appearance.Font = new Font(this.gridView1.Appearance.Row.Font, FontStyle.Underline);
                    e.Appearance.ForeColor = Color.Blue;
                }
            }
            catch { }
        }

        /// <summary>
        /// Each column check is a separate if, so a double-click opens the dialog for whichever
        /// column holds the focus. All values are read from the focused row.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Add Routing
            if (gridView1.FocusedColumn == this.Product_Code)
            {
                // A DBNull product code turns into "" through ToString, so lines with no code get
                // the message below.
                if (gridView1.GetFocusedRowCellValue(this.Product_Code).ToString() != "")
                {
                    int routingCount = 0;
                    int estimateCount = 0;

                    // See if any routings or estimation breakdowns exist
                    try
                    {
                        // Counts existing routings and BOM breakdowns for this line. If either
                        // query throws, both counts stay 0 and the user is offered the
                        // new-estimate path.
                        routingCount = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + gridView1.GetFocusedRowCellValue(this.Detail_ID).ToString()));
                        estimateCount = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + gridView1.GetFocusedRowCellValue(this.Detail_ID).ToString()));
                    }
                    catch { }

                    // If routings or estimate breakdown exist, open existing 
                    if (routingCount > 0 || estimateCount > 0)
                    {
                        // The line's Detail_ID is passed twice. The current markup is preloaded,
                        // and the dialog is sized to match this form.
                        RalvimexCustomForms.frmEstimate newForm = new RalvimexCustomForms.frmEstimate(Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Detail_ID)), false, Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Detail_ID)));
                        if (gridView1.GetFocusedRowCellValue(this.Discount) != DBNull.Value)
                        {
                            newForm.txtMarkup.Text = gridView1.GetFocusedRowCellValue(this.Discount).ToString();
                        }
                        newForm.Width = this.Width;
                        newForm.Height = this.Height + 40;
                        newForm.ShowDialog();

                        // The dialog's results go back into the grid row only. A NaN base total or
                        // markup becomes 0, the same rule loadRecordsCore uses for the Discount
                        // column.
                        if (Double.IsNaN(newForm.baseTotal) == true)
                        { gridView1.SetFocusedRowCellValue(this.Base_Price, 0); }
                        else
                        { gridView1.SetFocusedRowCellValue(this.Base_Price, newForm.baseTotal); }

                        if (Double.IsNaN(newForm.markup) == true)
                        { gridView1.SetFocusedRowCellValue(this.Discount, 0); }
                        else
                        { gridView1.SetFocusedRowCellValue(this.Discount, newForm.markup); }

                        gridView1.SetFocusedRowCellValue(this.External_Notes1, newForm.txtExternalNotes.Text);
                        gridView1.SetFocusedRowCellValue(this.Internal_Notes1, newForm.txtInternalNotes.Text);
                        gridView1.SetFocusedRowCellValue(this.QA_Notes, newForm.txtQANotes.Text);
                        gridView1.SetFocusedRowCellValue(this.Status, newForm.status);

                        newForm.Dispose();

                    }    // Otherwise have option to open one from elsewhere, or create a new one
                    else
                    {
                        // With no existing estimate, the user can search earlier estimates and
                        // routings for this product, starting from a product_code search. A new
                        // estimate opens only if the search form reports createNew and did not
                        // choose to use the base price.
                        if (MessageBox.Show("Do you want to use an estimation for this line item?", "Use Estimation?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            frmSearchPreviousEstimatesAndRoutings thisForm = new frmSearchPreviousEstimatesAndRoutings(gridView1.GetFocusedRowCellValue(this.Product_Code).ToString(), gridView1.GetFocusedRowCellValue(this.Issue_Level).ToString(), gridView1.GetFocusedRowCellValue(this.Detail_ID).ToString());
                            thisForm.SetInitialSearchText("product_code:" + gridView1.GetFocusedRowCellValue(this.Product_Code).ToString());
                            thisForm.ShowDialog();
                            if (thisForm.useBasePrice == false)
                            {
                                if (thisForm.createNew == true)
                                {
                                    RalvimexCustomForms.frmEstimate newForm = new RalvimexCustomForms.frmEstimate(Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Detail_ID).ToString()), false, Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Detail_ID).ToString()));
                                    if (gridView1.GetFocusedRowCellValue(this.Discount) != DBNull.Value)
                                    {
                                        newForm.txtMarkup.Text = gridView1.GetFocusedRowCellValue(this.Discount).ToString();
                                    }
                                    newForm.Width = this.Width;
                                    newForm.Height = this.Height + 40;
                                    newForm.ShowDialog();

                                    // Return user completed data
                                    if (Double.IsNaN(newForm.baseTotal) == true)
                                    { gridView1.SetFocusedRowCellValue(this.Base_Price, 0); }
                                    else
                                    { gridView1.SetFocusedRowCellValue(this.Base_Price, newForm.baseTotal); }

                                    if (Double.IsNaN(newForm.markup) == true)
                                    { gridView1.SetFocusedRowCellValue(this.Discount, 0); }
                                    else
                                    { gridView1.SetFocusedRowCellValue(this.Discount, newForm.markup); }

                                    gridView1.SetFocusedRowCellValue(this.External_Notes1, newForm.txtExternalNotes.Text);
                                    gridView1.SetFocusedRowCellValue(this.Internal_Notes1, newForm.txtInternalNotes.Text);
                                    gridView1.SetFocusedRowCellValue(this.QA_Notes, newForm.txtQANotes.Text);
                                    gridView1.SetFocusedRowCellValue(this.Status, newForm.status);

                                    newForm.Dispose();

                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please add a product code before adding a routing! If you are trying to look up a product, press F12 when in the required row.");
                }
            }

            // Manage Files
            if (gridView1.FocusedColumn == this.Files)
            {
                // The attachment key Product_Code/Issue_Level matches the key the SQL Files count
                // uses. After a change here, the count only updates on the next reload.
                frmAttachments filesForm = new frmAttachments(gridView1.GetFocusedRowCellValue(this.Product_Code).ToString() + "/" + gridView1.GetFocusedRowCellValue(this.Issue_Level).ToString(), false, "Product", "Product Attachment", false);
                filesForm.ShowDialog();
            }

            // Bring up a notes window if a notes column has been selected
            if (gridView1.FocusedColumn == this.QA_Notes |
               gridView1.FocusedColumn == this.Description |
               gridView1.FocusedColumn == this.Internal_Notes |
               gridView1.FocusedColumn == this.External_Notes)
            {
                frmMultiLineTextPopup testForm = new frmMultiLineTextPopup(false);
                testForm.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                testForm.ShowDialog();
                testForm.Dispose();
            }

            // Show any batch items if double clicked
            if (gridView1.FocusedColumn == this.itemsQty)
            {
                // get details and pass them to frmQuoteBatchQtyDetails
                frmQuoteBatchQtyDetails batchQtyForm = new frmQuoteBatchQtyDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Detail_ID)), gridView1.GetFocusedRowCellValue(this.Product_Code).ToString());
                batchQtyForm.Width = this.Width;
                batchQtyForm.ShowDialog();
                batchQtyForm.Dispose();
            }

            // Open a new tab in Sales Enquiries on a 2 click selection of the quote order
            if (gridView1.FocusedColumn == this.Quote_ID)
            {
                // Opens the full quote for this row's Quote_ID as a child of this form's MDI
                // parent.
                frmQuotes thisForm = new frmQuotes();
                thisForm.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Quote_ID));
                thisForm.MdiParent = this.MdiParent;
                thisForm.Show();
                thisForm.Width = this.Width;
            }

            // Open a new tab in Sales Enquiries on a 2 click selection of the row item
            if (gridView1.FocusedColumn == this.Line_No)
            {
                // Also opens the row's quote by Quote_ID, but without setting MdiParent, so the
                // quote opens as a separate top-level window.
                frmQuotes thisForm = new frmQuotes();
                thisForm.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.Quote_ID));
                thisForm.Show();
                thisForm.Width = this.Width;
            }
        }       // End grid double clicked

        #region Conditional Menu Items

        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // A new adjuster is created for each popup and adds its fixed items to the menu that
            // is about to show.
            XtraGridMenuAdjustments xtraGridAdjustments = new XtraGridMenuAdjustments();
            xtraGridAdjustments.createFixedMenuItems(e);
        }

        #endregion Conditional Menu Items

        private void loadGridLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Load the selected gridview layout from the database
            try
            {
                // Loads the saved layout again, this time always with the full styles (false),
                // whatever mode the form was opened in.
                DataGridViewFunctions.loadGridViewLayout(this.gridView1.Name, this.Name, this.gridView1, false, false);
            }
            catch { }
        }

        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The simplified form opens modally, so this form stays open behind it. It closes only
            // after the simplified form is dismissed.
            frmQuotingSalesEnquiriesList thisForm = new frmQuotingSalesEnquiriesList(true);
            thisForm.ShowDialog();
            Close();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer dispose pattern. The components container owns non-control components such as
        /// contextMenuStripGrid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Filter groups sit in a bottom panel, the search builder and
        /// Refresh button sit at the top, and the read-only grid fills the rest. Every status radio
        /// button's CheckedChanged event is wired to btnRefresh_Click. The grid's columns bind by
        /// FieldName to the columns returned by loadRecordsCore's query, including renamed
        /// duplicates such as External_Notes1 and Internal_Notes1. The Detail_ID and
        /// Batch_Qty_Count columns have no VisibleIndex and are hidden, but code still reads them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.gbFilterByEstimator = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSelectEstimator = new System.Windows.Forms.Button();
            this.txtEstimator = new System.Windows.Forms.TextBox();
            this.gbFilterByCustomer = new System.Windows.Forms.GroupBox();
            this.btnClearCustomer = new System.Windows.Forms.Button();
            this.btnSelectCustomer = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.gbFilterByStatus = new System.Windows.Forms.GroupBox();
            this.rbFilterAllStatuses = new System.Windows.Forms.RadioButton();
            this.rbFilterDeclinedToQuote = new System.Windows.Forms.RadioButton();
            this.rbFilterUnsuccessful = new System.Windows.Forms.RadioButton();
            this.rbFilterSuccessful = new System.Windows.Forms.RadioButton();
            this.rbFilterOnHold = new System.Windows.Forms.RadioButton();
            this.rbFilterEstimated = new System.Windows.Forms.RadioButton();
            this.rbFilterInProgress = new System.Windows.Forms.RadioButton();
            this.rbFilterNotEstimated = new System.Windows.Forms.RadioButton();
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setAsOnHoldHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsSuccessfulSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsUnsuccessfulUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declinedToQuoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.setAsEstimatedCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsNotEstimatedNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.addPartDetailsToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.loadGridLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Quote_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Reference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Currency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Conversion_Rate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Line_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Issue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Files = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Base_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Discount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Net_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Amount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Gross_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.External_Reference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Free_Issue_Material = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Hide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Internal_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.External_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Section_Header = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QA_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Detail_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Required = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.itemsCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quoted_By_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Estimator_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.External_Notes1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Internal_Notes1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_OT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Client = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Rep_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Internal_Contact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QuoteTo_Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QuoteTo_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QuoteToContact_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeliverTo_Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeliverTo_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeliverToContact_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeliveryTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Created_By = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Created_On = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Modified_By = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Modified_On = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Hide_Total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Typed_Address = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Currency_Used = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Company = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Conversion_Rate_ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Man_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Authorised = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Converted_PF_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Converted_SO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_Organisation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Batch_Qty_Count = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblLoading = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlFilters.SuspendLayout();
            this.gbFilterByEstimator.SuspendLayout();
            this.gbFilterByCustomer.SuspendLayout();
            this.gbFilterByStatus.SuspendLayout();
            this.contextMenuStripGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlFilters);
            this.pnlBottom.Controls.Add(this.gbFilterByStatus);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 570);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1331, 114);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlFilters
            // 
            this.pnlFilters.Controls.Add(this.gbFilterByEstimator);
            this.pnlFilters.Controls.Add(this.gbFilterByCustomer);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFilters.Location = new System.Drawing.Point(301, 0);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(347, 114);
            this.pnlFilters.TabIndex = 4;
            // 
            // gbFilterByEstimator
            // 
            this.gbFilterByEstimator.Controls.Add(this.button1);
            this.gbFilterByEstimator.Controls.Add(this.btnSelectEstimator);
            this.gbFilterByEstimator.Controls.Add(this.txtEstimator);
            this.gbFilterByEstimator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbFilterByEstimator.Location = new System.Drawing.Point(0, 55);
            this.gbFilterByEstimator.Name = "gbFilterByEstimator";
            this.gbFilterByEstimator.Size = new System.Drawing.Size(347, 59);
            this.gbFilterByEstimator.TabIndex = 3;
            this.gbFilterByEstimator.TabStop = false;
            this.gbFilterByEstimator.Text = "Filter by Estimator";
            // 
            // button1
            // 
            this.button1.Image = global::NORNEREN.Properties.Resources.cross;
            this.button1.Location = new System.Drawing.Point(293, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelectEstimator
            // 
            this.btnSelectEstimator.Location = new System.Drawing.Point(257, 22);
            this.btnSelectEstimator.Name = "btnSelectEstimator";
            this.btnSelectEstimator.Size = new System.Drawing.Size(30, 23);
            this.btnSelectEstimator.TabIndex = 1;
            this.btnSelectEstimator.Text = "...";
            this.btnSelectEstimator.UseVisualStyleBackColor = true;
            this.btnSelectEstimator.Click += new System.EventHandler(this.btnSelectEstimator_Click);
            // 
            // txtEstimator
            // 
            this.txtEstimator.Location = new System.Drawing.Point(6, 24);
            this.txtEstimator.Name = "txtEstimator";
            this.txtEstimator.Size = new System.Drawing.Size(245, 20);
            this.txtEstimator.TabIndex = 0;
            // 
            // gbFilterByCustomer
            // 
            this.gbFilterByCustomer.Controls.Add(this.btnClearCustomer);
            this.gbFilterByCustomer.Controls.Add(this.btnSelectCustomer);
            this.gbFilterByCustomer.Controls.Add(this.txtCustomer);
            this.gbFilterByCustomer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFilterByCustomer.Location = new System.Drawing.Point(0, 0);
            this.gbFilterByCustomer.Name = "gbFilterByCustomer";
            this.gbFilterByCustomer.Size = new System.Drawing.Size(347, 59);
            this.gbFilterByCustomer.TabIndex = 2;
            this.gbFilterByCustomer.TabStop = false;
            this.gbFilterByCustomer.Text = "Filter by Customer";
            // 
            // btnClearCustomer
            // 
            this.btnClearCustomer.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnClearCustomer.Location = new System.Drawing.Point(293, 22);
            this.btnClearCustomer.Name = "btnClearCustomer";
            this.btnClearCustomer.Size = new System.Drawing.Size(29, 23);
            this.btnClearCustomer.TabIndex = 2;
            this.btnClearCustomer.UseVisualStyleBackColor = true;
            this.btnClearCustomer.Click += new System.EventHandler(this.btnClearCustomer_Click);
            // 
            // btnSelectCustomer
            // 
            this.btnSelectCustomer.Location = new System.Drawing.Point(257, 22);
            this.btnSelectCustomer.Name = "btnSelectCustomer";
            this.btnSelectCustomer.Size = new System.Drawing.Size(30, 23);
            this.btnSelectCustomer.TabIndex = 1;
            this.btnSelectCustomer.Text = "...";
            this.btnSelectCustomer.UseVisualStyleBackColor = true;
            this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(6, 24);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(245, 20);
            this.txtCustomer.TabIndex = 0;
            // 
            // gbFilterByStatus
            // 
            this.gbFilterByStatus.Controls.Add(this.rbFilterAllStatuses);
            this.gbFilterByStatus.Controls.Add(this.rbFilterDeclinedToQuote);
            this.gbFilterByStatus.Controls.Add(this.rbFilterUnsuccessful);
            this.gbFilterByStatus.Controls.Add(this.rbFilterSuccessful);
            this.gbFilterByStatus.Controls.Add(this.rbFilterOnHold);
            this.gbFilterByStatus.Controls.Add(this.rbFilterEstimated);
            this.gbFilterByStatus.Controls.Add(this.rbFilterInProgress);
            this.gbFilterByStatus.Controls.Add(this.rbFilterNotEstimated);
            this.gbFilterByStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbFilterByStatus.Location = new System.Drawing.Point(0, 0);
            this.gbFilterByStatus.Name = "gbFilterByStatus";
            this.gbFilterByStatus.Size = new System.Drawing.Size(301, 114);
            this.gbFilterByStatus.TabIndex = 0;
            this.gbFilterByStatus.TabStop = false;
            this.gbFilterByStatus.Text = "Filter by Status";
            // 
            // rbFilterAllStatuses
            // 
            this.rbFilterAllStatuses.Checked = true;
            this.rbFilterAllStatuses.Location = new System.Drawing.Point(153, 85);
            this.rbFilterAllStatuses.Name = "rbFilterAllStatuses";
            this.rbFilterAllStatuses.Size = new System.Drawing.Size(128, 17);
            this.rbFilterAllStatuses.TabIndex = 7;
            this.rbFilterAllStatuses.TabStop = true;
            this.rbFilterAllStatuses.Text = "All (Clear Filter)";
            this.rbFilterAllStatuses.UseVisualStyleBackColor = true;
            this.rbFilterAllStatuses.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterDeclinedToQuote
            // 
            this.rbFilterDeclinedToQuote.BackColor = System.Drawing.Color.DarkOrange;
            this.rbFilterDeclinedToQuote.Location = new System.Drawing.Point(153, 63);
            this.rbFilterDeclinedToQuote.Name = "rbFilterDeclinedToQuote";
            this.rbFilterDeclinedToQuote.Size = new System.Drawing.Size(128, 17);
            this.rbFilterDeclinedToQuote.TabIndex = 6;
            this.rbFilterDeclinedToQuote.Text = "Declined to Quote (D)";
            this.rbFilterDeclinedToQuote.UseVisualStyleBackColor = false;
            this.rbFilterDeclinedToQuote.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterUnsuccessful
            // 
            this.rbFilterUnsuccessful.BackColor = System.Drawing.Color.Gold;
            this.rbFilterUnsuccessful.Location = new System.Drawing.Point(153, 41);
            this.rbFilterUnsuccessful.Name = "rbFilterUnsuccessful";
            this.rbFilterUnsuccessful.Size = new System.Drawing.Size(128, 17);
            this.rbFilterUnsuccessful.TabIndex = 5;
            this.rbFilterUnsuccessful.Text = "Unsuccessful (U)";
            this.rbFilterUnsuccessful.UseVisualStyleBackColor = false;
            this.rbFilterUnsuccessful.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterSuccessful
            // 
            this.rbFilterSuccessful.BackColor = System.Drawing.Color.HotPink;
            this.rbFilterSuccessful.Location = new System.Drawing.Point(153, 19);
            this.rbFilterSuccessful.Name = "rbFilterSuccessful";
            this.rbFilterSuccessful.Size = new System.Drawing.Size(128, 17);
            this.rbFilterSuccessful.TabIndex = 4;
            this.rbFilterSuccessful.Text = "Successful (S)";
            this.rbFilterSuccessful.UseVisualStyleBackColor = false;
            this.rbFilterSuccessful.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterOnHold
            // 
            this.rbFilterOnHold.BackColor = System.Drawing.Color.LightGreen;
            this.rbFilterOnHold.Location = new System.Drawing.Point(6, 85);
            this.rbFilterOnHold.Name = "rbFilterOnHold";
            this.rbFilterOnHold.Size = new System.Drawing.Size(128, 17);
            this.rbFilterOnHold.TabIndex = 3;
            this.rbFilterOnHold.Text = "On Hold (H)";
            this.rbFilterOnHold.UseVisualStyleBackColor = false;
            this.rbFilterOnHold.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterEstimated
            // 
            this.rbFilterEstimated.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.rbFilterEstimated.Location = new System.Drawing.Point(6, 63);
            this.rbFilterEstimated.Name = "rbFilterEstimated";
            this.rbFilterEstimated.Size = new System.Drawing.Size(128, 17);
            this.rbFilterEstimated.TabIndex = 2;
            this.rbFilterEstimated.Text = "Estimated (C)";
            this.rbFilterEstimated.UseVisualStyleBackColor = false;
            this.rbFilterEstimated.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterInProgress
            // 
            this.rbFilterInProgress.BackColor = System.Drawing.Color.DarkTurquoise;
            this.rbFilterInProgress.Location = new System.Drawing.Point(6, 41);
            this.rbFilterInProgress.Name = "rbFilterInProgress";
            this.rbFilterInProgress.Size = new System.Drawing.Size(128, 17);
            this.rbFilterInProgress.TabIndex = 1;
            this.rbFilterInProgress.Text = "In Progress (P)";
            this.rbFilterInProgress.UseVisualStyleBackColor = false;
            this.rbFilterInProgress.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // rbFilterNotEstimated
            // 
            this.rbFilterNotEstimated.BackColor = System.Drawing.Color.White;
            this.rbFilterNotEstimated.Location = new System.Drawing.Point(6, 19);
            this.rbFilterNotEstimated.Name = "rbFilterNotEstimated";
            this.rbFilterNotEstimated.Size = new System.Drawing.Size(128, 17);
            this.rbFilterNotEstimated.TabIndex = 0;
            this.rbFilterNotEstimated.Text = "Not Estimated (N)";
            this.rbFilterNotEstimated.UseVisualStyleBackColor = false;
            this.rbFilterNotEstimated.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAsOnHoldHToolStripMenuItem,
            this.setAsSuccessfulSToolStripMenuItem,
            this.setAsUnsuccessfulUToolStripMenuItem,
            this.declinedToQuoteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.setAsEstimatedCToolStripMenuItem,
            this.setAsNotEstimatedNToolStripMenuItem,
            this.toolStripMenuItem6,
            this.addPartDetailsToClipboardToolStripMenuItem,
            this.toolStripMenuItem7,
            this.loadGridLayoutToolStripMenuItem,
            this.resetGridStylesToolStripMenuItem});
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            this.contextMenuStripGrid.Size = new System.Drawing.Size(307, 242);
            // 
            // setAsOnHoldHToolStripMenuItem
            // 
            this.setAsOnHoldHToolStripMenuItem.Name = "setAsOnHoldHToolStripMenuItem";
            this.setAsOnHoldHToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.setAsOnHoldHToolStripMenuItem.Text = "Set as On Hold (H)";
            this.setAsOnHoldHToolStripMenuItem.Click += new System.EventHandler(this.setAsOnHoldHToolStripMenuItem_Click);
            // 
            // setAsSuccessfulSToolStripMenuItem
            // 
            this.setAsSuccessfulSToolStripMenuItem.Name = "setAsSuccessfulSToolStripMenuItem";
            this.setAsSuccessfulSToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.setAsSuccessfulSToolStripMenuItem.Text = "Set as Successful (S)";
            this.setAsSuccessfulSToolStripMenuItem.Click += new System.EventHandler(this.setAsSuccessfulSToolStripMenuItem_Click);
            // 
            // setAsUnsuccessfulUToolStripMenuItem
            // 
            this.setAsUnsuccessfulUToolStripMenuItem.Name = "setAsUnsuccessfulUToolStripMenuItem";
            this.setAsUnsuccessfulUToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.setAsUnsuccessfulUToolStripMenuItem.Text = "Set as Unsuccessful (U)";
            this.setAsUnsuccessfulUToolStripMenuItem.Click += new System.EventHandler(this.setAsUnsuccessfulUToolStripMenuItem_Click);
            // 
            // declinedToQuoteToolStripMenuItem
            // 
            this.declinedToQuoteToolStripMenuItem.Name = "declinedToQuoteToolStripMenuItem";
            this.declinedToQuoteToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.declinedToQuoteToolStripMenuItem.Text = "Declined to Quote";
            this.declinedToQuoteToolStripMenuItem.Click += new System.EventHandler(this.declinedToQuoteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(303, 6);
            // 
            // setAsEstimatedCToolStripMenuItem
            // 
            this.setAsEstimatedCToolStripMenuItem.Name = "setAsEstimatedCToolStripMenuItem";
            this.setAsEstimatedCToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.setAsEstimatedCToolStripMenuItem.Text = "Set as Estimated (C)";
            this.setAsEstimatedCToolStripMenuItem.Click += new System.EventHandler(this.setAsEstimatedCToolStripMenuItem_Click);
            // 
            // setAsNotEstimatedNToolStripMenuItem
            // 
            this.setAsNotEstimatedNToolStripMenuItem.Name = "setAsNotEstimatedNToolStripMenuItem";
            this.setAsNotEstimatedNToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.setAsNotEstimatedNToolStripMenuItem.Text = "Set as Not Estimated (N)";
            this.setAsNotEstimatedNToolStripMenuItem.Click += new System.EventHandler(this.setAsNotEstimatedNToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(303, 6);
            // 
            // addPartDetailsToClipboardToolStripMenuItem
            // 
            this.addPartDetailsToClipboardToolStripMenuItem.Name = "addPartDetailsToClipboardToolStripMenuItem";
            this.addPartDetailsToClipboardToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.addPartDetailsToClipboardToolStripMenuItem.Text = "Copy Sales Enquiry Line Details to Clipboard";
            this.addPartDetailsToClipboardToolStripMenuItem.Click += new System.EventHandler(this.addPartDetailsToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(303, 6);
            // 
            // loadGridLayoutToolStripMenuItem
            // 
            this.loadGridLayoutToolStripMenuItem.Name = "loadGridLayoutToolStripMenuItem";
            this.loadGridLayoutToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.loadGridLayoutToolStripMenuItem.Text = "Load Grid Layout";
            this.loadGridLayoutToolStripMenuItem.Click += new System.EventHandler(this.loadGridLayoutToolStripMenuItem_Click);
            // 
            // resetGridStylesToolStripMenuItem
            // 
            this.resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            this.resetGridStylesToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.resetGridStylesToolStripMenuItem.Text = "Reopen with Simplified Layout";
            this.resetGridStylesToolStripMenuItem.Click += new System.EventHandler(this.resetGridStylesToolStripMenuItem_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon2;
            this.btnRefresh.Location = new System.Drawing.Point(0, 23);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(1331, 32);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
            this.easySQLSearchStringBuilder1.Location = new System.Drawing.Point(0, 0);
            this.easySQLSearchStringBuilder1.Margin = new System.Windows.Forms.Padding(10);
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.Size = new System.Drawing.Size(1331, 23);
            this.easySQLSearchStringBuilder1.TabIndex = 3;
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStripGrid;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Enabled = false;
            this.gridControl1.Location = new System.Drawing.Point(0, 55);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1331, 515);
            this.gridControl1.TabIndex = 19;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.ColumnPanelRowHeight = 50;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Quote_ID,
            this.Quote_Date,
            this.InvoiceTo_ID,
            this.InvoiceTo_Type,
            this.InvoiceTo_Name,
            this.Reference,
            this.Currency,
            this.Conversion_Rate,
            this.Line_No,
            this.itemsQty,
            this.Product_Code,
            this.Issue_Level,
            this.Files,
            this.Description,
            this.Base_Price,
            this.Discount,
            this.Unit_Price,
            this.UOM,
            this.Net_Price,
            this.VAT_Code,
            this.VAT_Amount,
            this.Gross_Value,
            this.External_Reference,
            this.Free_Issue_Material,
            this.Hide,
            this.Nominal_ID,
            this.Nominal_Description,
            this.Internal_Notes,
            this.External_Notes1,
            this.Section_Header,
            this.QA_Notes,
            this.Detail_ID,
            this.Status,
            this.Date_Required,
            this.itemsCancelled,
            this.Quoted_By_Name,
            this.Estimator_Name,
            this.External_Notes,
            this.Internal_Notes1,
            this.Quote_OT,
            this.Quote_Client,
            this.Quote_Rep_Code,
            this.Internal_Contact,
            this.QuoteTo_Type,
            this.QuoteTo_ID,
            this.QuoteToContact_ID,
            this.DeliverTo_Type,
            this.DeliverTo_ID,
            this.DeliverToContact_ID,
            this.DeliveryTime,
            this.Created_By,
            this.Created_On,
            this.Modified_By,
            this.Modified_On,
            this.Hide_Total,
            this.Typed_Address,
            this.Currency_Used,
            this.Quote_Company,
            this.Conversion_Rate_,
            this.Man_Qty,
            this.Quote_Authorised,
            this.Converted_PF_ID,
            this.Converted_SO_ID,
            this.Quote_Organisation,
            this.Batch_Qty_Count});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // Quote_ID
            // 
            this.Quote_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Quote_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.Quote_ID.AppearanceCell.Options.UseFont = true;
            this.Quote_ID.AppearanceCell.Options.UseForeColor = true;
            this.Quote_ID.Caption = "Quote ID";
            this.Quote_ID.FieldName = "Quote_ID";
            this.Quote_ID.Name = "Quote_ID";
            this.Quote_ID.Visible = true;
            this.Quote_ID.VisibleIndex = 0;
            this.Quote_ID.Width = 56;
            // 
            // Quote_Date
            // 
            this.Quote_Date.Caption = "Date";
            this.Quote_Date.FieldName = "Quote_Date";
            this.Quote_Date.Name = "Quote_Date";
            this.Quote_Date.Visible = true;
            this.Quote_Date.VisibleIndex = 2;
            // 
            // InvoiceTo_ID
            // 
            this.InvoiceTo_ID.Caption = "InvoiceTo ID";
            this.InvoiceTo_ID.FieldName = "InvoiceTo_ID";
            this.InvoiceTo_ID.Name = "InvoiceTo_ID";
            // 
            // InvoiceTo_Type
            // 
            this.InvoiceTo_Type.Caption = "CCP";
            this.InvoiceTo_Type.FieldName = "QuoteTo_Type";
            this.InvoiceTo_Type.Name = "InvoiceTo_Type";
            this.InvoiceTo_Type.Visible = true;
            this.InvoiceTo_Type.VisibleIndex = 4;
            // 
            // InvoiceTo_Name
            // 
            this.InvoiceTo_Name.Caption = "CCP Name";
            this.InvoiceTo_Name.FieldName = "Company";
            this.InvoiceTo_Name.Name = "InvoiceTo_Name";
            this.InvoiceTo_Name.Visible = true;
            this.InvoiceTo_Name.VisibleIndex = 5;
            this.InvoiceTo_Name.Width = 136;
            // 
            // Reference
            // 
            this.Reference.Caption = "Reference";
            this.Reference.FieldName = "Reference";
            this.Reference.Name = "Reference";
            this.Reference.Visible = true;
            this.Reference.VisibleIndex = 3;
            this.Reference.Width = 99;
            // 
            // Currency
            // 
            this.Currency.Caption = "Currency";
            this.Currency.FieldName = "Currency";
            this.Currency.Name = "Currency";
            this.Currency.Visible = true;
            this.Currency.VisibleIndex = 6;
            this.Currency.Width = 59;
            // 
            // Conversion_Rate
            // 
            this.Conversion_Rate.Caption = "Conversion Rate";
            this.Conversion_Rate.FieldName = "Conversion_Rate";
            this.Conversion_Rate.Name = "Conversion_Rate";
            this.Conversion_Rate.Visible = true;
            this.Conversion_Rate.VisibleIndex = 7;
            this.Conversion_Rate.Width = 65;
            // 
            // Line_No
            // 
            this.Line_No.AppearanceCell.Options.UseTextOptions = true;
            this.Line_No.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Line_No.Caption = "I/N";
            this.Line_No.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Line_No.FieldName = "Line_No";
            this.Line_No.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Line_No.Name = "Line_No";
            this.Line_No.Visible = true;
            this.Line_No.VisibleIndex = 1;
            this.Line_No.Width = 25;
            // 
            // itemsQty
            // 
            this.itemsQty.Caption = "Qty";
            this.itemsQty.DisplayFormat.FormatString = "N2";
            this.itemsQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsQty.FieldName = "Qty";
            this.itemsQty.Name = "itemsQty";
            this.itemsQty.Visible = true;
            this.itemsQty.VisibleIndex = 11;
            this.itemsQty.Width = 38;
            // 
            // Product_Code
            // 
            this.Product_Code.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Product_Code.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.Product_Code.AppearanceCell.Options.UseFont = true;
            this.Product_Code.AppearanceCell.Options.UseForeColor = true;
            this.Product_Code.Caption = "Product Code";
            this.Product_Code.ColumnEdit = this.repositoryItemTextEdit1;
            this.Product_Code.FieldName = "Product_Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.Visible = true;
            this.Product_Code.VisibleIndex = 8;
            this.Product_Code.Width = 100;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // Issue_Level
            // 
            this.Issue_Level.Caption = "I/L";
            this.Issue_Level.FieldName = "Issue_Level";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Visible = true;
            this.Issue_Level.VisibleIndex = 9;
            this.Issue_Level.Width = 35;
            // 
            // Files
            // 
            this.Files.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.Files.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.Files.AppearanceCell.Options.UseFont = true;
            this.Files.AppearanceCell.Options.UseForeColor = true;
            this.Files.Caption = "Files";
            this.Files.FieldName = "Files";
            this.Files.Name = "Files";
            this.Files.OptionsColumn.AllowEdit = false;
            this.Files.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.Files.Visible = true;
            this.Files.VisibleIndex = 10;
            this.Files.Width = 33;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.ColumnEdit = this.repositoryItemTextEdit1;
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.Visible = true;
            this.Description.VisibleIndex = 12;
            this.Description.Width = 260;
            // 
            // Base_Price
            // 
            this.Base_Price.Caption = "Base (£)";
            this.Base_Price.DisplayFormat.FormatString = "N2";
            this.Base_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Base_Price.FieldName = "Base_Price";
            this.Base_Price.Name = "Base_Price";
            this.Base_Price.Visible = true;
            this.Base_Price.VisibleIndex = 14;
            this.Base_Price.Width = 49;
            // 
            // Discount
            // 
            this.Discount.Caption = "M/U (%)";
            this.Discount.DisplayFormat.FormatString = "P2";
            this.Discount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.Discount.FieldName = "Discount";
            this.Discount.Name = "Discount";
            this.Discount.Visible = true;
            this.Discount.VisibleIndex = 15;
            this.Discount.Width = 48;
            // 
            // Unit_Price
            // 
            this.Unit_Price.Caption = "Unit (£)";
            this.Unit_Price.DisplayFormat.FormatString = "N2";
            this.Unit_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Unit_Price.FieldName = "Unit_Price";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.Visible = true;
            this.Unit_Price.VisibleIndex = 16;
            this.Unit_Price.Width = 48;
            // 
            // UOM
            // 
            this.UOM.Caption = "UOM";
            this.UOM.FieldName = "UOM";
            this.UOM.Name = "UOM";
            this.UOM.Visible = true;
            this.UOM.VisibleIndex = 13;
            this.UOM.Width = 37;
            // 
            // Net_Price
            // 
            this.Net_Price.Caption = "Net (£)";
            this.Net_Price.DisplayFormat.FormatString = "N2";
            this.Net_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Net_Price.FieldName = "Net_Price";
            this.Net_Price.Name = "Net_Price";
            this.Net_Price.Visible = true;
            this.Net_Price.VisibleIndex = 17;
            this.Net_Price.Width = 48;
            // 
            // VAT_Code
            // 
            this.VAT_Code.Caption = "VAT Code";
            this.VAT_Code.FieldName = "VAT_Code";
            this.VAT_Code.Name = "VAT_Code";
            this.VAT_Code.Visible = true;
            this.VAT_Code.VisibleIndex = 18;
            this.VAT_Code.Width = 66;
            // 
            // VAT_Amount
            // 
            this.VAT_Amount.Caption = "VAT (£)";
            this.VAT_Amount.DisplayFormat.FormatString = "N2";
            this.VAT_Amount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.VAT_Amount.FieldName = "VAT_Amount";
            this.VAT_Amount.Name = "VAT_Amount";
            this.VAT_Amount.Visible = true;
            this.VAT_Amount.VisibleIndex = 19;
            this.VAT_Amount.Width = 49;
            // 
            // Gross_Value
            // 
            this.Gross_Value.Caption = "Gross (£)";
            this.Gross_Value.DisplayFormat.FormatString = "N2";
            this.Gross_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Gross_Value.FieldName = "Gross_Value";
            this.Gross_Value.Name = "Gross_Value";
            this.Gross_Value.Visible = true;
            this.Gross_Value.VisibleIndex = 20;
            this.Gross_Value.Width = 54;
            // 
            // External_Reference
            // 
            this.External_Reference.Caption = "Ext. Ref.";
            this.External_Reference.FieldName = "External_Reference";
            this.External_Reference.Name = "External_Reference";
            this.External_Reference.Visible = true;
            this.External_Reference.VisibleIndex = 21;
            this.External_Reference.Width = 60;
            // 
            // Free_Issue_Material
            // 
            this.Free_Issue_Material.Caption = "FI";
            this.Free_Issue_Material.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Free_Issue_Material.FieldName = "Free_Issue_Material";
            this.Free_Issue_Material.Name = "Free_Issue_Material";
            this.Free_Issue_Material.Visible = true;
            this.Free_Issue_Material.VisibleIndex = 22;
            this.Free_Issue_Material.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // Hide
            // 
            this.Hide.Caption = "H";
            this.Hide.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Hide.FieldName = "Hide";
            this.Hide.Name = "Hide";
            this.Hide.ToolTip = "Hide";
            this.Hide.Visible = true;
            this.Hide.VisibleIndex = 23;
            this.Hide.Width = 20;
            // 
            // Nominal_ID
            // 
            this.Nominal_ID.Caption = "Nominal ID";
            this.Nominal_ID.ColumnEdit = this.repositoryItemTextEdit1;
            this.Nominal_ID.FieldName = "Nominal_ID";
            this.Nominal_ID.Name = "Nominal_ID";
            this.Nominal_ID.Visible = true;
            this.Nominal_ID.VisibleIndex = 24;
            this.Nominal_ID.Width = 62;
            // 
            // Nominal_Description
            // 
            this.Nominal_Description.Caption = "Nominal Description";
            this.Nominal_Description.FieldName = "Nominal_Description";
            this.Nominal_Description.Name = "Nominal_Description";
            this.Nominal_Description.OptionsColumn.ReadOnly = true;
            this.Nominal_Description.Visible = true;
            this.Nominal_Description.VisibleIndex = 25;
            this.Nominal_Description.Width = 104;
            // 
            // Internal_Notes
            // 
            this.Internal_Notes.Caption = "Internal Notes";
            this.Internal_Notes.ColumnEdit = this.repositoryItemTextEdit1;
            this.Internal_Notes.FieldName = "Internal_Notes";
            this.Internal_Notes.Name = "Internal_Notes";
            this.Internal_Notes.Visible = true;
            this.Internal_Notes.VisibleIndex = 26;
            this.Internal_Notes.Width = 120;
            // 
            // External_Notes
            // 
            this.External_Notes.Caption = "External Notes (Header)";
            this.External_Notes.ColumnEdit = this.repositoryItemTextEdit1;
            this.External_Notes.FieldName = "External_Notes";
            this.External_Notes.Name = "External_Notes";
            this.External_Notes.Visible = true;
            this.External_Notes.VisibleIndex = 27;
            this.External_Notes.Width = 133;
            // 
            // Section_Header
            // 
            this.Section_Header.Caption = "Section Header";
            this.Section_Header.FieldName = "Section_Header";
            this.Section_Header.Name = "Section_Header";
            this.Section_Header.Visible = true;
            this.Section_Header.VisibleIndex = 29;
            this.Section_Header.Width = 83;
            // 
            // QA_Notes
            // 
            this.QA_Notes.Caption = "QA Notes";
            this.QA_Notes.ColumnEdit = this.repositoryItemTextEdit1;
            this.QA_Notes.FieldName = "QA_Notes";
            this.QA_Notes.Name = "QA_Notes";
            this.QA_Notes.Visible = true;
            this.QA_Notes.VisibleIndex = 28;
            this.QA_Notes.Width = 104;
            // 
            // Detail_ID
            // 
            this.Detail_ID.Caption = "Item ID (DB)";
            this.Detail_ID.FieldName = "Detail_ID";
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.Width = 70;
            // 
            // Status
            // 
            this.Status.Caption = "status";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.Visible = true;
            this.Status.VisibleIndex = 30;
            this.Status.Width = 39;
            // 
            // Date_Required
            // 
            this.Date_Required.Caption = "Return By";
            this.Date_Required.ColumnEdit = this.repositoryItemButtonEdit1;
            this.Date_Required.DisplayFormat.FormatString = "d";
            this.Date_Required.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Date_Required.FieldName = "Date_Required";
            this.Date_Required.Name = "Date_Required";
            this.Date_Required.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.Date_Required.Visible = true;
            this.Date_Required.VisibleIndex = 31;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // itemsCancelled
            // 
            this.itemsCancelled.Caption = "C";
            this.itemsCancelled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCancelled.FieldName = "Cancelled";
            this.itemsCancelled.Name = "itemsCancelled";
            this.itemsCancelled.OptionsColumn.ReadOnly = true;
            this.itemsCancelled.ToolTip = "Cancelled";
            this.itemsCancelled.Visible = true;
            this.itemsCancelled.VisibleIndex = 32;
            this.itemsCancelled.Width = 22;
            // 
            // Quoted_By_Name
            // 
            this.Quoted_By_Name.Caption = "Quoted By";
            this.Quoted_By_Name.FieldName = "Quoted_By_Name ";
            this.Quoted_By_Name.Name = "Quoted_By_Name";
            this.Quoted_By_Name.Visible = true;
            this.Quoted_By_Name.VisibleIndex = 33;
            // 
            // Estimator_Name
            // 
            this.Estimator_Name.Caption = "Estimator";
            this.Estimator_Name.FieldName = "Estimator_Name";
            this.Estimator_Name.Name = "Estimator_Name";
            this.Estimator_Name.Visible = true;
            this.Estimator_Name.VisibleIndex = 34;
            // 
            // External_Notes1
            // 
            this.External_Notes1.Caption = "External Notes";
            this.External_Notes1.FieldName = "External_Notes1";
            this.External_Notes1.Name = "External_Notes1";
            this.External_Notes1.Visible = true;
            this.External_Notes1.VisibleIndex = 35;
            // 
            // Internal_Notes1
            // 
            this.Internal_Notes1.Caption = "Internal Notes (Header)";
            this.Internal_Notes1.FieldName = "Internal_Notes1";
            this.Internal_Notes1.Name = "Internal_Notes1";
            this.Internal_Notes1.Visible = true;
            this.Internal_Notes1.VisibleIndex = 36;
            // 
            // Quote_OT
            // 
            this.Quote_OT.Caption = "Quote OT";
            this.Quote_OT.FieldName = "Quote_OT";
            this.Quote_OT.Name = "Quote_OT";
            this.Quote_OT.Visible = true;
            this.Quote_OT.VisibleIndex = 37;
            // 
            // Quote_Client
            // 
            this.Quote_Client.Caption = "Quote Client";
            this.Quote_Client.FieldName = "Quote_Client";
            this.Quote_Client.Name = "Quote_Client";
            this.Quote_Client.Visible = true;
            this.Quote_Client.VisibleIndex = 38;
            // 
            // Quote_Rep_Code
            // 
            this.Quote_Rep_Code.Caption = "Quote_Rep_Code";
            this.Quote_Rep_Code.FieldName = "Quote_Rep_Code";
            this.Quote_Rep_Code.Name = "Quote_Rep_Code";
            this.Quote_Rep_Code.Visible = true;
            this.Quote_Rep_Code.VisibleIndex = 39;
            // 
            // Internal_Contact
            // 
            this.Internal_Contact.Caption = "Internal Contact";
            this.Internal_Contact.FieldName = "Int_Contact_Name";
            this.Internal_Contact.Name = "Internal_Contact";
            this.Internal_Contact.Visible = true;
            this.Internal_Contact.VisibleIndex = 40;
            // 
            // QuoteTo_Type
            // 
            this.QuoteTo_Type.Caption = "Quote To Type";
            this.QuoteTo_Type.FieldName = "QuoteTo_Type";
            this.QuoteTo_Type.Name = "QuoteTo_Type";
            this.QuoteTo_Type.Visible = true;
            this.QuoteTo_Type.VisibleIndex = 41;
            // 
            // QuoteTo_ID
            // 
            this.QuoteTo_ID.Caption = "QuoteTo_ID";
            this.QuoteTo_ID.FieldName = "QuoteTo_ID";
            this.QuoteTo_ID.Name = "QuoteTo_ID";
            this.QuoteTo_ID.Visible = true;
            this.QuoteTo_ID.VisibleIndex = 42;
            // 
            // QuoteToContact_ID
            // 
            this.QuoteToContact_ID.Caption = "QuoteToContact_ID";
            this.QuoteToContact_ID.FieldName = "QuoteToContact_ID";
            this.QuoteToContact_ID.Name = "QuoteToContact_ID";
            this.QuoteToContact_ID.Visible = true;
            this.QuoteToContact_ID.VisibleIndex = 43;
            // 
            // DeliverTo_Type
            // 
            this.DeliverTo_Type.Caption = "DeliverTo_Type";
            this.DeliverTo_Type.FieldName = "DeliverTo_Type";
            this.DeliverTo_Type.Name = "DeliverTo_Type";
            this.DeliverTo_Type.Visible = true;
            this.DeliverTo_Type.VisibleIndex = 44;
            // 
            // DeliverTo_ID
            // 
            this.DeliverTo_ID.Caption = "DeliverTo_ID";
            this.DeliverTo_ID.FieldName = "DeliverTo_ID";
            this.DeliverTo_ID.Name = "DeliverTo_ID";
            this.DeliverTo_ID.Visible = true;
            this.DeliverTo_ID.VisibleIndex = 45;
            // 
            // DeliverToContact_ID
            // 
            this.DeliverToContact_ID.Caption = "DeliverToContact_ID";
            this.DeliverToContact_ID.FieldName = "DeliverToContact_ID";
            this.DeliverToContact_ID.Name = "DeliverToContact_ID";
            this.DeliverToContact_ID.Visible = true;
            this.DeliverToContact_ID.VisibleIndex = 46;
            // 
            // DeliveryTime
            // 
            this.DeliveryTime.Caption = "DeliveryTime";
            this.DeliveryTime.FieldName = "DeliveryTime";
            this.DeliveryTime.Name = "DeliveryTime";
            this.DeliveryTime.Visible = true;
            this.DeliveryTime.VisibleIndex = 47;
            // 
            // Created_By
            // 
            this.Created_By.Caption = "Created By";
            this.Created_By.FieldName = "Created_By";
            this.Created_By.Name = "Created_By";
            this.Created_By.Visible = true;
            this.Created_By.VisibleIndex = 48;
            // 
            // Created_On
            // 
            this.Created_On.Caption = "Created On";
            this.Created_On.FieldName = "Created_On";
            this.Created_On.Name = "Created_On";
            this.Created_On.Visible = true;
            this.Created_On.VisibleIndex = 49;
            // 
            // Modified_By
            // 
            this.Modified_By.Caption = "Modified_By";
            this.Modified_By.FieldName = "Modified_By";
            this.Modified_By.Name = "Modified_By";
            this.Modified_By.Visible = true;
            this.Modified_By.VisibleIndex = 50;
            // 
            // Modified_On
            // 
            this.Modified_On.Caption = "Modified On";
            this.Modified_On.FieldName = "Modified_On";
            this.Modified_On.Name = "Modified_On";
            this.Modified_On.Visible = true;
            this.Modified_On.VisibleIndex = 51;
            // 
            // Hide_Total
            // 
            this.Hide_Total.Caption = "Hide Total";
            this.Hide_Total.FieldName = "Hide_Total";
            this.Hide_Total.Name = "Hide_Total";
            this.Hide_Total.Visible = true;
            this.Hide_Total.VisibleIndex = 52;
            // 
            // Typed_Address
            // 
            this.Typed_Address.Caption = "Typed Address";
            this.Typed_Address.FieldName = "Typed_Address";
            this.Typed_Address.Name = "Typed_Address";
            this.Typed_Address.Visible = true;
            this.Typed_Address.VisibleIndex = 53;
            // 
            // Currency_Used
            // 
            this.Currency_Used.Caption = "Currency";
            this.Currency_Used.FieldName = "Currency";
            this.Currency_Used.Name = "Currency_Used";
            this.Currency_Used.Visible = true;
            this.Currency_Used.VisibleIndex = 54;
            // 
            // Quote_Company
            // 
            this.Quote_Company.Caption = "Quote_Company";
            this.Quote_Company.FieldName = "Quote_Company";
            this.Quote_Company.Name = "Quote_Company";
            this.Quote_Company.Visible = true;
            this.Quote_Company.VisibleIndex = 55;
            // 
            // Conversion_Rate_
            // 
            this.Conversion_Rate_.Caption = "Conversion Rate";
            this.Conversion_Rate_.FieldName = "Conversion_Rate";
            this.Conversion_Rate_.Name = "Conversion_Rate_";
            this.Conversion_Rate_.Visible = true;
            this.Conversion_Rate_.VisibleIndex = 56;
            // 
            // Man_Qty
            // 
            this.Man_Qty.Caption = "Man Qty";
            this.Man_Qty.FieldName = "Man_Qty";
            this.Man_Qty.Name = "Man_Qty";
            this.Man_Qty.Visible = true;
            this.Man_Qty.VisibleIndex = 57;
            // 
            // Quote_Authorised
            // 
            this.Quote_Authorised.Caption = "Quote_Authorised";
            this.Quote_Authorised.FieldName = "Quote_Authorised";
            this.Quote_Authorised.Name = "Quote_Authorised";
            this.Quote_Authorised.Visible = true;
            this.Quote_Authorised.VisibleIndex = 58;
            // 
            // Converted_PF_ID
            // 
            this.Converted_PF_ID.Caption = "Converted PFID";
            this.Converted_PF_ID.FieldName = "Converted_PF_ID";
            this.Converted_PF_ID.Name = "Converted_PF_ID";
            this.Converted_PF_ID.Visible = true;
            this.Converted_PF_ID.VisibleIndex = 59;
            // 
            // Converted_SO_ID
            // 
            this.Converted_SO_ID.Caption = "Converted SOID";
            this.Converted_SO_ID.FieldName = "Converted_SO_ID";
            this.Converted_SO_ID.Name = "Converted_SO_ID";
            this.Converted_SO_ID.Visible = true;
            this.Converted_SO_ID.VisibleIndex = 60;
            // 
            // Quote_Organisation
            // 
            this.Quote_Organisation.Caption = "Quote_Organisation";
            this.Quote_Organisation.FieldName = "Quote_Organisation";
            this.Quote_Organisation.Name = "Quote_Organisation";
            this.Quote_Organisation.Visible = true;
            this.Quote_Organisation.VisibleIndex = 61;
            // 
            // Batch_Qty_Count
            // 
            this.Batch_Qty_Count.Caption = "Batch_Qty_Count";
            this.Batch_Qty_Count.FieldName = "Batch_Qty_Count";
            this.Batch_Qty_Count.Name = "Batch_Qty_Count";
            // 
            // lblLoading
            // 
            this.lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(533, 332);
            this.lblLoading.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(265, 20);
            this.lblLoading.TabIndex = 21;
            this.lblLoading.Text = "Loading Records, Please Wait...";
            this.lblLoading.Visible = false;
            // 
            // frmQuotingSalesEnquiriesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1331, 684);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.easySQLSearchStringBuilder1);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmQuotingSalesEnquiriesList";
            this.Text = "Quoting - Sales Enquiries List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQuotingSalesEnquiriesList_FormClosing);
            this.Load += new System.EventHandler(this.frmQuotingSalesEnquiriesList_Load);
            this.Shown += new System.EventHandler(this.frmQuotingSalesEnquiriesList_Shown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlFilters.ResumeLayout(false);
            this.gbFilterByEstimator.ResumeLayout(false);
            this.gbFilterByEstimator.PerformLayout();
            this.gbFilterByCustomer.ResumeLayout(false);
            this.gbFilterByCustomer.PerformLayout();
            this.gbFilterByStatus.ResumeLayout(false);
            this.contextMenuStripGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox gbFilterByEstimator;
        private System.Windows.Forms.GroupBox gbFilterByCustomer;
        private System.Windows.Forms.GroupBox gbFilterByStatus;
        /// <summary>
        /// Checked by default, so the first load has no status clause. It has no branch in
        /// getFilterType.
        /// </summary>
        private System.Windows.Forms.RadioButton rbFilterAllStatuses;
        private System.Windows.Forms.RadioButton rbFilterDeclinedToQuote;
        private System.Windows.Forms.RadioButton rbFilterUnsuccessful;
        private System.Windows.Forms.RadioButton rbFilterSuccessful;
        private System.Windows.Forms.RadioButton rbFilterOnHold;
        private System.Windows.Forms.RadioButton rbFilterEstimated;
        private System.Windows.Forms.RadioButton rbFilterInProgress;
        private System.Windows.Forms.RadioButton rbFilterNotEstimated;
        private System.Windows.Forms.Button btnSelectEstimator;
        /// <summary>
        /// Tag holds the selected Personnel_ID, or "" after clearing. The text is for display only.
        /// </summary>
        private System.Windows.Forms.TextBox txtEstimator;
        private System.Windows.Forms.Button btnClearCustomer;
        private System.Windows.Forms.Button btnSelectCustomer;
        /// <summary>
        /// Tag holds the selected company ID, or "" after clearing. getFilterType reads only the
        /// Tag.
        /// </summary>
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripMenuItem setAsOnHoldHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsSuccessfulSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsUnsuccessfulUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem declinedToQuoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem setAsEstimatedCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsNotEstimatedNToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem addPartDetailsToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.Panel pnlFilters;
        /// <summary>
        /// Clear button for the estimator filter, handled by button1_Click.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// Builds the search portion of the query from its registered columns and raises
        /// updateRequested to trigger a reload.
        /// </summary>
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Date;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_ID;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_Type;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_Name;
        private DevExpress.XtraGrid.Columns.GridColumn Reference;
        private DevExpress.XtraGrid.Columns.GridColumn Currency;
        private DevExpress.XtraGrid.Columns.GridColumn Conversion_Rate;
        private DevExpress.XtraGrid.Columns.GridColumn Line_No;
        /// <summary>
        /// Bound to the "Qty" field. Double-clicking it opens the batch quantities, and it is
        /// underlined when Batch_Qty_Count is positive.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn itemsQty;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Code;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Issue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn Files;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraGrid.Columns.GridColumn Base_Price;
        /// <summary>
        /// Holds the markup fraction computed in loadRecordsCore, shown with the P2 format as a
        /// percentage.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Discount;
        private DevExpress.XtraGrid.Columns.GridColumn Unit_Price;
        private DevExpress.XtraGrid.Columns.GridColumn UOM;
        private DevExpress.XtraGrid.Columns.GridColumn Net_Price;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Code;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Amount;
        private DevExpress.XtraGrid.Columns.GridColumn Gross_Value;
        private DevExpress.XtraGrid.Columns.GridColumn External_Reference;
        private DevExpress.XtraGrid.Columns.GridColumn Free_Issue_Material;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Hide;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_Description;
        private DevExpress.XtraGrid.Columns.GridColumn Internal_Notes;
        private DevExpress.XtraGrid.Columns.GridColumn External_Notes;
        private DevExpress.XtraGrid.Columns.GridColumn Section_Header;
        private DevExpress.XtraGrid.Columns.GridColumn QA_Notes;
        /// <summary>
        /// Hidden key column. Status updates, estimate lookups and the batch form all use its value
        /// as the tblQuoteDetails key.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Detail_ID;
        /// <summary>
        /// Holds the status code that gridView1_RowCellStyle uses for colouring and that
        /// updateLineStatus rewrites after a successful update.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Required;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn Quoted_By_Name;
        private DevExpress.XtraGrid.Columns.GridColumn Estimator_Name;
        /// <summary>
        /// The renamed detail-level External_Notes from the joined SELECT. The declined-to-quote
        /// reason and estimate notes are written here.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn External_Notes1;
        private DevExpress.XtraGrid.Columns.GridColumn Internal_Notes1;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_OT;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Client;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Rep_Code;
        private DevExpress.XtraGrid.Columns.GridColumn Internal_Contact;
        private DevExpress.XtraGrid.Columns.GridColumn QuoteTo_Type;
        private DevExpress.XtraGrid.Columns.GridColumn QuoteTo_ID;
        private DevExpress.XtraGrid.Columns.GridColumn QuoteToContact_ID;
        private DevExpress.XtraGrid.Columns.GridColumn DeliverTo_Type;
        private DevExpress.XtraGrid.Columns.GridColumn DeliverTo_ID;
        private DevExpress.XtraGrid.Columns.GridColumn DeliverToContact_ID;
        private DevExpress.XtraGrid.Columns.GridColumn DeliveryTime;
        private DevExpress.XtraGrid.Columns.GridColumn Created_By;
        private DevExpress.XtraGrid.Columns.GridColumn Created_On;
        private DevExpress.XtraGrid.Columns.GridColumn Modified_By;
        private DevExpress.XtraGrid.Columns.GridColumn Modified_On;
        private DevExpress.XtraGrid.Columns.GridColumn Hide_Total;
        private DevExpress.XtraGrid.Columns.GridColumn Typed_Address;
        private DevExpress.XtraGrid.Columns.GridColumn Currency_Used;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Company;
        private DevExpress.XtraGrid.Columns.GridColumn Conversion_Rate_;
        private DevExpress.XtraGrid.Columns.GridColumn Man_Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Authorised;
        private DevExpress.XtraGrid.Columns.GridColumn Converted_PF_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Converted_SO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_Organisation;
        /// <summary>
        /// Hidden count of batch enquiry rows for the line, used only to style the Qty cell.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Batch_Qty_Count;
        private System.Windows.Forms.ToolStripMenuItem loadGridLayoutToolStripMenuItem;
        /// <summary>
        /// Shown by loadRecords for the duration of a reload and hidden in its finally block.
        /// </summary>
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
    }
}

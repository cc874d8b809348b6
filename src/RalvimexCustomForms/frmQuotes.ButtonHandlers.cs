/*
 * Handles the quote form's buttons, menu items and note double-clicks. Each handler opens a dialog
 * or child window and then brings the form back in line with the database. Many handlers call
 * saveRecord first when changesMade is set, so the dialog works on the stored quote. Several call
 * loadRecord with currentQuoteHeader.Quote_ID afterwards, so the header and grid show what the
 * dialog wrote. Line selection is held in the "Selected" column of the line rows, read either from
 * dt or from gridView1. The attachment and linked-event buttons turn yellow when the database
 * holds such records for the quote.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using NORNEREN.DateKeeper;
using NORNEREN.frmDirectory;
using NORNEREN.frmImport;
using NORNEREN.frmPurchasing;
using NORNEREN.frmQuoting;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSpellChecker;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// Opens the email window for the quote-to address. When the window reports a sent email, a
        /// tblEmails_Objects row is saved that ties the email's ID to this quote.
        /// </summary>
        private void btnEmailQuoteEmail_Click(object sender, EventArgs e)
        {
            // Only the typed address decides whether the window opens. A chosen contact with a
            // blank address still ends at the message box.
            if (txtQuoteToEmail.Text != "")
            {
                frmSendEmail fsm = new frmSendEmail();
                fsm.messageTo = txtQuoteToEmail.Text;
                fsm.messageSubject = "";
                fsm.messageBody = "";
                // relatedCompany is filled only for company-addressed quotes, where QuoteTo_ID is
                // a company ID. For any other type it keeps the email window's own default.
                if (currentQuoteHeader.QuoteTo_Type == "Company")
                {
                    fsm.relatedCompany = currentQuoteHeader.QuoteTo_ID;
                }

                // A selected value of 0 counts as no contact, the same as no selection, so
                // relatedContact is then left unset.
                if ((cmbQuoteToContact.SelectedValue != null) && (Convert.ToInt32(cmbQuoteToContact.SelectedValue) != 0))
                {
                    fsm.relatedContact = Convert.ToInt32(cmbQuoteToContact.SelectedValue);
                }
                // ShowDialog blocks until the email window closes, so emailSent and emailID are
                // read only after the user has finished there.
                fsm.ShowDialog();
                if (fsm.emailSent)
                {
                    // The link row records Object_Type "Quote", the quote's ID, the source table
                    // name and the email ID the window reported.
                    tblEmails_Objects te = new tblEmails_Objects();
                    te.Object_Type = "Quote";
                    te.Object_ID = currentQuoteHeader.Quote_ID;
                    te.Source_Table = "tblEmails";
                    te.Email_ID = fsm.emailID;
                    te.Save();
                }
            }
            else {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        /// <summary>
        /// Works like the quote-to email handler but reads the delivery address, DeliverTo_Type,
        /// DeliverTo_ID and cmbDeliveryContact. The saved link still uses Object_Type "Quote" and
        /// the quote's own ID, so delivery emails are filed against the same quote.
        /// </summary>
        private void btnEmailDeliveryEmail_Click(object sender, EventArgs e)
        {
            if (txtDeliveryToEmail.Text != "")
            {
                frmSendEmail fsm = new frmSendEmail();
                fsm.messageTo = txtDeliveryToEmail.Text;
                fsm.messageSubject = "";
                fsm.messageBody = "";
                if (currentQuoteHeader.DeliverTo_Type == "Company")
                {
                    fsm.relatedCompany = currentQuoteHeader.DeliverTo_ID;
                }

                if ((cmbDeliveryContact.SelectedValue != null) && (Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0))
                {
                    fsm.relatedContact = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                }
                fsm.ShowDialog();
                if (fsm.emailSent)
                {
                    tblEmails_Objects te = new tblEmails_Objects();
                    te.Object_Type = "Quote";
                    te.Object_ID = currentQuoteHeader.Quote_ID;
                    te.Source_Table = "tblEmails";
                    te.Email_ID = fsm.emailID;
                    te.Save();
                }
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        /// <summary>
        /// Lets the user pick a contact of the organisation whose ID is held in
        /// txtOrganisation.Tag. A returned ID of 0 means nothing was picked and the combo is left
        /// alone.
        /// </summary>
        private void btnDDQuoteToContact_Click(object sender, EventArgs e)
        {
            if (txtOrganisation.Tag != null)
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup scl = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                scl.ShowDialog();
                if (scl.selectedContactID != 0)
                {
                    // The combo is repopulated before SelectedValue is set. A ComboBox only
                    // selects a value that one of its bound items carries.
                    loadContactsIntoComboBox(cmbQuoteToContact, dtContacts);
                    cmbQuoteToContact.SelectedValue = scl.selectedContactID;
                }
            }
        }

        /// <summary>
        /// Same flow as the quote-to contact lookup, but it fills cmbDeliveryContact from
        /// dtDeliveryContacts. The lookup is still scoped to the organisation in
        /// txtOrganisation.Tag.
        /// </summary>
        private void btnDDDeliverToContact_Click(object sender, EventArgs e)
        {
            if (txtOrganisation.Tag != null)
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup scl = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                scl.ShowDialog();
                if (scl.selectedContactID != 0)
                {
                    loadContactsIntoComboBox(cmbDeliveryContact, dtDeliveryContacts);
                    cmbDeliveryContact.SelectedValue = scl.selectedContactID;
                }
            }
        }

        /// <summary>
        /// Opens the directory record behind the quote-to party as a modeless MDI child beside this
        /// form. The record ID is the string in txtQuoteToAddress.Tag, and nothing opens while that
        /// Tag is null.
        /// </summary>
        private void btnDDQuoteTo_Click(object sender, EventArgs e)
        {
            if (cmbQuoteTo.Text != "")
            {
                // Only the two company choices open the company window. Every other non-empty
                // combo text is treated as a contact and opens the contacts window.
                if (cmbQuoteTo.Text == "Use Company" || cmbQuoteTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtQuoteToAddress.Tag != null)
                    {
                        frmDirectoryCompanies fdc = new frmDirectoryCompanies("nosearch");
                        fdc.loadCompanyRecord(txtQuoteToAddress.Tag.ToString());
                        fdc.MdiParent = this.MdiParent;
                        fdc.Show();
                    }
                }
                else
                {
                    if (txtQuoteToAddress.Tag != null)
                    {
                        frmDirectoryContacts fdc = new frmDirectoryContacts(null, false, 0);
                        fdc.loadContactRecord(txtQuoteToAddress.Tag.ToString());
                        fdc.MdiParent = this.MdiParent;
                        fdc.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the quote-to handler for the delivery party. "Use Typed Address" is excluded as
        /// well, so only company or contact choices open a directory window.
        /// </summary>
        private void btnDDDeliverTo_Click(object sender, EventArgs e)
        {
            if (cmbDeliverTo.Text != "" && cmbDeliverTo.Text != "Use Typed Address")
            {
                if (cmbDeliverTo.Text == "Use Company" || cmbDeliverTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtDeliverToAddress.Tag != null)
                    {
                        frmDirectoryCompanies fdc = new frmDirectoryCompanies("nosearch");
                        fdc.loadCompanyRecord(txtDeliverToAddress.Tag.ToString());
                        fdc.MdiParent = this.MdiParent;
                        fdc.Show();
                    }
                }
                else
                {
                    if (txtDeliverToAddress.Tag != null)
                    {
                        frmDirectoryContacts fdc = new frmDirectoryContacts(null, false, 0);
                        fdc.loadContactRecord(txtDeliverToAddress.Tag.ToString());
                        fdc.MdiParent = this.MdiParent;
                        fdc.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Applies one list of batch quantities to every selected line. For each selected line, the
        /// line's stored batch enquiries are deleted. A hidden batch-details form is then loaded
        /// for the line, one row per quantity is appended and each grid row is recalculated. The
        /// details form's closing handler then runs before the form is closed. The quote is
        /// reloaded at the end.
        /// </summary>
        private void btnBatchQtys_Click(object sender, EventArgs e)
        {
            // Pending edits are saved first so the batch-details forms load the stored lines.
            if (changesMade)
            {
               saveRecord();
            }
            // zeroLines stays true unless some row's Selected is true. The loop stops at the first
            // selected row it finds.
            bool zeroLines = true;
            foreach (DataRow row in dt.Rows)
            {
                if (Convert.ToBoolean(row["Selected"]))
                {
                    zeroLines = false;
                    break;
                }
            }

            if (!zeroLines)
            {
                frmDefineBatchQtysPopup frmDefineBatchQtysPopup = new frmDefineBatchQtysPopup();
                frmDefineBatchQtysPopup.ShowDialog();
                if (frmDefineBatchQtysPopup.okClicked)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (Convert.ToBoolean(row["Selected"]))
                        {
                            try
                            {
                                // Removing the old rows makes the popup's list replace the line's
                                // quantities instead of adding to them. Any exception from the
                                // delete is caught and ignored, and the line is still processed.
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + Convert.ToInt32(row["itemsItemID"]).ToString());
                            }
                            catch
                            {

                            }

                            // The details form is never shown. dontShowFormOnLoad is set before
                            // its load handler is called directly with null arguments, which fills
                            // dtBatchQtys and dgvBatchQtys for the line.
                            frmQuoteBatchQtyDetails frmBatchQtyDetails = new frmQuoteBatchQtyDetails(Convert.ToInt32(row["itemsItemID"]), row["itemsProductCode"].ToString(), false, 0);
                            frmBatchQtyDetails.dontShowFormOnLoad = true;
                            frmBatchQtyDetails.frmBatchQtyDetails_Load(null, null);

                            foreach (DataGridViewRow dgvRow in frmDefineBatchQtysPopup.dgvQtys.Rows)
                            {
                                // The grid's new-row placeholder is skipped. Text that does not
                                // parse leaves fQty at 0: "250" adds a row of 250, while "abc"
                                // adds a row of 0.
                                if (!dgvRow.IsNewRow)
                                {
                                    Double fQty = 0;
                                    Double.TryParse(dgvRow.Cells["Qty"].Value.ToString(), out fQty);
                                    DataRow dr = frmBatchQtyDetails.dtBatchQtys.NewRow();
                                    dr["Batch_Qty"] = fQty;
                                    frmBatchQtyDetails.dtBatchQtys.Rows.Add(dr);
                                    // Setting changesMade on the details form flags its rows as
                                    // edited before its closing handler runs.
                                    frmBatchQtyDetails.changesMade = true;
                                }
                            }

                            // Each grid row of the details form goes through calcRowValues and
                            // then calcCalcPrice, in that order, before anything is stored.
                            foreach (DataGridViewRow dgvRow in frmBatchQtyDetails.dgvBatchQtys.Rows)
                            {
                                frmBatchQtyDetails.calcRowValues(dgvRow);
                                frmBatchQtyDetails.calcCalcPrice(dgvRow);
                            }

                            // The closing handler is called by hand with null arguments, so its
                            // closing-time work runs for a form that was never displayed.
                            frmBatchQtyDetails.frmBatchQtyDetails_FormClosing(null, null);
                            frmBatchQtyDetails.Close();

                            
                        }
                    }
                }
                MessageBox.Show("Batch Qty's Updated!");
                // The reload shows the batch data written for each line.
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }
            else {
                MessageBox.Show("No Lines Selected! Please select which lines you want to set Batch Qty's for first.");
            }
            
        }

        /// <summary>
        /// Attachments are filed under the pattern "(Q-&lt;id&gt;-%". For quote 57 that is "(Q-57-%",
        /// which does not match 570 or 5701.
        /// </summary>
        private void btnAttachments_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            // The flag is tested again after saveRecord, so the attachments dialog opens only once
            // the save has cleared it. If changesMade is still set, nothing opens.
            if (!changesMade)
            {
                frmAttachments frmAttachments = new frmAttachments("(Q-" + currentQuoteHeader.Quote_ID.ToString() + "-%", true, "Quote", "Quote Attachment", false);
                frmAttachments.ShowDialog();
                frmAttachments.Dispose();

                // The count is taken again with the same pattern after the dialog closes. Yellow
                // marks one or more attachments; otherwise the button takes btnClearInternal's
                // colour as its plain look.
                if (Common.getAttachmentCount("(Q-" + currentQuoteHeader.Quote_ID.ToString() + "-%", true, false, false, "Quote") > 0)
                {
                    btnAttachments.BackColor = Color.Yellow;
                }
                else
                {
                    btnAttachments.BackColor = btnClearInternal.BackColor;
                }
            }
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void dgvLineItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Writes the product attachment count of one line into its itemsFiles column as text. The
        /// line is the given DataRow, or the gridView1 row at rowHandle when none is given. Lines
        /// whose product code is DBNull or blank are left untouched. A product with three
        /// attachments gives "3", and one with none gives "0".
        /// </summary>
        private void getAttachmentsCount(int rowHandle, DataRow Row = null)
        {
            DataRow dr;

            if (Row == null)
            {
                dr = gridView1.GetDataRow(rowHandle);
            }
            else {
                dr = Row;
            }
            
            if (dr["itemsProductCode"] != DBNull.Value && dr["itemsProductCode"].ToString() != "")
            {
                // The count is looked up by product code together with issue level, so two issue
                // levels of the same code can show different counts.
                int attachments = Common.getProductsAttachmentsCount(dr["itemsProductCode"].ToString(), dr["itemsIssueLevel"].ToString(), false, false);
                if (attachments != 0)
                {
                    dr["itemsFiles"] = attachments.ToString();
                }
                else
                {
                    dr["itemsFiles"] = "0";
                }
            }
        }

        private void dgvLineItems_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            
        }

        /// <summary>
        /// Passes the quote-to telephone text to Communications.dialNumber. Nothing happens when
        /// the box is blank.
        /// </summary>
        private void btnDialQuoteNumber_Click(object sender, EventArgs e)
        {
            if (txtQuoteToTelephone.Text != "")
            {
                Communications.dialNumber(txtQuoteToTelephone.Text);
            }
        }

        private void btnDialDeliveryNumber_Click(object sender, EventArgs e)
        {
            if (txtDeliveryToTelephone.Text != "")
            {
                Communications.dialNumber(txtDeliveryToTelephone.Text);
            }
        }

        /// <summary>
        /// Opens the product window on its sales history tab for the focused line. A handle of -1
        /// or less means no data row has focus. The product key joins code and issue level with
        /// "+", so code "ABC12" at issue "B" becomes "ABC12+B".
        /// </summary>
        private void showProductSalesHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                // The key is checked in tblProducts first. A line whose product is not stored gets
                // the message box instead of an empty product window.
                if (Session.DefaultSession.GetObjectByKey<tblProducts>(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString()) != null)
                {
                    frmProducts frmProducts = new frmProducts("");
                    frmProducts.recordToLoad = gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString();
                    // recordToLoad and the selected tab are set before Show, so the window opens
                    // on that product and tab.
                    frmProducts.tabControl1.SelectedTab = frmProducts.tabControl1.TabPages["tpSalesHistory"];
                    frmProducts.MdiParent = this.MdiParent;
                    frmProducts.Show();
                }
                else
                {
                    MessageBox.Show("Product is not in DB! No history is stored!");
                }
            }
        }

        /// <summary>
        /// Collects the IDs of the selected lines and passes them to the shop-floor loading
        /// estimate dialog. Pending edits are saved first.
        /// </summary>
        private void btnEstimateProjectSFL_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            // The first pass only counts selected rows, so the ID array can be created at its
            // exact size. For example, five rows with the second and fourth selected give a count
            // of 2.
            int lCounter = 0;
            // DataRowCount and GetDataRow walk the data rows as the view currently holds them. IDs
            // come out in grid order, and rows the view leaves out are not counted.
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow row = gridView1.GetDataRow(i);
                if (row["Selected"].ToString() == "True")
                {
                    lCounter += 1;
                }
            }

            if (lCounter > 0)
            {
                int[] lineIds = new int[lCounter];
                int lCounterTwo = 0;
                for (int i = 0; i < gridView1.DataRowCount; i++)
                {
                    DataRow row = gridView1.GetDataRow(i);

                        if (row["Selected"].ToString() == "True")
                        {
                        // The cast unboxes the cell, so it requires the column to hold Int32
                        // values.
                        lineIds[lCounterTwo] = (int)row["ItemsItemID"];
                            lCounterTwo += 1;
                        }
                    }

                frmEstimatedProjectedShopFloorLoading fpl = new frmEstimatedProjectedShopFloorLoading(lineIds);
                // The estimate window is made 100 pixels narrower than this form.
                fpl.Width = this.Width - 100;
                fpl.ShowDialog();
            }
            else {
                MessageBox.Show("No lines selected..!");
            }
            
        }

        /// <summary>
        /// Saves pending edits and runs the import tool for this form name and quote ID. The quote
        /// is then reloaded whether or not anything was imported.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            NORNEREN.frmImport.frmImportTool frmImportTool = new NORNEREN.frmImport.frmImportTool(this.Name, currentQuoteHeader.Quote_ID.ToString(), false);
            frmImportTool.ShowDialog();
            loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }

        /// <summary>
        /// Marks every data row of the view as selected. Only rows within DataRowCount are touched.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow row = gridView1.GetDataRow(i);
                row["Selected"] = true;
            }
        }

        /// <summary>
        /// Clears the selection on every data row of the view, the reverse of the select-all
        /// handler.
        /// </summary>
        private void btnDeslectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow row = gridView1.GetDataRow(i);
                row["Selected"] = false;
            }
        }

        /// <summary>
        /// Colours the linked events button yellow when tblEvents_Quotes holds one or more rows for
        /// the quote ID. Otherwise the button takes btnImport's colour as its plain look. If the
        /// query throws, the exception is swallowed and the colour stays as it was.
        /// </summary>
        private void checkLinkedEventsExist(int ID)
        {
            try
            {
                int Counter = (int)session.ExecuteScalar("SELECT COUNT(*) FROM tblEvents_Quotes WHERE Quote_ID =" + ID.ToString());

                if (Counter > 0)
                {
                    btnLinkedEvents.BackColor = Color.Yellow;
                }
                else
                {
                    btnLinkedEvents.BackColor = btnImport.BackColor;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the linked events dialog for this quote, passing company and contact IDs derived
        /// from the quote-to party. The button colour is refreshed afterwards.
        /// </summary>
        private void btnLinkedEvents_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            int companyID = 0;
            int contactID = 0;

            // A company-addressed quote passes its company and its quote-to contact. A
            // contact-addressed quote passes that contact with company 0. Any other type passes 0
            // for both IDs.
            if (currentQuoteHeader.QuoteTo_Type == "Company")
            {
                companyID = currentQuoteHeader.QuoteTo_ID;
                contactID = currentQuoteHeader.QuoteToContact_ID;
            }

            if (currentQuoteHeader.QuoteTo_Type == "Contact")
            {
                contactID = currentQuoteHeader.QuoteTo_ID;
            }

            frmObjectLinkedEvents fole = new frmObjectLinkedEvents(this.Name, currentQuoteHeader.Quote_ID.ToString(), companyID, contactID);
            fole.ShowDialog();
            checkLinkedEventsExist(currentQuoteHeader.Quote_ID);
        }

        /// <summary>
        /// Flips the bottom panel's visibility on each click.
        /// </summary>
        private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
        {
            if (pnlBottom.Visible)
            {
                pnlBottom.Visible = false;
            }
            else {
                pnlBottom.Visible = true;
            }
        }

        /// <summary>
        /// Toggles the search form's filter on the quote-to party, with the search form's checkbox
        /// read as the filter's current state. When it is off, the filter is applied and the search
        /// form's current quote_ID is loaded. The button then shows a cross; when the filter is
        /// removed, it shows the funnel again.
        /// </summary>
        private void btnFilterInvoiceAddress_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
        
            if (!searchQuotes.cbFilterCompany.Checked)
            {
                searchQuotes.applyCCPFilter(currentQuoteHeader.QuoteTo_Type, currentQuoteHeader.QuoteTo_ID);
                loadRecord(searchQuotes.quote_ID);
                btnFilterInvoiceAddress.Image = Properties.Resources.cross;
            }
            else
            {
                searchQuotes.removeCCPFilter();
                btnFilterInvoiceAddress.Image = Properties.Resources.Funnel_icon;
            }
        }

        /// <summary>
        /// Copies the selected lines, with their BOM and routing rows, onto a quote picked in the
        /// search window. Nothing is copied when the search window returns an empty quote_ID.
        /// </summary>
        private void btnCopyLineItems_Click(object sender, EventArgs e)
        {
            frmSearchRalvimexQuotes frm = new frmSearchRalvimexQuotes(true);
            frm.ShowDialog();

            if (frm.quote_ID != "")
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Rows whose Selected value is DBNull are skipped before Convert.ToBoolean
                    // reads the column.
                    if (row["Selected"] != DBNull.Value && Convert.ToBoolean(row["Selected"]))
                    {
                        // Rows without a line number are not copied at all.
                        if (row["itemsItemNo"] != DBNull.Value && row["itemsItemNo"].ToString() != "")
                        {
                            tblQuoteDetails qd = new tblQuoteDetails();
                            qd.Quote_ID = Convert.ToInt32(frm.quote_ID);

                            if (row["itemsItemNo"].ToString() != "")
                            {
                                qd.Line_No = Convert.ToInt32(row["itemsItemNo"].ToString());
                            }

                            // Product code and issue level are set to empty strings when blank.
                            // Other text fields that are blank keep the new object's defaults.
                            if (row["itemsProductCode"].ToString() != "")
                            {

                                    qd.Product_Code = row["itemsProductCode"].ToString();

                            }
                            else
                            {
                                qd.Product_Code = "";
                            }

                            if (row["itemsIssueLevel"].ToString() != "")
                            {
                                
                                    qd.Issue_Level = row["itemsIssueLevel"].ToString();
                                
                            }
                            else
                            {
                                qd.Issue_Level = "";
                            }

                            if (row["itemsDescription"].ToString() != "")
                            {
                                qd.Description = row["itemsDescription"].ToString();
                            }

                            // DBNull.ToString() gives an empty string, so both DBNull and blank
                            // cells leave that field unset.
                            if (row["itemsQty"].ToString() != "")
                            {
                                qd.Qty = Convert.ToDouble(row["itemsQty"]);
                            }

                            if (row["itemsNetValue"].ToString() != "") {
                                qd.Net_Price = Convert.ToDouble(row["itemsNetValue"]);
                            }

                            if (row["itemsVATCode"].ToString() != "") {
                                qd.VAT_Code = Convert.ToInt32(row["itemsVATCode"]);
                            }

                            if (row["itemsVATAmount"].ToString() != "") {
                                qd.VAT_Amount = Convert.ToDouble(row["itemsVATAmount"]);
                            }

                            if (row["itemsBasePrice"].ToString() != "") {
                                qd.Base_Price = Convert.ToDouble(row["itemsBasePrice"]);
                            }

                            if (row["itemsUnitPrice"].ToString() != "") {
                                qd.Unit_Price = Convert.ToDouble(row["itemsUnitPrice"]);
                            }

                            if (row["itemsUOM"].ToString() != "") {
                                qd.UOM = row["itemsUOM"].ToString();
                            }

                            if (row["itemsGrossValue"].ToString() != "") {
                                qd.Gross_Value = Convert.ToDouble(row["itemsGrossValue"]);
                            }

                            if (row["itemsInternalNotes"].ToString() != "") {
                                qd.Internal_Notes = row["itemsInternalNotes"].ToString();
                            }

                            if (row["itemsExternalNotes"].ToString() != "")
                            {
                                qd.External_Notes = row["itemsExternalNotes"].ToString();
                            }

                            if (row["itemsExternalReference"].ToString() != "") {
                                qd.External_Reference = row["itemsExternalReference"].ToString();
                            }

                            // Status is copied only when it is "C". Any other status leaves the
                            // new line at its default.
                            if (row["status"].ToString() == "C") {
                                qd.Status = row["status"].ToString();
                            }

                            if (row["itemsNominalID"].ToString() != "") {
                                qd.Nominal_ID = row["itemsNominalID"].ToString();
                            }

                            if (row["itemsQANotes"].ToString() != "")
                            {
                                qd.QA_Notes = row["itemsQANotes"].ToString();
                            }

                            if (row["itemsSectionHeader"].ToString() != "")
                            {
                                qd.Section_Header = row["itemsSectionHeader"].ToString();
                            }

                            // These flags are copied only when the text reads "true" in any case.
                            // False, blank and DBNull values all leave the new line at its
                            // defaults.
                            if (row["itemsCCMP"].ToString().ToUpper() == "TRUE") {
                                qd.C_of_C_MP = Convert.ToBoolean(row["itemsCCMP"].ToString());
                            }

                            if (row["itemsCCM"].ToString().ToUpper() == "TRUE") {
                                qd.C_of_C_M = Convert.ToBoolean(row["itemsCCM"].ToString());
                            }

                            if (row["itemsCC"].ToString().ToUpper() == "TRUE") {
                                qd.C_of_C = Convert.ToBoolean(row["itemsCC"].ToString());
                            }

                            if (row["itemsCA"].ToString().ToUpper() == "TRUE") {
                                qd.C_of_A = Convert.ToBoolean(row["itemsCA"].ToString());
                            }

                            if (row["itemsT"].ToString().ToUpper() == "TRUE") {
                                qd.Testing = Convert.ToBoolean(row["itemsT"].ToString());
                            }

                            if (row["itemsFAIR"].ToString().ToUpper() == "TRUE") {
                                qd.FAIR = Convert.ToBoolean(row["itemsFAIR"].ToString());
                            }

                            if (row["itemsFreeIssueMaterial"].ToString().ToUpper() == "TRUE")
                            {
                                qd.Free_Issue_Material = Convert.ToBoolean(row["itemsFreeIssueMaterial"].ToString());
                            }

                            if (row["itemsHide"].ToString().ToUpper() == "TRUE")
                            {
                                qd.Hide = Convert.ToBoolean(row["itemsHide"].ToString());
                            }

                            // The new line is saved before its child rows so that qd.Detail_ID
                            // holds the key they point at.
                            DevExpress.Xpo.Session.DefaultSession.Save(qd);


                            //copy BOM
                            DevExpress.Xpo.Session tempSession = new DevExpress.Xpo.Session();
                            // A separate session on the default connection string is used to read
                            // the source line's BOM and routing rows.
                            tempSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                            using (XPCollection<tblQuoteEstimationBOMs> BOMs = new XPCollection<tblQuoteEstimationBOMs>(tempSession))
                            {
                                // The source rows are found by the copied line's itemsItemID. For
                                // example, ID 812 gives the criteria "Quote_Detail_ID = 812".
                                BOMs.CriteriaString = "Quote_Detail_ID = " + row["itemsItemID"].ToString();
                                BOMs.Load();
                                foreach (var BOM in BOMs)
                                {
                                    tblQuoteEstimationBOMs mp = new tblQuoteEstimationBOMs();
                                    // Each copy points at the new line's Detail_ID, while every
                                    // other field keeps the source row's value.
                                    mp.Quote_Detail_ID = qd.Detail_ID;
                                    mp.Component = BOM.Component;
                                    mp.Req_Product_Code = BOM.Req_Product_Code;
                                    mp.Req_Product_Description = BOM.Req_Product_Description;
                                    mp.Req_Product_Qty = BOM.Req_Product_Qty;
                                    mp.UOM = BOM.UOM;
                                    mp.Type = BOM.Type;
                                    mp.Notes = BOM.Notes;
                                    mp.External_Notes = BOM.External_Notes;
                                    mp.Routing_Stage = BOM.Routing_Stage;
                                    mp.Set_Batch_Cost = BOM.Set_Batch_Cost;
                                    mp.Cost_Price = BOM.Cost_Price;
                                    mp.Carriage_Price = BOM.Carriage_Price;
                                    mp.Percent_Mark_Up = BOM.Percent_Mark_Up;
                                    mp.Work_Center_ID = BOM.Work_Center_ID;
                                    mp.C_of_C = BOM.C_of_C;
                                    mp.C_of_A = BOM.C_of_A;
                                    mp.C_of_C_MP = BOM.C_of_C_MP;
                                    mp.Testing = BOM.Testing;
                                    mp.Supplier_ID = BOM.Supplier_ID;
                                    mp.PE_ID = BOM.PE_ID;
                                    mp.PE_IN = BOM.PE_IN;
                                    mp.Issue_Level = BOM.Issue_Level;
                                    mp.Alternative = BOM.Alternative;
                                    mp.Eco_Qty_Low = BOM.Eco_Qty_Low;
                                    mp.Eco_Qty_High = BOM.Eco_Qty_High;
                                    mp.Days = BOM.Days;
                                    mp.Nominal_ID = BOM.Nominal_ID;
                                    mp.Supplier_Part_No = BOM.Supplier_Part_No;
                                    mp.External_Notes = BOM.External_Notes;                                   
                                mp.Save();
                                }
                            }

                            //copy routings
                            using (XPCollection<tblQuoteEstimationRoutings> routings = new XPCollection<tblQuoteEstimationRoutings>(tempSession))
                            {
                                routings.CriteriaString = "Quote_Detail_ID = " + row["itemsItemID"].ToString();
                                routings.Load();
                                foreach (var routing in routings)
                                {
                                    tblQuoteEstimationRoutings mp = new tblQuoteEstimationRoutings();
                                    // Routing copies are tied to the new line the same way as the
                                    // BOM copies.
                                    mp.Quote_Detail_ID = qd.Detail_ID;
                                    mp.Stage = routing.Stage;
                                    mp.Description = routing.Description;
                                    mp.Notes = routing.Notes;
                                    mp.Bundle_Time = routing.Bundle_Time;
                                    mp.Prog_Minutes = routing.Prog_Minutes;
                                    mp.Set_Minutes = routing.Set_Minutes;
                                    mp.Run_Minutes = routing.Run_Minutes;
                                    mp.Work_Center_ID = routing.Work_Center_ID;
                                    mp.Hourly_Rate = routing.Hourly_Rate;
                                    mp.Piece_Work = routing.Piece_Work;
                                    mp.Use_Routing = routing.Use_Routing;
                                    mp.Tool_No = routing.Tool_No;
                                    mp.Prog_No = routing.Prog_No;
                                    mp.Alternative = routing.Alternative;
                                    mp.Eco_Qty_Low = routing.Eco_Qty_Low;
                                    mp.Eco_Qty_High = routing.Eco_Qty_High;
                                    mp.Save();
                                }
                            }
                        }
                    }
                }

                MessageBox.Show("Copy Complete");
                // The reload is of the current quote, not the target, so the copied lines appear
                // only when the target quote is opened.
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }
        }

        /// <summary>
        /// Edits the external notes in a larger popup. The popup's text is copied back however the
        /// popup was closed, and changesMade is set even if the text did not change.
        /// </summary>
        private void txtExternalNotes_DoubleClick(object sender, EventArgs e)
        {
            
            frmMultiLineTextPopup textPopup = new frmMultiLineTextPopup(false);
            textPopup.textBox1.Text = txtExternalNotes.Text;
            textPopup.ShowDialog();
            txtExternalNotes.Text = textPopup.textBox1.Text;
            textPopup.Dispose();
            changesMade = true;
        }

        /// <summary>
        /// Same popup edit for the internal notes, with the same write-back and change flag.
        /// </summary>
        private void txtInternalNotes_DoubleClick(object sender, EventArgs e)
        {
            
            frmMultiLineTextPopup textPopup = new frmMultiLineTextPopup(false);
            textPopup.textBox1.Text = txtInternalNotes.Text;
            textPopup.ShowDialog();
            txtInternalNotes.Text = textPopup.textBox1.Text;
            textPopup.Dispose();
            changesMade = true;
        }

        private void gotoProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Totals are recalculated after every cell edit in the line grid.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            calcTotals();
        }

        private void gridView1_Click(object sender, EventArgs e)
        {
           
        }

    }
}

/*
 * Handles the sales order form's authorise/unauthorise button, its contact lookup and clear
 * buttons, record search and first/previous/next/last navigation, and the line grid's new-row
 * defaults, double-click editors and price recalculation. Most actions first call saveRecord when
 * changesMade is set, and go on only if that flag is clear afterwards, so a failed save blocks
 * loading or authorising. Navigation shares one search form held in searchSalesOrders, which
 * supplies the next ID to load. Grid handlers read and write cells of the focused row, then hand
 * the DataRow to saveLineItem. They set suppression flags around programmatic cell changes, and
 * those flags are read by other grid handlers.
 */
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Drawing.Design;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.RalvimexCustomForms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Authorises or unauthorises the current order, depending on the button text. Line checks
        /// run only when authorising. Hard errors set exit and block the change. Warnings other than
        /// the VAT code 0 one (shown once) stop checking any further lines but leave exit false, so
        /// the change still goes ahead.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e)
        {
            //check po number
            if (txtPONo.Text == "")
            {
                // A PO number is required for both directions, so even unauthorising stops here
                // when the box is empty.
                MessageBox.Show("You must enter a PO No!");
                return;
            }

            // Unsaved edits are saved before any checks. If changesMade is still set afterwards,
            // the final step below skips the status change.
            if (changesMade) { saveRecord(); }

            // This multiplier check runs only when the shell's company database name matches this
            // value. It is a warning only and never blocks authorisation.
            if (NORNEREN.frmShell.companyDBName == "EvvoRix")
            {
                //warn if none of the custom multipliers is 2 or more
                double max = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // TryParse leaves 0 for a blank or unparsable multiplier, so such rows never
                    // raise the maximum. For example, multipliers 1, 1.5 and blank give max 1.5,
                    // which is below 2 and shows the warning.
                    double tempCustMult = 0;
                    double.TryParse(dr["Custom_Multiplier"].ToString(), out tempCustMult);
                    if (tempCustMult > max) { max = tempCustMult; }
                }
                if (max < 2)
                {
                    MessageBox.Show("Warning, all COS Multipliers are 0/1!");
                }
            }

            // exit marks a hard failure that prevents the status change. vatWarned limits the VAT
            // code 0 message to one showing per click.
            bool exit = false;
            bool vatWarned = false;
            //check lines details prior to authorisation only

            foreach (DataRow dr in dt.Rows)
            {
                // The check is made per row, so unauthorising skips all line checks. With no rows
                // at all, even the invoice contact check never runs and authorisation goes ahead.
                if (btnAuthorise.Text == "Authorise")
                {
                    //check nominal ids arent null
                    if (dr["itemsNominalID"] == DBNull.Value || dr["itemsNominalID"].ToString() == "")
                    {
                        MessageBox.Show("Please make sure all line items have a Nominal Code set before authorising this sales order.");
                        exit = true;
                        break;
                    }
                    else
                    {
                        // Counts nominal accounts with this ID whose Type is PS or PC. Single
                        // quotes in the ID are doubled to fit inside the SQL string literal.
                        object o = session.ExecuteScalar("SELECT COUNT(*) FROM tblNominalAccounts WHERE Nominal_ID = '" + dr["itemsNominalID"].ToString().Replace("'", "''") + "' AND ([Type] = 'PS' OR [Type] = 'PC')");
                        // A zero count only warns and leaves exit false. The break also skips the
                        // remaining checks for this row and all later rows.
                        if (o == null || (int)o == 0)
                        {
                            MessageBox.Show("Please Note, a selected Nominal Account is the wrong type!");
                            break;
                        }
                    }
                    //check delivery dates are set
                    if (dr["itemsRequiredDeliverys"] == DBNull.Value || dr["itemsRequiredDeliverys"].ToString() == "Set..." || dr["itemsRequiredDeliverys"].ToString() == "")
                    {
                        MessageBox.Show("Please make sure all line items have a Delivery Date set before authorising this sales order.");
                        exit = true;
                        break;
                    }
                    //check po ref item numbers are set
                    if (dr["itemsPOItemNo"] == DBNull.Value || dr["itemsPOItemNo"].ToString() == "")
                    {
                        MessageBox.Show("Please make sure all line items have a Purchase Order Item No before authorising this sales order.");
                        exit = true;
                        break;
                    }
                    //check vat codes
                    if (!vatWarned && (dr["itemsVATCode"] == DBNull.Value || dr["itemsVATCode"].ToString() == "0"))
                    {
                        MessageBox.Show("WARNING: VAT code 0 has been used, ignore this message and continue if this is correct.");
                        vatWarned = true;
                    }
                    //check cof conformity if reqd

                    if (cbrCofCRequiredMat.Checked)
                    {
                        if (dr["itemsCCM"] == DBNull.Value || dr["itemsCCM"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrFairRequired.Checked)
                    {
                        if (dr["FAIR"] == DBNull.Value || dr["FAIR"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrTestingReq.Checked)
                    {
                        if (dr["T"] == DBNull.Value || dr["T"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrCoCRequiredOMAP.Checked)
                    {
                        if (dr["CCMP"] == DBNull.Value || dr["CCMP"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrCofARequired.Checked)
                    {
                        if (dr["CA"] == DBNull.Value || dr["CA"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }

                    if (cbrCofCRequired.Checked)
                    {
                        if (dr["CC"] == DBNull.Value || dr["CC"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrExternalRefRequired.Checked)
                    {
                        if (dr["itemsExternalReference"] == DBNull.Value || dr["itemsExternalReference"].ToString() == "")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }

                    //we have a populated invoice to contact
                    if (cmbInvoiceToContact.Text == "")
                    {
                        MessageBox.Show("Please set an Invoice contact for this sales order.");
                        exit = true;
                        break;
                    }

                }
            }
            // The status changes only when the earlier save left no pending changes and no hard
            // check failed.
            if (!changesMade && !exit)
            {
                if (btnAuthorise.Text == "Authorise")
                {
                    // The audit row is written before the header flag is saved. The record is then
                    // reloaded so the form shows the new state, including the button text that
                    // decides the next direction.
                    insertAuthorisationRecord("Authorised");

                    currentSalesOrderHeader.SO_Authorised = true;
                    Session.DefaultSession.Save(currentSalesOrderHeader);
                    loadRecord(currentSalesOrderHeader.SO_ID.ToString());
                }
                else
                {
                    insertAuthorisationRecord("Unauthorised");

                    currentSalesOrderHeader.SO_Authorised = false;
                    Session.DefaultSession.Save(currentSalesOrderHeader);
                    loadRecord(currentSalesOrderHeader.SO_ID.ToString());
                }
            }

        }
        /// <summary>
        /// Saves one audit row for the current sales order, holding the given transaction type, the
        /// current time and the shell's login ID. It needs currentSalesOrderHeader to be set.
        /// </summary>
        private void insertAuthorisationRecord(string TransactionType)
        {
            tblAuthorisationTransactions newAuthTrans = new tblAuthorisationTransactions();
            newAuthTrans.Authorised_Object = "SalesOrder";
            newAuthTrans.Authorised_Object_ID = currentSalesOrderHeader.SO_ID;
            newAuthTrans.Transaction_Type = TransactionType;
            newAuthTrans.Transaction_Date = DateTime.Now;
            newAuthTrans.Transaction_By = frmShell.Login_ID;
            Session.DefaultSession.Save(newAuthTrans);
        }
        /// <summary>
        /// The Tag holds the ID chosen by the matching lookup, so clearing both the text and the
        /// Tag removes the link as well as the displayed name.
        /// </summary>
        private void tbnClearOrg_Click(object sender, EventArgs e)
        {
            txtOrganisation.Text = "";
            txtOrganisation.Tag = null;
        }

        private void btnClearOT_Click(object sender, EventArgs e)
        {
            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;
        }
        private void tbnClearClient_Click(object sender, EventArgs e)
        {
            txtClient.Text = "";
            txtClient.Tag = null;
        }

        private void btnClearRep_Click(object sender, EventArgs e)
        {
            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;
        }

        private void btnClearInternal_Click(object sender, EventArgs e)
        {
            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;
        }
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            // company_ID comes back as a string. Null or empty means nothing was chosen, and in
            // that case the field stays as it was.
            frmSearchCompanies searchCompanies = new frmSearchCompanies("Customers", true);
            searchCompanies.ShowDialog();
            if (searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                tblCompanies selectedCompany = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(searchCompanies.company_ID));
                txtOrganisation.Text = selectedCompany.Company_Name;
                txtOrganisation.Tag = selectedCompany.Company_ID;
            }
            searchCompanies.Dispose();
            // The address-source combos are re-run whenever they follow the company, even if the
            // dialog was cancelled. Their handlers are called with null sender and args, so they
            // must not depend on those arguments.
            if (cmbSalesOrderTo.Text == "Use Company") { cmbSalesOrderTo_SelectedIndexChanged(null, null); }
            if (cmbDeliverTo.Text == "Use Company") { cmbDeliverTo_SelectedIndexChanged(null, null); }
        }

        private void btnLookupOT_Click(object sender, EventArgs e)
        {
            // The name is built from title, forenames and surname joined by spaces. The Tag keeps
            // Contact_ID for saving.
            frmDirectoryContacts f = new frmDirectoryContacts(null, true, 0);
            f.ShowDialog();
            if (f.useSelected)
            {
                tblContacts contacts = f.contact;
                txtOccupationalTherapist.Text = contacts.Title + " " + contacts.Fornames + " " + contacts.Surname;
                txtOccupationalTherapist.Tag = contacts.Contact_ID;
            }
            f.Dispose();
        }

        private void btnLookupClient_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts f = new frmDirectoryContacts(null, true, 0);
            f.ShowDialog();
            if (f.useSelected)
            {
                // Unlike the therapist lookup, the client name comes from the shared contact-name
                // formatter.
                txtClient.Text = Common.getFormattedContactName(f.contact.Contact_ID, false);
                txtClient.Tag = f.contact.Contact_ID;
            }
            f.Dispose();
            // As with the organisation lookup, the combos that follow the client are refreshed
            // after the dialog closes, whether or not a contact was picked.
            if (cmbSalesOrderTo.Text == "Use Client") { cmbSalesOrderTo_SelectedIndexChanged(null, null); }
            if (cmbDeliverTo.Text == "Use Client") { cmbDeliverTo_SelectedIndexChanged(null, null); }
        }

        private void btnLookupRep_Click(object sender, EventArgs e)
        {
            frmRalvimexRepCodes f = new frmRalvimexRepCodes();
            f.ShowDialog();
            // A rep code of 0 means nothing was selected, so the existing representative is kept.
            if (f.repCode != 0)
            {
                txtRepresentative.Text = f.repName;
                txtRepresentative.Tag = f.repCode;
            }
            f.Dispose();
        }

        private void btnLookupInternal_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel searchPersonnel = new frmSearchPersonnel(true, false);
            searchPersonnel.ShowDialog();
            // personnel_ID is a string ID. It is converted to int for both the name formatter and
            // the Tag.
            if (searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                txtInternalContact.Text = Common.getFormattedPersonnelName(Convert.ToInt32(searchPersonnel.personnel_ID), false);
                txtInternalContact.Tag = Convert.ToInt32(searchPersonnel.personnel_ID);
            }
            searchPersonnel.Dispose();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {

            // If the save fails and changesMade stays set, the search is not opened, so unsaved
            // edits are never lost by loading another order.
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                // The search form is kept and reused across searches and navigation so it can hold
                // its position. It is only recreated when it is missing or has been disposed.
                if (searchSalesOrders == null || searchSalesOrders.IsDisposed)
                {
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }
                searchSalesOrders.ShowDialog();
                // The record is loaded only when a non-empty ID different from the displayed order
                // number comes back, so a cancelled search or a reselection of the same order does
                // nothing.
                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {
                    loadRecord(searchSalesOrders.salesOrder_ID);
                }
            }
        }

        /// <summary>
        /// Follows the same save-then-load pattern as the search button. getNextID moves the shared
        /// search form's position, and its salesOrder_ID is loaded if it differs from the current
        /// order.
        /// </summary>
        public void moveNext()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if (searchSalesOrders == null || searchSalesOrders.IsDisposed)
                {
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }
                searchSalesOrders.getNextID();
                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {
                    loadRecord(searchSalesOrders.salesOrder_ID);
                }
            }
        }

        /// <summary>
        /// Same as moveNext but steps backwards through the shared search form. At the start, an
        /// unchanged ID means nothing is reloaded.
        /// </summary>
        public void movePrevious()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if (searchSalesOrders == null || searchSalesOrders.IsDisposed)
                {
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }
                searchSalesOrders.getPreviousID();
                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {
                    loadRecord(searchSalesOrders.salesOrder_ID);
                }
            }
        }

        /// <summary>
        /// Same pattern, but jumps to the first ID known to the shared search form.
        /// </summary>
        public void moveFirst()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if (searchSalesOrders == null || searchSalesOrders.IsDisposed)
                {
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }
                searchSalesOrders.getFirstID();
                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {
                    loadRecord(searchSalesOrders.salesOrder_ID);
                }
            }
        }

        /// <summary>
        /// Same pattern, but jumps to the last ID known to the shared search form.
        /// </summary>
        public void moveLast()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if (searchSalesOrders == null || searchSalesOrders.IsDisposed)
                {
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }
                searchSalesOrders.getLastID();
                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {
                    loadRecord(searchSalesOrders.salesOrder_ID);
                }
            }
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            try
            {
                // A row count of 1 means the new row is the only one, so numbering starts at 1.
                if (gridView1.RowCount == 1) // only row
                {
                    gridView1.SetRowCellValue(e.RowHandle, itemsItemNo, 1);
                    gridView1.SetRowCellValue(e.RowHandle, itemsPOItemNo, 1);
                }
                else
                {
                    // This assumes the new row is last, so the row before it sits at handle
                    // RowCount - 2. For example, with lines numbered 1 to 3 plus the new row,
                    // RowCount is 4, handle 2 gives 3, and the new line gets 4. An unparsable
                    // number gives 1.
                    int val = 0;
                    int.TryParse(gridView1.GetRowCellValue(gridView1.RowCount - 2, itemsItemNo).ToString(), out val);
                    val++;
                    gridView1.SetRowCellValue(e.RowHandle, itemsItemNo, val);
                    gridView1.SetRowCellValue(e.RowHandle, itemsPOItemNo, val);
                }
                gridView1.SetRowCellValue(e.RowHandle, itemsVATCode, defaultVATCode);
                // If the user started the row by typing into Qty, the default of 1 would overwrite
                // that entry, so it is skipped.
                if (gridView1.FocusedColumn != itemsQty)
                {
                    gridView1.SetRowCellValue(e.RowHandle, itemsQty, 1);
                }
                gridView1.SetRowCellValue(e.RowHandle, itemsDiscount, 0);
                gridView1.SetRowCellValue(e.RowHandle, itemsNominalID, defaultNominalID);
                bool success;
                gridView1.SetRowCellValue(e.RowHandle, itemsNominalDescription, Common.getNominalDescription(defaultNominalID, out success));
                // Four per-line quality flags start from the matching header checkboxes. The CCM
                // and FAIR flags are not preset here.
                gridView1.SetRowCellValue(e.RowHandle, itemsCC, cbrCofCRequired.Checked);
                gridView1.SetRowCellValue(e.RowHandle, itemsCA, cbrCofARequired.Checked);
                gridView1.SetRowCellValue(e.RowHandle, itemsT, cbrTestingReq.Checked);
                gridView1.SetRowCellValue(e.RowHandle, itemsCCMP, cbrCoCRequiredOMAP.Checked);
                gridView1.SetRowCellValue(e.RowHandle, itemsUOM, "Each");
                gridView1.SetRowCellValue(e.RowHandle, itemsNominalDescription, Common.getNominalDescription(defaultNominalID, out success));
                gridView1.SetRowCellValue(e.RowHandle, itemsNominalDescription, Common.getNominalDescription(defaultNominalID, out success));
                gridView1.SetRowCellValue(e.RowHandle, Custom_Multiplier, 1);
                gridView1.SelectRow(e.RowHandle);
                // The defaults are committed before saving. A header is created first when none
                // exists, so the new line has an order to belong to.
                gridView1.UpdateCurrentRow();
                if (currentSalesOrderHeader == null)
                {
                    saveHeader();
                }
                saveLineItem(gridView1.GetDataRow(e.RowHandle));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Double-clicking the in-cell text editor is routed to the same handler as a double-click
        /// on the grid.
        /// </summary>
        private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            gridView1_DoubleClick(sender, e);
        }
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {

            DataRow row = gridView1.GetFocusedDataRow();

            // The editor is closed and the flags raised before any dialog opens. DoEvents lets
            // pending grid messages run first, so the editor does not reopen or commit over the
            // dialog's results.
            supressEndEdit = true;
            gridView1.HideEditor();
            supressEditor = true;
            Application.DoEvents();
            if (gridView1.FocusedColumn == itemsFiles)
            {
                // Attachments are keyed by product code and issue level joined with a slash. The
                // window is modeless, so the count written next is read as soon as it opens.
                frmAttachments frmAttachments = new frmAttachments(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "/" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString(), false, "Product", "Product Attachment");
                frmAttachments.Show();
                gridView1.SetFocusedRowCellValue(itemsFiles, Common.getProductsAttachmentsCount(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString(), gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString()));
            }
            if (gridView1.FocusedColumn == itemsProductCode)
            {
                if (row["itemsProductCode"].ToString() != "")
                {
                    // The line is saved before the routing and BOM counts are read. A failed count
                    // query is swallowed and leaves its count at 0.
                    saveLineItem(row);
                    int val = 0;
                    int bomVal = 0;
                    try
                    {
                        val = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = " + Convert.ToInt32(row["itemsItemID"]).ToString());
                        bomVal = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = " + Convert.ToInt32(row["itemsItemID"]).ToString());
                    }
                    catch { }
                    // If routings or BOMs already exist, the routing form opens even on an
                    // authorised order. Without them, new estimations are only allowed while the
                    // order is unauthorised.
                    if (val > 0 || bomVal > 0)
                    {
                        //show routing form and do routing things
                        var newForm =
                            new NORNEREN.frmSelling.frmSalesOrderRouting(Convert.ToInt32(row["itemsItemID"]), false, Convert.ToInt32(row["itemsItemID"]));
                        // The line's discount percentage is passed into the routing form as its
                        // markup text.
                        if (row["itemsDiscount"] != DBNull.Value) { newForm.txtMarkup.Text = Convert.ToDouble(row["itemsDiscount"].ToString()).ToString(); }
                        newForm.Width = this.Width;
                        newForm.Height = this.Height + 40;
                        newForm.ShowDialog();
                        gridView1.SetFocusedRowCellValue(itemsBasePrice, newForm.soDetail.Base_Price);
                        // The routing detail holds the discount as a fraction, so it is multiplied
                        // by 100 back to the grid's percentage. For example, 0.05 becomes 5.
                        gridView1.SetFocusedRowCellValue(itemsDiscount, newForm.soDetail.Discount * 100);
                        gridView1.SetFocusedRowCellValue(itemsUnitPrice, newForm.soDetail.Unit_Price);
                        supressEndEdit = true;
                        // This path has its own unit price from routing, so discount is
                        // recalculated from the new base price rather than the unit price being
                        // recomputed.
                        calculateDiscountFromNewBasePrice();
                        // The status is promoted to Routing Complete only from Not Yet Raised, RA
                        // or blank, and only when the routing form's complete box is ticked. Later
                        // statuses are never overwritten.
                        if (row["itemsStatus"].ToString() == "Not Yet Raised" || row["itemsStatus"].ToString() == "RA" || row["itemsStatus"].ToString() == "")
                        {
                            if (newForm.cbComplete.Checked)
                            {
                                row["itemsStatus"] = "Routing Complete";
                            }
                        }
                        supressEndEdit = false;
                        newForm.Dispose();
                    }
                    else
                    {
                        if (currentSalesOrderHeader.SO_Authorised == false)
                        {
                            var newForm =
                                new NORNEREN.frmSelling.frmSalesOrderRouting(Convert.ToInt32(row["itemsItemID"]), false, Convert.ToInt32(row["itemsItemID"]));
                            if (row["itemsDiscount"] != DBNull.Value) { newForm.txtMarkup.Text = Convert.ToDouble(row["itemsDiscount"].ToString()).ToString(); }
                            newForm.Width = this.Width;
                            newForm.Height = this.Height + 40;
                            newForm.ShowDialog();
                            if (row["itemsStatus"].ToString() == "Not Yet Raised" || row["itemsStatus"].ToString() == "RA" || row["itemsStatus"].ToString() == "")
                            {
                                if (newForm.cbComplete.Checked)
                                {
                                    row["itemsStatus"] = "Routing Complete";
                                }
                            }
                            // For a new estimation, the description and base price come from the
                            // routing form. The unit, net, VAT and gross values are then
                            // recomputed from base price and discount.
                            gridView1.SetFocusedRowCellValue(itemsDescription, newForm.soDetail.Description);
                            gridView1.SetFocusedRowCellValue(itemsDiscount, newForm.soDetail.Discount * 100);
                            gridView1.SetFocusedRowCellValue(itemsBasePrice, newForm.soDetail.Base_Price);
                            supressEndEdit = true;
                            calcLineValuesOnUnitPriceChange();
                            supressEndEdit = false;
                            newForm.Dispose();
                        }
                        else
                        {
                            MessageBox.Show("Estimations cannot be added to authorised quotes.");
                        } 
                    }
                }
                else
                {
                    MessageBox.Show("Please add a product code before adding a routing! If you are trying to look up a product, press F12 when in the required row.");
                }
            }
            if (gridView1.FocusedColumn == itemsNominalID)
            {
                // If the nominal picker returns a blank ID, the line's nominal stays as it was,
                // but the line is still saved.
                frmNominalAccounts nominalAccounts = new frmNominalAccounts("");
                nominalAccounts.ShowDialog();
                if (nominalAccounts.nominalID != "")
                {
                    row["itemsNominalID"] = nominalAccounts.nominalID;
                    row["itemsNominalDescription"] = nominalAccounts.description;
                }
                saveLineItem(row);
            }

            // Note and section header columns share a plain multi-line popup. Only the description
            // column below applies the global uppercase setting.
            if (gridView1.FocusedColumn == itemsSectionHeader || gridView1.FocusedColumn == itemsQANotes || gridView1.FocusedColumn == itemsInternalNotes || gridView1.FocusedColumn == itemsExternalNotes)
            {
                frmMultiLineTextPopup multiLineTextPopup = new frmMultiLineTextPopup(false);
                multiLineTextPopup.textBox1.Text = gridView1.FocusedValue.ToString();
                multiLineTextPopup.ShowDialog();
                gridView1.SetFocusedValue(multiLineTextPopup.textBox1.Text);
                multiLineTextPopup.Dispose();
                saveLineItem(row);
            }
            if (gridView1.FocusedColumn == itemsDescription)
            {
                frmMultiLineTextPopup multiLineTextPopup = new frmMultiLineTextPopup(Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
                multiLineTextPopup.textBox1.Text = gridView1.FocusedValue.ToString();
                multiLineTextPopup.ShowDialog();
                gridView1.SetFocusedValue(multiLineTextPopup.textBox1.Text);
                multiLineTextPopup.Dispose();
                saveLineItem(row);
            }

            if (gridView1.FocusedColumn == itemsQty)
            {
                // Batch quantities are edited against the saved line ID. checkForBatchQtys then
                // re-reads them for the focused row.
                frmQuoting.frmQuoteBatchQtyDetails frmQuoteBatchQtyDetails = new NORNEREN.frmQuoting.frmQuoteBatchQtyDetails(Convert.ToInt32(row["itemsItemID"]), row["itemsProductCode"].ToString(), false);
                frmQuoteBatchQtyDetails.Width = this.Width;
                frmQuoteBatchQtyDetails.ShowDialog();
                frmQuoteBatchQtyDetails.Dispose();
                checkForBatchQtys(gridView1.FocusedRowHandle);
            }


            if (gridView1.FocusedColumn == itemsRequiredDeliveries)
            {
                frmSelling.frmSalesOrdersRequiredDeliveryDates frmReqDelDates = new frmSelling.frmSalesOrdersRequiredDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
                frmReqDelDates.ShowDialog();
                // The despatched quantity is only updated and saved when the dialog's sent total
                // differs from the grid value. The delivery dates text is refreshed every time.
                if (frmReqDelDates.qtySentTotal != Convert.ToDouble(row["Despatched_Qty"]))
                {
                    gridView1.SetFocusedRowCellValue(Despatched_Qty, frmReqDelDates.qtySentTotal);
                    saveLineItem(row);
                }
                gridView1.SetFocusedRowCellValue(itemsRequiredDeliveries, getDeliveryDates((int)gridView1.GetFocusedRowCellValue(itemsItemID)));
            }
            // Commits every value set above to the row's data.
            gridView1.UpdateCurrentRow();
        }

        /// <summary>
        /// Recomputes the focused line's base-in-origin, unit, net, VAT and gross cells from base
        /// price, discount, quantity and VAT code. Every value is rounded to 4 places.
        /// </summary>
        private void calcLineValuesOnUnitPriceChange()
        {
            double unitPrice = 0, baseValue = 0, discountValue = 0, qty = 0, VAT = 0, conversionRate = 0;
            int VATCode = 0;
            double.TryParse(txtConversionRate.Text, out conversionRate);
            // When the origin-currency base was just edited, the base price is derived from it
            // first. For example, 120 at rate 1.2 gives 100, and the line below writes 100 × 1.2 =
            // 120 back, so both stay consistent.
            if (gridView1.FocusedColumn == itemsBaseOrigin)
            {
                double bP = 0;
                double.TryParse(gridView1.GetFocusedRowCellValue(itemsBaseOrigin).ToString(), out bP);
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice, bP / conversionRate);
            }
            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice).ToString(), out baseValue);
            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount).ToString(), out discountValue);
            // Discount is stored as a percentage, so it is converted to a fraction here.
            discountValue = discountValue / 100;

            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsQty).ToString(), out qty);
            int.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsVATCode).ToString(), out VATCode);
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin, baseValue * Convert.ToDouble(txtConversionRate.Text));
            // The discount is added to the base price, so it acts as a markup. For example, base
            // 10 with discount 5 gives 10 × 1.05 = 10.5, and a quantity of 3 then gives a net
            // value of 31.5.
            unitPrice = Math.Round(baseValue * (1 + discountValue), 4, MidpointRounding.AwayFromZero);
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsUnitPrice, Math.Round(unitPrice, 4, MidpointRounding.AwayFromZero));
            double netValue = Math.Round(unitPrice * qty, 4);
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNetValue, Math.Round(netValue, 4, MidpointRounding.AwayFromZero));

            // VAT is computed from the rounded net value using the shared purchasing VAT
            // calculation for this code. Gross is net plus VAT.
            VAT = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(VATCode, Math.Round(netValue, 4, MidpointRounding.AwayFromZero));

            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsVATAmount, Math.Round(VAT, 4, MidpointRounding.AwayFromZero));
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsGrossValue, Math.Round(netValue + VAT, 4, MidpointRounding.AwayFromZero));

            // This clears the flag that other grid handlers check, so normal cell-edit handling
            // resumes once the recalculation has written its values.
            supressGridViewCellEdit = false;
        }

    }
}

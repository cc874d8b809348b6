/*
 * Handles the user actions of the invoice preview and reprint form: opening another invoice,
 * undoing a sales-ledger posting, moving, uninvoicing or adding lines, swapping two invoices,
 * printing labels, opening the CC record, deleting authorisations and filtering by recipient. The
 * handlers share the form's currentSalesInvoiceHeader, the line table dt whose Selected column
 * marks ticked lines, and the changesMade flag. Edit handlers set that flag, and several action
 * handlers check it and call saveRecord before acting. Most actions write through
 * Session.DefaultSession, often with direct SQL, and end with loadRecord on an invoice ID so the
 * screen shows the database state again.
 */
#region Using Directives

using Database_Objects;

using NORNEREN.DALSATOR;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.frmInvoicing;
using NORNEREN.Properties;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zen.Barcode;
#endregion

namespace NORNEREN.RalvimexCustomForms {
    public partial class frmPreviewReprintInvoices : Form {
        #region Private Methods
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL string literal,
        /// e.g. O'Neil becomes O''Neil; null becomes an empty string instead of throwing. In this
        /// file it wraps the recipient type used in the ledger statements.
        /// </summary>
        private static string sqlText(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Saves pending edits before navigating, because loadRecord replaces what is on screen. It
        /// then asks for an invoice key in a modal text box and loads that invoice when the key
        /// resolves to a header record.
        /// </summary>
        private void btnGotoPO_Click(object sender, EventArgs e) {
            if (changesMade == true) {
                saveRecord(false);
            }
            frmSimpleTextInput inputForm = new frmSimpleTextInput();
            inputForm.txtText.Focus();
            inputForm.ShowDialog();
            // Only an empty entry reaches the "does not exist" message, which includes closing the
            // dialog with nothing typed.
            if (inputForm.txtText.Text != "") {
                // Text that is not a whole number, like a key with no matching invoice, leaves the
                // form unchanged.
                int siId;
                tblSalesInvoiceHeaders siRecord = int.TryParse(inputForm.txtText.Text, out siId) ? Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(siId) : null;
                if (siRecord != null) {
                    loadRecord(siRecord.SI_ID.ToString());
                }
            } else {
                System.Windows.Forms.MessageBox.Show("Sales Invoice does not exist!");
            }
        }

        /// <summary>
        /// Reverses a sales-ledger posting for the invoice on screen. Pending edits are saved
        /// first, so the header saved at the end carries them. The ledger rows are then removed or
        /// reset with direct SQL, the posted flag is cleared, and the form is reloaded to show the
        /// new state.
        /// </summary>
        private void btnUnpostToSL_Click(object sender, EventArgs e) {
            if (changesMade == true) {
                saveRecord(true);
            }
            string transType = "SI";
            if (currentSalesInvoiceHeader.Credit_Note == true) {
                transType = "SC";
            }
            // The ledger entry is matched on recipient type, recipient ID, transaction type and
            // the invoice number stored as text in Reference. A credit note is posted as "SC" and
            // an invoice as "SI", so the type must follow Credit_Note. The recipient is the one
            // posting files under: a typed address posts against the invoice's own company, and
            // "Select Other Company (Use button >)" as "Company".
            string ccp = currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)" ? "Company" : currentSalesInvoiceHeader.InvoiceTo_Type;
            // For a typed address the ID comes from the invoice's own company; every other type
            // uses InvoiceTo_ID as stored. For example, a "Contact" invoice with InvoiceTo_ID 42
            // matches ledger rows for Contact 42.
            int ccpID = currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address" ? currentSalesInvoiceHeader.SI_Company.Company_ID : currentSalesInvoiceHeader.InvoiceTo_ID;
            // Removes the invoice's own ledger row(s); the count returned feeds the summary
            // message.
            int recordsDeleted = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblNominalTransactions WHERE Company_Contact_Personnel = '" + sqlText(ccp) + "' AND Company_Contact_Personnel_ID = " + ccpID.ToString() + " AND Type = '" + transType + "' AND Reference ='" + currentSalesInvoiceHeader.SI_ID.ToString() + "'");
            // Ledger rows for the same recipient whose Payment_Receipt_Ref holds this invoice
            // number have that reference and Date_Paid_In_Full cleared. Type is not part of this
            // filter, so every such row for the recipient is reset, and the count is reported as
            // payment records.
            int recordsUpdated = Session.DefaultSession.ExecuteNonQuery("UPDATE tblNominalTransactions SET Date_Paid_In_Full = NULL, Payment_Receipt_Ref = ''  WHERE Company_Contact_Personnel = '" + sqlText(ccp) + "' AND Company_Contact_Personnel_ID = " + ccpID.ToString() + " AND Payment_Receipt_Ref ='" + currentSalesInvoiceHeader.SI_ID.ToString() + "'");
            // The flag is cleared only after both statements have run, so the header is marked
            // unposted in the same click.
            currentSalesInvoiceHeader.Posted_To_Sales_Ledger = false;
            currentSalesInvoiceHeader.Save();
            System.Windows.Forms.MessageBox.Show(recordsDeleted.ToString() + " record(s) have been deleted from the Nominal Ledger, and " + recordsUpdated.ToString() + " payment records have been unset as 'Paid In Full'");
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        /// <summary>
        /// Moves the ticked lines to another invoice chosen from a search limited to invoices not
        /// yet posted to the sales ledger. Each ticked grid row is looked up by its detail key;
        /// rows whose record cannot be found are skipped and not counted.
        /// </summary>
        private void btnMoveToOtherInvoice_Click(object sender, EventArgs e) {
            frmSearchRalvimexSalesInvoices searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.programmersFilter = "Posted_To_Sales_Ledger <> 1";
            searchSalesInvoices.ShowDialog();
            // An empty ID means the search closed without a choice, so nothing is moved.
            if (searchSalesInvoices.salesInvoice_ID != "") {
                int linesMoved = 0;
                foreach (DataRow theDataRow in dt.Rows) {
                    // Selected is compared as text, so only a value whose string form is exactly
                    // "True" counts as ticked.
                    if (theDataRow["Selected"].ToString() == "True") {
                        tblSalesInvoiceDetails iRecord = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>(Convert.ToInt32(theDataRow["itemsItemID"]));
                        if (iRecord != null) {
                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_ID = " + Convert.ToInt32(searchSalesInvoices.salesInvoice_ID).ToString() + " WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString() + " AND SI_Line_No = " + iRecord.Line_No.ToString());
                            iRecord.SI_ID = Convert.ToInt32(searchSalesInvoices.salesInvoice_ID);
                            iRecord.Save();
                            linesMoved++;
                        }
                    }
                }
                System.Windows.Forms.MessageBox.Show(linesMoved.ToString() + " lines moved to SI-" + searchSalesInvoices.salesInvoice_ID);
                // Reloads the current invoice, from which the moved lines have now gone.
                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
        }

        /// <summary>
        /// Removes the ticked lines from this invoice, returns their quantities to the sales order,
        /// then deletes each detail record. Both SQL updates read Qty, Line_No and SOD_ID from the
        /// record, so they must run before Delete.
        /// </summary>
        private void btnUnInvoice_Click(object sender, EventArgs e) {
            int linesUnInvoiced = 0;
            foreach (DataRow theDataRow in dt.Rows) {
                if (theDataRow["Selected"].ToString() == "True") {
                    tblSalesInvoiceDetails iRecord = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>(Convert.ToInt32(theDataRow["itemsItemID"]));
                    if (iRecord != null) {
                        //Restore the qty sent in the order lines
                        if (cbCreditNote.Checked == false) {
                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_ID = NULL, SI_Line_No = NULL, Date_Sent = NULL, Qty_Sent = (Qty_Sent - " + iRecord.Qty.ToString() + "), Item_Has_Been_Sent = 0 WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString() + " AND SI_Line_No = " + iRecord.Line_No.ToString());
                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch', Despatched_Qty = (Despatched_Qty -" + iRecord.Qty.ToString() + ") WHERE Detail_ID = " + iRecord.SOD_ID.ToString());
                            iRecord.Delete();
                            linesUnInvoiced++;
                        } else {
                            // On a credit note the same quantity is added instead: a line of 3
                            // against Qty_Sent 10 gives 13, and Despatched_Qty rises by 3.
                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_ID = NULL, SI_Line_No = NULL, Date_Sent = NULL, Qty_Sent = (Qty_Sent + " + iRecord.Qty.ToString() + "), Item_Has_Been_Sent = 0 WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString() + " AND SI_Line_No = " + iRecord.Line_No.ToString());
                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch', Despatched_Qty = (Despatched_Qty +" + iRecord.Qty.ToString() + ") WHERE Detail_ID = " + iRecord.SOD_ID.ToString());
                            iRecord.Delete();
                            linesUnInvoiced++;
                        }
                    }
                }
            }
            System.Windows.Forms.MessageBox.Show(linesUnInvoiced.ToString() + " lines uninvoiced!");
            // Reloads the invoice so the removed lines disappear from the grid.
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        /// <summary>
        /// Saves unconditionally, not only when changesMade is set, before opening the despatch
        /// form against this invoice's SI_ID. The despatch form is modal, and the invoice is
        /// reloaded after it closes so any added lines appear.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e) {
            saveRecord(false);
            frmDespatchItems despatchForm = new frmDespatchItems(false, currentSalesInvoiceHeader.SI_ID);
            // New lines take the invoicing date from this form's date instead of the despatch
            // form's own value.
            despatchForm.dtpInvoicingDate.Value = dtpDate.Value;
            if (cbCreditNote.Checked == true) {
                // On a credit note the despatch form is told to invert quantities and is retitled
                // for crediting.
                despatchForm.invertQty = true;
                despatchForm.Text = "Invoicing - Credit Items";
            }
            despatchForm.ShowDialog();
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        private void cmbTransmissionMethod_SelectedIndexChanged(object sender, EventArgs e) {
            // Only marks the form dirty; the value is written when saveRecord next runs.
            changesMade = true;
        }

        /// <summary>
        /// Auto-posted invoices cannot take new items. Ticking the box disables Add Item and
        /// unticking it re-enables it; either way the form is marked dirty.
        /// </summary>
        private void cbAutoPosted_CheckedChanged(object sender, EventArgs e) {
            changesMade = true;
            if (cbAutoPosted.Checked == true) {
                btnAddItem.Enabled = false;
            } else {
                btnAddItem.Enabled = true;
            }
        }

        /// <summary>
        /// A double-click on the notes column opens the notes editor for that transmission, then
        /// reloads the history so the edited note shows. On any other column an Email transmission
        /// is opened through Common.loadTransmissionEmail, and other types do nothing. The row
        /// acted on is the grid's CurrentRow.
        /// </summary>
        private void dgvTransmissions_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvTransmissions.Columns["transNotes"].Index) {
                frmEditTransmissionHistoryNotes notesForm = new frmEditTransmissionHistoryNotes(Convert.ToInt32(dgvTransmissions.CurrentRow.Cells["TransID"].Value.ToString()));
                notesForm.ShowDialog();
                loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
            } else {
                if (dgvTransmissions.CurrentRow.Cells["TransType"].Value.ToString() == "Email") {
                    Common.loadTransmissionEmail(this, dgvTransmissions.CurrentRow.Cells["TransID"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Swaps the content of two invoices while each keeps its own SI_ID. Header fields are
        /// exchanged through a temporary copy, and detail lines are exchanged through a parking
        /// SI_ID. Nothing is changed if the search returns no ID or either header cannot be found.
        /// </summary>
        private void swapWithAnotherInvoiceToolStripMenuItem_Click(object sender, EventArgs e) {
            frmSearchRalvimexSalesInvoices searchForm = new frmSearchRalvimexSalesInvoices();
            searchForm.ShowDialog();
            if (searchForm.salesInvoice_ID != "") {
                tblSalesInvoiceHeaders otherSIRecord = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(Convert.ToInt32(searchForm.salesInvoice_ID));
                tblSalesInvoiceHeaders thisSIRecord = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(currentSalesInvoiceHeader.SI_ID);
                // thisTempRecord only holds the current header's values during the swap; it is not
                // saved here.
                tblSalesInvoiceHeaders thisTempRecord = new tblSalesInvoiceHeaders();
                if (otherSIRecord != null) {
                    if (thisSIRecord != null) {
                        thisTempRecord.Able_To_Print = currentSalesInvoiceHeader.Able_To_Print;
                        thisTempRecord.Auto_Posted = currentSalesInvoiceHeader.Auto_Posted;
                        thisTempRecord.Cancelled = currentSalesInvoiceHeader.Cancelled;
                        thisTempRecord.Carriage_Charged = currentSalesInvoiceHeader.Carriage_Charged;
                        thisTempRecord.Carriage_Cost = currentSalesInvoiceHeader.Carriage_Cost;
                        thisTempRecord.Conversion_Rate = currentSalesInvoiceHeader.Conversion_Rate;
                        thisTempRecord.Created_By = currentSalesInvoiceHeader.Created_By;
                        thisTempRecord.Created_On = currentSalesInvoiceHeader.Created_On;
                        thisTempRecord.Credit_Note = currentSalesInvoiceHeader.Credit_Note;
                        thisTempRecord.Currency = currentSalesInvoiceHeader.Currency;
                        thisTempRecord.DeliverToContact_ID = currentSalesInvoiceHeader.DeliverToContact_ID;
                        thisTempRecord.DeliverTo_ID = currentSalesInvoiceHeader.DeliverTo_ID;
                        thisTempRecord.DeliverTo_Type = currentSalesInvoiceHeader.DeliverTo_Type;
                        thisTempRecord.DeliveryTime = currentSalesInvoiceHeader.DeliveryTime;
                        thisTempRecord.Due_Date = currentSalesInvoiceHeader.Due_Date;
                        thisTempRecord.Euros_Exchange_Rate = currentSalesInvoiceHeader.Euros_Exchange_Rate;
                        thisTempRecord.External_Notes = currentSalesInvoiceHeader.External_Notes;
                        thisTempRecord.Hide_Total = currentSalesInvoiceHeader.Hide_Total;
                        thisTempRecord.Internal_Contact = currentSalesInvoiceHeader.Internal_Contact;
                        thisTempRecord.Internal_Notes = currentSalesInvoiceHeader.Internal_Notes;
                        thisTempRecord.InvoiceToContact_ID = currentSalesInvoiceHeader.InvoiceToContact_ID;
                        thisTempRecord.InvoiceTo_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                        thisTempRecord.InvoiceTo_Type = currentSalesInvoiceHeader.InvoiceTo_Type;
                        thisTempRecord.Invoice_In_Euros = currentSalesInvoiceHeader.Invoice_In_Euros;
                        thisTempRecord.Invoice_Open = currentSalesInvoiceHeader.Invoice_Open;
                        thisTempRecord.Invoice_Printed = currentSalesInvoiceHeader.Invoice_Printed;
                        thisTempRecord.Modified_By = currentSalesInvoiceHeader.Modified_By;
                        thisTempRecord.Modified_On = currentSalesInvoiceHeader.Modified_On;
                        thisTempRecord.Packing_Note_Printed = currentSalesInvoiceHeader.Packing_Note_Printed;
                        thisTempRecord.PDF_Created = currentSalesInvoiceHeader.PDF_Created;
                        thisTempRecord.Posted_To_Sales_Ledger = currentSalesInvoiceHeader.Posted_To_Sales_Ledger;
                        thisTempRecord.PO_No = currentSalesInvoiceHeader.PO_No;
                        thisTempRecord.Reference = currentSalesInvoiceHeader.Reference;
                        thisTempRecord.SI_Authorised = currentSalesInvoiceHeader.SI_Authorised;
                        thisTempRecord.SI_Client = currentSalesInvoiceHeader.SI_Client;
                        thisTempRecord.SI_Company = currentSalesInvoiceHeader.SI_Company;
                        thisTempRecord.SI_Date = currentSalesInvoiceHeader.SI_Date;
                        thisTempRecord.SI_Rep_Code = currentSalesInvoiceHeader.SI_Rep_Code;
                        thisTempRecord.SO_ID = currentSalesInvoiceHeader.SO_ID;
                        thisTempRecord.Transmission_Method = currentSalesInvoiceHeader.Transmission_Method;
                        thisTempRecord.Transport_Method = currentSalesInvoiceHeader.Transport_Method;
                        thisTempRecord.Typed_Address = currentSalesInvoiceHeader.Typed_Address;

                        // Overwrites the current header with the other invoice's values. Only the
                        // fields listed are exchanged, and each record keeps its own SI_ID.
                        thisSIRecord.Able_To_Print = otherSIRecord.Able_To_Print;
                        thisSIRecord.Auto_Posted = otherSIRecord.Auto_Posted;
                        thisSIRecord.Cancelled = otherSIRecord.Cancelled;
                        thisSIRecord.Carriage_Charged = otherSIRecord.Carriage_Charged;
                        thisSIRecord.Carriage_Cost = otherSIRecord.Carriage_Cost;
                        thisSIRecord.Conversion_Rate = otherSIRecord.Conversion_Rate;
                        thisSIRecord.Created_By = otherSIRecord.Created_By;
                        thisSIRecord.Created_On = otherSIRecord.Created_On;
                        thisSIRecord.Credit_Note = otherSIRecord.Credit_Note;
                        thisSIRecord.Currency = otherSIRecord.Currency;
                        thisSIRecord.DeliverToContact_ID = otherSIRecord.DeliverToContact_ID;
                        thisSIRecord.DeliverTo_ID = otherSIRecord.DeliverTo_ID;
                        thisSIRecord.DeliverTo_Type = otherSIRecord.DeliverTo_Type;
                        thisSIRecord.DeliveryTime = otherSIRecord.DeliveryTime;
                        thisSIRecord.Due_Date = otherSIRecord.Due_Date;
                        thisSIRecord.Euros_Exchange_Rate = otherSIRecord.Euros_Exchange_Rate;
                        thisSIRecord.External_Notes = otherSIRecord.External_Notes;
                        thisSIRecord.Hide_Total = otherSIRecord.Hide_Total;
                        thisSIRecord.Internal_Contact = otherSIRecord.Internal_Contact;
                        thisSIRecord.Internal_Notes = otherSIRecord.Internal_Notes;
                        thisSIRecord.InvoiceToContact_ID = otherSIRecord.InvoiceToContact_ID;
                        thisSIRecord.InvoiceTo_ID = otherSIRecord.InvoiceTo_ID;
                        thisSIRecord.InvoiceTo_Type = otherSIRecord.InvoiceTo_Type;
                        thisSIRecord.Invoice_In_Euros = otherSIRecord.Invoice_In_Euros;
                        thisSIRecord.Invoice_Open = otherSIRecord.Invoice_Open;
                        thisSIRecord.Invoice_Printed = otherSIRecord.Invoice_Printed;
                        thisSIRecord.Modified_By = otherSIRecord.Modified_By;
                        thisSIRecord.Modified_On = otherSIRecord.Modified_On;
                        thisSIRecord.Packing_Note_Printed = otherSIRecord.Packing_Note_Printed;
                        thisSIRecord.PDF_Created = otherSIRecord.PDF_Created;
                        thisSIRecord.Posted_To_Sales_Ledger = otherSIRecord.Posted_To_Sales_Ledger;
                        thisSIRecord.PO_No = otherSIRecord.PO_No;
                        thisSIRecord.Reference = otherSIRecord.Reference;
                        thisSIRecord.SI_Authorised = otherSIRecord.SI_Authorised;
                        thisSIRecord.SI_Client = otherSIRecord.SI_Client;
                        thisSIRecord.SI_Company = otherSIRecord.SI_Company;
                        thisSIRecord.SI_Date = otherSIRecord.SI_Date;
                        thisSIRecord.SI_Rep_Code = otherSIRecord.SI_Rep_Code;
                        thisSIRecord.SO_ID = otherSIRecord.SO_ID;
                        thisSIRecord.Transmission_Method = otherSIRecord.Transmission_Method;
                        thisSIRecord.Transport_Method = otherSIRecord.Transport_Method;
                        thisSIRecord.Typed_Address = otherSIRecord.Typed_Address;

                        thisSIRecord.Save();

                        // This invoice's lines are first parked under 100000000 so they do not mix
                        // with the other invoice's lines in the next steps. Example with this SI
                        // 500 holding lines A and the other SI 600 holding lines B: A goes to
                        // 100000000 here, B goes to 500 below, then A goes to 600. Without
                        // parking, both sets would share SI 500 and could not be told apart.
                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = 100000000 WHERE SI_ID = " + thisSIRecord.SI_ID.ToString());

                        // Gives the other invoice the values the current header had before it was
                        // overwritten.
                        otherSIRecord.Able_To_Print = thisTempRecord.Able_To_Print;
                        otherSIRecord.Auto_Posted = thisTempRecord.Auto_Posted;
                        otherSIRecord.Cancelled = thisTempRecord.Cancelled;
                        otherSIRecord.Carriage_Charged = thisTempRecord.Carriage_Charged;
                        otherSIRecord.Carriage_Cost = thisTempRecord.Carriage_Cost;
                        otherSIRecord.Conversion_Rate = thisTempRecord.Conversion_Rate;
                        otherSIRecord.Created_By = thisTempRecord.Created_By;
                        otherSIRecord.Created_On = thisTempRecord.Created_On;
                        otherSIRecord.Credit_Note = thisTempRecord.Credit_Note;
                        otherSIRecord.Currency = thisTempRecord.Currency;
                        otherSIRecord.DeliverToContact_ID = thisTempRecord.DeliverToContact_ID;
                        otherSIRecord.DeliverTo_ID = thisTempRecord.DeliverTo_ID;
                        otherSIRecord.DeliverTo_Type = thisTempRecord.DeliverTo_Type;
                        otherSIRecord.DeliveryTime = thisTempRecord.DeliveryTime;
                        otherSIRecord.Due_Date = thisTempRecord.Due_Date;
                        otherSIRecord.Euros_Exchange_Rate = thisTempRecord.Euros_Exchange_Rate;
                        otherSIRecord.External_Notes = thisTempRecord.External_Notes;
                        otherSIRecord.Hide_Total = thisTempRecord.Hide_Total;
                        otherSIRecord.Internal_Contact = thisTempRecord.Internal_Contact;
                        otherSIRecord.Internal_Notes = thisTempRecord.Internal_Notes;
                        otherSIRecord.InvoiceToContact_ID = thisTempRecord.InvoiceToContact_ID;
                        otherSIRecord.InvoiceTo_ID = thisTempRecord.InvoiceTo_ID;
                        otherSIRecord.InvoiceTo_Type = thisTempRecord.InvoiceTo_Type;
                        otherSIRecord.Invoice_In_Euros = thisTempRecord.Invoice_In_Euros;
                        otherSIRecord.Invoice_Open = thisTempRecord.Invoice_Open;
                        otherSIRecord.Invoice_Printed = thisTempRecord.Invoice_Printed;
                        otherSIRecord.Modified_By = thisTempRecord.Modified_By;
                        otherSIRecord.Modified_On = thisTempRecord.Modified_On;
                        otherSIRecord.Packing_Note_Printed = thisTempRecord.Packing_Note_Printed;
                        otherSIRecord.PDF_Created = thisTempRecord.PDF_Created;
                        otherSIRecord.Posted_To_Sales_Ledger = thisTempRecord.Posted_To_Sales_Ledger;
                        otherSIRecord.PO_No = thisTempRecord.PO_No;
                        otherSIRecord.Reference = thisTempRecord.Reference;
                        otherSIRecord.SI_Authorised = thisTempRecord.SI_Authorised;
                        otherSIRecord.SI_Client = thisTempRecord.SI_Client;
                        otherSIRecord.SI_Company = thisTempRecord.SI_Company;
                        otherSIRecord.SI_Date = thisTempRecord.SI_Date;
                        otherSIRecord.SI_Rep_Code = thisTempRecord.SI_Rep_Code;
                        otherSIRecord.SO_ID = thisTempRecord.SO_ID;
                        otherSIRecord.Transmission_Method = thisTempRecord.Transmission_Method;
                        otherSIRecord.Transport_Method = thisTempRecord.Transport_Method;
                        otherSIRecord.Typed_Address = thisTempRecord.Typed_Address;

                        otherSIRecord.Save();

                        // These two statements must run in this order: the other invoice's lines
                        // leave its SI_ID before the parked lines arrive there.
                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = " + thisSIRecord.SI_ID.ToString() + " WHERE SI_ID = " + otherSIRecord.SI_ID.ToString());
                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = " + otherSIRecord.SI_ID.ToString() + " WHERE SI_ID = 100000000");
                        System.Windows.Forms.MessageBox.Show("Swap complete!");
                        // Loads the other invoice's ID, which now holds the header and lines that
                        // were on screen before the swap.
                        loadRecord(otherSIRecord.SI_ID.ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Builds one label-print row for each line that is not Invoice Only, all tagged with a
        /// single new Guid, then passes that Guid to the label-type form.
        /// </summary>
        private void btnPrintLabel_Click(object sender, EventArgs e) {
            Guid pdfGuid = Guid.NewGuid();
            // Lines are read from a copy of the grid table sorted by item number ascending, so
            // rows are saved in line order whatever order the grid shows.
            DataView sortedView = new DataView(dt);
            sortedView.Sort = itemsItemNo.FieldName + " asc";
            DataTable sortedTable = sortedView.ToTable();

            int labelsPrinted = 0;
            foreach (DataRow theDataRow in sortedTable.Rows) {
                bool isInvoiceOnly = false;
                // If the value does not parse as a boolean, isInvoiceOnly stays false and the line
                // gets a label.
                bool.TryParse(theDataRow["itemsInvoiceOnly"].ToString(), out isInvoiceOnly);
                if (isInvoiceOnly == false) {
                    tblSalesInvoiceLabelPrintData printRecord = new tblSalesInvoiceLabelPrintData();

                    printRecord.Print_ID = pdfGuid.ToString();
                    // Company names are used for "Company" and "Select Other Company (Use button
                    // >)". Every other type, typed address included, is passed to the contact name
                    // formatter with InvoiceTo_ID.
                    if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)") {
                        printRecord.Customer_Name = Common.getCompanyName(currentSalesInvoiceHeader.InvoiceTo_ID);
                    } else {
                        printRecord.Customer_Name = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
                    }

                    printRecord.Description = theDataRow[itemsDescription.Name].ToString();
                    // A non-empty external reference is added on its own line in parentheses, e.g.
                    // "Bracket" with reference "R-7" becomes "Bracket\r\n(R-7)".
                    if (theDataRow[itemsExternalReference.Name] != DBNull.Value) {
                        if (theDataRow[itemsExternalReference.Name].ToString().Length > 0) {
                            printRecord.Description = printRecord.Description + "\r\n(" + theDataRow[itemsExternalReference.Name].ToString() + ")";
                        }
                    }
                    printRecord.Issue_Level = theDataRow[itemsIssueLevel.Name].ToString();
                    printRecord.PO_No = theDataRow[itemsPONo.Name].ToString();
                    printRecord.Product_Code = theDataRow[itemsProductCode.Name].ToString();
                    printRecord.PO_IN = theDataRow["itemsPOIN"].ToString();
                    printRecord.Our_Reference = theDataRow["itemsSOIDIN"].ToString();
                    printRecord.Qty = Convert.ToDouble(theDataRow[itemsQty.Name]);

                    printRecord.SI_ID = currentSalesInvoiceHeader.SI_ID;
                    printRecord.Item_No = Convert.ToInt32(theDataRow[itemsItemNo.FieldName].ToString());
                    // For example, SI 1234 item 3 gives "1234/3".
                    printRecord.Packing_Note_String = printRecord.SI_ID.ToString() + "/" + printRecord.Item_No.ToString();

                    // Look up a production order for the Sales Order line that created this despatch.
                    object proRow = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE SO_Detail_ID = (SELECT TOP 1 SOD_ID FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString() + " AND SI_Line_No = " + theDataRow[itemsItemNo.FieldName].ToString() + ")");
                    // ExecuteScalar returns null when no production order matches, and that
                    // becomes 0. A match is appended after two spaces, e.g. "4410" with PRO 812
                    // becomes "4410  (812)"; a 0 leaves the reference unchanged.
                    printRecord.PRO_ID = (proRow != null) ? (int)proRow : 0;
                    printRecord.Our_Reference = (printRecord.PRO_ID > 0) ? printRecord.Our_Reference + "  (" + printRecord.PRO_ID.ToString() + ")" : printRecord.Our_Reference;

                    CodeQrBarcodeDraw barcode = BarcodeDrawFactory.CodeQr;
                    Image qrImage;
                    try {
                        // The QR text lists numbered fields: 1 PO number, 2 packing string, 3
                        // product code, 5 issue level and 6 quantity, with 4 and 7 left empty.
                        // Example: "1: P1,2: 1234/3,3: X9,4: ,5: B,6: 2,7: ". If drawing throws,
                        // the label gets a QR of "NA" and the run continues.
                        qrImage = barcode.Draw("1: " + printRecord.PO_No + ",2: " + printRecord.Packing_Note_String + ",3: " + printRecord.Product_Code + ",4: ,5: " + printRecord.Issue_Level + ",6: " + printRecord.Qty.ToString() + ",7: ", 50);
                    } catch {
                        qrImage = barcode.Draw("NA", 50);
                    }
                    // The image is stored as bytes on the print row before it is saved.
                    printRecord.QR_Label_1 = Common.imageToByteArray(qrImage);
                    printRecord.Save();
                    labelsPrinted++;
                }
            }
            // When every line is Invoice Only, no rows were saved, so the user is warned and the
            // label form is not opened.
            if (labelsPrinted == 0) {
                System.Windows.Forms.MessageBox.Show("Every line on this invoice is ticked Invoice Only, so there are no labels to print. Untick the lines that need one.", "Labels", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            frmInvoicing.frmSelectLabelType selectForm = new frmInvoicing.frmSelectLabelType(pdfGuid.ToString());
            selectForm.ShowDialog();
        }

        private void cbOnHold_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Opens the CC record for this invoice, creating one when none exists. ExecuteScalar gives
        /// null when no row matches, and a CC_ID of 0 is handled the same way. A new record is
        /// saved before its CC_ID is read into txtCCNo and passed to the form.
        /// </summary>
        private void btnViewRaiseCC_Click(object sender, EventArgs e) {
            object existingCCID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID.ToString());
            if (existingCCID != null) {
                if (Convert.ToInt32(existingCCID) != 0) {
                    frmInvoicing.frmSalesInvoiceCCDetails ccForm = new frmInvoicing.frmSalesInvoiceCCDetails(Convert.ToInt32(existingCCID));
                    // The CC form opens non-modally as a child of the same MDI parent at 6,6. It
                    // is 80 pixels narrower and 180 shorter than this form, so a 1000 by 800 form
                    // gives a 920 by 620 child.
                    ccForm.MdiParent = this.MdiParent;
                    ccForm.Height = this.Height - 180;
                    ccForm.Width = this.Width - 80;
                    ccForm.StartPosition = FormStartPosition.Manual;
                    ccForm.Left = 6;
                    ccForm.Top = 6;
                    ccForm.Show();
                } else {
                    tblSalesInvoiceCCDetails newCCDetails = new tblSalesInvoiceCCDetails();
                    newCCDetails.SI_ID = currentSalesInvoiceHeader.SI_ID;
                    newCCDetails.Save();
                    txtCCNo.Text = newCCDetails.CC_ID.ToString();
                    frmInvoicing.frmSalesInvoiceCCDetails ccForm = new frmInvoicing.frmSalesInvoiceCCDetails(newCCDetails.CC_ID);
                    ccForm.MdiParent = this.MdiParent;
                    ccForm.Height = this.Height - 180;
                    ccForm.Width = this.Width - 80;
                    ccForm.StartPosition = FormStartPosition.Manual;
                    ccForm.Left = 6;
                    ccForm.Top = 6;
                    ccForm.Show();
                }
            } else {
                tblSalesInvoiceCCDetails newCCDetails = new tblSalesInvoiceCCDetails();
                newCCDetails.SI_ID = currentSalesInvoiceHeader.SI_ID;
                newCCDetails.Save();
                txtCCNo.Text = newCCDetails.CC_ID.ToString();
                frmInvoicing.frmSalesInvoiceCCDetails ccForm = new frmInvoicing.frmSalesInvoiceCCDetails(newCCDetails.CC_ID);
                ccForm.MdiParent = this.MdiParent;
                ccForm.Height = this.Height - 180;
                ccForm.Width = this.Width - 80;
                ccForm.StartPosition = FormStartPosition.Manual;
                ccForm.Left = 6;
                ccForm.Top = 6;
                ccForm.Show();
            }
        }

        /// <summary>
        /// Runs before the grid removes a row. checkPermissionsExists is called with the permission
        /// key and its description, and the user's value for that key then decides. With permission
        /// and OK, the authorisation is deleted from the database at once and the grid drops the
        /// row. Cancel, or no permission, sets e.Cancel so the row stays.
        /// </summary>
        private void dgvAuthorisations_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) {
            Common.checkPermissionsExists("dgvAuthorisations", this.Name, "E", "I.X - Allow user to delete Invoice Authorisation Records.");
            if (Common.getUserPermissionValue("dgvAuthorisations", this.Name) == true) {
                DialogResult dr = MessageBox.Show("Delete Authorisation Record?", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.OK) {
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblAuthorisationTransactions WHERE Authorisation_ID = " + Convert.ToInt32(e.Row.Cells["Authorisation_ID"].Value).ToString());
                } else {
                    e.Cancel = true;
                }
            } else {
                System.Windows.Forms.MessageBox.Show("Sorry you are not have permission to delete this Authorisation record.");
                e.Cancel = true;
            }
        }

        private void cbCancelled_Click(object sender, EventArgs e) {
            // Only marks the form dirty; the cancelled state is written when saveRecord next runs.
            changesMade = true;
        }

        /// <summary>
        /// Toggles a recipient filter on the searchSalesInvoices field, deciding by its
        /// cbFilterCompany box. When that box is unticked, the filter is applied for the current
        /// invoice's recipient type and ID, the invoice the search form then reports is loaded, and
        /// the button shows a cross. Otherwise the filter is removed and the funnel icon returns.
        /// Pending edits are saved first because loadRecord replaces the screen.
        /// </summary>
        private void btnLookupSalesInvoiceRecipient_Click(object sender, EventArgs e) {
            if (changesMade == true) {
                saveRecord(false);
            }
            if (searchSalesInvoices.cbFilterCompany.Checked == false) {
                searchSalesInvoices.applyCCPFilter(currentSalesInvoiceHeader.InvoiceTo_Type, currentSalesInvoiceHeader.InvoiceTo_ID);
                loadRecord(searchSalesInvoices.salesInvoice_ID);
                btnLookupSalesInvoiceRecipient.Image = Resources.cross;
            } else {
                searchSalesInvoices.removeCCPFilter();
                btnLookupSalesInvoiceRecipient.Image = Resources.Funnel_icon;
            }
        }

        /// <summary>
        /// Inverts Checked on each click. A WinForms CheckBox with AutoCheck flips its state before
        /// raising Click, so in that case the two flips cancel and a click leaves the box
        /// unchanged.
        /// </summary>
        private void cbOveride_Click(object sender, EventArgs e) {
            (sender as CheckBox).Checked = !(sender as CheckBox).Checked;
        }
        #endregion

        /// <summary>
        /// Asks for confirmation, then deletes the header and every detail line with this SI_ID,
        /// header first. It then runs DBCC CHECKIDENT on the headers table so SQL Server checks
        /// that table's identity value against the rows that remain.
        /// </summary>
        public void deleteCurrentRecord() {
            DialogResult dr = MessageBox.Show("DELETE this Record?", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (dr == System.Windows.Forms.DialogResult.OK) {
                string rowsDeleted = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblSalesInvoiceHeaders WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID).ToString();
                rowsDeleted = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblSalesInvoiceDetails WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID).ToString();
                Session.DefaultSession.ExecuteNonQuery("DBCC CHECKIDENT (tblSalesInvoiceHeaders)");
                System.Windows.Forms.MessageBox.Show("Record deleted from DB.");
            }
        }

        /// <summary>
        /// On every repaint of the grid, the helper receives each total column with its matching
        /// text box: net, VAT and gross.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e) {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsNetValue, txtNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsVATAmount, txtVATTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsGrossValue, txtGrossTotal);
        }

        /// <summary>
        /// Each time the grid's context menu opens, a new XtraGridMenuAdjustments adds its fixed
        /// items to that menu.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            XtraGridMenuAdjustments adj = new XtraGridMenuAdjustments();
            adj.createFixedMenuItems(e);
        }
    }
}

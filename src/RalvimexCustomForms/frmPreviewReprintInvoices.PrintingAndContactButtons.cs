/*
 * Builds the Crystal Reports viewer for the current sales invoice, picking the credit note or
 * invoice layout from cbCreditNote. The viewer is used to export a file, to email it, or to show
 * it for printing, and printing records a Communications entry and transmission history and then
 * refreshes that list. Most report actions first call saveRecord when changesMade is set, so the
 * report's SI_ID selection reads the saved header. The rest of the partial class fills contact
 * phone and email boxes from chosen contacts, opens email and directory forms, keeps the due date,
 * carriage and able-to-print state in step, and unlinks sales order deliveries when a grid line is
 * deleted. All of it shares currentSalesInvoiceHeader, the line table dt and the form's controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.DateKeeper;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {
        /// <summary>
        /// Renders the invoice or credit note report without showing the viewer and returns
        /// whatever exportReport returns. blindEmailSI treats an empty result as a failed export.
        /// The export name is SalesInvoice- or SalesCreditNote- followed by the invoice number
        /// text.
        /// </summary>
        public string blindGetSIasAttachment()
        {
            if (changesMade)
            {
                saveRecord(true);
            }
            frmReportViewer frm;
            // tempAcc is the account contact name handed to the report. It stays a single space
            // when the header type takes no account contact or the company has no usual sales
            // account contact.
            string tempAcc = " ";
            tempAcc = " ";
            // Starts from the contact combo text, which is what the report shows for both company
            // header types and for the other-company type.
            string invoiceToName = cmbInvoiceToContact.Text;

            // Only "Company" and "Use Typed Address" headers take the account contact from
            // SI_Company. Any other type but "Select Other Company (Use button >)", whose
            // InvoiceTo_ID is a company's, replaces the typed contact name with the formatted name
            // of InvoiceTo_ID.
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
            {
                // Any exception while reading SI_Company or formatting the name is swallowed, and
                // N/A is passed to the layout instead of stopping the export.
                try
                {
                    int? tempID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                    if(tempID != null)
                    {
                        tempAcc = Common.getFormattedPersonnelName((int)tempID, false);
                    }
                }
                catch (Exception)
                {
                    tempAcc = "N/A";
                }
            }
            else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
            {
                invoiceToName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
            }
            
            // Example: with txtSalesInvoiceNo "1045" the selection formula is
            // {tblSalesInvoiceHeaders.SI_ID} = 1045 and the export name is SalesInvoice-1045. The
            // number text is inserted unquoted, so it is compared as a number.
            if (cbCreditNote.Checked)
            {
                frm = new frmReportViewer(@"\CrystalReportCreditNote.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }
            else
            {
                frm = new frmReportViewer(@"\CrystalReportInvoice.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }

            // Calling the load handler directly with null sender and arguments runs the viewer's
            // report setup without displaying the form, and exportReport is called only after that
            // setup has run.
            frm.ReportViewer_Load(null, null);

            string file = frm.exportReport();
            frm.Dispose();
            return file;
        }

        /// <summary>
        /// Builds the same report as blindGetSIasAttachment and exports it. It then sends it
        /// through frmSendEmail by calling the form's send handler directly, so no email form is
        /// shown. The recipient is whatever address is in txtSalesInvoiceToEmail.
        /// </summary>
        public void blindEmailSI()
        {
            if (changesMade)
            {
                saveRecord(true);
            }
            frmReportViewer frm;
            string tempAcc = " ";
            string invoiceToName = cmbInvoiceToContact.Text;
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
            {
                try
                {
                    int? tempID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                    if (tempID != null)
                    {
                        tempAcc = Common.getFormattedPersonnelName((int)tempID, false);
                    }
                }
                catch (Exception)
                {
                    tempAcc = "N/A";
                }
            }
            else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
            {
                invoiceToName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
            }

            if (cbCreditNote.Checked)
            {
                frm = new frmReportViewer(@"\CrystalReportCreditNote.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }
            else
            {
                frm = new frmReportViewer(@"\CrystalReportInvoice.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }

            frm.ReportViewer_Load(null, null);

            string file = frm.exportReport();
            frm.Dispose();

            // An empty export result means no file was produced, so nothing is sent and the user
            // is told the export failed.
            if (file != "")
            {
                frmSendEmail frmSendEmail = new frmSendEmail();
                frmSendEmail.messageAttachments.Add(file);
                // Packing notes are added to the same message only when the header's
                // Send_PN_With_Transmission is set. The email form is passed by reference to
                // attachPackingNotesToEmail.
                if(currentSalesInvoiceHeader.Send_PN_With_Transmission)
                {
                    attachPackingNotesToEmail(ref frmSendEmail);
                }
                frmSendEmail.messageTo = txtSalesInvoiceToEmail.Text;
                // A credit note overrides the default document label but keeps the SalesInvoice
                // object type, so both kinds are recorded against the same object type.
                frmSendEmail.document = "Sales Invoice";
                if (cbCreditNote.Checked)
                {
                    frmSendEmail.messageSubject = @"Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Attached";
                    frmSendEmail.document = "Sales Credit Note";
                    frmSendEmail.sendingObjectType = "SalesInvoice";
                }
                else
                {
                    frmSendEmail.messageSubject = @"Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Attached";
                    frmSendEmail.sendingObjectType = "SalesInvoice";
                }

                // The body comes from the global setting keyed Default Sales Invoice Text, with
                // each #ID# replaced by the invoice ID; "Invoice #ID# attached" with SI_ID 1045
                // becomes "Invoice 1045 attached". The same text is used for credit notes, and a
                // missing or null setting leaves the form's default body.
                tblGlobalSettings gs = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Sales Invoice Text");
                if (gs != null && gs.StringValue != null)
                {
                    frmSendEmail.messageBody = gs.StringValue.Replace("#ID#", currentSalesInvoiceHeader.SI_ID.ToString());
                }

                frmSendEmail.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
                
                // InvoiceTo_ID is linked as a company only for the two company types, so other
                // types get no company. An InvoiceToContact_ID of 0 means none, and the related
                // contact is then left unset.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    frmSendEmail.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                if (currentSalesInvoiceHeader.InvoiceToContact_ID != 0)
                {
                    frmSendEmail.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }

                frmSendEmail.btnSend_Click(null, null);
            }
            else
            {
                MessageBox.Show("Sales Invoice failed to export!");
            }
        }

        /// <summary>
        /// Interactive print: the invoice must pass getAbleToPrintStatus and the viewer is shown
        /// modally. The invoice is marked printed and logged only when the user confirms in the
        /// yes/no dialog that it printed; answering no leaves no record.
        /// </summary>
        public void printInvoice()
        {
            if (changesMade)
            {
                // This path saves with false, where the unattended paths pass true.
                saveRecord(false);
            }
            if (getAbleToPrintStatus() == true)
            {
                frmReportViewer frm;
                string tempAcc = " ";
                string invoiceToName = cmbInvoiceToContact.Text;
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
                {
                    try
                    {
                        int? tempID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                        if (tempID != null)
                        {
                            tempAcc = Common.getFormattedPersonnelName((int)tempID, false);
                        }
                    }
                    catch (Exception)
                    {
                        tempAcc = "N/A";
                    }
                }
                else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
                {
                    invoiceToName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
                }
                if (cbCreditNote.Checked)
                {
                    // The export name here carries a .pdf extension, unlike the unattended paths.
                    frm = new frmReportViewer(@"\CrystalReportCreditNote.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesCreditNote-" + txtSalesInvoiceNo.Text + ".pdf", txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
                }
                else
                {
                    frm = new frmReportViewer(@"\CrystalReportInvoice.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesInvoice-" + txtSalesInvoiceNo.Text + ".pdf", txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
                }
                // ShowDialog blocks until the viewer is closed, so the confirmation question
                // appears only after the user has finished with the report.
                frm.ShowDialog();
                frm.Dispose();

                frmYesNo yn = new frmYesNo("Did the Sales Invoice Print OK?", "Sales Invoice Printed?", "Question");
                yn.ShowDialog();
                if (yn.result == true)
                {
                    // setCurrentInvoiceAsPrinted saves the Invoice_Printed flag directly on the
                    // header object, independently of changesMade.
                    setCurrentInvoiceAsPrinted();

                    Communications comm = new Communications();
                    comm.type = "Printed";
                    comm.sendingObjectType = "SalesInvoice";
                    comm.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
                    // For the two company types the communication links both company and contact.
                    // For any other type, Use Typed Address included, InvoiceTo_ID is stored as
                    // the related contact.
                    if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                    {
                        comm.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                        comm.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                    }
                    else
                    {
                        comm.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
                    }
                    if (cbCreditNote.Checked)
                    {
                        comm.subject = @"Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Printed";
                        // Content stamps the logged-in user from frmShell.Username and the current
                        // local date and time in short format.
                        comm.content = @"Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + @" was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        comm.subject = @"Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Printed";
                        comm.content = @"Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + @" was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                    }
                    comm.document = cbCreditNote.Checked ? "Credit Note" : "Invoice";
                    // createCommunication adds the communication entry and
                    // createTransmissionHistory(0) adds the transmission record.
                    // loadTransmissionHistory then reloads the list for this invoice so the new
                    // entry appears.
                    comm.createCommunication();
                    comm.createTransmissionHistory(0);
                    loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
                }
                yn.Dispose();

            }
            else
            {
                MessageBox.Show("Please make sure invoice meets the requirements for 'Able To Print' first.");
            }
        }

        /// <summary>
        /// Exports the report like blindGetSIasAttachment, except that the invoice-to name is not
        /// taken from the contact combo. For Company and Use Typed Address headers it is the first
        /// accounts contact stored for the company, and it stays empty when none is found.
        /// </summary>
        public string exportInvoiceToPDF()
        {
            string returnString = "";
            if (changesMade)
            {
                saveRecord(true);
            }
            frmReportViewer frm;
            string tempAcc = " ";
            tempAcc = " ";
            string invoiceToName = "";
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
            {
                try
                {
                    int? tempID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                    if (tempID != null)
                    {
                        tempAcc = Common.getFormattedPersonnelName((int)tempID, false);
                    }
                    // Each query form selects one row in its SQL dialect: TOP 1 for MSSQL and
                    // LIMIT 1 for any other SQL_Mode value.
                    string SQLstring = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.SI_Company.Company_ID.ToString();
                    if (Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        SQLstring = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.SI_Company.Company_ID.ToString() + " LIMIT 1";
                    }
                    object result = Session.DefaultSession.ExecuteScalar(SQLstring);
                    // A null result leaves invoiceToName empty. A contact ID of 0 also leaves it
                    // empty and sets the account name to N/A.
                    if (result != null)
                    {
                        if (Convert.ToInt32(result) != 0)
                        {
                            invoiceToName = Common.getFormattedContactName(Convert.ToInt32(result), false);
                        }
                        else
                        {
                            tempAcc = "N/A";
                        }
                    }
                }
                catch (Exception)
                {
                    // A failure here marks the invoice-to name as N/A, and any account name
                    // already formatted is kept.
                    invoiceToName = "N/A";
                }
            }
            else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
            {
                invoiceToName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
            }

            if (cbCreditNote.Checked)
            {
                frm = new frmReportViewer(@"\CrystalReportCreditNote.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }
            else
            {
                frm = new frmReportViewer(@"\CrystalReportInvoice.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }

            frm.ReportViewer_Load(null, null);

            returnString = frm.exportReport();
            frm.Dispose();
            return returnString;
        }

        /// <summary>
        /// Sets Invoice_Printed and saves the header at once; with no current header it does
        /// nothing.
        /// </summary>
        public void setCurrentInvoiceAsPrinted()
        {
            if (currentSalesInvoiceHeader != null)
            {
                currentSalesInvoiceHeader.Invoice_Printed = true;
                currentSalesInvoiceHeader.Save();
            }
        }

        /// <summary>
        /// Shows the report viewer modally and then always logs a Printed communication and
        /// transmission history. It does not check getAbleToPrintStatus, ask for confirmation or
        /// set Invoice_Printed.
        /// </summary>
        public void blindPrintInvoice()
        {
            if (changesMade)
            {
                saveRecord(true);
            }
            frmReportViewer frm;
            string tempAcc = " ";
            tempAcc = " ";
            string invoiceToName = cmbInvoiceToContact.Text;
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
            {
                try
                {
                    int? tempID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                    if (tempID != null)
                    {
                        tempAcc = Common.getFormattedPersonnelName((int)tempID, false);
                    }
                }
                catch (Exception)
                {
                    tempAcc = "N/A";
                }
            }
            else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
            {
                invoiceToName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID);
            }

            if (cbCreditNote.Checked)
            {
                frm = new frmReportViewer(@"\CrystalReportCreditNote.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }
            else
            {
                frm = new frmReportViewer(@"\CrystalReportInvoice.rpt", @"{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, @"SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, tempAcc, invoiceToName, "Not Used", "Not Used");
            }
            frm.ShowDialog();
            frm.Dispose();


            Communications comm = new Communications();
            comm.type = "Printed";
            comm.sendingObjectType = "SalesInvoice";
            // The document label follows the header's Credit_Note field, while the subject and
            // content below follow the cbCreditNote checkbox.
            comm.document = currentSalesInvoiceHeader.Credit_Note ? "Credit Note" : "Invoice";
            comm.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
            {
                comm.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                comm.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
            }
            else
            {
                comm.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
            }
            if (cbCreditNote.Checked)
            {
                comm.subject = @"Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Printed";
                comm.content = @"Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + @" was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
            }
            else
            {
                comm.subject = @"Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + @" Printed";
                comm.content = @"Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + @" was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
            }
            comm.createCommunication();
            comm.createTransmissionHistory(0);
            loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
        }



        /// <summary>
        /// Returns a list of the line numbers which have been ticked as "Invoice Only".
        /// </summary>
        /// <returns></returns>
        private List<int> linesForTheInvoiceOnly()
        {
            // The list holds each ticked row's itemsItemID value. A row counts when
            // itemsInvoiceOnly parses as true, and an ID that doesn't parse, such as an empty
            // cell, is added as 0.
            List<int> linesInvoiceOnly = new List<int>();

            foreach (DataRow row in dt.Rows)
            {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws
                // DeletedRowInaccessibleException.
                if (row.RowState != DataRowState.Deleted)
                {
                    bool invoiceOnly = false;
                    // bool.TryParse accepts True or False in any letter case, while an empty or
                    // other value leaves invoiceOnly false.
                    bool.TryParse(row["itemsInvoiceOnly"].ToString(), out invoiceOnly);

                    if (invoiceOnly)
                    {
                        int itemID = 0;
                        int.TryParse(row["itemsItemID"].ToString(), out itemID);
                        linesInvoiceOnly.Add(itemID);
                    }
                }
            }
            return linesInvoiceOnly;
        }

        /// <summary>
        /// Returns how saved lines *are* on this invoice record.
        /// </summary>
        /// <returns></returns>
        private int savedLinesOnThisInvoice()
        {
            // Counts non-deleted rows whose itemsItemID parses to a number above 0. Rows with an
            // empty or zero ID are not counted, so the result can be smaller than the table's row
            // count.
            int numberOfSavedLines = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    int itemID = 0;
                    int.TryParse(row["itemsItemID"].ToString(), out itemID);
                    if (itemID > 0)
                    {
                        numberOfSavedLines++;
                    }
                }
            }
            return numberOfSavedLines;
        }

        /// <summary>
        /// Prints the packing note for this sales invoice.
        /// </summary>
        /// <param name="withSignature">Whether to print the packing note with the signature box or not.</param>
        private void printPackingNotes(bool withSignature)
        {
            string cryRptFile = @"\CrystalReportDeliveryNote.rpt";
            if (withSignature)
            {
                cryRptFile = @"\CrystalReportDeliveryNoteWithSignature.rpt";
            }

            string driverName = " ";
            // The driver name from driverSelector goes to the report only when the transport
            // method text begins with Our Transport; otherwise a single space is passed.
            if (cmbTransportMethod.Text.StartsWith(@"Our Transport"))
            {
                driverName = driverSelector.DriverName;
            }

            List<int> linesOffPacking = linesForTheInvoiceOnly();
            // Printing stops with a warning when PaperworkLines.TooManyToLeaveOff rejects the
            // ticked list.
            if (PaperworkLines.TooManyToLeaveOff(linesOffPacking))
            {
                MessageBox.Show("Too many lines are ticked Invoice Only to leave them all off the packing note. Please untick some of them.",
                                "Packing Note", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Stops when the ticked count reaches the saved-line count: with 3 saved lines all
            // ticked, 3 >= 3 and nothing would be left. Ticked rows with ID 0 are counted here but
            // not among saved lines, so 2 saved ticked lines plus 1 ticked row with no ID also
            // gives 3 >= 2.
            if (linesOffPacking.Count > 0 && linesOffPacking.Count >= savedLinesOnThisInvoice())
            {
                MessageBox.Show("Every line on this invoice is ticked Invoice Only, so the packing note would be empty. "
                                + "Untick the lines that should appear on it.",
                                "Packing Note", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The same list goes both into the selection formula built by
            // PaperworkLines.WithoutLines and into the viewer's LinesToLeaveOff.
            string selectFormula = PaperworkLines.WithoutLines("{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, linesOffPacking);

            frmReportViewer frm = new frmReportViewer(cryRptFile, selectFormula, @"SalesPackingNote-" + txtSalesInvoiceNo.Text + ".pdf", txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, driverName, "Not Used", "Not Used", "Not Used");
            frm.LinesToLeaveOff = linesOffPacking;
            frm.ShowDialog();
            frm.Dispose();

            frmYesNo yn = new frmYesNo("Did the Packing Note Print OK?", "Sales Invoice Printed?", "Question");
            yn.ShowDialog();
            if (yn.result == true)
            {
                // The packing-note flag is set on the checkbox and marked as a pending change, so
                // it reaches the database on the next saveRecord rather than here. An already
                // ticked box is left as it is.
                if (!cbPackingNotePrinted.Checked)
                {
                    cbPackingNotePrinted.Checked = true;
                    changesMade = true;
                }
                Communications comm = new Communications();
                comm.type = "Printed";
                comm.sendingObjectType = "SalesInvoice";
                comm.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    comm.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                    comm.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }
                else
                {
                    comm.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                // A packing note records only transmission history, with no createCommunication
                // call as invoice printing makes.
                comm.document = "Packing Note";
                comm.createTransmissionHistory(0);
                loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
            }
            yn.Dispose();

        }

        /// <summary>
        /// Saves whatever changesMade says, and treats combo index 0 as no delivery contact chosen.
        /// </summary>
        private void btnPrintPackingNote_Click(object sender, EventArgs e)
        {
            saveRecord(true);
            if (cmbDeliveryContact.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Deliver To Contact.");
            }
            else
            {
                printPackingNotes(false);
            }
        }

        private void cmbInvoiceToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A non-zero contact ID is looked up in a short-lived XPO session on the default
            // connection string, and its work phone and email replace the boxes. A null or 0 value
            // restores the values kept in each box's Tag, and an unknown ID leaves the boxes
            // unchanged.
            if (cmbInvoiceToContact.SelectedValue != null && Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
            {
                DevExpress.Xpo.Session session = new Session();
                session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                tblContacts con = session.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbInvoiceToContact.SelectedValue));
                if (con != null)
                {
                    txtSalesInvoiceToTelephone.Text = con.Tel_Number_Work;
                    txtSalesInvoiceToEmail.Text = con.Email_Address_Work;
                }
                session.Dispose();
            }
            else
            {
                if (txtSalesInvoiceToTelephone.Tag != null)
                {
                    txtSalesInvoiceToTelephone.Text = txtSalesInvoiceToTelephone.Tag.ToString();
                }
                if (txtSalesInvoiceToEmail.Tag != null)
                {
                    txtSalesInvoiceToEmail.Text = txtSalesInvoiceToEmail.Tag.ToString();
                }
            }
        }

        private void cmbDeliveryContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way for the delivery contact and its phone and email boxes.
            if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
            {
                DevExpress.Xpo.Session session = new Session();
                session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                tblContacts con = session.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbDeliveryContact.SelectedValue));
                if (con != null)
                {
                    txtDeliveryToTelephone.Text = con.Tel_Number_Work;
                    txtDeliveryToEmail.Text = con.Email_Address_Work;
                }
                session.Dispose();
            }
            else
            {
                if (txtDeliveryToTelephone.Tag != null)
                {
                    txtDeliveryToTelephone.Text = txtDeliveryToTelephone.Tag.ToString();
                }
                if (txtDeliveryToEmail.Tag != null)
                {
                    txtDeliveryToEmail.Text = txtDeliveryToEmail.Tag.ToString();
                }
            }
        }

        private void btnEmailSalesInvoiceEmail_Click(object sender, EventArgs e)
        {
            // Opens a blank email to the invoice-to address. Only the email text is checked, and
            // the related contact comes from the combo selection rather than from the saved
            // header.
            if (txtSalesInvoiceToEmail.Text != "")
            {
                frmSendEmail frm = new frmSendEmail();
                frm.messageTo = txtSalesInvoiceToEmail.Text;
                frm.messageSubject = "";
                frm.messageBody = "";
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    frm.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                if (cmbInvoiceToContact.SelectedValue != null && Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
                {
                    frm.relatedContact = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
                }
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }

        }

        private void btnEmailDeliveryEmail_Click(object sender, EventArgs e)
        {
            // Works like the invoice-to email button, but a company is linked only when
            // DeliverTo_Type is Company.
            if (txtDeliveryToEmail.Text != "")
            {
                frmSendEmail frm = new frmSendEmail();
                frm.messageTo = txtDeliveryToEmail.Text;
                frm.messageSubject = "";
                frm.messageBody = "";
                if (currentSalesInvoiceHeader.DeliverTo_Type == "Company")
                {
                    frm.relatedCompany = currentSalesInvoiceHeader.DeliverTo_ID;
                }
                if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
                {
                    frm.relatedContact = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                }
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        private void btnDDSalesInvoiceToContact_Click(object sender, EventArgs e)
        {
            // txtOrganisation.Tag is converted to the ID the lookup form is opened with, and a
            // selectedContactID of 0 means nothing was picked. The combo is reloaded from
            // dtContacts before the chosen ID is selected.
            if (txtOrganisation.Tag != null)
            {
                frmDirectory.frmSimpleContactLookup frm2 = new frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                frm2.ShowDialog();
                if (frm2.selectedContactID != 0)
                {
                    loadContactsIntoComboBox(cmbInvoiceToContact, dtContacts);
                    cmbInvoiceToContact.SelectedValue = frm2.selectedContactID;
                }
            }
        }

        private void btnDDDeliverToContact_Click(object sender, EventArgs e)
        {
            // Same flow for the delivery contact combo, which is reloaded from dtDeliveryContacts.
            if (txtOrganisation.Tag != null)
            {
                frmDirectory.frmSimpleContactLookup frm2 = new frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                frm2.ShowDialog();
                if (frm2.selectedContactID != 0)
                {
                    loadContactsIntoComboBox(cmbDeliveryContact, dtDeliveryContacts);
                    cmbDeliveryContact.SelectedValue = frm2.selectedContactID;
                }
            }
        }

        private void btnDDSalesInvoiceTo_Click(object sender, EventArgs e)
        {
            // The address box's Tag holds the record key. The two company choices open it in the
            // company directory, and any other non-empty choice opens it in the contact directory.
            // Both open non-modally as children of this form's MDI parent.
            if (cmbSalesInvoiceTo.Text != "")
            {
                if (cmbSalesInvoiceTo.Text == "Use Company" || cmbSalesInvoiceTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtSalesInvoiceToAddress.Tag != null)
                    {
                        frmDirectoryCompanies frm = new frmDirectoryCompanies("nosearch");
                        frm.loadCompanyRecord(txtSalesInvoiceToAddress.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
                else
                {
                    if (txtSalesInvoiceToAddress.Tag != null)
                    {
                        frmDirectoryContacts frm = new frmDirectoryContacts(null, false, 0);
                        frm.loadContactRecord(txtSalesInvoiceToAddress.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
            }
        }

        private void btnDDDeliverTo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the description of the nominal account keyed by nominalCode, or an empty string
        /// when no such account exists.
        /// </summary>
        private string loadNominalDesciption(string nominalCode)
        {
            tblNominalAccounts na = Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(nominalCode);
            if (na != null)
            {
                return na.Description;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// For a Company header the due date comes from Common.getSalesInvoiceDueDate, using the
        /// company ID in the address box's Tag; otherwise it equals the invoice date. Any
        /// exception, such as one from a null SelectedValue, is swallowed and leaves the due date
        /// as it was, but changesMade is still set.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbSalesInvoiceTo.SelectedValue.ToString() == "Company")
                {
                    dtpDueDate.Value = Common.getSalesInvoiceDueDate(Convert.ToInt32(txtSalesInvoiceToAddress.Tag), dtpDate.Value);
                }
                else
                {
                    dtpDueDate.Value = dtpDate.Value;
                }
            }
            catch { }
            changesMade = true;
        }

        /// <summary>
        /// Turns the linked events button yellow when tblEvents_SalesInvoices has rows for this ID,
        /// and otherwise copies btnAuthorise's colour. Convert.ToInt64 accepts the count whether
        /// the provider returns Int32 or Int64, and a query error leaves the colour unchanged.
        /// </summary>
        private void checkLinkedEventsExist(int ID)
        {
            try
            {
                if (Convert.ToInt64(Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblEvents_SalesInvoices WHERE SI_ID =" + ID.ToString())) > 0)
                {
                    btnLinkedEvents.BackColor = Color.Yellow;
                }
                else
                {
                    btnLinkedEvents.BackColor = btnAuthorise.BackColor;
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves pending changes and opens the linked-events dialog keyed by this form's Name and
        /// the invoice ID, then re-checks the highlight once the dialog closes. Only Company and
        /// Contact headers pass IDs; any other type passes 0 for both.
        /// </summary>
        private void btnLinkedEvents_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord(true);
            }
            int companyID = 0;
            int contactID = 0;

            /// Set Contact And Company if required
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                companyID = currentSalesInvoiceHeader.InvoiceTo_ID;
                contactID = currentSalesInvoiceHeader.InvoiceToContact_ID;
            }
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Contact")
            {
                contactID = currentSalesInvoiceHeader.InvoiceTo_ID;
            }
            frmObjectLinkedEvents frm = new frmObjectLinkedEvents(this.Name, currentSalesInvoiceHeader.SI_ID.ToString(), companyID, contactID);
            frm.ShowDialog();

            checkLinkedEventsExist(currentSalesInvoiceHeader.SI_ID);
        }

        private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
        {
            if (pnlBottom.Visible == true)
            {
                pnlBottom.Visible = false;
            }
            else
            {
                pnlBottom.Visible = true;
            }
        }

        private void txtCarriageAmount_TextChanged(object sender, EventArgs e)
        {
            // Re-evaluates able-to-print on every text change, so partial input is checked as it
            // is typed.
            cbAbleToPrint.Checked = getAbleToPrintStatus();
            changesMade = true;
        }

        private void dgvLineItems_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // A row with no itemsItemID value gets no database work and is removed from the grid
            // as normal.
            if (e.Row.Cells["itemsItemID"].Value != null && e.Row.Cells["itemsItemID"].Value.ToString() != "")
            {
                try
                {
                    // Deletes the detail through the default session, then finds the required
                    // deliveries linked by invoice ID and by the row's itemsItemNo line number.
                    tblSalesInvoiceDetails item = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>(Convert.ToInt32(e.Row.Cells["itemsItemID"].Value));
                    Session.DefaultSession.Delete(item);

                    XPCollection<tblSalesOrderRequiredDeliveries> srds = new XPCollection<tblSalesOrderRequiredDeliveries>();
                    srds.CriteriaString = "SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString()
                                         + " AND SI_Line_No = " + e.Row.Cells["itemsItemNo"].Value.ToString();
                    srds.Load();
                    // Each linked delivery loses its invoice link and sent quantity. Its sales
                    // order line goes back to Ready For Despatch with Despatched_Qty reduced by
                    // the delivery's Qty, so 10 despatched and a delivery of 4 leaves 6.
                    foreach (tblSalesOrderRequiredDeliveries srd in srds)
                    {
                        srd.SI_ID = 0;
                        srd.SI_Line_No = 0;
                        srd.Qty_Sent = 0;
                        srd.Save();

                        tblSalesOrderDetails s_item = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(srd.SOD_ID);
                        if (s_item != null)
                        {
                            s_item.Status = "Ready For Despatch";
                            s_item.Despatched_Qty = s_item.Despatched_Qty - srd.Qty;
                            s_item.Save();
                        }
                    }
                    MessageBox.Show("Line has been deleted and any related Sale Order Line Items (and Required Deliveries) have been updated.");
                }
                catch
                {
                    // Any failure shows a message and cancels the grid deletion, so the row stays
                    // in the grid.
                    MessageBox.Show("Can't delete item: it may no longer exist.");
                    e.Cancel = true;
                }
            }
        }

        private void cbCarriageCharged_CheckedChanged(object sender, EventArgs e)
        {
            // The amount can be edited only while carriage is charged. Able-to-print and the VAT
            // total are recomputed on each toggle.
            if (cbCarriageCharged.Checked == true)
            {
                txtCarriageAmount.ReadOnly = false;
            }
            else
            {
                txtCarriageAmount.ReadOnly = true;
            }
            cbAbleToPrint.Checked = getAbleToPrintStatus();
            calculateVATTotal();
            changesMade = true;
        }
    }
}

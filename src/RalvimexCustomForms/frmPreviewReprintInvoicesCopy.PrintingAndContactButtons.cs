/*
 * Part of the sales invoice form that produces and logs the invoice or credit note, fills contact
 * details and handles line and ledger actions. The output routines (email, preview-and-print, PDF
 * export, print without a question, packing note) first save any pending edits, build a
 * frmReportViewer for the current SI_ID and then export it, show it or log it. cbCreditNote picks
 * the report file, the file name and the subject wording. Confirmed or direct prints are recorded
 * through Communications, and the transmission history list is then reloaded. Shared state is
 * currentSalesInvoiceHeader and the changesMade flag, which the event handlers set and the output
 * routines clear by calling saveRecord.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN;
using NORNEREN.CommonCode;
using System.Linq;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using NORNEREN.DALSATOR;


namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        /// <summary>
        /// Builds the report without showing it, exports it to a file and sends it by calling
        /// frmSendEmail's send handler directly, so the user sees no compose window, only a message
        /// if the export fails.
        /// </summary>
        public void blindEmailSI()
        {
            // Pending edits are saved first because the report selects by SI_ID and reads the
            // stored header and lines rather than the form's controls.
            if (changesMade == true)
            {
                saveRecord();
            }
            frmReportViewer invoice;
            // Starts as a single space, which the report receives whenever no usual sales contact
            // is found or the invoice is not to a company.
            string testUsualSA = " ";
            string accountsContact = "";
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                // Only a returned row replaces the single space with the formatted personnel name
                // of the company's usual sales account contact.
                object companyProfileUsualSAObject = (object)DevExpress.Xpo.Session
                                                             .DefaultSession
                                                             .ExecuteScalar("SELECT TOP 1 Our_Usual_Sales_AC_Contact_ID FROM tblCompanies WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString());
                if (companyProfileUsualSAObject != null)
                {
                    testUsualSA = NORNEREN.CommonCode.Common.getFormattedPersonnelName((int)companyProfileUsualSAObject, false);
                }

                try
                {
                    // SQL_Mode picks the dialect: TOP 1 for "MSSQL", LIMIT 1 for any other mode.
                    // If a company has several accounts contacts, either query takes whichever row
                    // the database returns first.
                    string status = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString();
                    if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        status = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " LIMIT 1";
                    }
                    object companyAccountsObject = (object)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(status);
                    // Outcomes: no row leaves accountsContact as "", an ID of 0 gives "N/A", any
                    // other ID gives the formatted contact name, and any exception from the query
                    // or the conversion also gives "N/A".
                    if (companyAccountsObject != null)
                    {
                        if (System.Convert.ToInt32(companyAccountsObject) != 0)
                        {
                            accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName((int)System.Convert.ToInt32(companyAccountsObject), true, null, "");
                        }
                        else
                        {
                            accountsContact = "N/A";
                        }
                    }
                }
                catch
                {
                    accountsContact = "N/A";
                }
            }
            else
            {
                // For any type other than "Company", InvoiceTo_ID itself is treated as a contact
                // ID and formatted as the accounts contact.
                accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }
            if (cbCreditNote.Checked == true)
            {
                // Arguments in order are: report file, selection formula, output name, both
                // addresses, usual sales contact, accounts contact and two literal "Not Used"
                // values. For credit note 1234 the formula is "{tblSalesInvoiceHeaders.SI_ID} =
                // 1234" and the name is "SalesCreditNote-1234", with no ".pdf" appended here,
                // unlike the print and export routines.
                invoice = new frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesCreditNote-" + this.txtSalesInvoiceNo.Text, this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");
            }
            else
            {
                invoice = new frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesInvoice-" + this.txtSalesInvoiceNo.Text, this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");
            }
            // The viewer is never shown, so ReportViewer_Load is called directly with null
            // arguments before exportReport, and the form is disposed once the file path is in
            // hand.
            invoice.ReportViewer_Load(null, null);
            string fileToSend = invoice.exportReport();
            invoice.Dispose();
            // An empty path from exportReport is treated as a failed export: nothing is sent and
            // only the message appears.
            if (fileToSend != "")
            {
                frmSendEmail compose = new frmSendEmail();
                compose.messageAttachments.Add(fileToSend);
                compose.messageTo = this.txtSalesInvoiceToEmail.Text;
                if (cbCreditNote.Checked == true)
                {
                    compose.messageSubject = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                    compose.sendingObjectType = "SalesCreditNote";
                }
                else
                {
                    compose.messageSubject = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                    compose.sendingObjectType = "SalesInvoice";
                }
                // The body comes from the "Default Sales Invoice Text" setting for both invoices
                // and credit notes, with every "#ID#" replaced. For example "Invoice #ID#
                // attached" with SI_ID 1234 becomes "Invoice 1234 attached". If the setting or its
                // value is missing, messageBody is left as frmSendEmail set it.
                tblGlobalSettings emailDefaultTextObj = (tblGlobalSettings)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblGlobalSettings), (object)"Default Sales Invoice Text");
                if (emailDefaultTextObj != null)
                {
                    if (emailDefaultTextObj.StringValue != null)
                    {
                        compose.messageBody = emailDefaultTextObj.StringValue.Replace("#ID#", currentSalesInvoiceHeader.SI_ID.ToString());
                    }
                }
                compose.sendingObjectID = currentSalesInvoiceHeader.SI_ID;

                // Company links are set for both company types. A contact is linked only when
                // InvoiceToContact_ID is non-zero, so for a contact-type invoice InvoiceTo_ID is
                // not linked here, unlike in the print logging.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    compose.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                if (currentSalesInvoiceHeader.InvoiceToContact_ID != 0)
                {
                    compose.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }
                // Calling the send handler with null sender and args sends the message without the
                // form ever being shown.
                compose.btnSend_Click(null, null);
            }
            else { MessageBox.Show("Sales Invoice failed to export!"); }
        }

        /// <summary>
        /// Shows the report modally, then asks whether it printed. Only a yes answer writes a
        /// "Printed" communication with its transmission history and refreshes the history list, so
        /// a cancelled or failed print leaves no record.
        /// </summary>
        public void printInvoice()
        {
            if (changesMade == true)
            {
                saveRecord();
            }
            frmReportViewer invoice;
            string testUsualSA = " ";
            // Unlike the other routines, the accounts contact starts from the combo's displayed
            // text. For company invoices it stays that text unless the usual-contact lookup
            // throws, which sets it to "N/A".
            string accountsContact = this.cmbInvoiceToContact.Text;
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                try
                {
                    object companyProfileUsualSAObject = (object)DevExpress.Xpo.Session
                                                                .DefaultSession
                                                                .ExecuteScalar("SELECT TOP 1 Our_Usual_Sales_AC_Contact_ID FROM tblCompanies WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString());
                    if (companyProfileUsualSAObject != null)
                    {
                        testUsualSA = NORNEREN.CommonCode.Common.getFormattedPersonnelName((int)companyProfileUsualSAObject, false);
                    }
                }
                catch
                {
                    accountsContact = "N/A";
                }
            }
            else
            {
                accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }
            if (cbCreditNote.Checked == true)
            {
                // Here the output name ends in ".pdf", for example "SalesCreditNote-1234.pdf".
                invoice = new frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesCreditNote-" + this.txtSalesInvoiceNo.Text + ".pdf", this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");
            }
            else
            {
                invoice = new frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesInvoice-" + this.txtSalesInvoiceNo.Text + ".pdf", this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");
            }
            invoice.ShowDialog();
            invoice.Dispose();
            // yesNo.result is read after the modal dialog closes. Anything but true skips all
            // logging, and the dialog is disposed either way.
            frmYesNo yesNo = new frmYesNo("Did the Sales Invoice Print OK?", "Sales Invoice Printed?", "Question");
            yesNo.ShowDialog();
            if (yesNo.result == true)
            {
                // Create comms entry
                var comms = new Communications();
                comms.type = "Printed";
                if (cbCreditNote.Checked == true)
                {
                    comms.sendingObjectType = "SalesCreditNote";
                }
                else
                {
                    comms.sendingObjectType = "SalesInvoice";
                }
                comms.sendingObjectID = currentSalesInvoiceHeader.SI_ID;

                // For either company type, the company and its invoice contact are linked;
                // InvoiceToContact_ID may be 0 here. Any other type links InvoiceTo_ID as the
                // contact and leaves the company unset.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    comms.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                    comms.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }
                else
                {
                    comms.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                if (cbCreditNote.Checked == true)
                {
                    comms.subject = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " Printed";
                    // The content records the shell's Username and the local date and time,
                    // formatted with the current culture's short date and time patterns.
                    comms.content = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + System.DateTime.Now.ToShortTimeString();
                }
                else
                {
                    comms.subject = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " Printed";
                    comms.content = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + System.DateTime.Now.ToShortTimeString();
                }

                comms.document = "Invoice";
                // The communication is created first and then its transmission history. Reloading
                // the history for this SI_ID afterwards makes the new entry appear on the form.
                comms.createCommunication();
                comms.createTransmissionHistory(0);

                loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);

            }
            yesNo.Dispose();
        }

        /// <summary>
        /// Runs the same hidden load-and-export steps as the email routine but returns the exported
        /// path to the caller, which is whatever exportReport returns, including an empty string.
        /// </summary>
        public string exportInvoiceToPDF()
        {
            string exportedFile = "";
            if (changesMade == true)
            {
                saveRecord();
            }
            frmReportViewer invoice;
            string accountsContact = "";
            string testUsualSA = " ";

            // In this routine the sixth report argument is the "Company Name" global setting
            // rather than the usual sales contact. A null StringValue passes null to the report.
            tblGlobalSettings testObj = (tblGlobalSettings)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblGlobalSettings), (object)"Company Name");
            if (testObj != null)
            {
                testUsualSA = testObj.StringValue;
            }

            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                try
                {
                    string status = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString();
                    if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        status = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " LIMIT 1";
                    }
                    object companyAccountsObject = (object)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(status);
                    if (companyAccountsObject != null)
                    {
                        if (System.Convert.ToInt32(companyAccountsObject) != 0)
                        {
                            accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName((int)System.Convert.ToInt32(companyAccountsObject), true, null, "");
                        }
                        else
                        {
                            accountsContact = "N/A";
                        }
                    }
                }
                catch
                {
                    accountsContact = "N/A";
                }
            }
            else
            {
                accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }
            // Output names here end in ".pdf", matching printInvoice and unlike the email routine.
            if (cbCreditNote.Checked == true)
            {
                invoice = new frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesCreditNote-" + this.txtSalesInvoiceNo.Text + ".pdf", this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");

            }
            else
            {
                invoice = new frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesInvoice-" + this.txtSalesInvoiceNo.Text + ".pdf", this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, testUsualSA, accountsContact, "Not Used", "Not Used");
            }
            invoice.ReportViewer_Load(null, null);
            exportedFile = invoice.exportReport();
            invoice.Dispose();

            return exportedFile;
        }

        /// <summary>
        /// Shows the report modally and then logs a "Printed" communication without asking whether
        /// the print succeeded. comms.document is not set here, unlike printInvoice.
        /// </summary>
        public void blindPrintInvoice()
        {
            if (changesMade == true)
            {
                saveRecord();
            }
            frmReportViewer invoice;
            string companyName = " ";
            string accountsContact = "";
            // As in exportInvoiceToPDF, the report gets the "Company Name" setting, a single space
            // when the setting is missing, or null when its value is null.
            tblGlobalSettings testObj = (tblGlobalSettings)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblGlobalSettings), (object)"Company Name");
            if (testObj != null)
            {
                companyName = testObj.StringValue;
            }

            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                try
                {
                    string status = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString();
                    if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        status = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " LIMIT 1";
                    }
                    object companyAccountsObject = (object)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(status);
                    if (companyAccountsObject != null)
                    {
                        if (System.Convert.ToInt32(companyAccountsObject) != 0)
                        {
                            accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName((int)System.Convert.ToInt32(companyAccountsObject), true, null, "");
                        }
                        else
                        {
                            accountsContact = "N/A";
                        }
                    }
                }
                catch
                {
                    accountsContact = "N/A";
                }
            }
            else
            {
                accountsContact = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }
            if (cbCreditNote.Checked == true)
            {
                // The output name has no ".pdf" suffix in this routine.
                invoice = new frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesCreditNote-" + this.txtSalesInvoiceNo.Text, this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, companyName, accountsContact, "Not Used", "Not Used");
            }
            else
            {
                invoice = new frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesInvoice-" + this.txtSalesInvoiceNo.Text, this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, companyName, accountsContact, "Not Used", "Not Used");
            }
            invoice.ShowDialog();
            invoice.Dispose();
            // Create comms entry
            var comms = new Communications();
            comms.type = "Printed";
            if (cbCreditNote.Checked == true)
            {
                comms.sendingObjectType = "SalesCreditNote";
            }
            else
            {
                comms.sendingObjectType = "SalesInvoice";
            }
            comms.sendingObjectID = currentSalesInvoiceHeader.SI_ID;

            // Same linking rule as printInvoice: company types link the company and its contact,
            // and other types link InvoiceTo_ID as the contact.
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
            {
                comms.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                comms.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
            }
            else
            {
                comms.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
            }
            if (cbCreditNote.Checked == true)
            {
                comms.subject = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " Printed";
                comms.content = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + System.DateTime.Now.ToShortTimeString();
            }
            else
            {
                comms.subject = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " Printed";
                comms.content = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + System.DateTime.Now.ToShortTimeString();
            }

            // The log is written as soon as the viewer closes, whatever happened in it, and the
            // history list is then refreshed.
            comms.createCommunication();
            comms.createTransmissionHistory(0);

            loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
        }

        /// <summary>
        /// Always saves, even without changes, then shows the delivery note report, with all four
        /// extra arguments set to "Not Used". A confirmed print sets the packing note flag and logs
        /// only a transmission history entry of type SalesInvoice, even for a credit note.
        /// </summary>
        private void btnPrintPackingNote_Click(object sender, EventArgs e)
        {
            saveRecord();
            frmReportViewer invoice = new frmReportViewer("\\CrystalReportDeliveryNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + this.txtSalesInvoiceNo.Text, "SalesPackingNote-" + this.txtSalesInvoiceNo.Text + ".pdf", this.txtSalesInvoiceToAddress.Text, this.txtDeliverToAddress.Text, "Not Used", "Not Used", "Not Used", "Not Used");
            invoice.ShowDialog();
            invoice.Dispose();
            frmYesNo yesNo = new frmYesNo("Did the Packing Note Print OK?", "Sales Invoice Printed?", "Question");
            yesNo.ShowDialog();
            if (yesNo.result == true)
            {
                if (this.cbPackingNotePrinted.Checked == false)
                {
                    this.cbPackingNotePrinted.Checked = true;
                    // Ticking the box marks the form as changed but does not save it; the flag is
                    // stored on the next saveRecord.
                    changesMade = true;
                }
                // Create comms entry
                Communications comms = new Communications();
                comms.type = "Printed";
                comms.sendingObjectType = "SalesInvoice";
                comms.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    comms.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                    comms.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }
                else
                {
                    comms.relatedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                comms.document = "Packing Note";
                // No createCommunication call precedes this, so a packing note print adds only a
                // transmission history entry with document "Packing Note".
                comms.createTransmissionHistory(0);
                loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
            }
            yesNo.Dispose();
        }

        /// <summary>
        /// A selected non-zero contact ID fills the work phone and email from tblContacts; a
        /// missing contact leaves both boxes as they are. No selection or ID 0 restores the values
        /// held in each box's Tag, if any.
        /// </summary>
        private void cmbInvoiceToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInvoiceToContact.SelectedValue != null && Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
            {
                // The contact is read through its own Session on the default connection string,
                // not DefaultSession, and that session is disposed once the two fields are copied.
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                tblContacts contact2 = (tblContacts)session.GetObjectByKey(typeof(tblContacts), Convert.ToInt32(cmbInvoiceToContact.SelectedValue));
                if (contact2 != null)
                {
                    txtSalesInvoiceToTelephone.Text = contact2.Tel_Number_Work;
                    txtSalesInvoiceToEmail.Text = contact2.Email_Address_Work;
                }
                session.Dispose();
            }
            else
            {
                if (this.txtSalesInvoiceToTelephone.Tag != null) { this.txtSalesInvoiceToTelephone.Text = this.txtSalesInvoiceToTelephone.Tag.ToString(); }
                if (this.txtSalesInvoiceToEmail.Tag != null) { this.txtSalesInvoiceToEmail.Text = this.txtSalesInvoiceToEmail.Tag.ToString(); }
            }
        }

        /// <summary>
        /// Same logic as the invoice-to contact handler, applied to the delivery contact combo and
        /// its phone and email boxes.
        /// </summary>
        private void cmbDeliveryContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                tblContacts contact2 = (tblContacts)session.GetObjectByKey(typeof(tblContacts), Convert.ToInt32(cmbDeliveryContact.SelectedValue));
                if (contact2 != null)
                {
                    txtDeliveryToTelephone.Text = contact2.Tel_Number_Work;
                    txtDeliveryToEmail.Text = contact2.Email_Address_Work;
                }
                session.Dispose();
            }
            else
            {
                if (this.txtDeliveryToTelephone.Tag != null) { this.txtDeliveryToTelephone.Text = this.txtDeliveryToTelephone.Tag.ToString(); }
                if (this.txtDeliveryToEmail.Tag != null) { this.txtDeliveryToEmail.Text = this.txtDeliveryToEmail.Tag.ToString(); }
            }
        }

        /// <summary>
        /// Opens an empty compose window modally for the invoice-to email address. The contact link
        /// is set only when a non-zero contact is selected. The message appears only when the
        /// address box is empty.
        /// </summary>
        private void btnEmailSalesInvoiceEmail_Click(object sender, EventArgs e)
        {
            if (this.txtSalesInvoiceToEmail.Text != "")
            {
                frmSendEmail compose = new frmSendEmail();
                compose.messageTo = this.txtSalesInvoiceToEmail.Text;
                compose.messageSubject = "";
                compose.messageBody = "";
                if (cmbInvoiceToContact.SelectedValue != null && Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
                {
                    compose.relatedContact = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
                }
                compose.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        /// <summary>
        /// Same as the invoice-to email button, using the delivery address and delivery contact
        /// combo.
        /// </summary>
        private void btnEmailDeliveryEmail_Click(object sender, EventArgs e)
        {
            if (this.txtDeliveryToEmail.Text != "")
            {
                frmSendEmail compose = new frmSendEmail();
                compose.messageTo = this.txtDeliveryToEmail.Text;
                compose.messageSubject = "";
                compose.messageBody = "";
                if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
                {
                    compose.relatedContact = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                }
                compose.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        private void btnDDSalesInvoiceToContact_Click(object sender, EventArgs e)
        {
            // Index 0 is treated as the "no contact" entry, and -1 means nothing is selected, so
            // only a contact from index 1 on opens the directory.
            if (cmbInvoiceToContact.SelectedIndex > 0)
            {
                // The selected contact ID is passed as a string, and the directory opens as a
                // non-modal child of this form's MDI parent.
                frmDirectoryContacts directory = new frmDirectoryContacts(null, false, 0);
                directory.loadContactRecord(cmbInvoiceToContact.SelectedValue.ToString());
                directory.MdiParent = this.MdiParent;
                directory.Show();
            }
        }

        private void btnDDDeliverToContact_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The ID stored in txtSalesInvoiceToAddress.Tag opens either the company directory or the
        /// contact directory, chosen by the combo's text. Nothing opens when the combo text is
        /// empty or the Tag is null. The combo uses "Use Company" where the stored header type
        /// reads "Company".
        /// </summary>
        private void btnDDSalesInvoiceTo_Click(object sender, EventArgs e)
        {
            if (cmbSalesInvoiceTo.Text != "")
            {
                if (cmbSalesInvoiceTo.Text == "Use Company" || cmbSalesInvoiceTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtSalesInvoiceToAddress.Tag != null)
                    {
                        frmDirectoryCompanies directory = new frmDirectoryCompanies("nosearch");
                        directory.loadCompanyRecord(txtSalesInvoiceToAddress.Tag.ToString());
                        directory.MdiParent = this.MdiParent;
                        directory.Show();
                    }
                }
                else
                {
                    if (txtSalesInvoiceToAddress.Tag != null)
                    {
                        frmDirectoryContacts directory = new frmDirectoryContacts(null, false, 0);
                        directory.loadContactRecord(txtSalesInvoiceToAddress.Tag.ToString());
                        directory.MdiParent = this.MdiParent;
                        directory.Show();
                    }
                }

            }
        }

        private void btnDDDeliverTo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user choose which dgvLineItems columns are visible, through a modal dialog that
        /// is disposed after it closes.
        /// </summary>
        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NORNEREN.Common_Code.frmVisibleColumns visbleColumns = new NORNEREN.Common_Code.frmVisibleColumns(dgvLineItems);
            visbleColumns.ShowDialog();
            visbleColumns.Dispose();
        }

        /// <summary>
        /// Returns the nominal account's Description, or "" when no account has that code.
        /// </summary>
        private string loadNominalDesciption(string nominalCode)
        {
            tblNominalAccounts nominalAccount = (tblNominalAccounts)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblNominalAccounts), nominalCode);
            if (nominalAccount != null)
            {
                return nominalAccount.Description;
            }
            return "";
        }

        /// <summary>
        /// For a "Company" invoice the due date comes from getSalesInvoiceDueDate, using the
        /// company ID held in the address box's Tag. Otherwise it equals the invoice date. Any
        /// exception, such as a null SelectedValue or a non-numeric Tag, leaves the due date
        /// unchanged, but the form is still marked as changed.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbSalesInvoiceTo.SelectedValue.ToString() == "Company")
                {
                    dtpDueDate.Value = NORNEREN.CommonCode.Common.getSalesInvoiceDueDate(Convert.ToInt32(this.txtSalesInvoiceToAddress.Tag), this.dtpDate.Value);
                }
                else { dtpDueDate.Value = dtpDate.Value; };
            }
            catch
            {

            }
            changesMade = true;
        }

        /// <summary>
        /// Highlights btnLinkedEvents in yellow when tblEvents_SalesInvoices has at least one row
        /// for this SI_ID. Otherwise the button takes btnAuthorise's colour. Any query or cast
        /// error leaves the colour as it was.
        /// </summary>
        private void checkLinkedEventsExist(int ID) //SalesInvoices
        {
            try
            {
                if ((int)DevExpress.Xpo.Session
                        .DefaultSession
                        .ExecuteScalar("SELECT COUNT(*) FROM tblEvents_SalesInvoices WHERE SI_ID =" + ID.ToString()) > 0)
                {
                    btnLinkedEvents.BackColor = Color.Yellow;
                }
                else
                {
                    btnLinkedEvents.BackColor = btnAuthorise.BackColor;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves pending edits before opening the linked events dialog. The dialog receives the
        /// form name, the SI_ID and the linked company and contact IDs, and the button colour is
        /// checked again after it closes.
        /// </summary>
        private void btnLinkedEvents_Click(object sender, EventArgs e)
        {
            if (this.changesMade == true) { saveRecord(); }
            int linkedCompany = 0;
            int linkedContact = 0;
            // "Company" links both the company and its invoice contact, and "Contact" links
            // InvoiceTo_ID as the contact. Any other type, including "Select Other Company (Use
            // button >)", passes 0 for both.
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                linkedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                linkedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
            }
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Contact")
            {
                linkedContact = currentSalesInvoiceHeader.InvoiceTo_ID;
            }

            NORNEREN.DateKeeper.frmObjectLinkedEvents linkedOrders = new NORNEREN.DateKeeper.frmObjectLinkedEvents(this.Name, currentSalesInvoiceHeader.SI_ID.ToString(), linkedCompany, linkedContact);
            linkedOrders.ShowDialog();

            checkLinkedEventsExist(currentSalesInvoiceHeader.SI_ID);
        }

        /// <summary>
        /// Toggles the bottom panel between shown and hidden on each click.
        /// </summary>
        private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
        {
            if (pnlBottom.Visible == true)
            {
                pnlBottom.Visible = false;
            }
            else
            {
                this.pnlBottom.Visible = true;
            }
        }

        /// <summary>
        /// Any edit to the carriage amount, even one reverted later, marks the record as unsaved.
        /// </summary>
        private void txtCarriageAmount_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// A row with a stored detail ID is deleted from the database at once, before any save;
        /// rows without an ID are simply removed from the grid. The try covers the delete and all
        /// link updates, so an exception in any of them shows the message and cancels the row's
        /// removal.
        /// </summary>
        private void dgvLineItems_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["itemsItemID"].Value != null && e.Row.Cells["itemsItemID"].Value.ToString() != "")
            {
                try
                {
                    DevExpress.Xpo.Session.DefaultSession.Delete(DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblSalesInvoiceDetails), Convert.ToInt32(e.Row.Cells["itemsItemID"].Value)));
                    //Clear number in any Sales order that was tagged
                    DevExpress.Xpo.XPCollection<tblSalesOrderRequiredDeliveries> tbl = new DevExpress.Xpo.XPCollection<tblSalesOrderRequiredDeliveries>();
                    // Required deliveries are matched by this SI_ID and the row's line number in
                    // itemsItemNo, not by the detail ID.
                    tbl.CriteriaString = "SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString()
                                                       + " AND SI_Line_No = " + e.Row.Cells["itemsItemNo"].Value.ToString();
                    tbl.Load();
                    foreach (tblSalesOrderRequiredDeliveries cur in tbl)
                    {
                        //Clear link
                        cur.SI_ID = 0;
                        cur.SI_Line_No = 0;
                        cur.Qty_Sent = 0;
                        cur.Save();
                        //Adjust SO required line details
                        tblSalesOrderDetails soDetail = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblSalesOrderDetails), cur.SOD_ID) as tblSalesOrderDetails;
                        if (soDetail != null)
                        {
                            soDetail.Status = "Ready For Despatch";
                            soDetail.Despatched_Qty = soDetail.Despatched_Qty - cur.Qty;
                            soDetail.Save();
                        }
                    }
                    MessageBox.Show("Line has been deleted and any related Sale Order Line Items (and Required Deliveries) have been updated.");
                }
                catch
                {
                    MessageBox.Show("Can't delete item: it may no longer exist.");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Carriage can be typed only while the carriage box is ticked, and each toggle marks the
        /// form as changed.
        /// </summary>
        private void cbCarriageCharged_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCarriageCharged.Checked == true)
            {
                txtCarriageAmount.ReadOnly = false;
            }
            else
            {
                txtCarriageAmount.ReadOnly = true;
            }
            changesMade = true;
        }

        private void btnGotoPO_Click(object sender, EventArgs e)
        {
            if (changesMade == true)
            {
                saveRecord();
            }
            NORNEREN.Common_Code.frmSimpleTextInput input = new NORNEREN.Common_Code.frmSimpleTextInput();
            input.txtText.Focus();
            input.ShowDialog();
            // Text that is not a whole number, like an unknown number, does nothing. The "does not
            // exist" message appears only when the input is empty.
            if (input.txtText.Text != "")
            {
                tblSalesInvoiceHeaders purchaseOrder;
                int siId;
                // Input "1234" loads header 1234 if it exists; "abc" or an unknown number gives
                // null, and the form stays on the current record.
                purchaseOrder = int.TryParse(input.txtText.Text, out siId) ? (tblSalesInvoiceHeaders)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblSalesInvoiceHeaders), siId) : null;

                if (purchaseOrder != null)
                {
                    loadRecord(purchaseOrder.SI_ID.ToString());
                }
            }
            else
            {
                MessageBox.Show("Sales Invoice does not exist!");
            }
        }

        /// <summary>
        /// Removes this invoice's ledger postings without asking for confirmation. Rows must match
        /// the InvoiceTo type, the InvoiceTo ID, the type code and the reference; for example,
        /// invoice 1234 to Company 56 deletes rows with 'Company', 56, 'SI' and '1234'. The header
        /// is then marked unposted and saved, and the record is reloaded.
        /// </summary>
        private void btnUnpostToSL_Click(object sender, EventArgs e)
        {
            string transcationType = "";
            if (currentSalesInvoiceHeader.Credit_Note)
            {
                transcationType = "SC";
            }
            else
            {
                transcationType = "SI";
            }
            // Single quotes in the type are doubled so that the value stays inside its SQL string
            // literal, and a null type becomes an empty string.
            string invoiceToType = (currentSalesInvoiceHeader.InvoiceTo_Type ?? "").Replace("'", "''");
            Int32 recordsAffected = DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblNominalTransactions WHERE Company_Contact_Personnel = " + "'" + invoiceToType + "'" + " AND Company_Contact_Personnel_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " AND Type = '" + transcationType + "'" + " AND Reference ='" + currentSalesInvoiceHeader.SI_ID.ToString() + "'");
            currentSalesInvoiceHeader.Posted_To_Sales_Ledger = false;
            currentSalesInvoiceHeader.Save();
            MessageBox.Show(recordsAffected.ToString() + " record(s) have been deleted from the Nominal Ledger");
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        /// <summary>
        /// The search dialog is limited to invoices not posted to the sales ledger. An empty
        /// salesInvoice_ID after the dialog closes means nothing was chosen, and nothing is moved.
        /// </summary>
        private void btnMoveToOtherInvoice_Click(object sender, EventArgs e)
        {
            frmSearchRalvimexSalesInvoices tbl = new frmSearchRalvimexSalesInvoices();
            tbl.programmersFilter = "Posted_To_Sales_Ledger <> 1";
            tbl.ShowDialog();
            if (tbl.salesInvoice_ID != "")
            {
                Int32 recordsMoved = 0;
                foreach (DataGridViewRow row in this.dgvLineItems.SelectedRows)
                {
                    // Each selected row is looked up by its detail ID. Rows whose detail no longer
                    // exists, and new lines with no ID yet, are skipped and are not counted in
                    // recordsMoved.
                    tblSalesInvoiceDetails detail = (tblSalesInvoiceDetails)DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(tblSalesInvoiceDetails), (row.Cells["itemsItemID"].Value as int?) ?? 0);
                    if (detail != null)
                    {
                        //Update any Required delivery if any
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_ID = " + Convert.ToInt32(tbl.salesInvoice_ID).ToString() + " WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID.ToString() + " AND SI_Line_No = " + detail.Line_No.ToString());
                        detail.SI_ID = Convert.ToInt32(tbl.salesInvoice_ID);
                        detail.Save();
                        recordsMoved++;
                    }

                }
                // The count covers only lines whose detail was found. The current invoice is then
                // reloaded so that the moved lines drop off its grid.
                MessageBox.Show(recordsMoved.ToString() + " lines moved to SI-" + tbl.salesInvoice_ID);
                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
        }
    }
}

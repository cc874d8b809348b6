/*
 * Loads one sales invoice header, with its line items and its authorisation and transmission
 * history, into the form. It also handles moving between invoices, toggling authorisation, lookups
 * and the running totals. loadRecord is the central path: it fetches the header by key, fills the
 * header controls, refills the dt, dtAuths and dtTrans tables and binds them to their grids, sums
 * the three totals from the grid rows, and sets button states from the authorised and posted
 * flags. The navigation moves, the search button and the Authorise button all finish by calling
 * loadRecord, and the moves and the Authorise button first call saveRecord when changesMade is
 * set. changesMade is shared state: grid edits and row events set it, while loading, starting a
 * new record and showing the form clear it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using CrystalDecisions.Shared;
using NORNEREN.RalvimexProcessing;
using NORNEREN.Properties;
using NORNEREN.RalvimexMISC.DelphiIntegration;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using static NORNEREN.Common_Code.BarcodeScannerFunctions;
using DevExpress.XtraPrinting.Caching;
using NORNEREN.ETCPOS.ETCPostSaleHooks;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        /// <summary>
        /// Fills every header control, the three grids and the button states for the invoice whose
        /// ID is passed as text. The text must be numeric, because Convert.ToInt32 parses it. When
        /// no header is found, a message is shown and the controls stay as resetFormControls left
        /// them. The usage warning and usage marking at the end still run for the requested ID.
        /// </summary>
        private void loadRecord(string salesInvoiceID)
        {
            // set the form usage for the previously loaded order
            if (salesInvoiceHeaders != null)
            {
                // Runs before salesInvoiceHeaders is replaced, so the usage mark is cleared with
                // false for the invoice being left, not the one being loaded.
                Common.setFormUsage(this.Name, salesInvoiceHeaders.SI_ID, false);
            }

            // Drawing stays suspended until ResumeDrawing near the end. That call runs on both the
            // found and not-found paths, so the many control updates repaint once.
            DrawingControl.SuspendDrawing(this);
            resetFormControls();

            salesInvoiceHeaders = null;
            // Passing true to GetObjectByKey makes XPO reload the object from the database rather
            // than return a cached instance, so the form shows the stored state.
            salesInvoiceHeaders = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(Convert.ToInt32(salesInvoiceID), true);


            if (salesInvoiceHeaders != null)
            {
                this.txtSalesInvoiceNo.Text = salesInvoiceHeaders.SI_ID.ToString();
                this.dtpDate.Value = salesInvoiceHeaders.SI_Date;

                {
                    // A DateTimePicker throws when Value is set below MinDate. A due date earlier
                    // than the picker's minimum, such as an unset DateTime.MinValue, therefore
                    // falls back to the invoice date.
                    if (salesInvoiceHeaders.Due_Date >= dtpDueDate.MinDate) this.dtpDueDate.Value = salesInvoiceHeaders.Due_Date; else this.dtpDueDate.Value = salesInvoiceHeaders.SI_Date;

                }

                this.txtPONo.Text = salesInvoiceHeaders.PO_No;
                this.txtReference.Text = salesInvoiceHeaders.Reference;
                txtStatus.Text = "";

                // Each optional reference is null-checked. When one is missing, its box keeps the
                // reset value. Otherwise Text holds the display name and Tag holds the matching
                // key.
                if (salesInvoiceHeaders.SI_Company != null)
                {
                    this.txtOrganisation.Text = salesInvoiceHeaders.SI_Company.Company_Name;
                    this.txtOrganisation.Tag = salesInvoiceHeaders.SI_Company.Company_ID;
                }

                if (salesInvoiceHeaders.SI_Client != null)
                {
                    this.txtClient.Text = Common.getFormattedContactName(salesInvoiceHeaders.SI_Client.Contact_ID, false);
                    this.txtClient.Tag = salesInvoiceHeaders.SI_Client.Contact_ID;
                }

                if (salesInvoiceHeaders.SI_Rep_Code != null)
                {
                    this.txtRepresentative.Text = salesInvoiceHeaders.SI_Rep_Code.Rep_Name;
                    this.txtRepresentative.Tag = salesInvoiceHeaders.SI_Rep_Code.Rep_Code;
                }

                if (salesInvoiceHeaders.Internal_Contact != null)
                {
                    this.txtInternalContact.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Internal_Contact.Personnel_ID, false);
                    this.txtInternalContact.Tag = salesInvoiceHeaders.Internal_Contact.Personnel_ID;
                }

                cmbSalesInvoiceTo.SelectedValue = salesInvoiceHeaders.InvoiceTo_Type;

                // Only "Company" and "Contact" load an address. Any other InvoiceTo_Type leaves
                // the address, telephone and email boxes as reset.
                switch (salesInvoiceHeaders.InvoiceTo_Type)
                {
                    case "Company":
                        loadCompanyAddressIntoTextbox(salesInvoiceHeaders.InvoiceTo_ID, this.txtSalesInvoiceToAddress, this.txtSalesInvoiceToTelephone, this.txtSalesInvoiceToEmail, cmbInvoiceToContact, false);
                        break;
                    case "Contact":
                        loadContactAddressIntoTextbox(salesInvoiceHeaders.InvoiceTo_ID, this.txtSalesInvoiceToAddress, this.txtSalesInvoiceToTelephone, cmbInvoiceToContact, this.txtSalesInvoiceToEmail);
                        break;
                }

                cmbInvoiceToContact.SelectedValue = salesInvoiceHeaders.InvoiceToContact_ID;

                // Runs after the address load, so a chosen invoice-to contact's work telephone and
                // email overwrite what the address loader filled in. An ID of 0 means no contact,
                // and the loader's values stay. The contact is read through a separate Session
                // opened on the default connection string.
                if (salesInvoiceHeaders.InvoiceToContact_ID != 0)
                {
                    Session cSession = new Session();
                    cSession.ConnectionString = XpoDefault.ConnectionString;
                    tblContacts tmp_Con_Rec = cSession.GetObjectByKey<tblContacts>(salesInvoiceHeaders.InvoiceToContact_ID);
                    if (tmp_Con_Rec != null)
                    {
                        txtSalesInvoiceToTelephone.Text = tmp_Con_Rec.Tel_Number_Work;
                        txtSalesInvoiceToEmail.Text = tmp_Con_Rec.Email_Address_Work;
                    }
                }

                cmbDeliverTo.SelectedValue = salesInvoiceHeaders.DeliverTo_Type;
                // The delivery address box is locked first and only the "Use Typed Address" case
                // unlocks it, so company and contact addresses show read-only while a typed
                // address stays editable.
                txtDeliverToAddress.ReadOnly = true;

                switch (salesInvoiceHeaders.DeliverTo_Type)
                {
                    case "Company":
                        loadCompanyAddressIntoTextbox(salesInvoiceHeaders.DeliverTo_ID, this.txtDeliverToAddress, this.txtDeliveryToTelephone, this.txtDeliveryToEmail, cmbDeliveryContact, true);
                        break;
                    case "Contact":
                        loadContactAddressIntoTextbox(salesInvoiceHeaders.DeliverTo_ID, this.txtDeliverToAddress, this.txtDeliveryToTelephone, cmbDeliveryContact, this.txtDeliveryToEmail);
                        break;
                    case "Use Typed Address":
                        this.txtDeliverToAddress.Text = salesInvoiceHeaders.Typed_Address;
                        this.txtDeliverToAddress.ReadOnly = false;
                        break;
                }

                cmbDeliveryContact.SelectedValue = salesInvoiceHeaders.DeliverToContact_ID;

                // Same override as for the invoice-to contact: a nonzero delivery contact's work
                // telephone and email replace the ones the delivery address loader set.
                if (salesInvoiceHeaders.DeliverToContact_ID != 0)
                {
                    Session cSession = new Session();
                    cSession.ConnectionString = XpoDefault.ConnectionString;
                    tblContacts tmp_Con_Rec = cSession.GetObjectByKey<tblContacts>(salesInvoiceHeaders.DeliverToContact_ID);
                    if (tmp_Con_Rec != null)
                    {
                        txtDeliveryToTelephone.Text = tmp_Con_Rec.Tel_Number_Work;
                        txtDeliveryToEmail.Text = tmp_Con_Rec.Email_Address_Work;
                    }
                }

                this.txtInternalNotes.Text = salesInvoiceHeaders.Internal_Notes;
                this.txtExternalNotes.Text = salesInvoiceHeaders.External_Notes;

                // When Currency is null, cmbCurrency.Text is not assigned. Setting SelectedText to
                // "" only replaces whatever part of the text is selected.
                if (salesInvoiceHeaders.Currency != null) cmbCurrency.Text = salesInvoiceHeaders.Currency; else cmbCurrency.SelectedText = "";
                this.txtConversionRate.Text = salesInvoiceHeaders.Conversion_Rate.ToString();

                this.cbCreditNote.Checked = salesInvoiceHeaders.Credit_Note;
                this.cbPackingNotePrinted.Checked = salesInvoiceHeaders.Packing_Note_Printed;
                this.cbAbleToPrint.Checked = salesInvoiceHeaders.Able_To_Print;
                this.cbAutoPosted.Checked = salesInvoiceHeaders.Posted_To_Sales_Ledger;
                this.cbPDFCreated.Checked = salesInvoiceHeaders.PDF_Created;

                this.cbOpen.Checked = salesInvoiceHeaders.Invoice_Open;
                this.cbCancelled.Checked = salesInvoiceHeaders.Cancelled;

                // Unpost is enabled exactly when the invoice is posted. The Post button is decided
                // further down from both the authorised and the posted flags.
                if (salesInvoiceHeaders.Posted_To_Sales_Ledger)
                {
                    btnUnpostToSL.Enabled = true;
                }
                else
                {
                    btnUnpostToSL.Enabled = false;
                }

                // Load Carriage charges if any
                this.cbCarriageCharged.Checked = Convert.ToBoolean(salesInvoiceHeaders.Carriage_Charged);
                // The "N2" format gives two decimals with group separators, so 1234.5 shows as
                // 1,234.50 under an English culture.
                this.txtCarriageAmount.Text = salesInvoiceHeaders.Carriage_Cost.ToString("N2");

                cmbTransportMethod.Text = salesInvoiceHeaders.Transport_Method;
                this.txtCreatedBy.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Created_By, false);
                // A date whose short form reads 01/01/0001, the text DateTime.MinValue gives under
                // a dd/MM/yyyy culture, is treated as unset and the box is left blank. The
                // modified date below follows the same rule.
                if (salesInvoiceHeaders.Created_On.ToShortDateString() != "01/01/0001")
                {
                    this.txtCreatedOn.Text = salesInvoiceHeaders.Created_On.ToShortDateString();
                }
                else
                {
                    this.txtCreatedOn.Text = "";
                }
                this.txtModifiedBy.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Modified_By, false);
                if (salesInvoiceHeaders.Modified_On.ToShortDateString() != "01/01/0001")
                {
                    this.txtModifiedOn.Text = salesInvoiceHeaders.Modified_On.ToShortDateString();
                }
                else
                {
                    this.txtModifiedOn.Text = "";
                }

                // ExecuteScalar returns null when the invoice has no CC row. A null result or a
                // value of 0 both leave the CC number blank, and only the first row returned is
                // used.
                object found_CC_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID =" + salesInvoiceHeaders.SI_ID.ToString());
                if (found_CC_ID != null && Convert.ToInt32(found_CC_ID) != 0)
                {
                    this.txtCCNo.Text = found_CC_ID.ToString();
                }
                else
                {
                    this.txtCCNo.Text = "";
                }

                // load the line items
                using (XPCollection<tblSalesInvoiceDetails> theseRecords = new XPCollection<tblSalesInvoiceDetails>())
                {
                    // Lines are filtered by the header's SI_ID and sorted by Line_No ascending, so
                    // grid rows follow line order.
                    theseRecords.CriteriaString = "SI_ID = " + salesInvoiceHeaders.SI_ID.ToString();
                    theseRecords.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    theseRecords.Load();

                    // dt is cleared and refilled in place, so the same DataTable object stays the
                    // grid's source across loads.
                    dt.Rows.Clear();
                    foreach (tblSalesInvoiceDetails thisRecord in theseRecords)
                    {
                        DataRow thisRow = dt.NewRow();
                        thisRow["itemsItemID"] = thisRecord.Detail_ID;
                        thisRow["itemsItemNo"] = thisRecord.Line_No;
                        // Optional text columns are written only when the source value is not
                        // null, so missing values stay DBNull in the row.
                        if (thisRecord.Product_Code != null) thisRow["itemsProductCode"] = thisRecord.Product_Code.ToString();
                        if (thisRecord.Issue_Level != null) thisRow["itemsIssueLevel"] = thisRecord.Issue_Level.ToString();
                        if (thisRecord.Description != null) thisRow["itemsDescription"] = thisRecord.Description.ToString();
                        thisRow["itemsQty"] = Convert.ToDouble(thisRecord.Qty);
                        if (thisRecord.UOM != null) thisRow["itemsUOM"] = thisRecord.UOM.ToString();
                        // itemsBaseOrigin is the base price times the header conversion rate, for
                        // example 12.50 × 1.2 = 15.00. It is left unrounded, unlike the price
                        // columns below it.
                        thisRow["itemsBaseOrigin"] = (thisRecord.Base_Price * salesInvoiceHeaders.Conversion_Rate);
                        // Prices round to four decimals with MidpointRounding.AwayFromZero, so a
                        // midpoint moves away from zero instead of to the even digit.
                        thisRow["itemsBasePrice"] = Math.Round(thisRecord.Base_Price, 4, MidpointRounding.AwayFromZero);
                        thisRow["itemsUnitPrice"] = Math.Round(thisRecord.Unit_Price, 4, MidpointRounding.AwayFromZero);

                        //Calculate %
                        double result = (thisRecord.Unit_Price - thisRecord.Base_Price) / thisRecord.Base_Price;

                        // The discount is stored as a fraction of the base price: base 10.00 and
                        // unit 9.00 give (9 − 10) / 10 = −0.1. When both prices are 0 the division
                        // gives NaN, and that case is stored as 0.
                        if (double.IsNaN(result)) thisRow["itemsDiscount"] = 0;
                        else thisRow["itemsDiscount"] = result;

                        thisRow["itemsPONo"] = thisRecord.PO_No;
                        // Money columns round to two decimals away from zero, so 0.125 becomes
                        // 0.13 rather than the 0.12 that banker's rounding would give.
                        thisRow["itemsNetValue"] = Math.Round(thisRecord.Net_Price, 2, MidpointRounding.AwayFromZero);
                        thisRow["itemsVATAmount"] = Math.Round(thisRecord.VAT_Amount, 2, MidpointRounding.AwayFromZero);
      
                        thisRow["itemsVATCode"] = Convert.ToInt32(thisRecord.VAT_Code);

                        thisRow["itemsGrossValue"] = Math.Round(thisRecord.Gross_Value, 2, MidpointRounding.AwayFromZero);
                        if (thisRecord.Notes != null) thisRow["itemsNotes"] = thisRecord.Notes.ToString();

                        if (thisRecord.External_Notes != null) thisRow["itemsExternalNotes"] = thisRecord.External_Notes.ToString();

                        thisRow["itemsPackingNotes"] = thisRecord.Packing_Notes;
                        if (thisRecord.External_Reference != null) thisRow["itemsExternalReference"] = thisRecord.External_Reference.ToString();

                        if (thisRecord.Nominal_Code != null)
                        {
                            thisRow["itemsNominalCode"] = thisRecord.Nominal_Code.ToString();
                            // The nominal description is looked up per line, and only when the
                            // line has a nominal code.
                            thisRow["itemsNominal_Description"] = loadNominalDesciption(thisRecord.Nominal_Code);
                        }

                        // Load PO / IN and SO / Item No
                        thisRow["itemsPOIN"] = thisRecord.PO_IN;
                        tblSalesOrderDetails cSOD = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(thisRecord.SOD_ID, true);
                        if (cSOD != null)
                        {
                            thisRow["itemsSO_ID"] = cSOD.SO_ID;
                            thisRow["itemsSOItemNo"] = cSOD.Line_No;
                            thisRow["itemsSOIDIN"] = cSOD.SO_ID.ToString() + "/" + cSOD.Line_No.ToString();
                        }
                        else
                        {
                            thisRow["itemsSO_ID"] = "";
                            thisRow["itemsSOItemNo"] = "";
                        }
                        thisRow["itemsTBA"] = thisRecord.TBA;
                        // The Files column holds an attachment count for the product code and
                        // issue level, which is another lookup per line.
                        thisRow["Files"] = Common.getProductsAttachmentsCount(thisRecord.Product_Code, thisRecord.Issue_Level);

                        dt.Rows.Add(thisRow);

                    }

                    this.dgvLineItems.DataSource = dt;
                    this.dgvLineItems.Update();

                    // Each total reads cell values from the grid rows rather than from dt, so
                    // these calls come after the DataSource assignment.
                    calculatedNetTotal();
                    calculateVATTotal();
                    calculatedGrossTotal();
                }

                // load the transmissions for the invoice
                loadTransmissionHistory(salesInvoiceHeaders.SI_ID);

                // load Authorisations for the invoice
                using (XPCollection<tblAuthorisationTransactions> theseRecords = new XPCollection<tblAuthorisationTransactions>())
                {
                    // Authorisations are matched by the literal 'SalesInvoice' and the invoice ID,
                    // newest Authorisation_ID first. insertAuthorisationRecord writes the same
                    // literal, so rows it creates appear here.
                    theseRecords.CriteriaString = "Authorised_Object = 'SalesInvoice' AND Authorised_Object_ID = " + salesInvoiceHeaders.SI_ID.ToString();
                    theseRecords.Sorting.Add(new SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                    theseRecords.Load();

                    dtAuths.Rows.Clear();
                    foreach (tblAuthorisationTransactions thisRecord in theseRecords)
                    {
                        DataRow thisRow = dtAuths.NewRow();
                        thisRow["authUser"] = thisRecord.Transaction_By;
                        thisRow["authDate"] = thisRecord.Transaction_Date.ToShortDateString();
                        thisRow["authAction"] = thisRecord.Transaction_Type;
                        thisRow["authNotes"] = thisRecord.Transaction_Notes;
                        thisRow["ID"] = thisRecord.Authorisation_ID;

                        dtAuths.Rows.Add(thisRow);
                    }

                    this.dgvAuthorisations.DataSource = dtAuths;
                    this.dgvAuthorisations.Update();
                }

                // When the invoice is authorised, the grid becomes read-only, row deletes are
                // blocked, moving lines and un-invoicing are disabled, and posting is enabled. The
                // button text set here is what btnAuthorise_Click reads to pick its action.
                if (salesInvoiceHeaders.SI_Authorised)
                {
                    btnAuthorise.Text = "Unauthorise";
                    btnAuthorise.Image = Properties.Resources.cross_shield;
                    btnPostToSL.Enabled = true;
                    dgvLineItems.ReadOnly = true;
                    dgvLineItems.AllowUserToDeleteRows = false;
                    btnMoveToOtherInvoice.Enabled = false;
                    btnUnInvoice.Enabled = false;
                }
                else
                {
                    btnAuthorise.Text = "Authorise";
                    btnAuthorise.Image = Properties.Resources.tick_shield;
                    btnPostToSL.Enabled = false;
                    dgvLineItems.ReadOnly = false;
                    dgvLineItems.AllowUserToDeleteRows = true;
                    btnMoveToOtherInvoice.Enabled = true;
                    btnUnInvoice.Enabled = true;
                }

                // The posted check runs after the authorised branch and overrides it, so Post is
                // enabled only when the invoice is authorised and not yet posted.
                if (salesInvoiceHeaders.Posted_To_Sales_Ledger)
                {
                    btnPostToSL.Enabled = false;
                }

               
                // currentSalesInvoiceHeader is the reference btnAuthorise_Click and
                // insertAuthorisationRecord work on. It is only assigned when the header was
                // found.
                currentSalesInvoiceHeader = salesInvoiceHeaders;
                resizeControls();
                // Binding dt raises RowsAdded, which sets changesMade. The flag is therefore
                // cleared last, so a fresh load counts as unchanged.
                changesMade = false;


            }
            else
            {
                MessageBox.Show("Record not found!");
            }

            DrawingControl.ResumeDrawing(this);

            // Runs even when the record was not found, using the requested ID. A non-empty usage
            // string is shown as a warning and does not stop the load. The ID is then marked with
            // true.
            string usedByString = Common.getFormUsageString(this.Name, Convert.ToInt32(salesInvoiceID), false);
            if (usedByString != "")
            {
                MessageBox.Show(usedByString, "WARNING!");
            }
            Common.setFormUsage(this.Name, Convert.ToInt32(salesInvoiceID), true);
        }

        /// <summary>
        /// Refills dtTrans with the transmissions of the given invoice ID, newest transaction date
        /// first. It touches only dtTrans and dgvTransmissions, so it can run without reloading the
        /// rest of the form.
        /// </summary>
        private void loadTransmissionHistory(int IDin)
        {
            // load the transmissions for the invoice
            using (XPCollection<tblTransmissionTransactions> theseRecords = new XPCollection<tblTransmissionTransactions>())
            {
                theseRecords.CriteriaString = "Transmission_Object = 'SalesInvoice' AND Transmission_Object_ID = " + IDin.ToString();
                theseRecords.Sorting.Add(new SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));
                theseRecords.Load();

                dtTrans.Rows.Clear();
                foreach (tblTransmissionTransactions thisRecord in theseRecords)
                {
                    DataRow thisRow = dtTrans.NewRow();
                    thisRow["ID"] = thisRecord.Transmission_ID;
                    thisRow["transUser"] = thisRecord.Transaction_By;
                    // Dates go into the table as short date text, so the time of day is not shown.
                    thisRow["transDate"] = thisRecord.Transaction_Date.ToShortDateString();
                    thisRow["transType"] = thisRecord.Transaction_Type;
                    thisRow["transNotes"] = thisRecord.Transaction_Notes;
                    thisRow["transDocument"] = thisRecord.Document_Type;

                    dtTrans.Rows.Add(thisRow);
                }

                this.dgvTransmissions.DataSource = dtTrans;
                this.dgvTransmissions.Update();
            }
        }

        /// <summary>
        /// Pending edits are saved first. The action then follows the button text set by
        /// loadRecord: "Authorise" writes an Authorised entry and sets SI_Authorised true, and any
        /// other text writes Unauthorised and sets it false. After the header is saved, loadRecord
        /// refreshes the buttons, the grid lock and the authorisation history. This needs
        /// currentSalesInvoiceHeader set by an earlier successful load.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e)
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (btnAuthorise.Text == "Authorise")
            {
                // The audit row is saved before the header flag, as two separate Save calls.
                insertAuthorisationRecord("Authorised");

                currentSalesInvoiceHeader.SI_Authorised = true;

                Session.DefaultSession.Save(currentSalesInvoiceHeader);

                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
            else
            {
                insertAuthorisationRecord("Unauthorised");

                currentSalesInvoiceHeader.SI_Authorised = false;

                Session.DefaultSession.Save(currentSalesInvoiceHeader);

                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
        }

        /// <summary>
        /// Saves one audit row for the current invoice under the object name "SalesInvoice", which
        /// is the filter loadRecord uses. The user is frmShell.Login_ID, the time is local
        /// DateTime.Now, and no notes are set.
        /// </summary>
        private void insertAuthorisationRecord(string TransactionType)
        {
            // Insert an authorisation Record
            tblAuthorisationTransactions cTransRec = new tblAuthorisationTransactions();
            cTransRec.Authorised_Object = "SalesInvoice";
            cTransRec.Authorised_Object_ID = currentSalesInvoiceHeader.SI_ID;
            cTransRec.Transaction_Type = TransactionType;
            cTransRec.Transaction_Date = DateTime.Now;
            cTransRec.Transaction_By = frmShell.Login_ID;
            Session.DefaultSession.Save(cTransRec);
        }

        #region Company Buttons

        /// <summary>
        /// Each clear button blanks the text and nulls the Tag, so both the display name and the
        /// stored key are removed.
        /// </summary>
        private void tbnClearOrg_Click(object sender, EventArgs e)
        {
            this.txtOrganisation.Text = "";
            this.txtOrganisation.Tag = null;
        }

        private void btnClearOT_Click(object sender, EventArgs e)
        {
            this.txtOccupationalTherapist.Text = "";
            this.txtOccupationalTherapist.Tag = null;
        }
        private void tbnClearClient_Click(object sender, EventArgs e)
        {
            this.txtClient.Text = "";
            this.txtClient.Tag = null;
        }
        private void btnClearRep_Click(object sender, EventArgs e)
        {
            this.txtRepresentative.Text = "";
            this.txtRepresentative.Tag = null;
        }

        private void btnClearInternal_Click(object sender, EventArgs e)
        {
            this.txtInternalContact.Text = "";
            this.txtInternalContact.Tag = null;
        }

        /// <summary>
        /// Opens the customer search modally, where a company_ID of null or "" means nothing was
        /// chosen. Whether or not a company was picked, each address combo showing "Use Company"
        /// has its change handler re-run with null arguments, so its address follows the
        /// organisation box.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            frmSearchCompanies thisForm = new frmSearchCompanies("Customers", true);
            thisForm.ShowDialog();

            if (thisForm.company_ID != "" && thisForm.company_ID != null)
            {
                tblCompanies tmp_Com_Rec = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(thisForm.company_ID));
                this.txtOrganisation.Text = tmp_Com_Rec.Company_Name;
                this.txtOrganisation.Tag = tmp_Com_Rec.Company_ID;
            }

            thisForm.Dispose();

            if (cmbSalesInvoiceTo.Text == "Use Company")
            {
                cmbSalesInvoiceTo_SelectedIndexChanged(null, null);
            }

            if (cmbDeliverTo.Text == "Use Company")
            {
                cmbDeliverTo_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// The name is built as Title, Fornames and Surname joined by single spaces. When
        /// useSelected is false, the box is left unchanged.
        /// </summary>
        private void btnLookupOT_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts thisForm = new frmDirectoryContacts(null, true, 0);
            thisForm.ShowDialog();

            if (thisForm.useSelected)
            {
                tblContacts cCon = thisForm.contact;
                this.txtOccupationalTherapist.Text = cCon.Title + " " + cCon.Fornames + " " + cCon.Surname;
                this.txtOccupationalTherapist.Tag = cCon.Contact_ID;
            }

            thisForm.Dispose();
        }

        private void btnLookupClient_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts thisForm = new frmDirectoryContacts(null, true, 0);
            thisForm.ShowDialog();

            if (thisForm.useSelected)
            {
                this.txtClient.Text = Common.getFormattedContactName(thisForm.contact.Contact_ID, false);
                this.txtClient.Tag = thisForm.contact.Contact_ID;
            }

            thisForm.Dispose();
        }

        private void btnLookupRep_Click(object sender, EventArgs e)
        {
            frmRalvimexRepCodes thisForm = new frmRalvimexRepCodes();
            thisForm.ShowDialog();

            // A repCode of 0 counts as no selection, and the representative box is left as it was.
            if (thisForm.repCode != 0)
            {
                this.txtRepresentative.Text = thisForm.repName;
                this.txtRepresentative.Tag = thisForm.repCode;
            }

            thisForm.Dispose();
        }

        private void btnLookupInternal_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel thisForm = new frmSearchPersonnel(true, false);
            thisForm.ShowDialog();

            // personnel_ID comes back as text and is converted to int, both for the formatted name
            // and for the Tag.
            if (thisForm.personnel_ID != "" && thisForm.personnel_ID != null)
            {
                this.txtInternalContact.Text = Common.getFormattedPersonnelName(Convert.ToInt32(thisForm.personnel_ID), false);
                this.txtInternalContact.Tag = Convert.ToInt32(thisForm.personnel_ID);
            }

            thisForm.Dispose();
        }

        #endregion

        #region Navigation controls

        /// <summary>
        /// The search form is kept in a field and recreated only when missing or disposed, so one
        /// instance serves searches and all four moves. A returned ID is loaded only when it is
        /// non-empty and differs from the number shown.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed) searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.ShowDialog();

            if (searchSalesInvoices.salesInvoice_ID != this.txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Saves pending edits before moving. When the ID left by getNextID is empty or equals the
        /// shown number, nothing is reloaded.
        /// </summary>
        public void moveNext()
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed) searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.getNextID();

            if (searchSalesInvoices.salesInvoice_ID != this.txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same pattern as moveNext, using getPreviousID.
        /// </summary>
        public void movePrevious()
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed) searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.getPreviousID();

            if (searchSalesInvoices.salesInvoice_ID != this.txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same pattern as moveNext, using getFirstID.
        /// </summary>
        public void moveFirst()
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed) searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.getFirstID();

            if (searchSalesInvoices.salesInvoice_ID != this.txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same pattern as moveNext, using getLastID.
        /// </summary>
        public void moveLast()
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed) searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            searchSalesInvoices.getLastID();

            if (searchSalesInvoices.salesInvoice_ID != this.txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        #endregion

        #region Supporting Methods

        private void dgvLineItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            setChangesMade(null,null);
        }

        /// <summary>
        /// A row the user starts gets the next line number, the default VAT code and a quantity of
        /// 1. CurrentRow is taken as the row just added.
        /// </summary>
        private void dgvLineItems_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            computeLineNumber(dgvLineItems.CurrentRow.Index);
            dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value = defaultVATCode;
            dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsQty"].Value = 1;
        }

        private void dgvLineItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            setChangesMade(null, null);
        }

        /// <summary>
        /// Only numbers a row whose itemsItemNo is empty: the first row gets 1, and another row
        /// gets the previous row's number plus one, so a previous 4 gives 5. A row that already has
        /// a number is left alone.
        /// </summary>
        private void computeLineNumber(int selectedRow)
        {
            if (dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value.ToString() == "" && selectedRow == 0)
            {
                dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value = 1;
            }
            else
            {
                if (dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value.ToString() == "" && dgvLineItems.Rows[selectedRow - 1].Cells["itemsItemNo"].Value != null)
                {
                    dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value = Convert.ToInt32(dgvLineItems.Rows[selectedRow - 1].Cells["itemsItemNo"].Value) + 1;
                }
            }
        }

        /// <summary>
        /// Sums itemsVATAmount over the grid rows, skipping the new-row placeholder. Null or
        /// unparsable cells count as 0. The sum is rounded away from zero and formatted N2, so
        /// 10.00 and 5.50 give "15.50".
        /// </summary>
        private void calculateVATTotal()
        {
            double tmp_GT = 0;

            foreach (DataGridViewRow dgRow in dgvLineItems.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    double tmp_VAT_Rec = 0;

                    if (dgRow.Cells["itemsVATAmount"].Value != null)
                    {
                        double.TryParse(dgRow.Cells["itemsVATAmount"].Value.ToString(), out tmp_VAT_Rec);
                    }
                    tmp_GT = tmp_GT + tmp_VAT_Rec;
                }
            }
            this.txtVATTotal.Text = Math.Round(tmp_GT, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Same summing as the VAT total, over itemsNetValue, written to txtNetTotal.
        /// </summary>
        private void calculatedNetTotal()
        {
            double tmp_NT = 0;

            foreach (DataGridViewRow dgRow in dgvLineItems.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    double tmp_Net_Rec = 0;

                    if (dgRow.Cells["itemsNetValue"].Value != null)
                    {
                        double.TryParse(dgRow.Cells["itemsNetValue"].Value.ToString(), out tmp_Net_Rec);
                    }
                    tmp_NT = tmp_NT + tmp_Net_Rec;
                }   
            }
            this.txtNetTotal.Text = Math.Round(tmp_NT, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Same summing as the VAT total, over itemsGrossValue, written to txtGrossTotal.
        /// </summary>
        private void calculatedGrossTotal()
        {
            double tmp_GT = 0;

            foreach (DataGridViewRow dgRow in dgvLineItems.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    double tmp_Gross_Rec = 0;

                    if (dgRow.Cells["itemsGrossValue"].Value != null)
                    {
                        double.TryParse(dgRow.Cells["itemsGrossValue"].Value.ToString(), out tmp_Gross_Rec);
                    }
                    tmp_GT = tmp_GT + tmp_Gross_Rec;
                }
            }
            this.txtGrossTotal.Text = Math.Round(tmp_GT, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Saves pending edits, clears usage for the previous invoice, resets the controls and
        /// fills defaults for a new invoice. The number box shows "NEW" instead of an ID. Only
        /// currentSalesInvoiceHeader is set to null, while salesInvoiceHeaders keeps the previous
        /// header.
        /// </summary>
        public void startNewRecord()
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            // set the form usage for the previously loaded record
            if (salesInvoiceHeaders != null)
            {
                Common.setFormUsage(this.Name, salesInvoiceHeaders.SI_ID, false);
            }

            currentSalesInvoiceHeader = null;
            resetFormControls();

            this.txtSalesInvoiceNo.Text = "NEW";
            // The internal contact defaults to the logged-in user, with the username as text and
            // User_ID as the tag.
            this.txtInternalContact.Text = frmShell.Username;
            this.txtInternalContact.Tag = frmShell.User_ID;
            this.cmbSalesInvoiceTo.Text = "Use Company";
            this.cmbDeliverTo.Text = "Use Company";
            this.txtCCNo.Text = "";

            // The query dialect follows Settings SQL_Mode: "MSSQL" uses TOP 1 and brackets around
            // the Default column, and any other mode uses LIMIT 1 with backticks. A null result
            // leaves the currency box as reset.
            string defaultCurrencyQuery = "SELECT TOP 1 ISO_Abrv FROM tblCurrencyTypes WHERE [Default] = 1";
            if (Settings.Default.SQL_Mode != "MSSQL") defaultCurrencyQuery = "SELECT ISO_Abrv FROM tblCurrencyTypes WHERE `Default` = 1 LIMIT 1";
            object found_Default_Curr = Session.DefaultSession.ExecuteScalar(defaultCurrencyQuery);
            if (found_Default_Curr != null)
            {
                this.cmbCurrency.Text = found_Default_Curr.ToString();
            }
            this.txtConversionRate.Text = "1.00";

            // Cleared last, so the defaults just filled in do not count as unsaved edits.
            changesMade = false;
        }

        /// <summary>
        /// The event-handler signature lets it be wired straight to control change events. The grid
        /// handlers call it with null arguments.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Saves pending edits on close. If changesMade is still true after saveRecord, the close
        /// is cancelled and the form stays open. The usage clearing and grid layout save still run
        /// in that case.
        /// </summary>
        private void frmSalesInvoices_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade) saveRecord(); // Save any pending changes that may have been made

            if (changesMade) e.Cancel = true;

            // set the form usage for the previously loaded record
            if (salesInvoiceHeaders != null)
            {
                Common.setFormUsage(this.Name, salesInvoiceHeaders.SI_ID, false);
            }

            DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvLineItems);
        }

        /// <summary>
        /// Clears changesMade once the form is visible, dropping anything set while it was built
        /// and loaded. It then restores the saved column layout, and any exception from that is
        /// swallowed so the form still opens.
        /// </summary>
        private void frmSalesInvoices_Shown(object sender, EventArgs e)
        {
            dgvLineItems.Refresh();
            changesMade = false;

            try
            {
                DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvLineItems);
            }
            catch { };
        }

        /// <summary>
        /// Every row addition sets the flag, including rows added by data binding, which is why
        /// loadRecord clears it after binding.
        /// </summary>
        private void dgvLineItems_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            changesMade = true;
        }


        #endregion



    }


}

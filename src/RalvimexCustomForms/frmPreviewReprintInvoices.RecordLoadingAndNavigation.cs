/*
 * Loads one sales invoice by its numeric ID into the form's header controls, and fills the line
 * items, authorisation history and transmission history into DataTables bound to grids. loadRecord
 * is the hub: the search, navigation and authorise handlers all end by calling it, and it sets the
 * fields salesInvoiceHeaders and currentSalesInvoiceHeader that those handlers read afterwards.
 * Navigation first saves pending edits when changesMade is set, then asks one shared search form
 * for the next ID. A form-usage marker is cleared for the outgoing invoice at the start of a load
 * and set for the requested ID at the end. The lookup and clear buttons keep a display name in
 * each text box and the matching key in its Tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {

        /// <summary>
        /// Replaces everything on screen with the invoice whose key is salesInvoiceID; the string
        /// is converted with Convert.ToInt32, so non-numeric text throws. Private invoices are
        /// refused unless allowPrivate is set. A missing invoice only raises a message, but the
        /// usage check and marker at the end still run for the requested ID.
        /// </summary>
        void loadRecord(string salesInvoiceID)
        {
            // Releases the usage marker of the invoice currently shown (third argument false),
            // pairing with the setFormUsage(..., true) call at the end of this method.
            if (salesInvoiceHeaders != null)
            {
                Common.setFormUsage(Name, salesInvoiceHeaders.SI_ID, false);
            }

            // Drawing is suspended so the many control updates below repaint once. Each exit path
            // has to reach a ResumeDrawing call: the private-record branch resumes on its own
            // before returning, and every other path resumes after the main block.
            NORNEREN.Common_Code.DrawingControl.SuspendDrawing(this);

            resetFormControls();

            salesInvoiceHeaders = null;

            // The second argument asks XPO to reload the object from the database rather than
            // reuse a cached copy, so edits saved elsewhere are seen.
            salesInvoiceHeaders = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(System.Convert.ToInt32(salesInvoiceID), true);

            // A private invoice is dropped and the search dialog reopens; whatever the user picks
            // there is loaded by a recursive call.
            if (salesInvoiceHeaders != null && salesInvoiceHeaders.Private && !allowPrivate)
            {
                System.Windows.Forms.MessageBox.Show("WARNING: Record not available, Level 2 Clearance is required! Administrators have been alerted to your attempted of access.");

                // Nulling the header before recursing means the nested call skips the
                // usage-release step, because this blocked invoice was never marked.
                salesInvoiceHeaders = null;
                if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
                {
                    searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
                }
                searchSalesInvoices.ShowDialog();
                // Drawing is resumed before the nested load because that call suspends drawing
                // again itself. The return also skips the usage calls at the bottom for the
                // blocked ID.
                NORNEREN.Common_Code.DrawingControl.ResumeDrawing(this);
                if (!String.IsNullOrEmpty(searchSalesInvoices.salesInvoice_ID))
                {
                    loadRecord(searchSalesInvoices.salesInvoice_ID);
                }
                return;
            }

            if (salesInvoiceHeaders != null)
            {
                // control actions

                txtSalesInvoiceNo.Text = salesInvoiceHeaders.SI_ID.ToString();
                dtpDate.Value = salesInvoiceHeaders.SI_Date;

                // DateTimePicker throws ArgumentOutOfRangeException when Value is set below
                // MinDate, so an unset or very old due date falls back to the invoice date
                // instead.
                if (salesInvoiceHeaders.Due_Date < dtpDueDate.MinDate)
                {
                    dtpDueDate.Value = salesInvoiceHeaders.SI_Date;
                }
                else
                {
                    dtpDueDate.Value = salesInvoiceHeaders.Due_Date;
                }
                
                txtPONo.Text = salesInvoiceHeaders.PO_No;
                txtReference.Text = salesInvoiceHeaders.Reference;

                txtStatus.Text = "";

                // The invoice-to company address is loaded here whatever InvoiceTo_Type is. The
                // switch below then refills the same controls for the Contact and typed-address
                // cases, which is why its Company case does nothing.
                if (salesInvoiceHeaders.SI_Company != null)
                {
                    txtOrganisation.Text = salesInvoiceHeaders.SI_Company.Company_Name;
                    txtOrganisation.Tag = salesInvoiceHeaders.SI_Company.Company_ID;

                    loadCompanyAddressIntoTextbox(salesInvoiceHeaders.InvoiceTo_ID, txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, txtSalesInvoiceToEmail, cmbInvoiceToContact, false);
                }

                if (salesInvoiceHeaders.SI_Client != null)
                {
                    txtClient.Text = Common.getFormattedContactName(salesInvoiceHeaders.SI_Client.Contact_ID, false);
                    txtClient.Tag = salesInvoiceHeaders.SI_Client.Contact_ID;
                }

                if (salesInvoiceHeaders.SI_Rep_Code != null)
                {
                    txtRepresentative.Text = salesInvoiceHeaders.SI_Rep_Code.Rep_Name;
                    txtRepresentative.Tag = salesInvoiceHeaders.SI_Rep_Code.Rep_Code;
                }

                if (salesInvoiceHeaders.Internal_Contact != null)
                {
                    txtInternalContact.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Internal_Contact.Personnel_ID, false);
                    txtInternalContact.Tag = salesInvoiceHeaders.Internal_Contact.Personnel_ID;
                }
      
                // The combo is set from the stored type before the switch fills the address fields
                // that belong to that type.
                cmbSalesInvoiceTo.SelectedValue = salesInvoiceHeaders.InvoiceTo_Type;
 

                // The cases match exact stored text; any other value, including null, keeps the
                // company address loaded above.
                switch (salesInvoiceHeaders.InvoiceTo_Type)
                {
                    case "Company":

                        break;
                    case "Contact":
                        loadContactAddressIntoTextbox(salesInvoiceHeaders.InvoiceTo_ID, txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, cmbInvoiceToContact, txtSalesInvoiceToEmail);
                        break;
                    case "Use Typed Address":
                        txtSalesInvoiceToAddress.Text = salesInvoiceHeaders.Typed_Address_Invoice;
                        // Only the typed-address case makes the invoice address editable, and the
                        // contact combo is filled from dtContacts so a contact can still be
                        // chosen.
                        txtSalesInvoiceToAddress.ReadOnly = false;

                        loadContactsIntoComboBox(cmbInvoiceToContact, dtContacts);
                        break;
                }

                // Applied after the switch so the combo already holds the list that the selected
                // branch loaded.
                cmbInvoiceToContact.SelectedValue = salesInvoiceHeaders.InvoiceToContact_ID;

                // An ID of 0 means no contact. The contact is read through a separate Session
                // built from the default connection string, and its work phone and email overwrite
                // the values loaded with the address.
                if (salesInvoiceHeaders.InvoiceToContact_ID != 0)  
                {
                   tblContacts invoiceToContact = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.GetObjectByKey<tblContacts>(salesInvoiceHeaders.InvoiceToContact_ID);

                    if (invoiceToContact != null)
                    {
                        txtSalesInvoiceToTelephone.Text = invoiceToContact.Tel_Number_Work;
                        txtSalesInvoiceToEmail.Text = invoiceToContact.Email_Address_Work;
                    }

                }

                cmbDeliverTo.SelectedValue = salesInvoiceHeaders.DeliverTo_Type;
                // Reset to read-only on every load; only the typed-address case below unlocks it,
                // so a previous invoice's editable state does not carry over.
                txtDeliverToAddress.ReadOnly = true;

                switch (salesInvoiceHeaders.DeliverTo_Type)
                {
                    case "Company":
                            
                        loadCompanyAddressIntoTextbox(salesInvoiceHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact,  true);

                        break;
                    case "Contact":

                        loadContactAddressIntoTextbox(salesInvoiceHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact,  txtDeliveryToEmail);

                        break;
                    case "Use Typed Address":
                        txtDeliverToAddress.Text = salesInvoiceHeaders.Typed_Address;
                        txtDeliverToAddress.ReadOnly = false;

                        loadContactsIntoComboBox(cmbDeliveryContact, dtDeliveryContacts);

                        break;
                }

                // Same order as the invoice-to side: the delivery contact is selected after the
                // switch has filled its combo, and a non-zero contact then supplies the phone and
                // email.
                cmbDeliveryContact.SelectedValue = salesInvoiceHeaders.DeliverToContact_ID;

                if (salesInvoiceHeaders.DeliverToContact_ID != 0)
                {
                    tblContacts deliverToContact = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.GetObjectByKey<tblContacts>(salesInvoiceHeaders.DeliverToContact_ID);

                    if (deliverToContact != null)
                    {
                        txtDeliveryToTelephone.Text = deliverToContact.Tel_Number_Work;
                        txtDeliveryToEmail.Text = deliverToContact.Email_Address_Work;
                    }
                }

                txtInternalNotes.Text = salesInvoiceHeaders.Internal_Notes;
                txtExternalNotes.Text = salesInvoiceHeaders.External_Notes;
                txtQANotes.Text = salesInvoiceHeaders.QA_Notes;

                // A null currency clears the selected text rather than assigning null to Text.
                if(salesInvoiceHeaders.Currency != null)
                {
                    cmbCurrency.Text = salesInvoiceHeaders.Currency;
                }
                else
                {
                    cmbCurrency.SelectedText = "";
                }
                
                txtConversionRate.Text = salesInvoiceHeaders.Conversion_Rate.ToString();
                cbCreditNote.Checked = salesInvoiceHeaders.Credit_Note;

                // A null method is shown as an empty entry. A stored value missing from the preset
                // list is appended first, because setting SelectedItem to a value that is not in
                // Items does not select anything.
                string transmissionMethodString = salesInvoiceHeaders.Transmission_Method ?? "";
                if (!cmbTransmissionMethod.Items.Contains(transmissionMethodString))
                {
                    cmbTransmissionMethod.Items.Add(transmissionMethodString);
                }
                cmbTransmissionMethod.SelectedItem = transmissionMethodString;
                cbPackingNotePrinted.Checked = salesInvoiceHeaders.Packing_Note_Printed;
                cbAbleToPrint.Checked = salesInvoiceHeaders.Able_To_Print;
                cbAutoPosted.Checked = salesInvoiceHeaders.Posted_To_Sales_Ledger;
                cbPDFCreated.Checked = salesInvoiceHeaders.PDF_Created;
                
                cbOpen.Checked = salesInvoiceHeaders.Invoice_Open;
            
                cbCancelled.Checked = salesInvoiceHeaders.Cancelled;
              
                cbPrivate.Checked = salesInvoiceHeaders.Private;

                cbSendPNWithTransmission.Checked = salesInvoiceHeaders.Send_PN_With_Transmission;
                cbIncludeCCPAK.Checked = salesInvoiceHeaders.Send_CCPAK_With_Transmission;

                // Unposting is offered only for an invoice already posted to the sales ledger.
                if (salesInvoiceHeaders.Posted_To_Sales_Ledger)
                {
                    btnUnpostToSL.Enabled = true;
                    
                }
                else
                {
                    btnUnpostToSL.Enabled = false;
                }

                cbCarriageCharged.Checked = salesInvoiceHeaders.Carriage_Charged;
                // Shown with two decimals and group separators; for example, 1234.5 becomes
                // 1,234.50 under a culture that uses comma grouping.
                txtCarriageAmount.Text = salesInvoiceHeaders.Carriage_Cost.ToString("N2");

                // An empty transport method clears the selection with index -1 instead of
                // assigning empty text.
                if (String.IsNullOrEmpty(salesInvoiceHeaders.Transport_Method))
                {
                    cmbTransportMethod.SelectedIndex = -1;
                }
                else
                {
                    cmbTransportMethod.Text = salesInvoiceHeaders.Transport_Method;
                }
         
                // A driver ID of 0 means no driver, so no name lookup is made and an empty name is
                // passed.
                driverSelector.SetDriver(salesInvoiceHeaders.Driver, salesInvoiceHeaders.Driver == 0 ? "" : Common.getFormattedPersonnelName(salesInvoiceHeaders.Driver, false));

                // Show driver selector and label only if Transport_Method starts with "Our Transport"
                bool showDriver = !string.IsNullOrEmpty(salesInvoiceHeaders.Transport_Method) && salesInvoiceHeaders.Transport_Method.StartsWith("Our Transport");
                driverSelector.Visible = showDriver;
                label36.Visible = showDriver;

                txtCreatedBy.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Created_By, false);
                // An unset DateTime is formatted as its short date and compared with "01/01/0001",
                // so the test depends on the current culture's date format; when it matches, the
                // field is left blank.
                if (salesInvoiceHeaders.Created_On.ToShortDateString() != "01/01/0001")
                {
                    txtCreatedOn.Text = salesInvoiceHeaders.Created_On.ToShortDateString();
                }
                else
                {
                    txtCreatedOn.Text = "";
                }

                txtModifiedBy.Text = Common.getFormattedPersonnelName(salesInvoiceHeaders.Modified_By, false);
                if (salesInvoiceHeaders.Modified_On.ToShortDateString() != "01/01/0001")
                {
                    txtModifiedOn.Text = salesInvoiceHeaders.Modified_On.ToShortDateString();
                }
                else
                {
                    txtModifiedOn.Text = "";
                }

                // Takes the first CC_ID row for this invoice. ExecuteScalar returns null when no
                // row exists, and both null and 0 leave the CC number blank.
                object CCID = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID =" + salesInvoiceHeaders.SI_ID.ToString());

                if (CCID != null && System.Convert.ToInt32(CCID) != 0)
                {
                    txtCCNo.Text = CCID.ToString();
                }
                else
                {
                    txtCCNo.Text = "";
                }

                // Colours the attach button according to whether files exist for this invoice.
                checkForAttachments(salesInvoiceHeaders.SI_ID.ToString());

                // Line items for this SI_ID are loaded in ascending Line_No order. The collection
                // is disposed when the using block ends, so every value is first copied into dt,
                // and dt is what the grid binds to.
                using (var salesInvoicDetails = new DevExpress.Xpo.XPCollection<tblSalesInvoiceDetails>())
                {
                    salesInvoicDetails.CriteriaString = "SI_ID = " + salesInvoiceHeaders.SI_ID.ToString();
                    salesInvoicDetails.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    salesInvoicDetails.Load();

                    // dt is reused across loads, with its columns defined elsewhere, so it is
                    // emptied first to keep the previous invoice's lines out.
                    dt.Rows.Clear();

                    foreach (tblSalesInvoiceDetails lineItem in salesInvoicDetails)
                    {
                        // load line item into datatable

                        DataRow newLineDistribution = dt.NewRow();

                        // The detail key goes into the row so grid rows can be traced back to
                        // their tblSalesInvoiceDetails records.
                        newLineDistribution["itemsItemID"] = lineItem.Detail_ID;
                        if (lineItem.Line_No == 0)
                        {
                            newLineDistribution["itemsItemNo"] = lineItem.Line_No;
                        }
                        else
                        {
                            newLineDistribution["itemsItemNo"] = lineItem.Line_No;
                        }
                        // When a text field is null the cell is left at the column's default
                        // instead of holding a null reference.
                        if (lineItem.Product_Code != null)
                        {
                            newLineDistribution["itemsProductCode"] = lineItem.Product_Code.ToString();
                        }
                        if (lineItem.Issue_Level != null)
                        {
                            newLineDistribution["itemsIssueLevel"] = lineItem.Issue_Level.ToString();
                        }
                        if (lineItem.Description != null)
                        {
                            newLineDistribution["itemsDescription"] = lineItem.Description.ToString();
                        }
                        if (lineItem.Qty == 0)
                        {
                            newLineDistribution["itemsQty"] = System.Convert.ToDouble(lineItem.Qty);
                        }
                        else
                        {
                            newLineDistribution["itemsQty"] = System.Convert.ToDouble(lineItem.Qty);
                        }
                        if (lineItem.UOM != null)
                        {
                            newLineDistribution["itemsUOM"] = lineItem.UOM.ToString();
                        }

                        if (lineItem.Base_Price == 0)
                        {
                            // The base price converted by the header's rate, without rounding; for
                            // example, a base of 10 at rate 1.2 gives 12.
                            newLineDistribution["itemsBaseOrigin"] = lineItem.Base_Price * salesInvoiceHeaders.Conversion_Rate;
                        }
                        else
                        {
                            newLineDistribution["itemsBaseOrigin"] = lineItem.Base_Price * salesInvoiceHeaders.Conversion_Rate;
                        }
                        if (lineItem.Base_Price == 0)
                        {
                            // Prices are kept to four decimal places. A value exactly halfway
                            // between two four-place values rounds away from zero rather than to
                            // even.
                            newLineDistribution["itemsBasePrice"] = Math.Round(lineItem.Base_Price, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            newLineDistribution["itemsBasePrice"] = Math.Round(lineItem.Base_Price, 4, MidpointRounding.AwayFromZero);
                        }

                        if (lineItem.Unit_Price == 0)
                        {
                            newLineDistribution["itemsUnitPrice"] = Math.Round(lineItem.Unit_Price, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            newLineDistribution["itemsUnitPrice"] = Math.Round(lineItem.Unit_Price, 4, MidpointRounding.AwayFromZero);
                        }

                        // Copied unchanged; nothing in this method reads it.
                        newLineDistribution["Custom_Multiplier"] = lineItem.Custom_Multiplier;
                        
                        // The discount is the unit price's difference from the base price as a
                        // fraction of the base. For example, unit 90 and base 100 give (90 - 100)
                        // / 100 = -0.1, stored as -10. A zero base gives NaN or Infinity in double
                        // arithmetic, which the check below turns into 0.
                        double discountDecimal = ((double)lineItem.Unit_Price - lineItem.Base_Price) / lineItem.Base_Price;

                        if (double.IsNaN(discountDecimal) || double.IsInfinity(discountDecimal))
                        {
                            // Handle the case where Dividing by Zero causes NAN or Infinity
                          
                            newLineDistribution["itemsDiscount"] = 0;
                        }
                        else
                        {
                            // Assign the discount percentage
                            newLineDistribution["itemsDiscount"] = discountDecimal * 100;
                        }


                        // The PO number is taken from the sales order header linked to this line's
                        // order detail through SOD_ID; no match gives null, which is replaced by
                        // an empty string.
                        object PONoObj = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 tblSalesOrderHeaders.PO_No FROM tblSalesOrderDetails INNER JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID WHERE tblSalesOrderDetails.Detail_ID = " + lineItem.SOD_ID.ToString());
                        PONoObj = PONoObj == null ? "" : PONoObj;
               
                        newLineDistribution["itemsPONo"] =  PONoObj;

                        // When the stored PO number differs, the line is updated and saved, so
                        // opening an invoice in this form can write to its line items.
                        if (lineItem.PO_No != PONoObj.ToString())
                        {
                            lineItem.PO_No = PONoObj.ToString();
                            lineItem.Save();
                        }

                        if (lineItem.Net_Price == 0)
                        {
                            // Net, VAT and gross values are rounded to two decimals, away from
                            // zero at the midpoint.
                            newLineDistribution["itemsNetValue"] = Math.Round(lineItem.Net_Price, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            newLineDistribution["itemsNetValue"] = Math.Round(lineItem.Net_Price, 2, MidpointRounding.AwayFromZero);
                        }
                        if (lineItem.VAT_Amount == 0)
                        {
                            newLineDistribution["itemsVATAmount"] = Math.Round(lineItem.VAT_Amount, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            newLineDistribution["itemsVATAmount"] = Math.Round(lineItem.VAT_Amount, 2, MidpointRounding.AwayFromZero);
                        }

                        if (lineItem.VAT_Code == 0)
                        {
                            newLineDistribution["itemsVATCode"] = System.Convert.ToInt32(lineItem.VAT_Code);
                        }
                        else
                        {
                            newLineDistribution["itemsVATCode"] = System.Convert.ToInt32(lineItem.VAT_Code);
                        }
                        if (lineItem.Gross_Value == 0)
                        {
                            newLineDistribution["itemsGrossValue"] = Math.Round(lineItem.Gross_Value, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            newLineDistribution["itemsGrossValue"] = Math.Round(lineItem.Gross_Value, 2, MidpointRounding.AwayFromZero);
                        }
                        if (lineItem.Notes != null)
                        {
                            newLineDistribution["itemsNotes"] = lineItem.Notes.ToString();
                        }
                        if (lineItem.External_Notes != null)
                        {
                            newLineDistribution["itemsExternalNotes"] = lineItem.External_Notes.ToString();
                        }
                        newLineDistribution["itemsPackingNotes"] = lineItem.Packing_Notes;

                        if (lineItem.External_Reference != null)
                        {
                            newLineDistribution["itemsExternalReference"] = lineItem.External_Reference.ToString();
                        }
                        // The nominal description is looked up only when a nominal code exists;
                        // otherwise both cells keep their defaults.
                        if (lineItem.Nominal_Code != null)
                        {
                            newLineDistribution["itemsNominalCode"] = lineItem.Nominal_Code.ToString();
                            newLineDistribution["itemsNominal_Description"] = loadNominalDesciption(lineItem.Nominal_Code);
                        }

                        newLineDistribution["itemsPOIN"] = lineItem.PO_IN;

                        tblSalesOrderDetails SO = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(lineItem.SOD_ID, true);

                        if (SO != null)
                        {
                            newLineDistribution["itemsSO_ID"] = SO.SO_ID;
                            newLineDistribution["itemsSOItemNo"] = SO.Line_No;
                            newLineDistribution["itemsSOIDIN"] = SO.SO_ID.ToString() + "/" + SO.Line_No.ToString();
                        }
                        else
                        {
                            newLineDistribution["itemsSO_ID"] = "";
                            newLineDistribution["itemsSOItemNo"] = "";
                        }

                         newLineDistribution["itemsTBA"] = lineItem.TBA;
                        newLineDistribution["itemsInvoiceOnly"] = lineItem.Invoice_Only;
                        // The number of files attached to this line's product code and issue
                        // level.
                        newLineDistribution["Files"] = Common.getProductsAttachmentsCount(lineItem.Product_Code, lineItem.Issue_Level, false);
                        newLineDistribution["Inspected_By_ID"] = lineItem.Final_Inspection_By;
                        newLineDistribution["Inspected_By"] = Common.getFormattedPersonnelName(lineItem.Final_Inspection_By, false);

                        dt.Rows.Add(newLineDistribution);
                    }

                    // The totals must be computed after the grid is rebound, once every row for
                    // this invoice is in dt.
                    gridControl1.DataSource = dt;

                     calculatedNetTotal();
                    calculateVATTotal();
                    calculatedGrossTotal();
                }

                // Refreshes the transmission grid for this invoice.
                loadTransmissionHistory(salesInvoiceHeaders.SI_ID);

                // Only the authorisation entries for a sales invoice with this ID are shown,
                // newest first by descending Authorisation_ID.
                using (var authTrans = new DevExpress.Xpo.XPCollection<tblAuthorisationTransactions>())
                {
                    authTrans.CriteriaString = "Authorised_Object = 'SalesInvoice' AND Authorised_Object_ID = " + salesInvoiceHeaders.SI_ID.ToString();
                    authTrans.Sorting.Add(new DevExpress.Xpo.SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                    authTrans.Load();

                    dtAuths.Rows.Clear();

                    foreach (tblAuthorisationTransactions authTran in authTrans)
                    {
                        DataRow newLineDistribution = dtAuths.NewRow();

                        newLineDistribution["authUser"] = authTran.Transaction_By;
                        // Only the date part is shown; the transmission grid shows full date and
                        // time.
                        newLineDistribution["authDate"] = authTran.Transaction_Date.ToShortDateString();
                        newLineDistribution["authAction"] = authTran.Transaction_Type;
                        newLineDistribution["authNotes"] = authTran.Transaction_Notes;
                        newLineDistribution["Authorisation_ID"] = authTran.Authorisation_ID;

                        dtAuths.Rows.Add(newLineDistribution);
                    }

                    dgvAuthorisations.DataSource = dtAuths;
                    dgvAuthorisations.Update();
                }

                // Authorised invoices lock the line grid, block row deletes, disable moving and
                // un-invoicing, and allow posting; unauthorised ones reverse each of these. The
                // button text set here is what btnAuthorise_Click reads to choose its action.
                if (salesInvoiceHeaders.SI_Authorised)
                {
                    btnAuthorise.Text = "Unauthorise";
                    btnAuthorise.Image = NORNEREN.Properties.Resources.cross_shield;

                    btnPostToSL.Enabled = true;

                    gridView1.OptionsBehavior.ReadOnly = true;
                    gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;

                    btnMoveToOtherInvoice.Enabled = false;
                    btnUnInvoice.Enabled = false;
                }
                else
                {
                    btnAuthorise.Text = "Authorise";
                    btnAuthorise.Image = NORNEREN.Properties.Resources.tick_shield;

                    btnPostToSL.Enabled = false;

                    gridView1.OptionsBehavior.ReadOnly = false;
                    gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;

                    btnMoveToOtherInvoice.Enabled = true;
                    btnUnInvoice.Enabled = true;
                }

                // Must come after the authorisation block, since it reopens grid editing even on
                // an authorised invoice.
                if (overideReadOnly)
                {
                    gridView1.OptionsBehavior.ReadOnly = false;
                }

                // Also after the authorisation block: an invoice already posted can never be
                // posted again, even when authorised.
                if (salesInvoiceHeaders.Posted_To_Sales_Ledger)
                {
                    btnPostToSL.Enabled = false;
                }

                // Set only after a successful load; the authorise handler and
                // insertAuthorisationRecord work on this object.
                currentSalesInvoiceHeader = salesInvoiceHeaders;

                resizeControls();

                // Cleared last, after all controls are filled, since filling them can raise change
                // events that mark the record as edited.
                changesMade = false;
            }
            else
            {
                // Nothing is loaded, and control falls through to resume drawing and the usage
                // steps.
                System.Windows.Forms.MessageBox.Show("Record not found!");
            }

            NORNEREN.Common_Code.DrawingControl.ResumeDrawing(this);

            // Any usage notice for this ID is shown first, and then this form is recorded as using
            // it.
            string formUsage = Common.getFormUsageString(Name, System.Convert.ToInt32(salesInvoiceID), false);
            if (formUsage != "")
            {
                System.Windows.Forms.MessageBox.Show(formUsage, "WARNING!");
            }

            Common.setFormUsage(Name, System.Convert.ToInt32(salesInvoiceID), true);
        }

        /// <summary>
        /// Counts attachments whose key matches "(SI-" + ID + "-%", where % is a SQL LIKE wildcard;
        /// ID 1042 gives "(SI-1042-%". Any match turns the button yellow; otherwise it takes
        /// btnClearOT's colour to restore the normal look.
        /// </summary>
        void checkForAttachments(string SI_ID)
        {
            int attachmentCount = Common.getAttachmentCount("(SI-" + SI_ID + "-%", true, false);

            if (attachmentCount > 0)
            {
                btnAttachItem.BackColor = Color.Yellow;
            }
            else
            {
                btnAttachItem.BackColor = btnClearOT.BackColor;
            }
        }

        /// <summary>
        /// Lists transmissions for both invoice and credit-note objects with this ID, newest first.
        /// dtTrans is cleared and refilled each time, and the dates keep their time part.
        /// </summary>
        void loadTransmissionHistory(int IDin)
        {
            using (var transTrans = new DevExpress.Xpo.XPCollection<tblTransmissionTransactions>())
            {
                transTrans.CriteriaString = "(Transmission_Object = 'SalesInvoice' OR Transmission_Object = 'SalesCreditNote') AND Transmission_Object_ID = " + IDin.ToString();
                transTrans.Sorting.Add(new DevExpress.Xpo.SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));
                transTrans.Load();

                dtTrans.Rows.Clear();

                foreach (tblTransmissionTransactions transTran in transTrans)
                {
                    DataRow newLineDistribution = dtTrans.NewRow();

                    newLineDistribution["ID"] = transTran.Transmission_ID;
                    newLineDistribution["transUser"] = transTran.Transaction_By;
                    newLineDistribution["transDate"] = transTran.Transaction_Date.ToString();
                    newLineDistribution["transType"] = transTran.Transaction_Type;
                    newLineDistribution["transNotes"] = transTran.Transaction_Notes;
                    newLineDistribution["transDocument"] = transTran.Document_Type;

                    dtTrans.Rows.Add(newLineDistribution);
                }

                dgvTransmissions.DataSource = dtTrans;
                dgvTransmissions.Update();
            }
        }

        /// <summary>
        /// Pending edits are saved before anything else. The action depends on the button text set
        /// by loadRecord. Authorising is refused while any line has TBA set. Both paths reload the
        /// record so the buttons, grid lock and history reflect the new state.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord(true);
            }

            if (btnAuthorise.Text == "Authorise")
            {
                bool isHeld = false;

                // The TBA cell is parsed from its text, so an empty or DBNull cell fails TryParse
                // and counts as not TBA. The loop stops at the first TBA line after one message.
                foreach (DataRow dataRow in dt.Rows)
                {
                    if (bool.TryParse(dataRow["itemsTBA"].ToString(), out bool itemsTBA))
                    {
                        if (itemsTBA)
                        {
                            System.Windows.Forms.MessageBox.Show("Invoice has TBA set on a line! Please correct this before authorising.");

                            isHeld = true;
                            break;
                        }
                    }
                }

                // A held invoice is only flagged Invoice_On_Hold; no authorisation entry is
                // written and SI_Authorised stays unchanged.
                if (isHeld)
                {
                    currentSalesInvoiceHeader.Invoice_On_Hold = true;
                    DevExpress.Xpo.Session.DefaultSession.Save(currentSalesInvoiceHeader);
                }
                else
                {
                    // The history entry is written before the header flag is saved; both go
                    // through the default session.
                    insertAuthorisationRecord("Authorised");
                    currentSalesInvoiceHeader.SI_Authorised = true;
                    DevExpress.Xpo.Session.DefaultSession.Save(currentSalesInvoiceHeader);
                }

                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
            else
            {
                insertAuthorisationRecord("Unauthorised");
                currentSalesInvoiceHeader.SI_Authorised = false;
                DevExpress.Xpo.Session.DefaultSession.Save(currentSalesInvoiceHeader);

                loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
            }
        }

        /// <summary>
        /// Appends one entry to the authorisation log for currentSalesInvoiceHeader, stamped with
        /// the current time and the logged-in user's ID, so it needs a loaded record. The
        /// transaction type is stored as given ("Authorised" or "Unauthorised" from the click
        /// handler).
        /// </summary>
        void insertAuthorisationRecord(string TransactionType)
        {
            tblAuthorisationTransactions authorisationHeader = new tblAuthorisationTransactions();

            authorisationHeader.Authorised_Object = "SalesInvoice";
            authorisationHeader.Authorised_Object_ID = currentSalesInvoiceHeader.SI_ID;
            authorisationHeader.Transaction_Type = TransactionType;
            authorisationHeader.Transaction_Date = DateTime.Now;
            authorisationHeader.Transaction_By = frmShell.Login_ID;
            DevExpress.Xpo.Session.DefaultSession.Save(authorisationHeader);
        }

        /// <summary>
        /// Each clear button empties both the display text and the Tag that holds the selected key.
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

        /// <summary>
        /// Opens the company search. When the user picks a company, its name and key go into the
        /// organisation box; cancelling leaves both unchanged.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            // show company search dialog
            frmSearchCompanies frm = new frmSearchCompanies("Customers", true);
            frm.ShowDialog();

            if (frm.company_ID != "" && frm.company_ID != null)
            {
                tblCompanies SIA_Company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(System.Convert.ToInt32(frm.company_ID));
                {
                    txtOrganisation.Text = SIA_Company.Company_Name;
                    txtOrganisation.Tag = SIA_Company.Company_ID;
                }
            }

            // close form
            frm.Dispose();

            // The selection-change handlers are called directly with null arguments so the address
            // fields are rebuilt from the newly chosen company.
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
        /// Opens the contact directory; a chosen contact's title, forenames and surname are joined
        /// with spaces, and its ID is kept in Tag.
        /// </summary>
        private void btnLookupOT_Click(object sender, EventArgs e)
        {
            // show contacts dialog
            frmDirectoryContacts frm = new frmDirectoryContacts(null, true);
            frm.ShowDialog();

            if (frm.useSelected)
            {
                // load contact details
                tblContacts contact = frm.contact;
                {
                    txtOccupationalTherapist.Text = contact.Title + " " + contact.Fornames + " " + contact.Surname;
                    txtOccupationalTherapist.Tag = contact.Contact_ID;
                }
            }

            // close form
            frm.Dispose();
        }

        /// <summary>
        /// Opens the contact directory and, if a contact is chosen, shows its formatted name and
        /// keeps its ID in Tag.
        /// </summary>
        private void btnLookupClient_Click(object sender, EventArgs e)
        {
            // show contacts dialog
            frmDirectoryContacts frm = new frmDirectoryContacts(null, true);
            frm.ShowDialog();

            if (frm.useSelected)
            {
                // load contact details
                txtClient.Text = Common.getFormattedContactName(frm.contact.Contact_ID, false);
                txtClient.Tag = frm.contact.Contact_ID;
            }

            // close form
            frm.Dispose();

            // Both address handlers are run again after the dialog closes, including when no
            // contact was chosen.
            cmbDeliverTo_SelectedIndexChanged(null, null);
            cmbSalesInvoiceTo_SelectedIndexChanged(null, null);
        }

        private void btnLookupRep_Click(object sender, EventArgs e)
        {
            // show rep code dialog
            frmRalvimexRepCodes frm = new frmRalvimexRepCodes();

            frm.ShowDialog();

            // A rep code of 0 means nothing was picked, so the current representative stays.
            if (frm.repCode != 0)
            {
                txtRepresentative.Text = frm.repName;
                txtRepresentative.Tag = frm.repCode;
            }

            // close form
            frm.Dispose();
        }

        /// <summary>
        /// The personnel ID comes back as a string and is converted to int for both the name lookup
        /// and the Tag.
        /// </summary>
        private void btnLookupInternal_Click(object sender, EventArgs e)
        {
            // show personnel dialog
            frmSearchPersonnel frm = new frmSearchPersonnel(true, false);
            frm.ShowDialog();

            if (frm.personnel_ID != "" && frm.personnel_ID != null)
            {
                txtInternalContact.Text = Common.getFormattedPersonnelName(System.Convert.ToInt32(frm.personnel_ID), false);
                txtInternalContact.Tag = System.Convert.ToInt32(frm.personnel_ID);
            }

            // close form
            frm.Dispose();
        }

        /// <summary>
        /// A single search form is kept in a field and reused, and it is recreated only after it
        /// has been disposed. Navigation uses that same form, so it moves through the results of
        /// the last search.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.ShowDialog();

            // Reloads only when the dialog returns a non-empty ID that differs from the invoice
            // already shown.
            if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Saves pending edits, then asks the search form to move to the next ID. Nothing is
        /// reloaded if the resulting ID is empty or equals the invoice already shown.
        /// </summary>
        public void moveNext()
        {
            if (changesMade)
            {
                saveRecord(false);
            }

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.getNextID();

            if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same as moveNext, but steps back one ID through getPreviousID.
        /// </summary>
        public void movePrevious()
        {
            if (changesMade)
            {
                saveRecord(false);
            }

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.getPreviousID();

            if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same save-then-reload steps as moveNext, but jumps to the first ID in the search
        /// results.
        /// </summary>
        public void moveFirst()
        {
            if (changesMade)
            {
                saveRecord(false);
            }

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.getFirstID();

            if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        /// <summary>
        /// Same save-then-reload steps as moveNext, but jumps to the last ID in the search results.
        /// </summary>
        public void moveLast()
        {
            if (changesMade)
            {
                saveRecord(false);
            }

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.getLastID();

            if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
            {
                loadRecord(searchSalesInvoices.salesInvoice_ID);
            }
        }

        private void dgvLineItems_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Any row removed from the line grid marks the record as edited, through the shared
        /// setChangesMade handler.
        /// </summary>
        private void dgvLineItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            setChangesMade(null, null);
        }

        private void computeLineNumber(int selectedRow)
        {

        }
    }
}

/*
 * Loads a sales order into the form, writes its line grid back as detail objects, and saves the
 * whole record. loadRecord releases the usage mark of the previous order, reads the header fresh
 * by key and fills the header, address and contact boxes. It then rebuilds the dt line table from
 * the order's details, with stock, production and status data, refills the transmission,
 * authorisation and custom-check grids, and locks or unlocks controls by authorisation state.
 * saveRecord saves the header first and only then the details, and each saveLineItem call links
 * its line through currentSalesOrderHeader. State is shared through session, salesOrderHeaders,
 * currentSalesOrderHeader, dt, searchSalesOrders and the changesMade flag.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.frmStock;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using System.Net.Mail;


namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Maps one row of the line grid onto a tblSalesOrderDetails in the form's session and
        /// saves it. Returns true when the line was saved. Returns false after showing a message
        /// when the stored line cannot be found or any step throws. Because the new key is written
        /// back into the row, saving the same row again updates that object instead of inserting
        /// another.
        /// </summary>
        private bool saveLineItem(DataRow row)
        {
            try
            {
                tblSalesOrderDetails objLineItem;

                // An empty ID cell means a line not yet stored. A DataRow cell holding DBNull
                // gives "" from ToString, so the empty-string test covers unsaved rows as well as
                // an explicit "0".
                if(row["itemsItemID"] == null ||
                    row["itemsItemID"].ToString() == "" ||
                    row["itemsItemID"].ToString() == "0")
                    objLineItem = new tblSalesOrderDetails(session);
                else
                {
                    int itemID = 0;

                    // If the ID text does not parse, itemID stays 0. A key with no matching record
                    // makes GetObjectByKey return null, which leads to the "may no longer exist"
                    // message below.
                    int.TryParse(row["itemsItemID"].ToString(), out itemID);

                    objLineItem = session.GetObjectByKey<tblSalesOrderDetails>(itemID);
                }

                if(objLineItem != null)
                {
                    double f = 0.0;

                    // The line takes its SO_ID from currentSalesOrderHeader, so the header must be
                    // loaded or saved before any line is saved. A null header throws here and is
                    // reported by the catch block.
                    objLineItem.SO_ID = currentSalesOrderHeader.SO_ID;

                    int i = 0;
                    // TryParse always assigns its out value and gives 0 or false when parsing
                    // fails. An empty, DBNull or non-numeric cell therefore stores 0 instead of
                    // throwing; for example "abc" in itemsItemNo gives Line_No 0.
                    int.TryParse(row["itemsItemNo"].ToString(), out i);
                    objLineItem.Line_No = i;

                    objLineItem.Product_Code = row["itemsProductCode"].ToString();
                    objLineItem.Description = row["itemsDescription"].ToString();

                    f = 0;
                    double.TryParse(row["itemsQty"].ToString(), out f);
                    objLineItem.Qty = f;

                    objLineItem.UOM = row["itemsUOM"].ToString();

                    f = 0;
                    double.TryParse(row["itemsBasePrice"].ToString(), out f);
                    objLineItem.Base_Price = f;

                    f = 0;
                    double.TryParse(row["itemsUnitPrice"].ToString(), out f);
                    objLineItem.Unit_Price = f;

                    f = 0;
                    double.TryParse(row["itemsNetValue"].ToString(), out f);
                    objLineItem.Net_Price = f;

                    i = 0;
                    int.TryParse(row["itemsVATCode"].ToString(), out i);
                    objLineItem.VAT_Code = i;

                    f = 0;
                    double.TryParse(row["itemsVATAmount"].ToString(), out f);
                    objLineItem.VAT_Amount = f;

                    f = 0;
                    double.TryParse(row["itemsGrossValue"].ToString(), out f);
                    objLineItem.Gross_Value = f;

                    objLineItem.Internal_Notes = row["itemsInternalNotes"].ToString();

                    objLineItem.External_Notes = row["itemsExternalNotes"].ToString();

                    objLineItem.Section_Header = row["itemsSectionHeader"].ToString();

                    objLineItem.QA_Notes = row["itemsQANotes"].ToString();

                    objLineItem.Issue_Level = row["itemsIssueLevel"].ToString();

                    objLineItem.External_Reference = row["itemsExternalReference"].ToString();

                    bool b = false;
                    // bool.TryParse accepts only "True" or "False" in any case. A cell holding
                    // DBNull (""), "1" or "yes" stores false.
                    bool.TryParse(row["itemsFreeIssueMaterial"].ToString(), out b);
                    objLineItem.Free_Issue_Material = b;

                    objLineItem.PO_Item_No = row["itemsPOItemNo"].ToString();

                    b = false;
                    bool.TryParse(row["itemsHide"].ToString(), out b);
                    objLineItem.Hide = b;

                    objLineItem.Nominal_ID = row["itemsNominalID"].ToString();

                    b = false;
                    // These unprefixed column names (CC, CCMP, CA, T, FAIR) are the same names
                    // loadRecord fills from the detail object, so the certificate and testing
                    // flags make the round trip through the grid.
                    bool.TryParse(row["CC"].ToString(), out b);
                    objLineItem.C_of_C = b;

                    b = false;
                    bool.TryParse(row["CCMP"].ToString(), out b);
                    objLineItem.C_of_C_MP = b;

                    b = false;
                    bool.TryParse(row["itemsCCM"].ToString(), out b);
                    objLineItem.C_of_C_M = b;

                    b = false;
                    bool.TryParse(row["CA"].ToString(), out b);
                    objLineItem.C_of_A = b;

                    b = false;
                    bool.TryParse(row["T"].ToString(), out b);
                    objLineItem.Testing = b;

                    b = false;
                    bool.TryParse(row["FAIR"].ToString(), out b);
                    objLineItem.FAIR = b;

                    b = false;
                    bool.TryParse(row["itemsTBA"].ToString(), out b);
                    objLineItem.TBA = b;

                    b = false;
                    bool.TryParse(row["itemsCancelled"].ToString(), out b);
                    objLineItem.Cancelled = b;

                    f = 0;
                    double.TryParse(row["Despatched_Qty"].ToString(), out f);
                    objLineItem.Despatched_Qty = f;

                    if(row["Custom_Multiplier"].ToString() != "")
                        objLineItem.Custom_Multiplier = Convert.ToDouble(row["Custom_Multiplier"]);

                    // While the order number box still reads "NEW", each line is stored as "Not
                    // Yet Raised" whatever the grid shows. Otherwise the grid's status text is
                    // copied as it stands, and a DBNull cell keeps the object's current status.
                    if(txtSalesOrderNo.Text == "NEW")
                        objLineItem.Status = "Not Yet Raised";
                    else if(row["itemsStatus"] != DBNull.Value)
                        objLineItem.Status = row["itemsStatus"].ToString();

                    // Detail_ID is read back after the save and placed in the row, so the grid row
                    // from then on refers to this stored line.
                    session.Save(objLineItem);
                    row["itemsItemID"] = objLineItem.Detail_ID;

                    return true;
                }

                // Reached only when the key lookup returned null.
                MessageBox.Show("Line item " + row["itemsItemNo"].ToString() + " cannot be updated, it may no longer exist");
            }
            catch(Exception exc)
            {
                // Any exception is caught here rather than passed to the caller, so a failing line
                // is reported by its item number and the method returns false.
                MessageBox.Show("Error saving line item with I/N: " + row["itemsItemNo"].ToString() + ". Sorry, this line has not been saved!" + Environment.NewLine + Environment.NewLine + exc.Message);
            }

            return false;
        }

        /// <summary>
        /// Saves the open order. An empty PO number stops everything before any save. The details
        /// are saved only when saveHeader reports success. The search list is refreshed either way.
        /// changesMade is cleared only when the header was saved.
        /// </summary>
        private void saveRecord()
        {
            // The test is an exact empty-string comparison, so a PO number of only spaces passes.
            if(txtPONo.Text == "")
            {
                MessageBox.Show("You must enter a PO No!");
                return;
            }

            try
            {
                bool headerSaved = saveHeader();
                if(headerSaved)
                    saveDetails();

                // The search form is created again if it was never made or has been closed, so the
                // refresh below always runs on a live instance.
                if(searchSalesOrders == null || searchSalesOrders.IsDisposed)
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);

                searchSalesOrders.refreshRecords();

                if(headerSaved)
                    changesMade = false;
            }
            catch(Exception exc)
            {
                MessageBox.Show("Error saving record! Record not saved." + Environment.NewLine + exc.Message);
            }
        }

        /// <summary>
        /// Loads the order with the given ID into every part of the form. salesOrderID must be
        /// numeric text, because Convert.ToInt32 throws on anything else and that is not caught
        /// here. The previous order's usage mark is cleared first. Drawing is suspended during the
        /// reload so the user does not see partly filled controls. The header is fetched with the
        /// reload flag set, so it is read from the database rather than reused from the session
        /// cache.
        /// </summary>
        private void loadRecord(string salesOrderID)
        {
            if (salesOrderHeaders != null)
                Common.setFormUsage(this.Name, salesOrderHeaders.SO_ID, false);

            DrawingControl.SuspendDrawing(this);

            resetFormControls();
            salesOrderHeaders = null;
            salesOrderHeaders = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32(salesOrderID), true);

            // A private order is not shown without the clearance flag. The user picks another
            // order from the search dialog, and that order is loaded by a recursive call, which
            // does its own resume drawing and usage marking before this call returns. Cancelling,
            // or picking the same order, leaves the form cleared, holding no order and nothing to
            // save.
            if(salesOrderHeaders != null && salesOrderHeaders.Private == true && allowPrivate == false)
            {
                MessageBox.Show("WARNING: Record not available, Level 2 Clearance is required! ");

                if(searchSalesOrders == null || searchSalesOrders.IsDisposed)
                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);

                searchSalesOrders.ShowDialog();
                if(string.IsNullOrEmpty(searchSalesOrders.salesOrder_ID) || searchSalesOrders.salesOrder_ID == salesOrderID)
                {
                    salesOrderHeaders = null;
                    currentSalesOrderHeader = null;
                    changesMade = false;
                    DrawingControl.ResumeDrawing(this);
                    return;
                }
                loadRecord(searchSalesOrders.salesOrder_ID);
                return;
            }

            // A missing header skips all the filling and only shows "Record not found!". Drawing
            // is still resumed and the usage mark is still set below.
            if (salesOrderHeaders != null) // record exists
            {
                // load the header object fields into textboxes
                txtSalesOrderNo.Text = salesOrderHeaders.SO_ID.ToString();

                // A date on or before 1900-01-01, such as an unset DateTime, is shown as
                // 1980-01-01. The WinForms DateTimePicker throws for values below its minimum date
                // of 1753, so the picker never receives such a date.
                dtpDate.Value = salesOrderHeaders.SO_Date > new DateTime(1900, 1, 1) ? salesOrderHeaders.SO_Date : new DateTime(1980, 1, 1);

                txtPONo.Text = salesOrderHeaders.PO_No;
                txtReference.Text = salesOrderHeaders.Reference;
                txtStatus.Text = "";

                if (salesOrderHeaders.SO_Company != null)
                {
                    txtOrganisation.Text = salesOrderHeaders.SO_Company.Company_Name;
                    txtOrganisation.Tag = salesOrderHeaders.SO_Company.Company_ID;

                    // The invoice address is first filled as a company address whenever a company
                    // is set. The switch below then replaces it for contact or typed-address
                    // orders, so this step must stay before the switch.
                    loadCompanyAddressIntoTextbox(salesOrderHeaders.InvoiceTo_ID, txtSalesOrderToAddress, txtSalesOrderToTelephone, txtSalesOrderToEmail, cmbInvoiceToContact, false);
                }

                if (salesOrderHeaders.SO_Client != null)
                {
                    txtClient.Text = Common.getFormattedContactName(salesOrderHeaders.SO_Client.Contact_ID);
                    txtClient.Tag = salesOrderHeaders.SO_Client.Contact_ID;
                }

                if (salesOrderHeaders.SO_Rep_Code != null)
                {
                    txtRepresentative.Text = salesOrderHeaders.SO_Rep_Code.Rep_Name;
                    txtRepresentative.Tag = salesOrderHeaders.SO_Rep_Code.Rep_Code;
                }

                if (salesOrderHeaders.Internal_Contact != null)
                {
                    txtInternalContact.Text = Common.getFormattedPersonnelName(salesOrderHeaders.Internal_Contact.Personnel_ID);
                    txtInternalContact.Tag = salesOrderHeaders.Internal_Contact.Personnel_ID;
                }

                // Invoice To contact
                cmbSalesOrderTo.SelectedValue = salesOrderHeaders.InvoiceTo_Type;
                // No "Company" case is needed here, because the company address was already loaded
                // above. Any other type keeps that address.
                switch (salesOrderHeaders.InvoiceTo_Type)
                {
                    case "Contact":
                        loadContactAddressIntoTextbox(salesOrderHeaders.InvoiceTo_ID, txtSalesOrderToAddress, txtSalesOrderToTelephone, cmbInvoiceToContact, txtSalesOrderToEmail);                      
                        break;
                    case "Use Typed Address":
                        txtSalesOrderToAddress.Text = salesOrderHeaders.Typed_Address_Invoice;
                        // A typed address is the only invoice type that makes the address box
                        // editable.
                        txtSalesOrderToAddress.ReadOnly = false;
                        break;
                }

                // When a contact is chosen (ID not 0), its work telephone and email replace the
                // ones the address load put in. A new Session has its own object cache, so the
                // contact is read from the database rather than from objects held in the form's
                // session.
                cmbInvoiceToContact.SelectedValue = salesOrderHeaders.InvoiceToContact_ID;
                if(salesOrderHeaders.InvoiceToContact_ID != 0)
                {
                    Session newSession = new Session { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString };
                    tblContacts workingContact = newSession.GetObjectByKey<tblContacts>(salesOrderHeaders.InvoiceToContact_ID);

                    if(workingContact != null)
                    {
                        txtSalesOrderToTelephone.Text = workingContact.Tel_Number_Work;
                        txtSalesOrderToEmail.Text = workingContact.Email_Address_Work;
                    }
                }

                // Deliver To contact
                cmbDeliverTo.SelectedValue = salesOrderHeaders.DeliverTo_Type;
                // The delivery address box is locked first so that only the typed-address case
                // below unlocks it. Here the company address is loaded inside the switch, and only
                // for the "Company" type.
                txtDeliverToAddress.ReadOnly = true;
                switch (salesOrderHeaders.DeliverTo_Type)
                {
                    case "Company":
                        loadCompanyAddressIntoTextbox(salesOrderHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
                        break;
                    case "Contact":
                        loadContactAddressIntoTextbox(salesOrderHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
                        break;
                    case "Use Typed Address":
                        txtDeliverToAddress.Text = salesOrderHeaders.Typed_Address;
                        txtDeliverToAddress.ReadOnly = false;
                        break;
                }

                // As for the invoice contact: a non-zero delivery contact overrides the telephone
                // and email with that contact's work details.
                cmbDeliveryContact.SelectedValue = salesOrderHeaders.DeliverToContact_ID;
                if(salesOrderHeaders.DeliverToContact_ID != 0)
                {
                    Session newSession = new Session { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString };
                    tblContacts workingContact = newSession.GetObjectByKey<tblContacts>(salesOrderHeaders.DeliverToContact_ID);

                    if(workingContact != null)
                    {
                        txtDeliveryToTelephone.Text = workingContact.Tel_Number_Work;
                        txtDeliveryToEmail.Text = workingContact.Email_Address_Work;
                    }
                }

                txtInternalNotes.Text = salesOrderHeaders.Internal_Notes;
                txtExternalNotes.Text = salesOrderHeaders.External_Notes;

                // A null currency clears the combo's text instead of assigning null.
                if (salesOrderHeaders.Currency != null)
                    cmbCurrency.Text = salesOrderHeaders.Currency;
                else cmbCurrency.SelectedText = "";

                txtConversionRate.Text = salesOrderHeaders.Conversion_Rate.ToString();

                txtCreatedBy.Text = Common.getFormattedPersonnelName(salesOrderHeaders.Created_By);

                // An unset date formats as the default date and is shown as an empty box.
                if (salesOrderHeaders.Created_On.ToShortDateString() != "01/01/0001")
                    txtCreatedOn.Text = salesOrderHeaders.Created_On.ToShortDateString();
                else txtCreatedOn.Text = "";

                txtModifiedBy.Text = Common.getFormattedPersonnelName(salesOrderHeaders.Modified_By);

                if (salesOrderHeaders.Modified_On.ToShortDateString() != "01/01/0001")
                    txtModifiedOn.Text = salesOrderHeaders.Modified_On.ToShortDateString();
                else txtModifiedOn.Text = "";

                // Assigning a date outside the picker's range throws, so such a due date falls
                // back to the order date.
                try
                {
                    dtpDueDate.Value = salesOrderHeaders.SO_Due_Date;
                }
                catch
                {
                    dtpDueDate.Value = dtpDate.Value;
                }

                cbCarriageCharged.Checked = salesOrderHeaders.Carriage_Charged;
                // The amount is filled only for charged carriage, with two decimals; for example
                // 12.5 shows as "12.50".
                if(cbCarriageCharged.Checked == true)
                    txtCarriageAmount.Text = salesOrderHeaders.Carriage_Cost.ToString("N2");

                ApplyCarriageLock(salesOrderHeaders.SO_ID);

                // Counts attachments whose reference starts "(SO-<id>-". The button turns yellow
                // when there is at least one. Otherwise it takes btnClearOT's colour so that it
                // returns to the normal look after a previous order.
                if (Common.getAttachmentCount("(SO-" + salesOrderHeaders.SO_ID.ToString() + "-%", true, false) > 0)
                    btnAttachItem.BackColor = System.Drawing.Color.Yellow;
                else btnAttachItem.BackColor = btnClearOT.BackColor;

                cbShowTotal.Checked = salesOrderHeaders.Show_Total;
                cbPrivate.Checked = salesOrderHeaders.Private;
                checkLinkedDocuments();

                // The details are read through a separate new Session, filtered on this order's
                // SO_ID and sorted by Line_No. The using block disposes the collection once the
                // grid table is built.
                XPCollection<tblSalesOrderDetails> salesOrderDetails = new XPCollection<tblSalesOrderDetails>(new Session { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString });
                salesOrderDetails.CriteriaString = "SO_ID = " + salesOrderHeaders.SO_ID;
                salesOrderDetails.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                
                using (salesOrderDetails)
                {
                    salesOrderDetails.Load();

                    // dt is cleared before refilling so that lines from the previously shown order
                    // do not remain.
                    dt.Rows.Clear();

                    foreach (tblSalesOrderDetails d in salesOrderDetails)
                    {
                        DataRow row = dt.NewRow();

                        row["itemsItemID"] = d.Detail_ID;
                        if (d.Line_No != null) row["itemsItemNo"] = d.Line_No;
                        if (d.Product_Code != null) row["itemsProductCode"] = d.Product_Code.ToString();
                        if (d.Description != null) row["itemsDescription"] = d.Description.ToString();
                        if (d.Qty != null) row["itemsQty"] = Convert.ToDouble(d.Qty);
                        if (d.UOM != null) row["itemsUOM"] = d.UOM.ToString();
                        // itemsBaseOrigin holds the base price multiplied by the header's
                        // conversion rate. For example, a base price of 10 with a rate of 1.2
                        // gives 12. The grid's base and unit prices are rounded to four places,
                        // with midpoints rounded away from zero.
                        if (d.Base_Price != null) row["itemsBaseOrigin"] = d.Base_Price * salesOrderHeaders.Conversion_Rate;
                        if (d.Base_Price != null) row["itemsBasePrice"] = Math.Round(d.Base_Price, 4, MidpointRounding.AwayFromZero);
                        if (d.Unit_Price != null) row["itemsUnitPrice"] = Math.Round(d.Unit_Price, 4, MidpointRounding.AwayFromZero);

                        if (d.Unit_Price != null && d.Base_Price != null)
                        {
                            // The discount is the percentage change from base price to unit price.
                            // For example, base 20 and unit 18 give (18-20)/20 = -0.1, shown as
                            // -10. A base of 0 yields NaN (0/0) or Infinity, which is stored as 0.
                            double discount = (d.Unit_Price - d.Base_Price) / d.Base_Price;
                            if (double.IsNaN(discount) || double.IsInfinity(discount))
                                row["itemsDiscount"] = 0;
                            else row["itemsDiscount"] = discount * 100;
                        }

                        row["Custom_Multiplier"] = d.Custom_Multiplier;

                        // These short column names are the ones saveLineItem reads back for the
                        // certificate and testing flags.
                        row["CC"] = d.C_of_C;
                        row["CCMP"] = d.C_of_C_MP;
                        row["itemsCCM"] = d.C_of_C_M;
                        row["CA"] = d.C_of_A;
                        row["T"] = d.Testing;
                        row["FAIR"] = d.FAIR;

                        // The stock and production quantities are fetched only for products found
                        // in the product data. Actual stock is looked up by the joined key
                        // "code+issue level", and the production quantity is looked up by the two
                        // separate values.
                        bool productExists = Common.checkProductIsInDB(d.Product_Code, d.Issue_Level);
                        row["itemsPDB"] = productExists;

                        if (productExists)
                        {
                            row["Qty_In_Stock"] = Stock_Engine.getActualStockLevel(d.Product_Code + "+" + d.Issue_Level);
                            row["Qty_In_Production"] = Stock_Engine.getQtyInProduction(d.Product_Code, d.Issue_Level);
                        }

                        row["Despatched_Qty"] = d.Despatched_Qty;

                        // Money values are shown to two places, with midpoints rounded away from
                        // zero.
                        if (d.Net_Price != null) row["itemsNetValue"] = Math.Round(d.Net_Price, 2, MidpointRounding.AwayFromZero);
                        if (d.VAT_Amount != null) row["itemsVATAmount"] = Math.Round(d.VAT_Amount, 2, MidpointRounding.AwayFromZero);
                        if (d.VAT_Code != null) row["itemsVATCode"] = Convert.ToInt32(d.VAT_Code);
                        if (d.Gross_Value != null) row["itemsGrossValue"] = Math.Round(d.Gross_Value, 2, MidpointRounding.AwayFromZero);
                        if (d.Nominal_ID != null)
                        {
                            row["itemsNominalID"] = d.Nominal_ID;

                            bool valid = false;

                            row["itemsNominalDescription"] = Common.getNominalDescription(d.Nominal_ID, out valid);
                        }

                        if (d.TBA != null) row["itemsTBA"] = d.TBA;

                        if (d.Internal_Notes != null) row["itemsInternalNotes"] = d.Internal_Notes.ToString();

                        if (d.External_Notes != null) row["itemsExternalNotes"] = d.External_Notes.ToString();

                        if (d.QA_Notes != null) row["itemsQANotes"] = d.QA_Notes.ToString();

                        if (d.Section_Header != null) row["itemsSectionHeader"] = d.Section_Header.ToString();

                        if (d.Issue_Level != null) row["itemsIssueLevel"] = d.Issue_Level.ToString();

                        if (d.External_Reference != null) row["itemsExternalReference"] = d.External_Reference.ToString();

                        if (d.Free_Issue_Material != null) row["itemsFreeIssueMaterial"] = d.Free_Issue_Material;

                        if (d.PO_Item_No != null) row["itemsPOItemNo"] = d.PO_Item_No;

                        if (d.Hide != null) row["itemsHide"] = d.Hide;

                        if (d.Cancelled != null) row["itemsCancelled"] = d.Cancelled;

                        // Picks the first production order linked to this detail line. When the
                        // query returns no value, PRO_ID is left empty.
                        object linkedPRO = session.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE SO_Detail_ID = " + d.Detail_ID);

                        if (linkedPRO != null)
                            row["PRO_ID"] = linkedPRO;

                        if (d.Status != null)
                        {
                            // A despatched line shows its last shipping reference; for example,
                            // Last_SI_ID 57 gives "Despatched (SI-57)". Every other status is
                            // shown unchanged.
                            if (d.Status.ToString() != "Despatched")
                                row["itemsStatus"] = d.Status.ToString();
                            else row["itemsStatus"] = d.Status.ToString() + " (SI-" + d.Last_SI_ID.ToString() + ")";


                        }

                        row["itemsRequiredDeliverys"] = getDeliveryDates(d.Detail_ID);
                        row["itemsQuoteDetailID"] = d.Quote_Detail_ID;

                        getAttachmentsCount(0, row);

                        dt.Rows.Add(row);
                    }

                    // The footer summary and totals are recalculated only after all rows are in
                    // dt, so they cover the whole order.
                    gridView1.UpdateTotalSummary();

                    calcTotals();
                }

                loadTransmissionHistory(salesOrderHeaders.SO_ID);

                // Authorisations
                XPCollection<tblAuthorisationTransactions> transactions = new XPCollection<tblAuthorisationTransactions>();
                // A parameterless XPCollection uses the default session. Sorting by
                // Authorisation_ID descending puts the newest authorisation entry first.
                transactions.CriteriaString = "Authorised_Object = 'SalesOrder' AND Authorised_Object_ID = " + salesOrderHeaders.SO_ID;
                transactions.Sorting.Add(new DevExpress.Xpo.SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                using (transactions)
                {
                    transactions.Load();

                    dtAuths.Rows.Clear();

                    foreach (tblAuthorisationTransactions tran in transactions)
                    {
                        DataRow row = dtAuths.NewRow();

                        row["Authorisation_ID"] = tran.Authorisation_ID;
                        row["authUser"] = tran.Transaction_By;
                        row["authDate"] = tran.Transaction_Date.ToShortDateString();
                        row["authAction"] = tran.Transaction_Type;
                        row["authNotes"] = tran.Transaction_Notes;

                        dtAuths.Rows.Add(row);
                    }

                    dgvAuthorisations.DataSource = dtAuths;
                    dgvAuthorisations.Update();
                }

                // An authorised order enables despatch, conversion, cancel, adjust and credit
                // actions and locks the PO number. Every grid column except the Selected column
                // becomes read-only, so only row selection stays editable. An unauthorised order
                // does the reverse. Raising production orders is enabled in both states.
                if (salesOrderHeaders.SO_Authorised == true)
                {
                    btnAuthorise.Text = "Unauthorise";
                    btnAuthorise.Image = NORNEREN.Properties.Resources.cross_shield;

                    btnDespatchOrder.Enabled = true;
                    btnConvertToSalesOrder.Enabled = true;
                    btnCancelItems.Enabled = true;
                    btnAdjust.Enabled = true;
                    btnCredit.Enabled = true;
                    txtPONo.ReadOnly = true;

                    btnRaiseProdOrders.Enabled = true;

                    try
                    {
                        // Any error while setting column options is swallowed so that the rest of
                        // the load still completes.
                        foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                        {
                            if (col.Name != Selected.Name)
                            {
                                col.OptionsColumn.AllowEdit = false;
                                col.OptionsColumn.ReadOnly = true;
                            }
                            else
                            {
                                col.OptionsColumn.AllowEdit = true;
                                col.OptionsColumn.ReadOnly = false;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    btnAuthorise.Text = "Authorise";
                    btnAuthorise.Image = NORNEREN.Properties.Resources.tick_shield;

                    btnDespatchOrder.Enabled = false;
                    btnConvertToSalesOrder.Enabled = false;
                    btnCancelItems.Enabled = false;
                    btnAdjust.Enabled = false;
                    btnCredit.Enabled = false;
                    txtPONo.ReadOnly = false;

                    btnRaiseProdOrders.Enabled = true;

                    try
                    {
                        foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                        {
                            // The itemsFiles column's options are left as they are. Every other
                            // column becomes editable.
                            if (col.Name != "itemsFiles")
                            {
                                col.OptionsColumn.AllowEdit = true;
                                col.OptionsColumn.ReadOnly = false;
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                // currentSalesOrderHeader is set only here, after the grids are filled.
                // loadCustomRequirements and checkLinkedEventsExist read it, so they must stay
                // after this line.
                currentSalesOrderHeader = salesOrderHeaders;

                loadCustomRequirements();
                resizeControls();
                checkLinkedEventsExist(currentSalesOrderHeader.SO_ID);

                // Reset last so that the order opens with no pending changes.
                changesMade = false;
            }
            else MessageBox.Show("Record not found!");

            // Drawing is resumed in both the found and not-found cases, and this always matches
            // the suspend at the top of the method.
            DrawingControl.ResumeDrawing(this);

            // Any usage text for this order is shown as a warning before this form records its own
            // use of the order. This happens even when no header was found.
            string usageString = Common.getFormUsageString(this.Name, Convert.ToInt32(salesOrderID));

            if (usageString != "")
                MessageBox.Show(usageString, "WARNING!");

            Common.setFormUsage(this.Name, Convert.ToInt32(salesOrderID), true);
        }

        /// <summary>
        /// Builds the custom-check grid. It lists every check definition by Sort_Order and overlays
        /// the checked state, user and time stored for the current order. Rows are coloured by
        /// state, and tabControl1.Tag is set to "1" when every row is checked and "0" otherwise.
        /// currentSalesOrderHeader must be set before this runs.
        /// </summary>
        private void loadCustomRequirements()
        {                  

            DataTable dictionary = new DataTable();

            try
            {
                // A probe query. If it throws, a "Default" check is created and saved, along with
                // a checked link row under a fixed SO_ID, before the tables are read below.
                session.ExecuteScalar("SELECT COUNT(*) FROM tblSalesOrderCustomChecks");

            }
            catch
            {
                tblSalesOrderCustomChecks defaultCheck = new tblSalesOrderCustomChecks(session);
                defaultCheck.Requirement_Description = "Default";
                defaultCheck.Save();

                tblSalesOrderCustomChecks_SalesOrderHeaders newRequirement = new tblSalesOrderCustomChecks_SalesOrderHeaders(session);

                newRequirement.Requirement_ID = defaultCheck.Requirement_ID;
                newRequirement.Checked = true;
                newRequirement.Checked_By = "ADM";
                newRequirement.DateTime_Checked = DateTime.Now;
                newRequirement.SO_ID = -4000;

                newRequirement.Save();
            }

            Common.fillDataTable(dictionary, "SELECT * FROM tblSalesOrderCustomChecks ORDER BY tblSalesOrderCustomChecks.Sort_Order");

            DataTable currentRequirements = new DataTable();
            Common.fillDataTable(currentRequirements, "SELECT * FROM " +
                                                                                    " tblSalesOrderCustomChecks_SalesOrderHeaders WHERE SO_ID = " + currentSalesOrderHeader.SO_ID);

            // These three columns are added to the definitions so that each requirement row can
            // carry the current order's result. Requirements never checked for this order keep
            // DBNull in them.
            dictionary.Columns.Add("Checked", typeof(bool));
            dictionary.Columns.Add("Checked_By", typeof(string));
            dictionary.Columns.Add("Checked_On", typeof(string));

            foreach (DataRow row in currentRequirements.Rows)
            {
                // Only an exact single match is updated; an ID found zero or several times in the
                // definitions is skipped. If the order has several link rows for one requirement,
                // the last one read wins.
                DataRow[] results = dictionary.Select("Requirement_ID=" + row["Requirement_ID"].ToString());

                if (results.Length == 1)
                {
                    results[0]["Checked"] = row["Checked"];
                    results[0]["Checked_By"] = row["Checked_By"];
                    results[0]["Checked_On"] = row["DateTime_Checked"];
                }
            }

            dgvCustomRequirements.DataSource = dictionary;

            bool allrequirementsChecked = true;

            foreach (DataGridViewRow row in dgvCustomRequirements.Rows)
            {
                // A DBNull cell gives "" and so counts as unchecked. "True" in any case counts as
                // checked and gets the shell's highlight colour.
                if (row.Cells[Requirement_Checked.Name].Value.ToString().ToLower() == "true")
                    row.DefaultCellStyle.BackColor = frmShell.color7;
                else
                {
                    row.DefaultCellStyle.BackColor = Color.White;
                    allrequirementsChecked = false;
                }
            }

            // The flag stays true when the grid has no rows, so an empty requirement list also
            // sets "1".
            if (allrequirementsChecked)
                tabControl1.Tag = "1";
            else tabControl1.Tag = "0";
        }

        private void checkForBatchQtys(int rowHandel)
        {          
        }

        /// <summary>
        /// Refills the transmission grid for one order, newest first by Transaction_Date, with
        /// dates shown as short date strings. dtTrans is cleared first, so calling this again
        /// replaces the list instead of appending to it.
        /// </summary>
        private void loadTransmissionHistory(int SO_IDin)
        {
            XPCollection<tblTransmissionTransactions> transactions = new XPCollection<tblTransmissionTransactions>();
            transactions.CriteriaString = "Transmission_Object = 'SalesOrder' AND Transmission_Object_ID = " + SO_IDin;
            transactions.Sorting.Add(new DevExpress.Xpo.SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));
            using (transactions)
            {
                transactions.Load();

                dtTrans.Rows.Clear();

                foreach (tblTransmissionTransactions tran in transactions)
                {
                    DataRow row = dtTrans.NewRow();

                    row["ID"] = tran.Transmission_ID;
                    row["transUser"] = tran.Transaction_By;
                    row["transDate"] = tran.Transaction_Date.ToShortDateString();
                    row["transType"] = tran.Transaction_Type;
                    row["transNotes"] = tran.Transaction_Notes;

                    dtTrans.Rows.Add(row);
                }

                dgvTransmissions.DataSource = dtTrans;
                dgvTransmissions.Update();
            }
        }
    }
}

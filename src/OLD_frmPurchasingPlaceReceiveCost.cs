/*
 * Runs the placing, receiving and costing screen for a single purchase order. loadRecord reads the
 * order header, its detail lines, the received quantities, the authorisations and the transmission
 * history into form controls and DataTables. saveRecord writes the header and the placing-grid
 * lines back. The changesMade flag is shared by every navigation, print, email, new-record and
 * close path, and each of them saves pending edits before going on. Form-usage entries mark which
 * order this form holds open: the old order is released before another one is loaded, a warning is
 * shown if the order is already in use, and the new order is then claimed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.DALSATOR;

namespace NORNEREN
{
/// <summary>
/// Form for managing purchase orders - placing receiving and costing.
/// </summary>
public partial class OLD_frmPurchasingPlaceReceiveCost : System.Windows.Forms.Form
{
    #region Private methods

    /// <summary>
    /// Writes the invoice unit price of one costing-grid row to its order detail record. The grid's
    /// placeholder new row is skipped. A row with no cDetail_ID gets a new detail record, and the
    /// key it receives is written back to the cell so that a later save updates that record instead
    /// of inserting another.
    /// </summary>
    private void saveCostigLineItem(System.Windows.Forms.DataGridViewRow row)
    {
        if (!row.IsNewRow)
        {
            // The parameterless constructor creates an unsaved detail object. It is replaced by
            // the stored record when the row already carries a key.
            tblPurchaseOrderDetails line = new tblPurchaseOrderDetails(); //New detail unless the row already has one
            if (row.Cells["cDetail_ID"].Value != null && row.Cells["cDetail_ID"].Value.ToString() != "")
            {
                // GetObjectByKey returns null when no record has this key, and the null check
                // below then skips the row.
                line = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(row.Cells["cDetail_ID"].Value.ToString()));
            }
            if (line != null)
            {
                // Requires currentPurchaseOrderHeader to be set, because the line is tied to the
                // order that is on screen.
                line.PO_ID = currentPurchaseOrderHeader.PO_ID;
                double invoiceUnitPrice = 0;
                // If the text does not parse as a number, TryParse leaves 0, so the invoice price
                // is saved as 0 rather than raising an error.
                double.TryParse(row.Cells["cInvoice_Unit_Value"].Value.ToString(), out invoiceUnitPrice);
                line.Invoice_Unit_Price = invoiceUnitPrice;
                // Only PO_ID and Invoice_Unit_Price are assigned here, so the other fields keep
                // their stored values, or their defaults on a new record.
                line.Save();
                row.Cells["cDetail_ID"].Value = line.Detail_ID; //Update our grid
            }
        }
    }
    /// <summary>
    /// Save the current settings.
    /// </summary>
    /// 
    private void saveRecord()
    {
        // The header is saved first. The grid lines are then saved one at a time through
        // saveLineItem.
        saveHeader();
        foreach (DataGridViewRow dr in dgvPlace.Rows)
        {
            saveLineItem(dr);
        }
        // The search form is created hidden on first use and then kept. Refreshing it lets the
        // first, previous, next and last moves see the orders as they are after this save.
        if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
        {
            searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
        }
        searchPurchaseOrders.refreshRecords();
        // This is cleared only as the last step. Callers test changesMade after calling saveRecord
        // to decide whether to go on.
        changesMade = false;
    }
    /// <summary>
    /// Load Order Data
    /// </summary>
    private void loadRecord(string poID)
    {
        // Releases the form-usage entry for the order shown before, so that the order is not left
        // marked as open once this form moves to another one.
        if (purchaseOrderHeader != null)
        {
            Common.setFormUsage(this.Name, purchaseOrderHeader.PO_ID, false);
        }
        // Drawing stays suspended while dozens of controls and the grids are refilled. It is
        // resumed near the end of the method on every path, including when the order is not found.
        Common_Code.DrawingControl.SuspendDrawing(this);
        purchaseOrderHeader = null;
        
        // Convert.ToInt32 requires a numeric ID. If no order has this key the header stays null,
        // and the controls keep whatever they showed before.
        purchaseOrderHeader = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderHeaders>(Convert.ToInt32(poID)); //Load the complete order

        if (purchaseOrderHeader != null)
        {
            txtNo.Text = purchaseOrderHeader.PO_ID.ToString();
            txtSupplierRef.Text = purchaseOrderHeader.Supplier_Reference;
            txtDateRaised.Text = purchaseOrderHeader.Purchase_Order_Date.ToShortDateString();
            // Setting a DateTimePicker value outside its MinDate and MaxDate throws. The empty
            // catch leaves the picker on its previous value instead of stopping the load.
            try
            {
                dtpDateReqd.Value = purchaseOrderHeader.Date_Required;
            }
            catch
            { }
            cmbTransportIn.Text = purchaseOrderHeader.Transport_Method_In;
            cmbTransportOut.Text = purchaseOrderHeader.Transport_Method_Out;
            txtDeliveryAddress.Text = purchaseOrderHeader.Delivery_Address;
            txtInternalNotes.Text = purchaseOrderHeader.Internal_Notes;
            txtExternalNotes.Text = purchaseOrderHeader.External_Notes;
            cbCancelledUnused.Checked = purchaseOrderHeader.Cancelled_Unused;
            cbConfirmation.Checked = purchaseOrderHeader.Confirmation_Only;
            cbOnHold.Checked = purchaseOrderHeader.Purchase_Order_On_Hold;
            cbPNReqd.Checked = purchaseOrderHeader.Packing_Note_Required;
            cbPrivate.Checked = purchaseOrderHeader.Private;
            cbShowOrderTotal.Checked = purchaseOrderHeader.Show_Order_Total;
            cbVerbal.Checked = purchaseOrderHeader.Verbal;
            loadSupplierAddress(purchaseOrderHeader.Company_No);
            cmbCurrency.Text = purchaseOrderHeader.Currency;
            cmbType.Text = purchaseOrderHeader.Type;
            txtConversionRate.Text = purchaseOrderHeader.Conversion_Rate.ToString("N4");
            // The contact combo is bound to the supplier's contacts, which loadSupplierAddress is
            // expected to fill. If the saved contact cannot be selected, the user is asked to pick
            // another one and the load carries on.
            try
            {
                cmbToContact.SelectedValue = purchaseOrderHeader.Contact_No;
            }
            catch
            {
                MessageBox.Show("The contact assigned to this purchase order no longer exists as a contact for this supplier, please select a new one");
            }
            // Our contact is filled in only when the personnel record still exists. Otherwise the
            // text box keeps its earlier value.
            if (Session.DefaultSession.GetObjectByKey<tblPersonnel>(purchaseOrderHeader.Our_Contact_No)!= null)
            {
                txtOurContact.Text = Common.getFormattedPersonnelName(purchaseOrderHeader.Our_Contact_No, false);
                txtOurContact.Tag = purchaseOrderHeader.Our_Contact_No;
            }
            //Now load the detail
            currentPurchaseOrderHeader = purchaseOrderHeader;
            // The line table is cleared before it is refilled, so lines from the previous order do
            // not stay. DoEvents lets pending UI messages run before the long fill starts.
            dtLineItems.Rows.Clear();
            Application.DoEvents();
            // Loads every detail line of this order in Item_No order, so the grid shows lines in
            // their numbered sequence.
            using (var order_Details = new XPCollection<Database_Objects.tblPurchaseOrderDetails>()
            {
                CriteriaString = "PO_ID = " + currentPurchaseOrderHeader.PO_ID.ToString()
            })
            {
                order_Details.Sorting.Add(new SortProperty("Item_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                order_Details.Load();
                foreach (tblPurchaseOrderDetails line in order_Details)
                {
                    DataRow newLoadRow = dtLineItems.NewRow();
                    newLoadRow["Detail_ID"] = line.Detail_ID;
                    newLoadRow["PO_ID"] = line.PO_ID;
                    newLoadRow["Item_No"] = line.Item_No;
                    newLoadRow["Order_Qty"] = line.Order_Qty;
                    //Load Received Qty
                    object link = null;
                    try
                    {
                        // The total received is summed from the delivery-note lines for this
                        // detail. Any query error is swallowed, which leaves link null.
                        link = Session.DefaultSession.ExecuteScalar("SELECT SUM(Qty_Received) FROM tblPurchaseOrderDeliveryNoteDetails WHERE POD_ID = " + line.Detail_ID.ToString());
                    }
                    catch
                    { }
                    // SUM over no rows comes back as DBNull, not null. Its ToString is "",
                    // TryParse fails on that, and the received quantity is stored as 0. Example: a
                    // line with no delivery notes shows 0, and two notes of 4 and 6 show 10.
                    if (link != null)
                    {
                        double received = 0;
                        double.TryParse(link.ToString(), out received);

                        newLoadRow["Received_Qty"] = received; //Load received
                    }
                    else
                    {
                        newLoadRow["Received_Qty"] = 0;
                    }
                    newLoadRow["Invoiced_Qty"] = line.Invoice_Qty;
                    newLoadRow["Product_Code"] = line.Product_ID;
                    newLoadRow["Issue_Level"] = line.Issue_Level;
                    newLoadRow["Description"] = line.Non_Stock_Part_Description;
                    newLoadRow["CC"] = line.C_Of_C_Required;
                    newLoadRow["CA"] = line.C_of_A_Required;
                    newLoadRow["T"] = line.Testing_Required;
                    newLoadRow["Base_Price"] = line.Base_Price;
                    newLoadRow["Unit_Price"] = line.Unit_Price;
                    // The unit price is converted with the order's conversion rate. Example: unit
                    // price 2.5 at rate 1.2 gives 3.0.
                    newLoadRow["Unit_Origin"] = line.Unit_Price * currentPurchaseOrderHeader.Conversion_Rate;
                    newLoadRow["UOM"] = line.Order_UOM;
                    newLoadRow["Discount_Percent"] = line.Discount_Rate;
                    newLoadRow["VAT_Code"] = line.VAT_Code;
                    newLoadRow["Nominal_ID"] = line.Nominal_ID;
                    newLoadRow["Supplier_Part_No"] = line.Non_Stock_Part_Number;
                    newLoadRow["Related_Asset_ID"] = line.Related_To_Asset_ID;
                    newLoadRow["Non_Goods_Received"] = line.Non_Goods_Received;
                    newLoadRow["Invoice_Unit_Price"] = line.Invoice_Unit_Price;
                    //calculated
                    double lineTotal = Math.Round(line.Base_Price * line.Order_Qty,4,MidpointRounding.AwayFromZero);
                    double discountValue = (lineTotal / 100) * line.Discount_Rate;
                    double lineTotalLess = lineTotal - discountValue;
                    newLoadRow["Discount_Value"] = discountValue;
                    newLoadRow["Line_Total"] = lineTotalLess;
                    //Dates
                    newLoadRow["Date_Required"] = getDeliveryDates(line.Detail_ID);
                    dtLineItems.Rows.Add(newLoadRow);
                   
                }
            }
            // After the table is filled, each grid row gets its line totals and nominal
            // description worked out. The order totals are then worked out from those rows.
            foreach (DataGridViewRow dr in dgvPlace.Rows)
            {
                calcLineTotals(dr);
                loadnominalDescription(dr);
            }
            calculatePlaceTotals();
            loadTransmissionHistory(purchaseOrderHeader.PO_ID);
            //Load authorisations
            using (var authTrans = new XPCollection<tblAuthorisationTransactions>()
            {
                CriteriaString = "Authorised_Object = 'PurchaseOrder' AND Authorised_Object_ID = " + purchaseOrderHeader.PO_ID.ToString()
            })
            {
                authTrans.Sorting.Add(new SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                authTrans.Load();
                dtAuths.Rows.Clear();
                foreach (tblAuthorisationTransactions authTran in authTrans)
                {
                    DataRow newAuth = dtAuths.NewRow();
                    newAuth["authUser"] = authTran.Transaction_By;
                    newAuth["authDate"] = authTran.Transaction_Date.ToShortDateString();
                    newAuth["authAction"] = authTran.Transaction_Type;
                    newAuth["authNotes"] = authTran.Transaction_Notes;
                    dtAuths.Rows.Add(newAuth);
                }
                dgvAuthorisations.DataSource = dtAuths;
                dgvAuthorisations.Update();
            }
            // An authorised order opens with the placing grid locked, so lines cannot be edited,
            // added or deleted. The button then offers to unauthorise the order.
            if (purchaseOrderHeader.PO_Authorised)
            {
                btnAuthorise.Text = "Unauthorise";
                btnAuthorise.Image = Properties.Resources.cross_shield;
                //Set grids readonly
                dgvPlace.ReadOnly = true;
                dgvPlace.AllowUserToAddRows = false;
                dgvPlace.AllowUserToDeleteRows = false;
            }
            else
            {
                btnAuthorise.Text = "Authorise";
                btnAuthorise.Image = Properties.Resources.tick_shield;
                //Set grids editable
                dgvPlace.ReadOnly = false;
                dgvPlace.AllowUserToAddRows = true;
                dgvPlace.AllowUserToDeleteRows = true;
            }
            // Filling the controls above can raise change events that set the flag. Clearing it
            // here means a freshly loaded order does not count as edited.
            changesMade = false;
        }
        Common_Code.DrawingControl.ResumeDrawing(this);
        // Runs even when the order was not found. A non-empty usage string is shown as a warning
        // before this form records its own use of the order.
        string warning = Common.getFormUsageString(this.Name, Convert.ToInt32(poID), false);
        if (warning != "") { MessageBox.Show(warning, "WARNING!"); }
        Common.setFormUsage(this.Name, Convert.ToInt32(poID), true);
    }
    /// <summary>
    /// Gets the first due date of the order line
    /// </summary>
    /// <param name="detailID"></param>
    /// <returns></returns>
    private string getDeliveryDates(int detailID)
    {
        using (var reqBuddies = new XPCollection<tblPurchaseOrderRequiredDeliveries>()
        {
            CriteriaString = "POD_ID = " + detailID.ToString()
        })
        {
            reqBuddies.Load();
            if (reqBuddies.Count == 1)
            {
                return reqBuddies[0].Date_Required.Date.ToShortDateString();
            }
            else if (reqBuddies.Count > 1)
            {
                return reqBuddies[0].Date_Required.Date.ToShortDateString() + ">>";
            }
            return "Set...";
        }
    }
    /// <summary>
    /// Gets the first required delivery date of the order line, or the order date if none is set
    /// </summary>
    /// 
    private DateTime getFirstlDeliveryDate(int detailID)
    {
        using (var reqBuddies = new XPCollection<tblPurchaseOrderRequiredDeliveries>()
        {
            CriteriaString = "POD_ID = " + detailID.ToString()
        })
        {
            reqBuddies.Load(); //Load pod items
            if (reqBuddies.Count >= 1)
            {
                return reqBuddies[0].Date_Required.Date;
            }
            return currentPurchaseOrderHeader.Purchase_Order_Date;
        }
    }

    /// <summary>
    /// Clears the form for a new order. Pending edits are saved and the current order's usage entry
    /// is released first. Defaults are then set: date required tomorrow, the current user as our
    /// contact, and the company address and the external notes taken from global settings. Supplier
    /// selection opens at the end.
    /// </summary>
    public void startNewRecord()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (purchaseOrderHeader != null)
        {
            Common.setFormUsage(this.Name, purchaseOrderHeader.PO_ID, false);
        }
        // Only currentPurchaseOrderHeader is cleared here, and the number box shows "NEW" until
        // the order is saved.
        currentPurchaseOrderHeader = null;
        txtNo.Text = "NEW";
        txtSupplierRef.Text = "";
        txtDateRaised.Text = "";
        dtpDateReqd.Value = DateTime.Now.AddDays(1).Date;
        cmbTransportIn.Text = "";
        cmbTransportOut.Text = "";
        cmbCurrency.Text = "";
        cmbType.Text = "";
        txtSupplierAddress.Text = "";
        txtSupplierAddress.Tag = null;
        txtDeliveryAddress.Text = "";
        txtInternalNotes.Text = "";
        txtExternalNotes.Text = "";
        txtOurContact.Text = frmShell.Username;
        txtOurContact.Tag = frmShell.User_ID;
        cbCancelledUnused.Checked = false;
        cbConfirmation.Checked = false;
        cbOnHold.Checked = false;
        cbPNReqd.Checked = false;
        cbPrivate.Checked = false;
        cbShowOrderTotal.Checked = false;
        cbVerbal.Checked = false;
        //Other
        cmbTo.Text = "Lookup Supplier";
        // The contact list is reset to a single placeholder with ID 0. Print and email treat a
        // selected value of "0" as having no contact.
        dtContacts.Rows.Clear();
        DataRow blank = dtContacts.NewRow();
        blank["contactID"] = 0;
        blank["contactName"] = "None";
        dtContacts.Rows.Add(blank);
        cmbToContact.DataSource = dtContacts;
        cmbToContact.Update();
        defaultVATCode = 0;
        tblGlobalSettings global = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Address");
        if (global != null)
        {
            txtDeliveryAddress.Text = global.StringValue;
        }
        tblGlobalSettings globalNotes = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_External_Purchasing_Notes");
        if (globalNotes != null)
        {
            txtExternalNotes.Text = globalNotes.StringValue;
        }
        dtLineItems.Rows.Clear();
        dtAuths.Rows.Clear();
        dtTrans.Rows.Clear();
        btnAuthorise.Text = "Authorise";
        btnAuthorise.Image = Properties.Resources.tick_shield;
        //Set grids editable
        dgvPlace.ReadOnly = false;
        dgvPlace.AllowUserToAddRows = true;
        dgvPlace.AllowUserToDeleteRows = true;
        changesMade = false;
        // The handler is called directly, with null sender and args, so that a supplier is chosen
        // as soon as the new order starts.
        btnSelectSupplier_Click(null, null);
    }
    private void frmPurchasingPlaceReceiveCost_Resize(object sender, EventArgs e)
    {
        // Keeps the authorisation group at half the panel width as the form resizes.
        gbAuthorisation.Width = panel12.Width / 2;
    }
    /// <summary>
    /// Sets changesMade on
    /// </summary>
    /// 
    //Common events
    private void setChangesMade(object sender, EventArgs e)
    {
        // Shared handler for control change events. Any edit it is attached to marks the record
        // for saving.
        changesMade = true;
    }
    /// <summary>
    /// Saves pending edits, then previews the purchase order report filtered to this order's PO_ID.
    /// If the user confirms that it printed, a "Printed" communication and a transmission-history
    /// entry are recorded and the history grid is reloaded. Requires currentPurchaseOrderHeader.
    /// </summary>
    public void printPurchaseOrder()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            // A single space is used as the company name when the "Company Name" setting is
            // missing.
            string companyName = " ";
            tblGlobalSettings global = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (global != null)
            {
                companyName = global.StringValue;
            }
            string to = "None";
            // A null selection or the placeholder value "0" leaves the recipient as "None".
            if (cmbToContact.SelectedValue != null && cmbToContact.SelectedValue.ToString() != "0")
            {
                to = Common.getFormattedContactName(Convert.ToInt32(cmbToContact.SelectedValue),true,null,"");
            }
            frmReportViewer preview = new frmReportViewer("\\CrystalReportPurchaseOrder.rpt", "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString()
                , "Purchase Order", txtPurchaseAddress.Text, txtDeliveryAddress.Text, companyName, to, "Not Used", "Not Used");
            preview.ShowDialog();
            preview.Dispose();
            // The history is recorded only when the user answers yes. Otherwise the dialog is
            // simply disposed.
            frmYesNo confirmPrint = new frmYesNo("Did the Purchase Order Print OK?", "Purchase Order Printed?", "Question");
            confirmPrint.ShowDialog();
            if (confirmPrint.result)
            {
                Communications comms = new Communications();
                comms.type = "Printed";
                comms.sendingObjectType = "PurchaseOrder";
                comms.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
                comms.relatedCompany = currentPurchaseOrderHeader.Company_No;
                comms.subject = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " Printed";
                comms.content = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                comms.createCommunication();
                comms.createTransmissionHistory(0);
                loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
            }
            confirmPrint.Dispose();
        }
    }

    /// <summary>
    /// Saves pending edits, exports the order report to a file without showing it, and opens the
    /// send-email form with that file attached and the supplier's email address filled in. The
    /// transmission history is reloaded after the email form closes.
    /// </summary>
    public void emailPurchaseOrder()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            string companyName = " ";
            tblGlobalSettings global = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (global != null)
            {
                companyName = global.StringValue;
            }
            string to = "None";
            if (cmbToContact.SelectedValue != null && cmbToContact.SelectedValue.ToString() != "0")
            {
                to = Common.getFormattedContactName(Convert.ToInt32(cmbToContact.SelectedValue), true, null, "");
            }
            frmReportViewer preview = new frmReportViewer("\\CrystalReportPurchaseOrder.rpt", "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString()
                , "Purchase Order", txtPurchaseAddress.Text, txtDeliveryAddress.Text, companyName, to, "Not Used", "Not Used");
            // Calling the viewer's load handler directly prepares the report without showing the
            // viewer, so that it can be exported.
            preview.ReportViewer_Load(null, null);
            string outputPath = preview.exportReport();
            preview.Dispose();
            // An empty path from exportReport counts as a failed export, and no email form is
            // opened.
            if (outputPath != "")
            {
                frmSendEmail email = new frmSendEmail();
                email.messageAttachments.Add(outputPath);
                email.messageTo = txtCompanysEmail.Text;
                email.messageSubject = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " Attached";
                tblGlobalSettings settings = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Purchase Order Text");
                if (settings != null && settings.StringValue != null)
                {
                    // The body template's #ID# and #GREETING# markers are replaced. Example:
                    // "Order #ID# attached" for order 1042 becomes "Order 1042 attached". If the
                    // setting is missing or null, the body is left unset.
                    email.messageBody = settings.StringValue.Replace("#ID#", currentPurchaseOrderHeader.PO_ID.ToString()).Replace("#GREETING#", Common.getGreeting(0,0,to));
                }
                email.sendingObjectType = "PurchaseOrder";
                email.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
                email.relatedCompany = currentPurchaseOrderHeader.Company_No;
                email.ShowDialog();
                loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
            }
            else
            {
                MessageBox.Show("Purchase Order failed to export!");
            }
        }
    }

    /// <summary>
    /// Refills the transmission grid with this order's entries, newest date first. The table is
    /// cleared first, so calling this again after a print or email does not duplicate rows.
    /// </summary>
    private void loadTransmissionHistory(int IDin)
    {
        using (var transTrans = new XPCollection<tblTransmissionTransactions>()
        {
            CriteriaString = "Transmission_Object = 'PurchaseOrder' AND Transmission_Object_ID = " + IDin.ToString()
        })
        {
            transTrans.Sorting.Add(new SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));
            transTrans.Load();
            dtTrans.Rows.Clear();
            foreach (tblTransmissionTransactions transTran in transTrans)
            {
                DataRow newAuth = dtTrans.NewRow();
                newAuth["transUser"] = transTran.Transaction_By;
                newAuth["transDate"] = transTran.Transaction_Date.ToShortDateString();
                newAuth["transType"] = transTran.Transaction_Type;
                newAuth["transNotes"] = transTran.Transaction_Notes;
                dtTrans.Rows.Add(newAuth);
            }
            dgvTransmissions.DataSource = dtTrans;
            dgvTransmissions.Update();
        }
    }
    #endregion
    #region Menuing
    /// <summary>
    /// Go to next record
    /// </summary>
    /// 
    public void moveNext()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.getNextID();
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
    }
    /// <summary>
    /// Go to previous record
    /// </summary>
    /// 
    public void movePrevious()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.getPreviousID();
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
    }
    /// <summary>
    /// Go to first record
    /// </summary>
    /// 
    public void moveFirst()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.getFirstID();
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
    }
    /// <summary>
    /// Go to last record
    /// </summary>
    /// 
    public void moveLast()
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.getLastID();
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID!=null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
    }
    /// <summary>
    /// Load the initial record and the grid layouts
    /// </summary>
    /// 
    private void frmPurchasingPlaceReceiveCost_Shown(object sender, EventArgs e)
    {
        // A recordToLoad of 0 means no specific order was requested, so whatever ID the search
        // form currently holds is used, if it has one.
        if (recordToLoad == 0)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
        else
        {
            loadRecord(recordToLoad.ToString());
        }
        // The flag is cleared after loading, and the saved column layouts are then applied to all
        // three grids.
        changesMade = false;

        Common_Code.DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvPlace);
        Common_Code.DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvReceive);
        Common_Code.DataGridViewFunctions.loadDataGridViewLayoutFromDB(this.Name, dgvCost);
    }
    /// <summary>
    /// Open search form and get a result
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSearchForm_Click(object sender, EventArgs e)
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (!changesMade)
        {
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.ShowDialog();
            if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
            {
                loadRecord(searchPurchaseOrders.PO_ID); //Load the relevant record
            }
        }
    }
    #endregion
    /// <summary>
    /// Control What happens when closing the form.
    /// </summary>
    /// 
    private void frmPurchasingPlaceReceiveCost_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (changesMade)
        {
            saveRecord();
        }
        if (purchaseOrderHeader != null)
        {
            Common.setFormUsage(this.Name, purchaseOrderHeader.PO_ID, false);
        }
        if (changesMade)
        {
            MessageBox.Show("Data failed to save probably due to incorrect data types, please correct changes first before closing this form...");
            e.Cancel = true;
        }
        else
        {
            if (dgvPlace.Columns.Count > 0)
            {
                Common_Code.DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvPlace);
            }
            if (dgvReceive.Columns.Count > 0)
            {
                Common_Code.DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvReceive);
            }
            if (dgvCost.Columns.Count > 0)
            {
                Common_Code.DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvCost);
            }
        }
    }
    /// <summary>
    /// DataGridView Upgrade Events
    /// </summary>
    /// 
    private void dgvPlace_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        // Any edit to a placing-grid cell marks the record for saving.
        changesMade = true;
    }
    /// <summary>
    /// Method to operate when a user attempts to delete a row in tthe grid, we will check the DB record and if it does not exist we will delete the GRID record.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// 
    private void dgvPlace_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
        supressEndEdit = true;
        if (e.Row.Cells["Detail_ID"].Value != null && e.Row.Cells["Detail_ID"].Value.ToString() != "")
        {
            // The test compares text, so only a cell that shows exactly "0" or is blank passes.
            // Example: a received quantity of 0.5 blocks the deletion.
            if (e.Row.Cells["Received_Qty"].Value.ToString() == "0" || e.Row.Cells["Received_Qty"].Value.ToString() == "") //Check we have permission to delete record could be restricted if this line is checked for invoicing or payments
            {
                if (e.Row.Cells["Invoiced_Qty"].Value.ToString() == "0" || e.Row.Cells["Invoiced_Qty"].Value.ToString() == "") //Check we have permission to delete record could be restricted if this line is checked for invoicing or payments
                {
                    // If the record is no longer found, nothing is deleted, and the grid row is
                    // still removed.
                    tblPurchaseOrderDetails row = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(e.Row.Cells["Detail_ID"].Value.ToString()), true); //Load from DB
                    if (row != null)
                    {
                        row.Delete(); //Delete record from DB
                    }
                }
                else
                {
                    MessageBox.Show("Line can not be deleted due to items being received or costed.");
                    e.Cancel = true; //No deleted
                }
            }
            else
            {
                MessageBox.Show("Line can not be deleted due to items being received or costed.");
                e.Cancel = true; //No deleted 
            }
        }
        //If it hasn't got a record reference don't try deleting it, it doesn't really exist yet :)
    }
    /// <summary>
    /// Opens the product search modally and writes the chosen code into the cell. Product_Code is
    /// set to null first, so a search closed without a choice leaves the cell unchanged.
    /// </summary>
    private void lookupProductCodes(DataGridViewCell cell)
    {
        frmSearchRalvimexProducts productSearch = new frmSearchRalvimexProducts("");
        productSearch.Product_Code = null;
        productSearch.ShowDialog();
        if (productSearch.Product_Code != null)
        {
            cell.Value = productSearch.Product_Code;
        }
        productSearch.Dispose();
    }
    /// <summary>
    /// Looks up the product by a key that joins the row's code and issue level with "+". Example:
    /// code "ABC100" at issue "B" gives "ABC100+B". Both cells must hold values. When the product
    /// is found, the description, unit price (from its last cost price) and UOM are filled in.
    /// </summary>
    private void loadProductInfo(DataGridViewCell cell)
    {
        tblProducts product = Session.DefaultSession.GetObjectByKey<tblProducts>(dgvPlace.Rows[cell.RowIndex].Cells["Product_Code"].Value.ToString() + "+" + dgvPlace.Rows[cell.RowIndex].Cells["Issue_Level"].Value.ToString(), true);
        if (product != null)
        {
            dgvPlace.Rows[cell.RowIndex].Cells["Description"].Value = product.Full_Description;
            dgvPlace.Rows[cell.RowIndex].Cells["Unit_Price"].Value = product.Last_Cost_Price;
            dgvPlace.Rows[cell.RowIndex].Cells["UOM"].Value = product.Purchase_UOM;
            // The nominal code and its description are set only when the product has a purchase
            // nominal code. The out flag that tells whether it exists is not used.
            if (product.Purchase_Nominal_Code != "")
            {
                dgvPlace.Rows[cell.RowIndex].Cells["Nominal_ID"].Value = product.Purchase_Nominal_Code;
                bool exists;
                dgvPlace.Rows[cell.RowIndex].Cells["Nominal_Description"].Value = Common.getNominalDescription(product.Purchase_Nominal_Code, out exists);
            }
        }
    }
    /// <summary>
    /// Computes the line number by taking the value of the cell in the previous row and adding 1
    /// </summary>
    /// <param name="selectedRow"></param>
    private void computeLineNumber(int selectedRow)
    {
        try
        {
            if (dgvPlace.Rows[selectedRow].Cells["Item_No"].Value.ToString() == "" && selectedRow == 0)
            {
                dgvPlace.Rows[selectedRow].Cells["Item_No"].Value = 1;
            }
            else if (dgvPlace.Rows[selectedRow].Cells["Item_No"].Value.ToString() == "" && dgvPlace.Rows[selectedRow - 1].Cells["Item_No"].Value != null)
            {
                dgvPlace.Rows[selectedRow].Cells["Item_No"].Value = Convert.ToInt32(dgvPlace.Rows[selectedRow - 1].Cells["Item_No"].Value) + 1;
            }
        }
        catch
        { }
    }
}
}

/*
 * Moves one purchase order between the form's controls and the database through the form's own XPO
 * session. Saving writes the header first so that it has a PO_ID. It then writes each row of
 * dtLineItems as a detail keyed by that PO_ID and stores the new Detail_ID back into the row, so a
 * later save updates the row instead of inserting it again. Loading opens a fresh session, fills
 * the header controls, rebuilds dtLineItems (which all three grids share) and sets editing rights
 * from the authorisation state. It also records form usage for the order. Starting a new record
 * saves pending edits, resets the controls to defaults, opens a supplier lookup and saves at once,
 * so the new order is numbered straight away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.DALSATOR;
using DevExpress.Utils;
using DevExpress.Data.Filtering;
using Zen.Barcode;
using System.Data.SqlClient;
using System.Deployment.Application;
using System.Data.SqlTypes;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
        #region Save Record

        /// <summary>
        /// On the first save currentPurchaseOrderHeader is null, so a header is created and
        /// Purchase_Order_Date is stamped with the current time; later saves keep that raise date.
        /// The header controls are then copied onto the object and saved. Saving is what gives a
        /// new header its PO_ID, which saveLineItem reads, so this must run before any line is
        /// saved.
        /// </summary>
        private void saveHeader()
        {
            if (currentPurchaseOrderHeader == null)
            {
                currentPurchaseOrderHeader = new tblPurchaseOrderHeaders(purchaseSession);
                currentPurchaseOrderHeader.Purchase_Order_Date = DateTime.Now;
            }

            currentPurchaseOrderHeader.Supplier_Reference = txtSupplierRef.Text;
            currentPurchaseOrderHeader.Date_Required = dtpDateReqd.Value.Date;
            // Convert.ToInt32 turns a null SelectedValue into 0, which is also the ID of the
            // "None" entry that startNewRecord puts in the contact list.
            currentPurchaseOrderHeader.Contact_No = Convert.ToInt32(cmbToContact.SelectedValue);
            currentPurchaseOrderHeader.Transport_Method_In = cmbTransportIn.Text;
            currentPurchaseOrderHeader.Transport_Method_Out = cmbTransportOut.Text;
            currentPurchaseOrderHeader.Currency = cmbCurrency.Text;
            currentPurchaseOrderHeader.Type = cmbType.Text;
            currentPurchaseOrderHeader.Delivery_Address = txtDeliveryAddress.Text;
            currentPurchaseOrderHeader.Internal_Notes = txtInternalNotes.Text;
            currentPurchaseOrderHeader.External_Notes = txtExternalNotes.Text;
            currentPurchaseOrderHeader.Cancelled_Unused = cbCancelledUnused.Checked;
            currentPurchaseOrderHeader.Confirmation_Only = cbConfirmation.Checked;
            currentPurchaseOrderHeader.Purchase_Order_On_Hold = cbOnHold.Checked;
            currentPurchaseOrderHeader.Packing_Note_Required = cbPNReqd.Checked;
            currentPurchaseOrderHeader.Private = cbPrivate.Checked;
            currentPurchaseOrderHeader.Show_Order_Total = cbShowOrderTotal.Checked;
            currentPurchaseOrderHeader.Verbal = cbVerbal.Checked;

            // A blank or unparsable rate stores 0 instead of throwing, because TryParse sets
            // convRate to 0 on failure. For example, "1.25" stores 1.25 and "abc" stores 0.
            double convRate = 0;
            if (txtConversionRate.Text != "")
            {
                double.TryParse(txtConversionRate.Text, out convRate);
            }
            currentPurchaseOrderHeader.Conversion_Rate = convRate;

            // The supplier's company number travels in the Tag of the supplier address box; with
            // no supplier selected, Company_No is saved as 0.
            if (txtSupplierAddress.Tag != null)
            {
                currentPurchaseOrderHeader.Company_No = Convert.ToInt32(txtSupplierAddress.Tag);
            }
            else
            {
                currentPurchaseOrderHeader.Company_No = 0;
            }

            // When no contact has been chosen, the logged-in user is saved as our contact.
            if (txtOurContact.Tag == null)
            {
                currentPurchaseOrderHeader.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
            }
            else
            {
                currentPurchaseOrderHeader.Our_Contact_No = Convert.ToInt32(txtOurContact.Tag);
            }

            purchaseSession.Save(currentPurchaseOrderHeader);
            // After Save the header carries its key, which replaces the "NEW" shown for a fresh
            // order.
            txtNo.Text = currentPurchaseOrderHeader.PO_ID.ToString();
        }

        /// <summary>
        /// Maps one grid row onto a detail record. A row with no Detail_ID gets a new detail; a row
        /// with a Detail_ID fetches that detail, so the save updates it. If the key no longer
        /// resolves, GetObjectByKey returns null and the row is skipped without error. Each numeric
        /// or flag cell is parsed with TryParse, so a blank, DBNull or malformed value becomes 0 or
        /// false instead of throwing.
        /// </summary>
        private void saveLineItem(DataRow row)
        {
            tblPurchaseOrderDetails purchaseOrderDetail = new tblPurchaseOrderDetails(purchaseSession);
            if (row["Detail_ID"] != DBNull.Value && row["Detail_ID"].ToString() != "")
            { purchaseOrderDetail = purchaseSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(row["Detail_ID"].ToString())); }

            if (purchaseOrderDetail != null)
            {
                // Ties the line to the header that saveHeader has just saved; that header must
                // already have its PO_ID.
                purchaseOrderDetail.PO_ID = currentPurchaseOrderHeader.PO_ID;

                int itemNo = 0;
                int.TryParse(row["Item_No"].ToString(), out itemNo);
                purchaseOrderDetail.Item_No = itemNo;

                double number = 0;
                double.TryParse(row["Order_Qty"].ToString(), out number);
                purchaseOrderDetail.Order_Qty = number;

                number = 0;
                double.TryParse(row["Received_Qty"].ToString(), out number);
                purchaseOrderDetail.Recieved_Qty = number;

                number = 0;
                double.TryParse(row["Invoiced_Qty"].ToString(), out number);
                purchaseOrderDetail.Invoice_Qty = number;

                purchaseOrderDetail.Product_ID = row["Product_Code"].ToString();
                purchaseOrderDetail.Issue_Level = row["Issue_Level"].ToString();
                purchaseOrderDetail.Non_Stock_Part_Description = row["Description"].ToString();

                // Grid flags come back as "True" or "False" text, which bool.TryParse accepts;
                // DBNull gives an empty string, which parses as false.
                bool checkBox;
                bool.TryParse(row["CC"].ToString(), out checkBox);
                purchaseOrderDetail.C_Of_C_Required = checkBox;

                checkBox = false;
                bool.TryParse(row["CA"].ToString(), out checkBox);
                purchaseOrderDetail.C_of_A_Required = checkBox;

                checkBox = false;
                bool.TryParse(row["T"].ToString(), out checkBox);
                purchaseOrderDetail.Testing_Required = checkBox;

                checkBox = false;
                bool.TryParse(row["MTC"].ToString(), out checkBox);
                purchaseOrderDetail.MTC_Required = checkBox;

                // Called after the four requirement flags have been copied from the row, so
                // anything it changes on the detail is not overwritten by the row's values.
                ForceSupplierRequirements(purchaseOrderDetail);

                purchaseOrderDetail.Order_UOM = row["UOM"].ToString();

                number = 0;
                double.TryParse(row["UOM_Length"].ToString(), out number);
                purchaseOrderDetail.UOM_Length = number;

                // Total_UOM_Qty is worked out here rather than read from the row. For example,
                // Order_Qty 10 with UOM_Length 2.5 stores 25.
                purchaseOrderDetail.Total_UOM_Qty = purchaseOrderDetail.Order_Qty * purchaseOrderDetail.UOM_Length;
                purchaseOrderDetail.Nominal_ID = row["Nominal_ID"].ToString();
                purchaseOrderDetail.Internal_Notes = row["Internal_Notes"].ToString();
                purchaseOrderDetail.External_Notes = row["External_Notes"].ToString();

                number = 0;
                double.TryParse(row["Base_Price"].ToString(), out number);
                purchaseOrderDetail.Base_Price = number;

                number = 0;
                double.TryParse(row["Unit_Price"].ToString(), out number);
                purchaseOrderDetail.Unit_Price = number;

                number = 0;
                double.TryParse(row["Discount_Percent"].ToString(), out number);
                purchaseOrderDetail.Discount_Rate = number;

                // itemNo is reused as scratch space for integer cells. A blank Related_Asset_ID is
                // stored as 0, which loadRecord treats as no related asset.
                itemNo = 0;
                int.TryParse(row["VAT_Code"].ToString(), out itemNo);
                purchaseOrderDetail.VAT_Code = itemNo;

                itemNo = 0;
                int.TryParse(row["Related_Asset_ID"].ToString(), out itemNo);
                purchaseOrderDetail.Related_To_Asset_ID = itemNo;

                checkBox = false;
                bool.TryParse(row["Non_Goods_Received"].ToString(), out checkBox);
                purchaseOrderDetail.Non_Goods_Received = checkBox;

                checkBox = false;
                bool.TryParse(row["Cancelled"].ToString(), out checkBox);
                purchaseOrderDetail.Cancelled = checkBox;

                checkBox = false;
                bool.TryParse(row["Rework"].ToString(), out checkBox);
                purchaseOrderDetail.Rework = checkBox;

                checkBox = false;
                bool.TryParse(row["Remake"].ToString(), out checkBox);
                purchaseOrderDetail.Remake = checkBox;

                checkBox = false;
                bool.TryParse(row["Individual_Stock_Transactions"].ToString(), out checkBox);
                purchaseOrderDetail.Individual_Stock_Transactions = checkBox;

                // The grid's Supplier_Part_No column is stored in Non_Stock_Part_Number, and
                // loadRecord maps it back the same way.
                purchaseOrderDetail.Non_Stock_Part_Number = row["Supplier_Part_No"].ToString();
                purchaseOrderDetail.Analysis_Code = row["Analysis_Code"].ToString();

                purchaseSession.Save(purchaseOrderDetail);
                // Writing the key back into the row makes the next save of the same row update
                // this detail rather than insert another one.
                row["Detail_ID"] = purchaseOrderDetail.Detail_ID;
            }
        }

        /// <summary>
        /// Saves only a row's invoice unit value, leaving the detail's other fields untouched. Like
        /// saveLineItem, it creates a detail when the row has no Detail_ID and skips rows whose key
        /// no longer resolves.
        /// </summary>
        private void saveCostigLineItem(DataRow row)
        {
            tblPurchaseOrderDetails purchaseOrderDetail = new tblPurchaseOrderDetails(purchaseSession);
            if (row["Detail_ID"] != DBNull.Value && row["Detail_ID"].ToString() != "")
            { purchaseOrderDetail = purchaseSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(row["Detail_ID"].ToString())); }

            if (purchaseOrderDetail != null)
            {
                purchaseOrderDetail.PO_ID = currentPurchaseOrderHeader.PO_ID;

                double number = 0;
                // A blank or unparsable Invoice_Unit_Value is stored as 0.
                double.TryParse(row["Invoice_Unit_Value"].ToString(), out number);
                purchaseOrderDetail.Invoice_Unit_Price = number;

                purchaseSession.Save(purchaseOrderDetail);
                row["Detail_ID"] = purchaseOrderDetail.Detail_ID;
            }
        }

        /// <summary>
        /// Saves the header, then each row of dtLineItems in table order, then refreshes the
        /// purchase order search form so its list shows what was just saved.
        /// </summary>
        private void saveRecord()
        {
            saveHeader();

            foreach (DataRow row in dtLineItems.Rows)
            {
                saveLineItem(row);
            }

            // The search form is kept in a field and reused; it is recreated when it was never
            // opened or has been disposed, so refreshRecords is never called on a closed form.
            if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
            {
                searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
            }
            searchPurchaseOrders.refreshRecords();
            // Cleared only after the header and all lines have been written, so an exception
            // partway through leaves the flag set.
            changesMade = false;
        }

        #endregion

        #region Load Record

        /// <summary>
        /// Each load uses a new session, so no objects carry over from the previous order. poID
        /// must parse as an integer, or Convert.ToInt32 throws when the header is fetched.
        /// </summary>
        private void loadRecord(string poID)
        { 
            purchaseSession = new Session();  
            purchaseSession.ConnectionString = XpoDefault.ConnectionString;
            CommonCode.Common.checkPermissionsExists("frmPurchasingAllowUserPrivateAccess", "frmPurchasingAllowUserPrivateAccess", "E", "Allow user to see Private marked Purchase Orders.");
            // This value decides below whether an order marked Private may be shown.
            bool AllowUserToAccessPrivate = CommonCode.Common.getUserPermissionValue("frmPurchasingAllowUserPrivateAccess", "frmPurchasingAllowUserPrivateAccess");

            // Totals for the previous order's selected lines are blanked before anything else
            // loads.
            txtSelGrossTotal.Text = "";
            txtSelNetTotal.Text = "";
            txtSelVATTotal.Text = "";

            // Releases the usage mark held for the order currently on screen. The mark for the
            // requested order is set at the very end, after the usage warning has been read.
            if (currentPurchaseOrderHeader != null)
            {
                CommonCode.Common.setFormUsage(this.Name, currentPurchaseOrderHeader.PO_ID, false);
            }

            // Drawing stays suspended while the controls are refilled; the cancel path resumes it
            // before returning.
            DrawingControl.SuspendDrawing(this);
            purchaseOrderHeader = null;
            // If no order matches poID, purchaseOrderHeader stays null and the fill block is
            // skipped. The form then keeps what it showed, although the usage steps at the end
            // still run for poID.
            purchaseOrderHeader = purchaseSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>(Convert.ToInt32(poID));
            // A private order is withheld from users without the private-access permission. The
            // user picks another order, and the nested load does all the remaining work for it.
            // Cancelling, or picking the same order, loads again the order shown before, if any.
            if (purchaseOrderHeader != null && purchaseOrderHeader.Private == true && AllowUserToAccessPrivate == false)
            {
                MessageBox.Show("WARNING: Record not available, Level 2 Clearance is required! Administrators have been alerted to your attempted of access.");
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.ShowDialog();
                if (string.IsNullOrEmpty(searchPurchaseOrders.PO_ID) || searchPurchaseOrders.PO_ID == poID)
                {
                    purchaseOrderHeader = null;
                    DrawingControl.ResumeDrawing(this);
                    // Skipping the reload when the order on screen is the one just refused
                    // prevents an endless cycle of refusal and reload.
                    if (currentPurchaseOrderHeader != null && currentPurchaseOrderHeader.PO_ID.ToString() != poID)
                    {
                        loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
                    }
                    return;
                }
                loadRecord(searchPurchaseOrders.PO_ID);
                return;
            }

            if (purchaseOrderHeader != null)
            {
                txtNo.Text = purchaseOrderHeader.PO_ID.ToString();
                txtSupplierRef.Text = purchaseOrderHeader.Supplier_Reference;
                txtDateRaised.Text = purchaseOrderHeader.Purchase_Order_Date.ToShortDateString();

                // DateTimePicker throws when a date falls outside its MinDate and MaxDate range.
                // The exception is caught so the load continues with a warning, and the picker
                // keeps its previous value.
                try { dtpDateReqd.Value = purchaseOrderHeader.Date_Required; }
                catch { MessageBox.Show("Warning: the Date Required value is not set correctly on this record, please set it correctly to remove this message."); }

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
                // Runs before the contact selection below; the try/catch there handles a
                // Contact_No that the contact list will not accept.
                loadSupplierAddress(purchaseOrderHeader.Company_No);
                cmbCurrency.Text = purchaseOrderHeader.Currency;
                cmbType.Text = purchaseOrderHeader.Type;
                // Shown with four decimal places, so a rate of 1.2 reads as 1.2000.
                txtConversionRate.Text = purchaseOrderHeader.Conversion_Rate.ToString("N4");

                try { cmbToContact.SelectedValue = purchaseOrderHeader.Contact_No; }
                catch { MessageBox.Show("The contact assigned to this purchase order no longer exists as a contact for this supplier, please select a new one"); }

                // Our contact is filled in only when the personnel record still exists.
                if (purchaseSession.GetObjectByKey<tblPersonnel>(purchaseOrderHeader.Our_Contact_No) != null)
                {
                    txtOurContact.Text = CommonCode.Common.getFormattedPersonnelName(purchaseOrderHeader.Our_Contact_No, false);
                    txtOurContact.Tag = purchaseOrderHeader.Our_Contact_No;
                }

                txtWhenAcknowledged.Text = "";
                // An acknowledgement date no later than the code's 1900 cutoff counts as never
                // acknowledged, so the box stays blank.
                if (purchaseOrderHeader.Acknowledged_On > new DateTime(1900, 1, 1))
                {
                    txtWhenAcknowledged.Text = purchaseOrderHeader.Acknowledged_On.ToString();
                }

                // An acknowledgement recorded as WEBSITE is relabelled with the displayed supplier
                // contact. This changes the header object itself, so the next saveHeader writes
                // the new text to the database.
                if (purchaseOrderHeader.Acknowledged_By == "WEBSITE")
                {
                    purchaseOrderHeader.Acknowledged_By = cmbToContact.Text;
                }
                
                txtWhoAcknowledged.Text = purchaseOrderHeader.Acknowledged_By;
                cbAcknowledged.Checked = purchaseOrderHeader.Acknowledged;

                // From here on, saveHeader and saveLineItem work on this same header object.
                currentPurchaseOrderHeader = purchaseOrderHeader;

                checkLinkedDocuments();

                // The grids are detached while dtLineItems is rebuilt and reattached after the
                // loop; DoEvents lets pending UI messages run between these steps.
                dtLineItems.Rows.Clear();
                Application.DoEvents();
                gridControl1.DataSource = null;
                gridControl2.DataSource = null;
                gridControl3.DataSource = null;
                Application.DoEvents();
                using (XPCollection<tblPurchaseOrderDetails> purchaseOrderDetails
                    = new XPCollection<tblPurchaseOrderDetails>(purchaseSession))
                {
                    // Details are read in ascending Item_No order, so the rows appear in line
                    // order.
                    purchaseOrderDetails.CriteriaString = "PO_ID = " + currentPurchaseOrderHeader.PO_ID.ToString();
                    purchaseOrderDetails.Sorting.Add(new SortProperty("Item_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    purchaseOrderDetails.Load();

                    foreach (tblPurchaseOrderDetails purchaseOrderDetail in purchaseOrderDetails)
                    {
                        DataRow row = dtLineItems.NewRow();
                        row["Detail_ID"] = purchaseOrderDetail.Detail_ID;
                        row["PO_ID"] = purchaseOrderDetail.PO_ID;
                        row["Item_No"] = purchaseOrderDetail.Item_No;
                        row["Order_Qty"] = purchaseOrderDetail.Order_Qty;

                        object theValue = null;
                        try
                        {
                            // The received quantity is summed from delivery note lines through
                            // Session.DefaultSession rather than read from the detail's
                            // Recieved_Qty. For example, deliveries of 4 and 6 give 10. With no
                            // delivery lines, SUM returns DBNull, whose text is empty, so TryParse
                            // yields 0; a failed query leaves theValue null, which also gives 0.
                            theValue = Session.DefaultSession.ExecuteScalar("SELECT SUM(Qty_Received) FROM tblPurchaseOrderDeliveryNoteDetails WHERE POD_ID = " + purchaseOrderDetail.Detail_ID.ToString());
                        }
                        catch { }

                        if (theValue != null)
                        {
                            double theDouble = 0;
                            double.TryParse(theValue.ToString(), out theDouble);
                            row["Received_Qty"] = theDouble;
                        }
                        else
                        {
                            row["Received_Qty"] = 0;
                        }

                        row["Invoiced_Qty"] = purchaseOrderDetail.Invoice_Qty;
                        row["Product_Code"] = purchaseOrderDetail.Product_ID;
                        row["Issue_Level"] = purchaseOrderDetail.Issue_Level;
                        row["Individual_Stock_Transactions"] = purchaseOrderDetail.Individual_Stock_Transactions;
                        row["itemsPDB"] = CommonCode.Common.checkProductIsInDB(purchaseOrderDetail.Product_ID, purchaseOrderDetail.Issue_Level);
                        row["Description"] = purchaseOrderDetail.Non_Stock_Part_Description;
                        row["CC"] = purchaseOrderDetail.C_Of_C_Required;
                        row["CA"] = purchaseOrderDetail.C_of_A_Required;
                        row["T"] = purchaseOrderDetail.Testing_Required;
                        row["MTC"] = purchaseOrderDetail.MTC_Required;
                        row["Base_Price"] = purchaseOrderDetail.Base_Price;
                        row["Unit_Price"] = purchaseOrderDetail.Unit_Price;
                        // The unit price converted by the header's rate: a unit price of 10 at
                        // rate 1.2 gives 12.
                        row["Unit_Origin"] = (purchaseOrderDetail.Unit_Price * currentPurchaseOrderHeader.Conversion_Rate);
                        row["UOM"] = purchaseOrderDetail.Order_UOM;
                        row["UOM_Length"] = purchaseOrderDetail.UOM_Length;
                        row["Total_UOM_Qty"] = purchaseOrderDetail.Total_UOM_Qty;
                        row["Discount_Percent"] = purchaseOrderDetail.Discount_Rate;
                        row["VAT_Code"] = purchaseOrderDetail.VAT_Code;
                        row["Nominal_ID"] = purchaseOrderDetail.Nominal_ID;
                        row["Supplier_Part_No"] = purchaseOrderDetail.Non_Stock_Part_Number;
                        row["Related_Asset_ID"] = purchaseOrderDetail.Related_To_Asset_ID;
                        // An asset ID of 0 means no related asset, so the lookup is skipped; if no
                        // asset matches, Related_Asset_No is left unset.
                        if (purchaseOrderDetail.Related_To_Asset_ID != 0)
                        {
                            object relatedScalar = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 No FROM tblFixedAssets Where Asset_ID= " + purchaseOrderDetail.Related_To_Asset_ID.ToString());
                            if (relatedScalar != null)
                            { row["Related_Asset_No"] = relatedScalar; }
                        }
                        try
                        {
                            // PrePayment_Exists is only ever set to true here; when there are no
                            // prepayments, or the query fails, the new row keeps its default
                            // value.
                            object ppScalar = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPurchaseOrderPrePayments Where POD_ID= " + purchaseOrderDetail.Detail_ID.ToString());
                            if (ppScalar != null)
                            {
                                if (int.Parse(ppScalar.ToString()) > 0)
                                { row["PrePayment_Exists"] = true; }
                            }
                        }
                        catch { }
                        row["Non_Goods_Received"] = purchaseOrderDetail.Non_Goods_Received;
                        row["Invoice_Unit_Value"] = purchaseOrderDetail.Invoice_Unit_Price;
                        row["Internal_Notes"] = purchaseOrderDetail.Internal_Notes;

                        // Takes the first linked delivery with a positive Works_Order_No; when
                        // there is no such row, or the value is DBNull, Production_Order_ID is
                        // left unset.
                        object pro = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Works_Order_No FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID=" + purchaseOrderDetail.Detail_ID.ToString() + " AND Works_Order_No > 0");
                        if (pro != null && pro != DBNull.Value)
                        {
                            row["Production_Order_ID"] = Convert.ToInt32(pro);
                        }

                        row["External_Notes"] = purchaseOrderDetail.External_Notes;
                        row["Analysis_Code"] = purchaseOrderDetail.Analysis_Code;                 
                        // The line total is built from Base_Price, not Unit_Price, and the net is
                        // rounded to four places away from zero before the discount is taken. For
                        // example, base 2.5 times quantity 3 gives 7.5; at a 10% discount the
                        // discount is 0.75 and the total is 6.75.
                        double netAmount = Math.Round((purchaseOrderDetail.Base_Price * purchaseOrderDetail.Order_Qty), 4, MidpointRounding.AwayFromZero);
                        double discountValue = (netAmount / 100) * purchaseOrderDetail.Discount_Rate;
                        double lineTotal = netAmount - discountValue;
                        row["Discount_Value"] = discountValue;
                        row["Line_Total"] = lineTotal;
                        row["Cancelled"] = purchaseOrderDetail.Cancelled;
                        row["Rework"] = purchaseOrderDetail.Rework;
                        row["Remake"] = purchaseOrderDetail.Remake;
                        // Fills Date_Required and Can_Supply for the row from its required
                        // deliveries.
                        getDeliveryDates(row, purchaseOrderDetail.Detail_ID);

                        dtLineItems.Rows.Add(row);
                    }
                }

                // All three grids are bound to the same table, so an edit made in one view shows
                // up in the others.
                gridControl1.DataSource = dtLineItems;
                gridControl2.DataSource = dtLineItems;
                gridControl3.DataSource = dtLineItems;

                gridView1.ClearSorting();
                gridView2.ClearSorting();
                gridView3.ClearSorting();

                gridView1.MoveLastVisible();
                gridView2.MoveLastVisible();
                gridView3.MoveLastVisible();

                // Per-row totals and nominal descriptions are worked out after binding, once all
                // rows are in the table. Place totals are then calculated over the completed set.
                foreach (DataRow row in dtLineItems.Rows)
                {
                    calcLineTotals(row);
                    loadnominalDescription(row);
                }

                calculatePlaceTotals();
                TickSupplierRequirementsOnEveryLine();
                loadTransmissionHistory(purchaseOrderHeader.PO_ID);

                using (XPCollection<tblAuthorisationTransactions> authTransactions = new XPCollection<tblAuthorisationTransactions>(purchaseSession))
                {
                    // The authorisation history for this order is listed newest first, by
                    // descending Authorisation_ID.
                    authTransactions.CriteriaString = "Authorised_Object = 'PurchaseOrder' AND Authorised_Object_ID = " + purchaseOrderHeader.PO_ID.ToString();
                    authTransactions.Sorting.Add(new SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                    authTransactions.Load();

                    dtAuths.Rows.Clear();
                    foreach (tblAuthorisationTransactions authTransaction in authTransactions)
                    {
                        DataRow row = dtAuths.NewRow();
                        row["authUser"] = authTransaction.Transaction_By;
                        row["authDate"] = authTransaction.Transaction_Date.ToShortDateString();
                        row["authAction"] = authTransaction.Transaction_Type;
                        row["authNotes"] = authTransaction.Transaction_Notes;
                        row["ID"] = authTransaction.Authorisation_ID;
                        dtAuths.Rows.Add(row);
                    }

                    dgvAuthorisations.DataSource = dtAuths;
                    dgvAuthorisations.Update();
                }

                // An authorised order locks gridView1 against edits, additions and deletions
                // unless overideAuthorisationBlocking is set. Only gridView1 is changed here;
                // gridView2 and gridView3 keep their own settings.
                if (purchaseOrderHeader.PO_Authorised == true)
                {
                    btnAuthorise.Text = "Unauthorise";
                    btnAuthorise.Image = Properties.Resources.cross_shield;
                    if (overideAuthorisationBlocking == false)
                    {   //do not let user change on-screen values if the order is authorised
                        gridView1.OptionsBehavior.Editable = false;
                        gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
                        gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
                    }
                    else
                    {
                        //user has overidden, let the user edit (and has to deal with re-authorisation later)
                        gridView1.OptionsBehavior.Editable = true;
                        gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
                        gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
                    }
                }
                else
                {   //allow the user to change on-screen values if the order is not authorised
                    btnAuthorise.Text = "Authorise";
                    btnAuthorise.Image = Properties.Resources.tick_shield;
                    gridView1.OptionsBehavior.Editable = true;
                    gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
                    gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
                }

                checkAttachmentsExist();

                // firstLoad limits the tab permission checks to the first successful load, and
                // tabs removed then stay removed for later loads.
                if (firstLoad == true)
                {
                    CommonCode.Common.checkPermissionsExists(tpPlace.Name, this.Name, "E", "E.1.1 - Allow user to see Place tab.");
                    CommonCode.Common.checkPermissionsExists(tpReceive.Name, this.Name, "E", "E.1.2 - Allow user to see Receive tab.");
                    CommonCode.Common.checkPermissionsExists(tpCost.Name, this.Name, "E", "E.1.3 - Allow user to see Cost tab.");

                    if (CommonCode.Common.getUserPermissionValue(tpPlace.Name, this.Name) == false)
                    { tcPlaceReceiveCost.TabPages.Remove(tpPlace); }

                    if (CommonCode.Common.getUserPermissionValue(tpReceive.Name, this.Name) == false)
                    { tcPlaceReceiveCost.TabPages.Remove(tpReceive); }

                    if (CommonCode.Common.getUserPermissionValue(tpCost.Name, this.Name) == false)
                    { tcPlaceReceiveCost.TabPages.Remove(tpCost); }

                    firstLoad = false;
                }
                // Reset after the controls are filled, so the loaded order starts out unmodified.
                changesMade = false;
            }

            DrawingControl.ResumeDrawing(this);

            // The filter button shows a cross while the search form's company filter is on, and a
            // funnel otherwise.
            if (searchPurchaseOrders != null && searchPurchaseOrders.cbFilterCompany.Checked == true)
            {
                btnFilterInvoiceAddress.Image = Properties.Resources.cross;
            }
            else
            {
                btnFilterInvoiceAddress.Image = Properties.Resources.Funnel_icon;
            }

            // Read before this form marks the order as in use on the next lines; any non-empty
            // text is shown as a warning. Both calls run even when no order matched poID.
            string formUsageMessage = CommonCode.Common.getFormUsageString(this.Name, Convert.ToInt32(poID), false);
            if (formUsageMessage != "")
            {
                MessageBox.Show(formUsageMessage, "WARNING!");
            }
            CommonCode.Common.setFormUsage(this.Name, Convert.ToInt32(poID), true);

        }

        /// <summary>
        /// Summarises a line's required deliveries into its row. One delivery shows its date;
        /// several show the first loaded date followed by "&gt;&gt;"; none shows "Set...".
        /// Can_Supply starts as true and turns false at the first delivery that cannot be supplied,
        /// so a line with no deliveries stays true.
        /// </summary>
        private void getDeliveryDates(DataRow row, int detailID)
        {
            using (XPCollection<tblPurchaseOrderRequiredDeliveries> purchaseDeliveries
                = new XPCollection<tblPurchaseOrderRequiredDeliveries>(purchaseSession))
            {
                purchaseDeliveries.CriteriaString = "POD_ID = " + detailID.ToString();
                purchaseDeliveries.Load();

                if (purchaseDeliveries.Count == 1)
                {
                    row["Date_Required"] = purchaseDeliveries[0].Date_Required.Date.ToShortDateString();
                }
                else if (purchaseDeliveries.Count > 1)
                {
                    row["Date_Required"] = purchaseDeliveries[0].Date_Required.Date.ToShortDateString() + ">>";
                }
                else
                {
                    row["Date_Required"] = "Set...";
                }

                row["Can_Supply"] = true;
                foreach (tblPurchaseOrderRequiredDeliveries purchaseOrderRequiredDelivery in purchaseDeliveries)
                {
                    if (purchaseOrderRequiredDelivery.Can_Supply == false)
                    {
                        row["Can_Supply"] = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the date part of the first delivery loaded for the detail. When the detail has
        /// no deliveries, it falls back to the header's Purchase_Order_Date, time of day included,
        /// so currentPurchaseOrderHeader must be set in that case.
        /// </summary>
        private DateTime getFirstlDeliveryDate(int detailID)
        {
            using (XPCollection<tblPurchaseOrderRequiredDeliveries> purchaseDeliveries
                = new XPCollection<tblPurchaseOrderRequiredDeliveries>(purchaseSession))
            {
                purchaseDeliveries.CriteriaString = "POD_ID = " + detailID.ToString();
                purchaseDeliveries.Load();

                if (purchaseDeliveries.Count >= 1)
                {
                    return purchaseDeliveries[0].Date_Required.Date;
                }

                return currentPurchaseOrderHeader.Purchase_Order_Date;
            }
        }

        #endregion

        #region Start New Record

        public void startNewRecord()
        {
            // Unsaved edits to the order on screen are saved before the form is cleared, so they
            // are not lost.
            if (changesMade == true)
            {
                saveRecord();
            }

            // Releases the usage mark of the last loaded order.
            if (purchaseOrderHeader != null)
            {
                CommonCode.Common.setFormUsage(this.Name, purchaseOrderHeader.PO_ID, false);
            }

            currentPurchaseOrderHeader = null;
            txtNo.Text = "NEW";
            txtSupplierRef.Text = "";
            txtDateRaised.Text = "";
            // The default required date is today plus the configured number of days, with the
            // setting read fresh from the database. For example, an IntValue of 7 gives a date one
            // week from today; if the setting is missing, the date is tomorrow.
            tblGlobalSettings globalsetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Purchase Order Required Delivery Date Advance", true);
            if (globalsetting != null)
            {
                dtpDateReqd.Value = DateTime.Now.AddDays(globalsetting.IntValue).Date;
            }
            else
            {
                dtpDateReqd.Value = DateTime.Now.AddDays(1).Date;
            }
            cmbTransportOut.Text = "N/A";
            cmbTransportIn.Text = "Supplier";
            cmbCurrency.Text = "GBP";
            cmbType.Text = "";
            txtConversionRate.Text = "1";
            txtSupplierAddress.Text = "";
            txtSupplierAddress.Tag = null;
            ClearSupplierRequirements();
            txtDeliveryAddress.Text = "";
            txtInternalNotes.Text = "";
            txtExternalNotes.Text = "";
            txtOurContact.Text = frmShell.Username;
            txtOurContact.Tag = frmShell.User_ID;
            cbCancelledUnused.Checked = false;
            cbConfirmation.Checked = false;
            // New orders start on hold.
            cbOnHold.Checked = true;
            cbPNReqd.Checked = false;
            cbPrivate.Checked = false;
            cbShowOrderTotal.Checked = false;
            cbVerbal.Checked = false;


            // The contact list is reset to a single "None" entry with ID 0, which saveHeader
            // stores as Contact_No 0 if no other contact is chosen.
            cmbTo.Text = "Lookup Supplier";
            dtContacts.Rows.Clear();
            DataRow row = dtContacts.NewRow();
            row["contactID"] = 0;
            row["contactName"] = "None";
            dtContacts.Rows.Add(row);
            cmbToContact.ValueMember = "contactID";
            cmbToContact.DisplayMember = "contactName";
            cmbToContact.DataSource = dtContacts;
            cmbToContact.Update();

            defaultVATCode = 0;

            // When these global settings exist, the delivery address and external notes start from
            // the company address and the default purchasing notes.
            tblGlobalSettings defaultCompanyAddress = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Address");
            if (defaultCompanyAddress != null)
            {
                txtDeliveryAddress.Text = defaultCompanyAddress.StringValue;
            }

            tblGlobalSettings defaultPOExternalNotes = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_External_Purchasing_Notes");
            if (defaultPOExternalNotes != null)
            {
                txtExternalNotes.Text = defaultPOExternalNotes.StringValue;
            }

            // Clears the line, authorisation and transmission tables so nothing from the previous
            // order is carried over.
            dtLineItems.Rows.Clear();
            dtAuths.Rows.Clear();
            dtTrans.Rows.Clear();

            btnAuthorise.Text = "Authorise";
            btnAuthorise.Image = Properties.Resources.tick_shield;

            // A new order is unauthorised, so the grid is reopened for editing even if the
            // previous order had locked it.
            gridView1.OptionsBehavior.Editable = true;
            gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;

            changesMade = false;

            
            // Opens the supplier lookup, then saves at once. Because currentPurchaseOrderHeader is
            // null, saveRecord creates and numbers a new header, and txtNo then shows the new
            // PO_ID instead of "NEW".
            btnSelectSupplier_Click(null, null);    //launch a supplier lookup search

            saveRecord();
        }

        #endregion

        #region Set Form Size

        /// <summary>
        /// Keeps the authorisation group box at half of panel12's width as the form is resized.
        /// </summary>
        private void frmPurchasingPlaceReceiveCost_Resize(object sender, EventArgs e)
        {
            gbAuthorisation.Width = panel12.Width / 2;
        }

        #endregion

        /// <summary>
        /// Shared handler that marks the form as having unsaved edits; startNewRecord saves first
        /// when this flag is set.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {
            changesMade = true;
        }
    }
}

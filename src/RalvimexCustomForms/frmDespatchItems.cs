/*
 * Lets a user build a grid of sales order lines to despatch and then turns those rows into sales
 * invoices. Rows are either typed in one by one or loaded on a background thread from every
 * uncancelled line in 'Ready For Despatch'. Cell edits look up the order and line, fill hidden
 * columns, and recalculate the remaining quantity and net value. The despatch button checks that
 * no listed order is open elsewhere, then creates or extends invoices and updates order lines and
 * required-delivery records. The grid is the shared state: the Despatched and Notified cells hold
 * the text 'True' or 'False' and decide which rows the invoicing and e-mail loops still handle.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmStock;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmDespatchItems : Form
    {
        /// <summary>
        /// Set from the constructor. When true, the Shown handler shows the wait panel and fills
        /// the grid through the background worker; when false the grid starts empty and rows are
        /// typed in.
        /// </summary>
        bool aLoad;
        /// <summary>
        /// Invoice to add lines to. Zero means no invoice is locked, so despatching creates new
        /// invoice headers. Any other value makes despatching append matching rows to that existing
        /// invoice, with line numbers continuing after its highest Line_No.
        /// </summary>
        int SI_ID;
        /// <summary>
        /// Credit mode. When true, the quantity column holds a credited amount: QtyLeft grows
        /// instead of shrinking, order-line status checks are skipped, Despatched_Qty is reduced,
        /// credit delivery records replace delivery matching, and no e-mails are raised. The Load
        /// handler reads it, so it has to be set before the form loads.
        /// </summary>
        public bool invertQty;


        #region initialisation proecedures

        /// <summary>
        /// lockedSI_ID defaults to 0, which keeps the form in create-new-invoices mode.
        /// </summary>
        public frmDespatchItems(bool autoLoad, int lockedSI_ID = 0)
        {
            InitializeComponent();

            // Only stored here; it takes effect in the Shown handler, after the form is on screen.
            aLoad = autoLoad;

            SI_ID = lockedSI_ID;

        }

        /// <summary>
        /// This event is called when the despatch qty is exited.
        /// It calculates the qty left and the net value of the order line being despatched.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDespatchItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //If the despatch no is changed, searches for a despatch order that has the same despatch no or otherwise gathers all relevant data from the despatch order;
            if((e.ColumnIndex == dgvDespatchItems.Columns["OrderNo"].Index) && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value != null && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString() != "") 
            {
                // A non-numeric Order No is parsed as 0 and looked up as key 0 rather than
                // throwing. Whenever the lookup finds no header, the message in the else branch is
                // shown and the row is left as it was.
                tblSalesOrderHeaders tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString(), out int enteredOrderNo) ? enteredOrderNo : 0);
                                
                if (tblSalesOrderHeader != null)
                {
                    
                    // The despatch loops group rows into one invoice by this PO value unless the
                    // invoiced company consolidates POs.
                    dgvDespatchItems.Rows[e.RowIndex].Cells["PO_No"].Value = tblSalesOrderHeader.PO_No;

                    // A typed-address order keeps the order's own InvoiceTo values, so InvoiceTo
                    // matching in the despatch and e-mail loops agrees with the invoice header.
                    if (tblSalesOrderHeader.InvoiceTo_Type == "Use Typed Address")
                    { 
                        dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_Type"].Value = tblSalesOrderHeader.InvoiceTo_Type;
                        dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_ID"].Value = tblSalesOrderHeader.InvoiceTo_ID;
                    }
                    else
                    { 
                        dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_Type"].Value = tblSalesOrderHeader.InvoiceTo_Type;
                        dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_ID"].Value = tblSalesOrderHeader.InvoiceTo_ID;
                    }

                    // Stays empty for any InvoiceTo_Type other than Company or Contact, so the
                    // Customer cell is blanked for such orders.
                    string invoiceToString = "";

                    switch (tblSalesOrderHeader.InvoiceTo_Type)
                    {
                        case "Company":

                            invoiceToString = getCompanyName(tblSalesOrderHeader.InvoiceTo_ID);

                            break;

                        case "Contact":

                            invoiceToString = getContactName(tblSalesOrderHeader.InvoiceTo_ID);

                            break;

                    }

                    // Index 5 is the Customer column by its position in the designer's column
                    // list; it would point at a different column if the columns were reordered
                    // there.
                    dgvDespatchItems.Rows[e.RowIndex].Cells[5].Value = invoiceToString;
                }
                else
                {
                    MessageBox.Show("This SO number does not exist!");
                }

            }

            // Second stage: an Item No picks a line of the order given in OrderNo. OrderNo is read
            // again here, so the order number has to be entered before the item number.
            if ((e.ColumnIndex == dgvDespatchItems.Columns["ItemNo"].Index) && dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value != null)
            {
                int itemNumber = 0;
                // A non-numeric Item No leaves itemNumber at 0, which falls through to the 'number
                // only' message below; an entered line number of 0 takes the same path.
                Int32.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value.ToString(), out itemNumber);

                if (itemNumber != 0 )
                {

                    XPCollection<tblSalesOrderDetails> SODetails = new XPCollection<tblSalesOrderDetails>();
                    // The two ? placeholders are filled in order with the parsed order number (0
                    // if not numeric) and the line number, so only the line with that SO_ID and
                    // Line_No matches.
                    SODetails.Criteria = CriteriaOperator.Parse("SO_ID = ? AND Line_No = ?", int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString(), out int orderNo) ? orderNo : 0, itemNumber);

                    // The collection is disposed when this block ends; every read of SODetails[0]
                    // happens inside it.
                    using (SODetails)
                    { 
                        SODetails.Load();

                        // Only the first match is used; SO_ID together with Line_No is expected to
                        // pick one line.
                        if (SODetails.Count > 0) //open
                        {

                            // Lines in these three statuses may be despatched. Any other status is
                            // rejected unless the form is crediting, where every status is
                            // accepted so that lines already despatched in full can be credited.
                            if (SODetails[0].Status == "Ready For Despatch" || SODetails[0].Status == "P/Processed" || SODetails[0].Status == "In Production" || invertQty)
                            {
                                if (SODetails[0].Status == "In Production")
                                {
                                    // In Production only warns; the row is still filled and can be
                                    // despatched.
                                    MessageBox.Show("Warning: Production of this line item is not yet complete (in full).");
                                }

                                dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value = SODetails[0].Qty;
                                // QtyLeft and OriginalQtyLeft start equal. OriginalQtyLeft then
                                // stays fixed as the baseline each despatch edit works from, so
                                // edits do not compound: with 10 left, typing 4 shows 6, and
                                // retyping 5 shows 5 rather than 1.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = SODetails[0].Qty - SODetails[0].Despatched_Qty;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value = SODetails[0].Qty - SODetails[0].Despatched_Qty;
                            
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductCode"].Value = SODetails[0].Product_Code;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["IssueLevel"].Value = SODetails[0].Issue_Level;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductDescription"].Value = SODetails[0].Description;

                                // DetailID is what marks the row as eligible for invoicing; the
                                // despatch loops skip rows where it is empty.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["DetailID"].Value = SODetails[0].Detail_ID;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value = SODetails[0].Unit_Price;
                                // The text 'False' marks the row as not yet invoiced; the despatch
                                // loops compare the cell's text with 'True'.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["Despatched"].Value = "False";

                                // Feeds the CC checkbox. When any line invoiced from this grid has
                                // C_of_C set, one C of C details record is created for the new
                                // invoice.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["CC"].Value = SODetails[0].C_of_C;

                                // Both queries read only required deliveries not yet attached to
                                // an invoice (SI_ID null or 0) and, ordered by Date_Required
                                // descending, take the one with the latest required date. Each
                                // result is null when the line has no open delivery, leaving the
                                // cell empty.
                                object proDeliveryDate = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries WHERE ISNULL(SI_ID,0) = 0 AND SOD_ID = " + SODetails[0].Detail_ID.ToString() + " ORDER BY Date_Required DESC");
                                object poItemNo = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_Item_No FROM tblSalesOrderRequiredDeliveries WHERE ISNULL(SI_ID,0) = 0 AND SOD_ID = " + SODetails[0].Detail_ID.ToString() + " ORDER BY Date_Required DESC");

                                dgvDespatchItems.Rows[e.RowIndex].Cells["PRO_Delivery_Date"].Value = proDeliveryDate != null ? proDeliveryDate : null;
                                dgvDespatchItems.Rows[e.RowIndex].Cells[PO_IN.Name].Value = poItemNo != null ? poItemNo : null;

                                
                                // Counts every delivery record of the line, sent or not. More than
                                // one sets the hidden MD flag and tints the row with
                                // frmShell.color5, the colour the Load handler also gives the key
                                // label below the grid.
                                if (Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + SODetails[0].Detail_ID.ToString())) > 1)
                                {
                                    dgvDespatchItems.Rows[e.RowIndex].Cells[MD.Name].Value = true;
                                    dgvDespatchItems.Rows[e.RowIndex].DefaultCellStyle.BackColor = frmShell.color5;
                                } else
                                {
                                    dgvDespatchItems.Rows[e.RowIndex].Cells[MD.Name].Value = false;
                                    dgvDespatchItems.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                                }

                            }
                            else
                            {
                                // Shown for any status outside the accepted three when not
                                // crediting; the row keeps whatever it held before.
                                MessageBox.Show("Line item has already been dispatched in full! Please enter another or delete line!");
                            }
                            
                        }
                        else
                        {
                            MessageBox.Show("Line Item No does not exist!");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please enter a number only in these field!");
                }
            }

        
            // Third stage: a despatch qty edit recalculates the row's net value, the grid total
            // and QtyLeft, then enables or disables the despatch button from the over-despatch and
            // over-credit checks.
            if ((e.ColumnIndex == dgvDespatchItems.Columns["DespatchQty"].Index))
            {

                double qtyLeft = 0;
                double newDespatchQty = 0;

                // A DBNull cell keeps newDespatchQty at 0; text that does not parse as a number
                // also yields 0 because the TryParse result is not checked.
                if (dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value != System.DBNull.Value)
                {
                    double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value.ToString(), out newDespatchQty);
                }
                    
                //Now calculate Net Value line item
                double unitValue = 0;

                // Net value is written only when the row holds a numeric unit price, as rows
                // filled by an Item No lookup or by the auto-load do. Example: unit 2.50 and qty 4
                // give 10. The grid total is then rebuilt from every row.
                if ((dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value != null && Double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value.ToString(), out unitValue)))
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["Net_Value"].Value = unitValue * newDespatchQty;
                    calcNetTotal();
                }

                // Runs only when the global 'Use Stock' setting is on and the form is not
                // crediting. The product key is ProductCode + '+' + IssueLevel, and the second
                // argument makes XPO read the product from the database instead of returning a
                // cached object.
                if (Common.getGlobalSetting("Use Stock").BoolValue && !invertQty)
                {

                    tblProducts fgStock = Session.DefaultSession.GetObjectByKey<tblProducts>(dgvDespatchItems.Rows[e.RowIndex].Cells["ProductCode"].Value.ToString() + "+" + dgvDespatchItems.Rows[e.RowIndex].Cells["IssueLevel"].Value.ToString(),true);

                    // Only a warning; despatching more than the stock figure stays possible.
                    if (fgStock != null && fgStock.Amount_In_Stock < newDespatchQty)
                    {
                        MessageBox.Show("Warning: The Qty being despatched is greater than the Qty in stock. This is normal for the early part despatch of a Production Order, but may be an indication of an input error if this is not the case.");
                    }
                }


                // qtyLeft comes from the fixed OriginalQtyLeft, not the visible QtyLeft, so the
                // result depends only on the latest entry. Example: 10 left and 4 entered gives 6,
                // or 14 when crediting.
                Double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value.ToString(), out qtyLeft);

                dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = invertQty ? qtyLeft + newDespatchQty : qtyLeft - newDespatchQty;


                double qty = 0;
                if (dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value != null) Double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value.ToString(), out qty);
                // In credit mode this is what has already been despatched on the line, the most
                // that can be credited. Example: order qty 10 with 3 left gives 7.
                double qtyCredited = qty - qtyLeft; //how much of this line has been despatched

                // Over-despatch: with 3 left and 5 entered, 3 - 5 = -2, so the button is disabled.
                // Each edit sets the button state from its own row alone, so a later valid edit on
                // any row enables it again.
                if (qtyLeft - newDespatchQty < 0 && !invertQty)
                {
                    MessageBox.Show("Warning! The current line is being over despatched! Please check this is not a mistake, and correct the Qty on the Sales Order first before despatching if needed.");
                    btnDespatchItems.Enabled = false;
                }
                else if (invertQty && qtyCredited > 0 && newDespatchQty > qtyCredited)
                {
                    MessageBox.Show("Warning! This line is being over credited! Only " + qtyCredited + " has been despatched against it.");
                    btnDespatchItems.Enabled = false;
                }
                else if (invertQty && qtyCredited > 0 && newDespatchQty == qtyCredited)
                {
                    MessageBox.Show("Note: If you proceed, this line will now be credited in full and the SO Line should be manually updated to reflect this.");
                    btnDespatchItems.Enabled = true;
                }
                else
                {
                    btnDespatchItems.Enabled = true;
                }
            }
        }

        /// <summary>
        /// This subroutine calculates the grand total for the despatch order.
        /// </summary>

        private void calcNetTotal()
        {
            
            // Sums Net_Value across every grid row; empty or non-numeric cells add nothing, so an
            // empty grid shows 0.00. Example: rows of 12.5 and 7.25 give 19.75. It is rerun after
            // each net value change and after a row is deleted, because the total is never
            // adjusted in place.
            double netTotal = 0;

            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                double rowNetCost;

                if ((row.Cells["Net_Value"].Value != null && Double.TryParse(row.Cells["Net_Value"].Value.ToString(), out rowNetCost)))
                {
                    netTotal += rowNetCost;
                }
            }

            // N2 gives two decimals with the current culture's group separator, so 1234.5 shows as
            // 1,234.50 under an English culture.
            txtNetTotal.Text = netTotal.ToString("N2");
            
        }

        #endregion


        #region despatching items 

        #region Despatch Emails

        /// <summary>
        /// Builds one despatch notice per InvoiceTo group and opens an e-mail dialog for each. A
        /// row starts a group only when Despatched is 'True' and Notified holds a value other than
        /// 'True'. The invoicing code sets Notified to 'False' on each row it processes, so rows
        /// never invoiced have an empty Notified cell and are left out. Nothing happens unless the
        /// 'Generate Dispatch Emails' global setting is on.
        /// </summary>
        private void raiseDespatchEmails()
        {

            if (Common.getGlobalSetting("Generate Dispatch Emails").BoolValue)
            {

                // Inline style attribute reused for each header cell of the HTML table built
                // below.
                string headerCell = "style='font-size: 15px; font-weight: bold;  color: #FFFFFF; border-left: 2px solid #868686; border: 1px solid #AAAAAA;  padding: 5px 10px;   background: #444343;  border-bottom: 2px solid #444444;'";
                tblSalesOrderHeaders tblSalesOrderHeader;

                string emailMessage;
                object userContactPreferenceID;


                // The outer loop finds the first unnotified despatched row of a group; the inner
                // loop then marks every row of that group as notified, so later outer iterations
                // pass over them and each group produces one e-mail.
                foreach (DataGridViewRow row in dgvDespatchItems.Rows)
                { //Cycles through all the rows to check for any orders to people that need a despatch notification email

                    if ((row.Cells["Notified"] != null) && row.Cells["Notified"].Value != null && row.Cells["Notified"].Value.ToString() != "True" && row.Cells["Despatched"].Value.ToString() == "True")
                    {

                        //this check all the rows for the same despatch client and despatch address
                        emailMessage = "";
                        userContactPreferenceID = null;
                        // Greeting and recipient are chosen from the header of the order on the
                        // row that starts the group, even when the group holds rows of several
                        // orders.
                        tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32((row.Cells["OrderNo"]).Value));

                        // For company deliveries the greeting name comes, in order, from the
                        // company's Advise_Note_Contact (looked up by InvoiceTo_ID), then the
                        // order's DeliverToContact_ID, then DeliverTo_ID; a null or zero
                        // Advise_Note_Contact moves on to the next choice. Other delivery types
                        // use DeliverTo_ID directly.
                        if (tblSalesOrderHeader.DeliverTo_Type == "Company")
                        {
                            userContactPreferenceID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Advise_Note_Contact FROM tblCompanies WHERE Company_ID = " + tblSalesOrderHeader.InvoiceTo_ID);

                            if (userContactPreferenceID != null && ((int)userContactPreferenceID) != 0)
                            {
                                emailMessage = Common.getFormattedContactName((int)userContactPreferenceID, false);
                            }
                            else if (tblSalesOrderHeader.DeliverToContact_ID != 0)
                            {
                                emailMessage = Common.getFormattedContactName(tblSalesOrderHeader.DeliverToContact_ID, false);
                            }
                            else
                            {
                                //This error should almost never happen. This is the fallback if no user contact preference is specified, no deliver to contact is specified, and deliver to type is set to company. 
                                //We used to send emails to the main company email address but they didnt get read and it confused clients, so now they wont get any.
                                emailMessage = Common.getFormattedContactName(tblSalesOrderHeader.DeliverTo_ID, false);
                            }
                        }
                        else
                        {
                            emailMessage = Common.getFormattedContactName(tblSalesOrderHeader.DeliverTo_ID, false);
                        }

                        // The chosen name is wrapped in the greeting sentence; the table and its
                        // header row are appended next.
                        emailMessage = "Dear " + emailMessage + " - We are pleased to advise you the following sales orders have now been despatched and will be with you shortly.";

                        //start an HTML table with a header row

                        emailMessage = emailMessage + "<br><br><table Style='" +
                                                      "font-family: Arial, Helvetica, sans-serif;  " +
                                                      "border: 0px solid #000000; background-color: #EEEEEE; " +
                                                      "text-align: left; " +
                                                      "border-collapse: collapse;" +
                                                      "'>" +
                                     "<tr>" +
                                     " <th " + headerCell + ">Packing Note <br>/ I/N</th>" +
                                     " <th " + headerCell + ">Order <br>Qty</th>" +
                                     " <th " + headerCell + ">Desp. <br>Qty</th>" +
                                     " <th " + headerCell + ">Product Code</th>" +
                                     " <th " + headerCell + ">I/L</th>" +
                                     "<th " + headerCell + ">Description</th>" +
                                     "<th " + headerCell + ">PO No. <br>/ I/N</th>" +
                                     " <th " + headerCell + ">Our Ref. <br>/ I/N</th>" +
                                     "</tr> ";


                        // Collects every row with the same InvoiceTo_Type and InvoiceTo_ID as the
                        // starting row that is despatched, not yet notified and has a non-empty
                        // DetailID. The starting row meets these tests too, so it appears in its
                        // own table.
                        foreach (DataGridViewRow x in dgvDespatchItems.Rows)
                        { //set up line for each order
                            if (!x.IsNewRow && x.Cells["Notified"] != null && x.Cells["Notified"].Value != null && x.Cells["DetailID"] != null && x.Cells["Notified"].Value.ToString() != "True" &&
                                ((x.Cells["InvoiceTo_Type"].Value.ToString() == row.Cells["InvoiceTo_Type"].Value.ToString()) &&
                                (x.Cells["InvoiceTo_ID"].Value.ToString() == row.Cells["InvoiceTo_ID"].Value.ToString()) &&
                                x.Cells["DetailID"].Value.ToString() != "") &&
                                (x.Cells["Despatched"].Value.ToString() == "True"))
                            {

                                // One table row per line. PN holds the invoice/line reference
                                // written during invoicing, such as 1234/2; PO_No and PO_IN are
                                // joined with ' / '; SO_Reference holds SO_ID/Line_No. Empty PN or
                                // PO_IN cells become empty text.
                                emailMessage = emailMessage + "<tr>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + (x.Cells["PN"].Value != null ? x.Cells["PN"].Value.ToString() : "") + "</td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["OrderQTY"].Value.ToString() + "</td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["DespatchQty"].Value.ToString() + "</td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["ProductCode"].Value.ToString() + " </td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["IssueLevel"].Value.ToString() + "</td>" +
                                            "<td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["ProductDescription"].Value.ToString() + "</td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["PO_No"].Value.ToString() + " / " + (x.Cells["PO_IN"].Value != null ? x.Cells["PO_IN"].Value.ToString() : "")  + "</td>" +
                                            " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + x.Cells["SO_Reference"].Value.ToString() + "</td>" +
                                            " </tr>";

                                // Marking the row here is what keeps the outer loop from starting
                                // a second e-mail for the same group.
                                x.Cells["Notified"].Value = "True";
                            }

                        }

                        emailMessage = emailMessage + "</table><br><br>Thank you for the business.<br><br>";


                        #region sending the email 

                        // The recipient address follows the same order of choices as the greeting
                        // name, except that the last company fallback is an empty address rather
                        // than DeliverTo_ID.
                        var emailClient = new frmSendEmail();
                        // Every branch below assigns messageTo again, so this first value never
                        // reaches the dialog.
                        emailClient.messageTo = "test@test.com";
                        if (tblSalesOrderHeader.DeliverTo_Type == "Company")
                        {
                            userContactPreferenceID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Advise_Note_Contact FROM tblCompanies WHERE Company_ID = " + tblSalesOrderHeader.InvoiceTo_ID);

                            if (userContactPreferenceID != null && ((int)userContactPreferenceID) != 0)
                            {
                                emailClient.messageTo = Common.getContactWorkEmailAddress((int)userContactPreferenceID);
                            }
                            else if (tblSalesOrderHeader.DeliverToContact_ID != 0)
                            {
                                emailClient.messageTo = Common.getContactWorkEmailAddress(tblSalesOrderHeader.DeliverToContact_ID);
                            }
                            else
                            {
                                emailClient.messageTo = "";
                            }


                        }
                        else
                        {
                            emailClient.messageTo = Common.getContactWorkEmailAddress(tblSalesOrderHeader.DeliverTo_ID);
                        }
                        
                        
                        
                        // The subject is prefixed with frmShell.companyDisplayName.
                        emailClient.messageSubject = frmShell.companyDisplayName + " Order Despatched Notification";
                        emailClient.messageBody = emailMessage;
                        emailClient.sendingObjectType = "Despatch Notification";

                        // A related company is passed only when the invoice target is a company;
                        // for contacts it is left unset.
                        if ((row.Cells["InvoiceTo_Type"].Value.ToString() == "Company"))
                        {
                            emailClient.relatedCompany = Convert.ToInt32(row.Cells["InvoiceTo_ID"].Value.ToString());
                        }



                        // The dialog is modal, so the loop waits on each e-mail before moving to
                        // the next group; what is done with the message is up to frmSendEmail.
                        emailClient.ShowDialog();

                        #endregion

                    }
                }

            }
        }
        #endregion
        /// <summary>
        /// Despatch routine that builds invoice lines inline instead of through
        /// addSalesInvoiceLines. It runs the same open-order check and the same
        /// one-invoice-per-group creation, also calls Stock_Engine for each line, and its delivery
        /// matching never splits one invoice line into several.
        /// </summary>
        private void btnDespatchItems_Click_OLD(object sender, EventArgs e)
        {
            bool triggerExit = false;

            //Checks if sales order is not open by anyone else first
            foreach (DataGridViewRow x in dgvDespatchItems.Rows)
            {
                // For the grid's new row OrderNo is null, and Convert.ToInt32 of null gives 0.
                string usersOpenDespatchOrders = Common.getFormUsageString("frmSalesOrders", Convert.ToInt32(x.Cells["OrderNo"].Value), true);

                //if users found, alert and prevent Despatching
                if (usersOpenDespatchOrders.Length > 0)
                {
                    MessageBox.Show("The dispatch request has been stopped! Please make sure all orders being dispatched are closed by all users first. " +
                        System.Environment.NewLine + "The following users currently have Sales Order " + x.Cells["OrderNo"].Value +
                        " open. " + System.Environment.NewLine + System.Environment.NewLine + usersOpenDespatchOrders);


                    // Every open order is reported before the run stops, rather than stopping at
                    // the first one found.
                    triggerExit = true;
                }
            }


            if (!triggerExit) //Do if none of the Sales Orders are open by anyone else
            {

                if (SI_ID == 0) //If no invoice is locked make a new one for each SO line being despatched
                {
                    //get the Default_Inovoice_Header_Notes from tblGlobalSettings
                    tblGlobalSettings HeaderNotes = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_Invoice_Header_Notes");
                    string headerNotes = "";
                    if(HeaderNotes != null) headerNotes = HeaderNotes.StringValue;


                    // Each eligible undespatched row starts a new invoice; the inner loop then
                    // marks that row's whole group 'True', so this loop passes over those rows
                    // afterwards.
                    foreach (DataGridViewRow row in dgvDespatchItems.Rows) //Cycles through all the rows to check for any orders that havent been despatched
                    {

                        if (!row.IsNewRow &&
                            (row.Cells["Despatched"] != null) &&
                            (row.Cells["Despatched"].Value.ToString() != "True") &&
                            row.Cells["DetailID"] != null &&
                            row.Cells["DetailID"].Value.ToString() != "" &&
                            (row.Cells["OrderNo"].Value.ToString() != "" &&
                            row.Cells["ItemNo"].Value.ToString() != "" &&
                            (row.Cells["DespatchQty"].Value != null && row.Cells["DespatchQty"].Value.ToString() != "0" && row.Cells["DespatchQty"].Value.ToString() != ""))
                            ) 
                        {
                                                        
                            string SODetailPONo = "";
                            string lastInvoiceTo_Type = "";
                            string lastInvoiceTo_ID = "";

                            // PO and InvoiceTo of the starting row decide which other rows join
                            // this invoice.
                            SODetailPONo = row.Cells["PO_No"].Value.ToString();
                            lastInvoiceTo_Type = row.Cells["InvoiceTo_Type"].Value.ToString();
                            lastInvoiceTo_ID = row.Cells["InvoiceTo_ID"].Value.ToString();

                            tblSalesInvoiceHeaders tblSalesInvoiceHeader;
                            tblSalesInvoiceHeader = new tblSalesInvoiceHeaders();
                            tblSalesOrderHeaders tblSalesOrderHeader;
                            tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32((row.Cells["OrderNo"]).Value));

                            // Only the date part of the picker is kept.
                            tblSalesInvoiceHeader.SI_Date = dtpInvoicingDate.Value.Date;
                            tblSalesInvoiceHeader.PO_No = tblSalesOrderHeader.PO_No;
                            tblSalesInvoiceHeader.Reference = tblSalesOrderHeader.Reference;
                            tblSalesInvoiceHeader.SO_ID = tblSalesOrderHeader.SO_ID;
                            tblSalesInvoiceHeader.SI_Company = tblSalesOrderHeader.SO_Company;
                            tblSalesInvoiceHeader.SI_Rep_Code = tblSalesOrderHeader.SO_Rep_Code;
                            tblSalesInvoiceHeader.SI_Client = tblSalesOrderHeader.SO_Client;
                            tblSalesInvoiceHeader.Internal_Contact = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(frmShell.User_ID));
                            tblSalesInvoiceHeader.InvoiceTo_Type = tblSalesOrderHeader.InvoiceTo_Type;
                            tblSalesInvoiceHeader.InvoiceTo_ID = tblSalesOrderHeader.InvoiceTo_ID;
                            tblSalesInvoiceHeader.DeliverTo_Type = tblSalesOrderHeader.DeliverTo_Type;
                            tblSalesInvoiceHeader.DeliverTo_ID = tblSalesOrderHeader.DeliverTo_ID;
                            tblSalesInvoiceHeader.Typed_Address = tblSalesOrderHeader.Typed_Address;
                            tblSalesInvoiceHeader.Typed_Address_Invoice = tblSalesOrderHeader.Typed_Address_Invoice;
                            tblSalesInvoiceHeader.InvoiceToContact_ID = tblSalesOrderHeader.InvoiceToContact_ID;
                            tblSalesInvoiceHeader.DeliverToContact_ID = tblSalesOrderHeader.DeliverToContact_ID;
                            tblSalesInvoiceHeader.DeliveryTime = tblSalesOrderHeader.DeliveryTime;
                            tblSalesInvoiceHeader.Internal_Notes = tblSalesOrderHeader.Internal_Notes;
                            if (Common.getGlobalSetting("Copy External Notes From Sales Order To Sales Invoice").BoolValue)
                            {
                                tblSalesInvoiceHeader.External_Notes = tblSalesOrderHeader.External_Notes;
                            }

                            // The transmission method is copied only for a real company (ID not 0)
                            // that has a preferred method.
                            if (tblSalesInvoiceHeader.SI_Company.Company_ID != 0 && tblSalesInvoiceHeader.SI_Company.Prefered_SI_Trans_Method != null)
                            {
                                tblSalesInvoiceHeader.Transmission_Method = tblSalesInvoiceHeader.SI_Company.Prefered_SI_Trans_Method.ToString();
                            }
                            
                            if (tblSalesInvoiceHeader.External_Notes == null || tblSalesInvoiceHeader.External_Notes.Trim() == "")
                            {
                                tblSalesInvoiceHeader.External_Notes = headerNotes;
                            }
                            else
                            {
                                tblSalesInvoiceHeader.External_Notes = tblSalesInvoiceHeader.External_Notes + Environment.NewLine + headerNotes;
                            }

                            tblSalesInvoiceHeader.Private = tblSalesOrderHeader.Private;
                            tblSalesInvoiceHeader.Currency = tblSalesOrderHeader.Currency;
                            tblSalesInvoiceHeader.Conversion_Rate = tblSalesOrderHeader.Conversion_Rate;
                            tblSalesInvoiceHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                            tblSalesInvoiceHeader.Created_On = DateTime.Now;
                            tblSalesInvoiceHeader.Hide_Total = tblSalesOrderHeader.Hide_Total;
                            tblSalesInvoiceHeader.Invoice_Open = true;
                            // Carriage fields are filled here, before the printability test below
                            // reads Carriage_Charged and Carriage_Cost.
                            CarriageAlreadyCharged.CopyOntoNewInvoice(tblSalesOrderHeader, tblSalesInvoiceHeader);
                            //if Carriage to be charged Carriage still needs to be calculated and filled.
                            tblSalesInvoiceHeader.Able_To_Print = true;

                            // A 'Verbal' PO, or carriage charged with no cost yet, leaves the
                            // invoice unprintable; TBA lines can also switch it off after the
                            // lines are added.
                            if (tblSalesInvoiceHeader.PO_No == "Verbal")
                            {
                                tblSalesInvoiceHeader.Able_To_Print = false;
                            }
                            else if (tblSalesInvoiceHeader.Carriage_Charged && tblSalesInvoiceHeader.Carriage_Cost == 0)
                            {
                                tblSalesInvoiceHeader.Able_To_Print = false;
                            }

                            // The due date comes from the company's terms; with no company it
                            // equals the invoice date.
                            if (tblSalesInvoiceHeader.SI_Company.Company_ID != 0)
                            {
                                tblSalesInvoiceHeader.Due_Date = Common.getSalesInvoiceDueDate(tblSalesInvoiceHeader.SI_Company.Company_ID, tblSalesInvoiceHeader.SI_Date, tblSalesInvoiceHeader.SI_Company);
                            }
                            else
                            {
                                tblSalesInvoiceHeader.Due_Date = tblSalesInvoiceHeader.SI_Date;
                            }

                            // The header is saved before any lines exist so its SI_ID can be
                            // written onto each line and delivery record.
                            Session.DefaultSession.Save(tblSalesInvoiceHeader);


                            //check if any orders exist for this company with the same PO no
                            bool consolidateDifferentPO = false;

                            //if its an address, Consolidate_Customer_POs will always be false
                            if (tblSalesInvoiceHeader.InvoiceTo_Type == "Company")
                            {
                                // The scalar is compared as text: a SQL bit of 1 comes back as a
                                // bool whose ToString is 'True'.
                                consolidateDifferentPO = Session.DefaultSession.ExecuteScalar("SELECT ISNULL(Consolidate_Customer_POs, 0) FROM tblCompanies WHERE Company_ID = " + tblSalesInvoiceHeader.InvoiceTo_ID).ToString().ToUpper() == "TRUE" ? true : false;

                            }

                            //create a new invoice line for every appropriate sales order
                            bool cofcRequired = false;
                            int tempLineNo = 0;

                            bool tba = false;

                            // Picks rows with the same InvoiceTo as the starting row and the same
                            // PO number, or any PO when the company consolidates.
                            foreach (DataGridViewRow row2 in dgvDespatchItems.Rows) //Cycles through all the rows to check for other orders that havent been despatched that have the same PO Number of the current invoice. This is for consolidate PO Runs.
                            {

                                if (!row2.IsNewRow &&
                                   (row2.Cells["Despatched"] != null) &&
                                   (row2.Cells["DetailID"] != null) &&
                                   (row2.Cells["Despatched"].Value.ToString() != "True") &&
                                   ((row2.Cells["InvoiceTo_Type"].Value.ToString() == lastInvoiceTo_Type) &&
                                  (row2.Cells["InvoiceTo_ID"].Value.ToString() == lastInvoiceTo_ID &&
                                   row2.Cells["DetailID"].Value.ToString() != "" &&
                                   (row2.Cells["DespatchQty"].Value != null && row2.Cells["DespatchQty"].Value.ToString() != "0" && row2.Cells["DespatchQty"].Value.ToString() != "")) &&
                                   (row2.Cells["PO_No"].Value.ToString() == SODetailPONo) | consolidateDifferentPO)
                                   )
                                {


                                    tblSalesInvoiceDetails tblSalesInvoiceDetail;
                                    tblSalesOrderDetails tblSalesOrderDetail;
                                    tempLineNo++;

                                    //create a new line in DevEx
                                    tblSalesInvoiceDetail = new tblSalesInvoiceDetails();
                                    tblSalesOrderDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32((row2.Cells["DetailID"]).Value.ToString()));

                                    tblSalesInvoiceDetail.SI_ID = tblSalesInvoiceHeader.SI_ID;
                                    tblSalesInvoiceDetail.Line_No = tempLineNo;

                                    tblSalesInvoiceDetail.Description = tblSalesOrderDetail.Description;
                                    tblSalesInvoiceDetail.Base_Price = tblSalesOrderDetail.Base_Price;
                                    tblSalesInvoiceDetail.Unit_Price = tblSalesOrderDetail.Unit_Price;
                                    tblSalesInvoiceDetail.Qty = Convert.ToDouble((row2.Cells["DespatchQTY"]).Value);
                                    // Net is rounded to 2 places with halves going away from zero.
                                    tblSalesInvoiceDetail.Net_Price = Math.Round((tblSalesOrderDetail.Unit_Price * tblSalesInvoiceDetail.Qty), 2, MidpointRounding.AwayFromZero);
                                    tblSalesInvoiceDetail.Nominal_Code = tblSalesOrderDetail.Nominal_ID;
                                    tblSalesInvoiceDetail.Product_Code = tblSalesOrderDetail.Product_Code;
                                    tblSalesInvoiceDetail.Issue_Level = tblSalesOrderDetail.Issue_Level;
                                    tblSalesInvoiceDetail.Notes = tblSalesOrderDetail.Internal_Notes;
                                    tblSalesInvoiceDetail.External_Notes = tblSalesOrderDetail.External_Notes;
                                    tblSalesInvoiceDetail.External_Reference = tblSalesOrderDetail.External_Reference;
                                    tblSalesInvoiceDetail.TBA = tblSalesOrderDetail.TBA;
                                    tblSalesInvoiceDetail.SOD_ID = tblSalesOrderDetail.Detail_ID;
                                    tblSalesInvoiceDetail.PO_No = row2.Cells["PO_No"].Value.ToString();
                                    tblSalesInvoiceDetail.Custom_Multiplier = 1;
                                    
                                    // SO_Reference and PO_IN feed the despatch e-mail table.
                                    row2.Cells["SO_Reference"].Value = "";
                                    row2.Cells["PO_IN"].Value = "";

                                    row2.Cells["SO_Reference"].Value = (tblSalesOrderDetail.SO_ID.ToString() + "/" + tblSalesOrderDetail.Line_No.ToString());
                                    row2.Cells["PO_IN"].Value = tblSalesOrderDetail.PO_Item_No == null ? "" : tblSalesOrderDetail.PO_Item_No;

                                    
                                    if (tblSalesOrderDetail.C_of_C) cofcRequired = true;


                                    if (tblSalesInvoiceDetail.TBA == true)
                                    {
                                        tba = true;
                                    }

                                    tblSalesInvoiceDetail.VAT_Code = tblSalesOrderDetail.VAT_Code;

                                    tblVATCodes tblVatCode;
                                    tblVatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(tblSalesOrderDetail.VAT_Code);

                                    if (tblVatCode == null) tblVatCode = new tblVATCodes();
                                    // VAT is a percentage of net: net 200 at rate 20 gives 40, and
                                    // gross 240. A missing VAT code uses a new unsaved tblVATCodes
                                    // so Rate can still be read.
                                    tblSalesInvoiceDetail.VAT_Amount = (tblSalesInvoiceDetail.Net_Price / 100) * tblVatCode.Rate;
                                    tblSalesInvoiceDetail.Unit_Price = tblSalesOrderDetail.Unit_Price;
                                    tblSalesInvoiceDetail.UOM = tblSalesOrderDetail.UOM;
                                    tblSalesInvoiceDetail.Gross_Value = tblSalesInvoiceDetail.Net_Price + tblSalesInvoiceDetail.VAT_Amount;

                                    //check and record employee who did final quality check
                                    object employeeID;
                                    // Takes Entered_By of the latest FINAL work-centre booking on
                                    // production orders for this sales order line, limited by the
                                    // sub_PRO_ID and Machine_No filters; no match or 0 leaves
                                    // Final_Inspection_By unset.
                                    employeeID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Entered_By FROM tblSFDCEntries INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblSFDCEntries.PRO_ID WHERE tblProductionOrderHeaders.SO_Detail_ID = " + tblSalesOrderDetail.Detail_ID + " AND ISNULL(sub_PRO_ID,0) = 0 AND  tblSFDCEntries.Work_Centre='FINAL' AND tblSFDCEntries.Machine_No > 9999 ORDER BY tblSFDCEntries.Booking_Date DESC");
                                    if (employeeID != null && ((int)employeeID) != 0) tblSalesInvoiceDetail.Final_Inspection_By = ((int)employeeID);

                                    Session.DefaultSession.Save(tblSalesInvoiceDetail);

                                    // PN records SI_ID/Line_No for the e-mail table.
                                    row2.Cells["PN"].Value = tblSalesInvoiceDetail.SI_ID.ToString() + "/" + tblSalesInvoiceDetail.Line_No.ToString();

                                    row2.Cells["Despatched"].Value = "True";

                                    // Despatched quantity accumulates: order qty 10, 6 sent before
                                    // and 4 now gives 10, which reaches the order qty.
                                    tblSalesOrderDetail.Despatched_Qty = tblSalesOrderDetail.Despatched_Qty + tblSalesInvoiceDetail.Qty;

                                    // Once the order qty is reached, a line that was
                                    // part-processed becomes 'Despatched In Full' and any other
                                    // becomes 'Despatched'; otherwise it becomes 'P/Processed'.
                                    if (tblSalesOrderDetail.Qty <= tblSalesOrderDetail.Despatched_Qty)
                                    {

                                        if (tblSalesOrderDetail.Status == "P/Processed")
                                        {
                                            tblSalesOrderDetail.Status = "Despatched In Full";
                                        }
                                        else
                                        {
                                            tblSalesOrderDetail.Status = "Despatched";
                                        }
                                        
                                        tblSalesOrderDetail.Last_SI_ID = tblSalesInvoiceHeader.SI_ID;

                                    }
                                    else
                                    {
                                        tblSalesOrderDetail.Status = "P/Processed";
                                        tblSalesOrderDetail.Last_SI_ID = tblSalesInvoiceHeader.SI_ID;
                                    }
                                    
                                    Session.DefaultSession.Save(tblSalesOrderDetail);

                                    if (tblSalesOrderDetail.TBA == true)
                                    {
                                        tblSalesInvoiceHeader.Able_To_Print = false;
                                    }

                                    //Despatching Stock
                                    Stock_Engine StockEngine = new Stock_Engine(tblSalesOrderDetail.Product_Code + "+" + tblSalesOrderDetail.Issue_Level, tblSalesInvoiceDetail.Qty, "SalesInvoice", tblSalesInvoiceHeader.SI_ID, DateTime.Now, 0, "");
                                    // Passes the product key, quantity and invoice ID to
                                    // Stock_Engine with the source 'SalesInvoice'.
                                    StockEngine.processAllocatedSalesOrderStock();


                                    //Despatching Delivery Note Info

                                    double DespatchQty2 = tblSalesInvoiceDetail.Qty;


                                    XPCollection<tblSalesOrderRequiredDeliveries> colDeliverieToUpdate = new XPCollection<tblSalesOrderRequiredDeliveries>();
                                    colDeliverieToUpdate.CriteriaString = "SOD_ID = " + tblSalesInvoiceDetail.SOD_ID;
                                    colDeliverieToUpdate.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));

                                 
                                    using (colDeliverieToUpdate)
                                    {
                                        colDeliverieToUpdate.Load();

                                        // Deliveries are filled in Date_Required order, earliest
                                        // first; only those not fully sent and not yet on an
                                        // invoice take quantity.
                                        foreach (tblSalesOrderRequiredDeliveries reqItem in colDeliverieToUpdate)
                                        {

                                            double remaining = reqItem.Qty - reqItem.Qty_Sent;

                                            if (reqItem.Qty_Sent < reqItem.Qty && reqItem.SI_ID == 0)
                                            {
                                                tblSalesInvoiceDetail.PO_IN = reqItem.PO_Item_No;
                                                row2.Cells["PO_IN"].Value = reqItem.PO_Item_No == null ? "" : reqItem.PO_Item_No;
                                                tblSalesInvoiceDetail.Save();


                                                #region Some Remainder
                                                // Split: the record becomes exactly the despatched
                                                // amount, fully sent, and a new open record carries
                                                // the rest. Example: required 10, despatching 4
                                                // gives records of 4 sent and 6 open.
                                                if (DespatchQty2 < remaining)
                                                {
                                                    //update current line
                                                    reqItem.Qty_Sent = DespatchQty2;
                                                    reqItem.Date_Sent = tblSalesInvoiceHeader.SI_Date;
                                                    reqItem.SI_ID = tblSalesInvoiceHeader.SI_ID;
                                                    reqItem.SI_Line_No = tblSalesInvoiceDetail.Line_No;
                                                    reqItem.SID_ID = tblSalesInvoiceDetail.Detail_ID;
                                                    double reqItemOriginalQty = reqItem.Qty;
                                                    reqItem.Qty = DespatchQty2;
                                                    reqItem.Save();

                                                    //create new line with remainder qty
                                                    tblSalesOrderRequiredDeliveries newReqItem = new tblSalesOrderRequiredDeliveries();
                                                    newReqItem.Batch_No = reqItem.Batch_No;
                                                    newReqItem.C_Of_A_No = reqItem.C_Of_A_No;
                                                    newReqItem.C_of_C_No = reqItem.C_of_C_No;
                                                    newReqItem.C_of_C_Not_Available = reqItem.C_of_C_Not_Available;
                                                    newReqItem.Date_Required = reqItem.Date_Required;
                                                    newReqItem.Production_Delivery_Date = reqItem.Production_Delivery_Date;
                                                    newReqItem.Qty = reqItemOriginalQty - DespatchQty2;
                                                    newReqItem.PO_Item_No = reqItem.PO_Item_No;
                                                    newReqItem.SOD_ID = reqItem.SOD_ID;

                                                    Session.DefaultSession.Save(newReqItem);

                                                    DespatchQty2 = 0;
                                                    break;

                                                }
                                                #endregion

                                                #region full amount
                                                else
                                                {
                                                    
                                                    tblSalesInvoiceDetail.PO_IN = reqItem.PO_Item_No;
                                                    tblSalesInvoiceDetail.Save();
                                                    // Full: the record is marked sent in full and the
                                                    // leftover quantity passes to the next delivery; any
                                                    // quantity left after the last record stays only on
                                                    // the invoice line.
                                                    reqItem.Qty_Sent = reqItem.Qty_Sent + remaining;
                                                    reqItem.Date_Sent = tblSalesInvoiceHeader.SI_Date;
                                                    reqItem.SI_ID = tblSalesInvoiceHeader.SI_ID;
                                                    reqItem.SI_Line_No = tblSalesInvoiceDetail.Line_No;
                                                    reqItem.SID_ID = tblSalesInvoiceDetail.Detail_ID;
                                                    reqItem.Save();
                                                    DespatchQty2 = DespatchQty2 - remaining;

                                                    if (DespatchQty2 <= 0)
                                                    {
                                                        break;
                                                    }

                                                }
                                                #endregion
                                            }

                                        }

                                    }

                                    // Notified 'False' is what raiseDespatchEmails looks for;
                                    // HotPink shows the row as processed.
                                    row2.Cells["Notified"].Value = "False";
                                    row2.DefaultCellStyle.BackColor = Color.HotPink;
                                }
                            }


                            //auto Filling cofc details
                            if (cofcRequired)
                            {
                                // One C of C details record per invoice, with fixed Numbering and
                                // Condition values and the inspector from the 'Default CC
                                // Inspector' setting when present.
                                tblGlobalSettings defaultCCinspector = Common.getGlobalSetting("Default CC Inspector");

                                tblSalesInvoiceCCDetails cofcItem = new tblSalesInvoiceCCDetails();

                                cofcItem.SI_ID = tblSalesInvoiceHeader.SI_ID;
                                cofcItem.Numbering = "Etched";
                                cofcItem.Condition = "Finished";
                                if (defaultCCinspector != null) cofcItem.Inspected_By = defaultCCinspector.IntValue;
                                cofcItem.Save();

                            }

                            //change this invoice to unprintable if any relevant line is unprintable now
                            if (tba && tblSalesInvoiceHeader.Able_To_Print == true)
                            {
                                tblSalesInvoiceHeader.Able_To_Print = false;
                                tblSalesInvoiceHeader.Save();
                            }


                        }
                    }
                }
                else //if invoice is pores, add lines to that invoice
                {
                    // Locked-invoice path: every row whose InvoiceTo matches this invoice is added
                    // to it, whatever its PO.
                    tblSalesInvoiceHeaders newInvoiceHeader = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(SI_ID);


                    object last_Value = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Line_No FROM tblSalesInvoiceDetails WHERE SI_ID = " + SI_ID + " ORDER BY Line_No DESC");
                    int lastinvoiceLineNo = 0;
                    if (last_Value != null) lastinvoiceLineNo = Convert.ToInt32(last_Value);

                    foreach (DataGridViewRow row in dgvDespatchItems.Rows) //Cycles through all the rows to check for any orders that havent been despatched
                    {

                        tblSalesOrderHeaders tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32((row.Cells["OrderNo"]).Value));

                        if (!row.IsNewRow &&
                            (row.Cells["Despatched"] != null) &&
                            (row.Cells["DetailID"] != null) &&
                            (row.Cells["Despatched"].Value.ToString() != "True" &&
                            (row.Cells["InvoiceTo_Type"].Value.ToString() == newInvoiceHeader.InvoiceTo_Type) &&
                             (row.Cells["InvoiceTo_ID"].Value.ToString() == newInvoiceHeader.InvoiceTo_ID.ToString() &&
                             (row.Cells["DetailID"].Value.ToString() != "") &&
                             (row.Cells["DespatchQty"].Value != null && row.Cells["DespatchQty"].Value.ToString() != "0" && row.Cells["DespatchQty"].Value.ToString() != ""))
                             )
                            ) //Check if each invoice has a sales order no AND Check if each rows that has yet to be despatched AND matches POs on true or match the same PO and has not been despatched AND matches invoice To Type and ID
                        {
                            
                            //create a new invoice line and start filling it in...
                            tblSalesInvoiceDetails tblSalesInvoiceDetail;
                            tblSalesOrderDetails tblSalesOrderDetail;
                            lastinvoiceLineNo++;

                            tblSalesInvoiceDetail = new tblSalesInvoiceDetails();
                            tblSalesOrderDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32((row.Cells["DetailID"]).Value.ToString()));
                            tblSalesInvoiceDetail.SI_ID = newInvoiceHeader.SI_ID;
                            tblSalesInvoiceDetail.Line_No = lastinvoiceLineNo;
                            tblSalesInvoiceDetail.Description = tblSalesOrderDetail.Description;
                            tblSalesInvoiceDetail.Base_Price = tblSalesOrderDetail.Base_Price;
                            tblSalesInvoiceDetail.Unit_Price = tblSalesOrderDetail.Unit_Price;
                            tblSalesInvoiceDetail.Qty = Convert.ToDouble(row.Cells["DespatchQTY"].Value);
                            // Net price on this path is the plain product of unit price and
                            // quantity, with no rounding step.
                            tblSalesInvoiceDetail.Net_Price = tblSalesOrderDetail.Unit_Price * tblSalesInvoiceDetail.Qty;
                            tblSalesInvoiceDetail.Nominal_Code = tblSalesOrderDetail.Nominal_ID;
                            tblSalesInvoiceDetail.Product_Code = tblSalesOrderDetail.Product_Code;
                            tblSalesInvoiceDetail.Issue_Level = tblSalesOrderDetail.Issue_Level;
                            tblSalesInvoiceDetail.Notes = tblSalesOrderDetail.Internal_Notes;
                            tblSalesInvoiceDetail.External_Notes = tblSalesOrderDetail.External_Notes;
                            tblSalesInvoiceDetail.External_Reference = tblSalesOrderDetail.External_Reference;
                            tblSalesInvoiceDetail.TBA = tblSalesOrderDetail.TBA;
                            tblSalesInvoiceDetail.SOD_ID = tblSalesOrderDetail.Detail_ID;
                            tblSalesInvoiceDetail.PO_No = tblSalesOrderHeader.PO_No;
                            tblSalesInvoiceDetail.PO_IN = tblSalesOrderDetail.PO_Item_No;

                            tblSalesInvoiceDetail.VAT_Code = tblSalesOrderDetail.VAT_Code;

                            tblVATCodes tblVatCode;
                            tblVatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(tblSalesOrderDetail.VAT_Code);

                            if (tblVatCode == null) tblVatCode = new tblVATCodes();
                            tblSalesInvoiceDetail.VAT_Amount = (tblSalesInvoiceDetail.Net_Price / 100) * tblVatCode.Rate;
                            tblSalesInvoiceDetail.Unit_Price = tblSalesOrderDetail.Unit_Price;
                            tblSalesInvoiceDetail.UOM = tblSalesOrderDetail.UOM;
                            tblSalesInvoiceDetail.Gross_Value = tblSalesInvoiceDetail.Net_Price + tblSalesInvoiceDetail.VAT_Amount;

                            //check and record employee who did final quality check
                            object employeeID;
                            employeeID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Entered_By FROM tblSFDCEntries INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblSFDCEntries.PRO_ID WHERE tblProductionOrderHeaders.SO_Detail_ID = " + tblSalesOrderDetail.Detail_ID + " AND ISNULL(sub_PRO_ID,0) = 0 AND  tblSFDCEntries.Work_Centre='FINAL' AND tblSFDCEntries.Machine_No > 9999 ORDER BY tblSFDCEntries.Booking_Date DESC");
                            if (employeeID != null && ((int)employeeID) != 0) tblSalesInvoiceDetail.Final_Inspection_By = ((int)employeeID);

                            Session.DefaultSession.Save(tblSalesInvoiceDetail);

                            row.Cells["PN"].Value = tblSalesInvoiceDetail.SI_ID.ToString() + "/" + tblSalesInvoiceDetail.Line_No.ToString();
                            row.Cells["SO_Reference"].Value = "";
                            row.Cells["PO_IN"].Value = "";

                            row.Cells["SO_Reference"].Value = (tblSalesOrderDetail.SO_ID.ToString() + "/" + tblSalesOrderDetail.Line_No.ToString());
                            row.Cells["PO_IN"].Value = tblSalesOrderDetail.PO_Item_No == null ? "" : tblSalesOrderDetail.PO_Item_No;

                            row.Cells["Despatched"].Value = "True";


                            // Crediting subtracts: 10 despatched and 3 credited leaves 7, and the
                            // status becomes 'P/Processed'.
                            tblSalesOrderDetail.Despatched_Qty = invertQty ? tblSalesOrderDetail.Despatched_Qty + ((tblSalesInvoiceDetail.Qty) * (-1)) : tblSalesOrderDetail.Despatched_Qty + tblSalesInvoiceDetail.Qty;

                            if (tblSalesOrderDetail.Qty <= tblSalesOrderDetail.Despatched_Qty && !invertQty)
                            {
                                if (tblSalesOrderDetail.Status == "P/Processed")
                                {
                                    tblSalesOrderDetail.Status = "Despatched In Full";
                                }
                                else
                                {
                                    tblSalesOrderDetail.Status = "Despatched";
                                }

                                tblSalesOrderDetail.Last_SI_ID = newInvoiceHeader.SI_ID;

                            }
                            else
                            {
                                tblSalesOrderDetail.Status = "P/Processed";
                                tblSalesOrderDetail.Last_SI_ID = newInvoiceHeader.SI_ID;
                            }

                            Session.DefaultSession.Save(tblSalesOrderDetail);


                            //Despatching Stock
                            Stock_Engine StockEngine = new Stock_Engine(tblSalesOrderDetail.Product_Code + "+" + tblSalesOrderDetail.Issue_Level, tblSalesInvoiceDetail.Qty, "SalesInvoice", newInvoiceHeader.SI_ID, DateTime.Now, 0, "");
                            StockEngine.processAllocatedSalesOrderStock();

                                
                            //Handle Required Deliveries

                            double DespatchQty2 = tblSalesInvoiceDetail.Qty;


                            // Despatch matches quantity against open deliveries; crediting adds
                            // records instead.
                            if (invertQty == false) //Go through every delivery batch required and update qty_sent
                            {

                                XPCollection<tblSalesOrderRequiredDeliveries> colDeliverieToUpdate = new XPCollection<tblSalesOrderRequiredDeliveries>();
                                colDeliverieToUpdate.CriteriaString = "SOD_ID = " + tblSalesInvoiceDetail.SOD_ID;
                                colDeliverieToUpdate.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));

                                 
                                using (colDeliverieToUpdate)
                                {
                                    colDeliverieToUpdate.Load();

                                    foreach (tblSalesOrderRequiredDeliveries reqItem in colDeliverieToUpdate)
                                    {
                                        double remaining = reqItem.Qty - reqItem.Qty_Sent;

                                        // Deliveries already sent or invoiced only set PO_IN, so
                                        // the last such record visited sets it when no open one
                                        // follows.
                                        if (reqItem.Qty_Sent >= reqItem.Qty || reqItem.SI_ID != 0)
                                        {
                                            tblSalesInvoiceDetail.PO_IN = reqItem.PO_Item_No;
                                        }
                                        else
                                        {
                                            tblSalesInvoiceDetail.PO_IN = reqItem.PO_Item_No;
                                            row.Cells["PO_IN"].Value = reqItem.PO_Item_No == null ? "" : reqItem.PO_Item_No;



                                            #region Some Remainder
                                            if (DespatchQty2 < remaining)
                                            {
                                                //update current line
                                                reqItem.Qty_Sent = DespatchQty2;
                                                reqItem.Date_Sent = newInvoiceHeader.SI_Date;
                                                reqItem.SI_ID = newInvoiceHeader.SI_ID;
                                                reqItem.SI_Line_No = tblSalesInvoiceDetail.Line_No;
                                                reqItem.SID_ID = tblSalesInvoiceDetail.Detail_ID;

                                                double reqItemOriginalQty = reqItem.Qty;
                                                reqItem.Qty = DespatchQty2;
                                                reqItem.Save();

                                                //create new line with remainder qty
                                                tblSalesOrderRequiredDeliveries newReqItem = new tblSalesOrderRequiredDeliveries();
                                                newReqItem.Batch_No = reqItem.Batch_No;
                                                newReqItem.C_Of_A_No = reqItem.C_Of_A_No;
                                                newReqItem.C_of_C_No = reqItem.C_of_C_No;
                                                newReqItem.C_of_C_Not_Available = reqItem.C_of_C_Not_Available;
                                                newReqItem.Date_Required = reqItem.Date_Required;
                                                newReqItem.Production_Delivery_Date = reqItem.Production_Delivery_Date;
                                                newReqItem.Qty = reqItemOriginalQty - DespatchQty2;
                                                newReqItem.SOD_ID = reqItem.SOD_ID;

                                                Session.DefaultSession.Save(newReqItem);

                                                DespatchQty2 = 0;
                                                break;

                                            }
                                            #endregion

                                            #region full amount
                                            else
                                            {
                                                reqItem.Qty_Sent = reqItem.Qty_Sent + remaining;
                                                reqItem.Date_Sent = newInvoiceHeader.SI_Date;
                                                reqItem.SI_ID = newInvoiceHeader.SI_ID;
                                                reqItem.SI_Line_No = tblSalesInvoiceDetail.Line_No;
                                                reqItem.SID_ID = tblSalesInvoiceDetail.Detail_ID;

                                                reqItem.Save();
                                                DespatchQty2 = DespatchQty2 - remaining;
                                                if (DespatchQty2 <= 0)
                                                {
                                                    break;
                                                }

                                            }
                                            #endregion
                                        }

                                    }

                                    // Saved once more so the final PO_IN value is stored.
                                    tblSalesInvoiceDetail.Save();
                                }


                            }
                            else //add credit note request to required deliveries
                            {
                                // Crediting 3 adds a credit record of Qty -3 and Qty_Sent -3
                                // linked to this invoice line, plus a new open delivery of 3 dated
                                // on the invoice date.
                                tblSalesOrderRequiredDeliveries newCreditRequest = new tblSalesOrderRequiredDeliveries();

                                newCreditRequest.SOD_ID = tblSalesInvoiceDetail.SOD_ID;
                                newCreditRequest.Date_Required = newInvoiceHeader.SI_Date;
                                newCreditRequest.Date_Sent = dtpInvoicingDate.Value;
                                newCreditRequest.Qty = DespatchQty2 * -1;
                                newCreditRequest.Qty_Sent = DespatchQty2 * -1;
                                newCreditRequest.Credit_Note = true;
                                    
                                newCreditRequest.PO_Item_No = tblSalesOrderDetail.PO_Item_No;
                                newCreditRequest.SI_ID = newInvoiceHeader.SI_ID;
                                newCreditRequest.SI_Line_No = tblSalesInvoiceDetail.Line_No;
                                newCreditRequest.Save();


                                tblSalesOrderRequiredDeliveries newRequest = new tblSalesOrderRequiredDeliveries();

                                newRequest.SOD_ID = tblSalesInvoiceDetail.SOD_ID;
                                newRequest.Date_Required = newInvoiceHeader.SI_Date;
                                newRequest.PO_Item_No = tblSalesOrderDetail.PO_Item_No;
                                newRequest.Qty = DespatchQty2;

                                newRequest.Save();

                            }

                            row.Cells["Notified"].Value = "False";
                            row.DefaultCellStyle.BackColor = Color.HotPink;
                        }
                    }
                }

                // E-mails are raised here in both modes.
                raiseDespatchEmails();

            }

        }

        /// <summary>
        /// Button handler. Stops if any listed order is open in frmSalesOrders, then either creates
        /// new invoices, one per group of rows, or appends rows to the locked invoice, and finally
        /// raises despatch e-mails unless crediting.
        /// </summary>
        private void btnDespatchItems_Click(object sender, EventArgs e)
        {
            bool triggerExit = false;

            //Checks if sales order is not open by anyone else first
            foreach (DataGridViewRow x in dgvDespatchItems.Rows)
            {
                // Convert.ToString of the new row's null OrderNo gives empty text, so TryParse
                // fails and 0 is checked; a non-numeric order number is treated the same way.
                string usersOpenDespatchOrders = Common.getFormUsageString("frmSalesOrders", int.TryParse(Convert.ToString(x.Cells["OrderNo"].Value), out int usageOrderNo) ? usageOrderNo : 0, true);

                //if users found, alert and prevent Despatching
                if (usersOpenDespatchOrders.Length > 0)
                {
                    MessageBox.Show("The dispatch request has been stopped! Please make sure all orders being dispatched are closed by all users first. " +
                        System.Environment.NewLine + "The following users currently have Sales Order " + x.Cells["OrderNo"].Value +
                        " open. " + System.Environment.NewLine + System.Environment.NewLine + usersOpenDespatchOrders);


                    // Every open order is reported before the run stops.
                    triggerExit = true;
                }
            }



            if (!triggerExit) //Do if none of the Sales Orders are open by anyone else
            {

                if (SI_ID == 0) //If no invoice is locked make a new one for each SO line being despatched
                {
                    //get the Default_Inovoice_Header_Notes from tblGlobalSettings
                    tblGlobalSettings HeaderNotes = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_Invoice_Header_Notes");
                    string headerNotes = "";
                    if (HeaderNotes != null) headerNotes = HeaderNotes.StringValue;

                    // Rows are visited top to bottom. The first eligible row of each group creates
                    // the invoice, and addSalesInvoiceLines marks the whole group 'True' so later
                    // iterations skip it. Example: rows for customer A on PO1, A on PO2 and B on
                    // PO1 give three invoices, or two if A consolidates POs.
                    foreach (DataGridViewRow row in dgvDespatchItems.Rows) //Cycles through all the rows to check for any orders that havent been despatched
                    {

                        // Eligible rows have a DetailID from an Item No lookup or auto-load, order
                        // and item numbers, and a despatch qty that is neither empty nor the text
                        // '0'.
                        if (!row.IsNewRow &&
                            (row.Cells["Despatched"] != null) &&
                            (row.Cells["Despatched"].Value.ToString() != "True") &&
                            row.Cells["DetailID"] != null &&
                            row.Cells["DetailID"].Value.ToString() != "" &&
                            (row.Cells["OrderNo"].Value.ToString() != "" &&
                            row.Cells["ItemNo"].Value.ToString() != "" &&
                            (row.Cells["DespatchQty"].Value != null && row.Cells["DespatchQty"].Value.ToString() != "0" && row.Cells["DespatchQty"].Value.ToString() != ""))
                            )
                        {

                            string SODetailPONo = "";
                                                      
                            // PO and InvoiceTo are read from the grid row, while the header below
                            // takes its values from the order header.
                            SODetailPONo = row.Cells["PO_No"].Value.ToString();
                            string lastInvoiceTo_Type = row.Cells["InvoiceTo_Type"].Value.ToString();
                            string lastInvoiceTo_ID = row.Cells["InvoiceTo_ID"].Value.ToString();

                            tblSalesInvoiceHeaders newInvoice = new tblSalesInvoiceHeaders();
                            tblSalesOrderHeaders tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32((row.Cells["OrderNo"]).Value));

                            // Only the date part of the picker is kept.
                            newInvoice.SI_Date = dtpInvoicingDate.Value.Date;
                            newInvoice.PO_No = tblSalesOrderHeader.PO_No;
                            newInvoice.Reference = tblSalesOrderHeader.Reference;
                            newInvoice.SO_ID = tblSalesOrderHeader.SO_ID;
                            newInvoice.SI_Company = tblSalesOrderHeader.SO_Company;
                            newInvoice.SI_Rep_Code = tblSalesOrderHeader.SO_Rep_Code;
                            newInvoice.SI_Client = tblSalesOrderHeader.SO_Client;
                            // The internal contact is the signed-in user from frmShell.User_ID.
                            newInvoice.Internal_Contact = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(frmShell.User_ID));
                            newInvoice.InvoiceTo_Type = tblSalesOrderHeader.InvoiceTo_Type;
                            newInvoice.InvoiceTo_ID = tblSalesOrderHeader.InvoiceTo_ID;
                            newInvoice.DeliverTo_Type = tblSalesOrderHeader.DeliverTo_Type;
                            newInvoice.DeliverTo_ID = tblSalesOrderHeader.DeliverTo_ID;
                            newInvoice.Typed_Address = tblSalesOrderHeader.Typed_Address;
                            newInvoice.Typed_Address_Invoice = tblSalesOrderHeader.Typed_Address_Invoice;
                            newInvoice.InvoiceToContact_ID = tblSalesOrderHeader.InvoiceToContact_ID;
                            newInvoice.DeliverToContact_ID = tblSalesOrderHeader.DeliverToContact_ID;
                            newInvoice.DeliveryTime = tblSalesOrderHeader.DeliveryTime;
                            newInvoice.Internal_Notes = tblSalesOrderHeader.Internal_Notes;
                           

                            // External notes come from the order only when the global setting
                            // allows; otherwise they start empty and only the default header notes
                            // are used.
                            if (Common.getGlobalSetting("Copy External Notes From Sales Order To Sales Invoice").BoolValue)
                            {
                                newInvoice.External_Notes = tblSalesOrderHeader.External_Notes;
                            }

                            if (newInvoice.SI_Company.Company_ID != 0 && newInvoice.SI_Company.Prefered_SI_Trans_Method != null)
                            {
                                newInvoice.Transmission_Method = newInvoice.SI_Company.Prefered_SI_Trans_Method.ToString();
                            }


                            // Default header notes are appended on a new line after any copied
                            // notes, or used alone when there are none.
                            if (newInvoice.External_Notes == null || newInvoice.External_Notes.Trim() == "")
                            {
                                newInvoice.External_Notes = headerNotes;
                            }
                            else
                            {
                                newInvoice.External_Notes = newInvoice.External_Notes + Environment.NewLine + headerNotes;
                            }

                            newInvoice.Private = tblSalesOrderHeader.Private;
                            newInvoice.Currency = tblSalesOrderHeader.Currency;
                            newInvoice.Conversion_Rate = tblSalesOrderHeader.Conversion_Rate;
                            newInvoice.Created_By = Convert.ToInt32(frmShell.User_ID);
                            newInvoice.Created_On = DateTime.Now;
                            newInvoice.Hide_Total = tblSalesOrderHeader.Hide_Total;
                            newInvoice.Invoice_Open = true;
                            // Carriage fields are filled here, before the printability test below
                            // reads Carriage_Charged and Carriage_Cost.
                            CarriageAlreadyCharged.CopyOntoNewInvoice(tblSalesOrderHeader, newInvoice);
                            //if Carriage to be charged Carriage still needs to be calculated and filled.

                            newInvoice.Able_To_Print = true;

                            // A 'Verbal' PO, or carriage charged with no cost yet, makes the
                            // invoice unprintable; TBA lines can also switch it off after the
                            // lines are added.
                            if (newInvoice.PO_No == "Verbal")
                            {
                                newInvoice.Able_To_Print = false;
                            }
                            else if (newInvoice.Carriage_Charged && newInvoice.Carriage_Cost == 0)
                            {
                                newInvoice.Able_To_Print = false;
                            }

                            // The due date comes from the company's terms; with no company it
                            // equals the invoice date.
                            if (newInvoice.SI_Company.Company_ID != 0)
                            {
                                newInvoice.Due_Date = Common.getSalesInvoiceDueDate(newInvoice.SI_Company.Company_ID, newInvoice.SI_Date, newInvoice.SI_Company);
                            }
                            else
                            {
                                newInvoice.Due_Date = newInvoice.SI_Date;
                            }

                            // Saved before lines are added so its SI_ID exists for each line and
                            // delivery record.
                            Session.DefaultSession.Save(newInvoice);



                            //check if any orders exist for this company with the same PO no
                            bool consolidateDifferentPO = false;

                            //if its an address, Consolidate_Customer_POs will always be false
                            if (newInvoice.InvoiceTo_Type == "Company")
                            {
                                // The scalar is compared as text: a SQL bit of 1 comes back as a
                                // bool whose ToString is 'True'.
                                consolidateDifferentPO = Session.DefaultSession.ExecuteScalar("SELECT ISNULL(Consolidate_Customer_POs, 0) FROM tblCompanies WHERE Company_ID = " + newInvoice.InvoiceTo_ID).ToString().ToUpper() == "TRUE" ? true : false;

                            }

                            //create a new invoice line for every appropriate sales order
                            bool unableToPrint; 
                            bool ccRequired;

                            
                            addSalesInvoiceLines(newInvoice, 0, SODetailPONo, consolidateDifferentPO, out unableToPrint, out ccRequired);
                            


                            #region auto filling CC

                            //auto Filling cofc details
                            if (ccRequired)
                            {
                                // One C of C details record per invoice, with fixed Numbering and
                                // Condition values and the inspector from the 'Default CC
                                // Inspector' setting when present.
                                tblGlobalSettings defaultCCinspector = Common.getGlobalSetting("Default CC Inspector");

                                tblSalesInvoiceCCDetails cofcItem = new tblSalesInvoiceCCDetails();

                                cofcItem.SI_ID = newInvoice.SI_ID;
                                cofcItem.Numbering = "Etched";
                                cofcItem.Condition = "Finished";
                                if (defaultCCinspector != null) cofcItem.Inspected_By = defaultCCinspector.IntValue;
                                cofcItem.Save();

                            }
                            #endregion

                            //change this invoice to unprintable if any relevant line is unprintable now
                            if (unableToPrint && newInvoice.Able_To_Print == true)
                            {
                                newInvoice.Able_To_Print = false;
                                newInvoice.Save();
                            }

                        }



                    }
                }
                else //if invoice is pores, add lines to that invoice
                {
                    // Locked-invoice path: matching rows are appended to invoice SI_ID.
                    tblSalesInvoiceHeaders newInvoiceHeader = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(SI_ID);


                    object last_Value = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Line_No FROM tblSalesInvoiceDetails WHERE SI_ID = " + SI_ID + " ORDER BY Line_No DESC");
                    int lastinvoiceLineNo = 0;
                    if (last_Value != null) lastinvoiceLineNo = Convert.ToInt32(last_Value);

                    bool unableToPrint;
                    bool ccRequired;

                    // consolidateDifferentPO is passed as true, so the header's PO_No never
                    // filters. Only rows whose InvoiceTo_Type and InvoiceTo_ID match the locked
                    // invoice are added; the rest stay undespatched in the grid. No C of C record
                    // is created on this path.
                    addSalesInvoiceLines(newInvoiceHeader, lastinvoiceLineNo, newInvoiceHeader.PO_No, true, out unableToPrint, out ccRequired);

                    //change this invoice to unprintable if any relevant line is unprintable now
                    if (unableToPrint && newInvoiceHeader.Able_To_Print == true)
                    {
                        newInvoiceHeader.Able_To_Print = false;
                        newInvoiceHeader.Save();
                    }
                }

                // E-mails go out only for despatches, never for credits.
                if(!invertQty) raiseDespatchEmails();

            }
        }
        /// <summary>
        /// Adds an invoice line for each undespatched grid row that matches the header's InvoiceTo
        /// and the PO rule, numbering from currentLineNo + 1, and updates the order line and its
        /// deliveries. unableToPrint reports any TBA line and ccRequired any C of C line, for the
        /// caller to apply to the header. Each processed row gets Despatched 'True', which keeps it
        /// from a second invoice, and Notified 'False', which queues it for e-mail.
        /// </summary>
        private void addSalesInvoiceLines(tblSalesInvoiceHeaders newInvoiceHeader, int currentLineNo, string poNo, bool consolidateDifferentPO, out bool unableToPrint, out bool ccRequired)
        {
            int tempLineNo = currentLineNo;
            unableToPrint = false;
            ccRequired = false;

            foreach (DataGridViewRow row2 in dgvDespatchItems.Rows) //Cycles through all the rows to check for other orders that havent been despatched that have the same PO Number of the current invoice. This is for consolidate PO Runs.
            {

                // InvoiceTo_ID is compared as text with the header's ID turned into a string. The
                // PO must equal poNo unless consolidateDifferentPO is set.
                if (!row2.IsNewRow &&
                    (row2.Cells["Despatched"] != null) &&
                    (row2.Cells["DetailID"] != null) &&
                    (row2.Cells["Despatched"].Value.ToString() != "True") &&
                    ((row2.Cells["InvoiceTo_Type"].Value.ToString() == newInvoiceHeader.InvoiceTo_Type) &&
                   (row2.Cells["InvoiceTo_ID"].Value.ToString() == newInvoiceHeader.InvoiceTo_ID.ToString() &&
                    row2.Cells["DetailID"].Value.ToString() != "" &&
                    (row2.Cells["DespatchQty"].Value != null && row2.Cells["DespatchQty"].Value.ToString() != "0" && row2.Cells["DespatchQty"].Value.ToString() != "")) &&
                    (row2.Cells["PO_No"].Value.ToString() == poNo || consolidateDifferentPO))
                    )
                {


                    tempLineNo++;

                    //create a new line in DevEx
                    tblSalesInvoiceDetails newSIDetail = new tblSalesInvoiceDetails();
                    // DetailID was filled from the sales order line when the row was looked up or
                    // auto-loaded.
                    tblSalesOrderDetails forOortDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32((row2.Cells["DetailID"]).Value.ToString()));

                    newSIDetail.SI_ID = newInvoiceHeader.SI_ID;
                    newSIDetail.Line_No = tempLineNo;

                    newSIDetail.Description = forOortDetail.Description;
                    newSIDetail.Base_Price = forOortDetail.Base_Price;
                    newSIDetail.Unit_Price = forOortDetail.Unit_Price;
                    // The quantity comes from the DespatchQty cell; the grid's lookup of cells by
                    // column name ignores case.
                    newSIDetail.Qty = Convert.ToDouble((row2.Cells["DespatchQTY"]).Value);
                    // Rounded to 2 places with halves away from zero: unit 0.125 and qty 3 give
                    // 0.375, stored as 0.38.
                    newSIDetail.Net_Price = Math.Round((forOortDetail.Unit_Price * newSIDetail.Qty), 2, MidpointRounding.AwayFromZero);
                    newSIDetail.Nominal_Code = forOortDetail.Nominal_ID;
                    newSIDetail.Product_Code = forOortDetail.Product_Code;
                    newSIDetail.Issue_Level = forOortDetail.Issue_Level;
                    newSIDetail.Notes = forOortDetail.Internal_Notes;
                    newSIDetail.External_Notes = forOortDetail.External_Notes;
                    newSIDetail.External_Reference = forOortDetail.External_Reference;
                    newSIDetail.TBA = forOortDetail.TBA;
                    newSIDetail.SOD_ID = forOortDetail.Detail_ID;
                    newSIDetail.PO_No = row2.Cells["PO_No"].Value.ToString();

                    // Rewritten so the e-mail table shows SO_ID/Line_No, for example 500/3, and
                    // the line's PO item number or empty text.
                    row2.Cells["SO_Reference"].Value = "";
                    row2.Cells["PO_IN"].Value = "";

                    row2.Cells["SO_Reference"].Value = (forOortDetail.SO_ID.ToString() + "/" + forOortDetail.Line_No.ToString());
                    row2.Cells["PO_IN"].Value = forOortDetail.PO_Item_No == null ? "" : forOortDetail.PO_Item_No;


                    // Any one C of C line is enough for the caller to create the invoice's C of C
                    // record.
                    if (forOortDetail.C_of_C) ccRequired = true;


                    if (newSIDetail.TBA == true)
                    {
                        unableToPrint = true;
                    }

                    newSIDetail.VAT_Code = forOortDetail.VAT_Code;

                    tblVATCodes tblVatCode;
                    tblVatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(forOortDetail.VAT_Code);

                    if (tblVatCode == null) tblVatCode = new tblVATCodes();
                    // VAT is a percentage of net: net 200 at rate 20 gives 40, and gross 240. A
                    // missing VAT code uses a new unsaved tblVATCodes so Rate can still be read.
                    newSIDetail.VAT_Amount = (newSIDetail.Net_Price / 100) * tblVatCode.Rate;
                    newSIDetail.Unit_Price = forOortDetail.Unit_Price;
                    newSIDetail.UOM = forOortDetail.UOM;
                    newSIDetail.Gross_Value = newSIDetail.Net_Price + newSIDetail.VAT_Amount;

                    //check and record employee who did final quality check
                    object employeeID;
                    // Takes Entered_By of the latest FINAL work-centre booking on production
                    // orders for this sales order line, limited by the sub_PRO_ID and Machine_No
                    // filters; no match or 0 leaves Final_Inspection_By unset.
                    employeeID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Entered_By FROM tblSFDCEntries INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblSFDCEntries.PRO_ID WHERE tblProductionOrderHeaders.SO_Detail_ID = " + forOortDetail.Detail_ID + " AND ISNULL(sub_PRO_ID,0) = 0 AND  tblSFDCEntries.Work_Centre='FINAL' AND tblSFDCEntries.Machine_No > 9999 ORDER BY tblSFDCEntries.Booking_Date DESC");
                    if (employeeID != null && ((int)employeeID) != 0) newSIDetail.Final_Inspection_By = ((int)employeeID);

                    // A stored multiplier of 0 is written as 1.
                    newSIDetail.Custom_Multiplier = forOortDetail.Custom_Multiplier == 0 ? 1 : forOortDetail.Custom_Multiplier;

                    // Saved before the delivery records are updated, because they copy its
                    // Detail_ID into SID_ID.
                    Session.DefaultSession.Save(newSIDetail);

                    // SI_ID/Line_No for the e-mail table; when the line is later split, PN keeps
                    // the first line's number.
                    row2.Cells["PN"].Value = newSIDetail.SI_ID.ToString() + "/" + newSIDetail.Line_No.ToString();

                    row2.Cells["Despatched"].Value = "True";

                    // Despatching adds and crediting subtracts: 6 despatched plus 4 gives 10,
                    // while 6 minus a credit of 4 gives 2.
                    forOortDetail.Despatched_Qty = invertQty ? forOortDetail.Despatched_Qty + ((newSIDetail.Qty) * (-1)) : forOortDetail.Despatched_Qty + newSIDetail.Qty;

                    // Once the order qty is reached, a line that was part-processed becomes
                    // 'Despatched In Full' and any other becomes 'Despatched'. Every other case,
                    // including every credit, becomes 'P/Processed'.
                    if (forOortDetail.Qty <= forOortDetail.Despatched_Qty && !invertQty) //When inverting, we don't update this value.
                    {

                        if (forOortDetail.Status == "P/Processed")
                        {
                            forOortDetail.Status = "Despatched In Full";
                        }
                        else
                        {
                            forOortDetail.Status = "Despatched";
                        }

                        forOortDetail.Last_SI_ID = newInvoiceHeader.SI_ID;

                    }
                    else
                    {
                        forOortDetail.Status = "P/Processed";
                        forOortDetail.Last_SI_ID = newInvoiceHeader.SI_ID;
                    }

                    Session.DefaultSession.Save(forOortDetail);


                    //Despatching Delivery Note Info

                    double DespatchQty2 = newSIDetail.Qty;


                    // Despatch: the quantity is matched against open required deliveries, which
                    // can split this line into several.
                    if (invertQty == false) //Go through every delivery batch required and update qty_sent
                    {


                        int lastLineNo = updateRequiredDeliveries(newSIDetail, newInvoiceHeader, row2, tblVatCode.Rate);

                        if (lastLineNo != tempLineNo)
                        {
                            tempLineNo = lastLineNo;
                        }


                    }
                    else //add credit note request to required deliveries
                    {
                        // Credit: instead of matching deliveries, two records are added. Crediting
                        // 3 writes a credit record of Qty -3 and Qty_Sent -3 linked to this
                        // invoice line, plus a new open delivery of 3 dated on the invoice date.
                        tblSalesOrderRequiredDeliveries newCreditRequest = new tblSalesOrderRequiredDeliveries();

                        newCreditRequest.SOD_ID = newSIDetail.SOD_ID;
                        newCreditRequest.Date_Required = newInvoiceHeader.SI_Date;
                        newCreditRequest.Date_Sent = dtpInvoicingDate.Value;
                        newCreditRequest.Qty = DespatchQty2 * -1;
                        newCreditRequest.Qty_Sent = DespatchQty2 * -1;
                        newCreditRequest.Credit_Note = true;

                        newCreditRequest.PO_Item_No = forOortDetail.PO_Item_No;
                        newCreditRequest.SI_ID = newInvoiceHeader.SI_ID;
                        newCreditRequest.SI_Line_No = newSIDetail.Line_No;
                        newCreditRequest.SID_ID = newSIDetail.Detail_ID;
                        newCreditRequest.Save();


                        tblSalesOrderRequiredDeliveries newRequest = new tblSalesOrderRequiredDeliveries();

                        newRequest.SOD_ID = newSIDetail.SOD_ID;
                        newRequest.Date_Required = newInvoiceHeader.SI_Date;
                        newRequest.PO_Item_No = forOortDetail.PO_Item_No;
                        newRequest.Qty = DespatchQty2;

                        newRequest.Save();

                    }


                    // Notified 'False' queues the row for raiseDespatchEmails; HotPink shows it as
                    // processed.
                    row2.Cells["Notified"].Value = "False";
                    row2.DefaultCellStyle.BackColor = Color.HotPink;
                }
            }
            
        }
        /// <summary>
        /// Allocates an invoice line's quantity to its order line's required deliveries, earliest
        /// Date_Required first, and returns the Line_No of the last invoice line used. Only
        /// deliveries not fully sent and not yet invoiced take quantity. A delivery larger than
        /// what is left is split; a quantity larger than a delivery cuts the line to that delivery
        /// and carries on with a new line from createExtraLineItem, repriced with vatRate.
        /// </summary>
        private int updateRequiredDeliveries(tblSalesInvoiceDetails newSIDetail, tblSalesInvoiceHeaders newInvoice, DataGridViewRow dgvRow, double vatRate)
        {
            double dispQty = newSIDetail.Qty;

            XPCollection<tblSalesOrderRequiredDeliveries> colDeliverieToUpdate = new XPCollection<tblSalesOrderRequiredDeliveries>();
            colDeliverieToUpdate.CriteriaString = "SOD_ID = " + newSIDetail.SOD_ID;
            colDeliverieToUpdate.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));


            using (colDeliverieToUpdate)
            {
                colDeliverieToUpdate.Load();

                foreach (tblSalesOrderRequiredDeliveries reqItem in colDeliverieToUpdate)
                {
                    // Outstanding on this delivery: required 10 with 3 already sent leaves 7.
                    double remaining = reqItem.Qty - reqItem.Qty_Sent;

                    if (reqItem.Qty_Sent < reqItem.Qty && reqItem.SI_ID == 0)
                    {
                        // The line's PO_IN and the row's PO_IN cell follow the delivery currently
                        // being filled.
                        newSIDetail.PO_IN = reqItem.PO_Item_No;
                        dgvRow.Cells["PO_IN"].Value = reqItem.PO_Item_No == null ? "" : reqItem.PO_Item_No;

                        newSIDetail.Save();


                        #region Some Remainder
                        // Split: with nothing sent on a delivery of 10 and 4 to despatch, this
                        // record becomes Qty 4, Qty_Sent 4, linked to the invoice line, and a new
                        // open record of 6 is added with the same batch, certificate numbers,
                        // dates and PO item number. All quantity is allocated, so the loop stops.
                        if (dispQty < remaining)
                        {
                            //update current line
                            reqItem.Qty_Sent = dispQty;
                            reqItem.Date_Sent = newInvoice.SI_Date;
                            reqItem.SI_ID = newInvoice.SI_ID;
                            reqItem.SI_Line_No = newSIDetail.Line_No;
                            reqItem.SID_ID = newSIDetail.Detail_ID;
                            double reqItemOriginalQty = reqItem.Qty;
                            reqItem.Qty = dispQty;
                            reqItem.Save();

                            //create new line with remainder qty
                            tblSalesOrderRequiredDeliveries newReqItem = new tblSalesOrderRequiredDeliveries();
                            newReqItem.Batch_No = reqItem.Batch_No;
                            newReqItem.C_Of_A_No = reqItem.C_Of_A_No;
                            newReqItem.C_of_C_No = reqItem.C_of_C_No;
                            newReqItem.C_of_C_Not_Available = reqItem.C_of_C_Not_Available;
                            newReqItem.Date_Required = reqItem.Date_Required;
                            newReqItem.Production_Delivery_Date = reqItem.Production_Delivery_Date;
                            newReqItem.Qty = reqItemOriginalQty - dispQty;
                            newReqItem.PO_Item_No = reqItem.PO_Item_No;
                            newReqItem.SOD_ID = reqItem.SOD_ID;

                            Session.DefaultSession.Save(newReqItem);

                            dispQty = 0;
                            break;

                        }
                        #endregion

                        #region full amount
                        else
                        {

                            newSIDetail.PO_IN = reqItem.PO_Item_No;
                            newSIDetail.Save();

                            // Full: the delivery is marked sent in full and linked to this invoice
                            // line; the leftover passes to the next delivery.
                            reqItem.Qty_Sent = reqItem.Qty_Sent + remaining;
                            reqItem.Date_Sent = newInvoice.SI_Date;
                            reqItem.SI_ID = newInvoice.SI_ID;
                            reqItem.SI_Line_No = newSIDetail.Line_No;
                            reqItem.SID_ID = newSIDetail.Detail_ID;
                            reqItem.Save();
                            

                            //Overshippage is not allowed, so the next line must be reduced. 
                            dispQty = dispQty - remaining;

                            // When the quantity is used up exactly, no extra line is made.
                            if (dispQty <= 0)
                            {
                                break;
                            }
                            else
                            {
                                //Change the inv line to account for cancelled qty
                                newSIDetail.Qty = reqItem.Qty_Sent;
                                newSIDetail.Net_Price = Math.Round((newSIDetail.Unit_Price * newSIDetail.Qty), 2, MidpointRounding.AwayFromZero);
                                newSIDetail.VAT_Amount = (newSIDetail.Net_Price / 100) * vatRate;
                                newSIDetail.Gross_Value = newSIDetail.Net_Price + newSIDetail.VAT_Amount;
                                newSIDetail.Save();
                                
                                //create next invoice line item and start process over.
                                newSIDetail = createExtraLineItem(newSIDetail, dispQty, vatRate);

                            }
                        }
                        #endregion
                    }
                }
            }

            // With no open deliveries the loop does nothing and the original line number comes
            // back.
            return newSIDetail.Line_No;
        }
        /// <summary>
        /// Copies an invoice line into a new saved line numbered one higher, for quantity qty, with
        /// net, VAT and gross recalculated. Example: unit 4.00, qty 2 and rate 20 give net 8.00,
        /// VAT 1.60 and gross 9.60.
        /// </summary>
        private tblSalesInvoiceDetails createExtraLineItem(tblSalesInvoiceDetails detail, double qty, double vatRate)
        {
            tblSalesInvoiceDetails newSIDetail = new tblSalesInvoiceDetails();

            newSIDetail.SI_ID = detail.SI_ID;
            // The caller continues numbering from this line's number, so lines stay consecutive.
            newSIDetail.Line_No = detail.Line_No + 1;

            newSIDetail.Description = detail.Description;
            newSIDetail.Base_Price = detail.Base_Price;
            newSIDetail.Unit_Price = detail.Unit_Price;
            newSIDetail.Qty = qty;
            newSIDetail.Net_Price = Math.Round((detail.Unit_Price * newSIDetail.Qty), 2, MidpointRounding.AwayFromZero);

            newSIDetail.Nominal_Code = detail.Nominal_Code;
            newSIDetail.Product_Code = detail.Product_Code;
            newSIDetail.Issue_Level = detail.Issue_Level;
            newSIDetail.Notes = detail.Notes;
            newSIDetail.External_Notes = detail.External_Notes;
            newSIDetail.External_Reference = detail.External_Reference;
            newSIDetail.TBA = detail.TBA;
            newSIDetail.SOD_ID = detail.SOD_ID;
            newSIDetail.PO_No = detail.PO_No;
            newSIDetail.PO_IN = detail.PO_IN;
            newSIDetail.VAT_Code = detail.VAT_Code;
            newSIDetail.Final_Inspection_By = detail.Final_Inspection_By;
            newSIDetail.Final_Inspection_By_Name = detail.Final_Inspection_By_Name;

            newSIDetail.VAT_Amount = (newSIDetail.Net_Price / 100) * vatRate;
            newSIDetail.Unit_Price = detail.Unit_Price;
            newSIDetail.UOM = detail.UOM;
            newSIDetail.Gross_Value = newSIDetail.Net_Price + newSIDetail.VAT_Amount;

            Session.DefaultSession.Save(newSIDetail);
            
            return newSIDetail;
        }
        #endregion
        #region Load up orders automatically

        /// <summary>
        /// This method looks for the despatch order and gets appropriate item info from there.
        /// </summary>
        private void autoLoadDispatchList()
        {
            //Find Orders that are ready for despatch
            XPCollection<tblSalesOrderDetails> SODetails = new XPCollection<tblSalesOrderDetails>();
            // Loads every uncancelled line in 'Ready For Despatch', ordered by order then line
            // number so rows appear grouped by order. It runs on the background worker's thread.
            SODetails.CriteriaString = "Status = 'Ready For Despatch' AND ISNULL(Cancelled,0) = 0";
            SODetails.Sorting.Add(new SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            SODetails.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));



            using (SODetails)
            {

                SODetails.Load();

                foreach (tblSalesOrderDetails sod in SODetails)
                {

                    //create a row
                    DataGridViewRow newRow = new DataGridViewRow();
                    // CreateCells gives the row one cell per grid column, so the numeric indices
                    // below follow the designer's column order: 0 OrderNo, 1 ItemNo, 2 OrderQTY, 4
                    // QtyLeft, 5 Customer, 6 ProductCode, 7 IssueLevel, 8 ProductDescription, 9
                    // PRO_Delivery_Date, 10 PO_No, 12 CC, 18 InvoiceTo_ID, 19 InvoiceTo_Type, 20
                    // Despatched, 21 DetailID, 22 OriginalQtyLeft. Reordering the columns changes
                    // what these write.
                    newRow.CreateCells(dgvDespatchItems);

                    //add in the data
                    newRow.Cells[1].Value = sod.Line_No;
                    newRow.Cells[Unit_Value.Index].Value = sod.Unit_Price;
                    newRow.Cells[2].Value = sod.Qty;
                    newRow.Cells[6].Value = sod.Product_Code;
                    newRow.Cells[8].Value = sod.Description;
                    newRow.Cells[7].Value = sod.Issue_Level;
                    newRow.Cells[21].Value = sod.Detail_ID;
                    newRow.Cells[20].Value = "False";
                    newRow.Cells[0].Value = sod.SO_ID;
                    // Both start at order qty minus despatched qty. DespatchQty and Notified stay
                    // empty, so a row is invoiced only after a despatch qty is entered.
                    newRow.Cells[22].Value = sod.Qty - sod.Despatched_Qty;
                    newRow.Cells[4].Value = sod.Qty - sod.Despatched_Qty;
                    newRow.Cells[12].Value = sod.C_of_C;

                    // taxData holds the Production_Delivery_Date of the open delivery with the
                    // latest required date, written to column 9; both results are null when the
                    // line has no open delivery.
                    object taxData = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries WHERE ISNULL(SI_ID,0) = 0 AND SOD_ID = " + sod.Detail_ID.ToString() + " ORDER BY Date_Required DESC");
                    object poItemNo = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_Item_No FROM tblSalesOrderRequiredDeliveries WHERE ISNULL(SI_ID,0) = 0 AND SOD_ID = " + sod.Detail_ID.ToString() + " ORDER BY Date_Required DESC");
                    // Counts every delivery record of the line; more than one marks the row MD and
                    // tints it.
                    object multiDeliver = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + sod.Detail_ID.ToString());

                    newRow.Cells[9].Value = taxData != null ? taxData : null;                   
                    newRow.Cells[PO_IN.Index].Value = poItemNo != null ? poItemNo : null;

                    if (Convert.ToInt32(multiDeliver) > 1)
                    {
                        newRow.Cells[MD.Index].Value = true;
                        newRow.DefaultCellStyle.BackColor = frmShell.color5;
                    }
                    else
                    {
                        // A line with one or no delivery keeps the grid's default row colour.
                        newRow.Cells[MD.Index].Value = false;
                    }


                    //select the sales order series from tblsalesorderheaders which is need for adding orders to the invoice header. 
                    tblSalesOrderHeaders tblSalesOrderHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(sod.SO_ID);

                    // Lines whose order header is not found are never added to the grid.
                    if (tblSalesOrderHeader != null) //leave this if in just in case no SO is found for a specific detail
                    {

                        //add in the common data across the whole SO - header
                        newRow.Cells[10].Value = tblSalesOrderHeader.PO_No;

                        //Adding Customer Information to use for Email Notifications
                        newRow.Cells[19].Value = tblSalesOrderHeader.InvoiceTo_Type;
                        newRow.Cells[18].Value = tblSalesOrderHeader.InvoiceTo_ID;


                        string invoiceToString = "";


                        //These will be the two ways of specifying where an SO goes to at the moment
                        switch (tblSalesOrderHeader.InvoiceTo_Type)
                        {
                            case "Company":

                                invoiceToString = getCompanyName(tblSalesOrderHeader.InvoiceTo_ID);

                                break;

                            case "Contact":

                                invoiceToString = getContactName(tblSalesOrderHeader.InvoiceTo_ID);

                                break;

                        }

                        newRow.Cells[5].Value = invoiceToString;

                        // Added through AddDGVRow, which moves the call onto the UI thread.
                        AddDGVRow(newRow);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Returns the company's name, or empty text when no company has that ID; the true argument
        /// forces a database read instead of a cached object.
        /// </summary>
        private string getCompanyName(int companyID)
        {
            tblCompanies company = Session.DefaultSession.GetObjectByKey <tblCompanies>(companyID, true);

            if (company != null)
            {
                return company.Company_Name;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Joins Title, Fornames and Surname with single spaces, so a missing part leaves its space
        /// behind; empty text when no contact has that ID.
        /// </summary>
        private string getContactName(int contactID)
        {
            tblContacts contact = Session.DefaultSession.GetObjectByKey<tblContacts>(contactID, true);

            if (contact != null)
            {
                return contact.Title + " " + contact.Fornames + " " + contact.Surname;
            }
            else
            {
                return "";
            }

        }


        #endregion

        private void dgvDespatchItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void frmDespatchItems_Load(object sender, EventArgs e)
        {
            // The key label gets the same colour as multi-delivery rows, so it explains that tint.
            this.lblKey1.BackColor = frmShell.color5;

            // Credit mode relabels the button and the quantity column; the logic switches on
            // invertQty elsewhere.
            if (invertQty)
            {
                btnDespatchItems.Text = "Credit Items";
                DespatchQty.HeaderText = "Cred. Qty";
            }

        }

        /// <summary>
        /// Runs after the form is first displayed, so the wait panel is on screen while the list
        /// loads.
        /// </summary>
        private void frmDespatchItems_Shown(object sender, EventArgs e)
        {
            if (aLoad)
            {
                // Centres the panel: form width 1188 and panel width 272 give x = 594 - 136 = 458.
                System.Drawing.Point p = new System.Drawing.Point(this.Width / 2 - pnlPleaseWait.Width / 2, this.Height / 2 - pnlPleaseWait.Height / 2);
                pnlPleaseWait.Location = p;
                //Make the please wait panel visible.
                pnlPleaseWait.Visible = true;

                // The load runs on a worker thread so the form stays responsive.
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread; both calls reach controls only through their Invoke wrappers,
        /// and the wait panel is hidden from here once loading ends.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            autoLoadDispatchList();
            hideLoadingPanel();
        }

        /// <summary>
        /// Signature for marshalling AddDGVRow through Control.Invoke.
        /// </summary>
        delegate void AddDGVRowDelegate(DataGridViewRow row);

        /// <summary>
        /// Called from the worker thread, it re-invokes itself on the grid's UI thread and returns.
        /// Invoke waits until the row is added, so rows keep the load order.
        /// </summary>
        void AddDGVRow(DataGridViewRow row)
        {
            if (this.dgvDespatchItems.InvokeRequired)
            {
                this.dgvDespatchItems.Invoke(new AddDGVRowDelegate(this.AddDGVRow), new object[] { row });
                return;
            }
            this.dgvDespatchItems.Rows.Add(row);
        }

        /// <summary>
        /// Signature for marshalling hideLoadingPanel through Control.Invoke.
        /// </summary>
        delegate void hideLoadingPanelDelegate();

        /// <summary>
        /// Same pattern as AddDGVRow: a call from another thread is re-run on the panel's UI
        /// thread.
        /// </summary>
        void hideLoadingPanel()
        {
            if (this.pnlPleaseWait.InvokeRequired)
            {
                this.pnlPleaseWait.Invoke(new hideLoadingPanelDelegate(this.hideLoadingPanel));
                return;
            }
            this.pnlPleaseWait.Visible = false;
        }

        /// <summary>
        /// Fills every real row's despatch qty with its OriginalQtyLeft and sets QtyLeft to 0, then
        /// updates net values and the total. Assigning cell values in code does not raise
        /// CellEndEdit, so the over-despatch and over-credit checks in that handler do not run for
        /// these rows.
        /// </summary>
        private void btnAutoFillDespatchQtys_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {

                if (!row.IsNewRow)
                {

                    double qtyLeft = 0;
                    // The fixed baseline is used rather than the current QtyLeft, so clicking
                    // twice gives the same result.
                    Double.TryParse(row.Cells["OriginalQtyLeft"].Value.ToString(), out qtyLeft);

                    row.Cells["DespatchQty"].Value = qtyLeft;
                    row.Cells["QtyLeft"].Value = 0;

                    //Now calculate Net Value line item
                    double unitValue = 0;
                    if (row.Cells["Unit_Value"].Value != null && Double.TryParse(row.Cells["Unit_Value"].Value.ToString(), out unitValue))
                    {
                        row.Cells["Net_Value"].Value = unitValue * qtyLeft;
                        calcNetTotal();
                    }

                    // One stock warning per row short of stock, naming its order and item so the
                    // user can tell which row it concerns.
                    if (Common.getGlobalSetting("Use Stock").BoolValue)
                    {
                        tblProducts fgStock = Session.DefaultSession.GetObjectByKey<tblProducts>(row.Cells["ProductCode"].Value.ToString() + "+" + row.Cells["IssueLevel"].Value.ToString(), true);

                        if (fgStock != null && fgStock.Amount_In_Stock < qtyLeft)
                        {
                            MessageBox.Show("Warning: The Qty being despatched for Order/Item " + row.Cells[OrderNo.Name].Value.ToString() + "/" + row.Cells[ItemNo.Name].Value.ToString() + " is greater than the Qty in stock. This is normal for the early part despatch of a Production Order, but may be an indication of an input error if this is not the case.");
                        }
                    }

                }
            }
        }

        private void dgvDespatchItems_Paint(object sender, PaintEventArgs e)
        {
            // On each repaint the grid, its Net_Value column and the total box are passed to
            // DataGridViewFunctions.setTotalTextboxVisabilityAttributes.
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvDespatchItems, dgvDespatchItems.Columns["Net_Value"], txtNetTotal);
        }

        private void dgvDespatchItems_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Recomputes the total so the deleted row's net value drops out.
            calcNetTotal();
        }

        private void dgvDespatchItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1, so clicks on headers do nothing.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Only handle clicks on Order No column
            if (dgvDespatchItems.Columns[e.ColumnIndex].Name != OrderNo.Name)
                return;

            var val = dgvDespatchItems.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (val == null || val == DBNull.Value)
                return;

            // Empty, non-numeric and zero values do nothing; only a real order number opens the
            // sales order.
            if (!int.TryParse(val.ToString(), out int soID))
                return;

            if (soID == 0)
                return;

            // recordToLoad selects the order to open; the form is modal, so the grid waits until
            // it closes.
            var frm = new frmSalesOrders
            {
                recordToLoad = soID,
                Tag = "ralvimexSalesOrders"
            };

            frm.ShowDialog();
        }
    }
}

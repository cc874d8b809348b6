/*
 * Collects sales order lines in a grid, each with an adjustment quantity, and turns them into
 * credit-note sales invoices through the XPO default session. Rows get into the grid in one of
 * three ways. The user can type an order number and item number, and CellEndEdit then looks up the
 * header and the line. Shown can load the detail ids in recordsToPopulate. When the form was built
 * with autoLoad, a BackgroundWorker loads every line with the two despatchable statuses. Hidden
 * columns (InvoiceTo_ID, InvoiceTo_Type, Despatched, DetailID, OriginalQtyLeft) hold the state the
 * Adjust Items button reads later. That button writes one invoice for each group of unprocessed
 * rows that share PO No and invoice-to, and it updates the order lines and their required
 * deliveries.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.DALSATOR;

namespace NORNEREN.RalvimexCustomForms
{
    /// <summary>
    /// Invoicing - Price Adjustment screen. Sales order lines are entered in the grid with an
    /// adjustment quantity and credit note invoices are created from them.
    /// </summary>
    public partial class frmAdjustedItems : Form
    {
        /// <summary>
        /// Set once by the constructor and read in Shown. When true, Shown starts the background
        /// auto-load and recordsToPopulate is ignored.
        /// </summary>
        private bool aLoad;
        /// <summary>
        /// Detail_ID values of the order lines to load when aLoad is false. Shown calls Count() on
        /// it in that case, so it must be assigned before the form is shown.
        /// </summary>
        public int[] recordsToPopulate;

        /// <summary>
        /// The designer controls are built first, and only then is the load mode stored for Shown
        /// to act on.
        /// </summary>
        public frmAdjustedItems(bool autoLoad)
        {
            InitializeComponent();
            aLoad = autoLoad;
        }

        /// <summary>
        /// Event that is called when a cell has been ended and moved from. We want to check whether this is
        /// a Order No that is being entered so we can check whether it exists. If it does the correct customer
        /// name is also added. At present there is not failsafe put in place to check that a customer is only
        /// being invoiced once, there may be some cases where we need to be able to have the same company on
        /// two different invoices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDespatchItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Lookup Customer
            if (e.ColumnIndex == dgvDespatchItems.Columns["OrderNo"].Index && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value != null && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString() != "")
            {
                // Text that does not parse leaves soKey at 0, and the lookup still runs with that
                // key.
                int soKey = 0;
                int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString(), out soKey);
                tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(soKey);

                if (salesOrder != null)
                {
                    // PO_No, InvoiceTo_Type and InvoiceTo_ID are the grouping key
                    // btnDespatchItems_Click uses to decide which rows share one invoice.
                    dgvDespatchItems.Rows[e.RowIndex].Cells["PO_No"].Value = salesOrder.PO_No;
                    dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_Type"].Value = salesOrder.InvoiceTo_Type;
                    dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_ID"].Value = salesOrder.InvoiceTo_ID;
                    string customerName = "";
                    // Only "Company" and "Contact" produce a name. Any other InvoiceTo_Type leaves
                    // the Customer cell empty.
                    switch (salesOrder.InvoiceTo_Type)
                    {
                        case "Company":
                            customerName = getCompanyName(salesOrder.InvoiceTo_ID);
                            break;

                        case "Contact":
                            customerName = getContactName(salesOrder.InvoiceTo_ID);
                            break;
                    }
                    // Index 5 is the Customer column in the designer's column order.
                    dgvDespatchItems.Rows[e.RowIndex].Cells[5].Value = customerName;
                }
                else
                {
                    // The row keeps whatever values it already had. Nothing is cleared when the
                    // order is not found.
                    MessageBox.Show("This SO number does not exist!");
                }
            }

            // Lookup Item No and Product Code.
            if (e.ColumnIndex == dgvDespatchItems.Columns["ItemNo"].Index && dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value != null)
            {
                // Both unparsable text and a typed 0 leave itemNo at 0, and both get the "number
                // only" message below.
                int itemNo = 0;
                int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value.ToString(), out itemNo);
                if (itemNo != 0)
                {
                    // This uses the OrderNo already on the row, so the order number needs to be
                    // entered before the item number. An invalid order number finds no line.
                    int soID = 0;
                    // The line is found through the order number already in the row, so OrderNo
                    // must be filled before ItemNo. Convert.ToString turns a null cell into "",
                    // which parses to 0.
                    int.TryParse(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value), out soID);
                    // Only li[0] is used below, even if the criteria matched more than one line.
                    XPCollection<tblSalesOrderDetails> li = new XPCollection<tblSalesOrderDetails> { Criteria = CriteriaOperator.Parse("SO_ID = ? AND Line_No = ?", soID, itemNo) };
                    using (li)
                    {
                        li.Load();
                        if (li.Count > 0)
                        {
                            // Three statuses are accepted. "In Production" adds a warning but the
                            // row is still filled in.
                            if (li[0].Status == "Ready For Despatch" || li[0].Status == "P/Processed" ||
                                li[0].Status == "In Production")
                            {
                                if (li[0].Status == "In Production")
                                {
                                    MessageBox.Show("Warning: Production of this line item is not yet complete (in full).");
                                }

                                dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value = li[0].Qty;
                                // QtyLeft and OriginalQtyLeft start out equal. For example, Qty
                                // 100 and Despatched_Qty 40 give 60 in both.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = li[0].Qty - li[0].Despatched_Qty;
                                // OriginalQtyLeft stays hidden and unchanged, so QtyLeft can be
                                // worked out again each time Adj. Qty changes.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value = li[0].Qty - li[0].Despatched_Qty;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductCode"].Value = li[0].Product_Code;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["IssueLevel"].Value = li[0].Issue_Level;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductDescription"].Value = li[0].Description;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["DetailID"].Value = li[0].Detail_ID;
                                // Unit_Value holds the line's unit price. The Adj. Qty edit
                                // multiplies it into Net_Value.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value = li[0].Unit_Price;
                                // The text "False" marks the row as not yet processed. The adjust
                                // button compares this cell's text with "True".
                                dgvDespatchItems.Rows[e.RowIndex].Cells["Despatched"].Value = "False";
                            }
                            else
                            {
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

            // Despatch Qty
            if (e.ColumnIndex == dgvDespatchItems.Columns["DespatchQty"].Index)
            {
                int error = 0;
                double valueToDispatch = 0;
                if (dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value != DBNull.Value)
                {
                    // If the text does not parse, valueToDispatch stays 0.
                    double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value.ToString(), out valueToDispatch);
                }

                double unitValue = 0;
                // Net_Value and the total change only when the row already has a numeric
                // Unit_Value, which means an item lookup has filled it. For example, 12.50 × 4
                // gives 50.00.
                if (dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value != null && double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value.ToString(), out unitValue))
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["Net_Value"].Value = unitValue * valueToDispatch;
                    // The whole total is rebuilt from every row, not adjusted by the difference
                    // for this one row.
                    calcNetTotal();
                }

                // The tblProducts key is the product code and issue level joined by "+", so code
                // "ABC" at issue "2" looks up "ABC+2".
                tblProducts product = Session.DefaultSession.GetObjectByKey<tblProducts>(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["ProductCode"].Value) + "+" + Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["IssueLevel"].Value), true);
                if (product != null)
                {
                    // The warning is advisory only: the entered quantity is kept.
                    if (product.Amount_In_Stock < valueToDispatch)
                    {
                        MessageBox.Show("Warning: The Qty being despatched is greater than the Qty in stock. This is normal for the early part despatch of a Production Order, but may be an indication of an input error if this is not the case.");
                    }
                }

                // Over-despatch warning.
                if (error == 0)
                {
                    double valueAvailable = 0;
                    double.TryParse(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value), out valueAvailable);
                    // QtyLeft is recomputed from the hidden original, so editing the quantity
                    // again does not compound. For example, with 60 available, 25 gives 35;
                    // changing it to 70 gives -10 and the warning below.
                    dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = valueAvailable - valueToDispatch;
                    if (valueAvailable - valueToDispatch < 0)
                    {
                        MessageBox.Show("Warning! The current line is being over despatched! Please check this is not a mistake!");
                    }
                }
            }
        }

        /// <summary>
        /// Recalcuates the net total for all of the despatch items entered.
        /// </summary>
        private void calcNetTotal()
        {
            // Sums the Net_Value of every row that parses as a number. New rows and empty cells
            // add nothing, and the result is written with two decimals.
            double netTotal = 0;

            foreach (DataGridViewRow row in this.dgvDespatchItems.Rows)
            {
                double value = 0;
                if (row.Cells["Net_Value"].Value != null && row.Cells["Net_Value"].Value != DBNull.Value && double.TryParse(row.Cells["Net_Value"].Value.ToString(), out value))
                {
                    netTotal += value;
                }
            }
            this.txtNetTotal.Text = netTotal.ToString("N2");
        }

        /// <summary>
        /// Method to create the customer invoices for the data entered in the DGV.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDespatchItems_Click(object sender, EventArgs e)
        {
            // Get Invoice Header Notes
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_Invoice_Header_Notes");
            // If the setting is missing the notes stay empty, and they are still appended to the
            // external notes below.
            string invoiceHeaderNotes = "";
            if (setting != null)
            {
                invoiceHeaderNotes = setting.StringValue;
            }

            double checkQty;
            // This first pass checks every unprocessed row before anything is saved, so one bad
            // Adj. Qty stops the whole run with nothing written. A blank quantity passes here and
            // is skipped later.
            foreach (DataGridViewRow row in this.dgvDespatchItems.Rows)
            {
                if (!row.IsNewRow && Convert.ToString(row.Cells["Despatched"].Value) != "True" && Convert.ToString(row.Cells["DespatchQty"].Value) != ""
                    && !double.TryParse(Convert.ToString(row.Cells["DespatchQty"].Value), out checkQty))
                {
                    MessageBox.Show("Please enter a number only in the Adj. Qty field!");
                    return;
                }
            }

            foreach (DataGridViewRow row in this.dgvDespatchItems.Rows)
            {
                // Rows are skipped if they are new, already turned into an invoice line, have no
                // looked-up order line, or have a blank qty or the exact text "0".
                if (row.IsNewRow) continue;
                if (row.Cells["Despatched"].Value == null || row.Cells["Despatched"].Value.ToString() == "True") continue;
                if (row.Cells["DetailID"].Value == null || row.Cells["DetailID"].Value.ToString() == "") continue;
                if (row.Cells["OrderNo"].Value.ToString() == "" || row.Cells["ItemNo"].Value.ToString() == "") continue;
                if (row.Cells["DespatchQty"].Value == null || row.Cells["DespatchQty"].Value.ToString() == "0" || row.Cells["DespatchQty"].Value.ToString() == "") continue;

                // These three values form the group key. Every unprocessed row that matches all
                // three goes onto the invoice built in this pass.
                string currentPONo = row.Cells["PO_No"].Value.ToString();
                string currentInvoiceToType = row.Cells["InvoiceTo_Type"].Value.ToString();
                string currentInvoiceToID = row.Cells["InvoiceTo_ID"].Value.ToString();

                tblSalesInvoiceHeaders invoiceHeader = new tblSalesInvoiceHeaders();
                // The header details are read again from the sales order, not taken from the
                // grid's cells.
                tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32(row.Cells["OrderNo"].Value));

                // Only the date part of the picker value is kept.
                invoiceHeader.SI_Date = this.dtpInvoicingDate.Value.Date;
                invoiceHeader.PO_No = salesOrder.PO_No;
                invoiceHeader.Reference = salesOrder.Reference;
                invoiceHeader.SO_ID = salesOrder.SO_ID;
                invoiceHeader.SI_Company = salesOrder.SO_Company;
                invoiceHeader.SI_Rep_Code = salesOrder.SO_Rep_Code;
                invoiceHeader.SI_Client = salesOrder.SO_Client;
                invoiceHeader.Internal_Contact = salesOrder.Internal_Contact;
                invoiceHeader.InvoiceTo_Type = salesOrder.InvoiceTo_Type;
                invoiceHeader.InvoiceTo_ID = salesOrder.InvoiceTo_ID;
                invoiceHeader.DeliverTo_Type = salesOrder.DeliverTo_Type;
                invoiceHeader.DeliverTo_ID = salesOrder.DeliverTo_ID;
                invoiceHeader.InvoiceToContact_ID = salesOrder.InvoiceToContact_ID;
                invoiceHeader.DeliverToContact_ID = salesOrder.DeliverToContact_ID;
                invoiceHeader.DeliveryTime = salesOrder.DeliveryTime;
                invoiceHeader.Internal_Notes = salesOrder.Internal_Notes;
                invoiceHeader.External_Notes = salesOrder.External_Notes;

                // This screen is credit-only, so always flag as credit.
                invoiceHeader.Credit_Note = true;

                // Append the global "Default_Invoice_Header_Notes" to the order's own notes.
                if (invoiceHeader.External_Notes == null || invoiceHeader.External_Notes.Trim() == String.Empty)
                {
                    // If the order has no external notes of its own, the global notes replace them
                    // rather than being appended.
                    invoiceHeader.External_Notes = invoiceHeaderNotes;
                }
                else
                {
                    invoiceHeader.External_Notes = invoiceHeader.External_Notes + Environment.NewLine + invoiceHeaderNotes;
                }
                invoiceHeader.Currency = salesOrder.Currency;
                invoiceHeader.Conversion_Rate = salesOrder.Conversion_Rate;
                invoiceHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                invoiceHeader.Created_On = System.DateTime.Now;
                invoiceHeader.Hide_Total = salesOrder.Hide_Total;
                invoiceHeader.Invoice_Open = true;

                // Copy the carriage details off the SO.
                NORNEREN.Common_Code.CarriageAlreadyCharged.CopyOntoNewInvoice(salesOrder, invoiceHeader);

                // Printing is blocked for a "Verbal" PO, or when carriage is charged at zero cost.
                // The carriage flags come from the copy made just above, so that copy has to run
                // first.
                invoiceHeader.Able_To_Print = true;
                if (invoiceHeader.PO_No == "Verbal")
                {
                    invoiceHeader.Able_To_Print = false;
                }
                else if (invoiceHeader.Carriage_Charged && invoiceHeader.Carriage_Cost == 0)
                {
                    invoiceHeader.Able_To_Print = false;
                }

                // Company customers get a due date from the shared helper, based on the invoice
                // date. Contacts are due on the invoice date itself.
                if (invoiceHeader.InvoiceTo_Type == "Company")
                    invoiceHeader.Due_Date = CommonCode.Common.getSalesInvoiceDueDate(invoiceHeader.InvoiceTo_ID, invoiceHeader.SI_Date, null);
                else
                    invoiceHeader.Due_Date = invoiceHeader.SI_Date;

                // The header is saved before any line is built, and its SI_ID is read only after
                // this save for every line and required delivery.
                Session.DefaultSession.Save(invoiceHeader);

                int lineNo = 0;
                bool hasTBA = false;

                // Add every row with the same PO No and invoice-to as a line on this invoice.
                foreach (DataGridViewRow lineRow in this.dgvDespatchItems.Rows)
                {
                    if (lineRow.IsNewRow) continue;
                    if (lineRow.Cells["Despatched"].Value == null || lineRow.Cells["DetailID"].Value == null) continue;
                    if (lineRow.Cells["Despatched"].Value.ToString() == "True") continue;
                    // Rows whose PO No or invoice-to differs from the current group are left for a
                    // later pass of the outer loop.
                    if (lineRow.Cells["PO_No"].Value.ToString() != currentPONo || lineRow.Cells["InvoiceTo_Type"].Value.ToString() != currentInvoiceToType || lineRow.Cells["InvoiceTo_ID"].Value.ToString() != currentInvoiceToID) continue;
                    if (lineRow.Cells["DetailID"].Value.ToString() == "") continue;
                    if (lineRow.Cells["DespatchQty"].Value == null || lineRow.Cells["DespatchQty"].Value.ToString() == "0" || lineRow.Cells["DespatchQty"].Value.ToString() == "") continue;

                    // The number is increased only after all the skip checks pass, so skipped rows
                    // leave no gaps in the numbering.
                    lineNo++;

                    Database_Objects.tblSalesInvoiceDetails salesInvoiceDetails = new tblSalesInvoiceDetails();
                    // The order line is reloaded by the hidden DetailID. Price, codes and notes
                    // come from it, not from the grid.
                    tblSalesOrderDetails salesOrderDetails = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(lineRow.Cells["DetailID"].Value.ToString()));

                    salesInvoiceDetails.SI_ID = invoiceHeader.SI_ID;
                    salesInvoiceDetails.Line_No = lineNo;
                    salesInvoiceDetails.Description = salesOrderDetails.Description;
                    salesInvoiceDetails.Base_Price = salesOrderDetails.Base_Price;
                    salesInvoiceDetails.Unit_Price = salesOrderDetails.Unit_Price;
                    // The qty is always stored as positive.
                    if (Convert.ToDouble(lineRow.Cells["DespatchQTY"].Value) > 0)
                    {
                        salesInvoiceDetails.Qty = Convert.ToDouble(lineRow.Cells["DespatchQTY"].Value);
                    }
                    else
                    {
                        // For example, an Adj. Qty of -3 is stored as 3, and Net_Price below
                        // becomes 3 × the unit price.
                        salesInvoiceDetails.Qty = Convert.ToDouble(lineRow.Cells["DespatchQTY"].Value) * -1;
                        invoiceHeader.Credit_Note = true;
                    }
                    // The net price uses the order line's Unit_Price, not the value shown in the
                    // grid's Unit_Value column.
                    salesInvoiceDetails.Net_Price = salesOrderDetails.Unit_Price * salesInvoiceDetails.Qty;
                    salesInvoiceDetails.Nominal_Code = salesOrderDetails.Nominal_ID;
                    salesInvoiceDetails.Product_Code = salesOrderDetails.Product_Code;
                    salesInvoiceDetails.Issue_Level = salesOrderDetails.Issue_Level;
                    salesInvoiceDetails.Notes = salesOrderDetails.External_Notes;
                    salesInvoiceDetails.External_Reference = salesOrderDetails.External_Reference;
                    salesInvoiceDetails.TBA = salesOrderDetails.TBA;
                    salesInvoiceDetails.SOD_ID = salesOrderDetails.Detail_ID;
                    if (salesInvoiceDetails.TBA == true)
                    {
                        hasTBA = true;
                    }
                    salesInvoiceDetails.VAT_Code = salesOrderDetails.VAT_Code;
                    tblVATCodes VATCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(salesOrderDetails.VAT_Code);
                    if (VATCode == null)
                    {
                        // If the VAT code is not found, a new tblVATCodes object supplies the Rate
                        // used below.
                        VATCode = new tblVATCodes();
                    }
                    // For example, a net price of 200 at a rate of 20 gives VAT of 40, and
                    // Gross_Value below becomes 240.
                    salesInvoiceDetails.VAT_Amount = (salesInvoiceDetails.Net_Price / 100) * VATCode.Rate;
                    salesInvoiceDetails.Unit_Price = salesOrderDetails.Unit_Price;
                    salesInvoiceDetails.UOM = salesOrderDetails.UOM;
                    salesInvoiceDetails.Gross_Value = salesInvoiceDetails.Net_Price + salesInvoiceDetails.VAT_Amount;
                    Session.DefaultSession.Save(salesInvoiceDetails);

                    // Update Despatch
                    lineRow.Cells["Despatched"].Value = "True";

                    // For example, Qty 100 with 60 already despatched and an adjustment of 40
                    // reaches 100 and the line becomes "Despatched". An adjustment of 10 reaches
                    // 70 and gives "P/Processed". Last_SI_ID points at this invoice either way.
                    salesOrderDetails.Despatched_Qty = salesOrderDetails.Despatched_Qty + salesInvoiceDetails.Qty;
                    if (salesOrderDetails.Qty <= salesOrderDetails.Despatched_Qty)
                    {
                        salesOrderDetails.Status = "Despatched";
                        salesOrderDetails.Last_SI_ID = invoiceHeader.SI_ID;
                    }
                    else
                    {
                        salesOrderDetails.Status = "P/Processed";
                        salesOrderDetails.Last_SI_ID = invoiceHeader.SI_ID;
                    }
                    Session.DefaultSession.Save(salesOrderDetails);

                    // Calculate the actual Required Deliveries from the despatch qty.
                    double qty = salesInvoiceDetails.Qty;

                    // Loads this order line's required deliveries, earliest Date_Required first,
                    // so the quantity is allocated to the earliest ones before later ones.
                    XPCollection<tblSalesOrderRequiredDeliveries> requiredDeliveries = new XPCollection<tblSalesOrderRequiredDeliveries>() { CriteriaString = "SOD_ID = " + salesInvoiceDetails.SOD_ID };
                    requiredDeliveries.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    using (requiredDeliveries)
                    {
                        requiredDeliveries.Load();
                        foreach (tblSalesOrderRequiredDeliveries requiredDelivery in requiredDeliveries)
                        {
                            // qtyRequired is the part of this delivery still unsent.
                            double qtyRequired = requiredDelivery.Qty - requiredDelivery.Qty_Sent;

                            // Not fully delivered yet and not already attached to an invoice.
                            if (requiredDelivery.Qty_Sent < requiredDelivery.Qty && requiredDelivery.SI_ID == 0)
                            {
                                // Split example: a delivery of 50 with nothing sent, against qty
                                // 20, becomes Qty 20 with 20 sent on this invoice line. A new
                                // unsent delivery of 30 keeps the same dates and certificate
                                // numbers, and allocation then stops.
                                if (qty < qtyRequired)
                                {
                                    // Despatch is smaller than the RD — split the RD.
                                    requiredDelivery.Qty_Sent = qty;
                                    requiredDelivery.Date_Sent = invoiceHeader.SI_Date;
                                    requiredDelivery.SI_ID = invoiceHeader.SI_ID;
                                    requiredDelivery.SI_Line_No = salesInvoiceDetails.Line_No;
                                    // The old Qty is kept before it is overwritten, because the
                                    // new delivery's Qty is worked out from it.
                                    double requiredDeliveryQty = requiredDelivery.Qty;
                                    requiredDelivery.Qty = qty;
                                    requiredDelivery.Save();

                                    tblSalesOrderRequiredDeliveries newRD = new tblSalesOrderRequiredDeliveries();
                                    newRD.Batch_No = requiredDelivery.Batch_No;
                                    newRD.C_Of_A_No = requiredDelivery.C_Of_A_No;
                                    newRD.C_of_C_No = requiredDelivery.C_of_C_No;
                                    newRD.C_of_C_Not_Available = requiredDelivery.C_of_C_Not_Available;
                                    newRD.Date_Required = requiredDelivery.Date_Required;
                                    newRD.Production_Delivery_Date = requiredDelivery.Production_Delivery_Date;
                                    newRD.Qty = requiredDeliveryQty - qty;
                                    newRD.SOD_ID = requiredDelivery.SOD_ID;
                                    // The new delivery has no SI_ID or Qty_Sent set, so a later
                                    // allocation treats it as open.
                                    Session.DefaultSession.Save(newRD);
                                    qty = 0;
                                    break;
                                }
                                else
                                {
                                    // Despatch is bigger than (or equal to) the remaining RD qty — mark
                                    // this RD fully sent and loop for the next unclaimed RD with the
                                    // remainder.
                                    requiredDelivery.Qty_Sent = requiredDelivery.Qty_Sent + qtyRequired;
                                    // For example, qty 70 against two open deliveries of 50: the
                                    // first is fully sent and 20 carries on; the second is then
                                    // split into 20 sent and a new 30.
                                    requiredDelivery.Date_Sent = invoiceHeader.SI_Date;
                                    requiredDelivery.SI_ID = invoiceHeader.SI_ID;
                                    requiredDelivery.SI_Line_No = salesInvoiceDetails.Line_No;
                                    requiredDelivery.Save();
                                    qty = qty - qtyRequired;
                                    // The loop stops once nothing is left. If the quantity is
                                    // larger than all the open deliveries together, the loop ends
                                    // with qty still above zero.
                                    if (qty <= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Highlight the processed row.
                    lineRow.DefaultCellStyle.BackColor = System.Drawing.Color.HotPink;
                }

                // A TBA line blocks printing. The header was saved before its lines, so it has to
                // be saved again here.
                if (hasTBA && invoiceHeader.Able_To_Print)
                {
                    invoiceHeader.Able_To_Print = false;
                    invoiceHeader.Save();
                }
            }
        }

        /// <summary>
        /// Method that will load all of the items that have the Status 'Ready For Despatch' or 'P/Processed'.
        /// Aims to be quicker.
        /// </summary>
        private void autoLoadDispatchList()
        {
            // This runs on the BackgroundWorker thread, so it uses its own Session on the default
            // connection string instead of the shared default session. It also passes that session
            // to the name helpers.
            Session tempSession = new Session { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString };
            // Only these two statuses are loaded, while manual entry in CellEndEdit also accepts
            // "In Production". Results are sorted by order, then by line.
            XPCollection<tblSalesOrderDetails> lineItems = new XPCollection<tblSalesOrderDetails>(tempSession) { CriteriaString = "Status = 'Ready For Despatch' OR Status = 'P/Processed'" };
            lineItems.Sorting.Add(new SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            lineItems.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

            using (lineItems)
            {
                lineItems.Load();
                foreach (tblSalesOrderDetails item in lineItems)
                {
                    DataGridViewRow row = new DataGridViewRow();

                    // CreateCells gives the row the grid's columns, so the numeric indexes follow
                    // the designer order: 0 OrderNo, 1 ItemNo, 2 OrderQTY, 4 QtyLeft, 5 Customer,
                    // 6 ProductCode, 7 IssueLevel, 8 ProductDescription, 9 PO_No, 15 InvoiceTo_ID,
                    // 16 InvoiceTo_Type, 17 Despatched, 18 DetailID, 19 OriginalQtyLeft.
                    row.CreateCells(this.dgvDespatchItems);

                    row.Cells[1].Value = item.Line_No;
                    row.Cells[2].Value = item.Qty;
                    row.Cells[6].Value = item.Product_Code;
                    row.Cells[8].Value = item.Description;
                    row.Cells[7].Value = item.Issue_Level;
                    row.Cells[18].Value = item.Detail_ID;
                    row.Cells[17].Value = "False";
                    row.Cells[0].Value = item.SO_ID;
                    row.Cells[19].Value = item.Qty - item.Despatched_Qty;
                    row.Cells[4].Value = item.Qty - item.Despatched_Qty;

                    tblSalesOrderHeaders salesOrder = tempSession.GetObjectByKey<tblSalesOrderHeaders>(item.SO_ID);
                    // Lines whose order header is not found are never added to the grid.
                    if (salesOrder != null)
                    {
                        row.Cells[9].Value = salesOrder.PO_No;
                        row.Cells[16].Value = salesOrder.InvoiceTo_Type;
                        row.Cells[15].Value = salesOrder.InvoiceTo_ID;
                        string customerName = "";
                        switch (salesOrder.InvoiceTo_Type)
                        {
                            case "Company":
                                customerName = getCompanyName(salesOrder.InvoiceTo_ID, tempSession);
                                break;

                            case "Contact":
                                customerName = getContactName(salesOrder.InvoiceTo_ID, tempSession);
                                break;
                        }
                        row.Cells[5].Value = customerName;

                        // The row is built on the worker thread and handed to AddDGVRow, which
                        // adds it on the UI thread.
                        AddDGVRow(row);
                    }
                }
            }
        }
        /// <summary>
        /// AddDGVRow passes itself through this delegate when it has to re-run on the grid's
        /// thread.
        /// </summary>
        private delegate void AddDGVRowDelegate(DataGridViewRow row);

        /// <summary>
        /// Method that loads the tblSalesOrderDetails rows listed in recordsToPopulate.
        /// </summary>
        private void loadPopulatedList()
        {
            // This is called from Shown on the UI thread, so it uses the default session and can
            // add rows directly.
            XPCollection<tblSalesOrderDetails> lineItems = new XPCollection<tblSalesOrderDetails>();
            // The criteria starts with one fixed Detail_ID clause, so each id can be appended with
            // a leading " OR ". For example, ids 5 and 9 add " OR Detail_ID = 5 OR Detail_ID = 9".
            lineItems.CriteriaString = "Detail_ID = 23478623476238476234";
            foreach (int item in recordsToPopulate)
            {
                lineItems.CriteriaString += " OR Detail_ID = " + item;
            }
            lineItems.Sorting.Add(new SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            lineItems.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

            using (lineItems)
            {
                lineItems.Load();
                // The rows are filled with the same column indexes as autoLoadDispatchList, and
                // lines without a found order header are skipped in the same way.
                foreach (tblSalesOrderDetails item in lineItems)
                {
                    DataGridViewRow row = new DataGridViewRow();

                    row.CreateCells(dgvDespatchItems);

                    row.Cells[1].Value = item.Line_No;
                    row.Cells[2].Value = item.Qty;
                    row.Cells[6].Value = item.Product_Code;
                    row.Cells[8].Value = item.Description;
                    row.Cells[7].Value = item.Issue_Level;
                    row.Cells[18].Value = item.Detail_ID;
                    row.Cells[17].Value = "False";
                    row.Cells[0].Value = item.SO_ID;
                    row.Cells[19].Value = item.Qty - item.Despatched_Qty;
                    row.Cells[4].Value = item.Qty - item.Despatched_Qty;

                    tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(item.SO_ID);
                    if (salesOrder != null)
                    {
                        row.Cells[9].Value = salesOrder.PO_No;
                        row.Cells[16].Value = salesOrder.InvoiceTo_Type;
                        row.Cells[15].Value = salesOrder.InvoiceTo_ID;
                        string customerName = "";
                        switch (salesOrder.InvoiceTo_Type)
                        {
                            case "Company":
                                customerName = getCompanyName(salesOrder.InvoiceTo_ID);
                                break;

                            case "Contact":
                                customerName = getContactName(salesOrder.InvoiceTo_ID);
                                break;
                        }
                        row.Cells[5].Value = customerName;

                        AddDGVRow(row);
                    }
                }
            }
        }

        // Helper methods to get the name of either a company or a contact.
        private string getCompanyName(int companyID, Session session = null)
        {
            // With no session given it uses the default session. The background load passes its
            // own session. A missing company gives "".
            tblCompanies company = session == null ? Session.DefaultSession.GetObjectByKey<tblCompanies>(companyID, true) : session.GetObjectByKey<tblCompanies>(companyID, true);

            if (company != null)
            {
                return company.Company_Name;
            }
            return "";
        }

        private string getContactName(int contactID, Session session = null)
        {
            tblContacts contact = session == null ? Session.DefaultSession.GetObjectByKey<tblContacts>(contactID, true) : session.GetObjectByKey<tblContacts>(contactID, true);

            if (contact != null)
            {
                // The title, forenames and surname are joined with single spaces, so an empty part
                // leaves an extra space. A missing contact gives "".
                return contact.Title + " " + contact.Fornames + " " + contact.Surname;
            }
            return "";
        }

        /// <summary>
        /// Wired to the grid's CellContentClick in the designer, and has no body.
        /// </summary>
        private void dgvDespatchItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Wired to the form's Load event in the designer. All loading happens in Shown instead.
        /// </summary>
        private void frmDespatchItems_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Method called when the form is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDespatchItems_Shown(object sender, EventArgs e)
        {
            // Shown runs after the form is on screen, so the wait panel is visible while loading.
            // For example, a width of 1200 and a panel 272 wide give x = 600 − 136 = 464.
            if (aLoad)
            {
                pnlPleaseWait.Location = new Point(this.Width / 2 - pnlPleaseWait.Width / 2, this.Height / 2 - pnlPleaseWait.Height / 2);
                pnlPleaseWait.Visible = true;
                // DoWork runs on a worker thread. RunWorkerCompleted then runs back on the UI
                // thread with any exception DoWork threw.
                backgroundWorker1.RunWorkerAsync();
            }
            else if (recordsToPopulate.Count() > 0)
            {
                loadPopulatedList();
            }
        }

        /// <summary>
        /// Background DoWork.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Rows appear one by one while this runs, because each one is marshalled to the UI
            // thread.
            autoLoadDispatchList();
            hideLoadingPanel();
        }

        /// <summary>
        /// Background DoWorkComplete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The panel is hidden here too, because DoWork skips its own hideLoadingPanel call
            // when autoLoadDispatchList throws.
            hideLoadingPanel();
            if (e.Error != null)
            {
                // Rows added before the failure stay in the grid.
                MessageBox.Show("The despatch list could not be loaded." + Environment.NewLine
                    + Environment.NewLine + e.Error.Message + Environment.NewLine + Environment.NewLine
                    + "Nothing has been changed. Close this window and open it again to try once more.",
                    "Despatch Items", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void AddDGVRow(DataGridViewRow row)
        {
            // On the worker thread InvokeRequired is true. Invoke waits until the row has been
            // added on the grid's thread by calling this method again.
            if (dgvDespatchItems.InvokeRequired)
            {
                dgvDespatchItems.Invoke(new AddDGVRowDelegate(AddDGVRow), new object[] { row });
            }
            else
            {
                dgvDespatchItems.Rows.Add(row);
            }
        }

        /// <summary>
        /// hideLoadingPanel passes itself through this delegate when it is called off the UI
        /// thread.
        /// </summary>
        private delegate void hideLoadingPanelDelegate();

        private void hideLoadingPanel()
        {
            // As in AddDGVRow, a call from the worker thread is re-run on the panel's thread
            // before Visible is changed.
            if (pnlPleaseWait.InvokeRequired)
            {
                pnlPleaseWait.Invoke(new hideLoadingPanelDelegate(hideLoadingPanel));
            }
            else
            {
                pnlPleaseWait.Visible = false;
            }
        }

        /// <summary>
        /// Click handler for the Auto-Fill Qtys button. Sets every row's Adjustment Qty to the
        /// original qty left on the line and its Qty Left to zero.
        /// </summary>
        private void btnAutoFillDespatchQtys_Click(object sender, EventArgs e)
        {
            // For example, OriginalQtyLeft 60 gives Adj. Qty 60 and Qty Left 0. Setting cell
            // values in code does not raise CellEndEdit, so Net_Value and the total keep their old
            // values.
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }

                double originalQtyLeft = 0;
                double.TryParse(row.Cells["OriginalQtyLeft"].Value.ToString(), out originalQtyLeft);
                row.Cells["DespatchQty"].Value = originalQtyLeft;
                row.Cells["QtyLeft"].Value = 0;
            }
        }

        /// <summary>
        /// Paint handler that keeps the net total textbox aligned with the Net_Value column.
        /// </summary>
        private void dgvDespatchItems_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of the grid. The Net_Value column and the total box are passed
            // to the shared helper each time.
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(
                dgvDespatchItems,
                dgvDespatchItems.Columns["Net_Value"],
                txtNetTotal);
        }

        /// <summary>
        /// Recalculates the Net Total when the user deletes a row.
        /// </summary>
        private void dgvDespatchItems_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // The total is rebuilt from the rows that remain, so the deleted row's Net_Value drops
            // out of the sum.
            calcNetTotal();
        }
    }
}

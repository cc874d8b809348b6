/*
 * Shows sales order detail lines in a grid, lets the user enter a returned quantity per line, and
 * turns those lines into credit notes, stock receipts and sales order delivery records. Rows
 * arrive in one of three ways. The whole list of "Ready For Despatch" and "P/Processed" lines can
 * be loaded on a background worker. A caller-supplied set of detail IDs can be loaded on the UI
 * thread. The user can also type an order number and item number, and the cell-edit handler fills
 * in the rest of the row. Every method shares the grid's cells, read by column name in the
 * handlers and by column index in the loaders. The hidden Despatched cell ("True"/"False") is what
 * stops a row from being credited twice.
 */
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    /// <summary>
    /// The form is a Windows Forms dialog. The constructor flag picks the loading route used in
    /// Shown. Crediting goes through Session.DefaultSession, so saved objects share the
    /// application's default XPO session.
    /// </summary>
    public class frmReturnedItems : Form
    {
        /// <summary>
        /// Copied from the constructor argument. When true, Shown loads every eligible line in the
        /// background. When false, Shown loads only the IDs in recordsToPopulate.
        /// </summary>
        bool aLoad = false;

        /// <summary>
        /// Sales order Detail_ID values to load when the form is not auto-loading. Shown calls
        /// Count() on this array, so the caller must set it before showing the form with autoLoad
        /// false.
        /// </summary>
        public int[] recordsToPopulate;

        /// <summary>
        /// The designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DataGridView dgvDespatchItems;
        private Panel panel2;
        private Button btnDespatchItems;
        private Panel pnlPleaseWait;
        private PictureBox pictureBox1;
        private Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Panel panel3;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpInvoicingDate;
        private Label label2;
        private Panel panel4;
        private TextBox txtNetTotal;
        /// <summary>
        /// The order in which these columns are added in InitializeComponent fixes the indices used
        /// by the loaders: 0 OrderNo, 1 ItemNo, 2 OrderQTY, 3 DespatchQty, 4 QtyLeft, 5 Customer, 6
        /// ProductCode, 7 IssueLevel, 8 ProductDescription, 9 PO_No, 10 PO_IN, 11 Unit_Value, 12
        /// Net_Value, 16 InvoiceTo_ID, 17 InvoiceTo_Type, 18 Despatched, 19 DetailID, 20
        /// OriginalQtyLeft.
        /// </summary>
        private DataGridViewTextBoxColumn OrderNo;
        private DataGridViewTextBoxColumn ItemNo;
        private DataGridViewTextBoxColumn OrderQTY;
        /// <summary>
        /// Its header reads "Ret'd Qty". It holds the quantity the user is returning, and it is the
        /// only editable quantity column.
        /// </summary>
        private DataGridViewTextBoxColumn DespatchQty;
        private DataGridViewTextBoxColumn QtyLeft;
        private DataGridViewTextBoxColumn Customer;
        private DataGridViewTextBoxColumn ProductCode;
        private DataGridViewTextBoxColumn IssueLevel;
        private DataGridViewTextBoxColumn ProductDescription;
        private DataGridViewTextBoxColumn PO_No;
        private DataGridViewTextBoxColumn PO_IN;
        private DataGridViewTextBoxColumn Unit_Value;
        private DataGridViewTextBoxColumn Net_Value;
        private DataGridViewTextBoxColumn FirstSerial;
        private DataGridViewTextBoxColumn LastSerial;
        private DataGridViewTextBoxColumn SerialNumbers;
        private DataGridViewTextBoxColumn InvoiceTo_ID;
        private DataGridViewTextBoxColumn InvoiceTo_Type;
        /// <summary>
        /// Hidden text flag. Rows start as "False", and btnDespatchItems_Click sets it to "True"
        /// once the row has been credited.
        /// </summary>
        private DataGridViewTextBoxColumn Despatched;
        private DataGridViewTextBoxColumn DetailID;
        /// <summary>
        /// Hidden baseline of Qty minus Despatched_Qty, taken when the row was filled. The returned
        /// quantity is added to this baseline to give QtyLeft.
        /// </summary>
        private DataGridViewTextBoxColumn OriginalQtyLeft;

        public frmReturnedItems(bool autoLoad)
        {
            InitializeComponent();
            aLoad = autoLoad;
        }

        /// <summary>
        /// Three independent checks run on the column that was just edited. Typing an order number
        /// fills the header fields, typing an item number fills the line fields, and typing a
        /// returned quantity recalculates the net value and the quantity left.
        /// </summary>
        private void dgvDespatchItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A non-numeric order number parses to 0, so the lookup uses key 0 and normally ends
            // in the "does not exist" message.
            if (e.ColumnIndex == dgvDespatchItems.Columns["OrderNo"].Index && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value != null && dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString() != "")
            {
                int soKey = 0;
                int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString(), out soKey);
                tblSalesOrderHeaders SOH = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(soKey);
                if (SOH != null)
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["PO_No"].Value = SOH.PO_No;
                    dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_Type"].Value = SOH.InvoiceTo_Type;
                    dgvDespatchItems.Rows[e.RowIndex].Cells["InvoiceTo_ID"].Value = SOH.InvoiceTo_ID;
                    string cusomter_name = "";
                    switch (SOH.InvoiceTo_Type)
                    {
                        case "Company":
                            cusomter_name = getCompanyName(SOH.InvoiceTo_ID);
                            break;
                        case "Contact":
                            cusomter_name = getContactName(SOH.InvoiceTo_ID);
                            break;
                    }

                    // Index 5 is the Customer column. The name stays empty when InvoiceTo_Type is
                    // neither "Company" nor "Contact".
                    dgvDespatchItems.Rows[e.RowIndex].Cells[5].Value = cusomter_name;
                }
                else
                {
                    MessageBox.Show("This SO number does not exist!");
                }
            }

            // The line is looked up by the order number already in the row, so the order number
            // has to be entered first. If it is blank, soID stays 0.
            if (e.ColumnIndex == dgvDespatchItems.Columns["ItemNo"].Index && dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value != null)
            {
                int lineno = 0;
                int.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["ItemNo"].Value.ToString(), out lineno);
                if (lineno != 0)
                {

                    XPCollection<tblSalesOrderDetails> linedetails = new XPCollection<tblSalesOrderDetails>();
                    int soID = 0;
                    int.TryParse(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderNo"].Value), out soID);
                    linedetails.Criteria = CriteriaOperator.Parse("SO_ID = ? AND Line_No = ?", soID, lineno);
                    using (linedetails)
                    {
                        linedetails.Load();
                        if (linedetails.Count > 0)
                        {
                            // Only lines in these three statuses can be credited. "In Production"
                            // is accepted with a warning, and any other status is refused without
                            // filling the row.
                            if (linedetails[0].Status == "Ready For Despatch" || linedetails[0].Status == "P/Processed" || linedetails[0].Status == "In Production")
                            {

                                if (linedetails[0].Status == "In Production")
                                {
                                    MessageBox.Show("Warning: Production of this line item is not yet complete (in full).");
                                }

                                dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value = linedetails[0].Qty;
                                // QtyLeft and OriginalQtyLeft start equal. OriginalQtyLeft keeps
                                // the baseline so later edits of the returned quantity do not add
                                // up on top of each other.
                                dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = linedetails[0].Qty - linedetails[0].Despatched_Qty;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value = linedetails[0].Qty - linedetails[0].Despatched_Qty;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductCode"].Value = linedetails[0].Product_Code;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["IssueLevel"].Value = linedetails[0].Issue_Level;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["ProductDescription"].Value = linedetails[0].Description;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["DetailID"].Value = linedetails[0].Detail_ID;
                                dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value = linedetails[0].Unit_Price;
                                // Marks the typed-in row as not yet credited, so the button
                                // handler picks it up.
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

            // A blank or unparseable returned quantity counts as 0 in the calculations below.
            if (e.ColumnIndex == dgvDespatchItems.Columns["DespatchQty"].Index)
            {
                double CalcOriginalDespatchQty = 0;
                double CalcQtyLeft = 0;
                double CalcDespatchQty = 0;



                if (dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value != null && dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value != DBNull.Value)
                {
                    double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["DespatchQty"].Value.ToString(), out CalcDespatchQty);
                }


                //Calc Net Value
                double CalcUnitValue = 0;
                // The net value is only set when Unit_Value parses. Rows from autoLoadDispatchList
                // have no Unit_Value, so their Net_Value stays empty until the item number is
                // re-entered.
                if (dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value != null
                    && double.TryParse(dgvDespatchItems.Rows[e.RowIndex].Cells["Unit_Value"].Value.ToString(), out CalcUnitValue))
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["Net_Value"].Value = CalcUnitValue * CalcDespatchQty;
                    calcNetTotal();
                }

                // OriginalQtyLeft and OrderQTY count as zero until they have been filled when the
                // item number was entered or the row was loaded.
                double.TryParse(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["OriginalQtyLeft"].Value), out CalcOriginalDespatchQty);
                double.TryParse(Convert.ToString(dgvDespatchItems.Rows[e.RowIndex].Cells["OrderQTY"].Value), out CalcQtyLeft);

                // Here temp is OrderQTY minus OriginalQtyLeft, so (CalcQtyLeft - temp) is the
                // baseline quantity left. For example, order 10 with 6 already despatched gives a
                // baseline of 4 and temp 6. Returning 3 gives 4 + 3 = 7, which is within 10, so
                // QtyLeft becomes 7. Returning 8 gives 12, so QtyLeft is capped at 10.
                double temp = CalcQtyLeft - CalcOriginalDespatchQty;

                if ((CalcQtyLeft - temp) + CalcDespatchQty <= CalcQtyLeft)
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = ((CalcQtyLeft - temp) + CalcDespatchQty);
                }
                else
                {
                    dgvDespatchItems.Rows[e.RowIndex].Cells["QtyLeft"].Value = CalcQtyLeft;
                }




                // Fires only when the baseline plus the returned quantity is below zero, for
                // example a baseline of 2 with -5 entered.
                if ((CalcOriginalDespatchQty + CalcDespatchQty) < 0)
                {
                    MessageBox.Show("Warning! The current line is being over despatched! Please check this is not a mistake!");
                }
            }
        }

        /// <summary>
        /// Adds up Net_Value over every grid row, credited rows included, and skips cells that are
        /// empty or do not parse. For example, 12.5 and 7 show as "19.50".
        /// </summary>
        private void calcNetTotal()
        {
            double NetAmount = 0;
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                double CalcValue = 0;
                if (row.Cells["Net_Value"].Value != null && double.TryParse(row.Cells["Net_Value"].Value.ToString(), out CalcValue))
                {
                    NetAmount += CalcValue;
                }
            }


            txtNetTotal.Text = NetAmount.ToString("N2");
        }

        private void btnDespatchItems_Click(object sender, EventArgs e)
        {
            // The global setting is read once per click and appended to every credit note header.
            // If the setting is missing, an empty string is used.
            var CreditsInvoiceHeaderNotes = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_Invoice_Header_Notes");
            string _CreditsInvoiceHeaderNotes = "";
            if (CreditsInvoiceHeaderNotes != null)
            {
                _CreditsInvoiceHeaderNotes = CreditsInvoiceHeaderNotes.StringValue;
            }


            double checkQty;
            // First pass: if any pending row has a non-empty returned quantity that is not a
            // number, the whole run is aborted before anything is saved.
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                if (!row.IsNewRow && Convert.ToString(row.Cells["Despatched"].Value) != "True" && Convert.ToString(row.Cells["DespatchQty"].Value) != ""
                    && !double.TryParse(Convert.ToString(row.Cells["DespatchQty"].Value), out checkQty))
                {
                    MessageBox.Show("Please enter a number only in the Ret'd Qty field!");
                    return;
                }
            }

            // Second pass: each pending, complete row with a non-zero quantity starts a new credit
            // note. The inner loop then takes in every pending row with the same PO number and
            // invoice-to pair and marks them "True", so later outer iterations skip rows that are
            // already credited.
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                if (!row.IsNewRow && row.Cells["Despatched"] != null && Convert.ToString(row.Cells["Despatched"].Value) != "True"
                    && row.Cells["DetailID"] != null && Convert.ToString(row.Cells["DetailID"].Value) != "" && Convert.ToString(row.Cells["OrderNo"].Value) != ""
                    && Convert.ToString(row.Cells["ItemNo"].Value) != "" && row.Cells["DespatchQty"].Value != null && row.Cells["DespatchQty"].Value.ToString() != "0" && row.Cells["DespatchQty"].Value.ToString() != "")
                {
                    string PONUmber = "";
                    string InvoiceToType = "";
                    string InvoiceToID = "";
                    PONUmber = row.Cells["PO_No"].Value.ToString();
                    InvoiceToType = row.Cells["InvoiceTo_Type"].Value.ToString();
                    InvoiceToID = row.Cells["InvoiceTo_ID"].Value.ToString();



                    // The header is built from the sales order of the row that started the group.
                    // Grouped rows from other orders with the same PO and invoice-to still land
                    // under this SO_ID.
                    tblSalesInvoiceHeaders invoiceHeader = new tblSalesInvoiceHeaders();
                    tblSalesOrderHeaders SOHeader = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(Convert.ToInt32(row.Cells["OrderNo"].Value));


                    invoiceHeader.SI_Date = dtpInvoicingDate.Value.Date;
                    invoiceHeader.PO_No = SOHeader.PO_No;
                    invoiceHeader.Reference = SOHeader.Reference;
                    invoiceHeader.SO_ID = SOHeader.SO_ID;
                    invoiceHeader.SI_Company = SOHeader.SO_Company;
                    invoiceHeader.SI_Rep_Code = SOHeader.SO_Rep_Code;
                    invoiceHeader.SI_Client = SOHeader.SO_Client;
                    invoiceHeader.Internal_Contact = SOHeader.Internal_Contact;
                    invoiceHeader.InvoiceTo_Type = SOHeader.InvoiceTo_Type;
                    invoiceHeader.InvoiceTo_ID = SOHeader.InvoiceTo_ID;
                    invoiceHeader.DeliverTo_Type = SOHeader.DeliverTo_Type;
                    invoiceHeader.DeliverTo_ID = SOHeader.DeliverTo_ID;
                    invoiceHeader.InvoiceToContact_ID = SOHeader.InvoiceToContact_ID;
                    invoiceHeader.DeliverToContact_ID = SOHeader.DeliverToContact_ID;
                    invoiceHeader.DeliveryTime = SOHeader.DeliveryTime;
                    invoiceHeader.Internal_Notes = SOHeader.Internal_Notes;
                    invoiceHeader.External_Notes = SOHeader.External_Notes;
                    // Flags the header as a credit note. Amounts on the details stay positive, and
                    // the sales order's despatched quantity is reduced further down.
                    invoiceHeader.Credit_Note = true;


                    // When the order has no external notes, the default notes replace them.
                    // Otherwise the default notes go on a new line after them.
                    if (invoiceHeader.External_Notes == null || invoiceHeader.External_Notes.Trim() == "")
                    {
                        invoiceHeader.External_Notes = _CreditsInvoiceHeaderNotes;
                    }
                    else
                    {
                        invoiceHeader.External_Notes = invoiceHeader.External_Notes + Environment.NewLine + _CreditsInvoiceHeaderNotes;
                    }


                    invoiceHeader.Currency = SOHeader.Currency;
                    invoiceHeader.Conversion_Rate = SOHeader.Conversion_Rate;
                    invoiceHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                    invoiceHeader.Created_On = DateTime.Now;
                    invoiceHeader.Hide_Total = SOHeader.Hide_Total;
                    invoiceHeader.Invoice_Open = true;

                    // Copy Carriage Statues
                    Common_Code.CarriageAlreadyCharged.CopyOntoNewInvoice(SOHeader, invoiceHeader);

                    // Printing is blocked for a "Verbal" PO, or when carriage is charged at zero
                    // cost after the carriage status has been copied from the order. A TBA line
                    // can block it later.
                    invoiceHeader.Able_To_Print = true;
                    if (invoiceHeader.PO_No == "Verbal")
                    {
                        invoiceHeader.Able_To_Print = false;
                    }
                    else if (invoiceHeader.Carriage_Charged && invoiceHeader.Carriage_Cost == 0)
                    {
                        invoiceHeader.Able_To_Print = false;
                    }

                    if (invoiceHeader.InvoiceTo_Type == "Company")
                    {
                        invoiceHeader.Due_Date = Common.getSalesInvoiceDueDate(invoiceHeader.InvoiceTo_ID, invoiceHeader.SI_Date, null);
                    }
                    else
                    {
                        //If an individual is selected as an invoice to then the due date is the same as the invoice date
                        invoiceHeader.Due_Date = invoiceHeader.SI_Date;
                    }

                    // The header is saved before the detail loop because each detail copies
                    // invoiceHeader.SI_ID.
                    Session.DefaultSession.Save(invoiceHeader);

                    int lineCount = 0;
                    bool aPartOfThisInvoiceMadeTBA = false;
                    // This scan includes the row that opened the group, since it is still "False".
                    // Unlike the outer loop, it does not check that OrderNo or ItemNo are filled.
                    foreach (DataGridViewRow rw in dgvDespatchItems.Rows)
                    {
                        if (!rw.IsNewRow && rw.Cells["Despatched"] != null && rw.Cells["DetailID"] != null
                            && Convert.ToString(rw.Cells["Despatched"].Value) != "True" && Convert.ToString(rw.Cells["PO_No"].Value) == PONUmber &&
                            Convert.ToString(rw.Cells["InvoiceTo_Type"].Value) == InvoiceToType && Convert.ToString(rw.Cells["InvoiceTo_ID"].Value) == InvoiceToID
                            && Convert.ToString(rw.Cells["DetailID"].Value) != "" && rw.Cells["DespatchQty"].Value != null && rw.Cells["DespatchQty"].Value.ToString() != "0"
                            && rw.Cells["DespatchQty"].Value.ToString() != "")
                        {
                            // Credit note line numbers run from 1 in grid order within this group.
                            lineCount++;
                            tblSalesInvoiceDetails inv_detail = new tblSalesInvoiceDetails();
                            tblSalesOrderDetails so_detail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(rw.Cells["DetailID"].Value.ToString()));


                            inv_detail.SI_ID = invoiceHeader.SI_ID;
                            inv_detail.Line_No = lineCount;
                            inv_detail.Description = so_detail.Description;
                            inv_detail.Base_Price = so_detail.Base_Price;
                            inv_detail.Unit_Price = so_detail.Unit_Price;
                            // The credited quantity is the returned quantity typed by the user,
                            // and the net price is the order's unit price times that quantity.
                            inv_detail.Qty = Convert.ToDouble(rw.Cells["DespatchQTY"].Value);
                            inv_detail.Net_Price = so_detail.Unit_Price * inv_detail.Qty;
                            inv_detail.Nominal_Code = so_detail.Nominal_ID;
                            inv_detail.Product_Code = so_detail.Product_Code;
                            inv_detail.Issue_Level = so_detail.Issue_Level;
                            inv_detail.Notes = so_detail.External_Notes;
                            inv_detail.External_Reference = so_detail.External_Reference;
                            inv_detail.TBA = so_detail.TBA;
                            inv_detail.PO_No = invoiceHeader.PO_No;
                            inv_detail.PO_IN = so_detail.PO_Item_No;
                            inv_detail.SOD_ID = so_detail.Detail_ID;

                            // Remembered so the header can be made unprintable once every line has
                            // been added.
                            if (inv_detail.TBA)
                            {
                                aPartOfThisInvoiceMadeTBA = true;
                            }

                            inv_detail.VAT_Code = so_detail.VAT_Code;

                            //Get VAT Rate
                            tblVATCodes VATcode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(so_detail.VAT_Code);
                            // An unknown VAT code falls back to a new tblVATCodes, so the VAT rate
                            // is whatever that type's default Rate is.
                            if (VATcode == null)
                            {
                                VATcode = new tblVATCodes();
                            }
                            // Worked example: net 50.00 at rate 20 gives 50 / 100 * 20 = 10.00 VAT
                            // and a gross value of 60.00.
                            inv_detail.VAT_Amount = (inv_detail.Net_Price / 100) * VATcode.Rate;

                            inv_detail.Unit_Price = so_detail.Unit_Price;
                            inv_detail.UOM = so_detail.UOM;
                            inv_detail.Gross_Value = inv_detail.Net_Price + inv_detail.VAT_Amount;

                            Session.DefaultSession.Save(inv_detail);

                            // Marking the row "True" here is what keeps both the outer loop and
                            // later clicks from crediting it again.
                            rw.Cells["Despatched"].Value = "True";
                            // Returning goods lowers the despatched quantity. For example, 6
                            // despatched with 2 returned leaves 6 - 2 = 4. The line goes back to
                            // "Ready For Despatch".
                            so_detail.Despatched_Qty = so_detail.Despatched_Qty - inv_detail.Qty;
                            so_detail.Status = "Ready For Despatch";
                            so_detail.Last_SI_ID = invoiceHeader.SI_ID;
                            Session.DefaultSession.Save(so_detail);



                            // The returned quantity is put back into stock under the key product
                            // code + "+" + issue level, referenced to this credit note, and then
                            // allocated.
                            frmStock.Stock_Engine stock_engine = new frmStock.Stock_Engine(so_detail.Product_Code + "+" + so_detail.Issue_Level, inv_detail.Qty, "SalesInvoice", invoiceHeader.SI_ID, DateTime.Now, 0, "");
                            stock_engine.addStock();
                            stock_engine.allocateStock();


                            // Two delivery records follow. The first cancels the sent quantity
                            // with negative Qty and Qty_Sent, linked to this credit note line. The
                            // second adds an unsent requirement of the same positive quantity, so
                            // the goods are due again.
                            double iQty = inv_detail.Qty;

                            // Update the sales order required delivery
                            var reverseInvQtys = new tblSalesOrderRequiredDeliveries
                            {
                                SOD_ID = inv_detail.SOD_ID,
                                Date_Required = invoiceHeader.SI_Date,
                                Date_Sent = dtpInvoicingDate.Value,
                                Qty = iQty * -1,
                                Qty_Sent = iQty * -1,
                                PO_Item_No = so_detail.PO_Item_No,
                                SI_ID = invoiceHeader.SI_ID,
                                SI_Line_No = inv_detail.Line_No,
                                SID_ID = inv_detail.Detail_ID
                            };
                            reverseInvQtys.Save();

                            // Has no Date_Sent or SI_ID, which leaves it as an outstanding
                            // delivery for the order line.
                            var placeInUnfinishedSO = new tblSalesOrderRequiredDeliveries
                            {
                                SOD_ID = inv_detail.SOD_ID,
                                Date_Required = invoiceHeader.SI_Date,
                                PO_Item_No = so_detail.PO_Item_No,
                                Qty = iQty
                            };
                            placeInUnfinishedSO.Save();


                            // Colours the row to show on screen that it has been credited.
                            rw.DefaultCellStyle.BackColor = Color.HotPink;
                        }
                    }


                    // Saved again only when the TBA rule changes the flag, because the header was
                    // already saved before its lines.
                    if (aPartOfThisInvoiceMadeTBA && invoiceHeader.Able_To_Print)
                    {
                        invoiceHeader.Able_To_Print = false;
                        invoiceHeader.Save();
                    }





                }
            }
        }

        /// <summary>
        /// Runs on the background worker thread. Rows are built off the UI thread and handed to
        /// AddDGVRow, which switches to the UI thread for the actual insert.
        /// </summary>
        private void autoLoadDispatchList()
        {
            XPCollection<tblSalesOrderDetails> linedetails = new XPCollection<tblSalesOrderDetails>();
            // Only these two statuses are loaded, sorted by order and then by line, so each
            // order's lines appear together.
            linedetails.CriteriaString = "Status = 'Ready For Despatch' OR Status = 'P/Processed'";
            linedetails.Sorting.Add(new DevExpress.Xpo.SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            linedetails.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            using (linedetails)
            {
                linedetails.Load();
                foreach (var detail in linedetails)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dgvDespatchItems);
                    // Cells are set by index, following the column order in InitializeComponent.
                    // PO_IN and Unit_Value are not filled on this route.
                    row.Cells[1].Value = detail.Line_No;
                    row.Cells[2].Value = detail.Qty;
                    row.Cells[6].Value = detail.Product_Code;
                    row.Cells[8].Value = detail.Description;
                    row.Cells[7].Value = detail.Issue_Level;
                    row.Cells[19].Value = detail.Detail_ID;
                    // New rows start as "False" so that crediting picks them up. The button
                    // handler reads this cell as text.
                    row.Cells[18].Value = "False";
                    row.Cells[0].Value = detail.SO_ID;
                    // Both OriginalQtyLeft (20) and QtyLeft (4) start at the quantity not yet
                    // despatched.
                    row.Cells[20].Value = (detail.Qty - detail.Despatched_Qty);
                    row.Cells[4].Value = (detail.Qty - detail.Despatched_Qty);

                    tblSalesOrderHeaders SOH = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(detail.SO_ID);
                    // Lines whose order header cannot be found are left out of the grid.
                    if (SOH != null)
                    {
                        row.Cells[9].Value = SOH.PO_No;
                        row.Cells[17].Value = SOH.InvoiceTo_Type;
                        row.Cells[16].Value = SOH.InvoiceTo_ID;
                        string cusomter_name = "";
                        switch (SOH.InvoiceTo_Type)
                        {
                            case "Company":
                                cusomter_name = getCompanyName(SOH.InvoiceTo_ID);
                                break;
                            case "Contact":
                                cusomter_name = getContactName(SOH.InvoiceTo_ID);
                                break;
                        }
                        row.Cells[5].Value = cusomter_name;
                        AddDGVRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// Called on the UI thread from Shown. It loads only the detail IDs the caller supplied,
        /// and it also fills PO_IN and Unit_Value, so these rows get a net value once a returned
        /// quantity is typed.
        /// </summary>
        private void loadPopulatedList()
        {
            XPCollection<tblSalesOrderDetails> linedetails = new XPCollection<tblSalesOrderDetails>();
            // The first clause is a fixed start so that each ID can be appended with a leading "
            // OR ". With IDs 5 and 9, the criteria ends with " OR Detail_ID = 5 OR Detail_ID = 9".
            linedetails.CriteriaString = "Detail_ID = 23478623476238476234";

            foreach (var item in recordsToPopulate)
            {

                linedetails.CriteriaString = linedetails.CriteriaString + " OR Detail_ID = " + item;
            }

            linedetails.Sorting.Add(new DevExpress.Xpo.SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            linedetails.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            using (linedetails)
            {
                linedetails.Load();
                foreach (var detail in linedetails)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dgvDespatchItems);
                    row.Cells[1].Value = detail.Line_No;
                    row.Cells[2].Value = detail.Qty;
                    row.Cells[6].Value = detail.Product_Code;
                    row.Cells[8].Value = detail.Description;
                    row.Cells[7].Value = detail.Issue_Level;
                    row.Cells[19].Value = detail.Detail_ID;
                    row.Cells[18].Value = "False";
                    row.Cells[0].Value = detail.SO_ID;
                    row.Cells[20].Value = (detail.Qty - detail.Despatched_Qty);
                    row.Cells[4].Value = (detail.Qty - detail.Despatched_Qty);
                    // Filling Unit_Value here lets the returned-quantity edit compute Net_Value
                    // straight away.
                    row.Cells[10].Value = detail.PO_Item_No;
                    row.Cells[11].Value = detail.Unit_Price;
                    tblSalesOrderHeaders SOH = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(detail.SO_ID);
                    if (SOH != null)
                    {
                        row.Cells[9].Value = SOH.PO_No;
                        row.Cells[17].Value = SOH.InvoiceTo_Type;
                        row.Cells[16].Value = SOH.InvoiceTo_ID;
                        string cusomter_name = "";
                        switch (SOH.InvoiceTo_Type)
                        {
                            case "Company":
                                cusomter_name = getCompanyName(SOH.InvoiceTo_ID);
                                break;
                            case "Contact":
                                cusomter_name = getContactName(SOH.InvoiceTo_ID);
                                break;
                        }
                        row.Cells[5].Value = cusomter_name;
                        AddDGVRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// Passing true to GetObjectByKey makes XPO read the company from the database instead of
        /// using a cached object. Returns "" when the ID is not found.
        /// </summary>
        private string getCompanyName(int companyID)
        {
            tblCompanies CompanyInfo = Session.DefaultSession.GetObjectByKey<tblCompanies>(companyID, true);
            if (CompanyInfo != null)
            {
                return CompanyInfo.Company_Name;
            }
            return "";
        }

        /// <summary>
        /// Builds "Title Fornames Surname" with single spaces. Returns "" when the contact is not
        /// found.
        /// </summary>
        private string getContactName(int contactID)
        {
            tblContacts ContactInfo = Session.DefaultSession.GetObjectByKey<tblContacts>(contactID, true);
            if (ContactInfo != null)
            {
                return ContactInfo.Title + " " + ContactInfo.Fornames + " " + ContactInfo.Surname;
            }
            return "";
        }
        private void dgvDespatchItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void frmDespatchItems_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the form is first displayed. The auto-load route centres the wait panel and
        /// starts the worker. The other route loads the supplied IDs synchronously and does nothing
        /// when the array is empty.
        /// </summary>
        private void frmDespatchItems_Shown(object sender, EventArgs e)
        {
            if (aLoad)
            {
                // Centres the wait panel on the form's current size. For example, a 1188-wide form
                // and a 272-wide panel give x = 594 - 136 = 458.
                var p = new Point(this.Width / 2 - pnlPleaseWait.Width / 2, (this.Height / 2 - pnlPleaseWait.Height / 2));
                pnlPleaseWait.Location = p;
                pnlPleaseWait.Visible = true;
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                if (recordsToPopulate.Count() > 0)
                {
                    loadPopulatedList();
                }
            }
        }

        /// <summary>
        /// The panel is hidden at the end of DoWork itself, through Invoke, because no completion
        /// handler is attached to the worker.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            autoLoadDispatchList();
            hideLoadingPanel();
        }

        private delegate void AddDGVRowDelegate(DataGridViewRow row);

        /// <summary>
        /// Calls itself back through Invoke when called from the worker thread, so the Rows.Add
        /// happens only on the grid's own thread.
        /// </summary>
        private void AddDGVRow(DataGridViewRow row)
        {
            if (this.dgvDespatchItems.InvokeRequired)
            {
                this.dgvDespatchItems.Invoke(new AddDGVRowDelegate(AddDGVRow), row);
            }
            else
            {
                this.dgvDespatchItems.Rows.Add(row);
            }
        }

        private delegate void hideLoadingPanelDelegate();

        /// <summary>
        /// Uses the same Invoke pattern as AddDGVRow, so the panel is hidden on the UI thread.
        /// </summary>
        private void hideLoadingPanel()
        {
            if (this.pnlPleaseWait.InvokeRequired)
            {
                this.pnlPleaseWait.Invoke(new hideLoadingPanelDelegate(hideLoadingPanel));
            }
            else
            {
                this.pnlPleaseWait.Visible = false;
            }
        }

        /// <summary>
        /// Sets every row's returned quantity to its baseline quantity left and sets QtyLeft to 0.
        /// Values set in code do not raise CellEndEdit, so Net_Value and the total are not
        /// recalculated here.
        /// </summary>
        private void btnAutoFillDespatchQtys_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDespatchItems.Rows)
            {
                if (!row.IsNewRow)
                {
                    double originalQtyLeft = 0;
                    // Calls ToString on the cell value, so every non-new row needs OriginalQtyLeft
                    // to have been filled.
                    double.TryParse(row.Cells["OriginalQtyLeft"].Value.ToString(), out originalQtyLeft);
                    row.Cells["DespatchQty"].Value = originalQtyLeft;
                    row.Cells["QtyLeft"].Value = 0;
                }
            }
        }

        /// <summary>
        /// Hands the grid, the Net_Value column and the total box to the shared helper on every
        /// repaint, so txtNetTotal's display attributes follow the grid.
        /// </summary>
        private void dgvDespatchItems_Paint(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(this.dgvDespatchItems, this.dgvDespatchItems.Columns["Net_Value"], this.txtNetTotal);
        }

        /// <summary>
        /// Keeps the total in step after the user removes a row.
        /// </summary>
        private void dgvDespatchItems_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            calcNetTotal();
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler. The order of Columns.AddRange sets
        /// the cell indices the loaders rely on, so adding or reordering columns means updating
        /// those indices.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle gridStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle orderNoStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle orderQtyStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle despatchQtyStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle qtyLeftStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle unitValueStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle netValueStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.dgvDespatchItems = new NORNEREN.Common_Code.BoundDataGridView();
            this.panel4 = new Panel();
            this.txtNetTotal = new TextBox();
            this.pnlPleaseWait = new Panel();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.panel2 = new Panel();
            this.btnDespatchItems = new Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel3 = new Panel();
            this.dtpInvoicingDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label2 = new Label();
            this.OrderNo = new DataGridViewTextBoxColumn();
            this.ItemNo = new DataGridViewTextBoxColumn();
            this.OrderQTY = new DataGridViewTextBoxColumn();
            this.DespatchQty = new DataGridViewTextBoxColumn();
            this.QtyLeft = new DataGridViewTextBoxColumn();
            this.Customer = new DataGridViewTextBoxColumn();
            this.ProductCode = new DataGridViewTextBoxColumn();
            this.IssueLevel = new DataGridViewTextBoxColumn();
            this.ProductDescription = new DataGridViewTextBoxColumn();
            this.PO_No = new DataGridViewTextBoxColumn();
            this.PO_IN = new DataGridViewTextBoxColumn();
            this.Unit_Value = new DataGridViewTextBoxColumn();
            this.Net_Value = new DataGridViewTextBoxColumn();
            this.FirstSerial = new DataGridViewTextBoxColumn();
            this.LastSerial = new DataGridViewTextBoxColumn();
            this.SerialNumbers = new DataGridViewTextBoxColumn();
            this.InvoiceTo_ID = new DataGridViewTextBoxColumn();
            this.InvoiceTo_Type = new DataGridViewTextBoxColumn();
            this.Despatched = new DataGridViewTextBoxColumn();
            this.DetailID = new DataGridViewTextBoxColumn();
            this.OriginalQtyLeft = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDespatchItems)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlPleaseWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvDespatchItems);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.pnlPleaseWait);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(10);
            this.panel1.Size = new Size(1188, 448);
            this.panel1.TabIndex = 0;
            // 
            // dgvDespatchItems
            // 
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvDespatchItems.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvDespatchItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDespatchItems.Columns.AddRange(new DataGridViewColumn[] {
            this.OrderNo,
            this.ItemNo,
            this.OrderQTY,
            this.DespatchQty,
            this.QtyLeft,
            this.Customer,
            this.ProductCode,
            this.IssueLevel,
            this.ProductDescription,
            this.PO_No,
            this.PO_IN,
            this.Unit_Value,
            this.Net_Value,
            this.FirstSerial,
            this.LastSerial,
            this.SerialNumbers,
            this.InvoiceTo_ID,
            this.InvoiceTo_Type,
            this.Despatched,
            this.DetailID,
            this.OriginalQtyLeft});
            gridStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridStyle.BackColor = Color.Gainsboro;
            gridStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gridStyle.ForeColor = SystemColors.ControlText;
            gridStyle.SelectionBackColor = SystemColors.Highlight;
            gridStyle.SelectionForeColor = SystemColors.HighlightText;
            gridStyle.WrapMode = DataGridViewTriState.False;
            this.dgvDespatchItems.DefaultCellStyle = gridStyle;
            this.dgvDespatchItems.Dock = DockStyle.Fill;
            this.dgvDespatchItems.Location = new Point(10, 10);
            this.dgvDespatchItems.Name = "dgvDespatchItems";
            this.dgvDespatchItems.RowHeadersWidth = 26;
            this.dgvDespatchItems.Size = new Size(1168, 398);
            this.dgvDespatchItems.TabIndex = 0;
            this.dgvDespatchItems.CellContentClick += new DataGridViewCellEventHandler(this.dgvDespatchItems_CellContentClick);
            this.dgvDespatchItems.CellEndEdit += new DataGridViewCellEventHandler(this.dgvDespatchItems_CellEndEdit);
            this.dgvDespatchItems.UserDeletedRow += new DataGridViewRowEventHandler(this.dgvDespatchItems_UserDeletedRow);
            this.dgvDespatchItems.Paint += new PaintEventHandler(this.dgvDespatchItems_Paint);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtNetTotal);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(10, 408);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1168, 30);
            this.panel4.TabIndex = 2;
            // 
            // txtNetTotal
            // 
            this.txtNetTotal.Location = new Point(1065, 6);
            this.txtNetTotal.Name = "txtNetTotal";
            this.txtNetTotal.Size = new Size(100, 20);
            this.txtNetTotal.TabIndex = 0;
            this.txtNetTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // pnlPleaseWait
            // 
            this.pnlPleaseWait.Controls.Add(this.label1);
            this.pnlPleaseWait.Controls.Add(this.pictureBox1);
            this.pnlPleaseWait.Location = new Point(361, 121);
            this.pnlPleaseWait.Name = "pnlPleaseWait";
            this.pnlPleaseWait.Size = new Size(272, 185);
            this.pnlPleaseWait.TabIndex = 1;
            this.pnlPleaseWait.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Location = new Point(107, 86);
            this.label1.Name = "label1";
            this.label1.Size = new Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please Wait";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Image = NORNEREN.Properties.Resources.Wait;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(272, 185);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDespatchItems);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 481);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(10);
            this.panel2.Size = new Size(1188, 44);
            this.panel2.TabIndex = 1;
            // 
            // btnDespatchItems
            // 
            this.btnDespatchItems.Dock = DockStyle.Right;
            this.btnDespatchItems.Location = new Point(1059, 10);
            this.btnDespatchItems.Name = "btnDespatchItems";
            this.btnDespatchItems.Size = new Size(119, 24);
            this.btnDespatchItems.TabIndex = 0;
            this.btnDespatchItems.Text = "Credit Items";
            this.btnDespatchItems.UseVisualStyleBackColor = true;
            this.btnDespatchItems.Click += new EventHandler(this.btnDespatchItems_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dtpInvoicingDate);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1188, 33);
            this.panel3.TabIndex = 2;
            // 
            // dtpInvoicingDate
            // 
            this.dtpInvoicingDate.Format = DateTimePickerFormat.Short;
            this.dtpInvoicingDate.Location = new Point(91, 10);
            this.dtpInvoicingDate.Name = "dtpInvoicingDate";
            this.dtpInvoicingDate.Size = new Size(99, 20);
            this.dtpInvoicingDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Crediting Date";
            // 
            // OrderNo
            // 
            orderNoStyle.BackColor = Color.Gainsboro;
            this.OrderNo.DefaultCellStyle = orderNoStyle;
            this.OrderNo.HeaderText = "Order No (SO ID)";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.Width = 80;
            // 
            // ItemNo
            // 
            this.ItemNo.HeaderText = "Item No";
            this.ItemNo.Name = "ItemNo";
            this.ItemNo.Width = 40;
            // 
            // OrderQTY
            // 
            orderQtyStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.OrderQTY.DefaultCellStyle = orderQtyStyle;
            this.OrderQTY.HeaderText = "Desp. Qty";
            this.OrderQTY.Name = "OrderQTY";
            this.OrderQTY.ReadOnly = true;
            this.OrderQTY.Width = 40;
            // 
            // DespatchQty
            // 
            despatchQtyStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            despatchQtyStyle.BackColor = Color.White;
            this.DespatchQty.DefaultCellStyle = despatchQtyStyle;
            this.DespatchQty.HeaderText = "Ret'd Qty";
            this.DespatchQty.Name = "DespatchQty";
            this.DespatchQty.Width = 40;
            // 
            // QtyLeft
            // 
            qtyLeftStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.QtyLeft.DefaultCellStyle = qtyLeftStyle;
            this.QtyLeft.HeaderText = "Qty Left";
            this.QtyLeft.Name = "QtyLeft";
            this.QtyLeft.ReadOnly = true;
            this.QtyLeft.Width = 40;
            // 
            // Customer
            // 
            this.Customer.HeaderText = "Customer";
            this.Customer.Name = "Customer";
            this.Customer.ReadOnly = true;
            // 
            // ProductCode
            // 
            this.ProductCode.HeaderText = "Product Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            // 
            // IssueLevel
            // 
            this.IssueLevel.HeaderText = "I/L";
            this.IssueLevel.Name = "IssueLevel";
            this.IssueLevel.ReadOnly = true;
            this.IssueLevel.Width = 40;
            // 
            // ProductDescription
            // 
            this.ProductDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ProductDescription.HeaderText = "Product Description";
            this.ProductDescription.Name = "ProductDescription";
            this.ProductDescription.ReadOnly = true;
            // 
            // PO_No
            // 
            this.PO_No.HeaderText = "PO No";
            this.PO_No.Name = "PO_No";
            this.PO_No.ReadOnly = true;
            // 
            // PO_IN
            // 
            this.PO_IN.DataPropertyName = "PO_IN";
            this.PO_IN.HeaderText = "PO I/N";
            this.PO_IN.Name = "PO_IN";
            this.PO_IN.ReadOnly = true;
            this.PO_IN.Width = 40;
            // 
            // Unit_Value
            // 
            this.Unit_Value.DataPropertyName = "Unit_Value";
            unitValueStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            unitValueStyle.Format = "N2";
            this.Unit_Value.DefaultCellStyle = unitValueStyle;
            this.Unit_Value.HeaderText = "Unit (£)";
            this.Unit_Value.Name = "Unit_Value";
            this.Unit_Value.ReadOnly = true;
            // 
            // Net_Value
            // 
            this.Net_Value.DataPropertyName = "Net_Value";
            netValueStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            netValueStyle.Format = "N2";
            this.Net_Value.DefaultCellStyle = netValueStyle;
            this.Net_Value.HeaderText = "Net (£)";
            this.Net_Value.Name = "Net_Value";
            this.Net_Value.ReadOnly = true;
            // 
            // FirstSerial
            // 
            this.FirstSerial.HeaderText = "First Serial";
            this.FirstSerial.Name = "FirstSerial";
            this.FirstSerial.ReadOnly = true;
            this.FirstSerial.Visible = false;
            // 
            // LastSerial
            // 
            this.LastSerial.HeaderText = "Last Serial";
            this.LastSerial.Name = "LastSerial";
            this.LastSerial.ReadOnly = true;
            this.LastSerial.Visible = false;
            // 
            // SerialNumbers
            // 
            this.SerialNumbers.HeaderText = "Serial Numbers";
            this.SerialNumbers.Name = "SerialNumbers";
            this.SerialNumbers.ReadOnly = true;
            this.SerialNumbers.Visible = false;
            this.SerialNumbers.Width = 200;
            // 
            // InvoiceTo_ID
            // 
            this.InvoiceTo_ID.HeaderText = "InvoiceTo_ID";
            this.InvoiceTo_ID.Name = "InvoiceTo_ID";
            this.InvoiceTo_ID.ReadOnly = true;
            this.InvoiceTo_ID.Visible = false;
            // 
            // InvoiceTo_Type
            // 
            this.InvoiceTo_Type.HeaderText = "InvoiceTo_Type";
            this.InvoiceTo_Type.Name = "InvoiceTo_Type";
            this.InvoiceTo_Type.ReadOnly = true;
            this.InvoiceTo_Type.Visible = false;
            // 
            // Despatched
            // 
            this.Despatched.HeaderText = "Despatched";
            this.Despatched.Name = "Despatched";
            this.Despatched.ReadOnly = true;
            this.Despatched.Visible = false;
            // 
            // DetailID
            // 
            this.DetailID.HeaderText = "DetailID";
            this.DetailID.Name = "DetailID";
            this.DetailID.ReadOnly = true;
            this.DetailID.Visible = false;
            // 
            // OriginalQtyLeft
            // 
            this.OriginalQtyLeft.HeaderText = "OriginalDespatchQty";
            this.OriginalQtyLeft.Name = "OriginalQtyLeft";
            this.OriginalQtyLeft.ReadOnly = true;
            this.OriginalQtyLeft.Visible = false;
            // 
            // frmReturnedItems
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1188, 525);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Location = new Point(10, 10);
            this.Name = "frmReturnedItems";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Invoicing - Returned Items";
            this.Load += new EventHandler(this.frmDespatchItems_Load);
            this.Shown += new EventHandler(this.frmDespatchItems_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDespatchItems)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlPleaseWait.ResumeLayout(false);
            this.pnlPleaseWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

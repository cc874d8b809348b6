/*
 * Holds the sales order form's line-level actions: colouring rows by status, showing required
 * delivery dates and attachment counts, linked events, bulk-setting required delivery dates,
 * copying selected lines to another order, and despatching selected lines onto a new sales
 * invoice. The handlers share the form's state: the line table dt, the focused row of gridView1,
 * currentSalesOrderHeader, the changesMade flag and the XPO session. Handlers that write to the
 * database first call saveRecord when changesMade is set, so that pending header edits are stored.
 * Most of them then call loadRecord with the current SO_ID so the grid shows what was written.
 * Despatching creates the invoice header through CreateInvoiceProcessor, then adds one invoice
 * line per qualifying order line and spreads its quantity over that line's required deliveries,
 * oldest date first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Database_Objects;
using System.Linq;
using NORNEREN.CommonCode;
using NORNEREN.frmSelling;
using DevExpress.XtraGrid.Views.Base;
using Zen.Barcode;
using DevExpress.XtraRichEdit.Export.OpenXml;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Skins;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Sets the row background from its itemsStatus text; a DBNull or empty status leaves the
        /// current colour untouched. Full status words and short codes are matched
        /// case-insensitively in the switch, and each match returns at once. Unmatched text then
        /// falls to case-sensitive prefix tests, and anything still unmatched is reset to white.
        /// </summary>
        private void colorRow(DataGridViewRow row)
        {
            if (row.Cells["itemsStatus"].Value != DBNull.Value)
            {
                if (row.Cells["itemsStatus"].Value.ToString() != "")
                {
                    // The switch compares the lower-cased value, so "Despatched", "DESPATCHED" and
                    // "despatched" all hit the "despatched" case and get light green, never the
                    // pink of the prefix test below.
                    switch (row.Cells["itemsStatus"].Value.ToString().ToLower())
                    {
                        case "in-production":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.MediumSlateBlue;
                            return;
                        case "pending":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.HotPink;
                            return;
                        case "ready to despatch":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            return;
                        case "ready for despatch":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            return;
                        case "despatched":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            return;
                        case "c":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.MediumSlateBlue;
                            return;
                        case "ra":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.DarkTurquoise;
                            return;
                        case "sc":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                            return;
                        case "u":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
                            return;
                        case "dtq":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.DarkOrange;
                            return;
                        case "oh":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            return;
                        case "mr":
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.MediumOrchid;
                            return;
                    }
                    // Reached only when no switch case matched, e.g. "Delivered" or "Despatch
                    // Pending" turn pink. These prefix tests use the original casing, so
                    // "delivered" would not match.
                    if (row.Cells["itemsStatus"].Value.ToString().StartsWith("Despatch") || row.Cells["itemsStatus"].Value.ToString().StartsWith("Deliver"))
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                        return;
                    }
                    else if (row.Cells["itemsStatus"].Value.ToString().StartsWith("P") || row.Cells["itemsStatus"].Value.ToString().StartsWith("P"))
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Blue;
                        return;
                    }

                    // Any other non-empty status, e.g. "Not Yet Raised", resets to white so a
                    // recoloured row does not keep an older colour.
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                }
            }
        }
        /// <summary>
        /// Builds the text shown in the required deliveries cell for one order line (detailID is
        /// the line's SOD_ID). One record gives its date, e.g. "01/03/2024" in the current
        /// culture's short format; several give the first loaded record's date followed by
        /// "&gt;&gt;" to signal more; none gives "Set...".
        /// </summary>
        private string getDeliveryDates(int detailID)
        {
            XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> dates = new XPCollection<tblSalesOrderRequiredDeliveries>(session);
            dates.CriteriaString = "SOD_ID = " + detailID.ToString();


            // The using block disposes the collection once the text is built, on every return
            // path.
            using (dates)
            {
                dates.Load();

                if (dates.Count == 1)
                {
                    return dates[0].Date_Required.Date.ToShortDateString();
                }
                else if (dates.Count > 1)
                {
                    return dates[0].Date_Required.Date.ToShortDateString() + ">>";
                }
                return "Set...";
            }
        }
        /// <summary>
        /// Writes the product's attachment count into the itemsFiles column of a line. The row
        /// comes from Row when supplied, otherwise from the grid row at rowHandle, so callers that
        /// already hold the DataRow can skip the grid lookup.
        /// </summary>
        private void getAttachmentsCount(int rowHandle, DataRow Row = null)
        {
            DataRow row = null;
            if (Row == null)
            {
                row = gridView1.GetDataRow(rowHandle);
            }
            else
            {
                row = Row;
            }

            // Lines with no product code are skipped and keep whatever itemsFiles already held.
            if ( row["itemsProductCode"] != DBNull.Value && row["itemsProductCode"].ToString() != "")
            {
                int totalAttachments = CommonCode.Common.getProductsAttachmentsCount(row["itemsProductCode"].ToString(), row["itemsIssueLevel"].ToString(), false, false);
                // A zero count is written as the text "0", so the column always holds a string
                // after a lookup.
                if (totalAttachments != 0)
                {
                    row["itemsFiles"] = totalAttachments.ToString() ?? "";
                }
                else
                {
                    row["itemsFiles"] = "0";
                }
            }
        }

        /// <summary>
        /// Opens the product form on its sales history tab for the focused line's product. Products
        /// are keyed by code and issue level joined with "+", e.g. code "AB100" at issue "C" gives
        /// key "AB100+C". The form is shown as a child of the same MDI parent.
        /// </summary>
        private void showProductSalesHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowHandle = gridView1.FocusedRowHandle;
            // The lookup checks the product record exists before the form is opened; without it a
            // product typed only on the order has no history to show.
            var product = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblProducts>(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(itemsIssueLevel));

            if (product != null)
            {
                frmProducts frm = new frmProducts("");
                frm.recordToLoad = gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(itemsIssueLevel);
                frm.tabControl1.SelectedTab = frm.tabControl1.TabPages["tpSalesHistory"];
                frm.MdiParent = this.MdiParent;
                frm.Show();

            }
            else
            {
                MessageBox.Show("Product is not in DB! No history is stored!");
            }

        }

        #region Linked Events
        /// <summary>
        /// Highlights the linked events button in yellow when any tblEvents_SalesOrders row points
        /// at this sales order ID. Otherwise it borrows btnClearOT's colour as the plain look. Any
        /// exception from the query is swallowed, so the button keeps its current colour.
        /// </summary>
        private void checkLinkedEventsExist(int ID)
        {

            try
            {
                Int32 count = (Int32)session.ExecuteScalar("SELECT COUNT(*) FROM tblEvents_SalesOrders WHERE SO_ID =" + ID);

                if (count > 0)
                {
                    btnLinkedEvents.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    btnLinkedEvents.BackColor = btnClearOT.BackColor;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the linked events dialog for this order, passing the form name and SO_ID as the
        /// object reference plus the invoice-to company and contact. Pending changes are saved
        /// first. After the modal dialog closes the button colour is refreshed, so adding or
        /// removing events shows at once.
        /// </summary>
        private void btnLinkedEvents_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            int CompanyID = 0;
            int ContactID = 0;
            // For a company invoice-to both IDs are passed; for a contact only the contact ID is
            // set; any other type leaves both at 0.
            if (currentSalesOrderHeader.InvoiceTo_Type == "Company")
            {
                CompanyID = currentSalesOrderHeader.InvoiceTo_ID;
                ContactID = currentSalesOrderHeader.InvoiceToContact_ID;
            }
            if (currentSalesOrderHeader.InvoiceTo_Type == "Contact")
            {
                ContactID = currentSalesOrderHeader.InvoiceTo_ID;
            }
            // Get Linked events.
            NORNEREN.DateKeeper.frmObjectLinkedEvents frm = new NORNEREN.DateKeeper.frmObjectLinkedEvents(this.Name, currentSalesOrderHeader.SO_ID.ToString(), CompanyID, ContactID);
            frm.ShowDialog();

            checkLinkedEventsExist(currentSalesOrderHeader.SO_ID);
        }
        #endregion

        /// <summary>
        /// Toggles the bottom panel's visibility.
        /// </summary>
        private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
        {
            if (pnlBottom.Visible)
            {
                pnlBottom.Visible = false;
            }
            else
            {
                pnlBottom.Visible = true;
            }
        }

        /// <summary>
        /// Marks the focused line as "Despatched" and saves it through saveLineItem. It then sets
        /// Qty_Sent equal to Qty on every required delivery of that line, so each delivery counts
        /// as fully sent. No invoice is created here, unlike btnDespatchOrder_Click.
        /// </summary>
        private void setLineAsDesptachedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowHandle = gridView1.FocusedRowHandle;
            DataRow row = gridView1.GetFocusedDataRow();

            row["itemsStatus"] = "Despatched";

            saveLineItem(row);

            // Change the Required Delivery dates Qty_Sent
            XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> dates = new XPCollection<tblSalesOrderRequiredDeliveries>();
            // Required deliveries are linked to the order line by SOD_ID, which in the grid is the
            // itemsItemID column.
            dates.CriteriaString = "SOD_ID = " + row["itemsItemID"].ToString();


            using (dates)
            {
                dates.Load();

                foreach (var date in dates)
                {
                    date.Qty_Sent = date.Qty;
                    date.Save();
                }
            }
        }

        /// <summary>
        /// Gives every line of the order that has no required delivery yet a single delivery for
        /// its full itemsQty, dated on dtpDate's date. Lines that already have deliveries are left
        /// as they are. The order is reloaded afterwards so the grid shows the new dates.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            // Loop through and add a required delivery for all leafs of this sales order without a required delivery date
            foreach (DataRow row in dt.Rows)
            {
                XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> req = new XPCollection<tblSalesOrderRequiredDeliveries>();
                req.CriteriaString = "SOD_ID = " + row["itemsItemID"].ToString();
                req.Load();

                if (req.Count == 0)
                {
                    tblSalesOrderRequiredDeliveries newReq = new tblSalesOrderRequiredDeliveries();
                    newReq.SOD_ID = Convert.ToInt32(row["itemsItemID"]);
                    newReq.Date_Required = dtpDate.Value.Date;
                    newReq.Qty = Convert.ToDouble(row["itemsQty"]);

                    newReq.Save();
                }
            }
            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        /// <summary>
        /// Sets required delivery dates for all lines from dtpDueDate, always with a production
        /// delivery date one day earlier, e.g. due 10/05 gives production 09/05. Answering No only
        /// fills lines that have no delivery. Answering Yes first deletes each line's deliveries
        /// that are neither invoiced nor stock-allocated, then adds one fresh delivery where none
        /// remain.
        /// </summary>
        private void btnDueDateSet_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            // Loop through and add a required delivery for all leafs of this sales order without a required delivery date
            if (MessageBox.Show("Overwrite existing Delivery Dates?", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                // No branch: existing deliveries are kept, so a line with two split deliveries is
                // not touched.
                foreach (DataRow row in dt.Rows)
                {
                    XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> req = new XPCollection<tblSalesOrderRequiredDeliveries>();
                    req.CriteriaString = "SOD_ID = " + row["itemsItemID"].ToString();
                    req.Load();
                   
                    if (req.Count == 0)
                    {
                        tblSalesOrderRequiredDeliveries newReq = new tblSalesOrderRequiredDeliveries();
                        newReq.SOD_ID = Convert.ToInt32(row["itemsItemID"]);
                        newReq.PO_Item_No = row["itemsPOItemNo"].ToString();
                        newReq.Date_Required = dtpDueDate.Value.Date;
                        newReq.Production_Delivery_Date = dtpDueDate.Value.Date.AddDays(-1);
                        newReq.Qty = Convert.ToDouble(row["itemsQty"]);

                        newReq.Save();
                    }
                }
            }
            else
            {
                // Delete and reset

                // delete anything without any issues/SI_ID links
                // Then add a single required delivery date
                // NOT allocated.
                string query = "(SELECT COUNT(*) FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND Object_ID = tblSalesOrderRequiredDeliveries.ID) = 0";

                // Yes branch, per line: the DELETE removes only deliveries with no allocation row
                // in tblStockTransactions_tblAllocationObjects and no SI_ID. The count that
                // follows shows whether anything protected survived.
                foreach (DataRow row in dt.Rows)
                {
                    session.ExecuteNonQuery("DELETE FROM tblSalesOrderRequiredDeliveries WHERE " + query + " AND ISNULL(SI_ID,0) = 0 AND SOD_ID = " + row["itemsItemID"].ToString());

                    object reqs = session.ExecuteScalar("SELECT COUNT(*) FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + row["itemsItemID"].ToString());
                    // A new delivery is added only when the line is left with none. If any
                    // invoiced or allocated delivery survived, the whole line is skipped and the
                    // user is told its line number.
                    if (reqs != null && (int)reqs == 0)
                    {
                        tblSalesOrderRequiredDeliveries newReq = new tblSalesOrderRequiredDeliveries();
                        newReq.SOD_ID = Convert.ToInt32(row["itemsItemID"]);
                        newReq.PO_Item_No = row["itemsPOItemNo"].ToString();
                        newReq.Date_Required = dtpDueDate.Value.Date;
                        newReq.Production_Delivery_Date = dtpDueDate.Value.Date.AddDays(-1);
                        newReq.Qty = Convert.ToDouble(row["itemsQty"]);

                        newReq.Save();
                    }
                    else
                    {
                        MessageBox.Show("Line " + row["itemsItemNo"].ToString() + " has already been invoiced or has stock allocated, and has been skipped from this update.");
                    }
                }
            }
            // Reloading makes the grid's delivery date cells reflect the inserted and deleted
            // records.
            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        /// <summary>
        /// Copies the ticked lines of this order into another sales order chosen in a search
        /// dialog, together with each line's routing BOM and routing records. Lines need the
        /// Selected flag and a non-empty item number to be copied. An empty or null order ID from
        /// the dialog is treated as a cancel.
        /// </summary>
        private void btnCopyLineItems_Click(object sender, EventArgs e)
        {
            // Search for a Sales Order to import lines from.
            frmSearchRalvimexSalesOrders frm = new frmSearchRalvimexSalesOrders(true);
            frm.ShowDialog();

            if (frm.salesOrder_ID != "" && frm.salesOrder_ID != null)
            {
                // Loop through and clone "check" items and put into new order
                foreach (DataRow row in dt.Rows)
                {
                    if (row["Selected"] != DBNull.Value && Convert.ToBoolean(row["Selected"]) && row["itemsItemNo"] != DBNull.Value && row["itemsItemNo"].ToString() != "")
                    {
                        // Get New Line Item       
                        Database_Objects.tblSalesOrderDetails soDetails = new Database_Objects.tblSalesOrderDetails();
                        soDetails.SO_ID = Convert.ToInt32(frm.salesOrder_ID);

                        object lineNo = session.ExecuteScalar("SELECT TOP 1 Line_No FROM tblSalesOrderDetails WHERE SO_ID = " + soDetails.SO_ID.ToString() + " ORDER BY Line_No DESC");
                        if (lineNo != null)
                        {
                            soDetails.Line_No = (int)lineNo + 1;
                        }
                        else
                        {
                            soDetails.Line_No = 1;
                        }
                        soDetails.Product_Code = row["itemsProductCode"].ToString();
                        soDetails.Issue_Level = row["itemsIssueLevel"].ToString();
                        soDetails.Description = row["itemsDescription"].ToString();
                        soDetails.Qty = Convert.ToDouble(row["itemsQty"]);
                        soDetails.Net_Price = Convert.ToDouble(row["itemsNetValue"]);
                        soDetails.VAT_Code = Convert.ToInt32(row["itemsVATCode"]);
                        soDetails.VAT_Amount = Convert.ToDouble(row["itemsVATAmount"]);
                        soDetails.Base_Price = Convert.ToDouble(row["itemsBasePrice"]);
                        soDetails.Unit_Price = Convert.ToDouble(row["itemsUnitPrice"]);
                        soDetails.UOM = row["itemsUOM"].ToString();
                        soDetails.Gross_Value = Convert.ToDouble(row["itemsGrossValue"]);
                        soDetails.PO_Item_No = row["itemsPOItemNo"].ToString();
                        soDetails.External_Notes = row["itemsExternalNotes"].ToString();
                        soDetails.QA_Notes = row["itemsQANotes"].ToString();
                        soDetails.Internal_Notes = row["itemsInternalNotes"].ToString();
                        soDetails.External_Reference = row["itemsExternalReference"].ToString();
                        soDetails.Nominal_ID = row["itemsNominalID"].ToString();

                        soDetails.Quote_Detail_ID = Convert.ToInt32(row["itemsQuoteDetailID"]);
                        // Only two-character status codes carry over to the copy; any longer
                        // status, e.g. "Despatched", becomes "Not Yet Raised" so the copy starts
                        // fresh.
                        if (row["itemsStatus"].ToString().Length == 2)
                        {
                            soDetails.Status = row["itemsStatus"].ToString();
                        }
                        else
                        {
                            soDetails.Status = "Not Yet Raised";
                        }
                        // The new detail is saved before its BOM and routing records are built,
                        // because they point at soDetails.Detail_ID as their SO_Detail_ID.
                        DevExpress.Xpo.Session.DefaultSession.Save(soDetails);
                        // Create a second connection to load from old order.
                        DevExpress.Xpo.Session uow = new DevExpress.Xpo.Session();
                        uow.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                        // The source line's BOM records are read through the separate session uow,
                        // while each copy is a new object saved on its own with the new detail's
                        // ID. All other fields are carried across as they stand.
                        using (XPCollection<Database_Objects.tblSalesOrderRoutingBOMs> rBoms = new XPCollection<tblSalesOrderRoutingBOMs>(uow))
                        {
                            // Copy BOM lines
                            rBoms.CriteriaString = "SO_Detail_ID = " + row["itemsItemID"].ToString();
                            rBoms.Load();
                            foreach (var item in rBoms)
                            {
                                new Database_Objects.tblSalesOrderRoutingBOMs()
                                {
                                    SO_Detail_ID = soDetails.Detail_ID,
                                    Component = item.Component,
                                    Req_Product_Code = item.Req_Product_Code,
                                    Req_Product_Description = item.Req_Product_Description,
                                    Req_Product_Qty = item.Req_Product_Qty,
                                    UOM = item.UOM,
                                    Type = item.Type,
                                    Notes = item.Notes,
                                    External_Notes = item.External_Notes,
                                    Routing_Stage = item.Routing_Stage,
                                    Set_Batch_Cost = item.Set_Batch_Cost,
                                    Cost_Price = item.Cost_Price,
                                    Carriage_Price = item.Carriage_Price,
                                    Percent_Mark_Up = item.Percent_Mark_Up,
                                    Work_Center_ID = item.Work_Center_ID,
                                    C_of_C = item.C_of_C,
                                    C_of_A = item.C_of_A,
                                    Testing = item.Testing,
                                    Supplier_ID = item.Supplier_ID,
                                    PE_ID = item.PE_ID,
                                    PE_IN = item.PE_IN,
                                    Issue_Level = item.Issue_Level,
                                    Alternative = item.Alternative,
                                    Eco_Qty_Low = item.Eco_Qty_Low,
                                    Eco_Qty_High = item.Eco_Qty_High,
                                    Days = item.Days,
                                    Nominal_ID = item.Nominal_ID
                                }.Save();

                            }
                        }

                        // Routing stages of the source line are copied the same way, re-pointed at
                        // the new detail.
                        using (XPCollection<Database_Objects.tblSalesOrderRoutingRoutings> rRoutes = new XPCollection<tblSalesOrderRoutingRoutings>(uow))
                        {
                            // Copy Routing lines.
                            rRoutes.CriteriaString = "SO_Detail_ID = " + row["itemsItemID"].ToString();
                            rRoutes.Load();
                            foreach (var item in rRoutes)
                            {
                                new Database_Objects.tblSalesOrderRoutingRoutings()
                                {
                                    SO_Detail_ID = soDetails.Detail_ID,
                                    Stage = item.Stage,
                                    Description = item.Description,
                                    Notes = item.Notes,
                                    Bundle_Time = item.Bundle_Time,
                                    Prog_Minutes = item.Prog_Minutes,
                                    Set_Minutes = item.Set_Minutes,
                                    Run_Minutes = item.Run_Minutes,
                                    Work_Center_ID = item.Work_Center_ID,
                                    Hourly_Rate = item.Hourly_Rate,
                                    Piece_Work = item.Piece_Work,
                                    Use_Routing = item.Use_Routing,
                                    Tool_No = item.Tool_No,
                                    Prog_No = item.Prog_No,
                                    Alternative = item.Alternative,
                                    Eco_Qty_Low = item.Eco_Qty_Low,
                                    Eco_Qty_High = item.Eco_Qty_High
                                }.Save();

                            }
                        }
                    }
                }
                MessageBox.Show("Copy Complete");
                // The current order, not the target, is reloaded; the copies appear only when the
                // target order is opened.
                loadRecord(currentSalesOrderHeader.SO_ID.ToString());
            }
            else
            {
                MessageBox.Show("Copy Cancelled By User.");
            }
        }

        /// <summary>
        /// Sets the focused line's status to exactly "Ready For Despatch" and saves it. That text
        /// is what btnDespatchOrder_Click compares against, so it lets the line be despatched.
        /// </summary>
        private void setLineAsReadyToDespatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowHandle = gridView1.FocusedRowHandle;
            DataRow row = gridView1.GetFocusedDataRow();

            row["itemsStatus"] = "Ready For Despatch";

            saveLineItem(row);
        }

        /// <summary>
        /// Despatches the ticked lines whose status is exactly "Ready For Despatch" and whose
        /// itemsQty is still above Despatched_Qty. All of them go onto one new sales invoice,
        /// created only after the user confirms. Each such line is invoiced for its outstanding
        /// quantity, marked despatched, and that quantity is booked against its required deliveries
        /// in date order.
        /// </summary>
        private void btnDespatchOrder_Click(object sender, EventArgs e)
        {
            bool readyToDespatch = false;
            // The pre-check stops at the first qualifying line; with none, the user is told how to
            // select lines and no invoice header is created.
            foreach (DataRow row in dt.Rows)
            {
                if (row["Selected"] != DBNull.Value && row["Selected"].ToString().ToUpper() == "TRUE" && row["itemsStatus"] != DBNull.Value && row["itemsStatus"].ToString() == "Ready For Despatch" 
                    && Convert.ToDouble(row["itemsQty"].ToString()) > Convert.ToDouble(row["Despatched_Qty"].ToString()))
                {
                    readyToDespatch = true;
                    break;
                }
            }

            if (!readyToDespatch)
            {
                MessageBox.Show("None of the selected lines are available to despatch via this method. Please use the 'S' column to select the lines you wish to despatch and make sure they are of status 'Ready For Despatch'");
                return;
            }

            DialogResult result;

            // An order with no rows in dgvTransmissions gets a stronger warning that it was never
            // sent to the customer; either way only Yes goes on.
            if (dgvTransmissions.Rows.Count == 0)
            {
                result = MessageBox.Show("Warning: This Order has not been transmitted/sent to the customer, are you sure you want to Despatch and raise an Invoice for the items marked as 'Ready For Despatch'?", "Despatch Items?", MessageBoxButtons.YesNo);
            }
            else
            {
                result = MessageBox.Show("Are you sure you want to Despatch and raise an Invoice for the selected lines that have a status of 'Ready For Despatch'?", "Despatch Items?", MessageBoxButtons.YesNo);
            }

            if (result == DialogResult.Yes)
            {
                if (changesMade)
                {
                    saveRecord();
                }
                // The invoice header is built from the current order header before any lines
                // exist; the loop below attaches lines to invoice.SI_ID.
                CreateInvoiceProcessor invProcessor = new CreateInvoiceProcessor(new CreateInvoiceFromSalesOrder());

                tblSalesInvoiceHeaders invoice = invProcessor.processCreateInvoice(currentSalesOrderHeader);

                int newLineCount = 0;

                foreach (DataRow row in dt.Rows)
                {
                    // Only add selected lines that are ready for despatch and not yet fully despatched
                    if (row["Selected"] != DBNull.Value && row["Selected"].ToString().ToUpper() == "TRUE" && row["itemsStatus"] != DBNull.Value && row["itemsStatus"].ToString() == "Ready For Despatch"
                        && Convert.ToDouble(row["itemsQty"].ToString()) > Convert.ToDouble(row["Despatched_Qty"].ToString()))
                    {
                        newLineCount++;
                        tblSalesInvoiceDetails ralvimexInvoice = new tblSalesInvoiceDetails();

                        // Quantities and prices are read from the saved order line record, not the
                        // grid row, so the outstanding quantity reflects what is stored.
                        tblSalesOrderDetails orderLine = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(row["itemsItemID"].ToString()));

                        ralvimexInvoice.SI_ID = invoice.SI_ID;
                        ralvimexInvoice.Line_No = newLineCount;
                        ralvimexInvoice.Description = orderLine.Description;
                        ralvimexInvoice.Base_Price = orderLine.Base_Price;
                        ralvimexInvoice.Unit_Price = orderLine.Unit_Price;
                        // Only the quantity still outstanding is invoiced, priced as the despatch
                        // screen prices it.
                        ralvimexInvoice.Qty = orderLine.Qty - orderLine.Despatched_Qty;
                        // Example: 3 outstanding at a unit price of 1.125 gives 3.375, rounded
                        // away from zero to a net price of 3.38.
                        ralvimexInvoice.Net_Price = Math.Round(orderLine.Unit_Price * ralvimexInvoice.Qty, 2, MidpointRounding.AwayFromZero);
                        ralvimexInvoice.Nominal_Code = orderLine.Nominal_ID;
                        ralvimexInvoice.Product_Code = orderLine.Product_Code;
                        ralvimexInvoice.Issue_Level = orderLine.Issue_Level;
                        ralvimexInvoice.External_Reference = orderLine.External_Reference;
                        ralvimexInvoice.TBA = orderLine.TBA;

                        ralvimexInvoice.PO_No = currentSalesOrderHeader.PO_No;
                        ralvimexInvoice.PO_IN = orderLine.PO_Item_No;

                        ralvimexInvoice.SOD_ID = orderLine.Detail_ID;
                        ralvimexInvoice.External_Notes = orderLine.External_Notes;
                        ralvimexInvoice.Notes = orderLine.Internal_Notes;

                        bool TBA;
                        TBA = ralvimexInvoice.TBA;
                        // Get VAT
                        ralvimexInvoice.VAT_Code = orderLine.VAT_Code;

                        // A VAT code with no record falls back to a new tblVATCodes, so the VAT
                        // amount uses that new record's Rate.
                        tblVATCodes vatCode = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(orderLine.VAT_Code);

                        if (vatCode == null)
                        {
                            vatCode = new tblVATCodes();
                        }

                        // VAT is a percentage of the rounded net and is not rounded itself, e.g.
                        // 3.38 at rate 20 gives 0.676 and a gross value of 4.056.
                        ralvimexInvoice.VAT_Amount = (ralvimexInvoice.Net_Price / 100) * vatCode.Rate;
                        ralvimexInvoice.Unit_Price = orderLine.Unit_Price;

                        ralvimexInvoice.UOM = orderLine.UOM;
                        ralvimexInvoice.Gross_Value = ralvimexInvoice.Net_Price + ralvimexInvoice.VAT_Amount;

                        DevExpress.Xpo.Session.DefaultSession.Save(ralvimexInvoice);


                        // Update the sales order line as despatched.
                        orderLine.Despatched_Qty = orderLine.Despatched_Qty + ralvimexInvoice.Qty;
                        // Because the invoice takes the whole outstanding quantity, the line
                        // normally becomes "Despatched". "P/Processed" is set only if
                        // Despatched_Qty still falls short of Qty. Both record this invoice as
                        // Last_SI_ID.
                        if (orderLine.Qty <= orderLine.Despatched_Qty)
                        {
                            orderLine.Status = "Despatched";
                            orderLine.Last_SI_ID = invoice.SI_ID;
                        }
                        else
                        {
                            orderLine.Status = "P/Processed";
                            orderLine.Last_SI_ID = invoice.SI_ID;
                        }

                        DevExpress.Xpo.Session.DefaultSession.Save(orderLine);

                        // The invoiced quantity is rounded to 4 places, as each delivery's
                        // remainder is, so floating point noise does not leave tiny unsent
                        // amounts.
                        decimal invoiceQty = Decimal.Round(Convert.ToDecimal(ralvimexInvoice.Qty), 4);

                        using (XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> dates = new XPCollection<tblSalesOrderRequiredDeliveries>())
                        {
                            dates.CriteriaString = "SOD_ID = " + ralvimexInvoice.SOD_ID.ToString();
                            // Deliveries are taken earliest Date_Required first, so the oldest due
                            // delivery is filled first.
                            dates.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
                            dates.Load();

                            foreach (var date in dates)
                            {
                                decimal remainder = Decimal.Round(Convert.ToDecimal(date.Qty), 4) - Decimal.Round(Convert.ToDecimal(date.Qty_Sent), 4);

                                // Deliveries already fully sent or already tied to an invoice
                                // (SI_ID not 0) are skipped.
                                if (!(date.Qty_Sent >= date.Qty) && date.SI_ID == 0)
                                {
                                    // Part-filled delivery: the record is cut down to the quantity
                                    // now sent and tied to this invoice, and a new unsent delivery
                                    // with the same dates and certificate fields holds the rest.
                                    // Example: a delivery of 10 with 0 sent and an invoice of 6
                                    // becomes 6 sent of 6, plus a new delivery of 4.
                                    if (invoiceQty < remainder)
                                    {
                                        date.Qty_Sent = date.Qty_Sent + Convert.ToDouble(invoiceQty);
                                        date.Date_Sent = invoice.SI_Date;
                                        date.SI_ID = invoice.SI_ID;
                                        date.SI_Line_No = ralvimexInvoice.Line_No;

                                        decimal orginalQty = Convert.ToDecimal(date.Qty);

                                        date.Qty = date.Qty_Sent;
                                        date.Save();

                                        // create another Required delivery div to cover the remainder if any
                                        tblSalesOrderRequiredDeliveries newDate = new tblSalesOrderRequiredDeliveries();
                                        newDate.Batch_No = date.Batch_No;
                                        newDate.C_Of_A_No = date.C_Of_A_No;
                                        newDate.C_of_C_No = date.C_of_C_No;
                                        newDate.C_of_C_Not_Available = date.C_of_C_Not_Available;
                                        newDate.Date_Required = date.Date_Required;
                                        newDate.Production_Delivery_Date = date.Production_Delivery_Date;
                                        // orginalQty keeps the delivery's quantity from before it
                                        // was cut down, so the new delivery gets exactly the
                                        // unsent rest.
                                        newDate.Qty = Convert.ToDouble(orginalQty) - date.Qty_Sent;
                                        newDate.SOD_ID = date.SOD_ID;
                                        DevExpress.Xpo.Session.DefaultSession.Save(newDate);

                                        // The whole invoice quantity is used up here, so no later
                                        // delivery is touched.
                                        invoiceQty = 0;
                                        break;
                                    }
                                    else
                                    {
                                        // Invoice quantity equal to or above this remainder: the
                                        // delivery is filled in full and the loop moves on with
                                        // the rest. Example: 6 to book over remainders of 4 then 5
                                        // fills the first, leaving 2, which then splits the second
                                        // into 2 sent and a new delivery of 3.
                                        date.Qty_Sent = date.Qty_Sent + Convert.ToDouble(remainder);
                                        date.Date_Sent = invoice.SI_Date;
                                        date.SI_ID = invoice.SI_ID;
                                        date.SI_Line_No = ralvimexInvoice.Line_No;
                                        date.Save();

                                        invoiceQty = invoiceQty - remainder;
                                        // Stopping at zero keeps later deliveries free of this
                                        // invoice's ID when the quantity ran out exactly.
                                        if (invoiceQty <= 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The reload shows the new statuses and despatched quantities before the
                // confirmation message appears.
                loadRecord(currentSalesOrderHeader.SO_ID.ToString());
                MessageBox.Show("Items have been despatched!");
            }
        }

        private void repositoryItemButtonEdit1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the button in a grid cell. Only the required deliveries column reacts: it opens
        /// the delivery dates dialog for the focused line's itemsItemID. After the modal dialog
        /// closes, the cell is rewritten from getDeliveryDates so it shows the edited dates.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (gridView1.FocusedColumn == itemsRequiredDeliveries)
            {
                frmSalesOrdersRequiredDeliveryDates frm = new frmSalesOrdersRequiredDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
                frm.ShowDialog();
                gridView1.SetFocusedRowCellValue(itemsRequiredDeliveries, getDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID))));
            }
        }

        /// <summary>
        /// Grid keyboard actions, active only while a column has focus. Shift+Delete removes the
        /// focused line, F12 on the product code column runs the product lookup, and F11 copies the
        /// cell above into the focused cell. Each action is refused with a message while the order
        /// is authorised.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (gridView1.FocusedColumn != null)
            {

                int rowHandle = gridView1.FocusedRowHandle;

                if (e.Shift && e.KeyCode == Keys.Delete)
                {
                    // remove a Sales Order line.
                    if (currentSalesOrderHeader.SO_Authorised)
                    {
                        MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
                    }
                    else
                    {
                        // A line can be deleted only while its Status is not "In Production" and
                        // does not start with "Ready" or "Despatch"; such lines have gone on to
                        // production or despatch.
                        if (gridView1.GetFocusedRowCellValue(Status).ToString() != "In Production" && !gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("Ready") && !(gridView1.GetFocusedRowCellValue(Status)).ToString().StartsWith("Despatch"))
                        {
                            // The record is deleted straight from tblSalesOrderDetails before the
                            // grid row is removed, so the deletion takes effect without
                            // saveRecord.
                            session.ExecuteNonQuery("DELETE FROM tblSalesOrderDetails WHERE Detail_ID = " + gridView1.GetFocusedRowCellValue(itemsItemID).ToString());
                            gridView1.DeleteRow(gridView1.FocusedRowHandle);
                        }
                        else
                        {
                            MessageBox.Show("This line can no longer be deleted as it has been posted to the next stage.");
                        }
                    }
                }

                if (e.KeyCode == Keys.F12)
                {
                    // Product code
                    if (currentSalesOrderHeader.SO_Authorised)
                    {
                        MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
                    }
                    else
                    {
                        if (gridView1.FocusedColumn == itemsProductCode)
                        {
                            // After the lookup fills the product code and issue level,
                            // loadProductInfo refreshes the rest of the line from the chosen
                            // product.
                            lookupProductCodes(gridView1.FocusedRowHandle, "itemsProductCode", itemsIssueLevel.Name);
                            loadProductInfo(gridView1.FocusedRowHandle, false);
                        }
                    }
                }
                if (e.KeyCode == Keys.F11)
                {
                    if (currentSalesOrderHeader.SO_Authorised)
                    {
                        MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
                        return;
                    }
                    // The copy runs only when the row one handle above resolves to a data row, so
                    // on the top row nothing happens.
                    if (gridView1.GetDataRow(gridView1.FocusedRowHandle - 1) != null)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, gridView1.FocusedColumn, gridView1.GetRowCellValue(gridView1.FocusedRowHandle - 1, gridView1.FocusedColumn));
                    }
                }
            }
        }

        private void gridView1_RowLoaded(object sender, DevExpress.XtraGrid.Views.Base.RowEventArgs e)
        {
        }
    }
}

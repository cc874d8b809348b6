/*
 * Fills sales order lines from the product master, prints or emails the sales order report, keeps
 * contact details in step with the contact pickers, and locks the carriage option once carriage
 * has been invoiced. On the product side, lookupProductCodes or the grid supplies a product code,
 * and loadProductInfo resolves it to one product, writes price, unit of measure and nominal values
 * into the grid row, then calls copyProductRouting. copyProductRouting replaces the line's routing
 * and BOM rows with copies of the product's defaults. emailSO, printSO and btnAttachItem_Click
 * save pending changes first and go on only when changesMade is false afterwards. The carriage
 * handlers share the carriageLocked and carriageCaption fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;
using DevExpress.XtraBars;

using ICSharpCode.SharpZipLib.Zip;

using DevExpress.Data.Filtering;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevExpress.XtraSplashScreen;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        #region Product Lookup
        /// <summary>
        /// Resolves the product code in the given grid row to a product record, fills the row's
        /// price, unit of measure and nominal columns, and copies that product's default routing
        /// and BOM onto the line. When one product matches, it is used directly. When several
        /// match, the user picks one in the search form. When none match, only the attachment count
        /// is refreshed. The user is asked once, here, before any existing routing is replaced, so
        /// copyProductRouting is then called with its own prompt suppressed.
        /// </summary>
        private void loadProductInfo(int rowHandel, bool suspendNoRoutingProductLookup = false)
        {
            bool copyProductRoutingFromMaster = true;
            // A new-item row gets its InitNewRow defaults first, so the values read and written
            // below land on an initialised row.
            if (gridView1.IsNewItemRow(rowHandel))
            {
                gridView1_InitNewRow(gridView1, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(rowHandel));
            }

            int routingCount = 0;
            int bomCount = 0;
            // Any failure in either count query leaves both counts at zero. In that case the
            // replace prompt is skipped and the product's routing is copied over the line's
            // routing without asking.
            try
            {
                routingCount = Convert.ToInt32(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = " + Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)).ToString()));
                bomCount = Convert.ToInt32(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = " + Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)).ToString()));
            }
            catch
            {
                //Do Nothing
            }

            DataRow row = gridView1.GetDataRow(rowHandel);
            using (DevExpress.Xpo.XPCollection<Database_Objects.tblProducts> products = new DevExpress.Xpo.XPCollection<Database_Objects.tblProducts>(session))
            {
                // Whether the focused row has an issue level decides the filter. Without one,
                // every issue level of the code matches, which is how more than one product can be
                // found. With one, the match is narrowed to that code and issue level.
                if (gridView1.GetFocusedRowCellValue(itemsIssueLevel) == null || gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString() == "")
                {
                    products.Criteria = CriteriaOperator.Parse("Product_Code = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString());
                }
                else
                {
                    products.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString(), gridView1.GetRowCellValue(rowHandel, itemsIssueLevel).ToString());
                }
                products.Load();

                if (products.Count > 0)
                {
                    // The prompt appears only when the product exists and the line already has
                    // routing or BOM rows. Answering No stops both fill branches below, so the
                    // row's values and its routing are left as they were.
                    if (routingCount > 0 || bomCount > 0)
                    {
                        if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            copyProductRoutingFromMaster = false;
                        }
                    }
                }

                // Exactly one match: the row is filled straight from that product.
                if (products.Count == 1 & copyProductRoutingFromMaster)
                {
                    gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, products[0].Issue_Level);
                    gridView1.SetRowCellValue(rowHandel, itemsDescription, products[0].Full_Description);
                    gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, products[0].Sales_Price);
                    gridView1.SetRowCellValue(rowHandel, itemsBasePrice, products[0].Sales_Price);
                    gridView1.SetRowCellValue(rowHandel, itemsBaseOrigin, Convert.ToDouble(products[0].Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                    gridView1.SetRowCellValue(rowHandel, itemsDiscount, products[0].Default_Markup);
                    // The unit price written on the earlier line is overwritten here with the
                    // price marked up by Default_Markup percent, e.g. 200 + (200 / 100) × 10 =
                    // 220.
                    gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, products[0].Sales_Price + ((products[0].Sales_Price / 100) * products[0].Default_Markup));
                    gridView1.SetRowCellValue(rowHandel, itemsUOM, products[0].Sales_UOM);
                    gridView1.SetRowCellValue(rowHandel, itemsNominalID, products[0].Sales_Nominal_Code);
                    bool nominalErrors;
                    gridView1.SetRowCellValue(rowHandel, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(products[0].Sales_Nominal_Code, out nominalErrors));


                    // Passing true suppresses the second replace prompt, because the user already
                    // answered it above.
                    copyProductRouting(products[0].Product_Key, Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)), row, true);
                }
                else if (products.Count > 1 & copyProductRoutingFromMaster)
                {
                    frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");
                    frm.SetInitialSearchText("product_code:" + gridView1.GetFocusedRowCellValue(itemsProductCode).ToString());
                    frm.ShowDialog();
                    // An empty Product_Key means the user closed the search without choosing, so
                    // the row is left untouched.
                    if (frm.Product_Key != "")
                    {
                        Database_Objects.tblProducts activeProduct = session.GetObjectByKey<Database_Objects.tblProducts>(frm.Product_Key);

                        if (activeProduct != null)
                        {
                            gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, activeProduct.Issue_Level);
                            gridView1.SetRowCellValue(rowHandel, itemsDescription, activeProduct.Full_Description);
                            gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, activeProduct.Sales_Price);
                            gridView1.SetRowCellValue(rowHandel, itemsBasePrice, activeProduct.Sales_Price);
                            gridView1.SetRowCellValue(rowHandel, itemsBaseOrigin, Convert.ToDouble(activeProduct.Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                            // This branch clears the discount and sets the PDB column, and it
                            // keeps the unit price unmarked-up. The single-match branch does the
                            // opposite.
                            gridView1.SetRowCellValue(rowHandel, itemsDiscount, 0);
                            gridView1.SetRowCellValue(rowHandel, itemsUOM, activeProduct.Sales_UOM);
                            gridView1.SetRowCellValue(rowHandel, itemsNominalID, activeProduct.Sales_Nominal_Code);
                            bool nominalErrors;
                            gridView1.SetRowCellValue(rowHandel, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(activeProduct.Sales_Nominal_Code, out nominalErrors));
                            gridView1.SetRowCellValue(rowHandel, itemsPDB, true);

                            int itemID = Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID));
                            copyProductRouting(activeProduct.Product_Key, itemID, row, true);
                        }
                    }
                }
                // Runs whichever branch was taken, so the line's attachment count is refreshed
                // even when no product matched.
                getAttachmentsCount(rowHandel, null);
            }
        }
        /// <summary>
        /// Replaces the routing and BOM rows stored for one sales order line with copies of a
        /// product's default rows, and marks the line's status. Without supressMessage, the user is
        /// asked before existing rows are replaced. With it, the caller is assumed to have asked
        /// already.
        /// </summary>
        private void copyProductRouting(string productID, int detailID, DataRow row, bool supressMessage = false)
        {
            bool copyProductRoutingFromMaster = true;
            int routingCount = 0;
            int bomCount = 0;
            // As in loadProductInfo, a failed count query leaves the counts at zero, which skips
            // the prompt and replaces without asking.
            try
            {
                routingCount = Convert.ToInt32(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = " + detailID.ToString()));
                bomCount = Convert.ToInt32(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = " + detailID.ToString()));
            }
            catch
            {
                //Do Nothing
            }

            if (!supressMessage)
            {
                if (routingCount > 0 || bomCount > 0)
                {
                    if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        copyProductRoutingFromMaster = false;
                    }
                }
            }
            if (copyProductRoutingFromMaster)
            {
                // The copy runs through a separate session built from the default connection
                // string, not through the form's session.
                DevExpress.Xpo.Session routingsession = new DevExpress.Xpo.Session();
                routingsession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                // The existing rows are deleted first, so copying the same product twice does not
                // leave duplicate stages or components on the line.
                routingsession.ExecuteNonQuery("DELETE FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = " + detailID.ToString());
                routingsession.ExecuteNonQuery("DELETE FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = " + detailID.ToString());

                using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs> productBOMs = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs>(routingsession))
                {
                    productBOMs.Criteria = CriteriaOperator.Parse("Product_ID = ?", productID);
                    productBOMs.Load();

                    // The grid row's status changes only when the product has at least one BOM
                    // row. The routing block below can also set it.
                    if (productBOMs.Count > 0)
                    {
                        row["itemsStatus"] = "Routing Complete";
                    }

                    // Each product BOM row becomes a new sales order BOM row under detailID, field
                    // by field. A field added to both tables must be added here as well, or it
                    // will not be copied.
                    foreach (Database_Objects.tblProductsBOMs productbom in productBOMs)
                    {
                        Database_Objects.tblSalesOrderRoutingBOMs bom = new Database_Objects.tblSalesOrderRoutingBOMs();
                        bom.SO_Detail_ID = detailID;
                        bom.Component = productbom.Component;
                        bom.Req_Product_Code = productbom.Req_Product_Code;
                        bom.Req_Product_Description = productbom.Req_Product_Description;
                        bom.Req_Product_Qty = productbom.Req_Product_Qty;
                        bom.UOM = productbom.UOM;
                        bom.Type = productbom.Type;
                        bom.Notes = productbom.Notes;
                        bom.External_Notes = productbom.External_Notes;
                        bom.Routing_Stage = productbom.Routing_Stage;
                        bom.Set_Batch_Cost = productbom.Set_Batch_Cost;
                        bom.Cost_Price = productbom.Cost_Price;
                        bom.Carriage_Price = productbom.Carriage_Price;
                        bom.Percent_Mark_Up = productbom.Percent_Mark_Up;
                        bom.Work_Center_ID = productbom.Work_Center_ID;
                        bom.C_of_C = productbom.C_of_C;
                        bom.C_of_A = productbom.C_of_A;
                        bom.Testing = productbom.Testing;
                        bom.Supplier_ID = productbom.Supplier_ID;
                        bom.PE_ID = productbom.PE_ID;
                        bom.PE_IN = productbom.PE_IN;

                        bom.Issue_Level = productbom.Issue_Level;
                        bom.Alternative = productbom.Alternative;
                        bom.Eco_Qty_Low = productbom.Eco_Qty_Low;
                        bom.Eco_Qty_High = productbom.Eco_Qty_High;
                        bom.Save();
                    }
                }

                using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings> productRoutings = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings>(routingsession))
                {
                    productRoutings.Criteria = CriteriaOperator.Parse("Product_ID = ?", productID);
                    productRoutings.Load();

                    // Same rule as for BOMs: any routing row marks the grid row complete.
                    if (productRoutings.Count > 0)
                    {
                        row["itemsStatus"] = "Routing Complete";
                    }

                    // Each product routing stage is copied field by field onto the sales order
                    // line, including its alternative and economic quantity band.
                    foreach (Database_Objects.tblProductRoutings productRouting in productRoutings)
                    {
                        Database_Objects.tblSalesOrderRoutingRoutings routing = new Database_Objects.tblSalesOrderRoutingRoutings();
                        routing.SO_Detail_ID = detailID;
                        routing.Stage = productRouting.Stage;
                        routing.Description = productRouting.Description;
                        routing.Notes = productRouting.Notes;
                        routing.Bundle_Time = productRouting.Bundle_Time;
                        routing.Prog_Minutes = productRouting.Prog_Minutes;
                        routing.Set_Minutes = productRouting.Set_Minutes;
                        routing.Run_Minutes = productRouting.Run_Minutes;
                        routing.Work_Center_ID = productRouting.Work_Center_ID;
                        routing.Hourly_Rate = productRouting.Hourly_Rate;
                        routing.Piece_Work = productRouting.Piece_Work;
                        routing.Use_Routing = productRouting.Use_Routing;
                        routing.Tool_No = productRouting.Tool_No;
                        routing.Prog_No = productRouting.Prog_No;
                        routing.Alternative = productRouting.Alternative;
                        routing.Eco_Qty_Low = productRouting.Eco_Qty_Low;
                        routing.Eco_Qty_High = productRouting.Eco_Qty_High;
                        routing.Save();
                    }
                }

                // The stored detail record is marked Routing Complete, and its source is recorded,
                // even when the product had no BOM or routing rows. The grid row's status is
                // changed only when rows were found. Quotes in the product ID are doubled to fit
                // the SQL string literal, e.g. AB'1 becomes 'PD-AB''1', and a null ID gives 'PD-'.
                routingsession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Status = 'Routing Complete', Copied_From = 'PD-" + (productID ?? "").Replace("'", "''") + "', Routing_Copied_From_Master = 1 WHERE Detail_ID = " + detailID.ToString()); 
            }
        }

        /// <summary>
        /// Lets the user pick a product in the search form and writes its code and issue level into
        /// the given columns, then fills the line's price, unit of measure and nominal columns from
        /// the product record.
        /// </summary>
        private void lookupProductCodes(int rowHandle, string column, string issueColumn)
        {
            frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");
            // Product_Code is reset to null so that a non-null value after the dialog closes means
            // the user chose a product.
            frm.Product_Code = null;
            frm.ShowDialog();
            if (frm.Product_Code != null)
            {
                gridView1.SetRowCellValue(rowHandle, column, frm.Product_Code);
                gridView1.SetRowCellValue(rowHandle, issueColumn, frm.Issue_level);
                Database_Objects.tblProducts activeProduct = session.GetObjectByKey<Database_Objects.tblProducts>(frm.Product_Key);
                if (activeProduct != null)
                {
                    gridView1.SetRowCellValue(rowHandle, itemsIssueLevel, activeProduct.Issue_Level);
                    gridView1.SetRowCellValue(rowHandle, itemsDescription, activeProduct.Full_Description);
                    gridView1.SetRowCellValue(rowHandle, itemsBasePrice, activeProduct.Sales_Price);
                    gridView1.SetRowCellValue(rowHandle, itemsBaseOrigin, Convert.ToDouble(activeProduct.Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                    gridView1.SetRowCellValue(rowHandle, itemsDiscount, activeProduct.Default_Markup);
                    // Same markup rule as loadProductInfo: Sales_Price plus Default_Markup percent
                    // of it.
                    gridView1.SetRowCellValue(rowHandle, itemsUnitPrice, activeProduct.Sales_Price + ((activeProduct.Sales_Price / 100) * activeProduct.Default_Markup));
                    gridView1.SetRowCellValue(rowHandle, itemsUOM, activeProduct.Sales_UOM);
                    gridView1.SetRowCellValue(rowHandle, itemsNominalID, activeProduct.Sales_Nominal_Code);
                    bool nominalErrors;
                    gridView1.SetRowCellValue(rowHandle, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(activeProduct.Sales_Nominal_Code, out nominalErrors));
                    // The routing is not copied here: loadProductInfo, which F12 calls next, copies
                    // it onto this line.
                }
            }
            // The search form is disposed whether or not a product was chosen.
            frm.Dispose();
        }
        #endregion Product Lookup

        #region Sales Order Communication Hub
        /// <summary>
        /// Exports the sales order report to a file and opens the email form with it attached,
        /// addressed to the delivery email box. It needs the order saved and authorised.
        /// </summary>
        public void emailSO()
        {
            // Pending edits are saved first. The next check goes on only if changesMade is false
            // afterwards, so if saving leaves it true, nothing is emailed.
            if (changesMade == true)
            {
                saveRecord();
            }

            if (changesMade == false)
            {
                if (currentSalesOrderHeader.SO_Authorised == true)
                {
                    // A single space is used when the Company Name setting is missing.
                    string companyName = " ";
                    Database_Objects.tblGlobalSettings gsAddressLine = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Company Name");
                    if (gsAddressLine != null)
                    {
                        companyName = gsAddressLine.StringValue;
                    }

                    // When an invoice contact is chosen, the text of the delivery contact combo is
                    // used. Otherwise a name is formatted only when the order delivers to a
                    // contact, and atn stays empty in every other case.
                    string atn = "";
                    if (cmbInvoiceToContact.Text != "None")
                    {
                        atn = cmbDeliveryContact.Text;
                    }
                    else
                    {
                        if (currentSalesOrderHeader.DeliverTo_Type == "Contact")
                        {
                            atn = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesOrderHeader.DeliverToContact_ID, true, null);
                        }
                    }

                    // The viewer is loaded but never shown. Its report is filtered to this order's
                    // SO_ID and exported.
                    frmReportViewer frm = new frmReportViewer("\\CrystalReportSalesOrder.rpt", "{tblSalesOrderHeaders.SO_ID} = " + txtSalesOrderNo.Text, "PO-" + txtPONo.Text, txtSalesOrderToAddress.Text, txtDeliverToAddress.Text, companyName, atn, "Not Used", "Not Used");
                    frm.ReportViewer_Load(null, null);
                    string fileName = frm.exportReport();
                    frm.Dispose();

                    // An empty file name from exportReport is treated as a failed export.
                    if (fileName != "")
                    {
                        frmSendEmail frm2 = new frmSendEmail();
                        frm2.messageAttachments.Add(fileName);
                        frm2.messageTo = txtDeliveryToEmail.Text;
                        frm2.messageSubject = "Order Confirmation " + currentSalesOrderHeader.PO_No.ToString() + " Attached";
                        Database_Objects.tblGlobalSettings gsSO = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Default Sales Order Text");
                        if (gsSO != null)
                        {
                            if (gsSO.StringValue != null)
                            {
                                // The template's placeholders are filled in, e.g. "#GREETING# see
                                // order #ID# (#PONO#)" with SO_ID 1234 and PO number 5678 gives
                                // the greeting, "see order 1234 (5678)". A missing setting or a
                                // null value leaves the body as the email form set it.
                                frm2.messageBody = gsSO.StringValue.Replace("#ID#", currentSalesOrderHeader.SO_ID.ToString())
                                                                    .Replace("#GREETING#", NORNEREN.CommonCode.Common.getGreeting(0, 0, atn))
                                                                    .Replace("#PONO#", txtPONo.Text);
                            }
                        }
                        frm2.sendingObjectType = "SalesOrder";
                        frm2.sendingObjectID = currentSalesOrderHeader.SO_ID;

                        // A related company is set only when the order invoices a company.
                        if (currentSalesOrderHeader.InvoiceTo_Type == "Company")
                        {
                            frm2.relatedCompany = currentSalesOrderHeader.InvoiceTo_ID;
                        }
                        frm2.ShowDialog();
                        // The email is linked back to this sales order only when the form reports
                        // it was sent.
                        if (frm2.emailSent == true)
                        {
                            Database_Objects.tblEmails_Objects eo = new Database_Objects.tblEmails_Objects();
                            eo.Object_Type = "SalesOrder";
                            eo.Object_ID = currentSalesOrderHeader.SO_ID;
                            eo.Source_Table = "tblEmails";
                            eo.Email_ID = frm2.emailID;
                            eo.Save();
                        }
                        // Linked documents and transmission history are reloaded even when the
                        // email was cancelled.
                        checkLinkedDocuments();
                        loadTransmissionHistory(currentSalesOrderHeader.SO_ID);
                    }
                    else
                    {
                        MessageBox.Show("Sales Order failed to export!");
                    }
                }
                else
                {
                    MessageBox.Show("Please make sure Sales Order is Authorised before emailing!");
                }
            }
        }
        /// <summary>
        /// Shows the sales order report for printing. If the user confirms the print worked, it
        /// logs a communication and transmission history and marks every line on the order as
        /// acknowledged. Unlike emailSO, it does not check SO_Authorised.
        /// </summary>
        public void printSO()
        {
            // Same save rule as emailSO: printing only goes on when changesMade is false after the
            // save attempt.
            if (changesMade == true)
            {
                saveRecord();
            }

            if (changesMade == false)
            {
                string companyName = " ";
                Database_Objects.tblGlobalSettings gsAddressLine = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Company Name");
                if (gsAddressLine != null)
                {
                    companyName = gsAddressLine.StringValue;
                }

                string atn = "";
                if (cmbInvoiceToContact.Text != "None")
                {
                    atn = cmbDeliveryContact.Text;
                }
                else
                {
                    if (currentSalesOrderHeader.DeliverTo_Type == "Contact")
                    {
                        atn = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesOrderHeader.DeliverTo_ID, true, null);
                    }
                }

                // For printing, the sixth report argument is the internal contact's formatted
                // name. The companyName read above is not passed.
                frmReportViewer frm = new frmReportViewer("\\CrystalReportSalesOrder.rpt", "{tblSalesOrderHeaders.SO_ID} = " + txtSalesOrderNo.Text, "Sales Order", txtSalesOrderToAddress.Text, txtDeliverToAddress.Text, NORNEREN.CommonCode.Common.getFormattedPersonnelName(currentSalesOrderHeader.Internal_Contact.Personnel_ID, false), atn, "Not Used", "Not Used");
                frm.ShowDialog();
                frm.Dispose();

                // Nothing is logged or acknowledged unless the user answers yes.
                frmYesNo frm2 = new frmYesNo("Did the Sales Order Print OK?", "Sales Order Printed?", "Question");
                frm2.ShowDialog();
                if (frm2.result == true)
                {
                    NORNEREN.CommonCode.Communications comms = new NORNEREN.CommonCode.Communications();
                    comms.type = "Printed";
                    comms.sendingObjectType = "SalesOrder";
                    comms.sendingObjectID = currentSalesOrderHeader.SO_ID;
                    // For a company customer, both the company and the invoice contact are linked.
                    // Otherwise the invoice-to ID itself is treated as the contact.
                    if (currentSalesOrderHeader.InvoiceTo_Type == "Company")
                    {
                        comms.relatedCompany = currentSalesOrderHeader.InvoiceTo_ID;
                        comms.relatedContact = currentSalesOrderHeader.InvoiceToContact_ID;
                    }
                    else
                    {
                        comms.relatedContact = currentSalesOrderHeader.InvoiceTo_ID;
                    }
                    comms.subject = "Sales Order " + currentSalesOrderHeader.SO_ID.ToString() + " Printed";
                    comms.content = "Sales Order " + currentSalesOrderHeader.SO_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + System.DateTime.Now.ToShortTimeString();
                    comms.createCommunication();
                    comms.createTransmissionHistory(0);

                    loadTransmissionHistory(currentSalesOrderHeader.SO_ID);
                    string wherer = "Detail_ID = 098092813892137129837";
                    foreach (DataRow r in dt.Rows)
                    {
                        wherer = wherer + " OR Detail_ID = " + r["itemsItemID"].ToString();
                    }
                    // A failure in the acknowledgement update is swallowed, so the communication
                    // already logged stays in place and no error is shown.
                    try
                    {
                        session.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Order_Acknowledged = 1 WHERE " + wherer);
                    }
                    catch
                    {
                    }
                }
                // frm2 is disposed on both answers.
                frm2.Dispose();
            }
        }

        /// <summary>
        /// Shows the work phone and email of the chosen invoice contact. When no contact is chosen,
        /// or the choice's value is 0, it puts back the values kept in each text box's Tag.
        /// </summary>
        private void cmbInvoiceToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInvoiceToContact.SelectedValue != null)
            {
                if (Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
                {
                    // A short-lived session reads the contact and is disposed right after.
                    DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
                    sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                    Database_Objects.tblContacts sc = sess.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(cmbInvoiceToContact.SelectedValue));

                    // When no contact is found for the ID, the boxes keep their current text.
                    if (sc != null)
                    {
                        txtSalesOrderToTelephone.Text = sc.Tel_Number_Work;
                        txtSalesOrderToEmail.Text = sc.Email_Address_Work;
                    }
                    sess.Dispose();
                }
                else
                {
                    // Each box is restored only when its Tag holds a value. Otherwise its current
                    // text is left.
                    if (txtSalesOrderToTelephone.Tag != null)
                    {
                        txtSalesOrderToTelephone.Text = txtSalesOrderToTelephone.Tag.ToString();
                    }
                    if (txtSalesOrderToEmail.Tag != null)
                    {
                        txtSalesOrderToEmail.Text = txtSalesOrderToEmail.Tag.ToString();
                    }
                }
            }
            else
            {
                if (txtSalesOrderToTelephone.Tag != null)
                {
                    txtSalesOrderToTelephone.Text = txtSalesOrderToTelephone.Tag.ToString();
                }
                if (txtSalesOrderToEmail.Tag != null)
                {
                    txtSalesOrderToEmail.Text = txtSalesOrderToEmail.Tag.ToString();
                }
            }
        }
        /// <summary>
        /// Mirrors the invoice contact handler for the delivery contact: a non-zero choice loads
        /// that contact's work phone and email, and zero or no choice restores the Tag values.
        /// </summary>
        private void cmbDeliveryContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDeliveryContact.SelectedValue != null)
            {
                if (Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
                {
                    DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
                    sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                    Database_Objects.tblContacts sc = sess.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(cmbDeliveryContact.SelectedValue));

                    if (sc != null)
                    {
                        txtDeliveryToTelephone.Text = sc.Tel_Number_Work;
                        txtDeliveryToEmail.Text = sc.Email_Address_Work;
                    }
                    sess.Dispose();
                }
                else
                {
                    if (txtDeliveryToTelephone.Tag != null)
                    {
                        txtDeliveryToTelephone.Text = txtDeliveryToTelephone.Tag.ToString();
                    }
                    if (txtDeliveryToEmail.Tag != null)
                    {
                        txtDeliveryToEmail.Text = txtDeliveryToEmail.Tag.ToString();
                    }
                }
            }
            else
            {
                if (txtDeliveryToTelephone.Tag != null)
                {
                    txtDeliveryToTelephone.Text = txtDeliveryToTelephone.Tag.ToString();
                }
                if (txtDeliveryToEmail.Tag != null)
                {
                    txtDeliveryToEmail.Text = txtDeliveryToEmail.Tag.ToString();
                }
            }
        }

        /// <summary>
        /// Opens a blank email to the invoice email address and links it to the invoice company and
        /// the chosen contact where they exist. An empty address only shows a message.
        /// </summary>
        private void btnEmailSalesOrderEmail_Click(object sender, EventArgs e)
        {
            if (txtSalesOrderToEmail.Text != "")
            {
                frmSendEmail frm = new frmSendEmail();
                frm.messageTo = txtSalesOrderToEmail.Text;
                frm.messageSubject = "";
                frm.messageBody = "";

                if (currentSalesOrderHeader.InvoiceTo_Type == "Company")
                {
                    frm.relatedCompany = currentSalesOrderHeader.InvoiceTo_ID;
                }
                // A contact is linked only for a real selection. A value of 0 is skipped.
                if (cmbInvoiceToContact.SelectedValue != null)
                {
                    if (Convert.ToInt32(cmbInvoiceToContact.SelectedValue) != 0)
                    {
                        frm.relatedContact = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
                    }
                }

                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }
        /// <summary>
        /// Same as the invoice email button, using the delivery address, the deliver-to company and
        /// the delivery contact.
        /// </summary>
        private void btnEmailDeliveryEmail_Click(object sender, EventArgs e)
        {
            if (txtDeliveryToEmail.Text != "")
            {
                frmSendEmail frm = new frmSendEmail();
                frm.messageTo = txtDeliveryToEmail.Text;
                frm.messageSubject = "";
                frm.messageBody = "";
                if (currentSalesOrderHeader.DeliverTo_Type == "Company")
                {
                    frm.relatedCompany = currentSalesOrderHeader.DeliverTo_ID;
                }
                if (cmbDeliveryContact.SelectedValue != null)
                {
                    if (Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
                    {
                        frm.relatedContact = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                    }
                }
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        /// <summary>
        /// Lets the user pick a contact of the organisation held in txtOrganisation's Tag. The
        /// combo is then reloaded before selecting, so a contact the list did not hold before can
        /// still be selected.
        /// </summary>
        private void btnDDSalesOrderToContact_Click(object sender, EventArgs e)
        {
            if (txtOrganisation.Tag != null)
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup frm = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                frm.ShowDialog();
                // A selectedContactID of 0 means nothing was picked, and the combo is left alone.
                if (frm.selectedContactID != 0)
                {
                    loadContactsIntoComboBox(cmbInvoiceToContact, dtContacts, true);
                    cmbInvoiceToContact.SelectedValue = frm.selectedContactID;
                }
            }
        }
        /// <summary>
        /// Same as the invoice contact picker, but reloads and selects in the delivery contact
        /// combo from its own contact table.
        /// </summary>
        private void btnDDDeliverToContact_Click(object sender, EventArgs e)
        {
            if (txtOrganisation.Tag != null)
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup frm = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtOrganisation.Tag));
                frm.ShowDialog();
                if (frm.selectedContactID != 0)
                {
                    loadContactsIntoComboBox(cmbDeliveryContact, dtDeliveryContacts, false);
                    cmbDeliveryContact.SelectedValue = frm.selectedContactID;
                }
            }
        }
        /// <summary>
        /// Opens the directory record behind the invoice-to choice as a non-modal child of the MDI
        /// parent. Company choices open the company whose ID is in the address box's Tag. Every
        /// other non-empty choice opens the contacts directory for the client in txtClient's Tag.
        /// </summary>
        private void btnDDSalesOrderTo_Click(object sender, EventArgs e)
        {
            if (cmbSalesOrderTo.Text != "")
            {
                if (cmbSalesOrderTo.Text == "Use Company" || cmbSalesOrderTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtSalesOrderToAddress.Tag != null)
                    {
                        frmDirectoryCompanies frm = new frmDirectoryCompanies("nosearch");
                        frm.loadCompanyRecord(txtSalesOrderToAddress.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
                else
                {
                    if (txtClient.Tag != null)
                    {
                        frmDirectoryContacts frm = new frmDirectoryContacts(txtClient.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
            }
        }
        /// <summary>
        /// Same as the invoice-to button, using the deliver-to choice and address box.
        /// </summary>
        private void btnDDDeliverTo_Click(object sender, EventArgs e)
        {
            if (cmbDeliverTo.Text != "")
            {
                if (cmbDeliverTo.Text == "Use Company" || cmbDeliverTo.Text == "Select Other Company (Use button >)")
                {
                    if (txtDeliverToAddress.Tag != null)
                    {
                        frmDirectoryCompanies frm = new frmDirectoryCompanies("nosearch");
                        frm.loadCompanyRecord(txtDeliverToAddress.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
                else
                {
                    if (txtClient.Tag != null)
                    {
                        frmDirectoryContacts frm = new frmDirectoryContacts(txtClient.Tag.ToString());
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Saves pending edits, opens the attachment manager for this order when the save
        /// succeeded, then colours the button yellow when the order has any attachments.
        /// </summary>
        private void btnAttachItem_Click(object sender, EventArgs e)
        {
            if (changesMade == true)
            {
                saveRecord();
            }
            if (changesMade == false)
            {
                // Attachments are matched by the pattern "(SO-" + SO_ID + "-%", e.g. "(SO-1234-%"
                // for order 1234.
                frmAttachments frm = new frmAttachments("(SO-" + currentSalesOrderHeader.SO_ID.ToString() + "-%", true, "SalesOrder", "Sales Order Attachment", false);
                frm.ShowDialog();
                frm.Dispose();
            }
            // The count is taken even when the save failed and the manager was not opened.
            if (NORNEREN.CommonCode.Common.getAttachmentCount("(SO-" + salesOrderHeaders.SO_ID.ToString() + "-%", true, false) > 0)
            {
                btnAttachItem.BackColor = Color.Yellow;
            }
            else
            {
                // With no attachments, the button takes btnClearOT's background colour.
                btnAttachItem.BackColor = btnClearOT.BackColor;
            }
        }
        #endregion Sales Order Communication Hub

        #region Carriage Invoiced Before
        /// <summary>
        /// changesMade is set before the lock check, so toggling marks the order as changed even
        /// while carriage is locked.
        /// </summary>
        private void cbCarriageCharged_CheckedChanged(object sender, EventArgs e)
        {
            changesMade = true;

            // While locked, the amount box is neither enabled nor cleared.
            if (carriageLocked) return; //the order has already invoiced carriage
            if (cbCarriageCharged.Checked) 
            {
                txtCarriageAmount.ReadOnly = false;
            }
            else
            {
                txtCarriageAmount.ReadOnly = true;
                // Unchecking clears the amount to 0.00 as well as locking the box, so no charge is
                // kept once carriage is unticked.
                txtCarriageAmount.Text = "0.00";     
            }
        }

        //Locks the carriage option when carriage has already been charged for the order.
        private void ApplyCarriageLock(int salesOrderId)
        {
            // The unlocked caption is captured only once, before any lock rewrites the text. The
            // lock label and ClearCarriageLock both build from it, so the amount is never appended
            // twice.
            if (carriageCaption == null) carriageCaption = cbCarriageCharged.Text;

            // A null result means no earlier carriage charge was found for this order, and the
            // lock is removed.
            NORNEREN.Common_Code.CarriageAlreadyCharged.Charge earlier = NORNEREN.Common_Code.CarriageAlreadyCharged.On(salesOrderId, 0);
            if (earlier == null)
            {
                ClearCarriageLock();
                return;
            }

            carriageLocked = true;
            cbCarriageCharged.Enabled = false;
            // The caption gets the earlier amount in two-decimal N2 format, e.g. 12.5 shows as
            // 12.50, followed by a note that it has already been invoiced.
            cbCarriageCharged.Text = carriageCaption + earlier.Amount.ToString("N2") + "  -  already invoiced";
            cbCarriageCharged.ForeColor = Color.FromArgb(176, 96, 0);
            // The amount box is hidden rather than cleared, so its value is kept.
            txtCarriageAmount.Visible = false;

            // The tooltip combines the earlier charge's own description with the reason the option
            // cannot be changed.
            toolTip1.SetToolTip(cbCarriageCharged,
                earlier.Describe() + Environment.NewLine + Environment.NewLine +
                "It cannot be changed here. Carriage is charged once for an order, however many despatches it takes.");
        }

        private void ClearCarriageLock()
        {
            // Does nothing unless a lock is active, so it is safe to call for every order,
            // including ones that were never locked.
            if (carriageLocked == false) return;
            carriageLocked = false;

            cbCarriageCharged.Enabled = true;
            // The caption is restored only when one was captured, which ApplyCarriageLock does
            // before it ever sets carriageLocked.
            if (carriageCaption != null) cbCarriageCharged.Text = carriageCaption;
            cbCarriageCharged.ForeColor = Color.Black;
            txtCarriageAmount.Visible = true;
            // An empty tooltip removes the lock explanation from the checkbox.
            toolTip1.SetToolTip(cbCarriageCharged, "");
        }
        #endregion Carriage Invoiced Before
    }
}

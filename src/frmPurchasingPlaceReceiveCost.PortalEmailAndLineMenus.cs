/*
 * Handles the purchase order form's email button and the context-menu actions on its line grid.
 * The email handler runs only for an authorised order. It exports the order report, builds an HTML
 * message with a supplier portal acknowledgement link, and shows the send dialog. It links a sent
 * email back to the order and then refreshes the transmission history. The line actions read the
 * focused row of gridView1 to do several jobs: open or delete prepayment details, copy selected
 * dtLineItems rows onto this order, and write the line's description or nominal code into related
 * nominal transaction and required delivery rows with direct SQL. A right mouse press first
 * focuses the row under the pointer, so the focused row the menu handlers read is the one that was
 * clicked.
 */
using NORNEREN.CommonCode;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Printing;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DocumentFormat.OpenXml.Drawing;

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
        public void button8_Click(object sender, EventArgs e)
        {
            // Unsaved edits are saved and the record reloaded first, because the report selects
            // the order from the database by PO_ID and would otherwise miss what is on screen.
            if (changesMade) { saveRecord(); loadRecord(currentPurchaseOrderHeader.PO_ID.ToString()); }

            // Unauthorised orders only get a message box; nothing is exported or emailed.
            if (currentPurchaseOrderHeader.PO_Authorised == true)
            {
                // The company name stays a single space when the "Company Name" global setting row
                // does not exist.
                string compName = " ";
                var gsCompName = Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Company Name");
                if (gsCompName != null) { compName = gsCompName.StringValue; }

                // "None" is kept when no contact is picked or the selected value is "0"; the same
                // value goes to the report and to the greeting line.
                string contactName = "None";
                if (cmbToContact.SelectedValue != null && cmbToContact.SelectedValue.ToString() != "0")
                {
                    contactName = Common.getFormattedContactName(Convert.ToInt32(cmbToContact.SelectedValue), true);
                }

                // The selection formula limits the report to this order, e.g. PO_ID 1234 gives
                // "{tblPurchaseOrderHeaders.PO_ID} = 1234" and the name "PON1234".
                frmReportViewer v = new frmReportViewer(@"\CrystalReportPurchaseOrder.rpt", "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString(), "PON" + currentPurchaseOrderHeader.PO_ID.ToString(), txtPurchaseAddress.Text, txtDeliveryAddress.Text, compName, contactName, "Not Used", "Not Used");

                // The viewer is never shown, so its load handler is called directly before
                // exporting; the returned string becomes an attachment entry, and an empty string
                // means no attachment is added.
                v.ReportViewer_Load(null, null);
                string reportGenerated = v.exportReport();
                v.Dispose();

                string messageBody = "";
                messageBody = "<head></head>";  // This has to be included in the email to make it composable again.
                messageBody += Environment.NewLine + "<body>";
                messageBody += Environment.NewLine + "<p style='font-size:10pt; font-family:Arial;'>";
                messageBody += Environment.NewLine + Common.getGreeting(0, 0, contactName) + " - Please acknowledge the attached Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " on our web portal using the link below.";
                messageBody += Environment.NewLine + "</p>";

                messageBody += Environment.NewLine + "<p style='font-size:10pt; font-family:Arial;'>";
                // The link passes the supplier's company number and the PO number as query
                // parameters, so the portal page opens this specific order.
                messageBody += Environment.NewLine + "<strong>" + "<a href='https://apps.supplier-portal.example/suppliers/PurchaseOrderDetailsDirect.aspx?CID=" + currentPurchaseOrderHeader.Company_No.ToString() + "&POID=" + currentPurchaseOrderHeader.PO_ID.ToString() + "'>Click this link to acknowledge this Purchase Order.</a></strong>";
                messageBody += Environment.NewLine + "</p>";

                messageBody += Environment.NewLine + "<p style='font-size:10pt; font-family:Arial;'>We are working on ways of making our supplies more reliable and the purchasing function more robust, so your co-operation would be most appreciated.</p>";

                // The send form is set up through public fields and shown modally; emailSent and
                // emailID are only read after the dialog closes.
                frmSendEmail f = new frmSendEmail();
                if (reportGenerated != "") { f.messageAttachments.Add(reportGenerated); }
                f.messageTo = txtCompanysEmail.Text;
                f.messageSubject = "Electronic Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " - Please View Online";
                f.messageBody = messageBody;
                f.sendingObjectType = "PurchaseOrder";
                f.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
                f.relatedCompany = currentPurchaseOrderHeader.Company_No;
                f.document = "WPE";
                f.ShowDialog();
                // The tblEmails_Objects row ties the email to this order and is written only when
                // the dialog reports a successful send.
                if (f.emailSent == true)
                {
                    var objRelationship = new Database_Objects.tblEmails_Objects();
                    objRelationship.Object_Type = "PurchaseOrder";
                    objRelationship.Object_ID = currentPurchaseOrderHeader.PO_ID;
                    objRelationship.Source_Table = "tblEmails";
                    objRelationship.Email_ID = f.emailID;
                    objRelationship.Save();
                }

                // The history reloads whether or not an email was sent.
                loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
            }
            else
            {
                MessageBox.Show("PO is not authorised!");
            }
        }

        private void prePaymentDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void editPrePaymentDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both values are compared as strings, so the line's nominal code must match
            // defaultPrepaymentNLID exactly before prepayment details can be edited.
            if (gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() == defaultPrepaymentNLID)
            {
                var preform = new NORNEREN.frmPurchasing.frmPrePaymentDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID)));
                preform.StartPosition = FormStartPosition.CenterParent;
                preform.ShowDialog();
            }
            else
            {
                MessageBox.Show("This line is not using the Pre-Payment Nominal Code, please set this first." + Environment.NewLine + Environment.NewLine + " The Nominal code for Pre-Payments is " + defaultPrepaymentNLID);
            }
           

        }

        private void deletePrePaymentDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every prepayment row for the focused line's Detail_ID is removed in one statement,
            // and the message reports how many rows were affected.
            int podID = Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID).ToString());
            int result = Session.DefaultSession.ExecuteNonQuery("Delete FROM tblPurchaseOrderPrePayments WHERE POD_ID = " + podID.ToString());
            MessageBox.Show(result.ToString() + " records deleted.");
        }

        private void btnCopyLineToSameOrder_Click(object sender, EventArgs e)
        {
            // Copy selected lines to this order
            saveHeader();
            // saveHeader runs before this question, so the header is saved even if the user
            // answers No; the reload at the end also runs either way.
            if (MessageBox.Show("Are you sure you want to COPY the selected lines to THIS Purchase Order?", "Copy items to this PO?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // A separate session on the default connection string reads the highest item
                // number and loads the source lines.
                Session mySession = new Session();
                mySession.ConnectionString = XpoDefault.ConnectionString;
                // Copies continue after the highest existing Item_No: if it is 7, two copied lines
                // get 8 and 9; an order with no lines starts at 1.
                object highestIN = mySession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + currentPurchaseOrderHeader.PO_ID.ToString() + " ORDER BY Item_No DESC");
                int nextItemNo = 1;
                if (highestIN != null) { nextItemNo = Convert.ToInt32(highestIN) + 1; }

                int copiedCount = 0;

                foreach (DataRow row in dtLineItems.Rows)
                {
                    // Only rows whose Selected column converts to the string "True" are copied;
                    // null and DBNull count as not selected.
                    if (row["Selected"] != DBNull.Value && row["Selected"].ToString() == "True")
                    {
                        // A selected line that has no Detail_ID yet is saved first, so a stored
                        // record exists to copy from.
                        if (row["Detail_ID"] == DBNull.Value || row["Detail_ID"].ToString() == "")
                        {
                            saveLineItem(row);
                        }
                        var source = mySession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(Convert.ToInt32(row["Detail_ID"].ToString()));
                        // Values come from the stored record, not the grid row. The copy gets this
                        // PO, the next item number and a received quantity of zero, and any field
                        // not listed keeps its default.
                        var pod = new Database_Objects.tblPurchaseOrderDetails() {
                            PO_ID = Convert.ToInt32(currentPurchaseOrderHeader.PO_ID),
                            Base_Price = source.Base_Price,
                            C_of_A_Required = source.C_of_A_Required,
                            C_Of_C_Required = source.C_Of_C_Required,
                            Cancelled = source.Cancelled,
                            COSHH_Data_Sheets_Exists = source.COSHH_Data_Sheets_Exists,
                            COSHH_Data_Sheets_Required = source.COSHH_Data_Sheets_Required,
                            Cost_Centre = source.Cost_Centre,
                            Discount_Rate = source.Discount_Rate,
                            Instruction_Notes = source.Instruction_Notes,
                            Invoice_Unit_Price = source.Invoice_Unit_Price,
                            Invoice_UOM = source.Invoice_UOM,
                            Issue_Level = source.Issue_Level,
                            Item_No = nextItemNo,
                            Material_Supplied = source.Material_Supplied,
                            Nominal_ID = source.Nominal_ID,
                            Non_Goods_Received = source.Non_Goods_Received,
                            Non_Stock_Item = source.Non_Stock_Item,
                            Non_Stock_Part_Description = source.Non_Stock_Part_Description,
                            Non_Stock_Part_Number = source.Non_Stock_Part_Number,
                            Order_Qty = source.Order_Qty,
                            Order_UOM = source.Order_UOM,
                            Product_ID = source.Product_ID,
                            Related_To_Asset_ID = source.Related_To_Asset_ID,
                            Specification = source.Specification,
                            Testing_Required = source.Testing_Required,
                            Unit_Price = source.Unit_Price,
                            VAT_Code = source.VAT_Code,
                            Who_Ordered = source.Who_Ordered,
                            Analysis_Code = source.Analysis_Code,
                            Recieved_Qty = 0
                        };
                        pod.Save();
                        copiedCount += 1;
                        nextItemNo += 1;
                    }
                }
                // The count covers only lines whose copy was saved in this loop.
                MessageBox.Show(copiedCount.ToString() + " lines have been copied. Purchase Order will now reload and the lines should be on the end.");
            }
            // The reload also runs after No, so the grid always matches the database when the
            // handler ends.
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        private void updateNominalRecordsForCurrentLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A negative handle means no data row is focused, and the handler then does nothing.
            if (gridView1.FocusedRowHandle > -1)
            {
                int detailID = 0;
                // TryParse leaves detailID at 0 for a blank or non-numeric Detail_ID, which is
                // treated as an unsaved line.
                int.TryParse(gridView1.GetFocusedRowCellValue(Detail_ID).ToString(), out detailID);
                if (detailID != 0)
                {
                    // Single quotes in the description are doubled for the SQL literal, and every
                    // nominal transaction for the line gets the same text.
                    string updateDescLinesSQL = "UPDATE tblNominalTransactions SET Description = '" + gridView1.GetFocusedRowCellValue(Description).ToString().Replace("'", "''") + "' WHERE Purchase_Order_Detail_ID = " + detailID.ToString();
                    MessageBox.Show(purchaseSession.ExecuteNonQuery(updateDescLinesSQL).ToString() + " records updated.");
                } else
                {
                    MessageBox.Show("Line not yet saved! No records updated.");
                }
            }
        }

        private void updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                int detailID = 0;
                int.TryParse(gridView1.GetFocusedRowCellValue(Detail_ID).ToString(), out detailID);
                if (detailID != 0)
                {
                    // These two control accounts are excluded below, so only postings on other
                    // accounts take the line's nominal code, while VAT input and purchase ledger
                    // control postings keep theirs.
                    var gsVatInputControlAccount = Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("VAT Input Control Account");
                    var gsPurchaseControlAccount = Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Purchase Ledger Control Account");

                    string updateRequiredDeliverySQL = "UPDATE tblPurchaseOrderRequiredDeliveries SET NL_ID = '" + gridView1.GetFocusedRowCellValue(Nominal_ID).ToString().Replace("'", "''") + "' WHERE POD_ID = " + detailID.ToString();
                    string updateNomTransSQL = "UPDATE tblNominalTransactions SET Account_ID = '" + gridView1.GetFocusedRowCellValue(Nominal_ID).ToString().Replace("'", "''") + "' WHERE Purchase_Order_Detail_ID = " + detailID.ToString() + " AND Account_ID <> '" + gsVatInputControlAccount.StringValue.Replace("'", "''") + "' AND Account_ID <> '" + gsPurchaseControlAccount.StringValue.Replace("'", "''") + "'";
                    // The two updates run one after the other on purchaseSession, and their row
                    // counts are reported together.
                    int resultRD = purchaseSession.ExecuteNonQuery(updateRequiredDeliverySQL);
                    int resultNT = purchaseSession.ExecuteNonQuery(updateNomTransSQL);
                    MessageBox.Show(resultRD.ToString() + " Required Delivery records updated and " + resultNT.ToString() + " Nominal Records records updated.");
                } else
                {
                    MessageBox.Show("Line not yet saved! No records updated.");
                }
            }
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

                // Allow the user to right-click when a row is not currently 
                // focused, by focusing the row under the mouse first.
                GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                
                // A press on headers or empty grid space leaves the current focus unchanged.
                if (hitInfo.InRow)
                {
                    view.FocusedRowHandle = hitInfo.RowHandle;
                }
            }
        }

        private void viewProIDAllocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var view = gridView1;
            int rowHandle = view.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                // The row is read by the field names product_code and issue_level; the
                // null-conditional turns a missing value into null, and the check below then shows
                // the message.
                string productCode = view.GetRowCellValue(rowHandle, "product_code")?.ToString();
                string issueLevel = view.GetRowCellValue(rowHandle, "issue_level")?.ToString();
                if (!string.IsNullOrEmpty(productCode) && !string.IsNullOrEmpty(issueLevel))
                {
                    // The stock form gets the product code and issue level as strings and is shown
                    // modally.
                    var form = new frmStock.frmSelectCommonStock(productCode, issueLevel);
                    
                    form.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Could not get product code or issue level from selected row.");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and the base Form
            // cleanup always runs after that.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

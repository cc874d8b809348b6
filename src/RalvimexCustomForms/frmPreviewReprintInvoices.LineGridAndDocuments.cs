/*
 * Supports the invoice preview and reprint form, working on the invoice line grid and on the
 * documents and messages that come from an invoice. Editing a price, discount, quantity or VAT
 * cell recomputes the other money cells of that line and then the form totals. Double-clicking a
 * cell opens the matching lookup, attachment or text dialog. The buttons export the lines, attach
 * files, add blank lines, print packing notes and email the invoice. Most handlers end by setting
 * the shared changesMade flag, and several save pending changes first so that dialogs and queries
 * see the stored invoice.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using NORNEREN.CommonCode;
using NORNEREN.frmPurchasing;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {
        /// <summary>
        /// Runs when the in-place editor closes. The column that was just edited decides which
        /// cells are recomputed, and every edit ends by refreshing the three totals and flagging
        /// the form as changed.
        /// </summary>
        void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            // An edited origin-currency price is turned back into a base price by dividing by the
            // conversion rate. The block below then multiplies it again, so both cells stay
            // consistent.
            if (gridView1.FocusedColumn == itemsBaseOrigin)
            {
                gridView1.SetFocusedRowCellValue(itemsBasePrice, Convert.ToDouble(gridView1.GetFocusedRowCellValue(itemsBaseOrigin)) / Convert.ToDouble(txtConversionRate.Text));
            }
            // The forward path: from the base price, discount, quantity and VAT code it computes
            // the unit price, net, VAT and gross. Values that fail to parse count as 0.
            if (gridView1.FocusedColumn == itemsProductCode || gridView1.FocusedColumn == itemsQty || gridView1.FocusedColumn == itemsBasePrice || gridView1.FocusedColumn == itemsBaseOrigin || gridView1.FocusedColumn == itemsDiscount || gridView1.FocusedColumn == itemsVATCode)
            {
                double preDiscountValue = 0;
                double baseValue = 0;
                double discount = 0;
                double pre_vat = 0;
                double VAT = 0;


                Double.TryParse(gridView1.GetFocusedRowCellValue(itemsBasePrice).ToString(), out baseValue);

                if (gridView1.GetFocusedRowCellValue(itemsDiscount) != null)
                {
                    Double.TryParse(gridView1.GetFocusedRowCellValue(itemsDiscount).ToString(), out discount);
                }
                double amt;
                double.TryParse(gridView1.GetFocusedRowCellValue(itemsQty).ToString(), out amt);
                int vat;
                int.TryParse(gridView1.GetFocusedRowCellValue(itemsVATCode).ToString(), out vat);

                // This rewrites the origin price from the base price even when the base price was
                // the cell just edited.
                gridView1.SetFocusedRowCellValue(itemsBaseOrigin, baseValue * Convert.ToDouble(txtConversionRate.Text));

                // The discount is applied as a percentage added to 100. For example, base 20 with
                // discount 10 gives 0.2 × 110 = 22, and discount -10 gives 18.
                preDiscountValue = (baseValue / 100) * (discount + 100);
                gridView1.SetFocusedRowCellValue(itemsUnitPrice, Math.Round(preDiscountValue, 4, MidpointRounding.AwayFromZero).ToString());

                // Net is the unit price times the quantity, rounded to 4 places. For example, 22 ×
                // 3 = 66.
                double netValue = Math.Round(preDiscountValue * amt, 4, MidpointRounding.AwayFromZero);
                gridView1.SetFocusedRowCellValue(itemsNetValue, Math.Round(netValue, 4, MidpointRounding.AwayFromZero).ToString());

                // VAT comes from purchasingCode.calculateVAT for the parsed VAT code and net. It
                // is shown rounded to 2 places, and gross is net plus VAT, also rounded to 2
                // places.
                pre_vat = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vat, Math.Round(netValue, 4, MidpointRounding.AwayFromZero));

                gridView1.SetFocusedRowCellValue(itemsVATAmount, Math.Round(pre_vat, 2, MidpointRounding.AwayFromZero).ToString());
                gridView1.SetFocusedRowCellValue(itemsGrossValue, Math.Round(netValue + pre_vat, 2, MidpointRounding.AwayFromZero).ToString());
            }

            // The reverse path: an edited unit price sets the discount from the base price. The
            // base price itself is left as it is.
            if (gridView1.FocusedColumn == itemsUnitPrice)
            {
                double preDiscountValue = 0;
                double baseValue = 0;
                double discount = 0;






                Double.TryParse(gridView1.GetFocusedRowCellValue(itemsBasePrice).ToString(), out baseValue);
                Double.TryParse(gridView1.GetFocusedRowCellValue(itemsUnitPrice).ToString(), out preDiscountValue);

                // The discount is stored as a fraction here and multiplied by 100 below. For
                // example, base 20 and unit 22 give (22 − 20) / 20 = 0.1, shown as 10.
                discount = ((preDiscountValue - baseValue) / baseValue);

                // NaN comes from 0/0, that is, when the base and unit prices are both 0. The
                // discount is then set to 0.
                if (double.IsNaN(discount))
                {
                    gridView1.SetFocusedRowCellValue(itemsDiscount, 0);
                   
                }
                else
                {
                    gridView1.SetFocusedRowCellValue(itemsDiscount, discount * 100);
                }
                double amt;
                double.TryParse(gridView1.GetFocusedRowCellValue(itemsQty).ToString(), out amt);
                int vat;
                int.TryParse(gridView1.GetFocusedRowCellValue(itemsVATCode).ToString(), out vat);



                gridView1.SetFocusedRowCellValue(itemsBaseOrigin, baseValue * Convert.ToDouble(txtConversionRate.Text));

                double netValue = Math.Round(preDiscountValue * amt, 4, MidpointRounding.AwayFromZero);
                gridView1.SetFocusedRowCellValue(itemsNetValue, Math.Round(netValue, 4, MidpointRounding.AwayFromZero).ToString());

                double pre_vat = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vat, Math.Round(netValue, 4, MidpointRounding.AwayFromZero));

                gridView1.SetFocusedRowCellValue(itemsVATAmount, Math.Round(pre_vat, 2, MidpointRounding.AwayFromZero).ToString());
                gridView1.SetFocusedRowCellValue(itemsGrossValue, Math.Round(netValue + pre_vat, 2, MidpointRounding.AwayFromZero).ToString());
            }

            // A changed line number is copied to the delivery record whose SID_ID is this line's
            // item ID. This runs only when the row has a non-zero item ID and both values parse as
            // integers.
            if (gridView1.FocusedColumn == itemsItemNo && gridView1.GetFocusedRowCellValue(itemsItemID) != null && gridView1.GetFocusedRowCellValue(itemsItemID).ToString() != "0")
            {
                int lineNo;
                int itemID;
                if (int.TryParse(gridView1.GetFocusedValue().ToString(), out lineNo) && int.TryParse(gridView1.GetFocusedRowCellValue(itemsItemID).ToString(), out itemID))
                {
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_Line_No = " + lineNo.ToString() + " WHERE SID_ID = " + itemID.ToString());
                }
            }

            // These run after every edit, whichever column it was in, so the totals and the
            // changed flag follow any cell change.
            calculatedNetTotal();
            calculateVATTotal();
            calculatedGrossTotal();
            setChangesMade(null, null);

        }



        /// <summary>
        /// Each branch checks the focused column, so a double-click opens the dialog that belongs
        /// to that column.
        /// </summary>
        void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.FocusedColumn == itemsFiles)
            {
                // Product attachments are keyed by product code and issue level joined with "/".
                // The manager is modeless, so the grid stays usable.
                frmAttachments attMan = new frmAttachments(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "/" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString(), false, "Product", "Product Attachment", false);
                attMan.Show();
            }

            if (gridView1.FocusedColumn == itemsPONo)
            {
                // Only lines that have a PO number open the sales order attachments. Those are
                // looked up with the "(SO-<id>-" prefix followed by "%".
                if (gridView1.GetFocusedValue().ToString() != "")
                {

                    frmAttachments attManager = new frmAttachments("(SO-" + gridView1.GetFocusedRowCellValue(itemsSO_ID).ToString() + "-%", true, "SalesOrder", "Sales Order Attachment", false);
                    attManager.ShowDialog();
                    attManager.Dispose();
                }
            }

            if (gridView1.FocusedColumn == Inspected_By)
            {
                frmSearchPersonnel frmSearch = new frmSearchPersonnel(true, true);
                frmSearch.ShowDialog();
                // An empty personnel_ID means nothing was chosen. Otherwise both the ID cell and
                // the formatted name cell are filled.
                if (frmSearch.personnel_ID != "")
                {
                    gridView1.SetFocusedRowCellValue(Inspected_By_ID, Convert.ToInt32(frmSearch.personnel_ID));
                    gridView1.SetFocusedRowCellValue(Inspected_By, Common.getFormattedPersonnelName(Convert.ToInt32(frmSearch.personnel_ID), false));
                    changesMade = true;
                }


            }

            if (gridView1.FocusedColumn == itemsNominalCode)
            {
                frmNominalAccounts frmN = new frmNominalAccounts("");
                frmN.ShowDialog();
                // As with personnel, an empty nominalID leaves the line untouched. A chosen code
                // also fills its description.
                if (frmN.nominalID != "")
                {
                    gridView1.SetFocusedRowCellValue(itemsNominalCode, frmN.nominalID);
                    gridView1.SetFocusedRowCellValue(itemsNominal_Description, loadNominalDesciption(frmN.nominalID));
                    changesMade = true;
                }
            }

            if (gridView1.FocusedColumn == itemsSOIDIN || gridView1.FocusedColumn == itemsSO_ID)
            {

                // The sales order form opens as a modeless child of this form's MDI parent,
                // loading the line's SO ID.
                if (gridView1.GetFocusedRowCellValue(itemsSO_ID).ToString() != "")
                {
                    frmSalesOrders salesOrderForm = new frmSalesOrders();
                    salesOrderForm.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsSO_ID).ToString());
                    salesOrderForm.MdiParent = this.MdiParent;
                    salesOrderForm.Show();
                }

            }

            if (gridView1.FocusedColumn == itemsDescription || gridView1.FocusedColumn == itemsInternalNotes || gridView1.FocusedColumn == itemsExternalNotes || gridView1.FocusedColumn == itemsPackingNotes)
            {
                // The popup's text is written back however the dialog was closed, and the form is
                // flagged as changed either way.
                frmMultiLineTextPopup frmML = new frmMultiLineTextPopup(false);

                frmML.textBox1.Text = gridView1.GetFocusedValue().ToString();
                frmML.ShowDialog();
                gridView1.SetFocusedValue(frmML.textBox1.Text);
                frmML.Dispose();
                changesMade = true;
            }

        }

        /// <summary>
        /// Deleting a transmission row needs the permission checked here. If the user confirms, the
        /// database rows for that Transmission_ID are removed first. Cancelling the event keeps the
        /// row in the grid.
        /// </summary>
        private void dgvTransmissions_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The permission is passed to checkPermissionsExists before its value is read on the
            // next line.
            Common.checkPermissionsExists("dgvTransmission", this.Name, "E", "I.X - Allow user to delete Invoice Transmission Records.");
            if (Common.getUserPermissionValue("dgvTransmission", this.Name))
            {
                if (MessageBox.Show("Delete Transmission Record?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblTransmissionTransactions WHERE Transmission_ID = " + Convert.ToInt32(e.Row.Cells["TransID"].Value).ToString());
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                MessageBox.Show("Sorry you are not have permission to delete this Transmission record.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Forwards double-clicks from inside an open text editor, so they act the same as
        /// double-clicks on the cell.
        /// </summary>
        private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            gridView1_DoubleClick(sender, e);

        }

        /// <summary>
        /// Called for each painted row. Authorised invoices get grey rows, and credit notes get red
        /// rows and red totals.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (currentSalesInvoiceHeader != null)
            {
                if (currentSalesInvoiceHeader.SI_Authorised)
                {
                    e.Appearance.BackColor = Color.LightGray;
                }
            }
            if (cbCreditNote.Checked)
            {
                e.Appearance.ForeColor = Color.Red;
                // The total boxes are recoloured from inside this row event, so their colour only
                // follows the credit note box when rows are painted.
                txtNetTotal.ForeColor = Color.Red;
                txtVATTotal.ForeColor = Color.Red;
                txtGrossTotal.ForeColor = Color.Red;
            }
            else
            {
                txtNetTotal.ForeColor = Color.Black;
                txtVATTotal.ForeColor = Color.Black;
                txtGrossTotal.ForeColor = Color.Black;
            }

        }

        private void txtCarriageAmount_Leave(object sender, EventArgs e)
        {
            // Leaving the carriage field recomputes the VAT total through calculateVATTotal.
            calculateVATTotal();
        }

        private void btnAttachItem_Click(object sender, EventArgs e)
        {
            // Pending changes are saved first. The manager opens only if changesMade is false
            // afterwards, so it works on the stored invoice.
            if (changesMade == true)
            {
                saveRecord(false);
            }

            if (this.changesMade == false)
            {
                frmAttachments attManager = new frmAttachments("(SI-" + currentSalesInvoiceHeader.SI_ID.ToString() + "-%", true, "SalesInvoice", "Sales Invoice Attachment", false);
                attManager.ShowDialog();
                attManager.Dispose();
            }

            // The button turns yellow when the invoice has any attachments. Otherwise it takes
            // btnClearOT's colour as the default.
            if (Common.getAttachmentCount("(SI-" + currentSalesInvoiceHeader.SI_ID.ToString() + "-%", true,false,false,"") > 0)
            {
                btnAttachItem.BackColor = Color.Yellow;
            }
            else
            {
                btnAttachItem.BackColor = btnClearOT.BackColor;
            }
        }

        /// <summary>
        /// Writes the grid lines to an .xlsx file on the desktop and then tries to open it.
        /// </summary>
        private void btnExportLines_Click(object sender, EventArgs e)
        {
            if (gridView1 == null || gridView1.RowCount == 0)
            {
                MessageBox.Show("There are no lines on this invoice to export.", "Export");
                return;
            }

            // The name is "Invoice", the cleaned invoice number and a timestamp down to the
            // second. The timestamp keeps repeated exports from sharing a name.
            string baseName = $"Invoice {SafeForAFileName((txtSalesInvoiceNo.Text))} {DateTime.Now:yyyy-MM-dd HHmmss}.xlsx";

            string destPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), baseName);

            // The wait cursor is restored in the finally block whether or not the export succeeds.
            Cursor cur = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                var exporter = new ExportGridControlToXLSXDocument();
                string output = exporter.Export(gridControl1, destPath);

                // open the generated file
                try
                {
                    // The file opens in whatever program the system links to .xlsx. If that fails,
                    // only the path is shown, and the export still counts as done.
                    Process.Start(output);
                }
                catch
                {
                    MessageBox.Show($"Exported to:{Environment.NewLine}{Environment.NewLine}{output}", "Export");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"The invoice lines could not be exported.{Environment.NewLine}{Environment.NewLine}{ex.Message}{Environment.NewLine}{Environment.NewLine}It was being written to:{Environment.NewLine}{destPath}",
                    "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = cur;
            }
        }

        /// <summary>
        /// Turns the invoice number into a file-name part. For example, "A/B" becomes "A-B".
        /// </summary>
        private static string SafeForAFileName(string text)
        {
            string t = (text ?? "").Trim();
            // Null or blank text becomes "unsaved", so the name is never empty.
            if (t.Length == 0)
            {
                return "unsaved";
            }

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                t = t.Replace(c, '-');
            }

            // cut off the end if it's too long
            const int maxLen = 40;
            return t.Length <= maxLen ? t : t.Substring(0, maxLen);
        }

        /// <summary>
        /// Adds an empty detail line straight to the database, then reloads the whole invoice so
        /// the grid shows it.
        /// </summary>
        private void btnAddBlankLine_Click(object sender, EventArgs e)
        {
            tblSalesInvoiceDetails newLine = new tblSalesInvoiceDetails();
            newLine.SI_ID = currentSalesInvoiceHeader.SI_ID;

            if (dt.Rows.Count > 0)
            {
                // The new number is one more than the itemsItemNo of the last row in dt. For
                // example, rows ending at 7 give 8, and an empty table gives 1.
                int lastLine = Convert.ToInt16(dt.Rows[dt.Rows.Count - 1]["itemsItemNo"]);
                newLine.Line_No = lastLine + 1;
            }
            else
            {
                newLine.Line_No = 1;
            }

            newLine.Save();

            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        /// <summary>
        /// Opens a separate copy of this form modally, with reducedLayout set.
        /// </summary>
        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPreviewReprintInvoices frmSO = new frmPreviewReprintInvoices();
            frmSO.reducedLayout = true;
            frmSO.ShowDialog();
        }

        private void disableReadOnlyProtectionOnGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only sets overideReadOnly, which the grid's read-only handling elsewhere reads.
            overideReadOnly = true;
        }

        private void btnPAckingNoteAndSignature_Click(object sender, EventArgs e)
        {
            frmInvoicing.frmPackingNoteFunctionSelector frm = new frmInvoicing.frmPackingNoteFunctionSelector();
            frm.ShowDialog();
            // Button 1 prints packing notes. Any other result goes to attaching a signed proof of
            // delivery.
            if (frm.buttonPressed == 1)
            {

                // The save runs before the delivery contact check, so it happens even when
                // printing is refused. Index 0 counts as no contact chosen.
                saveRecord(true);
                if (cmbDeliveryContact.SelectedIndex == 0)
                {
                    MessageBox.Show("Please select a 'Deliver To' contact.");
                    return;
                }
                printPackingNotes(true);
            }
            else
            {
                OpenFileDialog dialog = new OpenFileDialog();
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    // The chosen file is attached under the "(SI-<id>-SPOD)" key, and the
                    // attachment indicator is then refreshed.
                    frmAttachments frm2 = new frmAttachments("(SI-" + currentSalesInvoiceHeader.SI_ID.ToString() + "-SPOD)", false, "SalesInvoice", "Signed Proof Of Delivery", false);
                    frm2.blindAttachFile(dialog.FileName, false);
                    frm2.Dispose();

                    MessageBox.Show("File Attached to Sales Invoice.");
                    checkForAttachments(currentSalesInvoiceHeader.SI_ID.ToString());
                }

            }

        }

        /// <summary>
        /// Changing the due date of an invoice already posted to the sales ledger also changes the
        /// due dates on its ledger entries.
        /// </summary>
        private void dtpDueDate_Leave(object sender, EventArgs e)
        {
            if (currentSalesInvoiceHeader != null)
            {
                if (currentSalesInvoiceHeader.Posted_To_Sales_Ledger)
                {


                    // Invoices are matched under type "SI" and credit notes under "SC".
                    string refType = "SI";


                    if (currentSalesInvoiceHeader.Credit_Note)
                    {

                        refType = "SC";
                    }


                    // The date is written as yyyyMMdd, which the database reads the same under any
                    // date format. Single quotes in the invoice-to type are doubled before
                    // they go into the SQL. The entries are found under the party posting filed
                    // them under: a typed address under the invoice's own company, and "Select
                    // Other Company (Use button >)" as "Company".
                    string ccp = currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)" ? "Company" : currentSalesInvoiceHeader.InvoiceTo_Type;
                    // A typed address uses the company on the invoice. Every other invoice-to type
                    // uses InvoiceTo_ID.
                    int ccpID = currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address" ? currentSalesInvoiceHeader.SI_Company.Company_ID : currentSalesInvoiceHeader.InvoiceTo_ID;
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblNominalTransactions SET Due_Date = '" + NORNEREN.Common_Code.SqlDate.For(dtpDueDate.Value) + "' WHERE Company_Contact_Personnel = '" + (ccp ?? "").Replace("'", "''") + "' AND Company_Contact_Personnel_ID = " + ccpID.ToString() + " AND Type = '" + refType + "' AND Reference ='" + currentSalesInvoiceHeader.SI_ID.ToString() + "'");
                }
            }
        }
        /// <summary>
        /// Choosing or clearing a driver only marks the form as changed.
        /// </summary>
        private void driverSelector_DriverSelected(object sender, DriverSelectedEventArgs e)
        {

            changesMade = true;
        }
        private void driverSelector_DriverCleared(object sender, EventArgs e)
        {

            changesMade = true;
        }

        /// <summary>
        /// A shared handler for text boxes: read-only boxes take the system control colour, and
        /// editable ones turn pale yellow.
        /// </summary>
        private void txtCarriageAmount_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).ReadOnly == true)
            {
                ((TextBox)sender).BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);

            }
            else
            {
                ((TextBox)sender).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);

            }

        }
        private void btnItemLabel_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The driver picker and its label are shown only for methods whose text starts with "Our
        /// Transport". For other methods the selection is cleared so that no hidden driver stays
        /// set.
        /// </summary>
        private void cmbTransportMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            bool available = cmbTransportMethod.Text.StartsWith("Our Transport");

            driverSelector.Visible = available;
            label36.Visible = available;

            if (!available) driverSelector.Clear();
        }

        /// <summary>
        /// Builds an HTML email for the invoice with its PDF attached. Only when the email is
        /// actually sent does it mark the invoice printed and log the transmission.
        /// </summary>
        private void btnAdviceNote_Click(object sender, EventArgs e)
        {

            if (changesMade)
            {
                saveRecord(true);
            }

            // The stored body text has #ID# removed and #GREETING# replaced by a greeting. The
            // footer text is added after the table.
            var defaultOrdText = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Sales Invoice Text");
            var defaultFooterText = Common.getGlobalSetting("Default Sales Invoice Footer Text");
            frmSendEmail frm = new frmSendEmail();
            frm.messageSubject = "Invoice Attached";
            if (defaultOrdText != null)
            {
                if (defaultOrdText.StringValue != null)
                {
                    frm.messageBody = defaultOrdText.StringValue.Replace("#ID#", "").Replace("#GREETING#", Common.getGreeting(0, 0, ""));
                }
            }
            // Only company invoices set relatedCompany on the email.
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                frm.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
            }

            string theadDecorator = "style='font-size: 15px; font-weight: bold;  color: #FFFFFF; border-left: 2px solid #868686; border: 1px solid #AAAAAA;  padding: 5px 10px;   background: #444343;  border-bottom: 2px solid #444444;'";

            // The header row of a one-row summary table. The data row below fills these columns in
            // the same order.
            frm.messageBody = frm.messageBody + "<br><br><table Style='font-family: Arial, Helvetica, sans-serif;  border: 0px solid #000000; background-color: #EEEEEE; text-align: left; border-collapse: collapse;'><tr> <th " + theadDecorator + ">Invoice #</th> <th " + theadDecorator + ">Ship Date</th> <th " + theadDecorator + ">Buyers Name</th><th " + theadDecorator + ">Your Purchase <br>Order(s)</th><th " + theadDecorator + ">Order Date(s)</th><th " + theadDecorator + ">Shipped Via</th><th " + theadDecorator + ">Net (£)</th><th " + theadDecorator + ">VAT (£)</th><th " + theadDecorator + ">Gross (£)</th><th " + theadDecorator + ">Documents<br>Attached</th></tr>";

            if (currentSalesInvoiceHeader.Credit_Note)
            {
                frm.messageSubject = "Credit Note Attached";
            }

            string order_id_list = "";
            string our_refs = "";
            string req_dates = "";

            // Gathers PO numbers and required dates once per sales order. A sales order is skipped
            // when its ID text already appears in order_id_list.
            foreach (DataRow row in dt.Rows)
            {
                if (!order_id_list.Contains(row["itemsSO_ID"].ToString()))
                {
                    order_id_list = order_id_list + row["itemsSO_ID"].ToString() + "<br>";
                    our_refs = our_refs + row["itemsPONo"].ToString() + "<br>";

                    // Takes the first required date of a delivery linked to this invoice and line.
                    // When there is none, req_dates stays as it was.
                    var req_date = Session.DefaultSession.ExecuteScalar(@"SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = "
                                                                  + currentSalesInvoiceHeader.SI_ID + " AND SI_Line_No = " + Convert.ToInt32(row["itemsItemNo"]));

                    req_dates = req_date == null ? req_dates : req_dates + Convert.ToDateTime(req_date).ToString("dd/MM/yyyy") + "<br>";

                }
            }

            // The cells come from the invoice ID and date, the delivery contact, the gathered PO
            // numbers and dates, the transport method, and the three total boxes as they are
            // displayed.
            frm.messageBody = frm.messageBody + "<tr> <td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + currentSalesInvoiceHeader.SI_ID + "</td> <td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + currentSalesInvoiceHeader.SI_Date.ToShortDateString() + "</td> <td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + cmbDeliveryContact.Text + "</td> <td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + our_refs + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + req_dates + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + cmbTransportMethod.Text + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtNetTotal.Text + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtVATTotal.Text + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtGrossTotal.Text + " </td><td " + " style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>Invoice</td></tr>";

            frm.messageTo = txtSalesInvoiceToEmail.Text;
            frm.messageBody = frm.messageBody.Replace("#COUNT#", "1");
            frm.messageBody = frm.messageBody + "</table>" + defaultFooterText.StringValue;

            // The invoice document is always attached, and the CCPAK documents are added when the
            // invoice asks for them.
            frm.messageAttachments.Add(blindGetSIasAttachment());

            if (currentSalesInvoiceHeader.Send_CCPAK_With_Transmission)
            {
                attachCCPAKToEmail(ref frm, this.currentSalesInvoiceHeader.SI_ID);
            }

            frm.ShowDialog();

            // If the dialog closes without sending, nothing is saved or logged.
            if (frm.emailSent == false)
            {
                return;
            }

            //if cancel has been pressed do not mark invoice as printed or log as email sent.
            this.currentSalesInvoiceHeader.Invoice_Printed = true;
            this.currentSalesInvoiceHeader.Save();

            // The log entry links the email address, the contact and, for company invoices only,
            // the company. Its document type is chosen by the credit note flag and it is tied to
            // the sent email's ID.
            Communications theCommunication = new Communications();
            theCommunication.relatedEmail = txtSalesInvoiceToEmail.Text;
            theCommunication.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                theCommunication.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
            }
            else
            {
                theCommunication.relatedCompany = 0;
            }

            theCommunication.sendingObjectType = "SalesInvoice";
            theCommunication.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
            theCommunication.type = "Email";
            if (currentSalesInvoiceHeader.Credit_Note)
            {
                theCommunication.document = "Credit Note";
            }
            else
            {
                theCommunication.document = "Sales Invoice";
            }
            theCommunication.createTransmissionHistory(frm.emailID);

        }

        /// <summary>
        /// A right-click moves focus to the data row under the pointer, so context menu commands
        /// act on that row. Negative handles, such as group rows, are ignored.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                GridView view = sender as GridView;
                GridHitInfo hi = view.CalcHitInfo(e.Location);

                if (hi.InRow && hi.RowHandle >= 0)
                {
                    view.FocusedRowHandle = hi.RowHandle;
                }
            }
        }

        /// <summary>
        /// Passes the focused line's item ID, or 0 if it has none, and the invoice number from the
        /// text box. A number that does not parse stops with an error.
        /// </summary>
        private void linkDetailToProductionOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowHndl = gridView1.FocusedRowHandle;
            var itemID = gridView1.GetRowCellValue(rowHndl, "itemsItemID");
            int transactionID = itemID != null ? Convert.ToInt32(itemID) : 0;
            int SINumber;
            if (Int32.TryParse(txtSalesInvoiceNo.Text, out SINumber))
            {
                NORNEREN.frmInvoicing.frmLinkProductionOrderToInvoice frmJR = new NORNEREN.frmInvoicing.frmLinkProductionOrderToInvoice(transactionID, SINumber);
                frmJR.ShowDialog();
            }
            else
            {
                MessageBox.Show("Invalid Sales Invoice Number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same inputs as the linking command above, but opens the viewer of linked
        /// production orders.
        /// </summary>
        private void viewLinkedProductionOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowHndl = gridView1.FocusedRowHandle;
            var itemID = gridView1.GetRowCellValue(rowHndl, "itemsItemID");
            int transactionID = itemID != null ? Convert.ToInt32(itemID) : 0;
            int SINumber;
            if (Int32.TryParse(txtSalesInvoiceNo.Text, out SINumber))
            {
                NORNEREN.frmInvoicing.frmViewLinkedProOrders frmJR = new NORNEREN.frmInvoicing.frmViewLinkedProOrders(transactionID, SINumber);
                frmJR.ShowDialog();
            }
            else
            {
                MessageBox.Show("Invalid Sales Invoice Number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the form's components container when it is disposed explicitly, then runs the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

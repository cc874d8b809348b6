/*
 * Carries out the invoice preview form's record actions against the database through
 * Session.DefaultSession. It un-invoices selected lines, swaps header data and line items between
 * two invoices, writes label print rows, opens or raises CC records, and deletes the whole
 * invoice. Most handlers key on currentSalesInvoiceHeader.SI_ID and finish by calling loadRecord
 * or loadTransmissionHistory, so the form re-reads what the database now holds. Checkbox handlers
 * set the shared changesMade flag. The recipient lookup checks that flag and calls saveRecord
 * before it loads another record.
 */
#pragma warning disable CS8632, CS8625, CS8600, CS0169, IDE0044, CS0219

using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using DevExpress.Xpo;
using OpenXmlPowerTools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        /// <summary>
        /// Works through every selected grid row. For each line it rolls back the delivery and
        /// sales-order quantities the line had taken, then deletes the line. Finally it reports the
        /// count and reloads the invoice.
        /// </summary>
        private void btnUnInvoice_Click(object sender, EventArgs e)
        {
            var noLinesUnInvoiced = 0;
            foreach (DataGridViewRow dvR in dgvLineItems.SelectedRows)
            {
                // Rows whose line no longer exists, and new lines with no ID yet, are skipped,
                // and the count then covers only lines actually removed.
                var SIDetail = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>((dvR.Cells["itemsItemID"].Value as int?) ?? 0);
                if (SIDetail != null)
                {
                    // Detaches the delivery record from this invoice line and takes the line's
                    // quantity back off Qty_Sent. For example, Qty_Sent 10 with SIDetail.Qty 4
                    // leaves 6. It matches on both SI_ID and SI_Line_No, so only the delivery
                    // linked to this exact line is touched.
                    var result = Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderRequiredDeliveries SET SI_ID = NULL, SI_Line_No = NULL, Date_Sent = NULL, Qty_Sent = (Qty_Sent - " + SIDetail.Qty + "), Item_Has_Been_Sent = 0 WHERE SI_ID = " + currentSalesInvoiceHeader.SI_ID + " AND SI_Line_No = " + SIDetail.Line_No);
                    // Puts the originating sales order line back to 'Ready For Despatch' and
                    // reduces Despatched_Qty by the same quantity, found through the line's
                    // SOD_ID.
                    var resulttwo = Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch', Despatched_Qty = (Despatched_Qty -" + SIDetail.Qty + ") WHERE Detail_ID = " + SIDetail.SOD_ID);
                    // The delete must come after both updates, because they read Qty, Line_No and
                    // SOD_ID from this object.
                    SIDetail.Delete();
                    noLinesUnInvoiced++;
                }
            }
            MessageBox.Show(noLinesUnInvoiced + " lines uninvoiced!");
            // Reloading drops the deleted lines from the grid; without it the removed rows would
            // still show.
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the despatch dialog closes, so the reload that follows picks
            // up any lines it added to this invoice.
            frmDespatchItems x = new frmDespatchItems(false, currentSalesInvoiceHeader.SI_ID);
            x.ShowDialog();
            loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
        }

        private void cbAutoPosted_CheckedChanged(object sender, EventArgs e)
        {
            // Any toggle counts as an unsaved change. While the invoice is marked auto posted,
            // adding items is switched off.
            changesMade = true;
            if (cbAutoPosted.Checked)
            {
                btnAddItem.Enabled = false;
            }
            else
            {
                btnAddItem.Enabled = true;
            }
        }

        private void dgvTransmissions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // The grid is bound to a DataTable, so each row's bound item is a DataRowView holding the
            // transmission ID.
            frmEditTransmissionHistoryNotes x = new Common_Code.frmEditTransmissionHistoryNotes(Convert.ToInt32((dgvTransmissions.Rows[e.RowIndex].DataBoundItem as DataRowView)["ID"]));
            x.ShowDialog();

            // Refreshes the history grid once the notes dialog has closed, so edits made there
            // appear.
            loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
        }

        /// <summary>
        /// Swaps the current invoice with one picked in the search dialog. Header fields are
        /// exchanged through a holding copy, and the two sets of detail lines are exchanged by SQL.
        /// SI_ID is not among the copied fields, so each header keeps its own key.
        /// </summary>
        private void swapWithAnotherInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSearchRalvimexSalesInvoices search_sales_order = new frmSearchRalvimexSalesInvoices();
            search_sales_order.ShowDialog();

            // An empty salesInvoice_ID means the search closed without a choice, and nothing is
            // changed.
            if (search_sales_order.salesInvoice_ID != "")
            {
                var SIHeaderToReplace = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(Convert.ToInt32(search_sales_order.salesInvoice_ID));
                var SIHeadertList = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(currentSalesInvoiceHeader.SI_ID);

                // TempSI only holds the current invoice's header values while SIHeadertList is
                // being overwritten; it is read back below and not saved here.
                var TempSI = new tblSalesInvoiceHeaders();

                // Both invoices must load by key; if either is missing, the swap does nothing and
                // shows no message.
                if (SIHeaderToReplace != null && SIHeadertList != null)
                {

                    // The holding copy is filled from the form's currentSalesInvoiceHeader, so the
                    // header the form was showing is what ends up on the chosen invoice.
                    TempSI.Able_To_Print = currentSalesInvoiceHeader.Able_To_Print;
                    TempSI.Auto_Posted = currentSalesInvoiceHeader.Auto_Posted;
                    TempSI.Cancelled = currentSalesInvoiceHeader.Cancelled;
                    TempSI.Carriage_Charged = currentSalesInvoiceHeader.Carriage_Charged;
                    TempSI.Carriage_Cost = currentSalesInvoiceHeader.Carriage_Cost;
                    TempSI.Conversion_Rate = currentSalesInvoiceHeader.Conversion_Rate;
                    TempSI.Created_By = currentSalesInvoiceHeader.Created_By;
                    TempSI.Created_On = currentSalesInvoiceHeader.Created_On;
                    TempSI.Credit_Note = currentSalesInvoiceHeader.Credit_Note;
                    TempSI.Currency = currentSalesInvoiceHeader.Currency;
                    TempSI.DeliverToContact_ID = currentSalesInvoiceHeader.DeliverToContact_ID;
                    TempSI.DeliverTo_ID = currentSalesInvoiceHeader.DeliverTo_ID;
                    TempSI.DeliverTo_Type = currentSalesInvoiceHeader.DeliverTo_Type;
                    TempSI.DeliveryTime = currentSalesInvoiceHeader.DeliveryTime;
                    TempSI.Due_Date = currentSalesInvoiceHeader.Due_Date;
                    TempSI.Euros_Exchange_Rate = currentSalesInvoiceHeader.Euros_Exchange_Rate;
                    TempSI.External_Notes = currentSalesInvoiceHeader.External_Notes;
                    TempSI.Hide_Total = currentSalesInvoiceHeader.Hide_Total;
                    TempSI.Internal_Contact = currentSalesInvoiceHeader.Internal_Contact;
                    TempSI.Internal_Notes = currentSalesInvoiceHeader.Internal_Notes;
                    TempSI.InvoiceToContact_ID = currentSalesInvoiceHeader.InvoiceToContact_ID;
                    TempSI.InvoiceTo_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                    TempSI.InvoiceTo_Type = currentSalesInvoiceHeader.InvoiceTo_Type;
                    TempSI.Invoice_In_Euros = currentSalesInvoiceHeader.Invoice_In_Euros;
                    TempSI.Invoice_Open = currentSalesInvoiceHeader.Invoice_Open;
                    TempSI.Invoice_Printed = currentSalesInvoiceHeader.Invoice_Printed;
                    TempSI.Modified_By = currentSalesInvoiceHeader.Modified_By;
                    TempSI.Modified_On = currentSalesInvoiceHeader.Modified_On;
                    TempSI.Packing_Note_Printed = currentSalesInvoiceHeader.Packing_Note_Printed;
                    TempSI.PDF_Created = currentSalesInvoiceHeader.PDF_Created;
                    TempSI.Posted_To_Sales_Ledger = currentSalesInvoiceHeader.Posted_To_Sales_Ledger;
                    TempSI.PO_No = currentSalesInvoiceHeader.PO_No;
                    TempSI.Reference = currentSalesInvoiceHeader.Reference;
                    TempSI.SI_Authorised = currentSalesInvoiceHeader.SI_Authorised;
                    TempSI.SI_Client = currentSalesInvoiceHeader.SI_Client;
                    TempSI.SI_Company = currentSalesInvoiceHeader.SI_Company;
                    TempSI.SI_Date = currentSalesInvoiceHeader.SI_Date;
                    TempSI.SI_Rep_Code = currentSalesInvoiceHeader.SI_Rep_Code;
                    TempSI.SO_ID = currentSalesInvoiceHeader.SO_ID;
                    TempSI.Transmission_Method = currentSalesInvoiceHeader.Transmission_Method;
                    TempSI.Transport_Method = currentSalesInvoiceHeader.Transport_Method;
                    TempSI.Typed_Address = currentSalesInvoiceHeader.Typed_Address;

                    // Overwrites the current invoice's header with the chosen invoice's values,
                    // then saves it.
                    SIHeadertList.Able_To_Print = SIHeaderToReplace.Able_To_Print;
                    SIHeadertList.Auto_Posted = SIHeaderToReplace.Auto_Posted;
                    SIHeadertList.Cancelled = SIHeaderToReplace.Cancelled;
                    SIHeadertList.Carriage_Charged = SIHeaderToReplace.Carriage_Charged;
                    SIHeadertList.Carriage_Cost = SIHeaderToReplace.Carriage_Cost;
                    SIHeadertList.Conversion_Rate = SIHeaderToReplace.Conversion_Rate;
                    SIHeadertList.Created_By = SIHeaderToReplace.Created_By;
                    SIHeadertList.Created_On = SIHeaderToReplace.Created_On;
                    SIHeadertList.Credit_Note = SIHeaderToReplace.Credit_Note;
                    SIHeadertList.Currency = SIHeaderToReplace.Currency;
                    SIHeadertList.DeliverToContact_ID = SIHeaderToReplace.DeliverToContact_ID;
                    SIHeadertList.DeliverTo_ID = SIHeaderToReplace.DeliverTo_ID;
                    SIHeadertList.DeliverTo_Type = SIHeaderToReplace.DeliverTo_Type;
                    SIHeadertList.DeliveryTime = SIHeaderToReplace.DeliveryTime;
                    SIHeadertList.Due_Date = SIHeaderToReplace.Due_Date;
                    SIHeadertList.Euros_Exchange_Rate = SIHeaderToReplace.Euros_Exchange_Rate;
                    SIHeadertList.External_Notes = SIHeaderToReplace.External_Notes;
                    SIHeadertList.Hide_Total = SIHeaderToReplace.Hide_Total;
                    SIHeadertList.Internal_Contact = SIHeaderToReplace.Internal_Contact;
                    SIHeadertList.Internal_Notes = SIHeaderToReplace.Internal_Notes;
                    SIHeadertList.InvoiceToContact_ID = SIHeaderToReplace.InvoiceToContact_ID;
                    SIHeadertList.InvoiceTo_ID = SIHeaderToReplace.InvoiceTo_ID;
                    SIHeadertList.InvoiceTo_Type = SIHeaderToReplace.InvoiceTo_Type;
                    SIHeadertList.Invoice_In_Euros = SIHeaderToReplace.Invoice_In_Euros;
                    SIHeadertList.Invoice_Open = SIHeaderToReplace.Invoice_Open;
                    SIHeadertList.Invoice_Printed = SIHeaderToReplace.Invoice_Printed;
                    SIHeadertList.Modified_By = SIHeaderToReplace.Modified_By;
                    SIHeadertList.Modified_On = SIHeaderToReplace.Modified_On;
                    SIHeadertList.Packing_Note_Printed = SIHeaderToReplace.Packing_Note_Printed;
                    SIHeadertList.PDF_Created = SIHeaderToReplace.PDF_Created;
                    SIHeadertList.Posted_To_Sales_Ledger = SIHeaderToReplace.Posted_To_Sales_Ledger;
                    SIHeadertList.PO_No = SIHeaderToReplace.PO_No;
                    SIHeadertList.Reference = SIHeaderToReplace.Reference;
                    SIHeadertList.SI_Authorised = SIHeaderToReplace.SI_Authorised;
                    SIHeadertList.SI_Client = SIHeaderToReplace.SI_Client;
                    SIHeadertList.SI_Company = SIHeaderToReplace.SI_Company;
                    SIHeadertList.SI_Date = SIHeaderToReplace.SI_Date;
                    SIHeadertList.SI_Rep_Code = SIHeaderToReplace.SI_Rep_Code;
                    SIHeadertList.SO_ID = SIHeaderToReplace.SO_ID;
                    SIHeadertList.Transmission_Method = SIHeaderToReplace.Transmission_Method;
                    SIHeadertList.Transport_Method = SIHeaderToReplace.Transport_Method;
                    SIHeadertList.Typed_Address = SIHeaderToReplace.Typed_Address;

                    SIHeadertList.Save();

                    // Swaps the lines in three steps. Say the current invoice is 500 and the
                    // chosen one is 720: 500's lines are parked under 100000000, 720's lines move
                    // to 500, and the parked lines move to 720. Without the parking step, the
                    // second update would merge both sets under 500. Update3 looks for exactly
                    // this value, so the two literals must match.
                    var update1 = Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = 100000000 WHERE SI_ID = " + SIHeadertList.SI_ID);

                    // The chosen invoice now receives the current invoice's former header from the
                    // holding copy.
                    SIHeaderToReplace.Able_To_Print = TempSI.Able_To_Print;
                    SIHeaderToReplace.Auto_Posted = TempSI.Auto_Posted;
                    SIHeaderToReplace.Cancelled = TempSI.Cancelled;
                    SIHeaderToReplace.Carriage_Charged = TempSI.Carriage_Charged;
                    SIHeaderToReplace.Carriage_Cost = TempSI.Carriage_Cost;
                    SIHeaderToReplace.Conversion_Rate = TempSI.Conversion_Rate;
                    SIHeaderToReplace.Created_By = TempSI.Created_By;
                    SIHeaderToReplace.Created_On = TempSI.Created_On;
                    SIHeaderToReplace.Credit_Note = TempSI.Credit_Note;
                    SIHeaderToReplace.Currency = TempSI.Currency;
                    SIHeaderToReplace.DeliverToContact_ID = TempSI.DeliverToContact_ID;
                    SIHeaderToReplace.DeliverTo_ID = TempSI.DeliverTo_ID;
                    SIHeaderToReplace.DeliverTo_Type = TempSI.DeliverTo_Type;
                    SIHeaderToReplace.DeliveryTime = TempSI.DeliveryTime;
                    SIHeaderToReplace.Due_Date = TempSI.Due_Date;
                    SIHeaderToReplace.Euros_Exchange_Rate = TempSI.Euros_Exchange_Rate;
                    SIHeaderToReplace.External_Notes = TempSI.External_Notes;
                    SIHeaderToReplace.Hide_Total = TempSI.Hide_Total;
                    SIHeaderToReplace.Internal_Contact = TempSI.Internal_Contact;
                    SIHeaderToReplace.Internal_Notes = TempSI.Internal_Notes;
                    SIHeaderToReplace.InvoiceToContact_ID = TempSI.InvoiceToContact_ID;
                    SIHeaderToReplace.InvoiceTo_ID = TempSI.InvoiceTo_ID;
                    SIHeaderToReplace.InvoiceTo_Type = TempSI.InvoiceTo_Type;
                    SIHeaderToReplace.Invoice_In_Euros = TempSI.Invoice_In_Euros;
                    SIHeaderToReplace.Invoice_Open = TempSI.Invoice_Open;
                    SIHeaderToReplace.Invoice_Printed = TempSI.Invoice_Printed;
                    SIHeaderToReplace.Modified_By = TempSI.Modified_By;
                    SIHeaderToReplace.Modified_On = TempSI.Modified_On;
                    SIHeaderToReplace.Packing_Note_Printed = TempSI.Packing_Note_Printed;
                    SIHeaderToReplace.PDF_Created = TempSI.PDF_Created;
                    SIHeaderToReplace.Posted_To_Sales_Ledger = TempSI.Posted_To_Sales_Ledger;
                    SIHeaderToReplace.PO_No = TempSI.PO_No;
                    SIHeaderToReplace.Reference = TempSI.Reference;
                    SIHeaderToReplace.SI_Authorised = TempSI.SI_Authorised;
                    SIHeaderToReplace.SI_Client = TempSI.SI_Client;
                    SIHeaderToReplace.SI_Company = TempSI.SI_Company;
                    SIHeaderToReplace.SI_Date = TempSI.SI_Date;
                    SIHeaderToReplace.SI_Rep_Code = TempSI.SI_Rep_Code;
                    SIHeaderToReplace.SO_ID = TempSI.SO_ID;
                    SIHeaderToReplace.Transmission_Method = TempSI.Transmission_Method;
                    SIHeaderToReplace.Transport_Method = TempSI.Transport_Method;
                    SIHeaderToReplace.Typed_Address = TempSI.Typed_Address;

                    SIHeaderToReplace.Save();

                    var update2 = Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = " + SIHeadertList.SI_ID + " WHERE SI_ID = " + SIHeaderToReplace.SI_ID);
                    var update3 = Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesInvoiceDetails SET SI_ID = " + SIHeaderToReplace.SI_ID + " WHERE SI_ID = 100000000");

                    MessageBox.Show("Swap complete!");

                    // Loads the chosen ID, which now carries the header and lines this form was
                    // displaying before the swap.
                    loadRecord(SIHeaderToReplace.SI_ID.ToString());
                }
            }
        }

        private void btnPrintLabel_Click(object sender, EventArgs e)
        {

            // One ID groups all rows written by this click, and the label-type dialog receives the
            // same string so it can find them.
            Guid PrintID = Guid.NewGuid();


            // Writes one label print row per row of the line-items table dt, each tagged with the
            // same Print_ID and this invoice's SI_ID.
            foreach (DataRow row in dt.Rows)
            {
                tblSalesInvoiceLabelPrintData x = new tblSalesInvoiceLabelPrintData();
                x.Print_ID = PrintID.ToString();

                // Only the exact value "Company" uses the company name; any other InvoiceTo_Type
                // is treated as a contact ID.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
                {
                    x.Customer_Name = Common.getCompanyName(currentSalesInvoiceHeader.InvoiceTo_ID);
                }
                else
                {
                    x.Customer_Name = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, false, null, "");
                }

                // Columns are looked up by the grid columns' Name values, so those names must
                // match dt's column names. Our_Reference instead uses the literal "itemsSOIDIN".
                x.Description = row[itemsDescription.Name].ToString();
                x.Issue_Level = row[itemsIssueLevel.Name].ToString();
                x.PO_No = row[itemsPONo.Name].ToString();
                x.Product_Code = row[itemsProductCode.Name].ToString();
                x.PO_IN = row[itemsPOIN.Name].ToString();
                x.Our_Reference = row["itemsSOIDIN"].ToString();
                x.Qty = Convert.ToDouble(row[itemsQty.Name]);
                x.SI_ID = currentSalesInvoiceHeader.SI_ID;

                x.Save();
            }

            NORNEREN.frmInvoicing.frmSelectLabelType openLabelType = new frmInvoicing.frmSelectLabelType(PrintID.ToString());
            openLabelType.ShowDialog();
        }

        private void cbOnHold_Click(object sender, EventArgs e)
        {
            var bHold = cbOnHold.Checked;
        }

        private void btnViewRaiseCC_Click(object sender, EventArgs e)
        {
            // Finds a CC record for this invoice. ExecuteScalar gives null when there is no match,
            // and a zero ID is treated the same as none.
            var result = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID);

            if (result != null && Convert.ToInt32(result) != 0)
            {
                // Opens the existing record non-modally inside the same MDI parent as this form.
                new NORNEREN.frmInvoicing.frmSalesInvoiceCCDetails(Convert.ToInt32(result)) { MdiParent = MdiParent }.Show();
            }
            else
            {
                tblSalesInvoiceCCDetails details = new tblSalesInvoiceCCDetails();
                details.SI_ID = currentSalesInvoiceHeader.SI_ID;
                // The save comes before CC_ID is read, because the code then uses CC_ID as the new
                // record's key, both in txtCCNo and when opening the details form.
                details.Save();

                txtCCNo.Text = details.CC_ID.ToString();

                new NORNEREN.frmInvoicing.frmSalesInvoiceCCDetails(details.CC_ID) { MdiParent = MdiParent }.Show();
            }
        }

        private void dgvAuthorisations_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // On OK, the database row is deleted by the row's Authorisation_ID cell and the grid
            // goes on to remove the row. On Cancel, e.Cancel keeps the row in both places.
            if (MessageBox.Show("Delete Authorisation Record?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                var delete = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblAuthorisationTransactions WHERE Authorisation_ID = " + Convert.ToInt32(e.Row.Cells["Authorisation_ID"].Value));

            }
            else
            {
                e.Cancel = true;
            }
        }

        private void cbCancelled_Click(object sender, EventArgs e)
        {
            // Marks an unsaved change so that the later lookup path saves before it loads another
            // record.
            changesMade = true;
        }

        private void dgvLineItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Saves pending edits first, because loadRecord replaces the form's contents. It then
        /// toggles the customer filter on the search form.
        /// </summary>
        private void btnLookupSalesInvoiceRecipient_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            // With the company filter off, it filters the search by this invoice's recipient type
            // and ID, loads the search form's selected invoice, and shows a cross on the
            // delivery-recipient lookup button. Otherwise it removes the filter and restores the
            // funnel image.
            if (searchSalesInvoices.cbFilterCompany.Checked == false)
            {
                searchSalesInvoices.applyCCPFilter(currentSalesInvoiceHeader.InvoiceTo_Type, currentSalesInvoiceHeader.InvoiceTo_ID);
                loadRecord(searchSalesInvoices.salesInvoice_ID);
                btnLookupDeliveryRecipient.Image = NORNEREN.Properties.Resources.cross;
            }
            else
            {
                searchSalesInvoices.removeCCPFilter();
                btnLookupDeliveryRecipient.Image = NORNEREN.Properties.Resources.Funnel_icon;
            }
        }

        private void cbOveride_Click(object sender, EventArgs e)
        {
            // With the default AutoCheck, the box has already flipped when Click fires, so
            // flipping it again reverses the user's click and leaves the value unchanged.
            var x = sender as CheckBox;
            x.Checked = !x.Checked;
        }

        /// <summary>
        /// Asks for confirmation, then deletes the header and all detail lines for the current
        /// SI_ID. The form is not reloaded afterwards.
        /// </summary>
        public void deleteCurrentRecord()
        {
            if (System.Windows.Forms.MessageBox.Show("DELETE this Record?", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {

                var result1 = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblSalesInvoiceHeaders WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID);
                result1.ToString();
                var result2 = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblSalesInvoiceDetails WHERE SI_ID =" + currentSalesInvoiceHeader.SI_ID);
                result2.ToString();

                // DBCC CHECKIDENT with no reseed value checks the header table's identity counter
                // and corrects it if it is below the highest SI_ID present.
                var result3 = Session.DefaultSession.ExecuteNonQuery("DBCC CHECKIDENT (tblSalesInvoiceHeaders)");

                MessageBox.Show("Record deleted from DB.");
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Follows the standard Windows Forms pattern: the designer's components container is
            // disposed only on explicit disposal, not from a finalizer, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




    }

}
#pragma warning restore CS8632, CS8625, CS8600, CS0169, IDE0044, CS0219

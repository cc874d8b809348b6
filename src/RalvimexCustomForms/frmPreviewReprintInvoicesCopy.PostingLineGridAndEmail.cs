/*
 * Posts a sales invoice or credit note to the nominal ledger, handles editing and lookups in the
 * line-item grid, and exports the invoice report for emailing. Posting first saves any pending
 * edits and checks that every line has a nominal code. It then writes a net entry and a VAT entry
 * for each grid line, optional carriage entries, and a control entry for the gross total. It
 * stores the exported PDF as an attachment and marks the header as posted. The grid handlers keep
 * each line's prices, VAT and totals in step as cells change, and the two export methods build the
 * same Crystal report viewer from the form's text boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.IO;
using NORNEREN.Common_Code;
using System.Data.SqlTypes;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        /// <summary>
        /// Everything below reads the grid and currentSalesInvoiceHeader, so pending edits are
        /// saved and reloaded first. Nothing is posted unless every line has a nominal code and the
        /// header is authorised; if either check fails, the final else shows the authorisation
        /// message. Each setting that is missing only skips its own entries after a message, so the
        /// entries that are posted can leave the ledger unbalanced for that invoice.
        /// </summary>
        public void btnPostSalesInvoice_Click(object sender, EventArgs e)
        {
            bool itemsNominalCodeEmpty = false; //Check for blank nominal values before performing any actions            
            int id;

            //We need to allow the buttons to post the Invoice (and other functions) without an actual Save button first having been pressed, so we'll check here for unsaved changes
            //...and carry out a SAVE if we find them. (But only for changes made via the specific form, not from another area accessing a child record!)
            if (changesMade == true)
            {
                // The reload refreshes the grid and header from the saved record, so the checks
                // and the postings below work on stored values rather than on unsaved cell edits.
                saveRecord();
                id = currentSalesInvoiceHeader.SI_ID;
                loadRecord(id.ToString());
            }

            //Validation: Ensure all invoice Lines contain a Nominal Code - essential to all sales processing
            itemsNominalCodeEmpty = false;
            // The flag is set per row and never cleared, so one blank row blocks posting, and the
            // message box appears once for each blank row.
            foreach (DataGridViewRow row in dgvLineItems.Rows)
            {
                if (!row.IsNewRow)
                {
                    // The grid's trailing new-row placeholder is skipped above because it is not a
                    // real line item.
                    if (row.Cells["itemsNominalCode"].Value.ToString() == "")
                    {
                        itemsNominalCodeEmpty = true;
                        MessageBox.Show("Please enter a Nominal Code for every line item first!");
                    }
                }
            }

            //Must be authorised and Itemised to be posted
            if (itemsNominalCodeEmpty == false && currentSalesInvoiceHeader.SI_Authorised == true)
            {
                string nominalEntryType = "";
                // The sign of every entry depends on this type. For "SI", the line and VAT entries
                // are negative and the control entry is positive; for "SC" (credit note), all of
                // these signs are reversed.
                if (currentSalesInvoiceHeader.Credit_Note == true)
                { nominalEntryType = "SC"; }
                else
                {
                    nominalEntryType = "SI";
                }

                //Also need to compute our Total VAT amount for this invoice...
                calculateVATTotal();

                //Use $VAT Output Control Account instead of individual VAT % Acs in nominals:
                tblGlobalSettings sinConfigVAT = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Output Control Account");

                //First add a Nominal line for each Invoice line item
                foreach (DataGridViewRow dgvRow in dgvLineItems.Rows)
                {
                    // Each real grid row produces up to two ledger entries: its net value on the
                    // row's own nominal code, and its VAT on the shared VAT output control
                    // account.
                    if (!dgvRow.IsNewRow)
                    {
                        tblNominalTransactions aNominalLine = new tblNominalTransactions();
                        double invoiceQty = 0;
                        // A quantity that cannot be parsed stays 0 and is only recorded for
                        // information; the posted value comes from the net-value cell, not from
                        // quantity times price.
                        double.TryParse(dgvRow.Cells["itemsQty"].Value.ToString(), out invoiceQty);

                        aNominalLine.Company_Contact_Personnel = currentSalesInvoiceHeader.InvoiceTo_Type;
                        aNominalLine.Company_Contact_Personnel_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                        aNominalLine.Description = dgvRow.Cells["itemsDescription"].Value.ToString();
                        aNominalLine.Reference = currentSalesInvoiceHeader.SI_ID.ToString();
                        aNominalLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        if (nominalEntryType == "SI")
                        {
                            // Example: for an invoice line with a net value of 100, this stores
                            // -100; for a credit note it stores 100.
                            aNominalLine.Value = Convert.ToDouble(dgvRow.Cells["itemsNetValue"].Value.ToString()) * -1;
                        }
                        else
                        {
                            aNominalLine.Value = Convert.ToDouble(dgvRow.Cells["itemsNetValue"].Value.ToString());
                        }
                        aNominalLine.Account_ID = dgvRow.Cells["itemsNominalCode"].Value.ToString();
                        aNominalLine.Type = nominalEntryType;  //'Sales Invoice' OR 'Sales Credit'
                        aNominalLine.Date_Entered = DateTime.Now;
                        aNominalLine.Input_By = Convert.ToInt32(frmShell.User_ID);
                        aNominalLine.Invoice_Qty = invoiceQty;
                        aNominalLine.Due_Date = dtpDueDate.Value.Date;

                        // The net entry is saved before the VAT entry is built, so a missing VAT
                        // setting still leaves the net entry posted.
                        aNominalLine.Save();

                        tblNominalTransactions vatNominalLine = new tblNominalTransactions();
                        // When the VAT control setting is absent, no VAT entry is saved for this
                        // row, and the warning repeats once per line item.
                        if (sinConfigVAT != null)
                        {
                            vatNominalLine.Company_Contact_Personnel = currentSalesInvoiceHeader.InvoiceTo_Type;
                            vatNominalLine.Company_Contact_Personnel_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                            vatNominalLine.Reference = currentSalesInvoiceHeader.SI_ID.ToString();
                            vatNominalLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                            vatNominalLine.Account_ID = sinConfigVAT.StringValue;
                            aNominalLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                            if (nominalEntryType == "SI")
                            {
                                vatNominalLine.Value = Convert.ToDouble(dgvRow.Cells["itemsVATAmount"].Value.ToString()) * -1;
                            }
                            else
                            {
                                vatNominalLine.Value = Convert.ToDouble(dgvRow.Cells["itemsVATAmount"].Value.ToString());
                            }
                            // The row's VAT code is kept on the VAT entry, while the account is
                            // always the single control account read from settings.
                            vatNominalLine.VAT_Code = Convert.ToInt32(dgvRow.Cells["itemsVATCode"].Value.ToString());
                            vatNominalLine.Type = nominalEntryType;
                            vatNominalLine.Date_Entered = DateTime.Now;
                            vatNominalLine.Input_By = Convert.ToInt32(frmShell.User_ID);
                            vatNominalLine.Invoice_Qty = invoiceQty;
                            vatNominalLine.Save();

                        }
                        else
                        {
                            MessageBox.Show("VAT Output Control Account not set in 'Accounting - System Settings'! VAT record not posted!");
                        }
                    }
                }

                //Now add a Nominal line for a Carriage amount, if charged
                double postedCarriage = 0;
                // These two totals stay 0 unless the carriage entries are actually saved. The
                // control entry adds them, so it includes carriage only when carriage was posted.
                double postedCarriageVAT = 0;
                if (currentSalesInvoiceHeader.Carriage_Charged == true)
                {
                    // The carriage entry and its VAT are only posted when this setting exists.
                    // Otherwise only the message is shown, and the control entry below leaves
                    // carriage out.
                    tblGlobalSettings carriageControl = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Carriage Control Account");
                    if (carriageControl != null)
                    {
                        tblNominalTransactions aNominalLine = new tblNominalTransactions();

                        aNominalLine.Company_Contact_Personnel = currentSalesInvoiceHeader.InvoiceTo_Type;
                        aNominalLine.Company_Contact_Personnel_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                        aNominalLine.Reference = currentSalesInvoiceHeader.SI_ID.ToString();
                        aNominalLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        if (nominalEntryType == "SI")
                        {
                            // Carriage has no grid row, so its amount comes from the header's
                            // Carriage_Cost and uses the same sign rule as the line entries.
                            aNominalLine.Value = currentSalesInvoiceHeader.Carriage_Cost * -1;
                        }
                        else
                        {
                            aNominalLine.Value = currentSalesInvoiceHeader.Carriage_Cost;
                        }
                        aNominalLine.Account_ID = carriageControl.StringValue;
                        aNominalLine.Type = nominalEntryType;
                        aNominalLine.Date_Entered = DateTime.Now;
                        aNominalLine.Input_By = Convert.ToInt32(frmShell.User_ID);
                        aNominalLine.Invoice_Qty = 1;

                        aNominalLine.Save();
                        // This is recorded as a positive amount whatever the entry type, because
                        // the control entry applies its own sign to the whole sum.
                        postedCarriage = currentSalesInvoiceHeader.Carriage_Cost;

                        //(Also add VAT at 20%)
                        tblNominalTransactions newNominalVATLine = new tblNominalTransactions();

                        // Carriage VAT needs both the carriage setting and the VAT setting. With
                        // only the carriage setting present, carriage is posted without its VAT.
                        if (sinConfigVAT != null)
                        {
                            newNominalVATLine.Company_Contact_Personnel = currentSalesInvoiceHeader.InvoiceTo_Type;
                            newNominalVATLine.Company_Contact_Personnel_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                            newNominalVATLine.Reference = currentSalesInvoiceHeader.SI_ID.ToString();
                            newNominalVATLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                            newNominalVATLine.Account_ID = sinConfigVAT.StringValue;
                            if (nominalEntryType == "SI")
                            {
                                // Example: a Carriage_Cost of 50 gives 50 / 100 * 20 = 10, posted
                                // as -10 on an invoice and +10 on a credit note.
                                newNominalVATLine.Value = currentSalesInvoiceHeader.Carriage_Cost / 100 * 20 * -1;
                            }
                            else
                            {
                                newNominalVATLine.Value = currentSalesInvoiceHeader.Carriage_Cost / 100 * 20;
                            }
                            newNominalVATLine.Type = nominalEntryType;
                            newNominalVATLine.Date_Entered = DateTime.Now;
                            newNominalVATLine.Input_By = Convert.ToInt32(frmShell.User_ID);
                            newNominalVATLine.Invoice_Qty = 1;
                            newNominalVATLine.Save();
                            // The positive VAT amount is kept for the control entry, for example
                            // 10 from the carriage example above.
                            postedCarriageVAT = currentSalesInvoiceHeader.Carriage_Cost / 100 * 20;
                        }
                        else
                        {
                            MessageBox.Show("VAT Output Control Account not set in 'Accounting - System Settings'! VAT record not posted!");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Carriage Control Account not set!");
                    }
                }

                //Also need to compute our Gross Total for use in calculation for Control Account amount
                calculatedGrossTotal();

                //Finally add a Nominal line for a Gross amount (Control Account)
                tblNominalTransactions controlLine = new tblNominalTransactions();

                // The control entry balances the line, VAT and carriage entries with one figure
                // posted to the sales ledger control account.
                tblGlobalSettings controlAccount = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Sales Ledger Control Account");
                if (controlAccount != null)
                {
                    controlLine.Company_Contact_Personnel = currentSalesInvoiceHeader.InvoiceTo_Type;
                    controlLine.Company_Contact_Personnel_ID = currentSalesInvoiceHeader.InvoiceTo_ID;
                    controlLine.Reference = currentSalesInvoiceHeader.SI_ID.ToString();
                    controlLine.Date = currentSalesInvoiceHeader.SI_Date.Date;
                    controlLine.Account_ID = controlAccount.StringValue;
                    if (nominalEntryType == "SI")
                    {
                        // The gross comes from the txtGrossTotal text box that
                        // calculatedGrossTotal has just refreshed. Example: a gross of 120 plus
                        // carriage 50 and carriage VAT 10 gives +180 on an invoice, and -180 on a
                        // credit note.
                        controlLine.Value = Convert.ToDouble(txtGrossTotal.Text) + postedCarriage + postedCarriageVAT;
                    }
                    else
                    {
                        controlLine.Value = (Convert.ToDouble(txtGrossTotal.Text) + postedCarriage + postedCarriageVAT) * -1;
                    }

                    controlLine.Type = nominalEntryType;
                    controlLine.Date_Entered = DateTime.Now;
                    controlLine.Input_By = Convert.ToInt32(frmShell.User_ID);
                    // Unlike the line entries, this keeps the full value of the due-date picker,
                    // including its time part.
                    controlLine.Due_Date = dtpDueDate.Value;

                    controlLine.Save();
                }
                else
                {
                    MessageBox.Show("Sales Ledger Control Account not set in 'Accounting - System Settings'! Gross record not posted!");
                }

                //Export the Sales Invoice/Credit Note as a file, copying to the Attachments table so it can be emailed
                //...at a later date, in addition to the onscreen display.

                //Export and attach the Sales Invoice
                string filePath = exportInvoiceToPDF();

                //Getting the file into the record depends on the new external storage setting override for attachments
                //So first, sense if the user chosen external attachment storage override is switched on
                tblGlobalSettings filePathGB = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("External_Attachments");
                // The default is to store the file bytes inside the attachment record; an empty
                // path means no external folder.
                Boolean externaliseAttachments = false;
                string externalAttachmentsPath = "";
                if (filePathGB != null)
                {
                    externaliseAttachments = filePathGB.BoolValue;
                    externalAttachmentsPath = filePathGB.StringValue;
                }
                else
                {
                    // When the setting does not exist, it is created switched off, so this posting
                    // and later ones store attachments in the database until someone changes it.
                    tblGlobalSettings newGB = new tblGlobalSettings();
                    newGB.Setting = "External_Attachments";
                    newGB.StringValue = "";
                    newGB.BoolValue = false;
                    DevExpress.Xpo.Session.DefaultSession.Save(newGB);
                }

                // An empty path from exportInvoiceToPDF means the export failed; the attachment
                // step is then skipped, but the header is still marked as posted below.
                if (filePath != "")
                {
                    try
                    {
                        // The whole file is read into memory; its length from FileInfo also
                        // becomes Attachment_Size, so files over Int32 range would not fit here.
                        FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                        BinaryReader br = new BinaryReader(fs);
                        Int64 bytes = new System.IO.FileInfo(filePath).Length;
                        byte[] fileAsString = br.ReadBytes((Int32)bytes);
                        fs.Close();
                        fs.Dispose();
                        br.Close();
                        
                        tblAttachments invoiceAttachment = new tblAttachments();

                        // Both variables refer to the same new record, so the fields set through
                        // either name end up in the single save below.
                        tblAttachments attachment = invoiceAttachment; //same object as saved below
                        attachment.Attachment_Description = "Posted To SL On " + DateTime.Now.ToString();
                        attachment.Attached_By = Convert.ToInt32(frmShell.User_ID);
                        attachment.Attachment_Type = "SI>SL";
                        attachment.Date_Added = DateTime.Now;
                        attachment.Attachment_Size = Convert.ToInt32(bytes);

                        // With external storage, the record keeps only metadata and the file name,
                        // and the bytes go to the folder copy below.
                        if (!externaliseAttachments)
                        {
                            invoiceAttachment.Attachment_File = fileAsString;
                        }

                        // Only the last backslash-separated part is stored. For example, a path
                        // ending "\Temp\x.pdf" gives "x.pdf".
                        String[] separatedFilePath = filePath.Split('\\');
                        invoiceAttachment.Attachment_Filename = separatedFilePath[separatedFilePath.Length - 1];
                        // The save must come first because it assigns Attachment_ID, which the
                        // external file name needs. For example, ID 42 and "x.pdf" give "(42)
                        // x.pdf".
                        Session.DefaultSession.Save(invoiceAttachment);

                        //Save externally if required. (Needs to be done after attachment number is generated)
                        if (externaliseAttachments)
                        {
                            //Check the default external storage path available, we don't want to save an external filename if it can't be found!
                            if (!Directory.Exists(externalAttachmentsPath))
                            {
                                // In this case the record is already saved without file bytes, and
                                // the local file is still deleted below.
                                MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be saved!");
                            }
                            else
                            {
                                //Save file externally using unique attachment number (new) prepended to filename
                                File.Copy(filePath, Path.Combine(externalAttachmentsPath, "(" + invoiceAttachment.Attachment_ID + ") " + invoiceAttachment.Attachment_Filename), true);
                            }
                        }

                        //Delete the PDF created after it has been saved to the DB
                        File.Delete(filePath);
                        
                        
                    }
                    catch (Exception x)
                    {
                        // Any failure while reading, saving, copying or deleting is only written
                        // to the console; posting continues and the invoice is still flagged as
                        // posted.
                        Console.WriteLine("Attachment Not Added! {0}", x.ToString());
                    }
                }

                // The posted flag is set only after all ledger entries and the attachment have
                // been handled, so an exception earlier in this method leaves the invoice
                // unflagged.
                currentSalesInvoiceHeader.Posted_To_Sales_Ledger = true;
                Session.DefaultSession.Save(currentSalesInvoiceHeader);

                //Reload the record, then display a visual confirmation to the user
                id = currentSalesInvoiceHeader.SI_ID;
                // The reload shows the posted state and the new attachment on the form before the
                // confirmation dialog opens.
                loadRecord(id.ToString());

                NORNEREN.frmAccounting.frmPostComplete popup = new NORNEREN.frmAccounting.frmPostComplete();
                popup.ShowDialog();
                popup.Dispose();
                
            }
            else
                MessageBox.Show("Record must be authorised first!");
        }
        /// <summary>
        /// Fills a grid row from the product whose key is in the row's product-code cell. Base and
        /// unit prices both start at the product's sales price with zero discount. When no product
        /// matches, the row is left unchanged.
        /// </summary>
        private void loadProductInfo(DataGridViewCell cell)
        {
            // The cell passed in only supplies the row index; the product code is always read from
            // the itemsProductCode cell of that row.
            Database_Objects.tblProducts product = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value.ToString(), true);
            if (product != null)
            {
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsDescription"].Value = product.Full_Description;
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsBasePrice"].Value = product.Sales_Price;
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsUnitPrice"].Value = product.Sales_Price;
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsDiscount"].Value = 0;
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsUOM"].Value = product.Sales_UOM;
            }
        }
        /// <summary>
        /// Keeps a line's figures consistent after any cell edit and then recalculates the form
        /// totals. The branches run in order: a foreign-price edit sets the base price; edits to
        /// the inputs rebuild unit price, net, VAT and gross; and a unit-price edit derives the
        /// discount back from the base price.
        /// </summary>
        private void dgvLineItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // itemsBaseOrigin holds the price in the conversion currency. Example: an origin price
            // of 120 at a rate of 1.2 gives a base price of 100.
            if (e.ColumnIndex == dgvLineItems.Columns["itemsBaseOrigin"].Index && dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value != null)
            {
                dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value = (Convert.ToDouble(dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value) / Convert.ToDouble(txtConversionRate.Text));
            }

            //The below recalculates ALL! Probably not needed, but keeps calculations working if any of these values are updated.
            //Note: More values can be added if they need complete updates to all cols in a line e.g. the Nominal Code...
            if (e.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsQty"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsBasePrice"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsBaseOrigin"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsDiscount"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsVATCode"].Index)
            {
                // This branch also runs after an itemsBaseOrigin edit, so it uses the base price
                // just converted above.
                double dgvRowUnitPrice = 0;
                double dgvRowPriceBase = 0;
                double dgvRowDiscount = 0;
                double dgvRowQty = 0;
                double dgvRowNetValue = 0;

                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value.ToString(), out dgvRowPriceBase);
                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value != null)
                {
                    double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value.ToString(), out dgvRowDiscount);
                    // Only a value typed directly into the discount column is treated as a
                    // percentage and turned into a fraction. Example: typing 10 stores 0.1. Stored
                    // values reached through other columns are already fractions and are used as
                    // they are.
                    if(e.ColumnIndex == dgvLineItems.Columns["itemsDiscount"].Index)
                    {
                        dgvRowDiscount = dgvRowDiscount / 100;
                        dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = dgvRowDiscount;
                    }
                }
                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsQty"].Value.ToString(), out dgvRowQty);

                Int32.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsVATCode"].Value.ToString(), out int intVATCode);

                // The foreign price is rebuilt from the base price, so after any of these edits
                // both columns agree at the current conversion rate.
                dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value = dgvRowPriceBase * Convert.ToDouble(txtConversionRate.Text);

                // The discount is added to 1, so a negative fraction reduces the price. Example: a
                // base of 100 with a discount of -0.1 gives a unit price of 90, and a quantity of
                // 3 gives a net of 270.
                dgvRowUnitPrice = dgvRowPriceBase * (1 + dgvRowDiscount);
                dgvLineItems.Rows[e.RowIndex].Cells["itemsUnitPrice"].Value = Math.Round(dgvRowUnitPrice, 4, MidpointRounding.AwayFromZero).ToString();
                dgvRowNetValue = Math.Round(dgvRowUnitPrice * dgvRowQty, 4, MidpointRounding.AwayFromZero);
                dgvLineItems.Rows[e.RowIndex].Cells["itemsNetValue"].Value = Math.Round(dgvRowNetValue, 4, MidpointRounding.AwayFromZero).ToString();

                // VAT is taken from the shared purchasing VAT routine for the row's code. A code
                // that cannot be parsed is passed as 0.
                double dgvRowVATAmt = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(intVATCode, Math.Round(dgvRowNetValue, 4, MidpointRounding.AwayFromZero));
                dgvLineItems.Rows[e.RowIndex].Cells["itemsVATAmount"].Value = Math.Round(dgvRowVATAmt, 2, MidpointRounding.AwayFromZero).ToString();
                // The net is kept to 4 decimals, but VAT and gross are rounded to 2. These cells
                // are written back as strings, which the posting code later converts again.
                dgvLineItems.Rows[e.RowIndex].Cells["itemsGrossValue"].Value = Math.Round(dgvRowNetValue + dgvRowVATAmt, 2, MidpointRounding.AwayFromZero).ToString();
            }

            // Entering a unit price directly works the discount out backwards from the base price.
            // Example: a unit price of 90 on a base of 100 gives (90 - 100) / 100 = -0.1.
            if (e.ColumnIndex == dgvLineItems.Columns["itemsUnitPrice"].Index)
            {
                double dgvRowUnitPrice = 0;
                double dgvRowPriceBase = 0;
                double dgvRowDiscount = 0;

                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value.ToString(), out dgvRowPriceBase);
                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsUnitPrice"].Value.ToString(), out dgvRowUnitPrice);

                // This branch only rewrites the discount; the net, VAT and gross cells keep their
                // previous values.
                dgvRowDiscount = (dgvRowUnitPrice - dgvRowPriceBase) / dgvRowPriceBase;

                // A zero base with a zero unit price gives 0/0 = NaN, which is stored as no
                // discount. A zero base with a non-zero unit price gives an infinite value, which
                // is stored as it is.
                if (double.IsNaN(dgvRowDiscount))
                {
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = 0;
                }
                else
                {
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = dgvRowDiscount;
                }
            }

            // All three totals are refreshed in this order after every edit, including edits to
            // columns that none of the branches above handle.
            calculatedNetTotal();
            calculateVATTotal();
            calculatedGrossTotal();
        }
        /// <summary>
        /// Opens the product search as a modal dialog and writes the chosen code into the given
        /// cell. Cancelling leaves the cell unchanged.
        /// </summary>
        private void lookupProductCodes(DataGridViewCell cell)
        {
            frmSearchRalvimexProducts productCodeLU = new frmSearchRalvimexProducts("");
            // The code is cleared before the dialog opens, so a non-null value afterwards can only
            // be a selection the user made.
            productCodeLU.Product_Code = null;
            productCodeLU.ShowDialog();
            if (productCodeLU.Product_Code != null)
            {
                cell.Value = productCodeLU.Product_Code;
            }

            //Housekeeping: Disposing of the form no longer needed.
            productCodeLU.Dispose();
        }
        /// <summary>
        /// Keyboard shortcuts on the grid: F12 on the product-code column opens the product lookup,
        /// and F11 copies values from the row above. Both work only while the invoice is
        /// unauthorised.
        /// </summary>
        private void dgvLineItems_KeyUp(object sender, KeyEventArgs e)
        {
            // A brand-new form has no header yet; saving one first lets the authorisation check
            // below read currentSalesInvoiceHeader.
            if (currentSalesInvoiceHeader == null)
            {
                saveHeader();
            }
            if (currentSalesInvoiceHeader.SI_Authorised == false)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F12 && dgvLineItems.CurrentCell != null)
                {
                    if (dgvLineItems.CurrentCell.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index)
                    {
                        lookupProductCodes(dgvLineItems.CurrentCell);
                        // Committing the edit and ending the CurrencyManager edit pushes the
                        // picked code into the bound row. Only then are the line number and the
                        // default VAT code applied to that row.
                        if (dgvLineItems.IsCurrentCellDirty || dgvLineItems.IsCurrentRowDirty)
                        {
                            dgvLineItems.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit); //Commit any pending changes!
                            ((CurrencyManager)dgvLineItems.BindingContext[dgvLineItems.DataSource, dgvLineItems.DataMember]).EndCurrentEdit();
                            computeLineNumber(dgvLineItems.CurrentRow.Index);
                            dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value = defaultVATCode;
                        }
                        dgvLineItems.EndEdit(DataGridViewDataErrorContexts.Commit);
                        // Product details are loaded after the commit so that loadProductInfo
                        // reads the newly chosen code from the row.
                        loadProductInfo(dgvLineItems.CurrentCell);
                    }
                }
                //Copy cell above into current line
                if (e.KeyCode == System.Windows.Forms.Keys.F11)
                {
                    // The copying is handled entirely by the shared grid helper, starting from the
                    // current cell.
                    DataGridViewFunctions.copyAboveCellValues(dgvLineItems, dgvLineItems.CurrentCell);
                }
            }
        }
        /// <summary>
        /// Double-click actions, chosen by column. These are opening product or sales-order
        /// attachments, choosing a product or nominal code, opening the linked sales order, or
        /// editing long text fields in a popup. Unlike the F12 shortcut, these actions do not check
        /// whether the invoice is authorised.
        /// </summary>
        private void dgvLineItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //Paperclip, open product attachments
            if (e.ColumnIndex == Files.Index && e.RowIndex >= 0)
            {
                // Product attachments are keyed by the product code and issue level joined with a
                // slash, for example "P100/A". The window opens without blocking the form.
                frmAttachments attachments = new frmAttachments(this.dgvLineItems.Rows[e.RowIndex].Cells[itemsProductCode.Name].Value.ToString() + "/" + dgvLineItems.Rows[e.RowIndex].Cells[itemsIssueLevel.Name].Value.ToString(), false, "Product", "Product Attachment", false);
                attachments.Show();
            }

            if (e.ColumnIndex == itemsPONo.Index && e.RowIndex >= 0)
            {
                //Open Sales Order Attachments popup box
                if (dgvLineItems.CurrentCell.Value.ToString() != "")
                {
                    // The key combines "(SO-", the row's sales-order ID and "-%". For example, ID
                    // 25 gives "(SO-25-%".
                    frmAttachments salesOrderAttachments = new frmAttachments("(SO-" + dgvLineItems.Rows[e.RowIndex].Cells[itemsSO_ID.Name].Value.ToString() + "-%", true, "SalesOrder", "Sales Order Attachment", false);
                    salesOrderAttachments.ShowDialog();
                    salesOrderAttachments.Dispose();
                }
            }

            if (e.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index && e.RowIndex >= 0) //Only if this cell is displaying a product code can we continue
            {
                lookupProductCodes(dgvLineItems.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                if (dgvLineItems.IsCurrentCellDirty || dgvLineItems.IsCurrentRowDirty)
                {
                    dgvLineItems.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit); //Commit any pending changes!
                    ((CurrencyManager)dgvLineItems.BindingContext[dgvLineItems.DataSource, dgvLineItems.DataMember]).EndCurrentEdit();
                    computeLineNumber(dgvLineItems.CurrentRow.Index);
                    dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value = defaultVATCode;
                }
                dgvLineItems.EndEdit(DataGridViewDataErrorContexts.Commit);
                loadProductInfo(dgvLineItems.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            }

            // The chosen nominal description is written into its column by hand so that it shows
            // at once, before the row is saved and reloaded.
            if (e.ColumnIndex == dgvLineItems.Columns["itemsNominalCode"].Index)
            {
                frmNominalAccounts nominalForm = new frmNominalAccounts("");
                nominalForm.ShowDialog();
                // An empty nominalID means the user made no choice, and the row keeps its existing
                // code.
                if (nominalForm.nominalID != "")
                {
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsNominalCode"].Value = nominalForm.nominalID;
                    //Also, load the Description - without doing this, it wont show in the 'readonly' column (joined to, not actually connected *)
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsNominal_Description"].Value = loadNominalDesciption(nominalForm.nominalID);
                }
                if (dgvLineItems.IsCurrentCellDirty || dgvLineItems.IsCurrentRowDirty)
                {
                    dgvLineItems.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit); //Commit any pending changes!
                    ((CurrencyManager)dgvLineItems.BindingContext[dgvLineItems.DataSource, dgvLineItems.DataMember]).EndCurrentEdit();
                }
                dgvLineItems.EndEdit(DataGridViewDataErrorContexts.Commit);
            }

            //Open the associated sales order (SO_ID) when double clicking the sales order fields
            if (e.ColumnIndex == dgvLineItems.Columns["itemsSOIDIN"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsSO_ID"].Index)
            {
                // The sales order opens as a child of the same MDI parent, so it sits alongside
                // this form rather than blocking it.
                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsSO_ID"].Value.ToString() != "")
                {
                    frmSalesOrders salesOrdersForm = new frmSalesOrders();
                    salesOrdersForm.recordToLoad = Convert.ToInt32(dgvLineItems.Rows[e.RowIndex].Cells["itemsSO_ID"].Value.ToString());
                    salesOrdersForm.MdiParent = this.MdiParent;
                    salesOrdersForm.Show();
                }
            }

            //Check if MultiLine edit is required
            if (e.ColumnIndex == dgvLineItems.Columns["itemsDescription"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsNotes"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsExternalNotes"].Index || e.ColumnIndex == dgvLineItems.Columns["itemsPackingNotes"].Index)
            {
                // Description, notes, external notes and packing notes open in a larger text
                // editor. Whatever the text box holds when the dialog closes is written back to
                // the cell, however the dialog was closed.
                frmMultiLineTextPopup multiLinePopup = new frmMultiLineTextPopup(false);
                multiLinePopup.textBox1.Text = dgvLineItems.CurrentCell.Value.ToString();
                multiLinePopup.ShowDialog();
                dgvLineItems.CurrentCell.Value = multiLinePopup.textBox1.Text;
                multiLinePopup.Dispose();
            }
        }
        /// <summary>
        /// Handling this event with an empty body stops the DataGridView from showing its default
        /// error dialog when a cell value cannot be converted or shown.
        /// </summary>
        private void dgvLineItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// Saves pending changes, exports the invoice or credit note through the report viewer, and
        /// opens a prefilled email with the exported file attached. Afterwards it refreshes the
        /// form's transmission history.
        /// </summary>
        public void emailSI()
        {
            //First we need to save if there are any unsaved changes, the saveRecord() method itself determines this...
            if (changesMade == true)
            {
                saveRecord();
            }

            //Now create and show our invoice report (this is perhaps not needed but we don't do any conversions internally)
            NORNEREN.frmReportViewer invoiceReportViewer;
            // The blank company name is replaced only when a company's usual sales contact is
            // found; otherwise the report receives a single space.
            string companyName = " ";

            companyName = " ";

            String contactName = "";
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                try
                {
                    // The query returns the company's usual sales contact ID, and its formatted
                    // personnel name is what fills the report's company-name field.
                    object pc = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Our_Usual_Sales_AC_Contact_ID FROM tblCompanies WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString());
                    if (pc != null)
                    {
                        companyName = Common.getFormattedPersonnelName((Int32)pc, false);
                    }

                    string sqlstring = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString();
                    // The same lookup is written in two SQL dialects: TOP 1 for MSSQL mode and
                    // LIMIT 1 for any other mode.
                    if (Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        sqlstring = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " LIMIT 1";
                    }
                    object contactID = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(sqlstring);
                    // When no accounts contact is found, the name stays empty; a stored ID of 0
                    // gives "N/A".
                    if (contactID != null)
                    {
                        if (Convert.ToInt32(contactID) != 0)
                        {
                            contactName = Common.getFormattedContactName(Convert.ToInt32(contactID), true, null, "");
                        }
                        else
                        {
                            contactName = "N/A";
                        }
                    }
                    
                }
                catch 
                {
                    // Any query or formatting error leaves "N/A" as the contact name, and the
                    // export still continues.
                    contactName = "N/A";
                }

            }
            else
            {
                // For non-company recipients, InvoiceTo_ID itself is treated as the contact ID.
                contactName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }

            // The report file, selection formula and output name all depend on the credit-note
            // checkbox and the invoice number in the text box. For example, invoice 100 gives
            // "SalesInvoice-100" and the formula "{tblSalesInvoiceHeaders.SI_ID} = 100".
            if (cbCreditNote.Checked == true)
            {
                invoiceReportViewer = new NORNEREN.frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");
            }
            else
            {
                invoiceReportViewer = new NORNEREN.frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");
            }
            // The load handler is called directly to prepare the report without showing the
            // viewer, and it must run before exportReport.
            invoiceReportViewer.ReportViewer_Load(null, null);
            string filePath = invoiceReportViewer.exportReport();
            invoiceReportViewer.Dispose();

            // An empty path is taken as a failed export, and no email form is opened.
            if (filePath != "")
            {
                frmSendEmail newEmail = new frmSendEmail();
                newEmail.messageAttachments.Add(filePath);
                newEmail.messageTo = txtSalesInvoiceToEmail.Text;

                //The below display different subject lines based on Invoice or Credit Note
                if (cbCreditNote.Checked == true)
                {
                    newEmail.messageSubject = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                    newEmail.sendingObjectType = "SalesCreditNote";
                }
                else
                {
                    newEmail.messageSubject = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                    newEmail.sendingObjectType = "SalesInvoice";
                }

                //The below settings are very similar to that if we emailed a Purchase Order PDF
                //Allow override for default remark
                tblGlobalSettings remarkGBsetting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Sales Invoice Text");
                // The default body is used only when this setting exists with non-null text.
                // Example: "Invoice #ID# attached" becomes "Invoice 100 attached" for invoice 100,
                // and #GREETING# is replaced by a greeting built from the contact name.
                if (remarkGBsetting != null)
                {
                    if (remarkGBsetting.StringValue != null)
                    {
                        newEmail.messageBody = remarkGBsetting.StringValue.Replace("#ID#", currentSalesInvoiceHeader.SI_ID.ToString()).Replace("#GREETING#", Common.getGreeting(0, 0, contactName));
                    }
                }

                newEmail.sendingObjectID = currentSalesInvoiceHeader.SI_ID;

                //If sending to a company, make sure we relate and email accrodingly for a company email...
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                {
                    // The related company and related contact are set independently, so an email
                    // can be linked to both.
                    newEmail.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                }

                //...Otherwise we associate the email with a personnel!
                if (currentSalesInvoiceHeader.InvoiceToContact_ID != 0)
                {
                    newEmail.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                }

                //present modal form:  Use ShowDialog because we need the user to acknowledge a line and it also prvents the user action further until we return it back
                newEmail.ShowDialog();

                //Finally, try to load the transmission history...
                loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
            }
            else
            {
                MessageBox.Show("Sales Invoice failed to export!");
            }

        }
        /// <summary>
        /// Runs the same save and report export as emailSI but opens no email window. It returns
        /// the exported file path, which is empty when the export fails, and it leaves the file in
        /// place for the caller.
        /// </summary>
        public string blindGetSIasAttachment()
        {
            //First we need to save if there are any unsaved changes, the saveRecord() method itself determines this...
            if (changesMade == true)
            {
                saveRecord();
            }

            //Now create and show our invoice report (this is perhaps not needed but we don't do any conversions internally)
            NORNEREN.frmReportViewer invoiceReportViewer;
            string companyName = " ";

            //Get our name to appear as the sender as they will not see an actual Email address at the end of the signature!
            Database_Objects.tblGlobalSettings GBcompanyName = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Company Name");
            // Here the report's company-name field gets the "Company Name" global setting, unlike
            // emailSI, which uses the recipient's usual sales contact. A single space remains when
            // the setting is missing.
            if (GBcompanyName != null)
            {
                companyName = GBcompanyName.StringValue;
            }

            // The contact lookup matches emailSI, including the SQL dialect switch, the "N/A"
            // fallbacks and the empty name when no accounts contact exists.
            String contactName = "";
            if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company")
            {
                try
                {
                    string sqlstring = "SELECT TOP 1 Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString();
                    if (Properties.Settings.Default.SQL_Mode != "MSSQL")
                    {
                        sqlstring = "SELECT Contact_ID FROM tblCompanies_AccountsContacts WHERE Company_ID = " + currentSalesInvoiceHeader.InvoiceTo_ID.ToString() + " LIMIT 1";
                    }
                    object contactID = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(sqlstring);
                    if (contactID != null)
                    {
                        if (Convert.ToInt32(contactID) != 0)
                        {
                            contactName = Common.getFormattedContactName(Convert.ToInt32(contactID), true, null, "");
                        }
                        else
                        {
                            contactName = "N/A";
                        }
                    }
                }
                catch
                {
                    contactName = "N/A";
                }

            }
            else
            {
                contactName = Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
            }

            // The report choice and output name follow the credit-note checkbox in the same way as
            // emailSI.
            if (cbCreditNote.Checked == true)
            {
                invoiceReportViewer = new NORNEREN.frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");
            }
            else
            {
                invoiceReportViewer = new NORNEREN.frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");
            }
            // The viewer is loaded and exported without being shown, then disposed; only the
            // exported file remains.
            invoiceReportViewer.ReportViewer_Load(null, null);
            string filePath = invoiceReportViewer.exportReport();
            invoiceReportViewer.Dispose();

            // Nothing here deletes the exported file, so whoever calls this method is responsible
            // for it.
            return filePath;
        }
    }
}

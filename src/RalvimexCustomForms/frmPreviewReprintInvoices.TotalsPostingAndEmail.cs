/*
 * Computes invoice totals from the rows of dt into the form's text boxes. It also posts an
 * authorised invoice to the nominal ledger and builds an email carrying the exported invoice
 * report and optional attachment sets. Posting writes per-line net and VAT transactions, carriage
 * and carriage VAT, and a sales ledger control total. A changesMade flag is set by edit events and
 * cleared after a new record or the Shown event; it drives saving before a new record is started,
 * the form closes, the invoice is posted or it is emailed. Posting recomputes the gross total
 * first and reads it back from txtGrossTotal, so a display box also serves as a posting input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Xpo;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {
        /// <summary>
        /// Sums per-row VAT and splits net value into a VAT-bearing bucket and a zero-VAT bucket,
        /// then writes five text boxes. Example: rows (net 100, VAT 20) and (net 50, VAT 0) with
        /// carriage 10 checked give txtVATTotal 20.00, txtGoodVATTotal 22.00, txtGoodsNet 110.00,
        /// txtGoodsZero 50.00 and txtGoodsTotal 100 + 50 + 10 + 22 = 182.00.
        /// </summary>
        private void calculateVATTotal()
        {
            double dblVATTotal = 0;
            double dblGoodValueExVAT = 0;
            double dblGoodZeroValue = 0;
            foreach (DataRow r in dt.Rows)
            {
                double dblVATAmount = 0;
                // Null cells are skipped, and a failed TryParse sets the value to 0, so a missing
                // or unreadable VAT amount counts as zero.
                if (r["itemsVATAmount"] != DBNull.Value)
                {
                    double.TryParse(r["itemsVATAmount"].ToString(), out dblVATAmount);
                }
                // Each row's VAT is rounded to 4 decimals away from zero before it is summed. The
                // 2-decimal rounding happens only when the totals are written.
                dblVATTotal = dblVATTotal + Math.Round(dblVATAmount, 4, MidpointRounding.AwayFromZero);
                double dblNetValue = 0;
                if (r["itemsNetValue"] != DBNull.Value)
                {
                    double.TryParse(r["itemsNetValue"].ToString(), out dblNetValue);
                }
                // A row counts as zero-rated only by its VAT amount being exactly 0. This includes
                // rows whose VAT was null or unparseable. Its net then goes to the zero bucket
                // instead of the ex-VAT bucket.
                if (dblVATAmount == 0)
                {
                    dblGoodZeroValue = dblGoodZeroValue + Math.Round(dblNetValue, 4, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Unlike the zero bucket, net value here is added without the 4-decimal
                    // rounding.
                    dblGoodValueExVAT = dblGoodValueExVAT + dblNetValue;
                }
            }
            // This box is written before carriage VAT is added, so it shows line VAT only.
            // txtGoodVATTotal below includes the carriage VAT.
            txtVATTotal.Text = Math.Round(dblVATTotal, 2, MidpointRounding.AwayFromZero).ToString("N2");
            double dblCC = 0;
            // Carriage VAT is a fixed 20% of txtCarriageAmount, and unreadable text counts as 0.
            // When the box is unchecked, dblCC stays 0, so the sums below carry no carriage.
            if (cbCarriageCharged.Checked)
            {
                double.TryParse(txtCarriageAmount.Text, out dblCC);
                dblVATTotal = dblVATTotal + (dblCC * 0.2);

            }
            txtGoodVATTotal.Text = Math.Round(dblVATTotal, 2, MidpointRounding.AwayFromZero).ToString("N2");
            txtGoodsNet.Text = Math.Round(dblGoodValueExVAT + dblCC, 2, MidpointRounding.AwayFromZero).ToString("N2");
            txtGoodsZero.Text = Math.Round(dblGoodZeroValue, 2, MidpointRounding.AwayFromZero).ToString("N2");
            // The goods total is ex-VAT net + zero-rated net + carriage + VAT, where the VAT
            // already includes carriage VAT.
            txtGoodsTotal.Text = Math.Round(dblGoodValueExVAT + dblGoodZeroValue + dblCC + dblVATTotal, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Sums itemsNetValue over every row without per-row rounding and rounds once at the end.
        /// Null or unparseable cells add 0, and an empty table shows 0.00.
        /// </summary>
        private void calculatedNetTotal()
        {
            double dblNetTotal = 0;
            //calculated from each items net value
            foreach (DataRow r in dt.Rows)
            {
                double dblNetValue = 0;
                if (r["itemsNetValue"] != DBNull.Value)
                {
                    double.TryParse(r["itemsNetValue"].ToString(), out dblNetValue);
                }
                dblNetTotal = dblNetTotal + dblNetValue;
            }
            txtNetTotal.Text = Math.Round(dblNetTotal, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        private void calculatedGrossTotal()
        {
            double dblGrossTotal = 0;
            //calculated from each items gross value
            foreach (DataRow r in dt.Rows)
            {
                double dblGrossValue = 0;
                if (r["itemsGrossValue"] != DBNull.Value)
                {
                    double.TryParse(r["itemsGrossValue"].ToString(), out dblGrossValue);
                }
                dblGrossTotal = dblGrossTotal + dblGrossValue;
            }
            txtGrossTotal.Text = Math.Round(dblGrossTotal, 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Saves pending edits, releases the form-usage mark for the previous header, and clears
        /// the current header. It then resets the controls and fills defaults for a new invoice.
        /// changesMade is cleared only after all defaults are set, so the defaults alone leave the
        /// record counted as unchanged when saveRecord(false) runs at the end.
        /// </summary>
        public void startNewRecord()
        {
            if (changesMade == true)
            {
                //save anyway
                saveRecord(true);
            }
            // salesInvoiceHeaders is a separate field from currentSalesInvoiceHeader. setFormUsage
            // is called with false for this form name and that header's SI_ID.
            if (salesInvoiceHeaders != null)
            {
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, salesInvoiceHeaders.SI_ID, false);
            }
            currentSalesInvoiceHeader = null;
            resetFormControls();
            txtSalesInvoiceNo.Text = "NEW";
            txtInternalContact.Text = frmShell.Username;
            txtInternalContact.Tag = frmShell.User_ID;
            cmbSalesInvoiceTo.Text = "Use Company";
            cmbDeliverTo.Text = "Use Company";
            cbCreditNote.Checked = false;
            cmbTransmissionMethod.SelectedIndex = 0;
            txtCCNo.Text = "";
            cbCarriageCharged.Checked = false;
            txtCarriageAmount.Text = "";
            txtGoodsZero.Text = "";
            txtGoodsTotal.Text = "";
            txtGoodsNet.Text = "";
            txtGoodVATTotal.Text = "";
            txtGrossTotal.Text = "";
            //set default currency
            string sql = "SELECT TOP 1 ISO_Abrv FROM tblCurrencyTypes WHERE [Default] = 1";
            // MSSQL takes TOP 1 with bracketed identifiers. Any other SQL_Mode uses backtick
            // quoting and LIMIT 1; the column named Default is quoted in both. When no row
            // matches, the combo keeps the text that resetFormControls gave it.
            if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL") { sql = "SELECT ISO_Abrv FROM tblCurrencyTypes WHERE `Default` = 1 LIMIT 1"; }
            DevExpress.Xpo.Session s = DevExpress.Xpo.Session.DefaultSession;
            object myVal = s.ExecuteScalar(sql);
            if (myVal != null)
            {
                cmbCurrency.Text = myVal.ToString();
            }
            //get default transport method
            sql = "SELECT TOP 1 Method FROM tblTransportMethods WHERE [Default] = 1";
            // Any failure of the transport method lookup is swallowed, and the combo keeps its
            // reset text.
            try
            {
                DevExpress.Xpo.Session s1 = DevExpress.Xpo.Session.DefaultSession;
                object myVal1 = s1.ExecuteScalar(sql);
                if (myVal1 != null)
                {
                    cmbTransportMethod.Text = myVal1.ToString();
                }
            }
            catch { }
            // A new invoice starts at a conversion rate of 1.00.
            txtConversionRate.Text = "1.00";
            changesMade = false;
            saveRecord(false);
        }

        /// <summary>
        /// Shared event-handler signature; any control event wired to it marks the record as having
        /// unsaved changes.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Offers to save when there are unsaved changes, then cancels the close if changes remain.
        /// Finally it releases the form-usage mark for salesInvoiceHeaders.
        /// </summary>
        private void frmSalesInvoices_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade == true)
            {
                //will ask to save/not save/cancel
                saveRecord(true);
            }
            //if has still got unsaved changes then cancel closing
            if (changesMade == true)
            {
                // changesMade is read again after saveRecord(true). If it is still set, the form
                // stays open.
                e.Cancel = true;
            }
            //reset form usage
            if (salesInvoiceHeaders != null)
            {
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, salesInvoiceHeaders.SI_ID, false);
            }
        }

        /// <summary>
        /// Resizes the controls, then clears changesMade. Then it loads the stored layout for
        /// gridView1, keyed by the grid and form names and passed reducedLayout. A layout that
        /// fails to load leaves the grid in its default layout.
        /// </summary>
        private void frmSalesInvoices_Shown(object sender, EventArgs e)
        {
            //resize controls
            resizeControls();
            // Clearing the flag after resizeControls discards any change mark set while the form
            // was loading and laying out.
            changesMade = false;

            try
            {
                Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1,false,reducedLayout);
            }
            catch { }
        }

        /// <summary>
        /// Adding a grid row marks the record as changed.
        /// </summary>
        private void dgvLineItems_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            changesMade = true;
        }

        #region PostInvoice

        /// <summary>
        /// Counts tblNominalTransactions rows matching the party type, party ID, transaction type
        /// and reference, and returns true when the count is above zero. A null string matches as
        /// empty. Single quotes are doubled for the SQL literal, so O'Neil becomes 'O''Neil'. A
        /// query error is swallowed and reads as not posted.
        /// </summary>
        public static bool checkIfInvoicePosted(string CCP, int CCP_ID, string SI_Type, string Reference)
        {
            //check if posted
            Session s = DevExpress.Xpo.Session.DefaultSession;
            // Type needs dialect-specific quoting. It is passed as the last format argument, {4},
            // which is why it appears out of order in the string.
            string typeCol = NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL" ? "`Type`" : "[Type]";
            string sql = String.Format("SELECT COUNT(*) FROM tblNominalTransactions WHERE Company_Contact_Personnel = '{0}' AND Company_Contact_Personnel_ID = {1} AND {4} = '{2}' AND Reference='{3}'"
                         , (CCP ?? "").Replace("'", "''")
                         , CCP_ID
                         , (SI_Type ?? "").Replace("'", "''"),
                         (Reference ?? "").Replace("'", "''"), typeCol);
            try
            {
                object myVal = s.ExecuteScalar(sql);
                if (myVal != null)
                {
                    // COUNT(*) may come back as any numeric type, so it is converted rather than
                    // cast.
                    if (System.Convert.ToInt32(myVal) > 0)
                    {
                        //is posted, so bail
                        return true;
                    }
                }
            }
            catch { }
            // Reached for a zero count, a null result or a failed query.
            return false;
        }

        /// <summary>
        /// Posts the current invoice to the nominal ledger. It saves and reloads pending edits,
        /// requires a nominal code on every row and an authorised header, and stops if matching
        /// transactions already exist. It then writes per-row net and VAT, carriage and carriage
        /// VAT, and one sales ledger total, and marks the header posted. Invoices (SI) post line,
        /// VAT and carriage values as negative and the ledger total as positive; credit notes (SC)
        /// reverse every sign.
        /// </summary>
        public void btnPostSalesInvoice_Click(object sender, EventArgs e)
        {
            //check if there are changes to save and save them if there are
            if (this.changesMade == true)
            {
                // The reload reads currentSalesInvoiceHeader.SI_ID, so a header must be present at
                // this point.
                saveRecord(true);
                loadRecord(this.currentSalesInvoiceHeader.SI_ID.ToString());
            }
            //check for issues with invoice
            bool invCheck = false;
            // Each row with a blank code raises its own message, so three blank rows show three
            // boxes. A null cell's ToString() is "", so nulls count as blank too.
            foreach (DataRow r in dt.Rows)
            {
                if (r["itemsNominalCode"].ToString() == "")
                {
                    invCheck = true;
                    MessageBox.Show("Please enter a Nominal Code for every line item first!");
                }
            }
            if (invCheck == false && currentSalesInvoiceHeader.SI_Authorised == true)
            {
                string SI_Type = "";
                // SC for a credit note, SI otherwise. The same code goes into every transaction's
                // Type and into the duplicate check.
                if (currentSalesInvoiceHeader.Credit_Note == true)
                {
                    SI_Type = "SC";
                }
                else
                {
                    SI_Type = "SI";
                }
                // Refreshes the VAT and goods totals on screen before posting.
                calculateVATTotal();
                //Retrieve VAT Output Control Account from Settings
                Database_Objects.tblGlobalSettings gsVATOutputControlAccount = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("VAT Output Control Account");
                string tmpCCP = "";
                int tmpCCPID = 0;
                // For a typed address the postings are filed against the invoice's own company.
                // "Select Other Company (Use button >)" names a company by its ID, so it is filed
                // as "Company". Every other invoice-to type is used as the party name exactly as
                // it stands, together with its ID.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
                {
                    tmpCCP = "Company";
                    tmpCCPID = currentSalesInvoiceHeader.SI_Company.Company_ID;
                }
                else
                {
                    tmpCCP = currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)" ? "Company" : currentSalesInvoiceHeader.InvoiceTo_Type;
                    tmpCCPID = currentSalesInvoiceHeader.InvoiceTo_ID;
                }
                //check if invoice already posted and bail if so
                if (checkIfInvoicePosted(tmpCCP, tmpCCPID, SI_Type, currentSalesInvoiceHeader.SI_ID.ToString()))
                {
                    MessageBox.Show(String.Format("Invoice {0} is already posted. Please check the Nominal Transactions.", currentSalesInvoiceHeader.SI_ID));
                    return;
                }
                //create nominal records... for each line...
                //VAT is one total
                //So.... for each line item, create a transaction
                foreach (DataRow r in dt.Rows)
                {
                    Database_Objects.tblNominalTransactions ntNominal = new Database_Objects.tblNominalTransactions();
                    double qty = 0;
                    // A missing or unreadable quantity is stored as 0.
                    double.TryParse(r["itemsQty"].ToString(), out qty);
                    ntNominal.Company_Contact_Personnel = tmpCCP;
                    ntNominal.Company_Contact_Personnel_ID = tmpCCPID;
                    ntNominal.Description = r["itemsDescription"].ToString();
                    ntNominal.Reference = currentSalesInvoiceHeader.SI_ID.ToString();// by only holding a reference to the SI_ID, we can get all information about it by looking up tblSalesInvoiceHeaders
                    ntNominal.Date = currentSalesInvoiceHeader.SI_Date.Date;
                    if (SI_Type == "SI")
                    {
                        ntNominal.Value = System.Math.Round(System.Convert.ToDouble(r["itemsNetValue"].ToString()) * (-1), 2);
                    }
                    else
                    {
                        ntNominal.Value = System.Math.Round(System.Convert.ToDouble(r["itemsNetValue"].ToString()), 2);
                    }

                    // The row's own nominal code is the account the net value is posted to.
                    ntNominal.Account_ID = r["itemsNominalCode"].ToString();
                    ntNominal.Type = SI_Type;
                    ntNominal.Date_Entered = DateTime.Now;
                    ntNominal.Input_By = System.Convert.ToInt32(frmShell.User_ID);
                    ntNominal.Invoice_Qty = qty;
                    ntNominal.Due_Date = dtpDueDate.Value.Date;
                    // Links the transaction to the invoice detail row. Convert.ToInt32 throws if
                    // the item ID cell is null.
                    ntNominal.Sales_Invoice_Detail_ID = System.Convert.ToInt32(r["itemsItemID"]);
                    // The row's PO number is stored as the analysis code.
                    ntNominal.Analysis_Code = r["itemsPONo"].ToString();
                    // Each transaction is saved as soon as it is built, so rows posted before a
                    // later failure stay saved.
                    ntNominal.Save();

                    //VAT
                    Database_Objects.tblNominalTransactions ntVAT = new Database_Objects.tblNominalTransactions();
                    if (gsVATOutputControlAccount != null)
                    {
                        ntVAT.Company_Contact_Personnel = tmpCCP;
                        ntVAT.Company_Contact_Personnel_ID = tmpCCPID;
                        ntVAT.Reference = currentSalesInvoiceHeader.SI_ID.ToString();// by only holding a reference to the SI_ID, we can get all information about it by looking up tblSalesInvoiceHeaders
                        ntVAT.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        ntVAT.Account_ID = gsVATOutputControlAccount.StringValue;
                        ntNominal.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        if (SI_Type == "SI")
                        {
                            ntVAT.Value = System.Math.Round(System.Convert.ToDouble(r["itemsVATAmount"].ToString()) * (-1), 2);
                        }
                        else
                        {
                            ntVAT.Value = System.Math.Round(System.Convert.ToDouble(r["itemsVATAmount"].ToString()), 2);
                        }
                        // The row's VAT code must convert to an int, or the conversion throws.
                        ntVAT.VAT_Code = System.Convert.ToInt32(r["itemsVATCode"].ToString());
                        ntVAT.Type = SI_Type;
                        ntVAT.Date_Entered = DateTime.Now;
                        ntVAT.Input_By = System.Convert.ToInt32(frmShell.User_ID);
                        ntVAT.Invoice_Qty = qty;
                        ntVAT.Sales_Invoice_Detail_ID = System.Convert.ToInt32(r["itemsItemID"]);
                        ntVAT.Analysis_Code = r["itemsPONo"].ToString();
                        ntVAT.Save();

                    }
                    else
                    {
                        MessageBox.Show("VAT Output Control Account not set in 'Accounting - System Settings'! VAT record not posted!");
                    }
                }
                // These stay 0 unless the matching carriage row below is saved, so the ledger
                // total only adds carriage that was actually posted.
                double postedCarriage = 0;
                double postedCarriageVAT = 0;
                // Carriage comes from the saved header's Carriage_Charged and Carriage_Cost, not
                // from the checkbox and text box that calculateVATTotal reads.
                if (currentSalesInvoiceHeader.Carriage_Charged == true)
                {
                    //Retrieve Carriage Control Account from Settings
                    Database_Objects.tblGlobalSettings gsCarriageControlAccount = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Carriage Control Account");
                    if (gsCarriageControlAccount != null)
                    {
                        //create nominal records for carriage... carriage + VAT amount
                        Database_Objects.tblNominalTransactions ntCarriage = new Database_Objects.tblNominalTransactions();
                        ntCarriage.Company_Contact_Personnel = tmpCCP;
                        ntCarriage.Company_Contact_Personnel_ID = tmpCCPID;
                        ntCarriage.Reference = currentSalesInvoiceHeader.SI_ID.ToString();// by only holding a reference to the SI_ID, we can get all information about it by looking up tblSalesInvoiceHeaders
                        ntCarriage.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        if (SI_Type == "SI")
                        {
                            // Example: Carriage_Cost 10 posts as -10.00 for SI and as 10 unchanged
                            // for SC.
                            ntCarriage.Value = System.Math.Round(currentSalesInvoiceHeader.Carriage_Cost * (-1),2);
                        }
                        else
                        {
                            ntCarriage.Value = currentSalesInvoiceHeader.Carriage_Cost;
                        }
                        ntCarriage.Account_ID = gsCarriageControlAccount.StringValue;
                        ntCarriage.Type = SI_Type;
                        ntCarriage.VAT_Code = 1;//20%
                        ntCarriage.Date_Entered = DateTime.Now;
                        ntCarriage.Input_By = System.Convert.ToInt32(frmShell.User_ID);
                        ntCarriage.Invoice_Qty = 1;
                        ntCarriage.Save();
                        // Set once the carriage row is saved, even if the VAT row below is then
                        // skipped for a missing account.
                        postedCarriage = currentSalesInvoiceHeader.Carriage_Cost;

                        Database_Objects.tblNominalTransactions ntVAT = new Database_Objects.tblNominalTransactions();
                        if (gsVATOutputControlAccount != null)
                        {
                            ntVAT.Company_Contact_Personnel = tmpCCP;
                            ntVAT.Company_Contact_Personnel_ID = tmpCCPID;
                            ntVAT.Reference = currentSalesInvoiceHeader.SI_ID.ToString();// by only holding a reference to the SI_ID, we can get all information about it by looking up tblSalesInvoiceHeaders
                            ntVAT.Date = currentSalesInvoiceHeader.SI_Date.Date;
                            ntVAT.Account_ID = gsVATOutputControlAccount.StringValue;
                            if (SI_Type == "SI")
                            {
                                // Cost / 100 * 20 is 20% VAT: a cost of 12.50 gives 2.50, posted
                                // as -2.50 for SI.
                                ntVAT.Value = System.Math.Round(currentSalesInvoiceHeader.Carriage_Cost / 100 * 20 * (-1),2);
                            }
                            else
                            {
                                ntVAT.Value = System.Math.Round(currentSalesInvoiceHeader.Carriage_Cost / 100 * 20,2);
                            }
                            ntVAT.Type = SI_Type;
                            ntVAT.VAT_Code = 1;
                            ntVAT.Date_Entered = DateTime.Now;
                            ntVAT.Input_By = System.Convert.ToInt32(frmShell.User_ID);
                            ntVAT.Invoice_Qty = 1;
                            ntVAT.Save();
                            // The unsigned carriage VAT is kept for the ledger total; the ledger
                            // sign is applied there.
                            postedCarriageVAT = System.Math.Round(currentSalesInvoiceHeader.Carriage_Cost / 100 * 20, 2);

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

                //push full total with carriage to Sales Ledger Control Account
                {
                    // Recomputes txtGrossTotal from the rows' gross values, because the ledger
                    // value below is parsed from that text.
                    calculatedGrossTotal();
                    Database_Objects.tblNominalTransactions ntSalesLedger = new Database_Objects.tblNominalTransactions();
                    //Retrieve Sales Ledger Control Account from Settings
                    Database_Objects.tblGlobalSettings gsSalesLedgerControlAccount = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Sales Ledger Control Account");
                    if (gsSalesLedgerControlAccount != null)
                    {
                        ntSalesLedger.Company_Contact_Personnel = tmpCCP;
                        ntSalesLedger.Company_Contact_Personnel_ID = tmpCCPID;
                        ntSalesLedger.Reference = currentSalesInvoiceHeader.SI_ID.ToString();// by only holding a reference to the SI_ID, we can get all information about it by looking up tblSalesInvoiceHeaders
                        ntSalesLedger.Date = currentSalesInvoiceHeader.SI_Date.Date;
                        ntSalesLedger.Account_ID = gsSalesLedgerControlAccount.StringValue;
                        // Ledger total = line gross + carriage + 20 percent carriage VAT. For
                        // example, with gross 120.00 and carriage 10.00: 120.00 + 10.00 + 2.00 =
                        // 132.00. Only the carriage and carriage VAT posted above are added, so
                        // carriage that is not charged, or not posted, is left out.
                        if (SI_Type == "SI")
                        {
                            ntSalesLedger.Value = System.Math.Round(System.Convert.ToDouble(txtGrossTotal.Text) + postedCarriage + postedCarriageVAT, 2);
                        }
                        else
                        {
                            // For a credit note the same sum is negated after rounding, so the
                            // example above posts -132.00.
                            ntSalesLedger.Value = System.Math.Round(System.Convert.ToDouble(txtGrossTotal.Text) + postedCarriage + postedCarriageVAT, 2)*(-1);
                        }
                        ntSalesLedger.Type = SI_Type;
                        ntSalesLedger.Date_Entered = DateTime.Now;
                        ntSalesLedger.Input_By = System.Convert.ToInt32(frmShell.User_ID);
                        // The full picker value is stored here, whereas line rows store only its
                        // date part.
                        ntSalesLedger.Due_Date = dtpDueDate.Value;
                        ntSalesLedger.Save();
                    }
                    else
                    {
                        MessageBox.Show("Sales Ledger Control Account not set in 'Accounting - System Settings'! Gross record not posted!");
                    }
                    //update the invoice header as being posted to the ledger
                    currentSalesInvoiceHeader.Posted_To_Sales_Ledger = true;
                    // Marks the header posted and saves it. The duplicate check above looks at
                    // nominal rows, not at this flag.
                    currentSalesInvoiceHeader.Save();


                    // When blindPost is false, the record is reloaded and a completion dialog is
                    // shown modally and disposed. When it is true, neither happens.
                    if (blindPost == false)
                    {
                        loadRecord(currentSalesInvoiceHeader.SI_ID.ToString());
                        //bring up a thank you window
                        frmAccounting.frmPostComplete frm = new frmAccounting.frmPostComplete();
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
            }
            else
            {
                MessageBox.Show("Record must be authorised first!");
            }
        }
        #endregion

        private void loadProductInfo(DataGridViewCell cell)
        {
        }

        private void dgvLineItems_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Collects attachments tagged "(SI-&lt;id&gt;-QAPAK)" into the email. It builds an
        /// frmAttachments and calls its load handler directly without showing it, which fills
        /// lvAttachments. Each listed item's Tag is an attachment ID. Each file is written or
        /// copied into a temp folder, and its path is added to email.messageAttachments. Any
        /// exception shows its message and stops the remaining items, while paths added earlier
        /// stay on the email.
        /// </summary>
        public static void attachCCPAKToEmail(ref frmSendEmail email, int si_id)
        {
            try
            {
                frmAttachments frm = new frmAttachments("(SI-" + si_id.ToString() + "-QAPAK)", false, "SalesInvoice", "QA Documents Package (Zipped)", false);
                frm.frmSalesOrderAttachments_Load(null, null);
                foreach (ListViewItem i in frm.lvAttachments.Items)
                {
                    // The Tag must convert to an int. An ID with no stored record is skipped.
                    Database_Objects.tblAttachments a = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblAttachments>(Convert.ToInt32(i.Tag));
                    if (a != null)
                    {
                        // The folder is the user-level TEMP variable plus \datahub_temp\, created
                        // on first use.
                        if (Directory.Exists(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\") == false)
                        {
                            Directory.CreateDirectory(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\");
                        }
                        // Two storage modes: file bytes held in the record are written out, or the
                        // file is copied from the external storage location.
                        if (!frm.externalAttachmentStorage)
                        {
                            // The description has /, . and \ replaced by -, and the extension is
                            // appended. "Pack 1.2/A" with extension pdf becomes "Pack 1-2-A.pdf".
                            // FileMode.Create replaces any existing file of that name.
                            string filename = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\" + a.Attachment_Description.Replace("/", "-").Replace(".", "-").Replace("\\", "-") + "." + a.Attachment_Extension;
                            FileStream f = File.Open(filename, FileMode.Create);
                            f.Write(a.Attachment_File, 0, a.Attachment_File.Length);
                            f.Close();
                            email.messageAttachments.Add(filename);
                        }
                        else
                        {
                            if (Directory.Exists(frm.externalAttachmentLocation))
                            {
                                string filename = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\" + a.Attachment_Description.Replace("/", "-").Replace(".", "-").Replace("\\", "-") + "." + a.Attachment_Extension;
                                // The stored file is named "(<ID>) <filename>" in the location. ID
                                // 57 and cert.pdf give "<location>\(57) cert.pdf".
                                string filename1 = String.Format("{0}\\({1}) {2}", frm.externalAttachmentLocation, a.Attachment_ID, a.Attachment_Filename);
                                // This collapses the doubled separator that appears when the
                                // storage location already ends with a backslash. A leading
                                // network-share prefix is kept.
                                filename1 = (filename1.StartsWith(@"\\") ? @"\" : "") + filename1.Replace(@"\\", @"\");
                                // Copies with overwrite, so an earlier temp file of the same name
                                // is replaced.
                                File.Copy(filename1, filename, true);
                                email.messageAttachments.Add(filename);
                            }
                            else
                            {
                                // Shown once for each attachment while the location cannot be
                                // found.
                                MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same procedure as attachCCPAKToEmail, but for attachments tagged "(SI-&lt;id&gt;-SPOD)"
        /// under the current header's SI_ID.
        /// </summary>
        private void attachPackingNotesToEmail(ref frmSendEmail email)
        {
            try
            {
                frmAttachments frm = new frmAttachments("(SI-" + currentSalesInvoiceHeader.SI_ID.ToString() + "-SPOD)", false, "SalesInvoice", "Signed Proof Of Delivery", false);
                frm.frmSalesOrderAttachments_Load(null, null);
                foreach (ListViewItem i in frm.lvAttachments.Items)
                {
                    Database_Objects.tblAttachments a = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblAttachments>(Convert.ToInt32(i.Tag));
                    if (a != null)
                    {
                        if (Directory.Exists(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\") == false)
                        {
                            Directory.CreateDirectory(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\");
                        }
                        if (!frm.externalAttachmentStorage)
                        {
                            string filename = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\" + a.Attachment_Description.Replace("/", "-").Replace(".", "-").Replace("\\", "-") + "." + a.Attachment_Extension;
                            FileStream f = File.Open(filename, FileMode.Create);
                            f.Write(a.Attachment_File, 0, a.Attachment_File.Length);
                            f.Close();
                            email.messageAttachments.Add(filename);
                        }
                        else
                        {
                            if (Directory.Exists(frm.externalAttachmentLocation))
                            {
                                string filename = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\datahub_temp\\" + a.Attachment_Description.Replace("/", "-").Replace(".", "-").Replace("\\", "-") + "." + a.Attachment_Extension;
                                string filename1 = String.Format("{0}\\({1}) {2}", frm.externalAttachmentLocation, a.Attachment_ID, a.Attachment_Filename);
                                // Example: "\\server\share\\(57) a.pdf" loses the prefix to the
                                // replace and gets it back, giving "\\server\share\(57) a.pdf".
                                filename1 = (filename1.StartsWith(@"\\") ? @"\" : "") + filename1.Replace(@"\\", @"\");
                                File.Copy(filename1, filename, true);
                                email.messageAttachments.Add(filename);
                            }
                            else
                            {
                                MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Saves pending edits and requires the able-to-print check. It then exports the invoice or
        /// credit note report without showing it. Next it builds an email with that file, optional
        /// packing-note and QA attachments, a subject and a templated body, and shows it modally.
        /// Once the dialog closes, it reloads the transmission history for the invoice.
        /// </summary>
        public void emailSI()
        {
            if (changesMade == true)
            {
                saveRecord(false);
            }
            if (getAbleToPrintStatus() == true)
            {
                //generate invoice
                frmReportViewer frm;
                // Delegate defaults to a single space, and Attention defaults to the contact
                // combo's text.
                string Delegate = " ";
                Delegate = " ";
                string Attention = cmbInvoiceToContact.Text;
                // For "Company" and "Use Typed Address", Delegate becomes the formatted name of
                // the company's usual sales account contact. Any exception there, such as a
                // missing company, sets "N/A". For other types except "Select Other Company (Use
                // button >)", Attention is replaced by the formatted name of InvoiceTo_ID.
                if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Use Typed Address")
                {
                    try
                    {
                        object OurUsualSalesACContactID = currentSalesInvoiceHeader.SI_Company.Our_Usual_Sales_AC_Contact_ID;
                        if (OurUsualSalesACContactID != null)
                        {
                            // The cast unboxes to int; a boxed value of any other type throws and
                            // is caught as "N/A".
                            Delegate = NORNEREN.CommonCode.Common.getFormattedPersonnelName((int)OurUsualSalesACContactID, false);
                        }
                    }
                    catch (Exception)
                    {
                        Delegate = "N/A";
                    }
                }
                else if (currentSalesInvoiceHeader.InvoiceTo_Type != "Select Other Company (Use button >)")
                {
                    Attention = NORNEREN.CommonCode.Common.getFormattedContactName(currentSalesInvoiceHeader.InvoiceTo_ID, true, null, "");
                }
                if (cbCreditNote.Checked == true)
                {
                    // The selection formula and output name use txtSalesInvoiceNo.Text as it
                    // stands. Invoice 1045 gives "{tblSalesInvoiceHeaders.SI_ID} = 1045" and the
                    // name "SalesCreditNote-1045".
                    frm = new frmReportViewer("\\CrystalReportCreditNote.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesCreditNote-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, Delegate, Attention, "Not Used", "Not Used");
                }
                else
                {
                    frm = new frmReportViewer("\\CrystalReportInvoice.rpt", "{tblSalesInvoiceHeaders.SI_ID} = " + txtSalesInvoiceNo.Text, "SalesInvoice-" + txtSalesInvoiceNo.Text, txtSalesInvoiceToAddress.Text, txtDeliverToAddress.Text, Delegate, Attention, "Not Used", "Not Used");
                }
                // The load handler is called directly so the report can be exported without
                // showing the viewer. An empty path from exportReport is treated as a failed
                // export.
                frm.ReportViewer_Load(null, null);
                string attachmentPath = frm.exportReport();
                frm.Dispose();
                if (attachmentPath != "")
                {
                    //generate email allowing user to add more attachments if necessary
                    frmSendEmail email = new frmSendEmail();
                    // The exported report is always the first attachment. Packing notes and then
                    // the QA package follow when the header's flags are set.
                    email.messageAttachments.Add(attachmentPath);
                    if (currentSalesInvoiceHeader.Send_PN_With_Transmission == true)
                    {
                        //attach packing note and send that
                        attachPackingNotesToEmail(ref email);
                    }
                    if (currentSalesInvoiceHeader.Send_CCPAK_With_Transmission == true)
                    {
                        //attach QA documents package and send that
                        attachCCPAKToEmail(ref email, currentSalesInvoiceHeader.SI_ID);
                    }
                    email.messageTo = txtSalesInvoiceToEmail.Text;
                    // The document defaults to "Sales Invoice" and is overridden for a credit
                    // note. sendingObjectType is "SalesInvoice" in both cases.
                    email.document = "Sales Invoice";
                    if (cbCreditNote.Checked == true)
                    {
                        email.messageSubject = "Sales Credit Note " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                        email.document = "Sales Credit Note";
                        email.sendingObjectType = "SalesInvoice";
                    }
                    else
                    {
                        email.messageSubject = "Sales Invoice " + currentSalesInvoiceHeader.SI_ID.ToString() + " Attached";
                        email.sendingObjectType = "SalesInvoice";
                    }
                    //load the settings for the email body
                    Database_Objects.tblGlobalSettings gsEmailBody = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Default Sales Invoice Text");

                    Database_Objects.tblGlobalSettings gsEmailFooter = NORNEREN.CommonCode.Common.getGlobalSetting("Default Sales Invoice Footer Text");
                    // The body is built only when the body setting exists with a non-null value.
                    // Otherwise messageBody is left as frmSendEmail set it.
                    if (gsEmailBody != null && gsEmailBody.StringValue != null)
                    {
                        string th_style = "style='font-size: 15px; font-weight: bold;  color: #FFFFFF; border-left: 2px solid #868686; border: 1px solid #AAAAAA;  padding: 5px 10px;   background: #444343;  border-bottom: 2px solid #444444;'";
                        // Replaces #ID# with the SI_ID and #COUNT# with 1. #GREETING# comes from
                        // getGreeting using Attention.
                        email.messageBody = gsEmailBody.StringValue.Replace("#ID#", currentSalesInvoiceHeader.SI_ID.ToString()).Replace("#COUNT#", "1");
                        email.messageBody = email.messageBody.Replace("#GREETING#", NORNEREN.CommonCode.Common.getGreeting(0,0,Attention));
                        // Opens an HTML summary table with ten header cells; one data row is
                        // appended below.
                        email.messageBody = email.messageBody + "<br><br><table Style='font-family: Arial, Helvetica, sans-serif;  border: 0px solid #000000; background-color: #EEEEEE; text-align: left; border-collapse: collapse;'><tr> <th " + th_style + ">Invoice #</th> <th " + th_style + ">Ship Date</th> <th " + th_style + ">Buyers Name</th><th " + th_style + ">Your Purchase <br>Order(s)</th><th " + th_style + ">Order Date(s)</th><th " + th_style + ">Shipped Via</th><th " + th_style + ">Net (£)</th><th " + th_style + ">VAT (£)</th><th " + th_style + ">Gross (£)</th><th " + th_style + ">Documents<br>Attached</th></tr>";
                        //as we cant get to the delivery no, give it a number
                        string salesOrders = "";
                        string PONo = "";
                        string ShippedVia = "";
                        string Due_Date = "";
                        string Required_Date = "";
                        int siNo = 0;
                        // siNo stays 0 when the invoice number text is not an integer, such as
                        // "NEW".
                        int.TryParse(txtSalesInvoiceNo.Text, out siNo);
                        foreach (DataRow row in dt.Rows)
                        {
                            // A row adds to the cells only when its SO_ID text is not already in
                            // salesOrders.
                            if (!salesOrders.Contains(row["itemsSO_ID"].ToString()))
                            {
                                salesOrders = salesOrders + row["itemsSO_ID"].ToString() + "<br>";
                                PONo = PONo + row["itemsPONo"].ToString() + "<br>";
                                int lineNo = 0;
                                int.TryParse(row["itemsItemNo"].ToString(), out lineNo);
                                // Looks up the row's Date_Sent and Date_Required by invoice number
                                // and line number. A null result adds nothing; each found date is
                                // added as dd/MM/yyyy followed by <br>.
                                object dueDate = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Date_Sent FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = " + siNo + " AND SI_Line_No = " + lineNo);
                                if (dueDate != null)
                                {
                                    Due_Date = Due_Date + Convert.ToDateTime(dueDate).ToString("dd/MM/yyyy") + "<br>";
                                }
                                object reqDate = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = " + siNo + " AND SI_Line_No = " + lineNo);
                                if (reqDate != null)
                                {
                                    Required_Date = Required_Date + Convert.ToDateTime(reqDate).ToString("dd/MM/yyyy") + "<br>";
                                }
                                // The delivery contact text is appended once per sales order with
                                // no separator. ShippedVia fills the table's third cell, under the
                                // "Buyers Name" header.
                                ShippedVia = ShippedVia + cmbDeliveryContact.Text;
                            }
                        }
                        // Without carriage, the row shows the net, VAT and gross text boxes as
                        // they stand.
                        if (cbCarriageCharged.Checked == false)
                        {
                            email.messageBody = email.messageBody + "<tr> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + txtSalesInvoiceNo.Text + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Due_Date + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + ShippedVia + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + PONo + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Required_Date + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + cmbTransportMethod.Text + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtNetTotal.Text + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtVATTotal.Text + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + txtGrossTotal.Text + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>Invoice</td></tr>";
                        }
                        else
                        {
                            double carriageAm = 0;
                            double.TryParse(txtCarriageAmount.Text, out carriageAm);
                            double NetTotal = System.Convert.ToDouble(txtNetTotal.Text);
                            double VATTotal = System.Convert.ToDouble(txtVATTotal.Text);
                            double GrossTotal = System.Convert.ToDouble(txtGrossTotal.Text);
                            // With carriage, carriage and its 20% VAT are added to the figures
                            // shown. Net 100.00, VAT 20.00, gross 120.00 and carriage 10 give
                            // carriage VAT 2.00, net 110.00, VAT 22.00 and gross 132.00.
                            double carriageVAT = Math.Round(carriageAm * 0.2,2,MidpointRounding.AwayFromZero);
                            NetTotal = NetTotal + carriageAm;
                            VATTotal = VATTotal + carriageVAT;
                            GrossTotal = GrossTotal + carriageAm + carriageVAT;
                            email.messageBody = email.messageBody + "<tr> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + txtSalesInvoiceNo.Text + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Due_Date + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + ShippedVia + "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + PONo + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Required_Date + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + cmbTransportMethod.Text + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + (NetTotal).ToString("N2") + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + (VATTotal).ToString("N2") + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + (GrossTotal).ToString("N2") + " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>Invoice</td></tr>";
                        }
                        // Closes the table and appends the footer setting's text.
                        email.messageBody = email.messageBody + "</table>" + gsEmailFooter.StringValue;
                    }
                    // The related company is set only for "Company" and "Select Other Company (Use
                    // button >)". The related contact is set only when its ID is non-zero.
                    email.sendingObjectID = currentSalesInvoiceHeader.SI_ID;
                    if (currentSalesInvoiceHeader.InvoiceTo_Type == "Company" || currentSalesInvoiceHeader.InvoiceTo_Type == "Select Other Company (Use button >)")
                    {
                        email.relatedCompany = currentSalesInvoiceHeader.InvoiceTo_ID;
                    }
                    if (currentSalesInvoiceHeader.InvoiceToContact_ID != 0)
                    {
                        email.relatedContact = currentSalesInvoiceHeader.InvoiceToContact_ID;
                    }
                    // The dialog is modal. The transmission history is reloaded once it closes,
                    // however it was closed.
                    email.ShowDialog();
                    loadTransmissionHistory(currentSalesInvoiceHeader.SI_ID);
                }
                else
                {
                    MessageBox.Show("Sales Invoice failed to export!");
                }
            }
            else
            {
                MessageBox.Show("Please make sure invoice meets the requirements for 'Able To Print' first.");
            }
        }
    }
}

/*
 * Lists purchase-order delivery lines that were received but not invoiced within a chosen date
 * range, computes their net, VAT and gross values, and lets the user act on them. The load handler
 * fills the shared table dtRecords, and every other action reads or changes it, so Load must run
 * first or the other buttons find no rows. From that table the user can raise an accruals journal
 * from all loaded rows, or email each supplier a list of its ticked rows. Ticks live in the S
 * column, which the select and deselect buttons set on every row.
 */
using DevExpress.XtraBars;
using System;
using System.Data;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Columns;
using NORNEREN.frmAccounting;

namespace NORNEREN.frmPurchasing
{
    public partial class frmPurchasingReceivedNotInvoiced : Form
    {
        

        /// <summary>
        /// Shared row store for the grid, the journal and the chase-up emails; it is emptied and
        /// refilled on each Load, so ticks and Notified flags last only until the next Load.
        /// </summary>
        DataTable dtRecords = new DataTable();
        public frmPurchasingReceivedNotInvoiced()
        {
            InitializeComponent();

            // S holds the user's tick and Notified marks rows already put into a chase-up email;
            // both start out DBNull for loaded rows, and the chase-up checks treat DBNull as not
            // ticked and not notified.
            dtRecords.Columns.Add("S", typeof(bool));
            dtRecords.Columns.Add("Detail_ID", typeof(int));
            dtRecords.Columns.Add("PO_ID", typeof(int));
            dtRecords.Columns.Add("Item_No", typeof(int));
            dtRecords.Columns.Add("Company_No", typeof(int));
            dtRecords.Columns.Add("Supplier", typeof(string));            
            dtRecords.Columns.Add("Qty", typeof(double));
            dtRecords.Columns.Add("Description", typeof(string));
            dtRecords.Columns.Add("Date_Received", typeof(DateTime));
            dtRecords.Columns.Add("Unit_Price", typeof(double));
            dtRecords.Columns.Add("Net_Value", typeof(double));
            dtRecords.Columns.Add("VAT", typeof(double));
            dtRecords.Columns.Add("Gross", typeof(double));
            dtRecords.Columns.Add("Account_ID", typeof(string));
            dtRecords.Columns.Add("Supplier_ID", typeof(int));
            dtRecords.Columns.Add("VC", typeof(int));
            dtRecords.Columns.Add("Notified", typeof(bool));

            // Default range starts one year before now; the To picker keeps its own default.
            dtpFrom.Value = DateTime.Now.AddYears(-1);

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Clearing first stops a second Load from appending duplicates of rows already shown.
            dtRecords.Rows.Clear();
            double NetTotal = 0.00;
            double GrossTotal = 0.00;
            
            double VATTotal = 0.00;

            // VAT rates are read once per Load and looked up per row in memory.
            DataTable dtVATCodes = new DataTable();
            Common.fillDataTable(dtVATCodes, "SELECT * FROM tblVATCodes");
            // Selects delivery-note lines whose Invoiced flag is 0 or null, skipping one fixed
            // excluded nominal code. The upper bound is the day after the To date, so all of the
            // To day is included: To = 31 March gives Date_Received < 1 April 00:00. The lower
            // bound uses the From picker's full value, time of day included. The query adds
            // zero-valued Gross, Net, VAT and Qty_Not_Invoiced columns so the loop below has
            // somewhere to write.
            Common.fillDataTable(dtRecords, "SELECT *, 0.00 as Gross_Value, 0.00 as Net_Value, 0.00 as VAT_Value, 0.00 as Qty_Not_Invoiced, tblNominalAccounts.Description as Nominal_Description FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = tblPurchaseOrderRequiredDeliveries.ID INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderDetails.Detail_ID = tblPurchaseOrderDeliveryNoteDetails.POD_ID INNER JOIN tblPurchaseOrderHeaders ON tblPurchaseOrderHeaders.PO_ID = tblPurchaseOrderDetails.PO_ID LEFT JOIN tblCompanies ON tblCompanies.Company_ID = tblPurchaseOrderHeaders.Company_No LEFT JOIN tblNominalAccounts ON tblPurchaseOrderRequiredDeliveries.NL_ID = tblNominalAccounts.Nominal_ID WHERE (tblPurchaseOrderDeliveryNoteDetails.Invoiced = 0 OR tblPurchaseOrderDeliveryNoteDetails.Invoiced IS NULL) AND tblPurchaseOrderRequiredDeliveries.NL_ID <> 'D119' AND tblPurchaseOrderDeliveryNoteDetails.Date_Received >= '" + NORNEREN.Common_Code.SqlDate.For(dtpFrom.Value) + "' AND tblPurchaseOrderDeliveryNoteDetails.Date_Received < '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "'");
            foreach (DataRow dr in dtRecords.Rows)
            {
                double qty_received = Convert.ToDouble(dr["Qty_Received"]);
                // The whole received quantity counts as not invoiced, because every row already
                // passed the not-invoiced filter.
                dr["Qty_Not_Invoiced"] = qty_received;
                dr["Net_Value"] = qty_received * (double)dr["Unit_Price"];
                // Finds the rate by VAT code number. If no code matches, VAT_Value keeps the
                // query's 0.00, so gross equals net for that row.
                DataRow[] matchingVAT = dtVATCodes.Select("No = " + dr["VAT_Code"].ToString());
                if(matchingVAT.Length > 0)
                {
                    double netValue = Convert.ToDouble(dr["Net_Value"]);
                    double vatPerc = Convert.ToDouble(matchingVAT[0]["Rate"]);
                    // Rate is a percentage, for example net 3 × 12.50 = 37.50 at rate 20 gives
                    // 37.50 / 100 × 20 = 7.50 VAT.
                    dr["VAT_Value"] = (netValue / 100) * vatPerc;
                    VATTotal += Convert.ToDouble(dr["VAT_Value"]);
                }
                NetTotal += Convert.ToDouble(dr["Net_Value"]);
                // Gross is net plus VAT, 37.50 + 7.50 = 45.00 in the example above, and the
                // running totals grow by the same amounts.
                dr["Gross_Value"] = Convert.ToDouble(dr["Net_Value"]) + Convert.ToDouble(dr["VAT_Value"]);
                GrossTotal += Convert.ToDouble(dr["Net_Value"]) + Convert.ToDouble(dr["VAT_Value"]);
            }

            // Totals are formatted to two decimals for the read-only footer boxes.
            this.gridControl1.DataSource = dtRecords;
            this.txtNetTotal.Text = (NetTotal).ToString("N2");
            this.txtGrossTotal.Text = (GrossTotal).ToString("N2");         
            this.txtVATTotal.Text = VATTotal.ToString("N2");
        }

        private void frmPurchasingReceivedNotInvoiced_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only a double-click on the PO ID column does anything. It opens the order form for that
        /// row's PO as a sibling child of the same MDI parent.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {

            
            if (gridView1.FocusedColumn == PO_ID)
            {
                frmPurchasingPlaceReceiveCost childForm = new frmPurchasingPlaceReceiveCost();
                childForm.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(PO_ID).ToString());
                childForm.MdiParent = this.MdiParent;
                childForm.Show();
            }
            
        }

        /// <summary>
        /// Runs on every repaint of the grid and passes each total box to the shared helper
        /// together with its matching grid column.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Net_Value, txtNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, VAT_Value, txtVATTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Gross_Value, txtGrossTotal);
        }

        /// <summary>
        /// Builds an accruals journal from a template the user picks, then opens it for review.
        /// </summary>
        private void btnRaiseJournal_Click(object sender, EventArgs e)
        {
            // The setting's account is used only when it is not empty; otherwise a fixed fallback
            // account ID is credited.
            Database_Objects.tblDefaultNominalAccounts aaSettings = Common.getDefaultNominalAccountIDSetting("Accruals Control Account",null);
            string accountID = "Z999";
            if (aaSettings.Account_ID != "")
            {
                accountID = aaSettings.Account_ID;
            }

            // A non-empty stored description is passed to the picker as its preselected template.
            Database_Objects.tblGlobalSettings templateSettings = Common.getGlobalSetting("Default Selection for Accruals Journals");
            frmSelectJournalTemplate childForm = new frmSelectJournalTemplate();
            if(templateSettings.StringValue != "")
            {
                childForm.Select_Template_Description = templateSettings.StringValue;
            }

            childForm.StartPosition = FormStartPosition.CenterParent;
            childForm.ShowDialog();

            // A templateID of 0 means no template was chosen, so nothing is written.
            if (childForm.templateID != 0)
            {
                Database_Objects.tblJournalTemplateHeaders jt = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblJournalTemplateHeaders>(childForm.templateID);
                if(jt != null)
                {
                    // Existing detail lines of the template are deleted before new ones are
                    // written, so raising the journal again replaces its lines and does not append
                    // to them.
                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblJournalTemplateDetails WHERE JT_ID = " + jt.ID.ToString());                    
                    

                    // The posting date is the To date of the range that was loaded.
                    jt.Posting_Date = dtpTo.Value.Date;
                    jt.Save();
                    int counter = 1;
                    foreach (DataRow dr in dtRecords.Rows)
                    {
                        double net_value = Convert.ToDouble(dr["Net_Value"]);

                        Database_Objects.tblJournalTemplateDetails jtd = new Database_Objects.tblJournalTemplateDetails();
                        jtd.JT_ID = jt.ID;
                        jtd.Line_No = counter;
                        jtd.Nominal_Account_ID = accountID;
                        jtd.Debit = 0.00;
                        // An infinite net value is written as 0.00 so the line still saves with a
                        // finite amount.
                        jtd.Credit = (!Double.IsInfinity(net_value)) ? net_value: 0.00;
                        // Narrative reads as qty * description @ £unit (PO-id/item-supplier),
                        // built from the query's columns, not from the ones added in the
                        // constructor.
                        jtd.Narrative = dr["Qty_Not_Invoiced"].ToString() + " * " + dr["Non_Stock_Part_Description"].ToString() + " @ £" + dr["Unit_Price"].ToString() + " (PO-" + dr["PO_ID"].ToString() + "/" + dr["Item_No"].ToString() + "-" + dr["Company_Name"].ToString() + ")";
                        jtd.Analysis_Code = dr["Analysis_Code"].ToString();
                        jtd.VAT_Code= (int)dr["VAT_Code"];
                        jtd.POD_ID = (int)dr["Detail_ID"];
                        jtd.PO_ID = (int)dr["PO_ID"];
                        jtd.Line_Qty = Convert.ToDouble(dr["Qty_Not_Invoiced"]);
                        DevExpress.Xpo.Session.DefaultSession.Save(jtd);
                        counter++;

                        jtd = new Database_Objects.tblJournalTemplateDetails();
                        jtd.JT_ID = jt.ID;
                        jtd.Line_No = counter;
                        jtd.Nominal_Account_ID = dr["Nominal_ID"].ToString();
                        // The debit mirrors the credit above, so each pair balances and the
                        // journal as a whole nets to zero.
                        jtd.Debit = (!Double.IsInfinity(net_value)) ? net_value: 0.00;
                        jtd.Credit = 0.00;
                        jtd.Narrative = dr["Qty_Not_Invoiced"].ToString() + " * " + dr["Non_Stock_Part_Description"].ToString() + " @ £" + dr["Unit_Price"].ToString() + " (PO-" + dr["PO_ID"].ToString() + "/" + dr["Item_No"].ToString() + "-" + dr["Company_Name"].ToString() + ")";
                        jtd.Analysis_Code = dr["Analysis_Code"].ToString();
                        jtd.VAT_Code = (int)dr["VAT_Code"];
                        jtd.POD_ID = (int)dr["Detail_ID"];
                        jtd.Line_Qty = Convert.ToDouble(dr["Qty_Not_Invoiced"]);
                        jtd.PO_ID= (int)dr["PO_ID"];
                        DevExpress.Xpo.Session.DefaultSession.Save(jtd);
                        counter++;
                    }

                    // The template is opened modally once all lines are saved.
                    frmJournalTemplatesFormMode childForm2 = new frmJournalTemplatesFormMode(jt.ID);
                    childForm2.ShowDialog();
                }
            }
            
            
        }

        /// <summary>
        /// Sends at most one email per supplier company, listing all of that company's ticked rows
        /// that have not been notified.
        /// </summary>
        private void btnChaseUp_Click(object sender, EventArgs e)
        {
            // Inline header cell style repeated in each table heading, since styles are written
            // inline in the email body.
            string sHeaderCSS = "style='font-size: 15px; font-weight: bold;  color: #FFFFFF; border-left: 2px solid #868686; " +
                    "border: 1px solid #AAAAAA;  padding: 5px 10px;   background: #444343;  border-bottom: 2px solid #444444;'";

            Database_Objects.tblGlobalSettings headerTextSettings = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Purchase Order Received Not Invoiced Header Text");

            Database_Objects.tblGlobalSettings footerTextSettings = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Purchase Order Received Not Invoiced Footer Text");

            foreach (DataRow dr in dtRecords.Rows)
            {
                // Rows already put into an email during this run are skipped, so a company whose
                // rows were all handled by an earlier row gets no second email.
                if(dr["Notified"] != null && dr["Notified"].ToString().ToLower() != true.ToString().ToLower())
                {
                    if (dr["S"] != null && dr["S"].ToString().ToLower() == true.ToString().ToLower())
                    {
                        String sContactName = "";
                        Database_Objects.tblPurchaseOrderHeaders poh = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>(Convert.ToInt32(dr["PO_ID"]));
                        // The company's remittance recipient, if set to a positive contact ID, is
                        // greeted; otherwise the order's own contact is.
                        object remittanceRecipient = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 tblCompanies.Remittance_Recipient FROM tblCompanies WHERE ISNULL(tblCompanies.Remittance_Recipient,0) > 0 AND tblCompanies.Company_ID = " + poh.Company_No.ToString());
                        if (remittanceRecipient != null && (int)remittanceRecipient > 0)
                        {
                            sContactName = NORNEREN.CommonCode.Common.getFormattedContactName((int)remittanceRecipient, false, null, "Forename");
                        }
                        else
                        {
                            sContactName = NORNEREN.CommonCode.Common.getFormattedContactName(poh.Contact_No
                            , false, null, "Forename");
                        }
                            

                            String sBody = NORNEREN.CommonCode.Common.getGreeting(0, 0, sContactName)
                            + headerTextSettings.StringValue;

                        sBody = sBody + "<br><br><table Style='font-family: Arial, Helvetica, sans-serif;  border: 0px solid #000000; " +
                            "background-color: #EEEEEE; text-align: left; border-collapse: collapse;'><tr> <th " + sHeaderCSS + ">PO ID <br>/ I/N</th>" +
                            " <th " + sHeaderCSS + ">Order <br>Qty</th> <th " + sHeaderCSS + ">Description</th><th " + sHeaderCSS + ">Date <br> Received</th>" +
                            "<th " + sHeaderCSS + ">View Online</th></tr>";

                            // Gathers every ticked, unnotified row for the same company as the
                            // current order into one table. Each row is flagged Notified as it is
                            // added, before the email dialog opens, so it stays flagged even if
                            // the user does not send.
                            foreach (DataRow dr_do in dtRecords.Rows)
                            {
                                if (dr_do["Notified"] != null && dr_do["Notified"].ToString() != true.ToString())
                                {
                                    if (dr_do["Company_No"].ToString() == poh.Company_No.ToString()
                                    && dr_do["S"] != null
                                    && dr_do["S"].ToString() == true.ToString())
                                    {
                                        sBody = sBody + "<tr> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dr_do["PO_ID"].ToString() + "/" + dr_do["Item_No"].ToString() + "</td>"
                                        + " <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + dr_do["Qty"].ToString() + "</td> " +
                                        "<td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dr_do["Non_Stock_Part_Description"].ToString() + "</td> " +
                                        "<td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Convert.ToDateTime(dr_do["Date_Received"].ToString()).ToShortDateString() +
                                        " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" +
                                        "<a href='https://apps.briravanengineering.example/suppliers/PurchaseOrderDetailsDirect.aspx?CID=" + poh.Company_No + "&POID=" + dr_do["PO_ID"].ToString() +
                                        "'>Click Here</a></td></tr>";

                                        dr_do["Notified"] = true;
                                    }
                                }
                            }

                            sBody = sBody + "</table>" + footerTextSettings.StringValue;

                            // send email
                            frmSendEmail childForm = new frmSendEmail();
                            childForm.messageTo = "test@test.com";
                            // Recipient order: the remittance recipient's work email if it has
                            // more than two characters, otherwise the order contact's work email
                            // when Contact_No is non-zero, otherwise an empty address.
                            object oEmailFromCompany = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 tblContacts.Email_Address_Work FROM tblContacts INNER JOIN tblCompanies ON tblCompanies.Remittance_Recipient = tblContacts.Contact_ID WHERE ISNULL(tblCompanies.Remittance_Recipient,0) > 0 AND tblCompanies.Company_ID = " + poh.Company_No.ToString());
                            if (oEmailFromCompany != null && oEmailFromCompany.ToString().Length > 2)
                            {
                                childForm.messageTo = oEmailFromCompany.ToString();
                            }
                            else if (poh.Contact_No != 0)
                            {
                                childForm.messageTo = NORNEREN.CommonCode.Common.getContactWorkEmailAddress(poh.Contact_No);
                            }
                            else
                            {
                                childForm.messageTo = "";
                            }

                            childForm.messageSubject = frmShell.companyDisplayName + " - Goods Received Not Invoiced Notification";
                            childForm.messageBody = sBody;
                            childForm.sendingObjectType = "Goods Received Not Invoiced Items Notification";
                            // The company comes from the outer row, which matches the company of
                            // every row listed in this email.
                            childForm.relatedCompany = Convert.ToInt32(dr["Company_No"].ToString());
                            childForm.ShowDialog();

                    }
                    


                }
            }           
            
        }

        /// <summary>
        /// Ticks every row in the table, including rows the grid is not showing.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtRecords.Rows)
            {


                dr["S"] = true;

            }
        }

        /// <summary>
        /// Clears the tick on every row in the table, so chase-up then finds nothing to send.
        /// </summary>
        private void btnDeslectAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtRecords.Rows)
            {


                dr["S"] = false;

            }
        }
    }
}

/*
 * Lists purchase payments as remittances, one grid row per payment reference, and prints or emails
 * a remittance advice report for each one. The constructor builds the in-memory table and reads
 * the report-style setting. Load, Refresh and every send button call loadNominalTransactions,
 * which rebuilds the rows from tblNominalTransactions and lays any saved tblRemittanceDetails
 * values over them. printStatement gathers the address, payment type and report selection formula,
 * then either shows the report for printing or exports it and emails it. When a remittance counts
 * as sent, it logs a communication and calls saveRowHeader to store the sent date. The ccp and
 * ccpid fields, set only in the constructor, limit the list to one counterparty when ccp is not
 * empty.
 */
using NORNEREN.CommonCode;
using NORNEREN.Properties;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.Xpo;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.frmReporting
{
    public partial class frmRemittances : Form
    {
        /// <summary>
        /// Single table bound to the grid. Its column names must match the designer columns'
        /// DataPropertyName values, because AutoGenerateColumns is off and binding goes by name. It
        /// is cleared and refilled on each load rather than replaced.
        /// </summary>
        DataTable dtNominalTransactions = new DataTable();
        /// <summary>
        /// Counterparty kind used as a filter. The empty default means no filter; when set, it is
        /// compared with the Company_Contact_Personnel column.
        /// </summary>
        public string ccp = "";
        /// <summary>
        /// Counterparty ID used with ccp. It is only applied when ccp is not empty.
        /// </summary>
        public int ccpid;
        /// <summary>
        /// With both defaults the form lists every remittance; callers pass a kind and an ID to
        /// show one counterparty.
        /// </summary>
        public frmRemittances(string CCP = "", int CCP_ID_Filter = 0)
        {
            InitializeComponent();
            dtNominalTransactions.Columns.Add("No", typeof(int));
            dtNominalTransactions.Columns.Add("Account_ID", typeof(string));
            dtNominalTransactions.Columns.Add("CCP", typeof(string));
            dtNominalTransactions.Columns.Add("CCP_ID", typeof(int));
            dtNominalTransactions.Columns.Add("Name", typeof(string));
            dtNominalTransactions.Columns.Add("Type", typeof(string));
            dtNominalTransactions.Columns.Add("Reference", typeof(string));
            dtNominalTransactions.Columns.Add("Date", typeof(DateTime));
            dtNominalTransactions.Columns.Add("Date_Sent", typeof(DateTime));
            dtNominalTransactions.Columns.Add("Description", typeof(string));
            dtNominalTransactions.Columns.Add("Debit", typeof(double));
            dtNominalTransactions.Columns.Add("Credit", typeof(double));
            dtNominalTransactions.Columns.Add("Purchase_Order_ID", typeof(int));
            dtNominalTransactions.Columns.Add("Selected", typeof(bool));
            dtNominalTransactions.Columns.Add("Trans_Method", typeof(string));
            dtNominalTransactions.Columns.Add("Payment_Receipt_Ref", typeof(string));
            dtNominalTransactions.Columns.Add("Destination", typeof(string));
            dtNominalTransactions.Columns.Add("Recipient", typeof(string));
            // Turned off before any DataSource is set, so only the designer-defined columns appear
            // and the helper columns stay out of view.
            dataGridView1.AutoGenerateColumns = false;
            ccpid = CCP_ID_Filter;
            ccp = CCP;
            // The stored setting only sets the starting state of cbIPPR. printStatement reads the
            // checkbox, so the user can change the report style for this session without saving
            // it.
            Database_Objects.tblGlobalSettings gs = CommonCode.Common.getGlobalSetting("Use Old Style Remittance Report");
            cbIPPR.Checked = gs.BoolValue;
        }
        private void frmRemittances_Load(object sender, EventArgs e)
        {
            loadNominalTransactions();
        }
        /// <summary>
        /// Rebuilds the grid rows from one grouped query. It takes lines of Type 'PP' whose
        /// reference starts with one of seven prefixes and sums Value per reference, account,
        /// counterparty and date, newest first. For example, two PP lines for ELO12 worth 100 and
        /// 50 on the same account and date become one row with Val 150. The same reference on two
        /// dates gives two rows.
        /// </summary>
        private void loadNominalTransactions()
        {
            DataTable dtNL = new DataTable();
            // A non-empty ccp adds the kind and ID filter. Quotes in ccp are doubled, and ccpid is
            // an int, so it is written as a number.
            if (ccp != "")
            {
                CommonCode.Common.fillDataTable(dtNL, "SELECT Account_ID, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Date, SUM(Value) as Val, Reference FROM tblNominalTransactions WHERE Type = 'PP' AND Company_Contact_Personnel = '" + (ccp ?? "").Replace("'", "''") + "' AND Company_Contact_Personnel_ID = " + ccpid + " AND (Reference LIKE 'DDO%' OR Reference LIKE 'ELO%' OR Reference LIKE 'SOO%' OR Reference LIKE 'CAO%' OR Reference LIKE 'CHO%' OR Reference LIKE 'CCO%' OR Reference LIKE 'SUP%') GROUP BY Reference, Account_ID, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Date ORDER BY Date DESC");
            }
            else
            {
                CommonCode.Common.fillDataTable(dtNL, "SELECT Account_ID, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Date, SUM(Value) as Val, Reference FROM tblNominalTransactions WHERE Type = 'PP' AND (Reference LIKE 'DDO%' OR Reference LIKE 'ELO%' OR Reference LIKE 'SOO%' OR Reference LIKE 'CAO%' OR Reference LIKE 'CHO%' OR Reference LIKE 'CCO%' OR Reference LIKE 'SUP%') GROUP BY Reference, Account_ID, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Date ORDER BY Date DESC");
            }
            // Clearing first keeps repeated refreshes from duplicating rows. It also discards any
            // ticks in the Selected column.
            dtNominalTransactions.Rows.Clear();
            using (dtNL)
            {
                foreach (DataRow dr in dtNL.Rows)
                {
                    DataRow drNT = dtNominalTransactions.NewRow();
                    drNT["Account_ID"] = dr["Account_ID"];
                    drNT["CCP"] = dr["Company_Contact_Personnel"];
                    drNT["CCP_ID"] = dr["Company_Contact_Personnel_ID"];
                    // Starts each row as Print. An email found for the counterparty switches it to
                    // Email, and saved remittance details (below) override both, so a stored
                    // choice wins.
                    drNT["Trans_Method"] = "Print";
                    // An ID of 0 means no linked record, so the name stored on the transaction
                    // itself is used.
                    if (Convert.ToInt32(dr["Company_Contact_Personnel_ID"]) != 0)
                    {
                        if (dr["Company_Contact_Personnel"].ToString() == "Company")
                        {
                            drNT["Name"] = CommonCode.Common.getCompanyInvoiceName(Convert.ToInt32(dr["Company_Contact_Personnel_ID"]));
                            object remRecipientID = null;
                            // SQL_Mode picks the dialect: TOP 1 for MSSQL, LIMIT 1 otherwise.
                            if (Settings.Default.SQL_Mode == "MSSQL")
                            {
                                remRecipientID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Remittance_Recipient FROM tblCompanies WHERE Company_ID =" + Convert.ToInt32(dr["Company_Contact_Personnel_ID"]));
                            }
                            else
                            {
                                remRecipientID = Session.DefaultSession.ExecuteScalar("SELECT Remittance_Recipient FROM tblCompanies WHERE Company_ID =" + Convert.ToInt32(dr["Company_Contact_Personnel_ID"]) + " LIMIT 1");
                            }
                            // A null scalar converts to 0, so a company with no remittance
                            // recipient keeps the Print default.
                            if (Convert.ToInt32(remRecipientID) != 0)
                            {
                                Database_Objects.tblContacts rec = Session.DefaultSession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(remRecipientID));
                                if (rec != null)
                                {
                                    // Only a non-empty work email switches the row to Email.
                                    // Personnel rows never get an email destination here.
                                    if (rec.Email_Address_Work != "")
                                    {
                                        drNT["Trans_Method"] = "Email";
                                        drNT["Destination"] = rec.Email_Address_Work;
                                        drNT["Recipient"] = CommonCode.Common.getFormattedContactName(rec.Contact_ID, false);
                                    }
                                }
                            }
                        }
                        else if (dr["Company_Contact_Personnel"].ToString() == "Contact")
                        {
                            drNT["Name"] = CommonCode.Common.getFormattedContactName(Convert.ToInt32(dr["Company_Contact_Personnel_ID"]), false);
                            Database_Objects.tblContacts cont = Session.DefaultSession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(dr["Company_Contact_Personnel_ID"]));
                            if (cont != null)
                            {
                                if (cont.Email_Address_Work != "")
                                {
                                    drNT["Trans_Method"] = "Email";
                                    drNT["Destination"] = cont.Email_Address_Work;
                                    drNT["Recipient"] = CommonCode.Common.getFormattedContactName(cont.Contact_ID, false);
                                }
                            }
                        }
                        else if (dr["Company_Contact_Personnel"].ToString() == "Personnel")
                        {
                            drNT["Name"] = CommonCode.Common.getFormattedPersonnelName(Convert.ToInt32(dr["Company_Contact_Personnel_ID"]), false);
                        }
                    }
                    else
                    {
                        drNT["Name"] = dr["CCP_Name"];
                    }
                    drNT["Reference"] = dr["Reference"];
                    drNT["Date"] = dr["Date"];
                    // Splits the sign into two columns. A positive Val goes to Debit; zero or a
                    // negative Val goes to Credit with the sign flipped, so -75.5 shows as Credit
                    // 75.5. The cast requires the summed value to come back as a double.
                    if ((double)dr["Val"] > 0)
                    {
                        drNT["Debit"] = dr["Val"];
                    }
                    else
                    {
                        drNT["Credit"] = ((double)dr["Val"] * -1);
                    }
                    // Remittance details are keyed by the reference string. Only the method and
                    // sent date are taken from them; Destination and Recipient still come from the
                    // contact lookup above.
                    Database_Objects.tblRemittanceDetails remDet = Session.DefaultSession.GetObjectByKey<Database_Objects.tblRemittanceDetails>(dr["Reference"]);
                    if (remDet != null)
                    {
                        drNT["Trans_Method"] = remDet.Remittance_Trans_Method;
                        // Only dates after 1 Jan 1900 count as sent, so an unset or default date
                        // leaves the row unsent. With Hide Sent ticked, a sent row is skipped
                        // entirely. The checkbox has no change handler, so it takes effect on the
                        // next load.
                        if (remDet.Date_Remittance_Sent > new DateTime(1900, 1, 1))
                        {
                            if (cbHideSent.Checked)
                                continue;
                            else
                                drNT["Date_Sent"] = remDet.Date_Remittance_Sent;
                        }
                    }
                    dtNominalTransactions.Rows.Add(drNT);
                }
            }
            dataGridView1.DataSource = dtNominalTransactions;
        }
        /// <summary>
        /// Only edits to the method column are saved at once. Other editable cells change only the
        /// in-memory table.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dataGridView1.Columns[Trans_Method.Name].Index)
            {
                saveRowHeader(dataGridView1.Rows[e.RowIndex]);
            }
        }
        /// <summary>
        /// Upserts the tblRemittanceDetails record for the row's reference, reloading it from the
        /// database first because of the true argument, and creates it if it is missing. sentNow
        /// stamps the current time; sentAsAnAferthought stamps the transaction date instead. Either
        /// one also writes the grid cell, so the sent date shows without a reload. If both are
        /// true, the transaction date wins.
        /// </summary>
        private void saveRowHeader(DataGridViewRow row, bool sentNow = false, bool sentAsAnAferthought = false)
        {
            Database_Objects.tblRemittanceDetails remDet = Session.DefaultSession.GetObjectByKey<Database_Objects.tblRemittanceDetails>(row.Cells["nlReference"].Value.ToString(), true);
            if (remDet == null)
            {
                remDet = new Database_Objects.tblRemittanceDetails();
                remDet.Reference = row.Cells["nlReference"].Value.ToString();
            }
            if (row.Cells["Trans_Method"].Value != null)
            {
                remDet.Remittance_Trans_Method = row.Cells["Trans_Method"].Value.ToString();
            }
            else
            {
                remDet.Remittance_Trans_Method = "";
            }
            // Cells bound to DBNull give "" from ToString, so a row without an email saves an
            // empty destination and recipient.
            remDet.Destination = row.Cells["Destination"].Value.ToString();
            remDet.Recipient = row.Cells["Recipient"].Value.ToString();
            if (sentNow == true)
            {
                remDet.Date_Remittance_Sent = DateTime.Now;
                row.Cells[Date_Sent.Name].Value = remDet.Date_Remittance_Sent;
            }
            if (sentAsAnAferthought == true)
            {
                // Copies the transaction date through its string form, so it must parse under the
                // current culture.
                remDet.Date_Remittance_Sent = Convert.ToDateTime(row.Cells[nlDate.Name].Value.ToString());
                row.Cells[Date_Sent.Name].Value = remDet.Date_Remittance_Sent;
            }
            remDet.Save();
        }

        /// <summary>
        /// An empty Date_Sent (DBNull gives "") marks a row as unsent. The count shown in the
        /// prompt uses the same test as the send loop. Print rows each open their own viewer and
        /// prompt. The reload runs whether or not the user confirms.
        /// </summary>
        private void btnTransmitAll_Click(object sender, EventArgs e)
        {
            int count = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells["Date_Sent"].Value.ToString() == "")
                {
                    count++;
                }
            }
            if (MessageBox.Show("Print / Send " + count + " Remittances?", "Confirm Print / Send", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells["Date_Sent"].Value.ToString() == "")
                    {
                        printStatement(row, "");
                    }
                }
            }
            loadNominalTransactions();
        }

        /// <summary>
        /// Sends only rows whose Selected cell is ticked. Cast is needed because the row collection
        /// is not generic.
        /// </summary>
        private void btnTransmitSelected_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows.Cast<DataGridViewRow>().Where(
                    row => !row.IsNewRow && row.Cells["Selected"].Value != null && row.Cells["Selected"].Value.ToString().ToUpper() == "TRUE"))
                {
                    printStatement(row, "");
                }
                loadNominalTransactions();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds and sends one remittance advice. Notes goes into the report, and emailPreview
        /// shows the email dialog instead of sending silently. Project_ID, the counterparty's own
        /// ID, becomes the communication's related company. CompanyID is the contact used for the
        /// email greeting: the remittance recipient for companies and the contact itself for
        /// contacts. Rows for other kinds keep an empty address and name and both IDs at 0.
        /// </summary>
        public void printStatement(DataGridViewRow row, string Notes, bool emailPreview = false)
        {
            string Addr = "";
            int Project_ID = 0, CompanyID = 0;
            string Recipient = "";
            string CompanyName = "";
            string AccountNo = "";
            if (row.Cells["CCP_ID"].Value != null)
            {
                if (row.Cells["nlCCP"].Value.ToString() == "Company")
                {
                    Database_Objects.tblCompanies comp = Session.DefaultSession.GetObjectByKey<Database_Objects.tblCompanies>(Convert.ToInt32(row.Cells["CCP_ID"].Value.ToString()), true);
                    if (comp != null)
                    {
                        CompanyName = comp.Full_Name;
                        Project_ID = comp.Company_ID;
                        Addr = CommonCode.Common.getCompanyAddress(comp);
                        string Title_Name = CommonCode.Common.getFormattedContactName(comp.Remittance_Recipient, true);
                        CompanyID =comp. Remittance_Recipient;
                        AccountNo = comp.Accounts_ID;
                    }
                }
                else if (row.Cells["nlCCP"].Value.ToString() == "Contact")
                {
                    Database_Objects.tblContacts cont = Session.DefaultSession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(row.Cells["CCP_ID"].Value.ToString()), true);
                    if (cont != null)
                    {
                        Project_ID = cont.Contact_ID;
                        CompanyID = cont.Contact_ID;
                        // Builds a name line followed by one line per address field. The two
                        // Replace passes collapse blank lines: two empty fields in a row leave
                        // three newlines, which become two and then one. Up to three consecutive
                        // empty fields collapse fully.
                        Addr = CommonCode.Common.getFormattedContactName(cont.Contact_ID, true) + Environment.NewLine;
                        CompanyName = Addr;
                        Addr = Addr + cont.Address_1 + Environment.NewLine;
                        Addr = Addr + cont.Address_2 + Environment.NewLine;
                        Addr = Addr + cont.Address_3 + Environment.NewLine;
                        Addr = Addr + cont.Town + Environment.NewLine;
                        Addr = Addr + cont.County + Environment.NewLine;
                        Addr = Addr + cont.Postcode + Environment.NewLine;
                        Addr = Addr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                        Addr = Addr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    }
                }
            }
            string tx = CommonCode.Common.getFormattedPersonnelName(Convert.ToInt32(frmShell.User_ID), false);
            string Payment_Type = "";
            // Maps the reference prefix to a payment type label. Any prefix not listed here,
            // including SUP, which the query does return, leaves the label empty.
            if (row.Cells["nlReference"].Value.ToString().StartsWith("ELO"))
            {
                Payment_Type = "Electronic";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("CHO"))
            {
                Payment_Type = "Cheque";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("DDO"))
            {
                Payment_Type = "Direct Debit";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("SOO"))
            {
                Payment_Type = "Standing Order";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("CCO"))
            {
                Payment_Type = "Credit Card";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("DCO"))
            {
                Payment_Type = "Debit Card";
            }
            else if (row.Cells["nlReference"].Value.ToString().StartsWith("CAO"))
            {
                Payment_Type = "Cash";
            }
            // Starts an OR chain in Crystal formula syntax inside an open parenthesis, which is
            // closed after the loops. Each PP line with this reference adds its
            // Payment_Receipt_Ref. Each PP line whose reference ends in "A/" plus that reference
            // adds its own receipt ref too. The new report style below replaces the whole string.
            string criteria = "({tblNominalTransactions.Reference} = '5464654vdfvd6fv544654fv565df4v6df5.v15df655v.'";
            XPCollection<Database_Objects.tblNominalTransactions> nts = new XPCollection<Database_Objects.tblNominalTransactions>();
            nts.Criteria = CriteriaOperator.Parse("Reference = ? AND [Type] = 'PP'", row.Cells["nlReference"].Value.ToString());
            using (nts)
            {
                nts.Load();
                foreach (Database_Objects.tblNominalTransactions trn in nts)
                {
                    criteria = criteria + " OR {tblNominalTransactions.Reference} = '" + trn.Payment_Receipt_Ref + "'";
                    XPCollection<Database_Objects.tblNominalTransactions> nts2 = new XPCollection<Database_Objects.tblNominalTransactions>();
                    // The leading % makes this a suffix match. For ELO12 it matches any reference
                    // ending in "A/ELO12".
                    nts2.Criteria = CriteriaOperator.Parse("Reference LIKE ? AND [Type] = 'PP'", "%A/" + trn.Reference);
                    using (nts2)
                    {
                        nts2.Load();
                        foreach (Database_Objects.tblNominalTransactions trn2 in nts2)
                        {
                            criteria = criteria + " OR {tblNominalTransactions.Reference} = '" + trn2.Payment_Receipt_Ref + "'";
                        }
                    }
                }

            }
            criteria = criteria + ")";
            // Unticked uses the new report, filtered to this one reference with Type PP and the
            // same counterparty. Ticked uses the old report and its collected receipt refs,
            // limited to PI or PC lines for the same counterparty and excluding account F410.
            string rpt = @"\CrystalReportRemittanceAdviceOld.rpt";
            if (cbIPPR.Checked == false)
            {
                rpt = @"\CrystalReportRemittanceAdvice.rpt";
                criteria = " {tblNominalTransactions.Reference} = '" + row.Cells["nlReference"].Value.ToString() +
                           "' AND {tblNominalTransactions.Type} = 'PP' AND {tblNominalTransactions.Company_Contact_Personnel} = '" + row.Cells["nlCCP"].Value.ToString() +
                           "' and {tblNominalTransactions.Company_Contact_Personnel_ID} = " + row.Cells["CCP_ID"].Value.ToString();
            }
            else
            {
                criteria = criteria + " and ({tblNominalTransactions.Type}='PI' OR {tblNominalTransactions.Type}='PC')  and {tblNominalTransactions.Account_ID} <> 'F410' AND {tblNominalTransactions.Company_Contact_Personnel} = '" + row.Cells["nlCCP"].Value.ToString() +
                           "' and {tblNominalTransactions.Company_Contact_Personnel_ID} = " + row.Cells["CCP_ID"].Value.ToString();
            }
            frmReportViewer frmrpt = new frmReportViewer(rpt, criteria, "Remittance-" + CompanyName, Addr, Payment_Type, AccountNo, Notes, "Not Used", "Not Used");
            // Passes the transaction date to the viewer. The cast requires the cell to hold a
            // DateTime.
            frmrpt.date1 = (DateTime)row.Cells["nlDate"].Value;
            frmrpt.useDate1 = true;
            // Any method other than "Email" takes the print path. The user sees the modal viewer,
            // is then asked whether to mark the remittance as sent, and on Yes a Printed
            // communication is logged and the sent date is stamped with the current time.
            if (row.Cells["Trans_Method"].Value.ToString() != "Email")
            {
                frmrpt.ShowDialog();
                if (MessageBox.Show("Mark the printed Remittance " + row.Cells["nlReference"].Value.ToString() + " as Sent?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CommonCode.Communications c = new CommonCode.Communications();
                    c.type = "Printed";
                    c.sendingObjectType = "Remittance Advice";
                    c.sendingObjectID = 0;
                    c.relatedCompany = Project_ID;
                    c.subject = "Remittance Advice Printed (" + row.Cells["nlReference"].Value.ToString() + ")"; c.subject = "Remittance Advice was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                    c.createCommunication();
                    saveRowHeader(row, true);
                }
            }
            else
            {
                // Builds the report by calling the viewer's load handler directly, without showing
                // it. exportReport returns the exported file name, and an empty string means the
                // export failed.
                frmrpt.ReportViewer_Load(null, null);
                string fn = frmrpt.exportReport();
                if (fn != "")
                {
                    frmSendEmail email = new frmSendEmail();
                    email.messageAttachments.Add(fn);
                    email.messageTo = row.Cells["Destination"].Value.ToString();
                    email.messageSubject = "Remittance Attached";
                    // The body comes from a global setting, with #GREETING# replaced using
                    // CompanyID. If the setting is missing, the body is left as frmSendEmail
                    // provides it.
                    Database_Objects.tblGlobalSettings gs = Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Default Remittance Advice Text");
                    if (gs != null)
                    {
                        email.messageBody = gs.StringValue.Replace("#GREETING#", CommonCode.Common.getGreeting(CompanyID, 0, ""));
                    }
                    email.sendingObjectType = "Remittance";
                    email.sendingObjectID = 0;
                    email.relatedCompany = Project_ID;
                    // With preview, the user can edit or cancel in the dialog. Without it, the
                    // load and send handlers run directly. Either way, emailSent decides whether
                    // the remittance is logged and marked as sent.
                    if (emailPreview)
                    {
                        email.ShowDialog();
                    }
                    else
                    {
                        email.frmSendEmail_Load(null, null);
                        email.btnSend_Click(null, null);
                    }
                    if (email.emailSent)
                    {
                        CommonCode.Communications c = new CommonCode.Communications();
                        c.type = "Emailed";
                        c.sendingObjectType = "Remittance Advice";
                        c.sendingObjectID = 0;
                        c.relatedCompany = Project_ID;
                        c.subject = "Remittance Advice Emailed (" + row.Cells["nlReference"].Value.ToString() + ")"; c.subject = "Remittance Advice was emailed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                        c.createCommunication();
                        saveRowHeader(row, true);
                    }
                }
                else
                {
                    MessageBox.Show("Remittance failed to export with Reference: "+ row.Cells["nlReference"].Value.ToString() + "!");
                }
            }
            // Disposes the viewer on both the print and email paths.
            frmrpt.Dispose();
        }

        /// <summary>
        /// Same as sending selected rows, but every email opens for preview. An unticked cell holds
        /// DBNull, which gives "" and is skipped.
        /// </summary>
        private void btnPrintSendWithPreview_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells["Selected"].Value.ToString().ToUpper() == "TRUE")
                {
                    printStatement(row, "", true);
                }
            }
            loadNominalTransactions();
        }

        /// <summary>
        /// Double-clicking the name of a company row opens that company's record in a modal window.
        /// After it closes, the remittance recipient is read again so that a newly added recipient
        /// email shows at once. The row only changes when an email is found, and the change stays
        /// in memory until the method is edited or the row is sent.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == dataGridView1.Columns["nlName"].Index && dataGridView1.Rows[e.RowIndex].Cells["nlCCP"].Value.ToString() == "Company")
            {
                frmDirectoryCompanies frm = new frmDirectoryCompanies("nosearch");
                frm.loadCompanyRecord(dataGridView1.Rows[e.RowIndex].Cells["CCP_ID"].Value.ToString());
                frm.ShowDialog();
                //update remittance details
                object remRecipientID = null;
                // Uses the same SQL dialect switch as loadNominalTransactions.
                if (Settings.Default.SQL_Mode == "MSSQL")
                {
                    remRecipientID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Remittance_Recipient FROM tblCompanies WHERE Company_ID =" + dataGridView1.Rows[e.RowIndex].Cells["CCP_ID"].Value.ToString());
                }
                else
                {
                    remRecipientID = Session.DefaultSession.ExecuteScalar("SELECT Remittance_Recipient FROM tblCompanies WHERE Company_ID =" + dataGridView1.Rows[e.RowIndex].Cells["CCP_ID"].Value.ToString() + " LIMIT 1");
                }
                if (Convert.ToInt32(remRecipientID) != 0)
                {
                    Database_Objects.tblContacts rec = Session.DefaultSession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(remRecipientID));
                    if (rec != null)
                    {
                        if (rec.Email_Address_Work != "")
                        {
                            (dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView)["Trans_Method"] = "Email";
                            (dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView)["Destination"] = rec.Email_Address_Work;
                            (dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView)["Recipient"] = CommonCode.Common.getFormattedContactName(rec.Contact_ID, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks each highlighted row as sent without sending anything. A Printed or Emailed
        /// communication is logged depending on the method; an empty method counts as Emailed. The
        /// stored sent date is the transaction date, not the current time. Only company rows get a
        /// related company ID; other rows log 0.
        /// </summary>
        private void markHighlightedAsSentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                int CompanyID = 0;
                if (row.Cells["nlCCP"].Value.ToString() == "Company") CompanyID = Convert.ToInt32(row.Cells["CCP_ID"].Value.ToString());
                CommonCode.Communications c = new CommonCode.Communications();
                c.type = "Emailed";
                c.sendingObjectType = "Remittance Advice";
                c.sendingObjectID = 0;
                c.relatedCompany = CompanyID;
                c.subject = "Remittance Advice Emailed (" + row.Cells["nlReference"].Value.ToString() + ")"; c.subject = "Remittance Advice was emailed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                if (Convert.ToString(row.Cells[Trans_Method.Name].Value) == "Print")
                {
                    c.type = "Printed";
                    c.sendingObjectType = "Remittance Advice";
                    c.sendingObjectID = 0;
                    c.relatedCompany = CompanyID;
                    c.subject = "Remittance Advice Printed (" + row.Cells["nlReference"].Value.ToString() + ")"; c.subject = "Remittance Advice was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                }
                c.createCommunication();
                saveRowHeader(row, false, true);
            }
        }

        /// <summary>
        /// Reloading here is how a change to Hide Sent takes effect.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadNominalTransactions();
        }
    }
}

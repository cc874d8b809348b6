/*
 * Lists sales invoice headers filtered by a status radio button, an optional customer and an
 * optional date range, and lets the user authorise, transmit, reprint, post to the sales ledger or
 * export the ticked rows. The constructor builds the in-memory table the grid binds to and fills
 * the transport-method combo column. loadInvoiceRecords rebuilds that table from SQL, resolving
 * customer and contact names from lookup tables and summing each invoice's detail lines into net,
 * VAT and gross. It also chooses which action button is enabled. Each action handler walks the
 * grid rows whose S box is ticked, drives a hidden frmPreviewReprintInvoices to print, attach or
 * post the invoice, and most handlers reload afterwards. Cell edits are written back to the header
 * record by saveRowHeader.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.RalvimexCustomForms;
using Database_Objects;
using DevExpress.Data;
using DevExpress.Xpo;

namespace NORNEREN {
    public partial class frmInvoicingViewAmendSalesInvoices : Form {
        /// <summary>
        /// Correlated subquery that counts Email or Printed transmission rows for the outer row's
        /// SI_ID, leaving out packing notes; a null Document_Type still counts. It only works when
        /// embedded in a query over tblSalesInvoiceHeaders, where SI_ID resolves to the outer row.
        /// It serves both as a filter (= 0 not yet sent, &gt; 0 sent) and as the InvoicePrinted
        /// column.
        /// </summary>
        const string invoicePrintedSql =
" (SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object='SalesInvoice' AND Transmission_Object_ID = SI_ID AND ISNULL(Document_Type,'') <> 'Packing Note' AND (Transaction_Type='Email' OR Transaction_Type='Printed')) ";

        /// <summary>
        /// One table is reused for the life of the form: each reload clears and refills its rows.
        /// The grid columns find their data by DataPropertyName, so these column names must match
        /// the designer's bindings.
        /// </summary>
        DataTable dtfilteredInvoiceHeaders = new DataTable();

        public frmInvoicingViewAmendSalesInvoices() {
            InitializeComponent();

            // Only the designer's columns are shown, so extra table columns such as PO_ID stay
            // invisible.
            dgvSalesInvoice.AutoGenerateColumns = false;

            dtfilteredInvoiceHeaders.Columns.Add("SI_ID", typeof(int));
            dtfilteredInvoiceHeaders.Columns.Add("SI_Date", typeof(DateTime));
            dtfilteredInvoiceHeaders.Columns.Add("Customer_Name");
            dtfilteredInvoiceHeaders.Columns.Add("Net_Value", typeof(double));
            dtfilteredInvoiceHeaders.Columns.Add("VAT_Value", typeof(double));
            dtfilteredInvoiceHeaders.Columns.Add("Gross_Value", typeof(double));
            dtfilteredInvoiceHeaders.Columns.Add("Carriage_Charged", typeof(bool));
            // Named "Carriage" rather than Carriage_Value because the Carriage_Value grid column
            // binds to the data property "Carriage".
            dtfilteredInvoiceHeaders.Columns.Add("Carriage", typeof(double));
            dtfilteredInvoiceHeaders.Columns.Add("Due_Date", typeof(DateTime));
            dtfilteredInvoiceHeaders.Columns.Add("Invoice_Contact", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Invoice_Contact_Email", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Delivery_Contact", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Delivery_Contact_Email", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Trans_Method", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Delivery_Transport_Method", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("status", typeof(string));

            dtfilteredInvoiceHeaders.Columns.Add("Invoice_Printed", typeof(bool));
            dtfilteredInvoiceHeaders.Columns.Add("CCP", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("CCP_ID", typeof(int));

            // Backs the S checkbox column. loadInvoiceRecords never sets it, so every new row
            // starts as DBNull, which is why the handlers test for DBNull or "TRUE" before
            // treating a row as ticked.
            dtfilteredInvoiceHeaders.Columns.Add("selected", typeof(bool));

            dtfilteredInvoiceHeaders.Columns.Add("Credit_Note", typeof(bool));

            dtfilteredInvoiceHeaders.Columns.Add("PO_ID", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("External_Notes", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Internal_Notes", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("QA_Notes", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Driver_Name", typeof(string));
            dtfilteredInvoiceHeaders.Columns.Add("Include_PNS", typeof(bool));

            // Every transport method is read through the default XPO session to fill the Delivery
            // Transport Method combo column.
            XPCollection<tblTransportMethods> transMethods = new XPCollection<tblTransportMethods>();
            transMethods.Load();
            DataTable dtTransMethods = new DataTable();
            dtTransMethods.Columns.Add("Method", typeof(string));
            // A leading blank entry lets headers with no transport method, which
            // loadInvoiceRecords maps to "", match an item in the combo list.
            dtTransMethods.Rows.Add(new object[] { "" });
            foreach (tblTransportMethods tm in transMethods) {
                dtTransMethods.Rows.Add(new object[] { tm.Method });
            }
            // DisplayMember and ValueMember are both Method, so the value stored in the row is the
            // method text itself.
            Delivery_Transport_Method.DataSource = dtTransMethods;
            Delivery_Transport_Method.DisplayMember = "Method";
            Delivery_Transport_Method.ValueMember = "Method";
        }

        /// <summary>
        /// The first load uses the designer defaults: Able to Print selected, date range off and no
        /// customer chosen.
        /// </summary>
        private void frmInvoicingViewAmendSalesInvoices_Load(object sender, EventArgs e) {
            loadInvoiceRecords();
        }

        /// <summary>
        /// Rebuilds the grid for the current filters. It builds a WHERE prefix from the status
        /// radio buttons and the customer, appends the date condition and runs one header query. It
        /// then resolves names and sums each invoice's detail lines into a row of
        /// dtfilteredInvoiceHeaders, and writes grand totals to the total boxes.
        /// </summary>
        private void loadInvoiceRecords() {
            // The grid is unbound while the shared table is cleared and refilled, and is rebound
            // at the end.
            dgvSalesInvoice.DataSource = null;

            // All three action buttons start disabled. Only the matching status branch re-enables
            // one, so Authorise is usable only under Unauthorised, Transmit only under Able to
            // Print and Post only under Not Posted.
            btnPostSL.Enabled = false;

            btnAuthorise.Enabled = false;
            btnTransmit.Enabled = false;

            double allNet = 0;
            double allVAT = 0;
            double allGross = 0;
            double allCarriage = 0;

            // Any non-empty prefix ends in "AND " because a date condition is always appended
            // after it; an empty prefix means no status filter.
            string whereClause;
            if (rbPackingNotes.Checked) {
                whereClause = "Packing_Note_Printed = 0 AND ";
            }
            else if (rbCofCs.Checked) {
                // The C of C's branch, the Filed branch and the final else all add no status
                // condition. Any status not listed here, including radioButton1, falls into the
                // final else and shows the same rows as Show All.
                whereClause = "";
            }
            else if (rbUnableToPrint.Checked) {
                // Shows non-cancelled invoices that are flagged not printable or that charge
                // carriage with a zero or null carriage cost.
                whereClause = "(Able_To_Print = 0 OR (Carriage_Charged = 1 AND ISNULL(Carriage_Cost,0) = 0)) AND Cancelled <> 1  AND ";
            }
            else if (rbUnauthorised.Checked) {
                btnAuthorise.Enabled = true;
                // Shows printable, non-cancelled invoices not yet authorised (null counts as 0).
                // The carriage-missing case is excluded so these rows do not overlap with Unable
                // to Print.
                whereClause = "Cancelled <> 1 AND Able_To_Print = 1 AND ISNULL(SI_Authorised,0) = 0 AND NOT (Carriage_Charged = 1 AND (Carriage_Cost = 0 OR Carriage_Cost IS NULL)) AND ";
            }
            else if (rbAbleToPrint.Checked) {
                btnTransmit.Enabled = true;

                // Shows authorised, printable, non-cancelled invoices with no email or print
                // transmission logged yet. These are the rows Transmit acts on.
                whereClause = "Cancelled <> 1 AND SI_Authorised = 1 AND Able_To_Print = 1 AND "+ invoicePrintedSql +" = 0 AND ";
            }
            else if (rbNotPSL.Checked) {
                btnPostSL.Enabled = true;

                // The same conditions, except at least one transmission is logged and the invoice
                // is not yet posted (null counts as 0). Transmitting an invoice moves it from Able
                // to Print into this list.
                whereClause = "Cancelled <> 1 AND SI_Authorised = 1 AND Able_To_Print = 1 AND "+ invoicePrintedSql + " > 0 AND ISNULL(Posted_To_Sales_Ledger,0) = 0 AND ";
            }
            else if (rbPDFsNR.Checked) {
                // Invoices whose PDF_Created flag is 0 or null.
                whereClause = "ISNULL(PDF_Created,0) = 0 AND ";
            }
            else if (rbCancelled.Checked) {
                whereClause = "Cancelled = 1 AND ";
            }
            else if (rbFiled.Checked) {
                whereClause = "";
            }
            else //show all
            {
                whereClause = "";
            }

            // Tag holds the Company_ID chosen in btnSelectCustomer_Click. cmbCCP is disabled and
            // preset to "Company", so the type compared is normally 'Company'. Single quotes in
            // the text are doubled to keep the SQL literal intact; the Tag is inserted as a bare
            // number.
            if (txtCustomer.Tag != null) {
                if (whereClause == "")
                    whereClause = "InvoiceTo_Type = '" + cmbCCP.Text.Replace("'", "''") + "' AND InvoiceTo_ID = " + txtCustomer.Tag.ToString() + " AND ";
                else
                    whereClause += " InvoiceTo_Type = '" + cmbCCP.Text.Replace("'", "''") + "' AND InvoiceTo_ID = " + txtCustomer.Tag.ToString() + " AND ";
            }

            DataTable siDataTable = new DataTable();

            // With a range, From is compared as picked, while the upper bound is the day after To,
            // exclusive, so all of the To day is included. For example, To = 5 March gives SI_Date
            // < 6 March 00:00.
            string sqlSIs = "SELECT *, CASE WHEN  "+ invoicePrintedSql + " > 0 THEN 1 ELSE 0 END AS InvoicePrinted FROM tblSalesInvoiceHeaders WHERE " + whereClause + " SI_Date >= '" + NORNEREN.Common_Code.SqlDate.For(dtpFrom.Value) + "' AND SI_Date < '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "'";
            // Without a range, the date condition becomes one any real date passes, so the
            // trailing AND of the prefix still forms valid SQL. Rows with a null SI_Date fail
            // either form.
            if (!cbDateRange.Checked) {
                sqlSIs = "SELECT *, CASE WHEN  " + invoicePrintedSql + " > 0 THEN 1 ELSE 0 END AS InvoicePrinted  FROM tblSalesInvoiceHeaders WHERE " + whereClause + " SI_Date >= '01/01/1800'";
            }
            // Headers come back in ID order, and the grid is sorted by ID again after binding.
            Common.fillDataTable(siDataTable, sqlSIs + " ORDER BY SI_ID ASC");
            // A separate XPO session on the default connection string is used for the per-invoice
            // detail queries below.
            Session session1 = new Session();
            session1.ConnectionString = XpoDefault.ConnectionString;
            // siDataTable is disposed once every header has been copied into
            // dtfilteredInvoiceHeaders.
            using (siDataTable) {
                DataTable companies = new DataTable();
                DataTable contacts = new DataTable();
                // Every company and contact is loaded once per reload and looked up in memory with
                // DataTable.Select for each invoice.
                Common.fillDataTable(companies, "SELECT Company_ID, Company_Name FROM tblCompanies");
                Common.fillDataTable(contacts, "SELECT Contact_ID, Title, Fornames, Surname, Email_Address_Work FROM tblContacts");

                // Clearing rows keeps the table's columns and its binding to the grid columns
                // intact.
                dtfilteredInvoiceHeaders.Rows.Clear();
                foreach (DataRow dr in siDataTable.Rows) {
                    DataRow newRow = dtfilteredInvoiceHeaders.NewRow();

                    newRow["SI_ID"] = dr["SI_ID"];
                    newRow["SI_Date"] = dr["SI_Date"];
                    // A due date printed as the minimum DateTime value is left as DBNull, so the
                    // Due Date cell shows blank.
                    if (!dr["Due_Date"].ToString().Contains("01/01/0001"))
                        newRow["Due_Date"] = dr["Due_Date"];


                    newRow["Internal_Notes"] = dr["Internal_Notes"];
                    newRow["External_Notes"] = dr["External_Notes"];
                    newRow["QA_Notes"] = dr["QA_Notes"];

                    // There are three invoice-to cases. Company uses InvoiceTo_ID, Use Typed
                    // Address uses SI_Company, and any other non-empty type is treated as a
                    // contact ID. A name is filled only when exactly one lookup row matches.
                    if (dr["InvoiceTo_Type"].ToString() == "Company") {
                        DataRow[] foundRows;
                        foundRows = companies.Select("Company_ID = " + dr["InvoiceTo_ID"]);
                        if (foundRows.Length == 1) {
                            newRow["Customer_Name"] = foundRows[0]["Company_Name"].ToString();
                        }
                        // An InvoiceToContact_ID of 0 means no invoice contact, and the contact
                        // cells stay DBNull.
                        if ((int?)dr["InvoiceToContact_ID"] != 0) {
                            DataRow[] foundRows1;
                            foundRows1 = contacts.Select("Contact_ID = " + dr["InvoiceToContact_ID"]);
                            if (foundRows1.Length == 1) {
                                // Title, forenames and surname are joined by single spaces, so an
                                // empty title leaves a leading space.
                                newRow["Invoice_Contact"] = foundRows1[0]["Title"].ToString() + " " + foundRows1[0]["Fornames"].ToString() + " " + foundRows1[0]["Surname"].ToString();
                                newRow["Invoice_Contact_Email"] = foundRows1[0]["Email_Address_Work"].ToString();
                            }
                        }
                    }
                    else if (dr["InvoiceTo_Type"].ToString() == "Use Typed Address") {
                        DataRow[] foundRows;
                        foundRows = companies.Select("Company_ID = " + dr["SI_Company"]);
                        if (foundRows.Length == 1) {
                            newRow["Customer_Name"] = foundRows[0]["Company_Name"].ToString();
                        }
                        if ((int?)dr["InvoiceToContact_ID"] != 0) {
                            DataRow[] foundRows1;
                            foundRows1 = contacts.Select("Contact_ID = " + dr["InvoiceToContact_ID"]);
                            if (foundRows1.Length == 1) {
                                newRow["Invoice_Contact"] = foundRows1[0]["Title"].ToString() + " " + foundRows1[0]["Fornames"].ToString() + " " + foundRows1[0]["Surname"].ToString();
                                newRow["Invoice_Contact_Email"] = foundRows1[0]["Email_Address_Work"].ToString();
                            }
                        }
                    }
                    else if (dr["InvoiceTo_Type"].ToString() != "") {
                        DataRow[] foundRows;
                        foundRows = contacts.Select("Contact_ID = " + dr["InvoiceTo_ID"]);
                        if (foundRows.Length == 1) {
                            newRow["Invoice_Contact"] = foundRows[0]["Title"].ToString() + " " + foundRows[0]["Fornames"].ToString() + " " + foundRows[0]["Surname"].ToString();
                            // For contact-type invoices the customer name shown is the contact's
                            // own name.
                            newRow["Customer_Name"] = newRow["Invoice_Contact"];
                            newRow["Invoice_Contact_Email"] = foundRows[0]["Email_Address_Work"].ToString();
                        }
                    }

                    // The delivery side follows the invoice side, except that Company and Use
                    // Typed Address read only DeliverToContact_ID, and the customer name is never
                    // touched here.
                    if (dr["DeliverTo_Type"].ToString() == "Company") {
                        if ((int?)dr["DeliverToContact_ID"] != 0) {
                            DataRow[] foundRows1;
                            foundRows1 = contacts.Select("Contact_ID = " + dr["DeliverToContact_ID"]);
                            if (foundRows1.Length == 1) {
                                newRow["Delivery_Contact"] = foundRows1[0]["Title"].ToString() + " " + foundRows1[0]["Fornames"].ToString() + " " + foundRows1[0]["Surname"].ToString();
                                newRow["Delivery_Contact_Email"] = foundRows1[0]["Email_Address_Work"].ToString();
                            }
                        }
                    }
                    else if (dr["DeliverTo_Type"].ToString() == "Use Typed Address") {
                        if ((int?)dr["DeliverToContact_ID"] != 0) {
                            DataRow[] foundRows1;
                            foundRows1 = contacts.Select("Contact_ID = " + dr["DeliverToContact_ID"]);
                            if (foundRows1.Length == 1) {
                                newRow["Delivery_Contact"] = foundRows1[0]["Title"].ToString() + " " + foundRows1[0]["Fornames"].ToString() + " " + foundRows1[0]["Surname"].ToString();
                                newRow["Delivery_Contact_Email"] = foundRows1[0]["Email_Address_Work"].ToString();
                            }
                        }
                    }
                    else if (dr["DeliverTo_Type"].ToString() != "") {
                        DataRow[] foundRows1;
                        foundRows1 = contacts.Select("Contact_ID = " + dr["DeliverTo_ID"]);
                        if (foundRows1.Length == 1) {
                            newRow["Delivery_Contact"] = foundRows1[0]["Title"].ToString() + " " + foundRows1[0]["Fornames"].ToString() + " " + foundRows1[0]["Surname"].ToString();
                            newRow["Delivery_Contact_Email"] = foundRows1[0]["Email_Address_Work"].ToString();
                        }
                    }

                    // Per-invoice totals start at zero; carriage is added first when charged, then
                    // the detail lines.
                    double siNet = 0;
                    double siVAT = 0;
                    double siGross = 0;

                    //check to see if carriage on header, and add to values

                    newRow["Carriage_Charged"] = dr["Carriage_Charged"];
                    // Carriage_Charged is parsed from its text form, so "True" and "False" decide
                    // the branch.
                    if (Convert.ToBoolean(dr["Carriage_Charged"].ToString())) {
                        newRow["Carriage"] = dr["Carriage_Cost"];
                        // A null cost counts as 0 in the sums while the Carriage cell stays
                        // DBNull, which the column shows as 0.00. The carriage grand total is
                        // added for credit notes as well.
                        double carriageCost = dr["Carriage_Cost"] == DBNull.Value ? 0 : (double)dr["Carriage_Cost"];
                        allCarriage += carriageCost;
                        // Carriage VAT is 20 % rounded to pence, away from zero. For example,
                        // carriage 10.03 gives VAT 2.006, rounded to 2.01, so net is 10.03 and
                        // gross 12.04.
                        siVAT = Math.Round(carriageCost * 0.2, 2, MidpointRounding.AwayFromZero);
                        siNet = carriageCost;
                        siGross = carriageCost + siVAT;
                    }
                    newRow["Credit_Note"] = dr["Credit_Note"];
                    // DBNull becomes "" so it matches the blank first entry of the combo column's
                    // list.
                    newRow["Delivery_Transport_Method"] = dr["Transport_Method"] == DBNull.Value ? "" : dr["Transport_Method"];
                    newRow["Trans_Method"] = dr["Transmission_Method"];
                    newRow["Invoice_Printed"] = dr["InvoicePrinted"];
                    // A driver is shown only when the transport method starts with "Our Transport"
                    // and Driver is present and non-zero; otherwise the cell is "".
                    newRow["Driver_Name"] = (dr["Transport_Method"] != DBNull.Value) && (dr["Transport_Method"].ToString().StartsWith("Our Transport")) && (dr["Driver"] != DBNull.Value) && (Convert.ToInt32(dr["Driver"]) != 0) ? Common.getFormattedPersonnelName(Convert.ToInt32(dr["Driver"]), false) : "";
                    // A null Send_PN_With_Transmission shows as an unticked box.
                    newRow["Include_PNS"] = dr["Send_PN_With_Transmission"] == DBNull.Value ? false : dr["Send_PN_With_Transmission"];

                    // One detail query per header row, filtered on that header's SI_ID through
                    // session1.
                    XPCollection<tblSalesInvoiceDetails> siDetails = new XPCollection<tblSalesInvoiceDetails>(session1);
                    siDetails.CriteriaString = "SI_ID = " + dr["SI_ID"].ToString();
                    using (siDetails) {
                        siDetails.Load();
                        foreach (tblSalesInvoiceDetails siDetail in siDetails) {
                            siNet += siDetail.Net_Price;
                            siVAT += siDetail.VAT_Amount;
                            // Each line adds its net and VAT, and gross adds both. For example,
                            // carriage 10.00 (VAT 2.00) plus one line of net 100.00 and VAT 20.00
                            // gives net 110.00, VAT 22.00 and gross 132.00.
                            siGross += siDetail.Net_Price + siDetail.VAT_Amount;
                        }
                    }
                    // The hidden CCP and CCP_ID columns identify the invoice-to party;
                    // btnTransmit_Click uses them to group invoices for one customer into a single
                    // email or print run.
                    newRow["CCP"] = dr["InvoiceTo_Type"];
                    newRow["CCP_ID"] = dr["InvoiceTo_ID"];
                    newRow["Net_Value"] = siNet;
                    newRow["VAT_Value"] = siVAT;
                    newRow["Gross_Value"] = siGross;

                    // Credit notes are subtracted from the grand totals, while their own row
                    // values stay positive. For example, an invoice of 132.00 gross and a credit
                    // note of 12.00 gross give a gross total of 120.00.
                    if (!Convert.ToBoolean(dr["Credit_Note"].ToString())) {
                        allNet += siNet;
                        allVAT += siVAT;
                        allGross += siGross;
                    }
                    else {
                        allNet -= siNet;
                        allVAT -= siVAT;
                        allGross -= siGross;
                    }
                    

                    dtfilteredInvoiceHeaders.Rows.Add(newRow);
                }
            }
            // Binding raises DataBindingComplete, which colours credit-note rows red.
            dgvSalesInvoice.DataSource = dtfilteredInvoiceHeaders;
            dgvSalesInvoice.Sort(dgvSalesInvoice.Columns["SI_ID"], ListSortDirection.Ascending);

            // The totals are formatted with thousands separators and two decimals in the current
            // culture.
            txtNetTotal.Text = (allNet).ToString("N2");
            txtVATTotal.Text = (allVAT).ToString("N2");
            txtGrossTotal.Text = (allGross).ToString("N2");
            txtCarriageTotal.Text = (allCarriage).ToString("N2");

            dgvSalesInvoice.DataSource = dtfilteredInvoiceHeaders;
        }

        /// <summary>
        /// Reloads with whatever filters are currently set. Filter controls take effect only
        /// through this button or after an action's reload.
        /// </summary>
        private void btnRefreshFilter_Click(object sender, EventArgs e) {
            loadInvoiceRecords();
        }

        /// <summary>
        /// After a yes/no confirmation, marks each ticked invoice authorised and logs an Authorised
        /// transaction for it. It then reloads, so under the Unauthorised filter those rows drop
        /// out of the list.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e) {
            frmYesNo frmYN = new frmYesNo("Are you sure you want to authorise the selected invoices?", "Confirm Authorise", "Question");
            frmYN.ShowDialog();
            if (frmYN.result) {
                foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                    // Unticked rows hold DBNull and are skipped. Ticked rows are fetched by SI_ID
                    // through the default session, and a missing record is skipped silently.
                    if (dgvr.Cells["S"].Value != DBNull.Value) {
                        if (Convert.ToBoolean(dgvr.Cells["S"].Value)) {
                            tblSalesInvoiceHeaders dbRecord = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(Convert.ToInt32(dgvr.Cells["SI_ID"].Value));
                            if (dbRecord != null) {
                                //log transaction
                                tblAuthorisationTransactions Auth = new tblAuthorisationTransactions();
                                // The authorisation log records the object type, the invoice ID,
                                // the time and the logged-in user, and is saved before the header
                                // flag is set.
                                Auth.Authorised_Object = "SalesInvoice";
                                Auth.Authorised_Object_ID = dbRecord.SI_ID;
                                Auth.Transaction_Type = "Authorised";
                                Auth.Transaction_Date = DateTime.Now;
                                Auth.Transaction_By = frmShell.Login_ID;
                                Session.DefaultSession.Save(Auth);

                                //log authorisation on record
                                dbRecord.SI_Authorised = true;
                                dbRecord.Save();
                            }
                        }
                    }
                }

                loadInvoiceRecords();
            }
            frmYN.Dispose();
        }
        /// <summary>
        /// After confirmation, prints each ticked invoice whatever its transmission method or
        /// printed state. A hidden preview form is loaded by calling its load handler directly,
        /// then told to print, mark the invoice printed and dispose.
        /// </summary>
        private void btnReprint_Click(object sender, EventArgs e) {
            frmYesNo frmYN = new frmYesNo("Are you sure you want to print the selected invoices?", "Confirm Authorise", "Question");
            frmYN.ShowDialog();
            if (frmYN.result) {
                foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                    if (dgvr.Cells["S"].Value != DBNull.Value) {
                        if (Convert.ToBoolean(dgvr.Cells["S"].Value)) {
                            frmPreviewReprintInvoices frmsi = new frmPreviewReprintInvoices();
                            frmsi.recordToLoad = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                            frmsi.frmSalesInvoices_Load(null, null);
                            frmsi.blindPrintInvoice();
                            frmsi.setCurrentInvoiceAsPrinted();
                            frmsi.Dispose();
                        }
                    }
                }

                loadInvoiceRecords();
            }
            frmYN.Dispose();
        }

        /// <summary>
        /// Sends or prints ticked invoices not yet marked printed. For an Email row, one message is
        /// built for that invoice plus every other ticked, unprinted Email row with the same CCP
        /// and CCP_ID; each invoice adds an attachment and a table row. Print rows group the same
        /// way. Each handled row has its Invoice_Printed cell set true, so later passes of the
        /// outer loop skip invoices already sent as part of an earlier group.
        /// </summary>
        private void btnTransmit_Click(object sender, EventArgs e) {
            frmYesNo frmYN = new frmYesNo("Are you sure you want to Transmit the selected invoices?", "Confirm Authorise", "Question");
            frmYN.ShowDialog();
            if (frmYN.result) {
                foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                    int drPer = 0;
                    // Ticked is tested by the cell's text being "TRUE", so DBNull and false rows
                    // are both skipped.
                    if ((dgvr.Cells["S"].Value != null) && (dgvr.Cells["S"].Value.ToString().ToUpper() == "TRUE") && (dgvr.Cells["Invoice_Printed"].Value.ToString().ToUpper() != "TRUE")) {
                        // A row with no transmission method shows a message naming the invoice and
                        // is left unsent.
                        if ((dgvr.Cells["Trans_Method"].Value == DBNull.Value) || (dgvr.Cells["Trans_Method"].Value == null)) {
                            MessageBox.Show("No Invoice Trans Method set for SI-" + dgvr.Cells["SI_ID"].Value.ToString());
                        }
                        else if (dgvr.Cells["Trans_Method"].Value.ToString().Trim().Replace("-", "") == "Email") {

                            // The body template comes from the "Default Sales Invoice Text"
                            // setting, with #ID# removed and #GREETING# replaced. The footer
                            // setting is appended after the table once every grouped invoice is
                            // added.
                            tblGlobalSettings company = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Sales Invoice Text");
                            tblGlobalSettings comEveFooter = Common.getGlobalSetting("Default Sales Invoice Footer Text");
                            frmSendEmail frmMail = new frmSendEmail();
                            frmMail.messageSubject = "Invoice Attached";
                            if (company != null) {
                                if (company.StringValue != null)
                                    frmMail.messageBody = company.StringValue.Replace("#ID#", "").Replace("#GREETING#", Common.getGreeting(0, 0, ""));
                            }
                            // The email is linked to a company only when the invoice-to type is
                            // Company.
                            if (dgvr.Cells["CCP"].Value.ToString() == "Company") {
                                frmMail.relatedCompany = Convert.ToInt32(dgvr.Cells["CCP_ID"].Value);
                            }

                            // Header cell style for the ten-column summary table; each invoice
                            // later adds a row with ten matching cells.
                            string style = "style='font-size: 15px; font-weight: bold;  color: #FFFFFF; border-left: 2px solid #868686; border: 1px solid #AAAAAA;  padding: 5px 10px;   background: #444343;  border-bottom: 2px solid #444444;'";
                            frmMail.messageBody = frmMail.messageBody + "<br><br><table Style='font-family: Arial, Helvetica, sans-serif;  border: 0px solid #000000; background-color: #EEEEEE; text-align: left; border-collapse: collapse;'><tr> <th " +
                            style + ">Invoice #</th> <th " + style + ">Ship Date</th> <th " + style + ">Buyers Name</th><th " + style + ">Your Purchase <br>Order(s)</th><th " +
                            style + ">Order Date(s)</th><th " + style + ">Shipped Via</th><th " + style + ">Net (£)</th><th " + style + ">VAT (£)</th><th " +
                            style + ">Gross (£)</th><th " + style + ">Documents<br>Attached</th></tr>";


                            // The preview form is never shown: its load handler is called directly
                            // so that it reads the invoice and can produce the attachment.
                            frmPreviewReprintInvoices preview1 = new frmPreviewReprintInvoices();
                            preview1.recordToLoad = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                            preview1.frmSalesInvoices_Load(null, null);

                            frmMail.messageAttachments.Add(preview1.blindGetSIasAttachment());

                            // Only the first invoice decides whether the subject says Credit Note;
                            // grouped invoices added later do not change it.
                            if (preview1.currentSalesInvoiceHeader.Credit_Note) {
                                frmMail.messageSubject = "Credit Note Attached";
                            }

                            // Purchase order numbers and required dates are gathered once for each
                            // sales order ID seen in the preview's line table, separated by <br>
                            // for the HTML cells.
                            string itemsSO_ID = "";
                            string itemsPONo = "";
                            string DateReq = "";
                            foreach (DataRow drip in preview1.dt.Rows) {
                                if (!itemsSO_ID.Contains(drip["itemsSO_ID"].ToString())) {
                                    itemsSO_ID += drip["itemsSO_ID"].ToString() + "<br>";
                                    itemsPONo += drip["itemsPONo"].ToString() + "<br>";
                                    // Takes the first required delivery date for this invoice
                                    // line. When no row exists, nothing is appended, so the dates
                                    // cell can hold fewer entries than the PO cell.
                                    object DReq = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = " + dgvr.Cells[SI_ID.Name].Value.ToString() + " AND SI_Line_No = " + drip["itemsItemNo"]);
                                    DateReq += DReq == null ? "" : Convert.ToDateTime(DReq).ToString("dd/MM/yyyy") + "<br>";
                                }
                            }


                            // The summary row lists invoice ID, date, delivery contact under the
                            // Buyers Name heading, POs, dates, transport method, net, VAT, gross
                            // and a fixed "Invoice" label.
                            frmMail.messageBody = frmMail.messageBody + "<tr> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvr.Cells[SI_ID.Name].Value.ToString() +
                                "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Convert.ToDateTime(dgvr.Cells[SI_Date.Name].Value).ToString("dd/MM/yyyy") +
                                "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvr.Cells[Delivery_Contact.Name].Value.ToString() +
                                "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + itemsPONo +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + DateReq +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvr.Cells[Delivery_Transport_Method.Name].Value.ToString() +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvr.Cells[Net_Value.Name].Value).ToString("N2") +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvr.Cells[VAT_Value.Name].Value).ToString("N2") +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvr.Cells[Gross_Value.Name].Value).ToString("N2") +
                                " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>Invoice</td></tr>";

                            drPer++;
                            // Marking the grid cell stops both this row and the grouping loop
                            // below from picking the invoice again. The hidden status cell records
                            // how it went out.
                            dgvr.Cells["Invoice_Printed"].Value = true;
                            dgvr.Cells["status"].Value = "Sent";

                            // The header is flagged printed and an Email transmission row is saved
                            // through a fresh session. That row makes invoicePrintedSql count
                            // above zero, so after the reload the invoice leaves Able to Print.
                            // Both happen before the mail dialog is shown.
                            if (preview1.currentSalesInvoiceHeader != null) {
                                preview1.currentSalesInvoiceHeader.Invoice_Printed = true;
                                preview1.currentSalesInvoiceHeader.Save();

                                Session smtpSess = new Session();
                                smtpSess.ConnectionString = XpoDefault.ConnectionString;

                                tblTransmissionTransactions transLog = new tblTransmissionTransactions(smtpSess);
                                transLog.Transaction_By = frmShell.Login_ID;
                                transLog.Transaction_Date = DateTime.Now;
                                transLog.Transaction_Type = "Email";
                                transLog.Transmission_Object = "SalesInvoice";
                                transLog.Transmission_Object_ID = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                                transLog.Document_Type = preview1.currentSalesInvoiceHeader.Credit_Note ? "Credit Note" : "Sales Invoice";
                                smtpSess.Save(transLog);
                            }
                                // The preview is closed and disposed; a borderless Please Wait
                                // form then adds a dot per pass while pumping window messages
                                // until the preview reports itself disposed.
                                preview1.Close();
                            preview1.Dispose();
                            using (frmOnscreenMessage osm = new frmOnscreenMessage("Please Wait")) {
                                osm.FormBorderStyle = FormBorderStyle.None;
                                osm.Show();
                                while (!preview1.IsDisposed) {
                                    osm.updateText(osm.Text + ".");
                                    Application.DoEvents();
                                }
                            }
                            // Gathers the other ticked, unprinted rows whose method is exactly
                            // "Email" and whose CCP and CCP_ID match the current row. The current
                            // row fails the unprinted test because its cell was already set true.
                            foreach (DataGridViewRow dgvrp in dgvSalesInvoice.Rows) {
                                if ((dgvrp.Cells["S"] != null == true) && (dgvrp.Cells["S"].Value.ToString().ToUpper() == "TRUE" == true) && (dgvrp.Cells["Invoice_Printed"].Value.ToString().ToUpper() != "TRUE" == true) && (dgvrp.Cells["Trans_Method"].Value.ToString() == "Email" == true) && (dgvrp.Cells["CCP"].Value.ToString() == dgvr.Cells["CCP"].Value.ToString() == true) && (dgvrp.Cells["CCP_ID"].Value.ToString() == dgvr.Cells["CCP_ID"].Value.ToString() == true)) {



                                    frmPreviewReprintInvoices preview2 = new frmPreviewReprintInvoices();
                                    preview2.recordToLoad = Convert.ToInt32(dgvrp.Cells["SI_ID"].Value);
                                    preview2.frmSalesInvoices_Load(null, null);

                                    frmMail.messageAttachments.Add(preview2.blindGetSIasAttachment());

                                    string itemsSO_ID2 = "";
                                    string itemsPONo2 = "";
                                    string DateReq2 = "";
                                    foreach (DataRow dripp in preview2.dt.Rows) {
                                        if (!itemsSO_ID2.Contains(dripp["itemsSO_ID"].ToString())) {
                                            itemsSO_ID2 += dripp["itemsSO_ID"].ToString() + "<br>";
                                            itemsPONo2 += dripp["itemsPONo"].ToString() + "<br>";
                                            object DReq = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = " + dgvrp.Cells[SI_ID.Name].Value.ToString() + " AND SI_Line_No = " + dripp["itemsItemNo"]);
                                            DateReq2 += DReq == null ? "" : Convert.ToDateTime(DReq).ToString("dd/MM/yyyy") + "<br>";
                                        }
                                    }

                                    frmMail.messageBody = frmMail.messageBody + "<tr> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvrp.Cells[SI_ID.Name].Value.ToString() +
                                    "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + Convert.ToDateTime(dgvrp.Cells[SI_Date.Name].Value).ToString("dd/MM/yyyy") +
                                    "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvrp.Cells[Delivery_Contact.Name].Value.ToString() +
                                    "</td> <td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + itemsPONo2 +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + DateReq2 +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>" + dgvrp.Cells[Delivery_Transport_Method.Name].Value.ToString() +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvrp.Cells[Net_Value.Name].Value).ToString("N2") +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvrp.Cells[VAT_Value.Name].Value).ToString("N2") +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px; text-align: right;'>" + Convert.ToDouble(dgvrp.Cells[Gross_Value.Name].Value).ToString("N2") +
                                    " </td><td  style='border: 1px solid #AAAAAA;  padding: 5px 10px;'>Invoice</td></tr>";

                                    drPer++;
                                    dgvrp.Cells["Invoice_Printed"].Value = true;
                                    // "Sent+" marks invoices that went out as extras in another
                                    // invoice's email.
                                    dgvrp.Cells["status"].Value = "Sent+";

                                    if (preview2.currentSalesInvoiceHeader != null) {
                                        preview2.currentSalesInvoiceHeader.Invoice_Printed = true;
                                        preview2.currentSalesInvoiceHeader.Save();

                                        Session smtpSess = new Session();
                                        smtpSess.ConnectionString = XpoDefault.ConnectionString;

                                        tblTransmissionTransactions transLog = new tblTransmissionTransactions(smtpSess);
                                        transLog.Transaction_By = frmShell.Login_ID;
                                        transLog.Transaction_Date = DateTime.Now;
                                        transLog.Transaction_Type = "Email";
                                        transLog.Transmission_Object = "SalesInvoice";
                                        transLog.Transmission_Object_ID = Convert.ToInt32(dgvrp.Cells["SI_ID"].Value);
                                        transLog.Document_Type = preview2.currentSalesInvoiceHeader.Credit_Note ? "Credit Note" : "Sales Invoice";
                                        smtpSess.Save(transLog);
                                    }


                                    preview2.Close();
                                    preview2.Dispose();
                                    using (frmOnscreenMessage osm = new frmOnscreenMessage("Please Wait")) {
                                        osm.FormBorderStyle = FormBorderStyle.None;
                                        osm.Show();
                                        while (!preview2.IsDisposed) {
                                            osm.updateText(osm.Text + ".");
                                            Application.DoEvents();
                                        }
                                    }
                                }
                            }

                            // The recipient is the first invoice's contact email. The #COUNT#
                            // placeholder is removed, and the table is closed before the footer is
                            // added. Sending is left to the modal frmSendEmail dialog.
                            frmMail.messageTo = dgvr.Cells["Invoice_Contact_Email"].Value.ToString();
                            frmMail.messageBody = frmMail.messageBody.Replace("#COUNT#", "");
                            frmMail.messageBody = frmMail.messageBody + "</table>" + comEveFooter.StringValue;
                            frmMail.ShowDialog();
                        }
                        else if (dgvr.Cells["Trans_Method"].Value.ToString() == "Print") {
                            frmPreviewReprintInvoices previewt1 = new frmPreviewReprintInvoices();
                            previewt1.recordToLoad = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                            previewt1.frmSalesInvoices_Load(null, null);
                            previewt1.blindPrintInvoice();

                            dgvr.Cells["Invoice_Printed"].Value = true;
                            dgvr.Cells["status"].Value = "Printed";

                            if (previewt1.currentSalesInvoiceHeader != null) {
                                previewt1.currentSalesInvoiceHeader.Invoice_Printed = true;
                                previewt1.currentSalesInvoiceHeader.Save();

                                Session smtpSess = new Session();
                                smtpSess.ConnectionString = XpoDefault.ConnectionString;

                                tblTransmissionTransactions transLog = new tblTransmissionTransactions(smtpSess);
                                transLog.Transaction_By = frmShell.Login_ID;
                                transLog.Transaction_Date = DateTime.Now;
                                transLog.Transaction_Type = "Printed";
                                transLog.Transmission_Object = "SalesInvoice";
                                transLog.Transmission_Object_ID = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                                transLog.Document_Type = previewt1.currentSalesInvoiceHeader.Credit_Note ? "Credit Note" : "Sales Invoice";
                                smtpSess.Save(transLog);
                            }
                            previewt1.Dispose();

                            // Prints the other ticked, unprinted Print rows for the same
                            // invoice-to party, marking them "Printed+".
                            foreach (DataGridViewRow dgvtrp in dgvSalesInvoice.Rows) {
                                if ((dgvtrp.Cells["S"] != null == true) && (dgvtrp.Cells["S"].Value.ToString().ToUpper() == "TRUE" == true) && (dgvtrp.Cells["Invoice_Printed"].Value.ToString().ToUpper() != "TRUE" == true) && (dgvtrp.Cells["Trans_Method"].Value.ToString() == "Print" == true) && (dgvtrp.Cells["CCP"].Value.ToString() == dgvr.Cells["CCP"].Value.ToString()) && (dgvtrp.Cells["CCP_ID"].Value.ToString() == dgvr.Cells["CCP_ID"].Value.ToString())) {
                                    frmPreviewReprintInvoices previewt2 = new frmPreviewReprintInvoices();
                                    previewt2.recordToLoad = Convert.ToInt32(dgvtrp.Cells["SI_ID"].Value);
                                    previewt2.frmSalesInvoices_Load(null, null);
                                    previewt2.blindPrintInvoice();

                                    dgvtrp.Cells["Invoice_Printed"].Value = true;
                                    dgvtrp.Cells["status"].Value = "Printed+";

                                    if (previewt2.currentSalesInvoiceHeader != null) {
                                        previewt2.currentSalesInvoiceHeader.Invoice_Printed = true;
                                        previewt2.currentSalesInvoiceHeader.Save();

                                        Session smtpSess = new Session();
                                        smtpSess.ConnectionString = XpoDefault.ConnectionString;

                                        tblTransmissionTransactions transLog = new tblTransmissionTransactions(smtpSess);
                                        transLog.Transaction_By = frmShell.Login_ID;
                                        transLog.Transaction_Date = DateTime.Now;
                                        transLog.Transaction_Type = "Printed";
                                        transLog.Transmission_Object = "SalesInvoice";
                                        transLog.Transmission_Object_ID = Convert.ToInt32(dgvtrp.Cells["SI_ID"].Value);
                                        transLog.Document_Type = previewt2.currentSalesInvoiceHeader.Credit_Note ? "Credit Note" : "Sales Invoice";
                                        smtpSess.Save(transLog);
                                    }
                                    previewt2.Dispose();
                                }
                            }                    
                        }
                    }
                }

                // After every row is handled, every file in the datahub_temp folder under the
                // user's Documents folder is deleted. Attributes are reset to Normal first so
                // read-only files can be deleted too.
                if (System.IO.Directory.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\datahub_temp\")) {
                    foreach (string file in System.IO.Directory.GetFiles(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\datahub_temp\")) {
                        System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(file);
                    }
                }
                loadInvoiceRecords();
            }
        }

        /// <summary>
        /// Turns the date pickers on or off with the checkbox; loadInvoiceRecords reads the pickers
        /// only while it is ticked.
        /// </summary>
        private void cbDateRange_CheckedChanged(object sender, EventArgs e) {
            if (cbDateRange.Checked) {
                dtpFrom.Enabled = true;
                dtpTo.Enabled = true;
            }
            else {
                dtpFrom.Enabled = false;
                dtpTo.Enabled = false;
            }
        }

        private void gbFilteredBy_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Double-clicking an ID cell opens that invoice in a visible preview form under the same
        /// MDI parent. Header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvSalesInvoice_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if(e.RowIndex >= 0 && e.ColumnIndex == dgvSalesInvoice.Columns["SI_ID"].Index)
            {
                frmPreviewReprintInvoices frm = new frmPreviewReprintInvoices();
                frm.recordToLoad = Convert.ToInt32(dgvSalesInvoice.Rows[e.RowIndex].Cells["SI_ID"].Value);
                frm.MdiParent = this.MdiParent;
                frm.Tag = "";
                frm.Show();
            }
        }

        /// <summary>
        /// Posts each ticked invoice through a hidden preview form, but only when that form shows
        /// it as printable and not already auto-posted. blindPost is set before the post handler is
        /// called. The list is not reloaded, so posted rows stay visible until the next refresh.
        /// </summary>
        private void btnPostSL_Click(object sender, EventArgs e) {
            frmYesNo frmYN = new frmYesNo("Are you sure you want to post the selected invoices?", "Confirm Authorise","Question");
            frmYN.ShowDialog();
            if (frmYN.result) {
                foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                    if (dgvr.Cells["S"] != null) {
                        if (dgvr.Cells["S"].Value != DBNull.Value) {
                            if (Convert.ToBoolean(dgvr.Cells["S"].Value)) {
                                frmPreviewReprintInvoices frmsi = new frmPreviewReprintInvoices();
                                frmsi.recordToLoad = Convert.ToInt32(dgvr.Cells["SI_ID"].Value);
                                frmsi.frmSalesInvoices_Load(null, null);

                                if (frmsi.cbAbleToPrint.Checked && !frmsi.cbAutoPosted.Checked)
                                {
                                    frmsi.blindPost = true;
                                    frmsi.btnPostSalesInvoice_Click(null, null);
                                }
                                
                                frmsi.Dispose();
                            }
                        }
                    }
                }

                if (System.IO.Directory.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\datahub_temp\")) {
                    foreach (string file in System.IO.Directory.GetFiles(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\datahub_temp\")) {
                        System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(file);
                    }
                }
            }
        }

        /// <summary>
        /// Setting S on every row writes true into the table's selected column through the binding.
        /// </summary>
        private void btnSelectAllGroups_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                dgvr.Cells["S"].Value = true;
            }            
        }

        private void btnDeselectGroups_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow dgvr in dgvSalesInvoice.Rows) {
                dgvr.Cells["S"].Value = false;
            }
        }

        /// <summary>
        /// Runs on every repaint of the grid, pairing each total box with the column whose values
        /// it sums.
        /// </summary>
        private void dgvSalesInvoice_Paint(object sender, PaintEventArgs e) {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvSalesInvoice, dgvSalesInvoice.Columns["Net_Value"], txtNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvSalesInvoice, dgvSalesInvoice.Columns["VAT_Value"], txtVATTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvSalesInvoice, dgvSalesInvoice.Columns["Gross_Value"], txtGrossTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvSalesInvoice, dgvSalesInvoice.Columns[Carriage_Value.Name], txtCarriageTotal);
        }

        /// <summary>
        /// Ending an edit in any cell saves the row. Only transmission method, transport method,
        /// carriage charged and include-PNS are written back; other edited cells, such as Carriage,
        /// are not saved.
        /// </summary>
        private void dgvSalesInvoice_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            saveRowHeader(dgvSalesInvoice.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Re-reads the header from the database by SI_ID, because the true argument asks XPO to
        /// refetch rather than reuse a cached object. It copies the editable cells onto the header
        /// and saves it; a missing header is skipped.
        /// </summary>
        private void saveRowHeader(DataGridViewRow row) {
            tblSalesInvoiceHeaders SI = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceHeaders>(Convert.ToInt32(row.Cells["SI_ID"].Value.ToString()), true);
            if (SI != null) {
                // A null cell is stored as an empty string; a DBNull cell also becomes "" through
                // ToString.
                if (row.Cells["Trans_Method"].Value != null) {
                    SI.Transmission_Method = row.Cells["Trans_Method"].Value.ToString();
                }
                else {
                    SI.Transmission_Method = "";
                }

                if (row.Cells["Delivery_Transport_Method"].Value != null) {
                    SI.Transport_Method = row.Cells["Delivery_Transport_Method"].Value.ToString();
                }
                else {
                    SI.Transport_Method = "";
                }
                // A null Carriage Charged cell leaves the stored flag unchanged.
                if (row.Cells[Carriage_Charged.Name].Value != null)
                    SI.Carriage_Charged = Convert.ToBoolean(row.Cells[Carriage_Charged.Name].Value);

                // A null Include PNS cell is saved as false.
                SI.Send_PN_With_Transmission = row.Cells["Include_PNS"].Value != null && Convert.ToBoolean(row.Cells["Include_PNS"].Value);
                SI.Save();
            }
        }

        /// <summary>
        /// Grid data errors, such as a combo value not in its list or badly formatted input, are
        /// swallowed without a message.
        /// </summary>
        private void dgvSalesInvoice_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.ThrowException = false;
        }

        private void rbAbleToPrint_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Runs after each binding and colours credit-note rows red by parsing the Credit_Note
        /// cell's text.
        /// </summary>
        private void dgvSalesInvoice_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            foreach (DataGridViewRow dr in dgvSalesInvoice.Rows) {
                if (Convert.ToBoolean(dr.Cells[Credit_Note.Name].Value.ToString())) {
                    dr.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Opens the customer search. When a company is chosen, its name is shown and its
        /// Company_ID is kept in the textbox Tag for the customer filter, which applies on the next
        /// refresh.
        /// </summary>
        private void btnSelectCustomer_Click(object sender, EventArgs e) {
            frmSearchCompanies frm = new frmSearchCompanies("Customers", true);
            frm.ShowDialog();
            if ((frm.company_ID != "") && (frm.company_ID != null)) {
                tblCompanies comp = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frm.company_ID));
                txtCustomer.Text = comp.Company_Name;
                txtCustomer.Tag = comp.Company_ID;
            }
            frm.Dispose();
        }

        /// <summary>
        /// A null Tag turns the customer filter off at the next refresh.
        /// </summary>
        private void btnClearCustomer_Click(object sender, EventArgs e) {
            txtCustomer.Text = "";
            txtCustomer.Tag = null;
        }

        /// <summary>
        /// External Notes is hidden before the grid is exported and stays hidden afterwards.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            External_Notes.Visible = false;
            GridExport.ToExcel(dgvSalesInvoice, "Sales Invoices");
        }
    }
}

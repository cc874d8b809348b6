/*
 * Lists nominal postings of type SC (sales) or PC (purchase) for a date range, with VAT and net
 * amounts derived per reference, a totals row, and a checkbox that writes straight back to the
 * posting. The caller picks the side through the constructor and sets fromDate and toDate before
 * the form loads. Load queries the postings into dtRecords, binds it to dataGridView1 and calls
 * calcTotals, which fills the one-row dataGridView2 and styles invoice cells by attachment count.
 * calcTotals runs again after each Checked edit. Double-clicks open the invoice, its attachments
 * or related transactions, and the HTML button exports both grids to a file and opens it.
 */
using CrystalDecisions.CrystalReports.Engine;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Properties;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NORNEREN.frmAccounting
{
    public class frmControlAccountsCreditNotesPopup : Form
    {
        /// <summary>
        /// Backing table for dataGridView1. Its column names must match the grid columns'
        /// DataPropertyName values (Invoice binds to Reference), because generated columns are
        /// turned off in the constructor.
        /// </summary>
        private DataTable dtRecords = new DataTable();
        /// <summary>
        /// Query bounds that must be set before the form loads. Load passes them as parameters to
        /// the posting criteria, and the HTML export prints them.
        /// </summary>
        public string fromDate;
        public string toDate;
        /// <summary>
        /// Chosen once in the constructor. True switches each branch that tests it to the purchase
        /// side: PC postings, the VAT Input setting, the Supplier heading and PI related
        /// transactions.
        /// </summary>
        private bool Purchase;
        private IContainer components;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private Panel panel1;
        private Button btnHTML;
        /// <summary>
        /// Columns of the main grid. The hidden PON, ID, CCP and CCP_ID columns carry the keys used
        /// by double-click, the attachment lookup and the Checked write-back.
        /// </summary>
        private DataGridViewTextBoxColumn Customer;
        private DataGridViewTextBoxColumn Invoice;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn Entered_By;
        private DataGridViewTextBoxColumn Net;
        private DataGridViewTextBoxColumn VAT;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewCheckBoxColumn Checked;
        private DataGridViewTextBoxColumn Entered_On;
        private DataGridViewTextBoxColumn PON;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn CCP;
        private DataGridViewTextBoxColumn CCP_ID;
        /// <summary>
        /// Columns of the totals grid. They mirror the visible main columns (fill weight 70 for
        /// eb1, width 70 for eo1) so each total sits under its column.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn eb1;
        private DataGridViewTextBoxColumn Net_Total;
        private DataGridViewTextBoxColumn VAT_Total;
        private DataGridViewTextBoxColumn Gross_Total;
        private DataGridViewCheckBoxColumn Checked_Total;
        private DataGridViewTextBoxColumn eo1;

        public frmControlAccountsCreditNotesPopup(bool purchase)
        {
            InitializeComponent();
            // Without this the grid would add a column for every DataTable column, including the
            // keys that the designer columns keep hidden.
            this.dataGridView1.AutoGenerateColumns = false;
            this.Purchase = purchase;
            // Value, VAT and Net are doubles so the N2 cell format applies. VAT and Net stay
            // DBNull for a posting with no reference.
            this.dtRecords.Columns.Add("ID", typeof(int));
            this.dtRecords.Columns.Add("Customer", typeof(string));
            this.dtRecords.Columns.Add("Reference", typeof(string));
            this.dtRecords.Columns.Add("Date", typeof(string));
            this.dtRecords.Columns.Add("Entered_On", typeof(string));
            this.dtRecords.Columns.Add("Entered_By", typeof(string));
            this.dtRecords.Columns.Add("Value", typeof(double));
            this.dtRecords.Columns.Add("VAT", typeof(double));
            this.dtRecords.Columns.Add("Net", typeof(double));
            this.dtRecords.Columns.Add("Checked", typeof(string));
            this.dtRecords.Columns.Add("PON", typeof(string));
            this.dtRecords.Columns.Add("CCP", typeof(string));
            this.dtRecords.Columns.Add("CCP_ID", typeof(int));
        }

        /// <summary>
        /// Builds one row per matching posting and binds the table. Both branches run the same
        /// query shape and differ only in the type code, the VAT setting and the signs.
        /// </summary>
        private void frmControlAccountsReceiptsPopup_Load(object sender, EventArgs e)
        {
            if (!this.Purchase)
            {
                // The VAT control account setting narrows the per-reference VAT sum below. Its
                // value has its apostrophes doubled because it is pasted into raw SQL.
                tblGlobalSettings vatAccountSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Output Control Account", true);
                string vatAccountFilter = "";
                // If the setting is missing, vatAccountFilter stays empty and the VAT sum below adds up every
                // posting with the same reference, on any account.
                if (vatAccountSetting != null)
                    vatAccountFilter = "Account_ID = '" + (vatAccountSetting.StringValue ?? "").Replace("'", "''") + "' AND ";
                // The collection uses its own session on the default connection, while the name
                // and VAT lookups go through Session.DefaultSession.
                XPCollection<tblNominalTransactions> postings = new XPCollection<tblNominalTransactions>(new Session()
                {
                    ConnectionString = XpoDefault.ConnectionString
                });
                // Only postings on E410 or F410 are listed. fromDate and toDate fill the two
                // placeholders in order, and both bounds are inclusive.
                postings.Criteria = CriteriaOperator.Parse("Type = 'SC' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", this.fromDate, this.toDate);
                postings.Load();
                foreach (tblNominalTransactions posting in (IEnumerable<tblNominalTransactions>)postings)
                {
                    DataRow row = this.dtRecords.NewRow();
                    row["ID"] = posting.ID;
                    // Customer stays DBNull when the party type is none of the three or the
                    // company key is not found.
                    if (posting.Company_Contact_Personnel == "Company")
                    {
                        tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(posting.Company_Contact_Personnel_ID, true);
                        if (company != null)
                            row["Customer"] = company.Company_Name;
                    }
                    else if (posting.Company_Contact_Personnel == "Contact")
                        row["Customer"] = Common.getFormattedContactName(posting.Company_Contact_Personnel_ID, false, null, "");
                    else if (posting.Company_Contact_Personnel == "Personnel")
                        row["Customer"] = Common.getFormattedPersonnelName(posting.Company_Contact_Personnel_ID, false);
                    row["Entered_On"] = posting.Date_Entered.ToShortDateString();
                    row["Entered_By"] = Common.getFormattedPersonnelName(posting.Input_By, false);
                    row["Reference"] = posting.Reference;
                    row["Date"] = posting.Date.ToShortDateString();
                    row["Value"] = posting.Value;
                    row["Checked"] = posting.Checked;
                    row["PON"] = posting.Purchase_Order_ID;
                    row["CCP"] = posting.Company_Contact_Personnel;
                    row["CCP_ID"] = posting.Company_Contact_Personnel_ID;
                    // VAT is the sum of all postings sharing this reference, sign-flipped for
                    // sales, and Net is gross minus that VAT. Example: a Value of 120 with a VAT
                    // sum of -20 gives VAT 20 and Net 100.
                    if (posting.Reference != null)
                    {
                        double vatSum = 0.0;
                        object vatSumValue = Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE " + vatAccountFilter + "Reference = '" + posting.Reference.Replace("'", "''") + "'");
                        // ExecuteScalar can return DBNull when nothing matches. Its empty text
                        // fails TryParse, so vatSum stays 0 and Net equals Value.
                        if (vatSumValue != null)
                            double.TryParse(vatSumValue.ToString(), out vatSum);
                        row["VAT"] = vatSum * -1.0;
                        row["Net"] = posting.Value - vatSum * -1.0;
                    }
                    this.dtRecords.Rows.Add(row);
                }
                this.dataGridView1.DataSource = this.dtRecords;
            }
            else
            {
                // Only the heading changes. The table column is still Customer, so the bindings
                // and the HTML export work unchanged.
                this.Customer.HeaderText = "Supplier";
                tblGlobalSettings vatAccountSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Input Control Account", true);
                string vatAccountFilter = "";
                if (vatAccountSetting != null)
                    vatAccountFilter = "Account_ID = '" + (vatAccountSetting.StringValue ?? "").Replace("'", "''") + "' AND ";
                XPCollection<tblNominalTransactions> postings = new XPCollection<tblNominalTransactions>(new Session()
                {
                    ConnectionString = XpoDefault.ConnectionString
                });
                postings.Criteria = CriteriaOperator.Parse("Type = 'PC' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", this.fromDate, this.toDate);
                postings.Load();
                foreach (tblNominalTransactions posting in (IEnumerable<tblNominalTransactions>)postings)
                {
                    DataRow row = this.dtRecords.NewRow();
                    row["ID"] = posting.ID;
                    if (posting.Company_Contact_Personnel == "Company")
                    {
                        tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(posting.Company_Contact_Personnel_ID, true);
                        if (company != null)
                            row["Customer"] = company.Company_Name;
                    }
                    else if (posting.Company_Contact_Personnel == "Contact")
                        row["Customer"] = Common.getFormattedContactName(posting.Company_Contact_Personnel_ID, false, null, "");
                    else if (posting.Company_Contact_Personnel == "Personnel")
                        row["Customer"] = Common.getFormattedPersonnelName(posting.Company_Contact_Personnel_ID, false);
                    row["Entered_On"] = posting.Date_Entered.ToShortDateString();
                    row["Entered_By"] = Common.getFormattedPersonnelName(posting.Input_By, false);
                    row["Reference"] = posting.Reference;
                    row["Date"] = posting.Date.ToShortDateString();
                    // Purchase gross is sign-flipped for display. VAT keeps the summed sign, and
                    // Net is the flipped gross minus it. Example: a posting Value of -120 with a
                    // VAT sum of 20 gives Gross 120, VAT 20 and Net 100.
                    row["Value"] = posting.Value * -1.0;
                    row["Checked"] = posting.Checked;
                    row["PON"] = posting.Purchase_Order_ID;
                    row["CCP"] = posting.Company_Contact_Personnel;
                    row["CCP_ID"] = posting.Company_Contact_Personnel_ID;
                    if (posting.Reference != null)
                    {
                        double vatSum = 0.0;
                        object vatSumValue = Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE " + vatAccountFilter + " Reference = '" + posting.Reference.Replace("'", "''") + "'");
                        if (vatSumValue != null)
                            double.TryParse(vatSumValue.ToString(), out vatSum);
                        row["VAT"] = vatSum;
                        row["Net"] = posting.Value * -1.0 - vatSum;
                    }
                    this.dtRecords.Rows.Add(row);
                }
                this.dataGridView1.DataSource = this.dtRecords;
            }
            // Runs after binding so calcTotals reads the grid rows just created.
            this.calcTotals();
        }

        /// <summary>
        /// Sums Net, VAT and Gross over the displayed rows and writes them into the single totals
        /// row. Checked_Total is ticked only when every row is checked, and stays ticked on an
        /// empty grid. Each row's Invoice cell is also restyled through getAttachmentsCount.
        /// </summary>
        private void calcTotals()
        {
            double netTotal = 0.0;
            double vatTotal = 0.0;
            double grossTotal = 0.0;
            bool allChecked = true;
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                double net = 0.0;
                // Bound empty cells hold DBNull, whose empty text fails TryParse and counts as 0.
                if (row.Cells["Net"].Value != null)
                    double.TryParse(row.Cells["Net"].Value.ToString(), out net);
                netTotal += net;
                double vat = 0.0;
                if (row.Cells["VAT"].Value != null)
                    double.TryParse(row.Cells["VAT"].Value.ToString(), out vat);
                vatTotal += vat;
                double gross = 0.0;
                if (row.Cells["Value"].Value != null)
                    double.TryParse(row.Cells["Value"].Value.ToString(), out gross);
                // Convert.ToBoolean accepts the True and False strings that the Checked column
                // stores.
                if (!Convert.ToBoolean(row.Cells["Checked"].Value))
                    allChecked = false;
                grossTotal += gross;
                this.getAttachmentsCount(row);
            }
            // The totals grid disallows user-added rows, so the first call adds its one row and
            // later calls overwrite it.
            if (this.dataGridView2.Rows.Count == 0)
                this.dataGridView2.Rows.Add();
            this.dataGridView2.Rows[0].Cells[0].Value = "Total";
            this.dataGridView2.Rows[0].Cells["Net_Total"].Value = netTotal;
            this.dataGridView2.Rows[0].Cells["VAT_Total"].Value = vatTotal;
            this.dataGridView2.Rows[0].Cells["Gross_Total"].Value = grossTotal;
            this.dataGridView2.Rows[0].Cells["Checked_Total"].Value = allChecked;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Invoice column. On the sales side the reference is parsed as an integer record key
            // for the reprint form. On the purchase side it opens the attachments stored under the
            // same key that getAttachmentsCount counts.
            if (e.ColumnIndex == this.dataGridView1.Columns["Invoice"].Index)
            {
                if (!this.Purchase)
                    new frmPreviewReprintInvoices()
                    {
                        recordToLoad = Convert.ToInt32(this.dataGridView1.Rows[e.RowIndex].Cells["Invoice"].Value),
                        MdiParent = Form.ActiveForm.MdiParent,
                        Tag = ""
                    }.Show();
                else
                {
                    // Example: PON 57 and reference CN12 give the key (PO-57-PC)-CN12.
                    frmAttachments attachmentsForm = new frmAttachments("(PO-" + this.dataGridView1.Rows[e.RowIndex].Cells["PON"].Value.ToString() + "-PC)-" + this.dataGridView1.Rows[e.RowIndex].Cells["Invoice"].Value.ToString(), false, "PurchaseInvoice", "Purchase Invoice Credit Note", false);
                    attachmentsForm.ShowDialog();
                    attachmentsForm.Dispose();
                }
            }
            else if (e.ColumnIndex == this.dataGridView1.Columns["Net"].Index)
            {
                // Net column. The filter starts from the matching invoice type (PI or SI) and adds
                // an Account_ID exclusion for each of the ledger and VAT control settings that
                // exists. A missing setting simply drops its exclusion.
                string additionalFilter = "";
                if (this.Purchase)
                {
                    additionalFilter = "Type = 'PI'";
                    tblGlobalSettings ledgerControlSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Purchase Ledger Control Account");
                    if (ledgerControlSetting != null)
                        additionalFilter = additionalFilter + " AND Account_ID <> '" + (ledgerControlSetting.StringValue ?? "").Replace("'", "''") + "'";
                    tblGlobalSettings vatControlSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Input Control Account");
                    if (vatControlSetting != null)
                        additionalFilter = additionalFilter + " AND Account_ID <> '" + (vatControlSetting.StringValue ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    additionalFilter = "Type = 'SI'";
                    tblGlobalSettings ledgerControlSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Sales Ledger Control Account", true);
                    if (ledgerControlSetting != null)
                        additionalFilter = additionalFilter + " AND Account_ID <> '" + (ledgerControlSetting.StringValue ?? "").Replace("'", "''") + "'";
                    tblGlobalSettings vatControlSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Output Control Account");
                    if (vatControlSetting != null)
                        additionalFilter = additionalFilter + " AND Account_ID <> '" + (vatControlSetting.StringValue ?? "").Replace("'", "''") + "'";
                }
                // CCP_ID goes through ToString and then Convert.ToInt32, so the hidden column must
                // hold a whole number.
                new frmRelatedTransactions(this.dataGridView1.Rows[e.RowIndex].Cells["Invoice"].Value.ToString(), this.dataGridView1.Rows[e.RowIndex].Cells["CCP"].Value.ToString(), Convert.ToInt32(this.dataGridView1.Rows[e.RowIndex].Cells["CCP_ID"].Value.ToString()), additionalFilter, false).ShowDialog();
            }
        }

        /// <summary>
        /// Writes both grids to Output1.html in the per-user application data folder and opens it
        /// with the system's default handler for the file.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            // The false argument overwrites any earlier export. Unicode encoding keeps the £ in
            // the headers and the tick mark intact.
            TextWriter textWriter = new StreamWriter(Application.LocalUserAppDataPath + "\\Output1.html", false, System.Text.Encoding.Unicode);
            textWriter.WriteLine("<HEAD>");
            textWriter.WriteLine("</HEAD>");
            textWriter.WriteLine("<BODY>");
            tblGlobalSettings companyNameSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (companyNameSetting != null)
                textWriter.WriteLine("<b>" + companyNameSetting.StringValue + "</br>");
            // Remove(11) keeps only the first 11 characters of toDate, so toDate must be longer
            // than that.
            if (this.Purchase)
                textWriter.WriteLine("<b>Purchase Invoice's for " + this.fromDate + " to " + this.toDate.Remove(11) + "</br>");
            else
                textWriter.WriteLine("<b>Sales Invoice's for " + this.fromDate + " to " + this.toDate.Remove(11) + "</br>");
            textWriter.WriteLine("</br>");
            textWriter.WriteLine("<table cellpadding='6' cellspacing='0' style='border: 2px solid black; border-collapse:collapse;' >");
            textWriter.WriteLine("<tr>");
            // Only visible columns are exported, so the hidden key columns never appear and the
            // header count matches each body row.
            foreach (DataGridViewColumn column in (BaseCollection)this.dataGridView1.Columns)
            {
                if (column.Visible)
                    textWriter.WriteLine("<th style='border:1px solid #000'>" + column.HeaderText.Replace(Environment.NewLine, "</br>").Replace(" (£)", "</br>(£)") + "</th>");
            }
            textWriter.WriteLine("</tr>");
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                if (!row.IsNewRow)
                {
                    textWriter.WriteLine("<tr>");
                    foreach (DataGridViewCell cell in (BaseCollection)row.Cells)
                    {
                        if (cell.Visible)
                        {
                            // Amount cells are reparsed and printed with N2, so a DBNull or
                            // non-numeric value prints as 0.00.
                            if (cell.OwningColumn == this.dataGridView1.Columns["Net"] || cell.OwningColumn == this.dataGridView1.Columns["Vat"] || (cell.OwningColumn == this.dataGridView1.Columns["Debit"] || cell.OwningColumn == this.dataGridView1.Columns["Value"]))
                            {
                                double amount = 0.0;
                                if (cell.Value != null)
                                    double.TryParse(cell.Value.ToString(), out amount);
                                textWriter.WriteLine("<td align='right' width='80' style='border:1px solid #000'>" + amount.ToString("N2") + "</td>");
                            }
                            else if (cell.OwningColumn == this.dataGridView1.Columns["Checked"])
                            {
                                // The Checked cell holds the string True or False, and only True
                                // prints a tick.
                                if (cell.Value != null && cell.Value.ToString() == "True")
                                    textWriter.WriteLine("<td style='border:1px solid #000'>✔</td>");
                                else
                                    textWriter.WriteLine("<td style='border:1px solid #000'></td>");
                            }
                            else
                                textWriter.WriteLine("<td style='border:1px solid #000; color:" + ColorTranslator.ToHtml(cell.Style.ForeColor) + "'>" + System.Net.WebUtility.HtmlEncode(cell.Value.ToString()) + "</td>");
                        }
                    }
                    textWriter.WriteLine("</tr>");
                }
            }
            // A row of one blank cell per visible column separates the body from the totals.
            textWriter.WriteLine("<tr>");
            foreach (DataGridViewColumn column in (BaseCollection)this.dataGridView1.Columns)
            {
                if (column.Visible)
                    textWriter.WriteLine("<td></td>");
            }
            textWriter.WriteLine("</tr>");
            foreach (DataGridViewRow row in this.dataGridView2.Rows)
            {
                if (!row.IsNewRow)
                {
                    textWriter.WriteLine("<tr>");
                    foreach (DataGridViewCell cell in (BaseCollection)row.Cells)
                    {
                        if (cell.Visible)
                        {
                            // In the totals grid every column other than the label, spacer and
                            // Checked columns is an amount. That leaves Net_Total, VAT_Total and
                            // Gross_Total, which are printed with N2.
                            if (cell.OwningColumn != this.dataGridView2.Columns["dataGridViewTextBoxColumn1"] && cell.OwningColumn != this.dataGridView2.Columns["dataGridViewTextBoxColumn2"] && (cell.OwningColumn != this.dataGridView2.Columns["dataGridViewTextBoxColumn3"] && cell.OwningColumn != this.dataGridView2.Columns["eb1"]) && (cell.OwningColumn != this.dataGridView2.Columns["eo1"] && cell.OwningColumn != this.dataGridView2.Columns["Checked_Total"]) && cell.OwningColumn != this.dataGridView2.Columns["dataGridViewCheckBoxColumn1"])
                            {
                                double amount = 0.0;
                                if (cell.Value != null)
                                    double.TryParse(cell.Value.ToString(), out amount);
                                textWriter.WriteLine("<td align='right' style='border:1px solid #000'>" + amount.ToString("N2") + "</td>");
                            }
                            else if (cell.OwningColumn == this.dataGridView2.Columns["Checked_Total"])
                            {
                                if (cell.Value != null && cell.Value.ToString() == "True")
                                    textWriter.WriteLine("<td style='border:1px solid #000'>✔</td>");
                                else
                                    textWriter.WriteLine("<td style='border:1px solid #000'></td>");
                            }
                            else if (cell.Value != null)
                                textWriter.WriteLine("<td style='border:1px solid #000'>" + System.Net.WebUtility.HtmlEncode(cell.Value.ToString()) + "</td>");
                            else
                                textWriter.WriteLine("<td style='border:1px solid #000'></td>");
                        }
                    }
                    textWriter.WriteLine("</tr>");
                }
            }
            textWriter.WriteLine("</table>");
            textWriter.WriteLine("</br>");
            textWriter.WriteLine("</br>");
            textWriter.WriteLine("</BODY>");
            textWriter.Close();
            // Launches the file just written through the shell.
            System.Diagnostics.Process.Start(Application.LocalUserAppDataPath + "\\Output1.html");
        }

        /// <summary>
        /// Styles the Invoice cell as a hyperlink when at least one attachment is stored under
        /// (PO-{PON}-PC)-{reference}, and as plain black text otherwise. Rows with no reference are
        /// left untouched. An exception while applying the link style falls back to the plain
        /// style, but the count lookup sits outside the try.
        /// </summary>
        private void getAttachmentsCount(DataGridViewRow row)
        {
            if (row.Cells["Invoice"].Value != DBNull.Value && row.Cells["Invoice"].Value.ToString() != "")
            {
                int attachmentCount = Common.getAttachmentCount("(PO-" + row.Cells["PON"].Value.ToString() + "-PC)-" + row.Cells["Invoice"].Value.ToString(), false, false, false, "");
                try
                {
                    if (attachmentCount != 0)
                    {
                        DataGridViewFunctions.setHyperlinkCellStyle(row.Cells["Invoice"], this.dataGridView1, "");
                    }
                    else
                    {
                        row.Cells["Invoice"].Style.Font = Components.CellFonts.Of(this.dataGridView1.DefaultCellStyle.Font, FontStyle.Regular);
                        row.Cells["Invoice"].Style.ForeColor = Color.Black;
                    }
                }
                catch
                {
                    row.Cells["Invoice"].Style.Font = Components.CellFonts.Of(this.dataGridView1.DefaultCellStyle.Font, FontStyle.Regular);
                    row.Cells["Invoice"].Style.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Saves a Checked toggle straight to the posting keyed by the hidden ID, then recomputes
        /// the totals so Checked_Total follows. Edits in other columns are ignored. The column's
        /// TrueValue and FalseValue make the stored text True or False.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != this.dataGridView1.Columns[nameof(Checked)].Index)
                return;
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblNominalTransactions SET Checked = '" + this.dataGridView1.Rows[e.RowIndex].Cells["Checked"].Value.ToString() + "'  WHERE ID = " + this.dataGridView1.Rows[e.RowIndex].Cells["ID"].Value.ToString());
            this.calcTotals();
        }

        /// <summary>
        /// A checkbox still in edit mode has not yet raised CellEndEdit. The edit is committed and
        /// the handler is called by hand so the last toggle is saved before closing. CellEndEdit
        /// itself ignores cells outside Checked.
        /// </summary>
        private void frmControlAccountsInvoicesPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.dataGridView1.IsCurrentCellInEditMode)
                return;
            this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            this.dataGridView1_CellEndEdit(null, new DataGridViewCellEventArgs(this.dataGridView1.CurrentCell.ColumnIndex, this.dataGridView1.CurrentRow.Index));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the main grid fills the form, and the read-only headerless totals grid
        /// and the button panel are docked at the bottom. Checked is the only editable visible main
        /// column. The totals columns repeat the main grid's widths and fill weights.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.panel1 = new Panel();
            this.btnHTML = new Button();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.eb1 = new DataGridViewTextBoxColumn();
            this.Net_Total = new DataGridViewTextBoxColumn();
            this.VAT_Total = new DataGridViewTextBoxColumn();
            this.Gross_Total = new DataGridViewTextBoxColumn();
            this.Checked_Total = new DataGridViewCheckBoxColumn();
            this.eo1 = new DataGridViewTextBoxColumn();
            this.Customer = new DataGridViewTextBoxColumn();
            this.Invoice = new DataGridViewTextBoxColumn();
            this.Date = new DataGridViewTextBoxColumn();
            this.Entered_By = new DataGridViewTextBoxColumn();
            this.Net = new DataGridViewTextBoxColumn();
            this.VAT = new DataGridViewTextBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.Checked = new DataGridViewCheckBoxColumn();
            this.Entered_On = new DataGridViewTextBoxColumn();
            this.PON = new DataGridViewTextBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.CCP = new DataGridViewTextBoxColumn();
            this.CCP_ID = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            ((ISupportInitialize)this.dataGridView2).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(this.Customer, this.Invoice, this.Date, this.Entered_By, this.Net, this.VAT, this.Value, this.Checked, this.Entered_On, this.PON, this.ID, this.CCP, this.CCP_ID);
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(962, 491);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ColumnHeadersVisible = false;
            this.dataGridView2.Columns.AddRange(this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2, this.dataGridViewTextBoxColumn3, this.eb1, this.Net_Total, this.VAT_Total, this.Gross_Total, this.Checked_Total, this.eo1);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.Dock = DockStyle.Bottom;
            this.dataGridView2.Location = new Point(0, 491);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.Size = new Size(962, 26);
            this.dataGridView2.TabIndex = 1;
            this.panel1.Controls.Add(this.btnHTML);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 517);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(962, 32);
            this.panel1.TabIndex = 2;
            this.btnHTML.Image = Resources.arrow;
            this.btnHTML.Location = new Point(12, 4);
            this.btnHTML.Name = "btnHTML";
            this.btnHTML.Size = new Size(75, 23);
            this.btnHTML.TabIndex = 0;
            this.btnHTML.Text = "HTML";
            this.btnHTML.TextAlign = ContentAlignment.MiddleRight;
            this.btnHTML.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnHTML.UseVisualStyleBackColor = true;
            this.btnHTML.Click += new EventHandler(this.btnHTML_Click);
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Customer";
            dataGridViewCellStyle2.NullValue = "Total";
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.HeaderText = "Customer";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Reference";
            this.dataGridViewTextBoxColumn2.HeaderText = "Invoice";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Date";
            this.dataGridViewTextBoxColumn3.HeaderText = "Date";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 70;
            this.eb1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.eb1.FillWeight = 70f;
            this.eb1.HeaderText = "eb";
            this.eb1.Name = "eb1";
            this.eb1.ReadOnly = true;
            this.Net_Total.DataPropertyName = "Net";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.Net_Total.DefaultCellStyle = dataGridViewCellStyle3;
            this.Net_Total.HeaderText = "Net (£)";
            this.Net_Total.Name = "Net_Total";
            this.Net_Total.ReadOnly = true;
            this.VAT_Total.DataPropertyName = "VAT";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.VAT_Total.DefaultCellStyle = dataGridViewCellStyle4;
            this.VAT_Total.HeaderText = "VAT (£)";
            this.VAT_Total.Name = "VAT_Total";
            this.VAT_Total.ReadOnly = true;
            this.Gross_Total.DataPropertyName = "Value";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.Gross_Total.DefaultCellStyle = dataGridViewCellStyle5;
            this.Gross_Total.HeaderText = "Gross (£)";
            this.Gross_Total.Name = "Gross_Total";
            this.Gross_Total.ReadOnly = true;
            this.Checked_Total.DataPropertyName = "Checked";
            this.Checked_Total.FalseValue = "False";
            this.Checked_Total.HeaderText = "Checked";
            this.Checked_Total.Name = "Checked_Total";
            this.Checked_Total.ReadOnly = true;
            this.Checked_Total.TrueValue = "True";
            this.Checked_Total.Width = 30;
            this.eo1.HeaderText = "eo";
            this.eo1.Name = "eo1";
            this.eo1.ReadOnly = true;
            this.eo1.Width = 70;
            this.Customer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Customer.DataPropertyName = "Customer";
            this.Customer.HeaderText = "Customer";
            this.Customer.Name = "Customer";
            this.Customer.ReadOnly = true;
            this.Invoice.DataPropertyName = "Reference";
            this.Invoice.HeaderText = "Invoice";
            this.Invoice.Name = "Invoice";
            this.Invoice.ReadOnly = true;
            this.Date.DataPropertyName = "Date";
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 70;
            this.Entered_By.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Entered_By.DataPropertyName = "Entered_By";
            this.Entered_By.FillWeight = 70f;
            this.Entered_By.HeaderText = "Entered By";
            this.Entered_By.Name = "Entered_By";
            this.Entered_By.ReadOnly = true;
            this.Net.DataPropertyName = "Net";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.Net.DefaultCellStyle = dataGridViewCellStyle6;
            this.Net.HeaderText = "Net (£)";
            this.Net.Name = "Net";
            this.Net.ReadOnly = true;
            this.VAT.DataPropertyName = "VAT";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.VAT.DefaultCellStyle = dataGridViewCellStyle7;
            this.VAT.HeaderText = "VAT (£)";
            this.VAT.Name = "VAT";
            this.VAT.ReadOnly = true;
            this.Value.DataPropertyName = "Value";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Value.DefaultCellStyle = dataGridViewCellStyle8;
            this.Value.HeaderText = "Gross (£)";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Checked.DataPropertyName = "Checked";
            this.Checked.FalseValue = "False";
            this.Checked.HeaderText = "C";
            this.Checked.Name = "Checked";
            this.Checked.ToolTipText = "Checked";
            this.Checked.TrueValue = "True";
            this.Checked.Width = 30;
            this.Entered_On.DataPropertyName = "Entered_On";
            this.Entered_On.HeaderText = "Entered On";
            this.Entered_On.Name = "Entered_On";
            this.Entered_On.ReadOnly = true;
            this.Entered_On.Width = 70;
            this.PON.DataPropertyName = "PON";
            this.PON.HeaderText = "PON";
            this.PON.Name = "PON";
            this.PON.Visible = false;
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            this.CCP.DataPropertyName = "CCP";
            this.CCP.HeaderText = "CCP";
            this.CCP.Name = "CCP";
            this.CCP.Visible = false;
            this.CCP_ID.DataPropertyName = "CCP_ID";
            this.CCP_ID.HeaderText = "CCP_ID";
            this.CCP_ID.Name = "CCP_ID";
            this.CCP_ID.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(962, 549);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.panel1);
            this.Name = "frmControlAccountsCreditNotesPopup";
            this.Text = "Credit Notes";
            this.FormClosing += new FormClosingEventHandler(this.frmControlAccountsInvoicesPopup_FormClosing);
            this.Load += new EventHandler(this.frmControlAccountsReceiptsPopup_Load);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            ((ISupportInitialize)this.dataGridView2).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows, in a read-only grid, nominal transactions of one type posted to account 'E410' or 'F410'
 * within a date range, and exports the grid to an HTML file opened through the shell. The caller
 * must set fromDate and toDate after construction and before the form is shown, because the Load
 * handler passes them as query parameters. The constructor's flag picks the sales type 'SA' or the
 * purchase type 'PA'. Load fills dtRecords, the grid binds to it through the designer columns'
 * DataPropertyName values, and the HTML button reads back what the grid shows rather than the
 * table.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting
{
    public partial class frmControlAccountsAdjustmentsPopup : Form
    {
        /// <summary>
        /// Passed unchanged as the two ? parameters of the criteria and written into the HTML
        /// heading; both ends of the range are inclusive.
        /// </summary>
        public string fromDate;
        public string toDate;
        /// <summary>
        /// Backing table for the grid; its column names must match the designer's DataPropertyName
        /// values (Customer, Reference, Date, Value) or those grid columns stay empty.
        /// </summary>
        DataTable dtRecords = new DataTable();
        /// <summary>
        /// false selects 'SA' transactions and true selects 'PA'; it is read only in the Load
        /// handler, so changing it after the form loads does not change the grid.
        /// </summary>
        public bool Purchase;

        public frmControlAccountsAdjustmentsPopup(bool purchase)
        {
            InitializeComponent();

            // With generation off, binding fills only the four designer columns instead of adding
            // a column for each table field.
            this.dataGridView1.AutoGenerateColumns = false;

            Purchase = purchase;

            dtRecords.Columns.Add("Customer");
            dtRecords.Columns.Add("Reference");
            dtRecords.Columns.Add("Date");
            // Only Value is typed as Double, so only that column takes the grid's N2 format; the
            // other three hold strings.
            dtRecords.Columns.Add("Value", typeof(Double));
        }

        /// <summary>
        /// The two branches differ only in the Type value of the criteria; each matching
        /// transaction becomes one grid row.
        /// </summary>
        private void frmControlAccountsReceiptsPopup_Load(object sender, EventArgs e)
        {
            if (Purchase == false)
            {
                var trans = new XPCollection<tblNominalTransactions>();
                // fromDate and toDate fill the two ? placeholders in that order; the brackets keep
                // the OR confined to the two account tests.
                trans.Criteria = CriteriaOperator.Parse("Type = 'SA' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", fromDate, toDate);
                trans.Load();

                foreach (tblNominalTransactions n in trans)
                {
                    DataRow dr = dtRecords.NewRow();

                    // Company_Contact_Personnel names which table Company_Contact_Personnel_ID
                    // points into; any other value, or a company key with no record, leaves
                    // Customer as DBNull and the cell blank.
                    if (n.Company_Contact_Personnel == "Company")
                    {
                        tblCompanies c = Session.DefaultSession.GetObjectByKey<tblCompanies>(n.Company_Contact_Personnel_ID, true);
                        if (c != null)
                        {
                            dr["Customer"] = c.Company_Name;
                        }
                    }
                    else if (n.Company_Contact_Personnel == "Contact")
                    {
                        dr["Customer"] = Common.getFormattedContactName(n.Company_Contact_Personnel_ID, false, null, "");
                    }
                    else if (n.Company_Contact_Personnel == "Personnel")
                    {
                        dr["Customer"] = Common.getFormattedPersonnelName(n.Company_Contact_Personnel_ID, false);
                    }

                    dr["Reference"] = n.Reference;
                    // Stored as short-date text in the current culture, so the Date column holds
                    // strings, not DateTime values.
                    dr["Date"] = n.Date.ToShortDateString();
                    dr["Value"] = n.Value;

                    dtRecords.Rows.Add(dr);
                }

                // Bound once, after all rows are in the table.
                dataGridView1.DataSource = dtRecords;
            }
            else
            {
                var trans = new XPCollection<tblNominalTransactions>();
                // Same query as the sales branch except for the 'PA' type.
                trans.Criteria = CriteriaOperator.Parse("Type = 'PA' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", fromDate, toDate);
                trans.Load();

                foreach (tblNominalTransactions n in trans)
                {
                    DataRow dr = dtRecords.NewRow();

                    if (n.Company_Contact_Personnel == "Company")
                    {
                        tblCompanies c = Session.DefaultSession.GetObjectByKey<tblCompanies>(n.Company_Contact_Personnel_ID, true);
                        if (c != null)
                        {
                            dr["Customer"] = c.Company_Name;
                        }
                    }
                    else if (n.Company_Contact_Personnel == "Contact")
                    {
                        dr["Customer"] = Common.getFormattedContactName(n.Company_Contact_Personnel_ID, false, null, "");
                    }
                    else if (n.Company_Contact_Personnel == "Personnel")
                    {
                        dr["Customer"] = Common.getFormattedPersonnelName(n.Company_Contact_Personnel_ID, false);
                    }

                    dr["Reference"] = n.Reference;
                    dr["Date"] = n.Date.ToShortDateString();
                    dr["Value"] = n.Value;

                    dtRecords.Rows.Add(dr);
                }

                dataGridView1.DataSource = dtRecords;
            }
        }

        /// <summary>
        /// Writes the grid's visible columns and rows to Output1.html in the per-user local
        /// application data folder, replacing any earlier file, then opens it.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            // false overwrites the file; Encoding.Unicode writes UTF-16 with a byte-order mark,
            // which lets a browser detect the encoding without a meta tag.
            TextWriter tw = new StreamWriter(Application.LocalUserAppDataPath + "\\Output1.html", false, Encoding.Unicode);

            //Build HTML table string
            tw.WriteLine("<HEAD>");
            tw.WriteLine("</HEAD>");
            tw.WriteLine("<BODY>");
            // The dates appear exactly as the caller supplied them.
            tw.WriteLine("<b>Invoice for " + fromDate + " to " + toDate + "</br>");
            tw.WriteLine("</br>");
            tw.WriteLine("<table cellpadding='6' cellspacing='0' style='border: 2px solid black; border-collapse:collapse;' >");

            tw.WriteLine("<tr>");
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Visible)
                {
                    // Hidden columns are skipped here and in the cells below, so header and cell
                    // counts line up; a header such as "Value (£)" becomes "Value</br>(£)".
                    tw.WriteLine("<th style='border:1px solid #000'>" + column.HeaderText.Replace(Environment.NewLine, "</br>").Replace(" (£)", "</br>(£)") + "</th>");
                }
            }
            tw.WriteLine("</tr>");

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // AllowUserToAddRows is off, so no placeholder row exists, but this check keeps
                // one out if that setting changes.
                if (!row.IsNewRow)
                {
                    tw.WriteLine("<tr>");
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Visible)
                        {
                            if (cell.OwningColumn == dataGridView1.Columns["Net"] ||
                                cell.OwningColumn == dataGridView1.Columns["Vat"] ||
                                cell.OwningColumn == dataGridView1.Columns["Debit"])
                            {
                                Double dbl = 0;

                                if (cell.Value != null)
                                {
                                    Double.TryParse(cell.Value.ToString(), out dbl);
                                }

                                tw.WriteLine("<td align='right' width='80' style='border:1px solid #000'>" + dbl.ToString("N2") + "</td>");

                            }
                            else
                            {
                                // The raw cell value is written, not the grid's formatted text, so
                                // a Value of 1234.5 appears as 1234.5 rather than 1,234.50; the
                                // text is HTML-encoded, turning "A & B" into "A &amp; B".
                                tw.WriteLine("<td style='border:1px solid #000; color:" + ColorTranslator.ToHtml(cell.Style.ForeColor) + "'>" + System.Net.WebUtility.HtmlEncode(cell.Value.ToString()) + "</td>");
                            }
                        }
                    }
                    tw.WriteLine("</tr>");
                }
            }

            // A trailing empty row holding one cell per visible column.
            tw.WriteLine("<tr>");
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Visible)
                {
                    tw.WriteLine("<td></td>");
                }
            }
            tw.WriteLine("</tr>");

            tw.WriteLine("</table>");
            tw.WriteLine("</br>");
            tw.WriteLine("</br>");
            tw.WriteLine("</BODY>");

            // Close flushes the buffered text so the file is complete before it is opened.
            tw.Close();

            // Passing a file path makes the shell open it with the default handler for .html
            // files.
            System.Diagnostics.Process.Start(Application.LocalUserAppDataPath + "\\Output1.html");
        }
    }
}

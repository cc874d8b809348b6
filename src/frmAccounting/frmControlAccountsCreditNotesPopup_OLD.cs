/*
 * Lists nominal credit-note transactions to account 'E410' or 'F410' in a read-only grid for a
 * date range, and can write that grid out as an HTML page. The constructor flag chooses between
 * type 'SC' and type 'PC', and the public date strings must be assigned before the form loads,
 * since the Load handler uses them as query parameters. Load fills dtRecords, which the grid shows
 * through its designer columns. The HTML button walks the grid's rows, not the table, so it
 * exports only what is visible.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using NORNEREN.CommonCode;
using Database_Objects;
using NORNEREN.frmPurchaseSales;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting
{
    public partial class frmControlAccountsCreditNotesPopup_OLD : Form
    {
        /// <summary>
        /// Used as the inclusive lower and upper bounds of the query and repeated in the HTML
        /// heading.
        /// </summary>
        public string fromDate;
        public string toDate;
        /// <summary>
        /// Holds the four bound columns; the designer's CCP and CCP_ID columns have no matching
        /// table column, so they stay empty and are hidden anyway.
        /// </summary>
        DataTable dtRecords = new DataTable();
        /// <summary>
        /// false selects 'SC' credit notes and true selects 'PC'; it is private and set only by the
        /// constructor.
        /// </summary>
        bool Purchase;

        public frmControlAccountsCreditNotesPopup_OLD(bool purchase)
        {
            InitializeComponent();

            // Keeps binding from appending a grid column for each table field.
            this.dataGridView1.AutoGenerateColumns = false;

            Purchase = purchase;

            dtRecords.Columns.Add("Customer");
            dtRecords.Columns.Add("Reference");
            dtRecords.Columns.Add("Date");
            // Value is the only numeric column, so only it takes the designer's N2 right-aligned
            // format.
            dtRecords.Columns.Add("Value", typeof(Double));
        }

        /// <summary>
        /// Each matching transaction adds one row; the branches differ only in the Type string.
        /// </summary>
        private void frmControlAccountsReceiptsPopup_Load(object sender, EventArgs e)
        {
            if (Purchase == false)
            {
                var trans = new XPCollection<tblNominalTransactions>();
                // The parameters bind in order, fromDate then toDate, and the bracketed OR
                // restricts only the account.
                trans.Criteria = CriteriaOperator.Parse("Type = 'SC' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", fromDate, toDate);
                // Loads the whole result before the loop enumerates it.
                trans.Load();

                foreach (tblNominalTransactions n in trans)
                {
                    DataRow dr = dtRecords.NewRow();

                    // Chooses the name lookup from the kind of party stored on the transaction; an
                    // unmatched kind, or a missing company, leaves Customer blank.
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
                    // Converted to culture-dependent short-date text, so the column holds strings.
                    dr["Date"] = n.Date.ToShortDateString();
                    dr["Value"] = n.Value;

                    dtRecords.Rows.Add(dr);
                }

                // The grid is bound only after every row has been added.
                dataGridView1.DataSource = dtRecords;
            }
            else
            {
                var trans = new XPCollection<tblNominalTransactions>();
                // Identical to the sales query apart from the 'PC' type.
                trans.Criteria = CriteriaOperator.Parse("Type = 'PC' AND (Account_ID = 'E410' OR Account_ID = 'F410') AND Date >= ? AND Date <= ?", fromDate, toDate);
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
        /// Replaces Output1.html in the user's local application data folder with an HTML table of
        /// the grid and opens it.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            // false replaces any existing file; the UTF-16 encoding writes a byte-order mark that
            // browsers use to read the file.
            TextWriter tw = new StreamWriter(Application.LocalUserAppDataPath + "\\Output1.html", false, Encoding.Unicode);

            //Build HTML table string
            tw.WriteLine("<HEAD>");
            tw.WriteLine("</HEAD>");
            tw.WriteLine("<BODY>");
            // fromDate and toDate are inserted as the caller's raw strings.
            tw.WriteLine("<b>Invoice for " + fromDate + " to " + toDate + "</br>");
            tw.WriteLine("</br>");
            tw.WriteLine("<table cellpadding='6' cellspacing='0' style='border: 2px solid black; border-collapse:collapse;' >");

            tw.WriteLine("<tr>");
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Visible)
                {
                    // Only visible columns produce headers, so CCP and CCP_ID are left out; line
                    // breaks and " (£)" in a header become </br> breaks.
                    tw.WriteLine("<th style='border:1px solid #000'>" + column.HeaderText.Replace(Environment.NewLine, "</br>").Replace(" (£)", "</br>(£)") + "</th>");
                }
            }
            tw.WriteLine("</tr>");

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // No placeholder row exists while AllowUserToAddRows is off; the check only
                // matters if that changes.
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
                                // Writes the cell's raw value without HTML encoding, so Value
                                // shows as 1234.5, not the grid's 1,234.50.
                                tw.WriteLine("<td style='border:1px solid #000'>" + cell.Value.ToString() + "</td>");
                            }
                        }
                    }
                    tw.WriteLine("</tr>");
                }
            }

            // Ends the table with an empty row of one cell per visible column.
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

            // Closing flushes the writer, so the file is complete before the shell opens it.
            tw.Close();

            // The shell opens the file with whatever program handles .html files.
            System.Diagnostics.Process.Start(Application.LocalUserAppDataPath + "\\Output1.html");
        }
    }
}

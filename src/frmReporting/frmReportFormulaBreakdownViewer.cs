/*
 * Turns a report formula into an expression of account totals and lets the user inspect the
 * transactions behind each account. On Load, getCalculatedFormulas first replaces each @criteria@
 * tag with the quoted nominal IDs of the accounts it matches. getBSFormulaValue or
 * getPLFormulaValue then swaps each quoted ID for its summed transaction value, fills the Formula
 * group with labels and clickable account links, and returns the substituted text for the Actual
 * Calculation label. Clicking a link runs loadNominalTransactions, which refills the shared
 * dtNominalTransactions table and binds it to the grid. The caller must set asAtDate, or fromDate
 * and toDate, before the form loads, because Load reads them.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace NORNEREN.frmReporting
{
    public partial class frmReportFormulaBreakdownViewer : Form
    {
        #region Variables

        /// <summary>
        /// Raw formula text from the caller, read only once, in Load.
        /// </summary>
        private string formula_In = "";
        /// <summary>
        /// Created once with its schema in the constructor, then cleared and refilled on every
        /// account link click; its column names must match the DataPropertyName values of the grid
        /// columns or those columns stay empty.
        /// </summary>
        DataTable dtNominalTransactions = new DataTable();
        /// <summary>
        /// True selects the balance sheet path (totals up to asAtDate); false selects the date
        /// range path (totals between fromDate and toDate).
        /// </summary>
        private bool balanceSheet;
        /// <summary>
        /// Only the balance sheet path uses this, both for the totals and as the end date of the
        /// transaction list.
        /// </summary>
        public DateTime asAtDate;
        /// <summary>
        /// In balance sheet mode loadNominalTransactions overwrites this with a fixed early start
        /// date, so the value the caller set only matters for the date range path.
        /// </summary>
        public DateTime fromDate;
        /// <summary>
        /// loadNominalTransactions rewrites this in place to the last second of its day, and in
        /// balance sheet mode first replaces it with asAtDate.
        /// </summary>
        public DateTime toDate;

        #endregion

        public frmReportFormulaBreakdownViewer(string formulaIn, bool balancesheet)
        {
            // Must run before the Load handler, because the formula methods add controls to
            // groupBox1 and use toolTip1.
            InitializeComponent();
            formula_In = formulaIn;
            this.balanceSheet = balancesheet;

            // No, Date, Debit, Credit and Purchase_Order_ID are typed, so the grid's "d" and "N2"
            // cell formats apply to them; the other columns default to string.
            dtNominalTransactions.Columns.Add("No", typeof(System.Int32));
            dtNominalTransactions.Columns.Add("Account_ID");
            dtNominalTransactions.Columns.Add("CCP");
            dtNominalTransactions.Columns.Add("Name");
            dtNominalTransactions.Columns.Add("Type");
            dtNominalTransactions.Columns.Add("Reference");
            dtNominalTransactions.Columns.Add("Date", typeof(System.DateTime));
            dtNominalTransactions.Columns.Add("Description");
            dtNominalTransactions.Columns.Add("Debit", typeof(double));
            dtNominalTransactions.Columns.Add("Credit", typeof(double));
            dtNominalTransactions.Columns.Add("Purchase_Order_ID", typeof(System.Int32));
        }

        private void frmReportFormulaBreakdownViewer_Load(object sender, EventArgs e)
        {
            // Both branches expand the @ tags the same way and differ only in how each account
            // total is date filtered.
            if (balanceSheet == true)
            {
                string calculatedFormula = getCalculatedFormulas(formula_In);
                lblActualCalc.Text = getBSFormulaValue(calculatedFormula);
            }
            else
            {
                string calculatedFormula = getCalculatedFormulas(formula_In);
                lblActualCalc.Text = getPLFormulaValue(calculatedFormula, fromDate, toDate);
            }
        }

        /// <summary>
        /// Copies text outside @ pairs unchanged and runs the text inside each pair as an XPO
        /// criteria string on tblNominalAccounts. For example, a tag that matches accounts 4000 and
        /// 4010 becomes '4000' +'4010'. A tag that matches nothing adds nothing. Text after an
        /// unpaired @ is dropped, because it is only emitted when a closing @ arrives.
        /// </summary>
        private string getCalculatedFormulas(string formula)
        {
            char[] characters = formula.ToCharArray();
            string returnData = "";
            bool formulaTagMatch = false;

            if (characters.Length > 0)
            {
                string formulaTag = "";
                foreach (char ch in characters)
                {
                    if (formulaTagMatch == false)
                    {
                        if (ch == '@')
                        {
                            formulaTagMatch = true;    // Found formula tag
                            formulaTag = "";
                        }
                        else { returnData += ch; }
                    }
                    else
                    {
                        if (ch == '@')
                        {
                            formulaTagMatch = false;    // End of formula tag
                            XPCollection<tblNominalAccounts> calculatedFormula = new XPCollection<tblNominalAccounts>();
                            // The tag text is passed straight through as criteria, so a malformed
                            // tag only fails at Load below, where the catch reports it.
                            calculatedFormula.CriteriaString = formulaTag;
                            using (calculatedFormula)
                            {
                                string calcString = "";
                                try
                                {
                                    calculatedFormula.Load();
                                    foreach (tblNominalAccounts calculatedFormulaData in calculatedFormula)
                                    {
                                        calcString += "'" + calculatedFormulaData.Nominal_ID + "' +";
                                    }
                                }
                                catch
                                {
                                    // The loop goes on after a failure, so later tags are still
                                    // expanded and any IDs gathered before the exception are still
                                    // emitted.
                                    MessageBox.Show("Calculation '" + formula + " is not valid!");
                                }

                                // Each ID is followed by " +", so cutting the last two characters
                                // leaves the list joined by plus signs without a trailing
                                // operator.
                                if (calcString.Length > 0)  // Remove last '+'
                                { calcString = calcString.Remove(calcString.Length - 2); }

                                returnData += calcString;
                            }
                            formulaTag = "";
                        }
                        else { formulaTag += ch; }

                    }

                }
            }
            return returnData;
        }

        /// <summary>
        /// Character state machine. A quote opens a tag to be looked up and # opens a tag to be
        /// zeroed. While inside a tag, whichever closing character arrives decides the outcome, not
        /// the one that opened it. Text outside tags goes into the result unchanged and is shown as
        /// one label per character.
        /// </summary>
        private string getBSFormulaValue(string formula)
        {
            char[] characters = formula.ToCharArray();
            string returnData = "";
            bool accountTagMatch = false;

            if (characters.Length > 0)
            {
                string accountTag = "";
                foreach (char ch in characters)
                {
                    if (accountTagMatch == false)
                    {
                        if (ch == '\'')
                        {
                            accountTagMatch = true;    // Found nominal account tag
                            accountTag = "";
                        }
                        else if (ch == '#')
                        {
                            // accountTag is already empty here, because every tag close resets it.
                            accountTagMatch = true; // Use 0 value
                        }
                        else
                        {
                            // Each control is docked Left and then brought to the front, so it
                            // docks after the earlier ones and the formula reads left to right in
                            // order.
                            returnData += ch;
                            // Add formula to layout
                            Label l = new Label();
                            l.Text = ch.ToString();
                            l.Dock = DockStyle.Left;
                            groupBox1.Controls.Add(l);
                            l.BringToFront();
                            l.AutoSize = true;

                        }
                    }
                    else if (ch == '\'') // End of account tag
                    {
                        accountTagMatch = false;

                        Session getValue = DevExpress.Xpo.Session.DefaultSession;
                        // The upper bound is the last second of asAtDate's day, so a 14:30 time
                        // still includes that whole day; there is no lower bound, which gives a
                        // running balance.
                        object calculatedValue = getValue.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Account_ID = @p0 AND Date <= @p1",
                            new QueryParameterCollection(new OperandValue(accountTag), new OperandValue(asAtDate.Date.AddHours(24).AddSeconds(-1))));

                        // The sum is wrapped in parentheses so its sign survives the surrounding
                        // operators, e.g. "-" followed by a total of -50 reads "-(-50)". A null
                        // result becomes a bare 0.
                        if (calculatedValue != null)
                        {
                            returnData += "(" + calculatedValue + ")";
                        }
                        else { returnData += "0"; }

                        // Add account ID to layout
                        LinkLabel l = new LinkLabel();
                        l.Text = accountTag.ToString();
                        l.Dock = DockStyle.Left;
                        groupBox1.Controls.Add(l);
                        l.BringToFront();
                        l.AutoSize = true;
                        // loadNominalTransactions later reads this link's Text as the account ID,
                        // so the text must stay exactly the tag.
                        l.LinkClicked += loadNominalTransactions;

                        // Accounts with no total or a zero total are drawn black; the others keep
                        // the default link colour.
                        if (calculatedValue == null || Convert.ToDouble(calculatedValue) == 0)
                        {l.LinkColor = Color.Black;}

                        //Add description tooltip

                        bool doNotShowForm;
                        // The account description becomes the link's hover tooltip.
                        string accountDescription = Common.getNominalDescription(accountTag.ToString(), out doNotShowForm);

                        toolTip1.SetToolTip(l, accountDescription);

                        accountTag = "";
                    }
                    else if (ch == '#')
                    {   // Continue dropping chars 
                        // A tag closed by # adds 0 to the result and shows as a plain, unclickable
                        // label, so its transactions cannot be opened.
                        accountTagMatch = false;
                        returnData += "0";
                        // Add formula to layout
                        Label l = new Label();
                        l.Text = "#" + accountTag.ToString();
                        l.Dock = DockStyle.Left;
                        groupBox1.Controls.Add(l);
                        l.BringToFront();
                        l.AutoSize = true;
                        accountTag = "";
                    }
                    else { accountTag += ch; }
                }
            }

            return returnData;
        }

        /// <summary>
        /// Same parsing and layout as getBSFormulaValue, but each total covers dateLow from
        /// midnight through dateHigh up to 23:59:59. For example, a dateLow at 09:00 still includes
        /// that morning.
        /// </summary>
        private string getPLFormulaValue(string formula, DateTime dateLow, DateTime dateHigh)
        {
            char[] characters = formula.ToCharArray();
            string returnData = "";
            bool accountTagMatch = false;

            if (characters.Length > 0)
            {
                string accountTag = "";
                foreach (char ch in characters)
                {
                    if (accountTagMatch == false)
                    {
                        if (ch == '\'')
                        {
                            accountTagMatch = true;    // Found nominal account tag
                            accountTag = "";
                        }
                        else if (ch == '#')
                        {
                            accountTagMatch = true; // Use 0 value
                        }
                        else
                        {
                            returnData += ch;
                            // Add formula to layout
                            Label l = new Label();
                            l.Text = ch.ToString();
                            l.Dock = DockStyle.Left;
                            groupBox1.Controls.Add(l);
                            l.BringToFront();
                            l.AutoSize = true;

                        }
                    }
                    else if (ch == '\'') // End of account tag
                    {
                        accountTagMatch = false;

                        Session getValue = DevExpress.Xpo.Session.DefaultSession;
                        // Both bounds are truncated to whole days before the end bound is pushed
                        // to the day's last second, so the time parts that come in are ignored.
                        object calculatedValue = getValue.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Account_ID = @p0 AND Date >= @p1 AND Date <= @p2",
                            new QueryParameterCollection(new OperandValue(accountTag), new OperandValue(dateLow.Date), new OperandValue(dateHigh.Date.AddHours(24).AddSeconds(-1))));

                        if (calculatedValue != null)
                        {
                            returnData += "(" + calculatedValue + ")";
                        }
                        else { returnData += "0"; }

                        // Add account ID to layout
                        LinkLabel l = new LinkLabel();
                        l.Text = accountTag.ToString();
                        l.Dock = DockStyle.Left;
                        groupBox1.Controls.Add(l);
                        l.BringToFront();
                        l.AutoSize = true;
                        l.LinkClicked += loadNominalTransactions;

                        if (calculatedValue == null || Convert.ToDouble(calculatedValue) == 0)
                        { l.LinkColor = Color.Black; }

                        //Add description tooltip

                        bool doNotShowForm;
                        string accountDescription = Common.getNominalDescription(accountTag.ToString(), out doNotShowForm);

                        toolTip1.SetToolTip(l, accountDescription);

                        accountTag = "";
                    }
                    else if (ch == '#')
                    {   // Continue dropping chars 
                        accountTagMatch = false;
                        returnData += "0";
                        // Add formula to layout
                        Label l = new Label();
                        l.Text = "#" + accountTag.ToString();
                        l.Dock = DockStyle.Left;
                        groupBox1.Controls.Add(l);
                        l.BringToFront();
                        l.AutoSize = true;
                        accountTag = "";
                    }
                    else { accountTag += ch; }
                }
            }

            return returnData;
        }

        /// <summary>
        /// Shows every transaction behind the clicked account link, using the same date window as
        /// its total: from a fixed early date up to asAtDate in balance sheet mode, otherwise
        /// fromDate to toDate.
        /// </summary>
        private void loadNominalTransactions(object sender, EventArgs e)
        {
            dtNominalTransactions.Rows.Clear();

            string nominalAccountID = ((LinkLabel)sender).Text;

            if (balanceSheet == true)
            {
                fromDate = new DateTime(1900, 1, 1);
                toDate = asAtDate;
            }

            // Moves toDate to 23:59:59 of its day so the last day is included; the new value is
            // written back to the field.
            toDate = toDate.Date.AddDays(1).AddSeconds(-1);
            dtNominalTransactions.Rows.Clear();

            // A separate Session on the default connection string loads the rows and resolves
            // company names, and it is disposed only after the loop has finished with it.
            Session nominalTransactions_Session = new Session();
            nominalTransactions_Session.ConnectionString = XpoDefault.ConnectionString;
            XPCollection<tblNominalTransactions> nominalTransaction_Collection = new XPCollection<tblNominalTransactions>
                (nominalTransactions_Session);
            nominalTransaction_Collection.Criteria = CriteriaOperator.Parse(
                "Account_ID = ? And Date >= ? AND Date <= ?",
                nominalAccountID, fromDate.Date, toDate);

            using (nominalTransaction_Collection)
            {

                nominalTransaction_Collection.Load();

                foreach (tblNominalTransactions nominalTransaction_Data in nominalTransaction_Collection)
                {
                    DataRow newRecord = dtNominalTransactions.NewRow();

                    newRecord["No"] = nominalTransaction_Data.ID;

                    newRecord["Account_ID"] = nominalTransaction_Data.Account_ID;
                    newRecord["CCP"] = nominalTransaction_Data.Company_Contact_Personnel;

                    // A non-zero ID means the name is looked up according to the CCP kind. A zero
                    // ID falls back to the stored CCP_Name. An unknown kind, or a company that is
                    // not found, leaves Name empty.
                    if (nominalTransaction_Data.Company_Contact_Personnel_ID != 0)
                    {
                        if (nominalTransaction_Data.Company_Contact_Personnel == "Company")
                        {
                            tblCompanies tblCompanies_Data = nominalTransactions_Session.GetObjectByKey<tblCompanies>(nominalTransaction_Data.Company_Contact_Personnel_ID, true);
                            if (tblCompanies_Data != null)
                            {
                                newRecord["Name"] = tblCompanies_Data.Company_Name;
                            }
                        }
                        else if (nominalTransaction_Data.Company_Contact_Personnel == "Contact")
                        {
                            newRecord["Name"] = Common.getFormattedContactName(nominalTransaction_Data.Company_Contact_Personnel_ID, false, null, "");
                        }
                        else if (nominalTransaction_Data.Company_Contact_Personnel == "Personnel")
                        {
                            newRecord["Name"] = Common.getFormattedPersonnelName(nominalTransaction_Data.Company_Contact_Personnel_ID, false);
                        }
                    }
                    else
                    {
                        newRecord["Name"] = nominalTransaction_Data.CCP_Name;
                    }

                    newRecord["Type"] = nominalTransaction_Data.Type;
                    newRecord["Reference"] = nominalTransaction_Data.Reference;
                    // The short date string is converted back to DateTime by the typed Date
                    // column, which drops the time part.
                    newRecord["Date"] = nominalTransaction_Data.Date.ToShortDateString();
                    newRecord["Description"] = nominalTransaction_Data.Description;

                    // Positive values go to Debit and zero or negative values go to Credit as
                    // positive amounts, so -25 shows as Credit 25 and 0 as Credit 0. The unused
                    // column stays null.
                    if (nominalTransaction_Data.Value > 0)
                    {
                        newRecord["Debit"] = nominalTransaction_Data.Value;
                    }
                    else
                    {
                        newRecord["Credit"] = nominalTransaction_Data.Value * -1;
                    }

                    newRecord["Purchase_Order_ID"] = nominalTransaction_Data.Purchase_Order_ID;
                    dtNominalTransactions.Rows.Add(newRecord);
                }
            }

            nominalTransactions_Session.Dispose();

            // Binding happens after the table is filled, and colorLines must run after binding
            // because it walks the grid rows.
            dataGridView1.DataSource = dtNominalTransactions;
            colorLines();
        }

        /// <summary>
        /// A row whose Debit cell is null prints as an empty string and is coloured blue, so
        /// zero-value rows, which were put in Credit, are blue as well.
        /// </summary>
        private void colorLines()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells["nlDebit"].Value.ToString() != "")
                {
                    row.DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else { row.DefaultCellStyle.BackColor = Color.LightBlue; }
            }
        }

    }
}

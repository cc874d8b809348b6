/*
 * Builds a trial balance for the date range chosen in an embedded period selector. It shows one
 * grid row per nominal account, plus a synthetic row that carries the summed profit-and-loss
 * opening movements. loadNominalRecords fills dtNominalAccounts with four SQL sums per account,
 * sorts the table, binds it to the grid and then calls calcTotals, which reads the bound grid rows
 * back to fill and colour the totals boxes. The export, print, drill-down and year-end actions all
 * work from the last loaded table or grid and from the selector's current dates, so a load should
 * come first. The shown and loading flags gate when a load may run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using NORNEREN.frmReporting;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting
{
    public partial class ucTrialBalance : UserControl
    {
        /// <summary>
        /// Places the period selector inside the Date Range group box and routes its
        /// updateRequested event to the Load button's handler, then defines the table columns. The
        /// six money columns are typed double so the grid's N2 format can apply to them; the other
        /// columns default to string.
        /// </summary>
        public ucTrialBalance()
        {
            InitializeComponent();
         
            ps.Left = 3;
            ps.Top = 12;
            groupBox3.Controls.Add(ps);
            ps.updateRequested += btnLoad_Click;

            dtNominalAccounts.Columns.Add("Nominal_ID");

            dtNominalAccounts.Columns.Add("Type");
            dtNominalAccounts.Columns.Add("Description");
            dtNominalAccounts.Columns.Add("Account_Type");
            dtNominalAccounts.Columns.Add("Bank_Account");
            dtNominalAccounts.Columns.Add("Petty_Cash");
            dtNominalAccounts.Columns.Add("Commonly_Used");
            dtNominalAccounts.Columns.Add("Debit_Opening_Balance", typeof(double));
            dtNominalAccounts.Columns.Add("Credit_Opening_Balance", typeof(double));
            dtNominalAccounts.Columns.Add("Debit_Movements", typeof(double));
            dtNominalAccounts.Columns.Add("Credit_Movements", typeof(double));
            dtNominalAccounts.Columns.Add("Debit_Closing_Balance", typeof(double));
            dtNominalAccounts.Columns.Add("Credit_Closing_Balance", typeof(double));

            // With auto-generation off, the grid keeps only its designer columns, which bind by
            // DataPropertyName. The Bank_Account, Petty_Cash and Commonly_Used values feed only
            // the hidden check box columns.
            dgvNominalAccounts.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Holds the session created on each load to read the account list; the balance queries go
        /// through Session.DefaultSession instead.
        /// </summary>
        Session newSession;
        /// <summary>
        /// Set by the Load event. Until then btnLoad_Click, and so the selector's updateRequested,
        /// does nothing.
        /// </summary>
        bool shown;
        /// <summary>
        /// True while loadNominalRecords runs, so a re-entry through DoEvents returns at once.
        /// </summary>
        bool loading;

        /// <summary>
        /// Replaced on each load by its sorted copy, so after a load this reference matches the
        /// grid's DataSource. The exports briefly add a totals row here.
        /// </summary>
        DataTable dtNominalAccounts = new DataTable();

        /// <summary>
        /// Supplies dtpFrom, dtpTo and cmbAccountingYear, which every action reads at the time it
        /// runs rather than caching them.
        /// </summary>
        Common_Code.ucPeriodSelector ps = new Common_Code.ucPeriodSelector();

        private void ucSalesLedger_Load(object sender, EventArgs e)
        {
            shown = true;
        }

        /// <summary>
        /// Rebuilds the whole table. It clears it, adds a row per account, appends the PLValue row,
        /// sorts, rebinds and recomputes the totals. A failing query does not stop the loop; only
        /// the last error message is shown, after the load ends.
        /// </summary>
        private void loadNominalRecords()
        {
            if (loading)
            {
                return;
            }
            loading = true;
            lblLoading.Visible = true;
            lblLoading.Text = "Loading, Please Wait...";
            // DoEvents lets the label paint before the slow per-account work starts.
            Application.DoEvents();

            // The grid is unbound before the rows are cleared, so the DoEvents calls in the loop
            // never repaint it from a half-built table.
            dgvNominalAccounts.DataSource = null;
            btnLoad.Enabled = false;

            Application.DoEvents();

            newSession = new Session();
            newSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            // All accounts are loaded at once, so Count is known for the progress text.
            var nominalAccounts = new DevExpress.Xpo.XPCollection<Database_Objects.tblNominalAccounts>(newSession);
            nominalAccounts.Load();

            dtNominalAccounts.Rows.Clear();

            // Running total of the pre-range movements of P accounts, which are kept out of each
            // account's own opening balance.
            double plValue = 0;
            // The last failed balance query, reported once the load ends.
            string queryError = null;

            int recordCount = 0;

            foreach (Database_Objects.tblNominalAccounts tn in nominalAccounts)
            {
                recordCount++;

                // DoEvents is called on every record so the progress text updates. It also lets
                // other UI events run mid-load, so any reload requested before the end is
                // ignored to prevent a nested reload.
                lblLoading.Text = $"Loading Record {recordCount}/{nominalAccounts.Count}, Please Wait...";
                Application.DoEvents();

                DataRow dr = dtNominalAccounts.NewRow();

                dr["Nominal_ID"] = tn.Nominal_ID;

                dr["Type"] = tn.Type;
                dr["Description"] = tn.Description;
                dr["Account_Type"] = tn.Account_Type;
                dr["Bank_Account"] = tn.Bank_Account;
                dr["Petty_Cash"] = tn.Petty_Cash;
                dr["Commonly_Used"] = tn.Commonly_Used;

                //Opening Balance Calc
                double openingBalance = 0;
                double openingMovement = 0;
                try
                {
                    // Sums every non-ignored transaction dated strictly before the From date. When
                    // no rows match, SUM returns NULL, the parse fails and the value stays 0; a
                    // failing query also leaves 0 and is reported once the load ends.
                    double.TryParse(Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID ='" 
                        + tn.Nominal_ID.Replace("'", "''") + "' AND Date < '" + SqlDate.For(ps.dtpFrom.Value.Date) + "'")
                            ?.ToString(), out openingMovement);
                }
                catch (Exception ex)
                {
                    queryError = ex.Message;
                }

                // Only non-P accounts carry an opening balance, made of the stored Opening_Balance
                // plus everything posted before From. Example: Opening_Balance 100 and earlier
                // postings of -30 give 70. A P account's earlier movements go into plValue and its
                // own opening stays 0, so its closing is just the range's net.
                if (tn.Account_Type != "P")
                {
                    openingBalance = tn.Opening_Balance + openingMovement;
                }
                else
                {
                    plValue += openingMovement;
                }

                // A positive net goes to the debit column; anything else, zero included, goes
                // negated to the credit column, so at most one side is nonzero. Example: -250
                // becomes Cr 250 and Dr 0.
                if (openingBalance > 0)
                {
                    dr["Debit_Opening_Balance"] = openingBalance;
                    dr["Credit_Opening_Balance"] = 0;
                }
                else
                {
                    dr["Debit_Opening_Balance"] = 0;
                    dr["Credit_Opening_Balance"] = openingBalance * -1;
                }

                // Both movement cells start at 0 because each of the two queries below writes only
                // one of them.
                dr["Debit_Movements"] = 0;
                dr["Credit_Movements"] = 0;

                //Debit_Movements
                double movement = 0;

                // Sums the positive postings with both From and To dates inclusive. The result is
                // zero or more, so a nonzero sum lands in Debit_Movements and zero writes
                // Credit_Movements 0.
                try
                {
                    double.TryParse(Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID ='" + tn.Nominal_ID.Replace("'", "''")
                        + "' AND Date >= '" + SqlDate.For(ps.dtpFrom.Value.Date) + "' AND Date <= '" + SqlDate.For(ps.dtpTo.Value.Date) + "' AND Value > 0")
                        ?.ToString(), out movement);
                }
                catch (Exception ex)
                {
                    queryError = ex.Message;
                }

                if (movement > 0)
                {
                    dr["Debit_Movements"] = movement;
                }
                else
                {
                    dr["Credit_Movements"] = movement * -1;
                }

                //Credit_Movements
                movement = 0;

                // movement is reset before each query because a thrown query skips TryParse and
                // would otherwise keep the previous sum. This sum of negative postings is zero or
                // less, so it always takes the else branch and stores its magnitude: -20 gives Cr
                // 20.
                try
                {
                    double.TryParse(Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID ='" + tn.Nominal_ID.Replace("'", "''")
                        + "' AND Date >= '" + SqlDate.For(ps.dtpFrom.Value.Date) + "' AND Date <= '" + SqlDate.For(ps.dtpTo.Value.Date) + "' AND Value < 0")
                        ?.ToString(), out movement);
                }
                catch (Exception ex)
                {
                    queryError = ex.Message;
                }

                if (movement > 0)
                {
                    dr["Debit_Movements"] = movement;
                }
                else
                {
                    dr["Credit_Movements"] = movement * -1;
                }

                // Reset again for the same reason before the closing query.
                movement = 0;
                //Closing

                try
                {
                    // Net of all postings in the range, both signs; it equals Dr movements minus
                    // Cr movements when every query succeeds.
                    double.TryParse(Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID ='" + tn.Nominal_ID.Replace("'", "''") + "' AND Date >= '" + SqlDate.For(ps.dtpFrom.Value.Date) + "' AND Date <= '" + SqlDate.For(ps.dtpTo.Value.Date) + "'")
                        ?.ToString(), out movement);
                }
                catch (Exception ex)
                {
                    queryError = ex.Message;
                }

                // Closing is the opening plus the range's net and is split by sign like the
                // opening. Example: an opening of 70 with Dr 50 and Cr 20 gives a net of 30 and a
                // debit closing of 100.
                if (openingBalance + movement > 0)
                {
                    dr["Debit_Closing_Balance"] = openingBalance + movement;
                    dr["Credit_Closing_Balance"] = 0;
                }
                else
                {
                    dr["Debit_Closing_Balance"] = 0;
                    dr["Credit_Closing_Balance"] = (openingBalance + movement) * -1;
                }

                dtNominalAccounts.Rows.Add(dr);
            }

            // The synthetic row keeps the P accounts' earlier movements in the trial balance, and
            // Account_Type O sorts it among the O accounts. Its movement cells stay DBNull, which
            // calcTotals reads as 0 and the year-end code checks for.
            DataRow drPl = dtNominalAccounts.NewRow();
            drPl["Nominal_ID"] = "PLValue";
            drPl["Type"] = "SUM";
            drPl["Account_Type"] = "O";
            drPl["Description"] = "Sum of PL Opening Balance Values";

            // plValue fills both opening and closing, since this row has no movements in the
            // range.
            if (plValue > 0)
            {

                drPl["Debit_Opening_Balance"] = plValue;
                drPl["Credit_Opening_Balance"] = 0;
                drPl["Debit_Closing_Balance"] = plValue;
                drPl["Credit_Closing_Balance"] = 0;
            }
            else
            {
                drPl["Debit_Opening_Balance"] = 0;
                drPl["Credit_Opening_Balance"] = plValue * -1;
                drPl["Debit_Closing_Balance"] = 0;
                drPl["Credit_Closing_Balance"] = plValue * -1;
            }

            dtNominalAccounts.Rows.Add(drPl);

            // The sort compares text, so a Nominal_ID of 100 comes before 20. ToTable then builds
            // a new table in that order, which replaces the field.
            DataView dv = dtNominalAccounts.DefaultView;
            dv.Sort = "Account_Type, Nominal_ID ASC";

            dtNominalAccounts = dv.ToTable();

            dgvNominalAccounts.DataSource = dtNominalAccounts;

            // calcTotals reads the grid rather than the table, so it must run after binding.
            calcTotals();

            btnLoad.Enabled = true;
            loading = false;

            lblLoading.Visible = false;

            if (queryError != null)
            {
                MessageBox.Show("Some balances could not be read, so this trial balance is not complete." + Environment.NewLine + Environment.NewLine + queryError, "Trial Balance");
            }
        }

        /// <summary>
        /// Sums the six money cells over every grid row, the PLValue row included, rounds each sum
        /// to 2 places and shows it. Each difference box turns red when its credit and debit totals
        /// do not match.
        /// </summary>
        private void calcTotals()
        {
            double dOpenTotal = 0;
            double crOpenTotal = 0;
            double dClosedTotal = 0;
            double crClosedTotal = 0;
            double dMovementsTotal = 0;
            double crMovementsTotal = 0;

            foreach (DataGridViewRow dr in dgvNominalAccounts.Rows)
            {
                double crOpen;
                double dOpen;
                double crMove;
                double dMove;
                double crClosed;
                double dClosed;

                // A DBNull cell gives an empty string, so the parse fails and leaves 0; this
                // covers the PLValue row's movement cells.
                double.TryParse(dr.Cells["Credit_Opening_Balance"].Value.ToString(), out crOpen);
                double.TryParse(dr.Cells["Debit_Opening_Balance"].Value.ToString(), out dOpen);
                double.TryParse(dr.Cells["Credit_Movements"].Value.ToString(), out crMove);
                double.TryParse(dr.Cells["Debit_Movements"].Value.ToString(), out dMove);
                double.TryParse(dr.Cells["Credit_Closing_Balance"].Value.ToString(), out crClosed);
                double.TryParse(dr.Cells["Debit_Closing_Balance"].Value.ToString(), out dClosed);

                // dOpenTotal collects the credit openings and crOpenTotal the debit openings. Each
                // is written to the matching Credit or Debit box below, so the totals shown line
                // up with their columns.
                dOpenTotal = dOpenTotal + crOpen;
                crOpenTotal = crOpenTotal + dOpen;
                crClosedTotal = crClosedTotal + crClosed;
                dClosedTotal = dClosedTotal + dClosed;
                crMovementsTotal = crMovementsTotal + crMove;
                dMovementsTotal = dMovementsTotal + dMove;
            }

            // Rounding to 2 places before comparing keeps sub-penny floating-point residue out of
            // the red check.
            dOpenTotal = Math.Round(dOpenTotal, 2, MidpointRounding.AwayFromZero);
            crOpenTotal = Math.Round(crOpenTotal, 2, MidpointRounding.AwayFromZero);
            crClosedTotal = Math.Round(crClosedTotal, 2, MidpointRounding.AwayFromZero);
            dClosedTotal = Math.Round(dClosedTotal, 2, MidpointRounding.AwayFromZero);
            dMovementsTotal = Math.Round(dMovementsTotal, 2, MidpointRounding.AwayFromZero);
            crMovementsTotal = Math.Round(crMovementsTotal, 2, MidpointRounding.AwayFromZero);

            txtCreditOpeningBalanceTotal.Text = dOpenTotal.ToString("N2");
            txtDebitOpeningBalanceTotal.Text = crOpenTotal.ToString("N2");
            // Every difference is credits minus debits. Example: Dr 1,000.00 and Cr 999.50 show
            // -0.50 in red.
            txtOpeningBalanceDifference.Text = (dOpenTotal - crOpenTotal).ToString("N2");

            if ((dOpenTotal - crOpenTotal) != 0)
            {
                txtOpeningBalanceDifference.BackColor = Color.Red;
            }
            else
            {
                txtOpeningBalanceDifference.BackColor = Color.White;
            }

            txtCreditMovementsTotal.Text = crMovementsTotal.ToString("N2");
            txtDebitMovementsTotal.Text = dMovementsTotal.ToString("N2");
            txtMovementsDifference.Text = (crMovementsTotal - dMovementsTotal).ToString("N2");

            if ((dMovementsTotal - crMovementsTotal) != 0)
            {
                txtMovementsDifference.BackColor = Color.Red;
            }
            else
            {
                txtMovementsDifference.BackColor = Color.White;
            }

            txtCreditClosingBalanceTotal.Text = crClosedTotal.ToString("N2");
            txtDebitClosingBalanceTotal.Text = dClosedTotal.ToString("N2");
            txtClosingBalanceDifference.Text = (crClosedTotal - dClosedTotal).ToString("N2");

            if ((dClosedTotal - crClosedTotal) != 0)
            {
                txtClosingBalanceDifference.BackColor = Color.Red;
            }
            else
            {
                txtClosingBalanceDifference.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Reloads without the shown check that btnLoad_Click applies; the loading flag still stops
        /// a nested run.
        /// </summary>
        private void dtpAsAt_ValueChanged(object sender, EventArgs e)
        {
            loadNominalRecords();
        }

        private void dgvNominalAccounts_Resize(object sender, EventArgs e)
        {
        }

        private void setTotalsLocation()
        {
        }

        /// <summary>
        /// setTotalsLocation is empty; the totals panel is placed by the grid's Paint handler
        /// instead.
        /// </summary>
        private void dgvNominalAccounts_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            setTotalsLocation();
        }

        private void cmbAccountingYear_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void pnlTop_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shared by the Load button and the selector's updateRequested event.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (shown == true)
            {
                loadNominalRecords();
            }
        }

        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void btnExportToCSV_Click(object sender, EventArgs e)
        {

            DataRow dr = dtNominalAccounts.NewRow();

            dr["Description"] = "Totals:";
            dr["Debit_Opening_Balance"] = Convert.ToDouble(txtDebitOpeningBalanceTotal.Text);
            dr["Credit_Opening_Balance"] = Convert.ToDouble(txtCreditOpeningBalanceTotal.Text);
            dr["Debit_Movements"] = Convert.ToDouble(txtDebitMovementsTotal.Text);
            dr["Credit_Movements"] = Convert.ToDouble(txtCreditMovementsTotal.Text);
            dr["Debit_Closing_Balance"] = Convert.ToDouble(txtDebitClosingBalanceTotal.Text);
            dr["Credit_Closing_Balance"] = Convert.ToDouble(txtCreditClosingBalanceTotal.Text);

            dtNominalAccounts.Rows.Add(dr);

            GridExport.ToExcel(dgvNominalAccounts, "Trial Balance");

            dtNominalAccounts.Rows.Remove(dr);
        }

        /// <summary>
        /// Writes a bold header block, then the grid as HTML with the same temporary Totals row, in
        /// UTF-16. The file is closed before it is opened, so the viewer sees the complete content.
        /// The fixed file name in the per-user app data folder means each export overwrites the
        /// last.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            StreamWriter sw = new StreamWriter(Application.LocalUserAppDataPath + "\\TBOutput1.html", false, Encoding.Unicode);

            sw.WriteLine("<HEAD>");
            sw.WriteLine("</HEAD>");

            sw.WriteLine("<BODY>");

            sw.WriteLine("<b>" + frmShell.companyDisplayName + "<br />");
            sw.WriteLine("Trial Balance</br>");
            sw.WriteLine("Year: " + ps.cmbAccountingYear.Text + "</br>");
            sw.WriteLine("Date From: " + ps.dtpFrom.Value.Date.ToShortDateString() + "</br>");
            sw.WriteLine("Date To: " + ps.dtpTo.Value.Date.ToShortDateString() + "</b></br>");

            sw.WriteLine("</br>");
            DataRow dr = dtNominalAccounts.NewRow();

            dr["Description"] = "Totals:";
            dr["Debit_Opening_Balance"] = Convert.ToDouble(txtDebitOpeningBalanceTotal.Text);
            dr["Credit_Opening_Balance"] = Convert.ToDouble(txtCreditOpeningBalanceTotal.Text);
            dr["Debit_Movements"] = Convert.ToDouble(txtDebitMovementsTotal.Text);
            dr["Credit_Movements"] = Convert.ToDouble(txtCreditMovementsTotal.Text);
            dr["Debit_Closing_Balance"] = Convert.ToDouble(txtDebitClosingBalanceTotal.Text);
            dr["Credit_Closing_Balance"] = Convert.ToDouble(txtCreditClosingBalanceTotal.Text);

            dtNominalAccounts.Rows.Add(dr);

            sw.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvNominalAccounts, "", "", false));
            dtNominalAccounts.Rows.Remove(dr);

            sw.WriteLine("</body></html>");

            sw.Close();

            Process.Start(Application.LocalUserAppDataPath + "\\TBOutput1.html");
        }

        private void btnPrintDetails_Click(object sender, EventArgs e)
        {
            Guid guid = Guid.NewGuid();

            foreach (DataGridViewRow dr in dgvNominalAccounts.Rows)
            {
                Database_Objects.tblPrintDataTrialBalanceReport pd = new Database_Objects.tblPrintDataTrialBalanceReport()
                {
                    Print_ID = guid.ToString(),
                    Credit_Opening_Balance = Convert.ToDouble(dr.Cells["Credit_Opening_Balance"].Value),
                    Credit_Closing_Balance = Convert.ToDouble(dr.Cells["Credit_Closing_Balance"].Value),
                    Debit_Opening_Balance = Convert.ToDouble(dr.Cells["Debit_Opening_Balance"].Value),
                    Debit_Closing_Balance = Convert.ToDouble(dr.Cells["Debit_Closing_Balance"].Value),
                    Account_ID = dr.Cells["nNominal_ID"].Value.ToString()
                };

                pd.Save();
            }

            string sqlReport = @"\CrystalReportTrialBalance.rpt";

            // Both range ends go in as Crystal date(year, month, day) calls built from the
            // selector's date parts, and both bounds are inclusive.
            string AdditionalSearchCriteria = "{tblPrintDataTrialBalanceReport.Print_ID} = '" + guid.ToString()
                + "' AND {tblNominalTransactions.Value} <> 0 AND not({tblNominalTransactions.Reference} LIKE " + "'URA/*'" + ") AND not ({tblNominalTransactions.Reference} LIKE " + "'UPA/*'" + ") AND {tblNominalTransactions.Date} >=  date("
                + ps.dtpFrom.Value.Date.Year.ToString() + "," + ps.dtpFrom.Value.Date.Month.ToString() + "," + ps.dtpFrom.Value.Date.Day.ToString() + ") " +
                " AND {tblNominalTransactions.Date} <=  date(" + ps.dtpTo.Value.Date.Year.ToString() + "," + ps.dtpTo.Value.Date.Month.ToString()
                + "," + ps.dtpTo.Value.Date.Day.ToString() + ")";

            frmReportViewer frm = new frmReportViewer(sqlReport, AdditionalSearchCriteria, "Trial Balance",
                NORNEREN.frmShell.companyDisplayName, "Not Used", "Not Used", "Not Used", "Not Used", "Not Used")
            {
                useDateRange = true,
                date1 = ps.dtpFrom.Value,
                date2 = ps.dtpTo.Value
            };

            frm.ShowDialog();
            // ShowDialog does not dispose the form on close, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Header clicks have a row index of -1 and are ignored. A double-click opens a drill-down
        /// for that row's account ID and the selector range: the credit movements column passes
        /// true, the debit one false, and the Account ID column opens the nominal ledger popup. On
        /// the synthetic row the ID passed is PLValue.
        /// </summary>
        private void dgvNominalAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == dgvNominalAccounts.Columns["Credit_Movements"].Index)
            {
                frmTrialBalanceMovementTransactions ftbm = new frmTrialBalanceMovementTransactions(dgvNominalAccounts.Rows[e.RowIndex].Cells["nNominal_ID"].Value.ToString(),
                    ps.dtpFrom.Value, ps.dtpTo.Value, true);
                ftbm.ShowDialog();
            }

            if (e.ColumnIndex == dgvNominalAccounts.Columns["Debit_Movements"].Index)
            {
                frmTrialBalanceMovementTransactions ftbm = new frmTrialBalanceMovementTransactions(dgvNominalAccounts.Rows[e.RowIndex].Cells["nNominal_ID"].Value.ToString(),
                    ps.dtpFrom.Value, ps.dtpTo.Value, false);
                ftbm.ShowDialog();
            }

            if (e.ColumnIndex == dgvNominalAccounts.Columns[nNominal_ID.Name].Index)
            {
                frmNominalLedgerAsPopup nl = new frmNominalLedgerAsPopup(dgvNominalAccounts.Rows[e.RowIndex].Cells["nNominal_ID"].Value.ToString(), ps.dtpFrom.Value, ps.dtpTo.Value);
                nl.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the year-end file chooser with the range locked to the selector's dates, then acts
        /// on its selectedYEFID however the dialog was closed: 0 creates a new file, anything else
        /// updates that file. The figures come from dtNominalAccounts as last loaded, so the chosen
        /// range should be loaded first.
        /// </summary>
        private void btnCreateYearEndFile_Click(object sender, EventArgs e)
        {
            NORNEREN.frmReporting.frmYearEndFiles f = new frmYearEndFiles(true)
            {
                dateLocked = true,
                startDate = ps.dtpFrom.Value.Date,
                endDate = ps.dtpTo.Value.Date
            };
            f.ShowDialog();

            // A local session, separate from the field of the same name, handles every read and
            // save here and is disposed by the using block.
            Session newSession = new Session();
            newSession.ConnectionString = XpoDefault.ConnectionString;

            int yefID = 0;

            using (newSession)
            {
                if (f.selectedYEFID == 0)
                {
                    //Create a new one
                    Database_Objects.tblYearEndFileHeaders yef = new Database_Objects.tblYearEndFileHeaders(newSession);
                    yef.Created_By = Convert.ToInt32(NORNEREN.frmShell.User_ID);
                    yef.Created_On = DateTime.Now;
                    yef.Start_Date = ps.dtpFrom.Value.Date;
                    yef.End_Date = ps.dtpTo.Value.Date;
                    yef.Save();

                    foreach (DataRow dr in dtNominalAccounts.Rows)
                    {
                        // Figures are net and signed: Dr 0 with Cr 250 stores -250. Only the
                        // opening and closing values are saved; the movements just decide whether
                        // a line is worth writing. The PLValue row's movements are DBNull, hence
                        // those checks.
                        double openingBalance = Convert.ToDouble(dr["Debit_Opening_Balance"]) - Convert.ToDouble(dr["Credit_Opening_Balance"]);
                        double closingBalance = Convert.ToDouble(dr["Debit_Closing_Balance"]) - Convert.ToDouble(dr["Credit_Closing_Balance"]);
                        double debitMovements = dr["Debit_Movements"] != DBNull.Value ? Convert.ToDouble(dr["Debit_Movements"]) : 0;
                        double creditMovements = dr["Credit_Movements"] != DBNull.Value ? Convert.ToDouble(dr["Credit_Movements"]) : 0;

                        // Accounts whose four values are all zero get no line, and rows whose Type
                        // is FOOOO are skipped too.
                        if (openingBalance != 0 || closingBalance != 0 || debitMovements != 0 || creditMovements != 0)
                        {
                            if (dr["Type"].ToString() != "FOOOO")
                            {
                                new Database_Objects.tblYearEndFileDetails(newSession)
                                {
                                    YEF_ID = yef.YEF_ID,
                                    Opening_Balance = Math.Round(openingBalance, 2, MidpointRounding.AwayFromZero),
                                    Closing_Balance = Math.Round(closingBalance, 2, MidpointRounding.AwayFromZero),
                                    Account_Group = dr["Type"].ToString(),
                                    Nominal_Code = dr["Nominal_ID"].ToString(),
                                    Notes = ""
                                }.Save();
                            }
                        }
                    }
                    // Only a Yes sets yefID, which opens the file after the session has been
                    // disposed.
                    if (MessageBox.Show("Year End File created, open it now?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        yefID = yef.YEF_ID;
                    }
                }

                else
                {
                    foreach (DataRow dr in dtNominalAccounts.Rows)
                    {
                        double openingBalance = Convert.ToDouble(dr["Debit_Opening_Balance"]) - Convert.ToDouble(dr["Credit_Opening_Balance"]);
                        double closingBalance = Convert.ToDouble(dr["Debit_Closing_Balance"]) - Convert.ToDouble(dr["Credit_Closing_Balance"]);
                        double debitMovements = dr["Debit_Movements"] != DBNull.Value ? Convert.ToDouble(dr["Debit_Movements"]) : 0;
                        double creditMovements = dr["Credit_Movements"] != DBNull.Value ? Convert.ToDouble(dr["Credit_Movements"]) : 0;

                        if (dr["Type"].ToString() != "FOOOO")
                        {
                            // Finds an existing line for this account by YEF_ID and Nominal_Code;
                            // if there are duplicates, only the first one found is updated.
                            object detailId = newSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblYearEndFileDetails WHERE YEF_ID = " + f.selectedYEFID.ToString()
                                + " AND Nominal_Code = '" + dr["Nominal_ID"].ToString().Replace("'", "''") + "'");
                            if (detailId != null)
                            {
                                Database_Objects.tblYearEndFileDetails yearEndDetail = newSession.GetObjectByKey<Database_Objects.tblYearEndFileDetails>((int)detailId);
                                // Changed balances overwrite the line, reset its checked fields
                                // and set Updated. An unchanged line only refreshes Account_Group
                                // and clears Updated, so among the accounts in the table, Updated
                                // marks exactly the lines whose figures moved.
                                if (yearEndDetail.Opening_Balance != Math.Round(openingBalance, 2, MidpointRounding.AwayFromZero) ||
                                    yearEndDetail.Closing_Balance != Math.Round(closingBalance, 2, MidpointRounding.AwayFromZero))
                                {
                                    yearEndDetail.Opening_Balance = Math.Round(openingBalance, 2, MidpointRounding.AwayFromZero);
                                    yearEndDetail.Closing_Balance = Math.Round(closingBalance, 2, MidpointRounding.AwayFromZero);
                                    yearEndDetail.Account_Group = dr["Type"].ToString();
                                    yearEndDetail.Checked_By = 0;
                                    yearEndDetail.Checked_On = new DateTime(1900, 1, 1);
                                    yearEndDetail.Updated = true;
                                    yearEndDetail.Save();
                                }

                                else
                                {
                                    yearEndDetail.Account_Group = dr["Type"].ToString();
                                    yearEndDetail.Updated = false;
                                    yearEndDetail.Save();
                                }
                            }
                            else
                            {
                                // A new line is added only for an account with some nonzero value.
                                // An existing line is kept and updated even when every value is
                                // now zero.
                                if (openingBalance != 0 || closingBalance != 0 || debitMovements != 0 || creditMovements != 0)
                                {
                                    new Database_Objects.tblYearEndFileDetails(newSession)
                                    {
                                        YEF_ID = f.selectedYEFID,
                                        Opening_Balance = Math.Round(openingBalance, 2, MidpointRounding.AwayFromZero),
                                        Closing_Balance = Math.Round(closingBalance, 2, MidpointRounding.AwayFromZero),
                                        Account_Group = dr["Type"].ToString(),
                                        Nominal_Code = dr["Nominal_ID"].ToString(),
                                        Notes = "",
                                        Updated = false
                                    }.Save();
                                }
                            }
                        }
                    }
                    if (MessageBox.Show("Year End File updated, open it now?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        yefID = f.selectedYEFID;
                    }
                }
            }

            if (yefID != 0)
            {
                frmYearEndFileDetails yfd = new frmYearEndFileDetails(yefID);
                yfd.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps the totals panel under the Dr Opening Bal. column. The debit opening box sits 15
        /// px into the panel, so a column starting at x 600 puts the panel at 590 and the box at
        /// 605. The other boxes are about 100 px apart, matching the default column width. If the
        /// column is out of view the rectangle is empty and the panel moves to -10.
        /// </summary>
        private void dgvNominalAccounts_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = dgvNominalAccounts.GetCellDisplayRectangle(dgvNominalAccounts.Columns[Debit_Opening_Balance.Name].Index, Debit_Opening_Balance.HeaderCell.RowIndex, true);
            panel1.Left = rect.X - 10;
        }
    }
}

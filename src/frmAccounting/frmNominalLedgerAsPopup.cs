/*
 * Builds a read-only ledger of one nominal account between two dates. It reads the non-ignored
 * postings in range, works out the balance brought forward from the account's opening balance plus
 * every earlier non-ignored posting, then adds Debit, Credit and running Balance columns to each
 * row in date order before binding the table to the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// The nominal ledger of one account for a date range (both dates inclusive): every
    /// non-ignored posting split into debit and credit, with the running balance from the
    /// account's balance at the start of the range (Opening_Balance plus earlier postings).
    /// </summary>
    public class frmNominalLedgerAsPopup : Form
    {
        public DataTable dtRecords = new DataTable();
        private DataGridView dgvLedger;
        private Label lblHeading;

        public frmNominalLedgerAsPopup(string nominalId, DateTime from, DateTime to)
        {
            InitializeComponent();
            Text = "Accounting - Nominal Ledger - " + nominalId;

            // Both bounds are passed without a time of day; ordering by ID after Date keeps
            // same-day postings in a fixed order for the running balance.
            Common.fillDataTable(dtRecords, "SELECT ID, Date, Type, Reference, CCP_Name, Description, Value FROM tblNominalTransactions " +
                "WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID = @Account AND Date >= @From AND Date <= @To ORDER BY Date, ID",
                new SqlParameter("@Account", nominalId), new SqlParameter("@From", from.Date), new SqlParameter("@To", to.Date));

            double balance = 0;
            DataTable dtOpening = new DataTable();
            // One scalar: the account's Opening_Balance plus all non-ignored postings dated before
            // the range, with each part 0 when nothing matches.
            Common.fillDataTable(dtOpening, "SELECT (SELECT ISNULL(SUM(Opening_Balance), 0) FROM tblNominalAccounts WHERE Nominal_ID = @Account) + " +
                "(SELECT ISNULL(SUM(Value), 0) FROM tblNominalTransactions WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID = @Account AND Date < @From)",
                new SqlParameter("@Account", nominalId), new SqlParameter("@From", from.Date));
            // The balance stays 0 when the query returns no row or NULL.
            if (dtOpening.Rows.Count > 0 && dtOpening.Rows[0][0] != DBNull.Value)
            {
                balance = Convert.ToDouble(dtOpening.Rows[0][0]);
            }
            lblHeading.Text = nominalId + "   " + from.ToShortDateString() + " to " + to.ToShortDateString() + "   Opening balance: " + balance.ToString("N2");

            dtRecords.Columns.Add("Debit", typeof(double));
            dtRecords.Columns.Add("Credit", typeof(double));
            dtRecords.Columns.Add("Balance", typeof(double));
            // A positive Value is a debit and a negative one a credit shown as a positive amount:
            // with an opening balance of 100, then +50 and -30, row one gets Debit 50 and Balance
            // 150, and row two gets Credit 30 and Balance 120.
            foreach (DataRow dr in dtRecords.Rows)
            {
                double value = dr["Value"] == DBNull.Value ? 0 : Convert.ToDouble(dr["Value"]);
                balance += value;
                dr["Debit"] = value > 0 ? value : 0;
                dr["Credit"] = value < 0 ? value * -1 : 0;
                // Only the stored balance figure is rounded; the running sum keeps full precision.
                dr["Balance"] = Math.Round(balance, 2, MidpointRounding.AwayFromZero);
            }
            dgvLedger.DataSource = dtRecords;
            // Value is hidden because Debit and Credit show the same amount split by sign.
            dgvLedger.Columns["Value"].Visible = false;
        }

        private void InitializeComponent()
        {
            this.dgvLedger = new DataGridView();
            this.lblHeading = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLedger)).BeginInit();
            this.SuspendLayout();
            this.lblHeading.Dock = DockStyle.Top;
            this.lblHeading.Height = 24;
            this.lblHeading.Name = "lblHeading";
            this.dgvLedger.Dock = DockStyle.Fill;
            this.dgvLedger.AllowUserToAddRows = false;
            this.dgvLedger.AllowUserToDeleteRows = false;
            this.dgvLedger.ReadOnly = true;
            this.dgvLedger.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLedger.Name = "dgvLedger";
            this.Controls.Add(this.dgvLedger);
            this.Controls.Add(this.lblHeading);
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmNominalLedgerAsPopup";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLedger)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

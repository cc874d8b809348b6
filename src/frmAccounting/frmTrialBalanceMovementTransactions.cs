/*
 * Lists the postings on one side of an account's movement for a date range and shows their total.
 * The credit flag picks Value below or above zero, so postings with a zero value appear on neither
 * side.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// The postings behind one movement cell of the trial balance: the account's non-ignored
    /// tblNominalTransactions dated from..to (both inclusive), the credit side (Value &lt; 0) or the
    /// debit side (Value &gt; 0), as ucTrialBalance sums them.
    /// </summary>
    public class frmTrialBalanceMovementTransactions : Form
    {
        public DataTable dtRecords = new DataTable();
        private DataGridView dgvTransactions;
        private Label lblTotal;

        public frmTrialBalanceMovementTransactions(string nominalId, DateTime from, DateTime to, bool credit)
        {
            InitializeComponent();
            Text = "Accounting - Trial Balance - " + nominalId + (credit ? " - Credit Movements " : " - Debit Movements ")
                + from.ToShortDateString() + " to " + to.ToShortDateString();

            // Ignored postings and postings outside the dates are left out; both bounds are passed
            // without a time of day.
            Common.fillDataTable(dtRecords, "SELECT ID, Date, Type, Reference, CCP_Name, Description, Value FROM tblNominalTransactions " +
                "WHERE (Ignore = 0 OR Ignore IS NULL) AND Account_ID = @Account AND Date >= @From AND Date <= @To AND " +
                (credit ? "Value < 0" : "Value > 0") + " ORDER BY Date, ID",
                new SqlParameter("@Account", nominalId), new SqlParameter("@From", from.Date), new SqlParameter("@To", to.Date));
            dgvTransactions.DataSource = dtRecords;

            double total = 0;
            // NULL values add nothing; on the credit side the sum is negative, so -40 and -60 give
            // -100 before the label shows it.
            foreach (DataRow dr in dtRecords.Rows)
            {
                if (dr["Value"] != DBNull.Value)
                {
                    total += Convert.ToDouble(dr["Value"]);
                }
            }
            // The trial balance shows credits as positive amounts, so the total is shown the same way.
            lblTotal.Text = "Total: " + Math.Abs(Math.Round(total, 2, MidpointRounding.AwayFromZero)).ToString("N2");
        }

        private void InitializeComponent()
        {
            this.dgvTransactions = new DataGridView();
            this.lblTotal = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
            this.SuspendLayout();
            this.dgvTransactions.Dock = DockStyle.Fill;
            this.dgvTransactions.AllowUserToAddRows = false;
            this.dgvTransactions.AllowUserToDeleteRows = false;
            this.dgvTransactions.ReadOnly = true;
            this.dgvTransactions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTransactions.Name = "dgvTransactions";
            this.lblTotal.Dock = DockStyle.Bottom;
            this.lblTotal.Height = 24;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTotal.Name = "lblTotal";
            this.Controls.Add(this.dgvTransactions);
            this.Controls.Add(this.lblTotal);
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmTrialBalanceMovementTransactions";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lists the nominal postings that share one reference, narrowed by default to one company, contact
 * or personnel record and optionally by a caller-supplied SQL condition, and shows their summed
 * value below the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// The nominal postings related to one reference: those of the same company / contact /
    /// personnel (unless excludeCompany) that also match the caller's additionalFilter, a SQL
    /// condition such as "Type = 'PI' AND Account_ID &lt;&gt; 'E410'".
    /// </summary>
    public class frmRelatedTransactions : Form
    {
        public DataTable dtRecords = new DataTable();
        private DataGridView dgvTransactions;
        private Label lblTotal;

        public frmRelatedTransactions(string reference, string ccp, int ccpId, string additionalFilter, bool excludeCompany = false)
        {
            InitializeComponent();
            Text = "Accounting - Related Transactions - " + reference;

            string sql = "SELECT ID, Date, Type, Account_ID, Reference, CCP_Name, Description, Analysis_Code, Value FROM tblNominalTransactions WHERE Reference = @Reference";
            if (!excludeCompany)
            {
                // With excludeCompany the CCP parameters are still passed to the query, but it
                // does not reference them.
                sql += " AND Company_Contact_Personnel = @CCP AND Company_Contact_Personnel_ID = @CCP_ID";
            }
            if (!string.IsNullOrEmpty(additionalFilter))
            {
                // additionalFilter goes in as SQL text, wrapped in parentheses so an OR inside it
                // stays within the AND chain.
                sql += " AND (" + additionalFilter + ")";
            }
            // A null ccp is sent as an empty string.
            Common.fillDataTable(dtRecords, sql + " ORDER BY Date, ID",
                new SqlParameter("@Reference", reference), new SqlParameter("@CCP", ccp ?? ""), new SqlParameter("@CCP_ID", ccpId));
            dgvTransactions.DataSource = dtRecords;

            double total = 0;
            // NULL values add nothing; the sum is rounded to two places, away from zero, only for
            // the label.
            foreach (DataRow dr in dtRecords.Rows)
            {
                if (dr["Value"] != DBNull.Value)
                {
                    total += Convert.ToDouble(dr["Value"]);
                }
            }
            lblTotal.Text = "Total: " + Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString("N2");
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
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmRelatedTransactions";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lists one person's petty cash claims, one row per group of expense headers with VAT, gross and
 * net totals. Double-clicking a row returns the claim's group number and claim date through public
 * fields and closes the form. The constructor sets up the search control and fills the grid, and
 * the Refresh button and the search control both refill it.
 */
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmSearchPettyCashRecords : Form
    {
        /// <summary>
        /// personnelID limits every query to this person's headers.
        /// </summary>
        int personnelID, row_ID;

        public int groupNo;
        /// <summary>
        /// Keeps the time the form was created unless a row is picked.
        /// </summary>
        public DateTime claimDate = DateTime.Now;

        public frmSearchPettyCashRecords(int personnel_ID)
        {
            InitializeComponent();

            // Only the designed columns are shown, each bound through its DataPropertyName to a
            // column alias in the query.
            dgvResults.AutoGenerateColumns = false;
            
            this.personnelID = personnel_ID;

            easySQLSearchStringBuilder1.updateRequested += btnRefresh_Click;

            easySQLSearchStringBuilder1.addSearchColumn("Reference", "Reference");
            easySQLSearchStringBuilder1.addSearchColumn("Claim Date", "Claim_Date");

            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = true;

            this.getRecords();
        }

        public void getRecords()
        {
            populateGrid();
        }

        private void populateGrid()
        {
            try
            {
                DataTable dt = new DataTable();

                // The builder's output sits between FROM and GROUP BY, so it has to supply the
                // WHERE clause built on the Personnel_ID condition. Net is gross minus VAT, so
                // gross 120.00 with VAT 20.00 gives a net of 100.00.
                CommonCode.Common.fillDataTable(dt, "SELECT Group_No, Personnel_ID, Claim_Date, Reference, Bank_Account, " +
                                                    " SUM(VAT_Value) as VAT_Total, SUM(Gross_Value) as Gross_Total, (SUM(Gross_Value) - SUM(VAT_Value)) as Net_Value" +
                                                    " FROM tblPettyCashExpenseHeaders " + easySQLSearchStringBuilder1.getString("Personnel_ID = " + personnelID.ToString(), false) +
                                                    " Group By Group_No, Personnel_ID, Claim_Date, Reference, Bank_Account" +
                                                    " ORDER BY Claim_Date DESC");
                dgvResults.DataSource = dt;

            }
            catch (System.Exception err)
            {
                MessageBox.Show(
                    "There has been an error reading the data from the database. The actual error was: " +
                    err.Message + " From: " + err.Source);
            }
        }

        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Group_No is a hidden column, but its cell still holds the bound value.
            groupNo = Convert.ToInt32(dgvResults.Rows[e.RowIndex].Cells["Group_No"].Value);
            claimDate = Convert.ToDateTime(dgvResults.Rows[e.RowIndex].Cells["Claim_Date"].Value.ToString());
            this.Close();
        }

        private void frmSearchContacts_Load(object sender, EventArgs e)
        {
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateGrid();
        }

        private void frmSearchRalvimexProducts_Shown(object sender, EventArgs e)
        {
            // Puts keyboard focus in the results rather than in the search control.
            dgvResults.Focus();
        }

        private void dgvResults_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}

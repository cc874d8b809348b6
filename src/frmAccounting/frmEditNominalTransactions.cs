/*
 * Loads the nominal transactions that share one reference (and, unless told otherwise, one
 * company, contact or personnel owner) into a grid, and writes every change straight back to the
 * database. The constructor takes the starting date, reference, due date and owner; loadRecords
 * queries with them, fills dtNominalTransactions and recomputes the totals through calcBalance.
 * Bulk changes go through btnApply_Click, single-cell changes through dataGridView1_CellEndEdit,
 * and both issue parameterised UPDATE statements through executeUpdate keyed by the transaction ID
 * in the nlNo column. The form refuses to close until the values in the grid net to 0.00.
 */
using NORNEREN.Properties;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.frmAccounting
{
    public partial class frmEditNominalTransactions : Form
    {
        /// <summary>
        /// Only used to show the opening amount in txtValue; calcBalance overwrites that text with
        /// the grid total on the first load.
        /// </summary>
        double value = 0;
        DataTable dtNominalTransactions = new DataTable();
        /// <summary>
        /// date, dueDate and reference hold the baseline values that the checkbox handlers restore
        /// when a box is unchecked; btnApply_Click moves the baseline to the values just written.
        /// </summary>
        string date = "";
        string dueDate = "";
        string reference = "";
        string CCP = "";
        string CCP_ID = "";
        /// <summary>
        /// When true the query matches on reference alone and ignores the owner fields.
        /// </summary>
        bool excludeCompany = false;
        public frmEditNominalTransactions(string Date,  string Reference, double Value, string DueDate, string ccp, string ccpid, bool ExcludeCompany = false)
        {
            InitializeComponent();
            // Column names must match the grid columns' DataPropertyName values; POD_ID and SID_ID
            // have no grid column and are kept only so btnSync_Click can find the source detail
            // rows.
            dtNominalTransactions.Columns.Add("S", typeof(bool));
            dtNominalTransactions.Columns.Add("No");
            dtNominalTransactions.Columns.Add("Account_ID");
            dtNominalTransactions.Columns.Add("Name");
            dtNominalTransactions.Columns.Add("CCP_Name");
            dtNominalTransactions.Columns.Add("Type");
            dtNominalTransactions.Columns.Add("Reference");
            dtNominalTransactions.Columns.Add("Date");
            dtNominalTransactions.Columns.Add("Due_Date");
            dtNominalTransactions.Columns.Add("Description");
            dtNominalTransactions.Columns.Add("nlAnalysisCode");
            dtNominalTransactions.Columns.Add("POD_ID");
            dtNominalTransactions.Columns.Add("PO_ID");
            dtNominalTransactions.Columns.Add("PO_Line", typeof(int));
            dtNominalTransactions.Columns.Add("SID_ID");
            dtNominalTransactions.Columns.Add("Original_Line_No", typeof(int));
            dtNominalTransactions.Columns.Add("Value", typeof(double));
            this.StartPosition = FormStartPosition.CenterParent;
            // Stops the grid from adding a column for every table column, so only the designer
            // columns appear.
            this.dataGridView1.AutoGenerateColumns = false;
            excludeCompany = ExcludeCompany;
            date = Date;
            reference = Reference;
            value = Value;
            dueDate = DueDate;
            CCP = ccp;
            CCP_ID = ccpid;
            dtpDate.Value = Convert.ToDateTime(date);
            txtReference.Text = reference;
            txtValue.Text = value.ToString("N2");
            // A due date equal to DateTime.MinValue (year 1, January 1) counts as no due date, and
            // the due date controls are then hidden.
            if (Convert.ToDateTime(dueDate) > new DateTime(1, 1, 1))
            {
                dtpDueDate.Value = Convert.ToDateTime(dueDate);
            }
            else
            {
                dtpDueDate.Visible = false;
                cbDueDate.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the table from scratch on each call, so a refresh or reload never duplicates
        /// rows.
        /// </summary>
        void loadRecords()
        {
            dtNominalTransactions.Rows.Clear();
            // A separate session on the default connection string is used for the read and is
            // disposed once the rows are copied.
            Session session = new DevExpress.Xpo.Session();
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            XPCollection<tblNominalTransactions> xpTrans = new XPCollection<tblNominalTransactions>(session);
            // Three filters: owner type plus owner ID plus reference; a blank or NULL owner type
            // plus owner ID plus reference when CCP is empty; or reference alone when
            // excludeCompany is set.
            if (excludeCompany == false)
            {
                if (CCP != "")
                {
                    // Reference is read from txtReference, not the reference field, so after
                    // btnApply_Click changes the reference the reload finds the rows under their
                    // new reference.
                    xpTrans.Criteria = CriteriaOperator.Parse("Company_Contact_Personnel = ? AND Company_Contact_Personnel_ID = ? AND  Reference = ?", CCP, CCP_ID, txtReference.Text);
                }
                else
                {
                    xpTrans.Criteria = CriteriaOperator.Parse("(Company_Contact_Personnel = '' OR Company_Contact_Personnel IS NULL)  AND Company_Contact_Personnel_ID = ? AND  Reference = ?", CCP_ID, txtReference.Text);
                }
            }
            else
            {
                xpTrans.Criteria = CriteriaOperator.Parse("Reference = ?", txtReference.Text);
            }

            // Only the reference-only query is ordered, by Original_Line_No ascending; the other
            // queries keep the order the database returns.
            if (excludeCompany == true)
            {
                xpTrans.Sorting.Add(new DevExpress.Xpo.SortProperty("Original_Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            }
            using (xpTrans)
            {
                xpTrans.Load();
                foreach (tblNominalTransactions nTrans in xpTrans)
                {
                    DataRow dr = dtNominalTransactions.NewRow();
                    dr["No"] = nTrans.ID.ToString();
                    dr["Account_ID"] = nTrans.Account_ID;
                    // The Name column is resolved from the owner type: a company record's name, a
                    // formatted contact or personnel name, or otherwise the stored CCP_Name text;
                    // if no company is found the cell stays empty.
                    if (nTrans.Company_Contact_Personnel == "Company")
                    {
                        tblCompanies comp = session.GetObjectByKey<tblCompanies>(nTrans.Company_Contact_Personnel_ID, true);
                        if (comp != null)
                        {
                            dr["Name"] = comp.Company_Name;
                        }
                    }
                    else if (nTrans.Company_Contact_Personnel == "Contact")
                    {
                        dr["Name"] = NORNEREN.CommonCode.Common.getFormattedContactName(nTrans.Company_Contact_Personnel_ID, false);
                    }
                    else if (nTrans.Company_Contact_Personnel == "Personnel")
                    {
                        dr["Name"] = NORNEREN.CommonCode.Common.getFormattedPersonnelName(nTrans.Company_Contact_Personnel_ID, false);
                    }
                    else
                    {
                        dr["Name"] = nTrans.CCP_Name;
                    }
                    dr["CCP_Name"] = nTrans.CCP_Name;
                    dr["Type"] = nTrans.Type;
                    dr["Reference"] = nTrans.Reference;
                    dr["Date"] = nTrans.Date.ToShortDateString();
                    dr["Due_Date"] = nTrans.Due_Date;
                    dr["Description"] = nTrans.Description;
                    dr["nlAnalysisCode"] = nTrans.Analysis_Code;
                    dr["Value"] = nTrans.Value;
                    dr["POD_ID"] = nTrans.Purchase_Order_Detail_ID;
                    dr["SID_ID"] = nTrans.Sales_Invoice_Detail_ID;
                    dr["PO_ID"] = nTrans.Purchase_Order_ID;
                    dr["Original_Line_No"] = nTrans.Original_Line_No;
                    // A detail ID of 0 means no purchase order line, so PO_Line is left empty and
                    // no lookup query runs.
                    if (nTrans.Purchase_Order_Detail_ID != 0)
                    {
                        // Fetches the item number of the linked purchase order detail, one extra
                        // query per such row.
                        dr["PO_Line"] = session.ExecuteScalar("Select Item_No FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", new DevExpress.Xpo.DB.QueryParameterCollection(new OperandValue(nTrans.Purchase_Order_Detail_ID)));
                    }

                    dtNominalTransactions.Rows.Add(dr);
                }
            }
            session.Dispose();
            // Binding happens after the loop so the grid sees the full table; the per-row
            // descriptions and totals need bound rows, which is why they follow.
            dataGridView1.DataSource = dtNominalTransactions;
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                loadnominalDescription(dr);
            }
            calcBalance();
        }

        private static void executeUpdate(string sql, params object[] values)
        {
            DevExpress.Xpo.DB.QueryParameterCollection parameters = new DevExpress.Xpo.DB.QueryParameterCollection(values.Select(v => new OperandValue(v)).ToArray());
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery(sql, parameters);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadRecords();
        }

        /// <summary>
        /// For each row, every ticked field gets its own UPDATE keyed by the row's ID, so ticking
        /// two boxes on ten rows sends twenty statements.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {

            foreach (DataGridViewRow dgRow in dataGridView1.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    if (cbDate.Checked == true)
                    {
                        executeUpdate("UPDATE tblNominalTransactions SET Date = @p0 WHERE ID = @p1", dtpDate.Value.Date, dgRow.Cells["nlNo"].Value.ToString());
                    }
                    if (cbReference.Checked == true)
                    {
                        executeUpdate("UPDATE tblNominalTransactions SET Reference = @p0 WHERE ID = @p1", txtReference.Text, dgRow.Cells["nlNo"].Value.ToString());
                    }
                    if (cbDueDate.Checked == true)
                    {
                        executeUpdate("UPDATE tblNominalTransactions SET Due_Date = @p0 WHERE ID = @p1", dtpDueDate.Value.Date, dgRow.Cells["nlNo"].Value.ToString());
                    }
                }
            }
            // The values just applied become the new baseline, so unchecking a box later restores
            // them rather than the values passed to the constructor.
            reference = txtReference.Text;
            date = dtpDate.Value.ToShortDateString();
            dueDate = dtpDueDate.Value.ToShortDateString();
            // Reloads so the grid shows what the database now holds, using the possibly new
            // reference in txtReference.
            loadRecords();
        }

        private void cbDate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDate.Checked == true)
            {
                dtpDate.Enabled = true;
            }
            else
            {
                dtpDate.Enabled = false;
                // Unchecking discards any date picked and restores the baseline date string.
                dtpDate.Value = Convert.ToDateTime(date);
            }
                
        }

        private void cbReference_CheckedChanged(object sender, EventArgs e)
        {
            if (cbReference.Checked == true)
            {
                txtReference.Enabled = true;
            }
            else
            {
                txtReference.Enabled = false;
                // Restoring the text matters because loadRecords filters on txtReference.Text;
                // without it a refresh would search with an unapplied reference.
                txtReference.Text = reference;
            }
        }

        private void cbValue_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void frmEditNominalTransactions_Load(object sender, EventArgs e)
        {
            // Sizes the form to about 80% of its screen with integer division; a 1080 pixel high
            // screen gives 1080 / 100 = 10, times 80 = 800.
            this.Height = Screen.FromControl(this).Bounds.Height / 100 * 80;
            this.Width = Screen.FromControl(this).Bounds.Width / 100 * 80;
            loadRecords();
        }

        /// <summary>
        /// Toggles five columns between editable (white) and read-only (grey); the analysis code
        /// column has no ReadOnly setting in the designer and is not affected here.
        /// </summary>
        private void cbEnabledGridEditing_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnabledGridEditing.Checked == true)
            {
                dataGridView1.Columns["nlAC_ID"].ReadOnly = false;
                dataGridView1.Columns["nlAC_ID"].DefaultCellStyle.BackColor = Color.White;
                dataGridView1.Columns["nlValue"].ReadOnly = false;
                dataGridView1.Columns["nlValue"].DefaultCellStyle.BackColor = Color.White;
                dataGridView1.Columns["CCP_Name"].ReadOnly = false;
                dataGridView1.Columns["CCP_Name"].DefaultCellStyle.BackColor = Color.White;
                dataGridView1.Columns["nlType"].ReadOnly = false;
                dataGridView1.Columns["nlType"].DefaultCellStyle.BackColor = Color.White;
                dataGridView1.Columns["nlDescription"].ReadOnly = false;
                dataGridView1.Columns["nlDescription"].DefaultCellStyle.BackColor = Color.White;
            }
            else
            {
                dataGridView1.Columns["nlAC_ID"].ReadOnly = true;
                dataGridView1.Columns["nlAC_ID"].DefaultCellStyle.BackColor = Color.FromArgb(225,225,225);
                dataGridView1.Columns["nlValue"].ReadOnly = true;
                dataGridView1.Columns["nlValue"].DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
                dataGridView1.Columns["CCP_Name"].ReadOnly = true;
                dataGridView1.Columns["CCP_Name"].DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
                dataGridView1.Columns["nlType"].ReadOnly = true;
                dataGridView1.Columns["nlType"].DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
                dataGridView1.Columns["nlDescription"].ReadOnly = true;
                dataGridView1.Columns["nlDescription"].DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
            }
        }
        /// <summary>
        /// Fills the unbound account description cell by looking up the row's account ID as a
        /// nominal account key; an unknown account gives an empty description, while a null ID is
        /// replaced by an empty string and the description is left unchanged.
        /// </summary>
        void loadnominalDescription(DataGridViewRow row)
        {
            if (row.Cells["nlAC_ID"].Value != null)
            {
                tblNominalAccounts nom = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(row.Cells["nlAC_ID"].Value.ToString(), true);
                if (nom != null)
                {
                    row.Cells["Nominal_Description"].Value = nom.Description;
                }
                else
                {
                    row.Cells["Nominal_Description"].Value = "";
                }
            }
            else
            {
                row.Cells["nlAC_ID"].Value = "";
            }
        }

        /// <summary>
        /// Each editable column writes only its own field for the edited row, keyed by the ID in
        /// nlNo; a null cell writes nothing, except for the value column.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dataGridView1.Columns["nlAC_ID"].Index)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["nlAC_ID"].Value != null)
                {
                    executeUpdate("UPDATE tblNominalTransactions SET Account_ID = @p0 WHERE ID = @p1", dataGridView1.Rows[e.RowIndex].Cells["nlAC_ID"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                    // Refreshes the description so it follows the newly entered account ID.
                    loadnominalDescription(dataGridView1.Rows[e.RowIndex]);
                }
            }
            else if (e.ColumnIndex == dataGridView1.Columns["nlType"].Index)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["nlType"].Value != null)
                {
                    executeUpdate("UPDATE tblNominalTransactions SET Type = @p0 WHERE ID = @p1", dataGridView1.Rows[e.RowIndex].Cells["nlType"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                }
            }
            else if (e.ColumnIndex == dataGridView1.Columns["nlDescription"].Index)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["nlDescription"].Value != null)
                {
                    executeUpdate("UPDATE tblNominalTransactions SET Description = @p0 WHERE ID = @p1", dataGridView1.Rows[e.RowIndex].Cells["nlDescription"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                }
            }
            else if (e.ColumnIndex == dataGridView1.Columns["nlAnalysisCode"].Index)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["nlAnalysisCode"].Value != null)
                {
                    executeUpdate("UPDATE tblNominalTransactions SET Analysis_Code = @p0 WHERE ID = @p1", dataGridView1.Rows[e.RowIndex].Cells["nlAnalysisCode"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                }
            }
            else if (e.ColumnIndex == dataGridView1.Columns["CCP_Name"].Index)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells["CCP_Name"].Value != null)
                {
                    executeUpdate("UPDATE tblNominalTransactions SET CCP_Name = @p0 WHERE ID = @p1", dataGridView1.Rows[e.RowIndex].Cells["CCP_Name"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                }
            }
            else if (e.ColumnIndex == dataGridView1.Columns["nlValue"].Index)
            {
                // A null or unparsable value is stored as 0, so clearing the cell sets the
                // transaction's value to 0.
                double val = 0;
                if (dataGridView1.Rows[e.RowIndex].Cells["nlValue"].Value != null)
                {
                    double.TryParse(dataGridView1.Rows[e.RowIndex].Cells["nlValue"].Value.ToString(), out val);
                }
                executeUpdate("UPDATE tblNominalTransactions SET Value = @p0 WHERE ID = @p1", val, dataGridView1.Rows[e.RowIndex].Cells["nlNo"].Value.ToString());
                // Only a value edit changes the totals, so only this branch recalculates them.
                calcBalance();
            }
        }

        /// <summary>
        /// Sums the grid values, rounding the running total to 2 decimals after each addition, and
        /// shows it in txtValue; rows of 100.00 and -100.00 give "0.00".
        /// </summary>
        void calcBalance()
        {
            double newVal = 0;
            foreach (DataGridViewRow dgRow in dataGridView1.Rows)
            {
                if (dgRow.IsNewRow == false)
                {
                    double val = 0;
                    if (dgRow.Cells["nlValue"].Value != null)
                    {
                        double.TryParse(dgRow.Cells["nlValue"].Value.ToString(), out val);
                    }
                    newVal = newVal + val;
                    newVal = Math.Round(newVal, 2);
                }
            }
            txtValue.Text = newVal.ToString("N2");
            // Groups the bound table rows by account and sums each group's value as a decimal for
            // the totals label.
            var qry = from tab in dtNominalTransactions.AsEnumerable()
                      group tab by tab["Account_ID"] into groupDt
                      select new
                      {
                          Group = groupDt.Key,
                          Sum = groupDt.Sum(r => decimal.Parse(r["Value"].ToString()))
                      };
            string val2 = "";
            foreach (var a in qry)
            {
                // Each account appears as its ID, a pound sign and the 2-decimal sum, followed by
                // a separator; accounts A and B with 50 and -50 give "A: £50.00   |   B: £-50.00
                // |   ".
                val2 = val2 + a.Group.ToString() + ": £" + a.Sum.ToString("N2") + "   |   ";
            }
            lblAccountTotals.Text = val2;
        }
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the account picker only when the account column is editable and the click is
            // on a data row, not the header.
            if (e.ColumnIndex == dataGridView1.Columns["nlAC_ID"].Index && e.RowIndex >= 0) //if account field is clicked
            {
                if (dataGridView1.Columns["nlAC_ID"].ReadOnly == false)
                {
                    frmNominalAccounts frmNom = new frmNominalAccounts("");

                    frmNom.ShowDialog();
                    // An empty ID from the picker means nothing was chosen and the cell is left
                    // alone.
                    if (frmNom.nominalID != "")
                    {
                        dataGridView1.Rows[e.RowIndex].Cells["nlAC_ID"].Value = frmNom.nominalID;

                        // Commits the edit in the grid and in the binding's CurrencyManager so the
                        // bound DataRow holds the new ID before the handler reads it.
                        dataGridView1.CurrentRow.DataGridView.EndEdit();
                        dataGridView1.EndEdit();
                        ((CurrencyManager)dataGridView1.BindingContext[dataGridView1.DataSource, dataGridView1.DataMember]).EndCurrentEdit();
                        // The end-edit handler is called directly because setting the cell from
                        // code does not raise CellEndEdit; it writes the account to the database.
                        dataGridView1_CellEndEdit(null, e);

                        loadnominalDescription(dataGridView1.CurrentRow);
                    }
                }
            }
            // The analysis code picker follows the same pattern as the account picker, writing the
            // chosen code through the end-edit handler.
            if (e.ColumnIndex == dataGridView1.Columns["nlAnalysisCode"].Index) //if analysis code field is clicked
            {
                if (dataGridView1.Columns["nlAnalysisCode"].ReadOnly == false)
                {
                    frmAnalysisCodes frmNom = new frmAnalysisCodes("");

                    frmNom.ShowDialog();
                    if (frmNom.nominalID != "")
                    {
                        dataGridView1.Rows[e.RowIndex].Cells["nlAnalysisCode"].Value = frmNom.nominalID;

                        dataGridView1.CurrentRow.DataGridView.EndEdit();
                        dataGridView1.EndEdit();
                        ((CurrencyManager)dataGridView1.BindingContext[dataGridView1.DataSource, dataGridView1.DataMember]).EndCurrentEdit();
                        dataGridView1_CellEndEdit(null, e);
                    }
                }
            }
        }

        /// <summary>
        /// Closing is cancelled unless the total text reads exactly "0.00", which calcBalance
        /// produces when the values net to zero after rounding.
        /// </summary>
        private void frmEditNominalTransactions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (txtValue.Text != "0.00")
            {
                e.Cancel = true;
                MessageBox.Show("Values do not balance, please fix this first before closing form!");
            }

        }

        /// <summary>
        /// For every row whose S box is ticked, copies the account and description back to the
        /// source line: purchase order details for type PI, found by POD_ID, and sales invoice
        /// details for type SI, found by SID_ID; rows of any other type are skipped.
        /// </summary>
        private void btnSync_Click(object sender, EventArgs e)
        {
            
            foreach (DataRow dRow in dtNominalTransactions.Rows)
            {
                bool val = false;
                // An unticked or empty S cell does not parse as true, so such rows are skipped.
                bool.TryParse(dRow["S"].ToString(), out val);
                if (val == true)
                {
                    if (dRow["Type"].ToString() == "PI")
                    {
                        executeUpdate("UPDATE tblPurchaseOrderDetails SET Nominal_ID = @p0, Non_Stock_Part_Description = @p1 WHERE Detail_ID = @p2", dRow["Account_ID"].ToString(), dRow["Description"].ToString(), dRow["POD_ID"].ToString());
                    }
                    if (dRow["Type"].ToString() == "SI")
                    {
                        executeUpdate("UPDATE tblSalesInvoiceDetails SET Nominal_Code = @p0, Description = @p1 WHERE Detail_ID = @p2", dRow["Account_ID"].ToString(), dRow["Description"].ToString(), dRow["SID_ID"].ToString());
                        MessageBox.Show("UPDATE tblSalesInvoiceDetails SET Nominal_Code = '" + dRow["Account_ID"].ToString() + "' WHERE Detail_ID = " + dRow["SID_ID"].ToString());
                    }
                }
            }
            MessageBox.Show("Done.");
        }

        private void cbDueDate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDueDate.Checked == true)
            {
                dtpDueDate.Enabled = true;
            }
            else
            {
                dtpDueDate.Enabled = false;
                // Unchecking discards any due date picked and restores the baseline due date
                // string.
                dtpDueDate.Value = Convert.ToDateTime(dueDate);
            }
        }
    }
}

/*
 * On load, fills the inspector list from personnel who are not leavers and fills the numbering and
 * condition drop-downs from values already stored. It then loads the C of C named by ccID with its
 * invoice, customer and invoice lines. Save writes the three editable fields back and reloads.
 * Search replaces ccID and reloads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// The certificate of conformity (C of C) of a sales invoice: one tblSalesInvoiceCCDetails row (how the
    /// goods are numbered, their condition, who inspected them) shown with its invoice, customer and lines.
    /// Opened with a CC_ID; Search moves to another C of C (frmSearchCofCs).
    /// </summary>
    public partial class frmSalesInvoiceCCDetails : Form
    {
        private int ccID;

        public frmSalesInvoiceCCDetails(int CC_ID)
        {
            InitializeComponent();
            ccID = CC_ID;
        }

        private void frmSalesInvoiceCCDetails_Load(object sender, EventArgs e)
        {
            DataTable inspectors = new DataTable();
            // A null Leaver counts as not a leaver. A record whose inspector has since left finds
            // no matching item in this list.
            Common.fillDataTable(inspectors, "SELECT Personnel_ID, LTRIM(RTRIM(ISNULL(Forenames, '') + ' ' + ISNULL(Surname, ''))) AS Name FROM tblPersonnel " +
                "WHERE ISNULL(Leaver, 0) = 0 ORDER BY Surname, Forenames");
            cmbInspectedBy.DisplayMember = "Name";
            cmbInspectedBy.ValueMember = "Personnel_ID";
            cmbInspectedBy.DataSource = inspectors;
            fillChoices(cmbNumbering, "Numbering");
            fillChoices(cmbCondition, "Condition");
            loadRecord();
        }

        /// <summary>The values already used in a column, offered in its drop-down.</summary>
        private static void fillChoices(ComboBox combo, string column)
        {
            DataTable used = new DataTable();
            // The column name is joined into the SQL text, so it must be one of the fixed names
            // passed by the Load handler. Null and blank values are skipped.
            Common.fillDataTable(used, "SELECT DISTINCT " + column + " FROM tblSalesInvoiceCCDetails WHERE ISNULL(" + column + ", '') <> '' ORDER BY " + column);
            combo.Items.Clear();
            foreach (DataRow row in used.Rows)
            {
                combo.Items.Add(Convert.ToString(row[0]));
            }
        }

        private void loadRecord()
        {
            DataTable record = new DataTable();
            // The LEFT JOINs keep the C of C row even when its invoice or company is missing.
            // Those fields then come back as DBNull and show as empty text.
            Common.fillDataTable(record, "SELECT cc.CC_ID, cc.SI_ID, cc.Numbering, cc.Condition, cc.Inspected_By, si.SI_Date, co.Company_Name " +
                "FROM tblSalesInvoiceCCDetails cc LEFT JOIN tblSalesInvoiceHeaders si ON si.SI_ID = cc.SI_ID " +
                "LEFT JOIN tblCompanies co ON co.Company_ID = si.SI_Company WHERE cc.CC_ID = @CC", new SqlParameter("@CC", ccID));
            bool found = record.Rows.Count > 0;
            // With no record, Save is disabled so it cannot update a row that does not exist. The
            // header boxes are cleared rather than keeping the previous record's values.
            btnSave.Enabled = found;
            if (!found)
            {
                this.Text = "C of C Details";
                txtCCNo.Text = "";
                txtInvoiceNo.Text = "";
                txtCustomer.Text = "";
                txtInvoiceDate.Text = "";
                dgvLines.DataSource = null;
                MessageBox.Show("There is no C of C record " + ccID + ".", "C of C Details");
                return;
            }
            DataRow row = record.Rows[0];
            this.Text = "C of C Details - " + ccID;
            txtCCNo.Text = ccID.ToString();
            txtInvoiceNo.Text = Convert.ToString(row["SI_ID"]);
            txtCustomer.Text = Convert.ToString(row["Company_Name"]);
            txtInvoiceDate.Text = row["SI_Date"] == DBNull.Value ? "" : Convert.ToDateTime(row["SI_Date"]).ToShortDateString();
            cmbNumbering.Text = Convert.ToString(row["Numbering"]);
            cmbCondition.Text = Convert.ToString(row["Condition"]);
            if (row["Inspected_By"] == DBNull.Value)
            {
                // Clears the selection for a null inspector; Save then sends DBNull.
                cmbInspectedBy.SelectedIndex = -1;
            }
            else
            {
                // Matching by SelectedValue works only because the DataSource was bound in Load
                // before loadRecord first runs.
                cmbInspectedBy.SelectedValue = Convert.ToInt32(row["Inspected_By"]);
            }

            DataTable lines = new DataTable();
            // Lines are found by the invoice's SI_ID. A null SI_ID compares as NULL, so the grid
            // comes out empty.
            Common.fillDataTable(lines, "SELECT Line_No, Product_Code, Issue_Level, Description, Qty FROM tblSalesInvoiceDetails WHERE SI_ID = @SI ORDER BY Line_No",
                new SqlParameter("@SI", row["SI_ID"]));
            dgvLines.DataSource = lines;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when no inspector is selected, so ?? stores DBNull. The reload
            // afterwards shows what was actually stored.
            Common.executeNonQuery("UPDATE tblSalesInvoiceCCDetails SET Numbering = @Numbering, Condition = @Condition, Inspected_By = @Inspector WHERE CC_ID = @CC",
                new SqlParameter("@Numbering", cmbNumbering.Text),
                new SqlParameter("@Condition", cmbCondition.Text),
                new SqlParameter("@Inspector", cmbInspectedBy.SelectedValue ?? DBNull.Value),
                new SqlParameter("@CC", ccID));
            loadRecord();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            frmSearchCofCs search = new frmSearchCofCs(true);
            search.ShowDialog();
            // A CC_ID of 0 is taken as no choice and keeps the current record.
            if (search.CC_ID != 0)
            {
                ccID = search.CC_ID;
                loadRecord();
            }
            search.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Shows one concession header read-only and lets its detail lines' quantities and reasons be
 * edited and saved. loadRecord reads the header through the XPO default session and fills the
 * details table with a SQL join to the sales order lines. btnSave_Click walks that same details
 * table, looks each row's OID up as an XPO object, copies the two editable values onto it and
 * saves it. It then reloads everything from the database. The details field is only assigned once
 * a header has been found.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmQuality
{
    /// <summary>
    /// A customer concession (tblConcessionHeaders) and its lines (tblConcessionDetails): the sales order
    /// lines conceded, their quantities and the reason for each.
    /// </summary>
    public partial class frmConcessions : Form
    {
        private readonly int concessionNo;
        private DataTable details;

        public frmConcessions(int concessionNo)
        {
            InitializeComponent();
            this.concessionNo = concessionNo;
            loadRecord();
        }

        private void loadRecord()
        {
            // Passing true makes XPO read from the database rather than its session cache, so the
            // reload after Save shows what was stored.
            tblConcessionHeaders header = Session.DefaultSession.GetObjectByKey<tblConcessionHeaders>(concessionNo, true);
            if (header == null)
            {
                txtNo.Text = "";
                return;
            }
            txtNo.Text = header.No.ToString();
            txtDateRaised.Text = header.Date_Raised.ToString("dd/MM/yyyy");
            txtSalesOrder.Text = header.SO_ID.ToString();
            tblPersonnel raisedBy = Session.DefaultSession.GetObjectByKey<tblPersonnel>(header.Raised_By);
            // With no matching personnel record, the raw Raised_By key is shown instead of a name.
            txtRaisedBy.Text = raisedBy != null ? raisedBy.Forenames + " " + raisedBy.Surname : header.Raised_By.ToString();

            details = new DataTable();
            // The LEFT JOIN keeps concession lines whose sales order line no longer exists; their
            // line columns are blank and, with NULL Line_No, SQL Server sorts them first.
            Common.fillDataTable(details, "SELECT c.OID, d.Line_No, d.Product_Code, d.Issue_Level, d.Description, c.Qty, c.Reason_for_Concession FROM tblConcessionDetails c LEFT JOIN tblSalesOrderDetails d ON d.Detail_ID = c.SOD_ID WHERE c.Concession_No = @No ORDER BY d.Line_No",
                new SqlParameter("@No", concessionNo));
            dgvDetails.DataSource = details;
            foreach (DataGridViewColumn col in dgvDetails.Columns)
            {
                // Only Qty and Reason_for_Concession are editable; OID must stay read-only because
                // Save uses it as the key.
                col.ReadOnly = col.Name != "Qty" && col.Name != "Reason_for_Concession";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell being typed in, so its value is in the DataRow before the loop
            // reads it.
            dgvDetails.EndEdit();
            foreach (DataRow row in details.Rows)
            {
                tblConcessionDetails detail = Session.DefaultSession.GetObjectByKey<tblConcessionDetails>(Convert.ToInt32(row["OID"]), true);
                // A row whose object has gone from the database is skipped silently.
                if (detail == null) continue;
                // A blank quantity is saved as 0.
                detail.Qty = row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                detail.Reason_for_Concession = row["Reason_for_Concession"].ToString();
                detail.Save();
            }
            loadRecord();
        }
    }
}

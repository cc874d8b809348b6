using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// A supplier non-conformance (tblSupplierNonConformanceHeaders) with the purchase order lines and
    /// quantities rejected on it (tblSupplierNonConformanceDetails). The rejected quantities can be
    /// corrected; authorising it closes it, so that the next rejection on the order raises a new one.
    /// </summary>
    public partial class frmSupplierNonConformances : Form
    {
        private readonly int SNC_ID;
        private DataTable details = new DataTable();

        public frmSupplierNonConformances(int SNC_ID)
        {
            InitializeComponent();
            this.SNC_ID = SNC_ID;
            this.Load += delegate { loadRecord(); };
        }

        private void loadRecord()
        {
            DataTable header = new DataTable();
            Common.fillDataTable(header, "SELECT h.SNC_ID, h.PO_ID, h.Date_Raised, h.Our_Contact_ID, h.SNC_Authorised, c.Company_Name FROM tblSupplierNonConformanceHeaders h " +
                "LEFT JOIN tblPurchaseOrderHeaders p ON p.PO_ID = h.PO_ID LEFT JOIN tblCompanies c ON c.Company_ID = p.Company_No WHERE h.SNC_ID = @SNC",
                new SqlParameter("@SNC", SNC_ID));
            if (header.Rows.Count == 0)
            {
                MessageBox.Show("Supplier Non-Conformance " + SNC_ID.ToString() + " not found!");
                return;
            }
            DataRow row = header.Rows[0];
            Text = "Supplier Non-Conformance " + SNC_ID.ToString();
            txtSNC.Text = SNC_ID.ToString();
            txtPO.Text = row["PO_ID"].ToString();
            txtSupplier.Text = row["Company_Name"].ToString();
            txtDateRaised.Text = row["Date_Raised"] == DBNull.Value ? "" : Convert.ToDateTime(row["Date_Raised"]).ToShortDateString();
            txtRaisedBy.Text = row["Our_Contact_ID"] == DBNull.Value ? "" : Common.getFormattedPersonnelName(Convert.ToInt32(row["Our_Contact_ID"]), false);
            cbAuthorised.Checked = row["SNC_Authorised"].ToString() == "1" || row["SNC_Authorised"].ToString().ToLower() == "true";

            details = new DataTable();
            Common.fillDataTable(details, "SELECT s.OID, s.PO_IN, s.POD_ID, d.Product_ID, d.Non_Stock_Part_Description AS Description, s.Qty_Received, s.Qty_Rejected " +
                "FROM tblSupplierNonConformanceDetails s LEFT JOIN tblPurchaseOrderDetails d ON d.Detail_ID = s.POD_ID WHERE s.SNC_ID = @SNC ORDER BY s.PO_IN",
                new SqlParameter("@SNC", SNC_ID));
            dgvDetails.DataSource = details;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvDetails.EndEdit();
            foreach (DataRow row in details.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    Common.executeNonQuery("UPDATE tblSupplierNonConformanceDetails SET Qty_Rejected = @Qty WHERE OID = @OID",
                        new SqlParameter("@Qty", row["Qty_Rejected"]), new SqlParameter("@OID", Convert.ToInt32(row["OID"])));
                }
            }
            Common.executeNonQuery("UPDATE tblSupplierNonConformanceHeaders SET SNC_Authorised = @Auth WHERE SNC_ID = @SNC",
                new SqlParameter("@Auth", cbAuthorised.Checked ? "1" : "0"), new SqlParameter("@SNC", SNC_ID));
            details.AcceptChanges();
            MessageBox.Show("Supplier Non-Conformance saved.");
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtSNC = new System.Windows.Forms.TextBox();
            this.txtPO = new System.Windows.Forms.TextBox();
            this.txtSupplier = new System.Windows.Forms.TextBox();
            this.txtDateRaised = new System.Windows.Forms.TextBox();
            this.txtRaisedBy = new System.Windows.Forms.TextBox();
            this.cbAuthorised = new System.Windows.Forms.CheckBox();
            this.dgvDetails = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            System.Windows.Forms.TextBox[] boxes = { txtSNC, txtPO, txtSupplier, txtDateRaised, txtRaisedBy };
            string[] names = { "txtSNC", "txtPO", "txtSupplier", "txtDateRaised", "txtRaisedBy" };
            string[] captions = { "SNC No", "PO No", "Supplier", "Date Raised", "Raised By" };
            for (int i = 0; i < boxes.Length; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Text = captions[i];
                label.Location = new System.Drawing.Point(8 + (i % 3) * 250, 10 + (i / 3) * 30);
                label.Size = new System.Drawing.Size(80, 23);
                boxes[i].Name = names[i];
                boxes[i].ReadOnly = true;
                boxes[i].Location = new System.Drawing.Point(90 + (i % 3) * 250, 8 + (i / 3) * 30);
                boxes[i].Size = new System.Drawing.Size(150, 23);
                this.pnlTop.Controls.Add(label);
                this.pnlTop.Controls.Add(boxes[i]);
            }
            this.cbAuthorised.Location = new System.Drawing.Point(590, 38);
            this.cbAuthorised.Size = new System.Drawing.Size(150, 23);
            this.cbAuthorised.Name = "cbAuthorised";
            this.cbAuthorised.Text = "SNC Authorised";
            this.pnlTop.Controls.Add(this.cbAuthorised);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 70;
            this.pnlTop.Name = "pnlTop";
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.DataBindingComplete += delegate
            {
                foreach (System.Windows.Forms.DataGridViewColumn c in dgvDetails.Columns)
                {
                    c.ReadOnly = c.Name != "Qty_Rejected";
                }
            };
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSave.Height = 32;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.ClientSize = new System.Drawing.Size(840, 400);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmSupplierNonConformances";
            this.Text = "Supplier Non-Conformance";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TextBox txtSNC;
        private System.Windows.Forms.TextBox txtPO;
        private System.Windows.Forms.TextBox txtSupplier;
        private System.Windows.Forms.TextBox txtDateRaised;
        private System.Windows.Forms.TextBox txtRaisedBy;
        private System.Windows.Forms.CheckBox cbAuthorised;
        private System.Windows.Forms.DataGridView dgvDetails;
        private System.Windows.Forms.Button btnSave;
    }
}

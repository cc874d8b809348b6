/*
 * Shows one fixed asset's number, description, serial number and stored purchase invoice value,
 * and lists the purchase order lines linked to it, each with quantity times unit price as its
 * cost. The record is read when the form loads. Save writes back only the description and serial
 * number, then closes. The invoice value box is read only and is not recomputed from the listed
 * lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmCosting
{
    /// <summary>
    /// The costing of one fixed asset (tblFixedAssets): its number, description and serial number, and the
    /// purchase order lines related to it with what each has been invoiced at, which together make the
    /// asset's purchase invoice value.
    /// </summary>
    public partial class frmCostingFixedAssets : Form
    {
        private readonly int assetID;

        public frmCostingFixedAssets(int assetID)
        {
            InitializeComponent();
            this.assetID = assetID;
            // The queries run on Load, when the form is first shown, not when it is constructed.
            this.Load += delegate { loadRecord(); };
        }

        private void loadRecord()
        {
            DataTable asset = new DataTable();
            Common.fillDataTable(asset, "SELECT No, Description, Serial_No, Date_Aquired, Purchase_Invoice_Value FROM tblFixedAssets WHERE Asset_ID = @ID", new SqlParameter("@ID", assetID));
            // With no matching asset, the boxes stay empty and the grid stays unbound; a later
            // Save then updates no row.
            if (asset.Rows.Count == 0)
            {
                MessageBox.Show("Fixed Asset not found!");
                return;
            }
            DataRow row = asset.Rows[0];
            txtNo.Text = row["No"].ToString();
            txtDescription.Text = row["Description"].ToString();
            txtSerialNo.Text = row["Serial_No"].ToString();
            // A null value shows as "0.00"; otherwise N2 adds group separators and two decimals,
            // e.g. 12345.6 becomes "12,345.60" under a culture that uses commas.
            txtValue.Text = row["Purchase_Invoice_Value"] == DBNull.Value ? "0.00" : Convert.ToDouble(row["Purchase_Invoice_Value"]).ToString("N2");
            Text = "Fixed Asset " + txtNo.Text + " - Costing";

            DataTable lines = new DataTable();
            // Each line's cost is worked out in SQL, e.g. Invoice_Qty 3 at Unit_Price 2.50 gives
            // 7.50; rows are grouped by order, then by item.
            Common.fillDataTable(lines, "SELECT PO_ID, Item_No, Non_Stock_Part_Description AS Description, Invoice_Qty, Unit_Price, Invoice_Qty * Unit_Price AS Cost FROM tblPurchaseOrderDetails WHERE Related_To_Asset_ID = @ID ORDER BY PO_ID, Item_No",
                new SqlParameter("@ID", assetID));
            dgvCosts.DataSource = lines;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Common.executeNonQuery("UPDATE tblFixedAssets SET Description = @Description, Serial_No = @Serial WHERE Asset_ID = @ID",
                new SqlParameter("@Description", txtDescription.Text), new SqlParameter("@Serial", txtSerialNo.Text), new SqlParameter("@ID", assetID));
            Close();
        }

        /// <summary>
        /// Lays out the four boxes in two columns 330 px apart (i % 2) and two rows 30 px apart (i
        /// / 2): No and Description on the first row, Serial No and Invoice Value on the second.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtSerialNo = new System.Windows.Forms.TextBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.dgvCosts = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCosts)).BeginInit();
            this.SuspendLayout();
            System.Windows.Forms.TextBox[] boxes = { txtNo, txtDescription, txtSerialNo, txtValue };
            string[] names = { "txtNo", "txtDescription", "txtSerialNo", "txtValue" };
            string[] captions = { "Asset No", "Description", "Serial No", "Invoice Value" };
            for (int i = 0; i < boxes.Length; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Text = captions[i];
                label.Location = new System.Drawing.Point(8 + (i % 2) * 330, 10 + (i / 2) * 30);
                label.Size = new System.Drawing.Size(90, 23);
                boxes[i].Name = names[i];
                boxes[i].Location = new System.Drawing.Point(100 + (i % 2) * 330, 8 + (i / 2) * 30);
                boxes[i].Size = new System.Drawing.Size(220, 23);
                this.pnlTop.Controls.Add(label);
                this.pnlTop.Controls.Add(boxes[i]);
            }
            this.txtNo.ReadOnly = true;
            this.txtValue.ReadOnly = true;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 70;
            this.pnlTop.Name = "pnlTop";
            this.dgvCosts.AllowUserToAddRows = false;
            this.dgvCosts.ReadOnly = true;
            this.dgvCosts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCosts.Name = "dgvCosts";
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSave.Height = 32;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.ClientSize = new System.Drawing.Size(680, 360);
            this.Controls.Add(this.dgvCosts);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmCostingFixedAssets";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fixed Asset - Costing";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCosts)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtSerialNo;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.DataGridView dgvCosts;
        private System.Windows.Forms.Button btnSave;
    }
}

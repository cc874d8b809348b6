using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// Posting a supplier invoice (or credit) for a purchase order. The caller hands over the records to post
    /// (dtRecordsToPost: net "N", VAT "V" and the purchase-ledger gross "G" rows) shown in gridControl1; the
    /// popup lists the order's received, not yet invoiced delivery notes (dtDeliverys) with the quantity each
    /// net row invoices against them, and collects the invoice reference, dates, on-hold and credit-note
    /// flags. posted is set when the user posts and every net row's quantity is matched by its deliveries.
    /// </summary>
    public partial class frmPurchasingCostingPopup : Form
    {
        private readonly int PO_ID;
        public DataTable dtRecordsToPost;
        public DataTable dtDeliverys = new DataTable();
        public int companyNo;
        public bool posted = false;
        public string reference = "";
        public DateTime date = DateTime.Today;
        public DateTime dueDate = DateTime.Today;
        public bool creditNote = false;
        public bool on_hold = false;
        public string reason_on_hold = "";
        public bool payableBySO = false;

        public frmPurchasingCostingPopup(int PO_ID)
        {
            InitializeComponent();
            this.PO_ID = PO_ID;
            this.Load += delegate { loadDeliveries(); };
        }

        /// <summary>Values to post are held to two decimal places; the gross row takes minus the rounded rest so the posting balances.</summary>
        public void roundValuesToTwoDecimalPlaces()
        {
            double total = 0;
            DataRow gross = null;
            foreach (DataRow row in dtRecordsToPost.Rows)
            {
                foreach (string column in new[] { "Value", "Net", "VAT", "Gross" })
                {
                    if (row[column] != DBNull.Value)
                    {
                        row[column] = Math.Round(Convert.ToDouble(row[column]), 2, MidpointRounding.AwayFromZero);
                    }
                }
                if (row["Row_Type"].ToString() == "G")
                {
                    gross = row;
                }
                else if (row["Value"] != DBNull.Value)
                {
                    total += Convert.ToDouble(row["Value"]);
                }
            }
            if (gross != null)
            {
                gross["Value"] = Math.Round(total * -1, 2, MidpointRounding.AwayFromZero);
            }
        }

        private void loadDeliveries()
        {
            dtDeliverys = new DataTable();
            Common.fillDataTable(dtDeliverys, "SELECT n.ID, n.POD_ID, d.Item_No, n.Delivery_Note_No, n.Date_Received, n.Qty_Received, d.Nominal_ID AS NL_ID, d.Cost_Centre AS Cost_Centre1 " +
                "FROM tblPurchaseOrderDeliveryNoteDetails n INNER JOIN tblPurchaseOrderDetails d ON d.Detail_ID = n.POD_ID " +
                "WHERE d.PO_ID = @PO AND (n.Invoiced IS NULL OR n.Invoiced = 0) ORDER BY n.Date_Received, n.ID",
                new SqlParameter("@PO", PO_ID));
            dtDeliverys.Columns.Add("Invoicing_Qty", typeof(double));
            foreach (DataRow delivery in dtDeliverys.Rows)
            {
                // The nominal of the required delivery the note received, where it has one, else the line's.
                object nl = Common.executeScalar("SELECT r.NL_ID FROM tblPurchaseOrderRequiredDeliveries r INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails l ON l.RequieredDelivery = r.ID WHERE l.DeliveryNote = @ID",
                    new SqlParameter("@ID", Convert.ToInt32(delivery["ID"])));
                if (nl != null && nl != DBNull.Value && nl.ToString() != "")
                {
                    delivery["NL_ID"] = nl.ToString();
                }
                delivery["Invoicing_Qty"] = 0.0;
            }
            // Each net row's quantity is spread over its line's deliveries, earliest first.
            foreach (DataRow row in dtRecordsToPost.Rows)
            {
                if (row["Row_Type"].ToString() != "N")
                {
                    continue;
                }
                double qty = row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                foreach (DataRow delivery in dtDeliverys.Select("POD_ID = " + row["POD_ID"].ToString()))
                {
                    double take = Math.Min(qty, Convert.ToDouble(delivery["Qty_Received"]));
                    delivery["Invoicing_Qty"] = take;
                    qty -= take;
                }
            }
            dgvDeliveries.DataSource = dtDeliverys;
            checkQuantities();
            dtpDueDate.Value = Common.getPurchaseInvoiceDueDate(companyNo, dtpDate.Value.Date);
        }

        // Qty_OK on each net row: its deliveries' invoicing quantities add up to the quantity being invoiced.
        private bool checkQuantities()
        {
            bool allOK = true;
            foreach (DataRow row in dtRecordsToPost.Rows)
            {
                if (row["Row_Type"].ToString() != "N")
                {
                    continue;
                }
                double qty = row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                double invoicing = 0;
                DataRow[] deliveries = dtDeliverys.Select("POD_ID = " + row["POD_ID"].ToString());
                foreach (DataRow delivery in deliveries)
                {
                    invoicing += delivery["Invoicing_Qty"] == DBNull.Value ? 0 : Convert.ToDouble(delivery["Invoicing_Qty"]);
                }
                row["Multiple_Qty"] = deliveries.Length > 1;
                row["Qty_OK"] = Math.Abs(invoicing - qty) < 0.0001;
                allOK &= (bool)row["Qty_OK"];
            }
            return allOK;
        }

        private void btnPost_Click(object sender, EventArgs e)
        {
            dgvDeliveries.EndEdit();
            if (txtReference.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the supplier's Invoice / Credit Note reference.");
                return;
            }
            if (!checkQuantities())
            {
                MessageBox.Show("The invoicing quantities of the deliveries do not match the quantities being invoiced!");
                return;
            }
            reference = txtReference.Text.Trim();
            date = dtpDate.Value.Date;
            dueDate = dtpDueDate.Value.Date;
            creditNote = cbCreditNote.Checked;
            on_hold = cbOnHold.Checked;
            reason_on_hold = txtReasonOnHold.Text;
            payableBySO = cbSOODDO.Checked;
            posted = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            posted = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dgvDeliveries = new System.Windows.Forms.DataGridView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblReference = new System.Windows.Forms.Label();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.cbCreditNote = new System.Windows.Forms.CheckBox();
            this.cbOnHold = new System.Windows.Forms.CheckBox();
            this.txtReasonOnHold = new System.Windows.Forms.TextBox();
            this.cbSOODDO = new System.Windows.Forms.CheckBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPost = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).BeginInit();
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 70;
            this.pnlTop.Name = "pnlTop";
            this.lblReference.Location = new System.Drawing.Point(8, 10);
            this.lblReference.Size = new System.Drawing.Size(90, 23);
            this.lblReference.Name = "lblReference";
            this.lblReference.Text = "Reference";
            this.txtReference.Location = new System.Drawing.Point(100, 8);
            this.txtReference.Size = new System.Drawing.Size(160, 23);
            this.txtReference.Name = "txtReference";
            this.lblDate.Location = new System.Drawing.Point(270, 10);
            this.lblDate.Size = new System.Drawing.Size(70, 23);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date";
            this.dtpDate.Location = new System.Drawing.Point(340, 8);
            this.dtpDate.Size = new System.Drawing.Size(110, 23);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Name = "dtpDate";
            this.lblDueDate.Location = new System.Drawing.Point(460, 10);
            this.lblDueDate.Size = new System.Drawing.Size(70, 23);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Text = "Due Date";
            this.dtpDueDate.Location = new System.Drawing.Point(530, 8);
            this.dtpDueDate.Size = new System.Drawing.Size(110, 23);
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDueDate.Name = "dtpDueDate";
            this.cbCreditNote.Location = new System.Drawing.Point(8, 40);
            this.cbCreditNote.Size = new System.Drawing.Size(110, 23);
            this.cbCreditNote.Name = "cbCreditNote";
            this.cbCreditNote.Text = "Credit Note";
            this.cbOnHold.Location = new System.Drawing.Point(120, 40);
            this.cbOnHold.Size = new System.Drawing.Size(80, 23);
            this.cbOnHold.Name = "cbOnHold";
            this.cbOnHold.Text = "On Hold";
            this.txtReasonOnHold.Location = new System.Drawing.Point(200, 40);
            this.txtReasonOnHold.Size = new System.Drawing.Size(250, 23);
            this.txtReasonOnHold.Name = "txtReasonOnHold";
            this.cbSOODDO.Location = new System.Drawing.Point(460, 40);
            this.cbSOODDO.Size = new System.Drawing.Size(180, 23);
            this.cbSOODDO.Name = "cbSOODDO";
            this.cbSOODDO.Text = "Payable by SO / DD";
            this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblReference, this.txtReference, this.lblDate, this.dtpDate, this.lblDueDate, this.dtpDueDate, this.cbCreditNote, this.cbOnHold, this.txtReasonOnHold, this.cbSOODDO });
            //
            // gridControl1 / gridView1: the records to post
            //
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            //
            // dgvDeliveries: the delivery notes and the quantity invoiced against each
            //
            this.dgvDeliveries.AllowUserToAddRows = false;
            this.dgvDeliveries.AllowUserToDeleteRows = false;
            this.dgvDeliveries.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDeliveries.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvDeliveries.Height = 180;
            this.dgvDeliveries.Name = "dgvDeliveries";
            this.dgvDeliveries.DataBindingComplete += delegate
            {
                foreach (System.Windows.Forms.DataGridViewColumn c in dgvDeliveries.Columns)
                {
                    c.ReadOnly = c.Name != "Invoicing_Qty";
                }
            };
            //
            // pnlButtons
            //
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Controls.Add(this.btnPost);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(110, 28);
            this.btnPost.Text = "Post";
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmPurchasingCostingPopup
            //
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.dgvDeliveries);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmPurchasingCostingPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Post Purchase Invoice";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).EndInit();
            this.ResumeLayout(false);
        }

        public DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.DataGridView dgvDeliveries;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblReference;
        public System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblDueDate;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.CheckBox cbCreditNote;
        private System.Windows.Forms.CheckBox cbOnHold;
        private System.Windows.Forms.TextBox txtReasonOnHold;
        private System.Windows.Forms.CheckBox cbSOODDO;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnPost;
        private System.Windows.Forms.Button btnCancel;
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using NORNEREN.frmStock;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// Books in a delivery for the selected lines of a purchase order (the Receive tab's lines with
    /// Selected ticked and a Sel_Qty). Each line gets a delivery note (tblPurchaseOrderDeliveryNoteDetails)
    /// linked to the required deliveries it fills, earliest first, and a stocked product's on-order
    /// stock for those deliveries becomes actual stock through Stock_Engine.
    /// </summary>
    public partial class frmPurchasingDeliveryNoteDetailsPopup : Form
    {
        private readonly int PO_ID;
        private readonly DataTable lines;
        private readonly DataTable toReceive = new DataTable();

        public frmPurchasingDeliveryNoteDetailsPopup(int PO_ID, DataTable lines)
        {
            InitializeComponent();
            this.PO_ID = PO_ID;
            this.lines = lines;

            toReceive.Columns.Add("Detail_ID", typeof(int));
            toReceive.Columns.Add("Item_No", typeof(int));
            toReceive.Columns.Add("Product_Code", typeof(string));
            toReceive.Columns.Add("Description", typeof(string));
            toReceive.Columns.Add("Order_Qty", typeof(double));
            toReceive.Columns.Add("Received_Qty", typeof(double));
            toReceive.Columns.Add("Sel_Qty", typeof(double));
            foreach (DataRow row in lines.Rows)
            {
                bool selected = false;
                bool.TryParse(row["Selected"].ToString(), out selected);
                double qty = 0;
                double.TryParse(row["Sel_Qty"].ToString(), out qty);
                if (selected && qty != 0 && row["Detail_ID"] != DBNull.Value)
                {
                    double rec = 0;
                    double.TryParse(row["Received_Qty"].ToString(), out rec);
                    double ord = 0;
                    double.TryParse(row["Order_Qty"].ToString(), out ord);
                    toReceive.Rows.Add(row["Detail_ID"], row["Item_No"], row["Product_Code"].ToString(), row["Description"].ToString(), ord, rec, qty);
                }
            }
            dgvLines.DataSource = toReceive;
        }

        private void btnBookIn_Click(object sender, EventArgs e)
        {
            dgvLines.EndEdit();
            if (txtDeliveryNoteNo.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Delivery Note No.");
                return;
            }
            if (toReceive.Rows.Count == 0)
            {
                MessageBox.Show("No lines selected to receive! Tick the lines and set a Sel Qty first.");
                return;
            }

            using (Session session = new Session())
            {
                session.ConnectionString = XpoDefault.ConnectionString;
                foreach (DataRow row in toReceive.Rows)
                {
                    double qty = 0;
                    double.TryParse(row["Sel_Qty"].ToString(), out qty);
                    if (qty == 0)
                    {
                        continue;
                    }
                    receiveLine(session, Convert.ToInt32(row["Detail_ID"]), qty);
                }
            }
            Close();
        }

        private void receiveLine(Session session, int podID, double qty)
        {
            tblPurchaseOrderDetails detail = session.GetObjectByKey<tblPurchaseOrderDetails>(podID);
            if (detail == null)
            {
                return;
            }

            tblPurchaseOrderDeliveryNoteDetails note = new tblPurchaseOrderDeliveryNoteDetails(session);
            note.POD_ID = podID;
            note.Qty_Received = qty;
            note.Delivery_Note_No = txtDeliveryNoteNo.Text.Trim();
            note.Date_Received = dtpDateReceived.Value.Date;
            note.C_of_C_No = txtCofCNo.Text;
            note.C_Of_A_No = txtCofANo.Text;
            note.MTC_No = txtMTCNo.Text;
            note.Invoiced = false;

            string productKey = stockedProductKey(detail);
            note.Stock_Transaction_Exists = productKey != null;
            note.Save();

            detail.Recieved_Qty = detail.Recieved_Qty + qty;
            detail.Save();

            // The note fills the line's required deliveries in date order; what is left over goes on the last one.
            XPCollection<tblPurchaseOrderRequiredDeliveries> deliveries = new XPCollection<tblPurchaseOrderRequiredDeliveries>(session);
            deliveries.CriteriaString = "POD_ID = " + podID.ToString();
            deliveries.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
            deliveries.Load();

            double remaining = qty;
            for (int i = 0; i < deliveries.Count && remaining != 0; i++)
            {
                tblPurchaseOrderRequiredDeliveries delivery = deliveries[i];
                double part = remaining;
                if (i < deliveries.Count - 1 && qty > 0)
                {
                    double outstanding = delivery.Qty - receivedAgainst(delivery.ID);
                    if (outstanding <= 0)
                    {
                        continue;
                    }
                    part = Math.Min(outstanding, remaining);
                }
                NORNEREN.frmPurchasing.PurchasingHelpers.RequiredDeliveryDeliveryNoteHelpers.CreatePurchaseOrderRequiredDeliveryDeliveryNoteLink(delivery, note, session);
                if (productKey != null)
                {
                    moveStock(productKey, detail, delivery.ID, part);
                }
                remaining -= part;
            }
            if (remaining != 0 && productKey != null)
            {
                // No required delivery to take it (or all were already received): the goods still go into stock.
                new Stock_Engine(productKey, remaining, frmPurchaseOrdersRequiredDeliveryDates.SendingType, 0, note.Date_Received, detail.PO_ID, "").addStock();
            }
        }

        private void moveStock(string productKey, tblPurchaseOrderDetails detail, int deliveryID, double qty)
        {
            if (detail.Individual_Stock_Transactions && detail.UOM_Length > 0 && qty > 0)
            {
                // One on-order row per length: each length received turns one row into actual stock.
                for (int n = 0; n < (int)Math.Round(qty); n++)
                {
                    new Stock_Engine(productKey, detail.UOM_Length, frmPurchaseOrdersRequiredDeliveryDates.SendingType, deliveryID, dtpDateReceived.Value.Date, detail.PO_ID, "").processOnOrderStock(true, true);
                }
                Stock_Engine.RefreshProductTotals(productKey);
            }
            else
            {
                new Stock_Engine(productKey, qty, frmPurchaseOrdersRequiredDeliveryDates.SendingType, deliveryID, dtpDateReceived.Value.Date, detail.PO_ID, "").processOnOrderStock(false, false);
            }
        }

        private static double receivedAgainst(int deliveryID)
        {
            object sum = Common.executeScalar("SELECT SUM(n.Qty_Received) FROM tblPurchaseOrderDeliveryNoteDetails n INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails l ON l.DeliveryNote = n.ID WHERE l.RequieredDelivery = @ID",
                new SqlParameter("@ID", deliveryID));
            return sum == null || sum == DBNull.Value ? 0 : Convert.ToDouble(sum);
        }

        // The line's product key when it is a stocked product, else null.
        private static string stockedProductKey(tblPurchaseOrderDetails detail)
        {
            if (detail.Non_Stock_Item || string.IsNullOrEmpty(detail.Product_ID))
            {
                return null;
            }
            string key = detail.Product_ID + "+" + (detail.Issue_Level ?? "");
            object known = Common.executeScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @Key", new SqlParameter("@Key", key));
            return known != null && Convert.ToInt32(known) > 0 ? key : null;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvLines = new System.Windows.Forms.DataGridView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblDeliveryNoteNo = new System.Windows.Forms.Label();
            this.txtDeliveryNoteNo = new System.Windows.Forms.TextBox();
            this.lblDateReceived = new System.Windows.Forms.Label();
            this.dtpDateReceived = new System.Windows.Forms.DateTimePicker();
            this.lblCofCNo = new System.Windows.Forms.Label();
            this.txtCofCNo = new System.Windows.Forms.TextBox();
            this.lblCofANo = new System.Windows.Forms.Label();
            this.txtCofANo = new System.Windows.Forms.TextBox();
            this.lblMTCNo = new System.Windows.Forms.Label();
            this.txtMTCNo = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBookIn = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.SuspendLayout();
            Label[] labels = { lblDeliveryNoteNo, lblDateReceived, lblCofCNo, lblCofANo, lblMTCNo };
            Control[] inputs = { txtDeliveryNoteNo, dtpDateReceived, txtCofCNo, txtCofANo, txtMTCNo };
            string[] names = { "lblDeliveryNoteNo", "lblDateReceived", "lblCofCNo", "lblCofANo", "lblMTCNo" };
            string[] texts = { "Delivery Note No", "Date Received", "C of C No", "C of A No", "MTC No" };
            string[] inputNames = { "txtDeliveryNoteNo", "dtpDateReceived", "txtCofCNo", "txtCofANo", "txtMTCNo" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Name = names[i];
                labels[i].Text = texts[i];
                labels[i].Location = new System.Drawing.Point(8 + (i % 3) * 260, 10 + (i / 3) * 30);
                labels[i].Size = new System.Drawing.Size(100, 23);
                inputs[i].Name = inputNames[i];
                inputs[i].Location = new System.Drawing.Point(110 + (i % 3) * 260, 8 + (i / 3) * 30);
                inputs[i].Size = new System.Drawing.Size(140, 23);
                this.pnlTop.Controls.Add(labels[i]);
                this.pnlTop.Controls.Add(inputs[i]);
            }
            this.dtpDateReceived.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 72;
            this.pnlTop.Name = "pnlTop";
            this.dgvLines.AllowUserToAddRows = false;
            this.dgvLines.AllowUserToDeleteRows = false;
            this.dgvLines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn c in dgvLines.Columns)
                {
                    c.ReadOnly = c.Name != "Sel_Qty";
                }
                if (dgvLines.Columns.Contains("Detail_ID"))
                {
                    dgvLines.Columns["Detail_ID"].Visible = false;
                }
            };
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Controls.Add(this.btnBookIn);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.btnBookIn.Name = "btnBookIn";
            this.btnBookIn.Size = new System.Drawing.Size(110, 28);
            this.btnBookIn.Text = "Book In";
            this.btnBookIn.Click += new System.EventHandler(this.btnBookIn_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(820, 420);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmPurchasingDeliveryNoteDetailsPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Receive Delivery";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvLines;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblDeliveryNoteNo;
        public System.Windows.Forms.TextBox txtDeliveryNoteNo;
        private System.Windows.Forms.Label lblDateReceived;
        public System.Windows.Forms.DateTimePicker dtpDateReceived;
        private System.Windows.Forms.Label lblCofCNo;
        public System.Windows.Forms.TextBox txtCofCNo;
        private System.Windows.Forms.Label lblCofANo;
        public System.Windows.Forms.TextBox txtCofANo;
        private System.Windows.Forms.Label lblMTCNo;
        public System.Windows.Forms.TextBox txtMTCNo;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        public System.Windows.Forms.Button btnBookIn;
        private System.Windows.Forms.Button btnCancel;
    }
}

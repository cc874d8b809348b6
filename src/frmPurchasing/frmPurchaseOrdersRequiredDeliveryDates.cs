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
    /// The required deliveries (dates and quantities) of one purchase order line. Saving brings the line's
    /// on-order stock in the ledger in line with them: each delivery's not-yet-received quantity is on order
    /// at its date, as one row, or one row per length for a line kept as individual stock transactions.
    /// </summary>
    public partial class frmPurchaseOrdersRequiredDeliveryDates : Form
    {
        public const string SendingType = "PurchaseOrderRequiredDelivery";

        private readonly int podID;
        private DataTable deliveries;

        public frmPurchaseOrdersRequiredDeliveryDates(int podID)
        {
            InitializeComponent();
            this.podID = podID;
            dgvRecords.AllowUserToAddRows = false;
            this.Load += delegate { loadRecords(); };
        }

        private void loadRecords()
        {
            deliveries = new DataTable();
            Common.fillDataTable(deliveries, "SELECT ID, Date_Required, Qty FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @POD ORDER BY Date_Required, ID",
                new SqlParameter("@POD", podID));
            dgvRecords.DataSource = deliveries;
            if (dgvRecords.Columns.Contains("ID"))
            {
                dgvRecords.Columns["ID"].ReadOnly = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            deliveries.Rows.Add(DBNull.Value, DateTime.Today.AddDays(1), 0);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvRecords.CurrentRow == null || dgvRecords.CurrentRow.DataBoundItem == null)
            {
                return;
            }
            DataRowView row = (DataRowView)dgvRecords.CurrentRow.DataBoundItem;
            if (row["ID"] != DBNull.Value)
            {
                int id = Convert.ToInt32(row["ID"]);
                Common.executeNonQuery("DELETE FROM tblStockTransactions WHERE Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND State <> @Actual",
                    new SqlParameter("@Type", SendingType), new SqlParameter("@ID", id), new SqlParameter("@Actual", Stock_Engine.StateActual));
                Common.executeNonQuery("DELETE FROM tblPurchaseOrderRequiredDeliveries WHERE ID = @ID", new SqlParameter("@ID", id));
            }
            row.Row.Delete();
            deliveries.AcceptChanges();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvRecords.EndEdit();
            tblPurchaseOrderDetails detail = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(podID, true);
            if (detail == null)
            {
                return;
            }
            var saved = new List<tblPurchaseOrderRequiredDeliveries>();
            foreach (DataRow row in deliveries.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                tblPurchaseOrderRequiredDeliveries delivery = row["ID"] == DBNull.Value
                    ? new tblPurchaseOrderRequiredDeliveries() { POD_ID = podID }
                    : Session.DefaultSession.GetObjectByKey<tblPurchaseOrderRequiredDeliveries>(Convert.ToInt32(row["ID"]), true);
                if (delivery == null)
                {
                    continue;
                }
                delivery.Date_Required = row["Date_Required"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(row["Date_Required"]);
                delivery.Qty = row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                delivery.Save();
                saved.Add(delivery);
            }
            applyStockTransactionChanges(detail, saved.ToArray());
            loadRecords();
            MessageBox.Show("Delivery dates saved.");
        }

        /// <summary>Brings the deliveries' on-order stock in line, by the line's kind of stock transactions.</summary>
        public static void applyStockTransactionChanges(tblPurchaseOrderDetails detail, tblPurchaseOrderRequiredDeliveries[] deliveries)
        {
            if (detail == null)
            {
                return;
            }
            if (detail.Individual_Stock_Transactions)
            {
                applyISTStockTransactionChanges(detail, deliveries);
            }
            else
            {
                applyNomralStockTransactionChanges(detail, deliveries);
            }
        }

        /// <summary>Individual lengths: one on-order row (of the line's UOM length) per whole unit not yet received.</summary>
        public static void applyISTStockTransactionChanges(tblPurchaseOrderDetails detail, tblPurchaseOrderRequiredDeliveries[] deliveries)
        {
            string key = ProductKey(detail);
            if (key == null)
            {
                return;
            }
            foreach (tblPurchaseOrderRequiredDeliveries delivery in deliveries ?? new tblPurchaseOrderRequiredDeliveries[0])
            {
                RemovePlanned(delivery.ID);
                double received = ReceivedRows(delivery.ID);
                for (int i = 0; i < Math.Ceiling(delivery.Qty) - received; i++)
                {
                    new Stock_Engine(key, detail.UOM_Length, SendingType, delivery.ID, delivery.Date_Required, detail.PO_ID, "").addOnOrderStock(true, true);
                }
            }
            Stock_Engine.RefreshProductTotals(key);
        }

        /// <summary>One on-order row per delivery for the quantity not yet received.</summary>
        public static void applyNomralStockTransactionChanges(tblPurchaseOrderDetails detail, tblPurchaseOrderRequiredDeliveries[] deliveries)
        {
            string key = ProductKey(detail);
            if (key == null)
            {
                return;
            }
            foreach (tblPurchaseOrderRequiredDeliveries delivery in deliveries ?? new tblPurchaseOrderRequiredDeliveries[0])
            {
                RemovePlanned(delivery.ID);
                double received = Convert.ToDouble(Common.executeScalar("SELECT ISNULL(SUM(Qty), 0) FROM tblStockTransactions WHERE Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND State = @Actual",
                    new SqlParameter("@Type", SendingType), new SqlParameter("@ID", delivery.ID), new SqlParameter("@Actual", Stock_Engine.StateActual)));
                if (delivery.Qty - received > 0)
                {
                    new Stock_Engine(key, delivery.Qty - received, SendingType, delivery.ID, delivery.Date_Required, detail.PO_ID, "").addOnOrderStock(false, true);
                }
            }
            Stock_Engine.RefreshProductTotals(key);
        }

        // The line's product key, or null for a line that is not a stocked product.
        private static string ProductKey(tblPurchaseOrderDetails detail)
        {
            if (detail.Non_Stock_Item || string.IsNullOrEmpty(detail.Product_ID))
            {
                return null;
            }
            string key = detail.Product_ID + "+" + (detail.Issue_Level ?? "");
            object known = Common.executeScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @Key", new SqlParameter("@Key", key));
            return known != null && Convert.ToInt32(known) > 0 ? key : null;
        }

        private static void RemovePlanned(int deliveryID)
        {
            Common.executeNonQuery("DELETE FROM tblStockTransactions WHERE Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND State <> @Actual",
                new SqlParameter("@Type", SendingType), new SqlParameter("@ID", deliveryID), new SqlParameter("@Actual", Stock_Engine.StateActual));
        }

        private static double ReceivedRows(int deliveryID)
        {
            return Convert.ToDouble(Common.executeScalar("SELECT COUNT(*) FROM tblStockTransactions WHERE Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND State = @Actual",
                new SqlParameter("@Type", SendingType), new SqlParameter("@ID", deliveryID), new SqlParameter("@Actual", Stock_Engine.StateActual)));
        }
    }
}

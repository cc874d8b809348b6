using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmSelling
{
    /// <summary>
    /// The delivery schedule of one sales order line (tblSalesOrderRequiredDeliveries): dates, quantities,
    /// quantities sent and the customer's item numbers. Load fills delReps, the quantity total and the total sent.
    /// </summary>
    public partial class frmSalesOrdersRequiredDeliveryDates : Form
    {
        private readonly int sodID;
        private DataTable deliveries;

        public List<tblSalesOrderRequiredDeliveries> delReps = new List<tblSalesOrderRequiredDeliveries>();
        public double qtySentTotal = 0;

        public frmSalesOrdersRequiredDeliveryDates(int sodID)
        {
            InitializeComponent();
            this.sodID = sodID;
        }

        public void frmPurchaseOrdersRequiredDeliveryDates_Load(object sender, EventArgs e)
        {
            XPCollection<tblSalesOrderRequiredDeliveries> rows = new XPCollection<tblSalesOrderRequiredDeliveries>(Session.DefaultSession);
            rows.CriteriaString = "SOD_ID = " + sodID.ToString();
            rows.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
            rows.Load();

            delReps = new List<tblSalesOrderRequiredDeliveries>();
            deliveries = new DataTable();
            deliveries.Columns.Add("ID", typeof(int));
            deliveries.Columns.Add("Date_Required", typeof(DateTime));
            deliveries.Columns.Add("Production_Delivery_Date", typeof(DateTime));
            deliveries.Columns.Add("Qty", typeof(double));
            deliveries.Columns.Add("Qty_Sent", typeof(double));
            deliveries.Columns.Add("PO_Item_No", typeof(string));
            deliveries.Columns.Add("SI_ID", typeof(int));
            foreach (tblSalesOrderRequiredDeliveries rd in rows)
            {
                delReps.Add(rd);
                deliveries.Rows.Add(rd.ID, rd.Date_Required, rd.Production_Delivery_Date, rd.Qty, rd.Qty_Sent, rd.PO_Item_No, rd.SI_ID);
            }
            dgvRecords.DataSource = deliveries;
            dgvRecords.Columns["ID"].ReadOnly = true;
            dgvRecords.Columns["SI_ID"].ReadOnly = true;
            calcTotals();
        }

        private void calcTotals()
        {
            double qtyTotal = 0;
            qtySentTotal = 0;
            foreach (DataRow row in deliveries.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                qtyTotal += row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                qtySentTotal += row["Qty_Sent"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty_Sent"]);
            }
            txtQtyTotal.Text = qtyTotal.ToString();
            txtQtySentTotal.Text = qtySentTotal.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            deliveries.Rows.Add(DBNull.Value, DateTime.Today.AddDays(1), DateTime.Today, 0, 0, "", 0);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvRecords.CurrentRow == null || dgvRecords.CurrentRow.DataBoundItem == null)
            {
                return;
            }
            DataRowView row = (DataRowView)dgvRecords.CurrentRow.DataBoundItem;
            if (row["SI_ID"] != DBNull.Value && Convert.ToInt32(row["SI_ID"]) != 0)
            {
                MessageBox.Show("This delivery has been invoiced and cannot be deleted.");
                return;
            }
            if (row["ID"] != DBNull.Value)
            {
                Common.executeNonQuery("DELETE FROM tblSalesOrderRequiredDeliveries WHERE ID = @ID", new SqlParameter("@ID", Convert.ToInt32(row["ID"])));
            }
            row.Row.Delete();
            deliveries.AcceptChanges();
            calcTotals();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvRecords.EndEdit();
            foreach (DataRow row in deliveries.Rows)
            {
                tblSalesOrderRequiredDeliveries rd = row["ID"] == DBNull.Value
                    ? new tblSalesOrderRequiredDeliveries() { SOD_ID = sodID }
                    : Session.DefaultSession.GetObjectByKey<tblSalesOrderRequiredDeliveries>(Convert.ToInt32(row["ID"]), true);
                if (rd == null) continue;
                rd.Date_Required = row["Date_Required"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(row["Date_Required"]);
                rd.Production_Delivery_Date = row["Production_Delivery_Date"] == DBNull.Value ? rd.Date_Required.AddDays(-1) : Convert.ToDateTime(row["Production_Delivery_Date"]);
                rd.Qty = row["Qty"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty"]);
                rd.Qty_Sent = row["Qty_Sent"] == DBNull.Value ? 0 : Convert.ToDouble(row["Qty_Sent"]);
                rd.PO_Item_No = row["PO_Item_No"].ToString();
                rd.Save();
            }
            frmPurchaseOrdersRequiredDeliveryDates_Load(null, null);
        }

        private void dgvRecords_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            calcTotals();
        }
    }
}

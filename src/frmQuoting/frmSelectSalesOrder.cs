using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmQuoting
{
    /// <summary>
    /// Chooses the sales order a converted quote goes on: an open (unauthorised) order of the
    /// company to append to, or a new order. selection is the SO_ID, -1 for a new order, 0 when
    /// cancelled.
    /// </summary>
    public class frmSelectSalesOrder : frmSearchPicker
    {
        public int selection = 0;

        public frmSelectSalesOrder(int companyId)
        {
            this.Text = "Select Sales Order";
            AddButton("New Sales Order", delegate
            {
                selection = -1;
                this.DialogResult = DialogResult.OK;
                this.Close();
            });
            this.Load += delegate
            {
                LoadRecords("SELECT h.SO_ID, h.SO_Date, h.PO_No, h.Reference, " +
                    "(SELECT COUNT(*) FROM tblSalesOrderDetails d WHERE d.SO_ID = h.SO_ID) AS Lines " +
                    "FROM tblSalesOrderHeaders h WHERE h.SO_Company = @Company AND ISNULL(h.SO_Authorised, 0) = 0 ORDER BY h.SO_ID DESC",
                    new SqlParameter("@Company", companyId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            selection = Convert.ToInt32(row["SO_ID"]);
        }
    }
}

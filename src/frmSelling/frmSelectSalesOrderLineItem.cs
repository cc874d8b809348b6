using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN.frmSelling
{
    /// <summary>Picks a line of one sales order (tblSalesOrderDetails); selectDetailID is 0 when none was chosen.</summary>
    public class frmSelectSalesOrderLineItem : frmSearchPicker
    {
        public int selectDetailID = 0;

        public frmSelectSalesOrderLineItem(int salesOrderId)
        {
            this.Text = "Select Sales Order Line - SO " + salesOrderId;
            this.Load += delegate
            {
                LoadRecords("SELECT Detail_ID, Line_No, Product_Code, Issue_Level, Description, Qty FROM tblSalesOrderDetails WHERE SO_ID = @SO AND ISNULL(Cancelled,0) = 0 ORDER BY Line_No",
                    new SqlParameter("@SO", salesOrderId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            selectDetailID = Convert.ToInt32(row["Detail_ID"]);
        }
    }
}

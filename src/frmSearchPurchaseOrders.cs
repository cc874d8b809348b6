using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Purchase-order picker over tblPurchaseOrderHeaders: every order, or one supplier's
    /// (filterBySupplier) and of those only the ones still open (openOnly: not cancelled or
    /// unused). PO_ID is the chosen order as text, "" when nothing was chosen.
    /// </summary>
    public class frmSearchPurchaseOrders : frmSearchPicker
    {
        public string PO_ID = "";

        public frmSearchPurchaseOrders(bool filterBySupplier, int supplierId, bool openOnly)
        {
            this.Text = "Search Purchase Orders";
            this.Load += delegate
            {
                LoadRecords("SELECT h.PO_ID, h.Purchase_Order_Date, c.Company_Name AS Supplier, h.Supplier_Reference, h.Date_Required, h.Type " +
                    "FROM tblPurchaseOrderHeaders h LEFT JOIN tblCompanies c ON c.Company_ID = h.Company_No WHERE 1 = 1" +
                    (filterBySupplier ? " AND h.Company_No = @Supplier" : "") +
                    (openOnly ? " AND ISNULL(h.Cancelled_Unused,0) = 0" : "") + " ORDER BY h.PO_ID DESC",
                    new SqlParameter("@Supplier", supplierId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            PO_ID = Convert.ToString(row["PO_ID"]);
        }
    }
}

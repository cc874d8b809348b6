using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmQuoting
{
    /// <summary>
    /// Chooses the purchase enquiry a line goes on: an existing one (the supplier's own listed
    /// first), or a new one. selection is the PE_ID, -1 for a new enquiry, 0 when cancelled.
    /// </summary>
    public class frmSelectPurchaseEnquiry : frmSearchPicker
    {
        public int selection = 0;

        public frmSelectPurchaseEnquiry(int supplierId, string supplierName)
        {
            this.Text = "Select Purchase Enquiry" + (string.IsNullOrEmpty(supplierName) ? "" : " - " + supplierName);
            AddButton("New Enquiry", delegate
            {
                selection = -1;
                this.DialogResult = DialogResult.OK;
                this.Close();
            });
            this.Load += delegate
            {
                LoadRecords("SELECT h.PE_ID, h.PE_Date, h.Sent, " +
                    "CAST(CASE WHEN EXISTS (SELECT 1 FROM tblPurchaseEnquirySuppliers s WHERE s.PE_ID = h.PE_ID AND s.Company = @Supplier) THEN 1 ELSE 0 END AS bit) AS This_Supplier " +
                    "FROM tblPurchaseEnquiryHeaders h ORDER BY This_Supplier DESC, h.PE_ID DESC",
                    new SqlParameter("@Supplier", supplierId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            selection = Convert.ToInt32(row["PE_ID"]);
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Picks the purchase enquiry line (PE_ID, Item_No) that an estimate line is linked to. The
    /// enquiry lines for the estimate line's product are listed first. PEID stays 0 when nothing is
    /// chosen.
    /// </summary>
    public class frmRelinkPurchaseEnquiry : frmSearchPicker
    {
        public int PEID = 0;
        public int ItemNo = 0;

        public frmRelinkPurchaseEnquiry(int lineId, bool subLevel, int detailId)
        {
            this.Text = "Link Line To Purchase Enquiry";
            this.Load += delegate
            {
                LoadRecords("SELECT d.PE_ID, d.Item_No, d.Product_Code, d.Issue_Level, d.Description, h.PE_Date, " +
                    "CAST(CASE WHEN d.Product_Code = (SELECT b.Req_Product_Code FROM tblQuoteEstimationBOMs b WHERE b.BOM_ID = @Line) THEN 1 ELSE 0 END AS bit) AS Same_Product, " +
                    "CAST(CASE WHEN d.Estimation_Detail_ID = @Detail AND ISNULL(d.Sub_Level, 0) = @SubLevel THEN 1 ELSE 0 END AS bit) AS This_Estimate " +
                    "FROM tblPurchaseEnquiryDetails d LEFT JOIN tblPurchaseEnquiryHeaders h ON h.PE_ID = d.PE_ID " +
                    "ORDER BY Same_Product DESC, This_Estimate DESC, d.PE_ID DESC, d.Item_No",
                    new SqlParameter("@Line", lineId), new SqlParameter("@Detail", detailId), new SqlParameter("@SubLevel", subLevel));
            };
        }

        protected override void Choose(DataRowView row)
        {
            PEID = Convert.ToInt32(row["PE_ID"]);
            ItemNo = row["Item_No"] == DBNull.Value ? 0 : Convert.ToInt32(row["Item_No"]);
        }
    }
}

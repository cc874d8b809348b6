using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmSearch
{
    /// <summary>
    /// Chooses where an estimate's routing comes from. The list holds every earlier routing of the
    /// product: quote estimates (tblQuoteEstimationRoutings), sales orders (tblSalesOrderRoutingRoutings),
    /// production orders (tblProductionOrderRoutingRoutings) and product routings (tblProductRoutings).
    /// Choosing a row sets detailRoot ("Estimate", "SalesOrder", "ProductionOrder", "Product") and
    /// detailID (the quote/sales-order detail id, the PRO_ID, or the product key); the buttons set
    /// useMaster (the product's own routing), useBasePrice (no routing) or createNew (a new estimate).
    /// </summary>
    public class frmSearchPreviousEstimatesAndRoutings : frmSearchPicker
    {
        public bool useBasePrice = false;
        public bool useMaster = false;
        public bool createNew = false;
        public bool routingIsMaster = false;
        public string productCode;
        public string issueLevel;
        public string detailRoot = "";
        public string detailID = "0";

        public frmSearchPreviousEstimatesAndRoutings(string productCode, string issueLevel, string detailId)
        {
            this.productCode = productCode;
            this.issueLevel = issueLevel;
            this.Text = "Select Routing Source - " + productCode + (string.IsNullOrEmpty(issueLevel) ? "" : " / " + issueLevel);
            AddButton("Use Base Price", delegate { useBasePrice = true; Finish(); });
            AddButton("Create New", delegate { createNew = true; Finish(); });
            AddButton("Use Master Routing", delegate
            {
                useMaster = true;
                // The master routing is the product's own, keyed "code+issue".
                detailRoot = "Product";
                detailID = this.productCode + "+" + this.issueLevel;
                routingIsMaster = true;
                Finish();
            });
            this.Load += delegate
            {
                // The line the estimate is for is left out of its own sources.
                LoadRecords(
                    "SELECT 'Estimate' AS Source, CAST(d.Detail_ID AS nvarchar(255)) AS Source_ID, 'QUO-' + CAST(d.Quote_ID AS nvarchar(20)) AS Reference, d.Product_Code AS product_code, d.Issue_Level, q.Quote_Date AS Date, CAST(0 AS bit) AS Master " +
                    "FROM tblQuoteDetails d LEFT JOIN tblQuoteHeaders q ON q.Quote_ID = d.Quote_ID " +
                    "WHERE d.Product_Code = @Code AND d.Detail_ID <> @Detail AND EXISTS (SELECT 1 FROM tblQuoteEstimationRoutings r WHERE r.Quote_Detail_ID = d.Detail_ID AND ISNULL(r.Sub_Level, 0) = 0) " +
                    "UNION ALL SELECT 'SalesOrder', CAST(d.Detail_ID AS nvarchar(255)), 'SO-' + CAST(d.SO_ID AS nvarchar(20)), d.Product_Code, d.Issue_Level, h.SO_Date, CAST(0 AS bit) " +
                    "FROM tblSalesOrderDetails d LEFT JOIN tblSalesOrderHeaders h ON h.SO_ID = d.SO_ID " +
                    "WHERE d.Product_Code = @Code AND EXISTS (SELECT 1 FROM tblSalesOrderRoutingRoutings r WHERE r.SO_Detail_ID = d.Detail_ID) " +
                    "UNION ALL SELECT 'ProductionOrder', CAST(p.PRO_ID AS nvarchar(255)), 'PRO-' + CAST(p.PRO_ID AS nvarchar(20)), p.Product_Code, p.Issue_Level, p.PRO_Date, CAST(0 AS bit) " +
                    "FROM tblProductionOrderHeaders p WHERE p.Product_Code = @Code AND EXISTS (SELECT 1 FROM tblProductionOrderRoutingRoutings r WHERE r.PRO_ID = p.PRO_ID) " +
                    "UNION ALL SELECT 'Product', p.Product_Key, p.Product_Key, p.Product_Code, p.Issue_Level, p.Date_Routing_Updated, CAST(ISNULL(p.Master_Routing, 0) AS bit) " +
                    "FROM tblProducts p WHERE p.Product_Code = @Code AND EXISTS (SELECT 1 FROM tblProductRoutings r WHERE r.Product_ID = p.Product_Key) " +
                    "ORDER BY Date DESC",
                    new SqlParameter("@Code", this.productCode ?? ""), new SqlParameter("@Detail", int.TryParse(detailId, out int id) ? id : 0));
            };
        }

        protected override void Choose(DataRowView row)
        {
            detailRoot = Convert.ToString(row["Source"]);
            detailID = Convert.ToString(row["Source_ID"]);
            routingIsMaster = row["Master"] != DBNull.Value && Convert.ToBoolean(row["Master"]);
            if (row["Issue_Level"] != DBNull.Value)
            {
                issueLevel = Convert.ToString(row["Issue_Level"]);
            }
        }

        private void Finish()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

using System;
using System.Data.SqlClient;
using Database_Objects;
using NORNEREN.CommonCode;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Small stock rules shared by products, estimates, sales and production orders: the product key of a
    /// production order, how many stock lengths a cut-length requirement takes, and the product's routing date.
    /// </summary>
    public static class CommonStockCode
    {
        /// <summary>
        /// The stock lengths (UOM length each) needed for qty components of componentLength: each length gives
        /// whole components only. 0 when no length applies (either length missing, or a component longer than a
        /// stock length). Example: 6 m lengths, 2.5 m components, 5 wanted: 2 per length, so 3 lengths.
        /// </summary>
        public static double GetUOML_RO_Qty_By_Length(double uomLength, double componentLength, double qty)
        {
            if (uomLength <= 0 || componentLength <= 0 || qty <= 0)
            {
                return 0;
            }
            // The small allowance keeps 2.4 / 0.8 at 3 pieces despite floating point.
            double perLength = Math.Floor(uomLength / componentLength + 1e-9);
            if (perLength < 1)
            {
                return 0;
            }
            return Math.Ceiling(qty / perLength - 1e-9);
        }

        /// <summary>"Product_Code+Issue_Level" of the order's product.</summary>
        public static string GetProductKey(tblProductionOrderHeaders header)
        {
            return (header.Product_Code ?? "") + "+" + (header.Issue_Level ?? "");
        }

        /// <summary>Stamps the product's routing as updated now.</summary>
        public static void UpdateProductRoutingDateUpdated(string productKey)
        {
            Common.executeNonQuery("UPDATE tblProducts SET Date_Routing_Updated = @Now WHERE Product_Key = @Key",
                new SqlParameter("@Now", DateTime.Now), new SqlParameter("@Key", productKey ?? ""));
        }
    }
}

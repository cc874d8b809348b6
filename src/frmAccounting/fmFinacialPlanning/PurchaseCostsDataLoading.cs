/*
 * Builds a table of purchase costs per routing stage, split across accounting periods, for either
 * a production order or a product. Load picks the path from the id's runtime type. Both paths read
 * main BOM lines through the one session made in the constructor and add one row per line. A
 * production order stage with purchase deliveries in the period window gets their actual values,
 * each added to its period's column. Any other stage gets an estimate placed whole in the first
 * period.
 */
using System;
using System.Data;
using System.Linq;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using NORNEREN.frmAccounting.fmFinacialPlanning.ExtensionHelpers;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;

namespace NORNEREN.frmAccounting.fmFinacialPlanning;

internal partial class PurchaseCostsDataLoading
{
    Session session;
    public DataTable dtPurchases { get; set; } = new DataTable();

    /// <summary>
    /// These are the periods the costs are spread over; both loaders index into them, so this must
    /// be filled and non-empty before Load.
    /// </summary>
    public PeriodValues[] periodValues { get; set; } = Array.Empty<PeriodValues>();
    

    public PurchaseCostsDataLoading()
    {
        session = Database_Objects.Factory.CreateNewSession();

        // These are the fixed columns only; the loaders also write to columns named by each
        // period's Period.ToString(), which must already exist on the table.
        dtPurchases.Columns.Add("Work_Center", typeof(string));
        dtPurchases.Columns.Add("PRO_ID", typeof(int));
        dtPurchases.Columns.Add("Stage", typeof(int));
        dtPurchases.Columns.Add("Customer_Name", typeof(string));
        dtPurchases.Columns.Add("Supplier_Name", typeof(string));
        dtPurchases.Columns.Add("Value", typeof(double));
    }

    public void Load(object id, double qty)
    {
        // An int is taken as a production order ID, and anything else is cast to string as a
        // product key; that cast throws for a non-string, and a null id throws on GetType.
        if (id.GetType() == typeof(int))
            LoadProductionOrderCosts((int)id, qty);
        else
            LoadProductCosts((string)id, qty);
    }

    /// <summary>
    /// A product has no purchase orders yet, so each main BOM stage of the product is estimated as
    /// LoadProductionOrderCosts estimates a stage not yet raised, and put in the first period.
    /// </summary>
    public void LoadProductCosts(string productKey, double qty)
    {
        using (XPCollection<tblProductsBOMs> bomStages = new XPCollection<tblProductsBOMs>(session))
        {
            // An Alternative of null or 0 keeps only main BOM lines, and doubling single quotes
            // keeps the key as one SQL string literal.
            bomStages.CriteriaString = "ISNULL(Alternative,0) = 0 AND Product_ID = '" + productKey.Replace("'", "''") + "'";
            bomStages.Load();
            foreach (var item in bomStages)
            {
                DataRow dr = dtPurchases.NewRow();
                dr["Work_Center"] = item.Work_Center_ID;
                dr["Stage"] = item.Routing_Stage;
                dr["Customer_Name"] = "";
                dr["Supplier_Name"] = "- Not Yet Raised -";
                // The estimate is cost times quantity per product times ordered qty, plus the
                // fixed batch cost, e.g. 2.5 * 4 * 10 + 15 = 115.
                dr["Value"] = ((item.Cost_Price * item.Req_Product_Qty * qty) + item.Set_Batch_Cost);
                dtPurchases.Rows.Add(dr);

                dr[periodValues[0].Period.ToString()] = dr["Value"];
            }
        }
    }

    public void LoadProductionOrderCosts(int proID, double qty)
    {
        using (XPCollection<tblProductionOrderRoutingBOMs> routingStages = new XPCollection<tblProductionOrderRoutingBOMs>(session))
        { 
            routingStages.CriteriaString = "ISNULL(Alternative,0) = 0 AND PRO_ID = " + proID.ToString();
            routingStages.Load();
            foreach (var item in routingStages)
            {
                // This fetches each positive delivery value and its required date for this order
                // and stage, from the first entry's start up to, but not including, the day after
                // the last entry's end, so a delivery at any time on the last day counts.
                var results = session.ExecuteQuery("SELECT (tblPurchaseOrderDetails.Unit_Price * tblPurchaseOrderRequiredDeliveries.Qty), Date_Required " +
                                                                            "FROM tblPurchaseOrderRequiredDeliveries " +
                                                                            "INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID " +
                                                                            $"WHERE (tblPurchaseOrderDetails.Unit_Price * tblPurchaseOrderRequiredDeliveries.Qty) > 0 " +
                                                                            $"AND tblPurchaseOrderRequiredDeliveries.Date_Required >= '{NORNEREN.Common_Code.SqlDate.For(periodValues.First().Period_Start)}' " +
                                                                            $"AND tblPurchaseOrderRequiredDeliveries.Date_Required < '{NORNEREN.Common_Code.SqlDate.For(periodValues.Last().Period_End.AddDays(1))}' " +
                                                                            $"AND Works_Order_No = {proID} AND Routing_Stage = {item.Routing_Stage}");

                if (results.ResultSet[0].Rows.Count() > 0)
                {
                    DataRow dr = dtPurchases.NewRow();
                    dr["Work_Center"] = item.Work_Center_ID;
                    dr["PRO_ID"] = item.PRO_ID;
                    dr["Stage"] = item.Routing_Stage;
                    dr["Customer_Name"] = "";
                    dr["Supplier_Name"] = "";
                    // The Value column holds the stage's total across every delivery in the
                    // window. Each period column sums the deliveries that fall in it.
                    double d_costs = (double)results.ResultSet[0].Rows.Select(v => Convert.ToDouble(v.Values[0])).Sum();
                    dr["Value"] = d_costs;
                    dtPurchases.Rows.Add(dr);

                    foreach (var row in results.ResultSet[0].Rows)
                    {
                        var correctPeriod = periodValues.FindCorrectPeriodFromDate(Convert.ToDateTime(row.Values[1]));
                        // An empty cell reads as null and counts as 0, so deliveries of 100 and 50
                        // in one period give 150; a date with no matching period adds to Value but
                        // to no period column.
                        if (correctPeriod != null) dr[correctPeriod.Period.ToString()] = (dr[correctPeriod.Period.ToString()] as double? ?? 0) + Convert.ToDouble(row.Values[0]);
                    }
                }
                else
                {
                    // With no deliveries in the window, the stage is estimated and placed as
                    // LoadProductCosts does.
                    DataRow dr = dtPurchases.NewRow();
                    dr["Work_Center"] = item.Work_Center_ID;
                    dr["PRO_ID"] = item.PRO_ID;
                    dr["Stage"] = item.Routing_Stage;
                    dr["Customer_Name"] = "";
                    dr["Supplier_Name"] = "- Not Yet Raised -";
                    dr["Value"] = ((item.Cost_Price * item.Req_Product_Qty * qty) + item.Set_Batch_Cost);
                    dtPurchases.Rows.Add(dr);

                    dr[periodValues[0].Period.ToString()] = dr["Value"];
                }
            }
        }
    }
}

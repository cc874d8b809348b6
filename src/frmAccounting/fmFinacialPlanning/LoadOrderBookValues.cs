/*
 * Builds an order book from sales-order required deliveries that fall inside a run of periods,
 * then totals it per customer. Each delivery row is valued either in hours or in net price. Hours
 * come from production-order routing, product estimates or sales-order routing. The value is
 * placed in the column of the period that holds the row's required date. Rows are then grouped by
 * company name into one row per company, with summed hours, per-period sums and a net price equal
 * to the sum of its period columns. A private recursive helper adds the minutes of subassembly and
 * sub production orders tied to a production order.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using NORNEREN.frmPlanning;
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Linq;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    public class LoadOrderBookValues
    {
        /// <summary>
        /// periodsMap is taken as date-ordered: the query window runs from the first period's start
        /// to the end of the last period's end date. In price mode, the optional callback receives
        /// a production order ID and the required quantity.
        /// </summary>
        public static DataTable GetOrderbookAsDataTable(PeriodValues[] periodsMap, bool byHours, Action<object, double> salesOrderRequiredDeliveryCallback = null) {

            Session session = Factory.CreateNewSession();

            var dtOrderbook = new DataTable();

            // The columns are made before the query, so each loaded row also has an hours slot and
            // one slot per period, named by the period number as text.
            dtOrderbook.Columns.Add("Total_Hrs", typeof(double));

            foreach (var periodValue in periodsMap) {
                dtOrderbook.Columns.Add(periodValue.Period.ToString(), typeof(double));
            }

            try
            {
                // With no periods, no query runs, and the grouping below works on the empty table.
                if (periodsMap.Length > 0)
                {
                    // Only sales-order lines posted to the nominal account set as Default
                    // Productive Sales are loaded.
                    var defaultAccountID = Common.getDefaultNominalAccountIDSetting("Default Productive Sales", session).Account_ID;

                    // OUTER APPLY attaches at most one top-level production order (sub_PRO_ID null
                    // or 0) to each order line. Only company-invoiced orders count. The upper date
                    // bound is the day after the last period end, so that whole day is included.
                    Common.fillDataTable(dtOrderbook, @"SELECT tblSalesOrderHeaders.*, tblSalesOrderDetails.*, tblSalesOrderRequiredDeliveries.*, tblSalesOrderRequiredDeliveries.ID as RD_ID, tblSalesOrderRequiredDeliveries.Qty as Qty_Required, (Convert(varchar(100), tblSalesOrderHeaders.SO_ID) + '/' + Convert(varchar(100), tblSalesOrderDetails.Line_No)) as SOIDIN, tblCompanies.Company_Name, ProductionOrder.* FROM tblSalesOrderHeaders INNER JOIN tblSalesOrderDetails ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRequiredDeliveries.SOD_ID OUTER APPLY (SELECT TOP 1 tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.sub_PRO_Detail_ID, tblProductionOrderHeaders.Non_Productive_Description as PRO_Description, tblProductionOrderHeaders.Product_Code as PRO_Product_Code, tblProductionOrderHeaders.Issue_Level as PRO_Issue_Level, SO_Detail_ID FROM tblProductionOrderHeaders WHERE ISNULL(tblProductionOrderHeaders.sub_PRO_ID, 0) = 0  AND SO_Detail_ID = tblSalesOrderDetails.Detail_ID) as ProductionOrder " +
                        " LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID " +
                        "WHERE tblSalesOrderHeaders.InvoiceTo_Type = 'Company' AND tblSalesOrderRequiredDeliveries.Date_Required >= '" + NORNEREN.Common_Code.SqlDate.For(periodsMap[0].Period_Start.Date) + "' AND tblSalesOrderRequiredDeliveries.Date_Required < '" + NORNEREN.Common_Code.SqlDate.For(periodsMap.Last().Period_End.Date.AddDays(1)) + "' AND tblSalesOrderDetails.Nominal_ID = '" + defaultAccountID + "' ORDER BY tblSalesOrderRequiredDeliveries.Date_Required ASC");

                    foreach (DataRow row in dtOrderbook.Rows) //update the subassembly line prices so it doesnt show in calcs
                    {                        

                        int subPRO_Detail_ID = 0;
                        // A null or non-numeric value leaves 0, which marks the row as not a
                        // subassembly line.
                        int.TryParse(row["sub_PRO_Detail_ID"].ToString(), out subPRO_Detail_ID);

                        if (subPRO_Detail_ID != 0)
                        {
                            row["Unit_Price"] = 0;
                            row["Net_Price"] = 0;
                        }
                        else
                        {
                            // Net price is per delivery: a unit price of 12.5 and a required
                            // quantity of 4 give 50.
                            row["Net_Price"] = Convert.ToDouble(row["Unit_Price"]) * Convert.ToDouble(row["Qty_Required"]);
                        }
                       

                        var Total_Hours = 0.0;

                        if (byHours)
                        {
                            if (row["PRO_ID"] != DBNull.Value && Convert.ToInt32(row["PRO_ID"]) != 0)
                            {
                                // Subassembly lines with a production order get no hours here, and
                                // the fallback below skips them too, so they stay at 0.
                                if (subPRO_Detail_ID == 0)
                                {
                                    Total_Hours = TimeEngine.getTotalMinsOnPRORoutingWithSpecificQty(Convert.ToInt32(row["PRO_ID"]), Convert.ToDouble(row["Qty_Required"]));
                                    // The helper returns minutes, which are added to the routing
                                    // minutes and converted to hours with them below.
                                    Total_Hours += getSAandSubMFRProductionOrderHoursForPROID(Convert.ToInt32(row["PRO_ID"]), session);
                                }
                            }
                            else
                            {
                                // Product code ABC with issue level 2 gives the key ABC+2.
                                Total_Hours = TimeEngine.getTotalEstimatedMinsOnProductKey(row["Product_Code"].ToString() + "+" + row["Issue_Level"].ToString(), Convert.ToDouble(row["Qty_Required"].ToString()));
                            }

                            // When no production order or product estimate yields minutes, the
                            // sales-order line routing is used instead, except for subassembly lines.
                            if (Total_Hours == 0 && subPRO_Detail_ID == 0)
                            {
                                Total_Hours = TimeEngine.getTotalMinsOnSORoutingWithSpecificQty(Convert.ToInt32(row["Detail_ID"]), Convert.ToDouble(row["Qty_Required"]));
                            }

                            // The engines return minutes, so 150 becomes 2.5 hours.
                            row["Total_Hrs"] = Total_Hours / 60;
                        }
                        else
                        {
                            try
                            {
                                // Only production order IDs above 200 reach the callback. Failures
                                // in the conversion or the callback are caught, so the row still
                                // gets its period value.
                                if (row["PRO_ID"] != DBNull.Value && Convert.ToInt32(row["PRO_ID"]) > 200)
                                {
                                    if (salesOrderRequiredDeliveryCallback != null)
                                    {
                                        salesOrderRequiredDeliveryCallback(row["PRO_ID"], Convert.ToDouble(row["Qty_Required"]));
                                    }
                                }
                            }
                            catch (Exception)
                            {}

                        }

                        var date_required = new DateTime();

                        // An unparseable date leaves the default DateTime, which falls in no
                        // period, so the row gets no period value.
                        DateTime.TryParse(row["Date_Required"].ToString(), out date_required);

                        // A date matches when it is on or after the start and before the day after
                        // the end, so the end day counts. If periods overlap, the first match
                        // wins.
                        var periodValue = periodsMap.Cast<PeriodValues>().Where(p => p.Period_Start.Date <= date_required.Date && p.Period_End.Date.AddDays(1) > date_required.Date).FirstOrDefault();

                        if (periodValue != null) 
                        {
                            row[periodValue.Period.ToString()] = byHours ? row["Total_Hrs"] : row["Net_Price"];
                        }


                    }
                }

                // Rows with no company, which come from the left join, share one group keyed by
                // DBNull.
                var orderbookWithTotalPerCustomer = dtOrderbook.AsEnumerable()
                    .GroupBy(row => row["Company_Name"]) //All rows
                    .Select(group =>
                    {
                        // NewRow gives the detail table's columns. These rows are not added to
                        // dtOrderbook, only copied into the result.
                        var newRow = dtOrderbook.NewRow(); //Create a new Row
                        newRow["Company_Name"] = group.Key;
                        //Sum Values
                        newRow["Total_Hrs"] = group.Sum(row => row["Total_Hrs"] == DBNull.Value ? 0 : Convert.ToDouble(row["Total_Hrs"]));

                        // The total row's Net_Price is the sum of its period cells, so in hours
                        // mode it holds hours: cells of 2 and 3.5 give 5.5.
                        double Net_Price = 0;
                        foreach (var periodValue in periodsMap)
                        {
                            double _period_Value = group.Sum(row =>
                            {
                                // Rows whose date fell in no period have DBNull here and add 0.
                                if (row[periodValue.Period.ToString()] == DBNull.Value)
                                {
                                    return 0;
                                }

                                return Convert.ToDouble(row[periodValue.Period.ToString()]);
                            });
                            
                                newRow[periodValue.Period.ToString()] = _period_Value;
                                Net_Price += _period_Value;
                        }
                        newRow["Net_Price"] = Net_Price;
                        return newRow;
                    });

                // When no rows match, CopyToDataTable throws and the empty detail table is
                // returned instead. Any other failure reaches the caller.
                return orderbookWithTotalPerCustomer.CopyToDataTable();
            }
            catch (InvalidOperationException) when (dtOrderbook.Rows.Count == 0) {
            }

            // Reached only through the filtered catch, returning the empty detail table with all
            // its columns.
            return dtOrderbook;

        }

        /// <summary>
        /// Returns minutes, not hours, summed recursively from two sources. The first is production
        /// orders that issued stock to this order's XS routing BOM lines, scaled to the quantity
        /// issued. The second is sub orders whose sub_PRO_ID points here, counted at their full
        /// estimate. Each order found is searched the same way for its own subassemblies.
        /// </summary>
        private static double getSAandSubMFRProductionOrderHoursForPROID(int pro_id, Session session) 
        {

            double Total_Hours = 0.0;

            //get all subasses eith xs ts and add their hours to the order line
            DataTable dtRouting = new DataTable();
            // Only XS work-centre BOM lines that are not alternatives (Alternative other than 1)
            // are searched.
            Common.fillDataTable(dtRouting, "SELECT tblProductionOrderRoutingBOMs.* FROM tblProductionOrderRoutingBOMs WHERE Work_Center_ID = 'XS' AND Alternative <> 1 AND PRO_ID = " + pro_id.ToString());

            foreach (DataRow row in dtRouting.Rows)
            {

                DataTable dtTransactions = new DataTable();
                // Finds the stock transactions allocated to this BOM line whose sender is a
                // production order, with the quantity sent.
                Common.fillDataTable(dtTransactions, "SELECT tblStockTransactions.Sending_Object_ID, tblStockTransactions_tblAllocationObjects.Qty FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID = " + row["BOM_ID"].ToString() + " AND tblStockTransactions.Sending_Object_Type = 'ProductionOrder'");

                foreach (DataRow res in dtTransactions.Rows)
                {
                    int Sending_Object_ID = 0;
                    int.TryParse(res["Sending_Object_ID"].ToString(), out Sending_Object_ID);

                    double transQty = 0;
                    double.TryParse(res["Qty"].ToString(), out transQty);

                    var tblProductionOrderHeaders = session.GetObjectByKey<tblProductionOrderHeaders>(Sending_Object_ID);
                    // A missing order, or this order itself as the sender, is skipped.
                    if (tblProductionOrderHeaders != null && tblProductionOrderHeaders.PRO_ID != pro_id)
                    {
                        double Minutes = TimeEngine.getTotalEstimatedMinsOnPROID(Sending_Object_ID);
                        // The estimate is spread per unit: 300 minutes over a Man_Qty of 10 gives
                        // 30, and a transaction quantity of 4 adds 120.
                        Minutes = Minutes / tblProductionOrderHeaders.Man_Qty;

                        Total_Hours += Minutes * transQty;

                        Total_Hours += getSAandSubMFRProductionOrderHoursForPROID(tblProductionOrderHeaders.PRO_ID, session);//get any subassess that are issued from the above order hidden in a bom ( just recursive loop)

                    }

                }

            }

            //get sub orders SMOs

            using (XPCollection<tblProductionOrderHeaders> test_col = new XPCollection<tblProductionOrderHeaders>(session))
            {
                test_col.CriteriaString = "sub_PRO_ID = " + pro_id.ToString();
                test_col.Load();

                foreach (tblProductionOrderHeaders pro in test_col)
                {
                    // Sub orders add their whole estimate, with no per-unit scaling.
                    double Minutes = TimeEngine.getTotalEstimatedMinsOnPROID(pro.PRO_ID);

                    Total_Hours += Minutes;

                    Total_Hours += getSAandSubMFRProductionOrderHoursForPROID(pro.PRO_ID, session); //get any subassess that are issued from the above order hidden in a bom ( just recursive loop)

                }

            }

            return Total_Hours;
        }

    }
}

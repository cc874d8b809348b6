/*
 * Builds two tables of values per period for a financial plan, using sales order deliveries that
 * fall inside the given periods and are posted to the default productive sales nominal account.
 * Each delivery line gets a price or a time, and that value goes into the column of the period
 * that contains its required date. A parallel purchase row records the purchase order value of the
 * linked production order in the same period. The order book is then reduced to one row per
 * company, with hours and each period summed. GetOrderbookAsDataTable rebuilds both tables on
 * every call and returns this instance, and the private helper recursively adds minutes from
 * subassembly and sub production orders.
 */
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using NORNEREN.frmPlanning;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Linq;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    class LoadOrderbookValuesWithPurchaseDataTables
    {
        /// <summary>
        /// Purchase rows, one per delivery: SO_ID, PRO_ID, Value and one column per period. They
        /// are never grouped by company, and a row is added for every order book row even when its
        /// date matches no period.
        /// </summary>
        public DataTable dtPurchases { get; set; }
        /// <summary>
        /// After GetOrderbookAsDataTable this holds one row per Company_Name, not one per delivery,
        /// unless no deliveries were found.
        /// </summary>
        public DataTable dtOrderbook { get; set; }

        public LoadOrderbookValuesWithPurchaseDataTables()
        {
            dtPurchases = new DataTable();
            dtOrderbook = new DataTable();
        }
        /// <summary>
        /// periodsMap is expected in date order, because the query range runs from the first
        /// element's start to the last element's end. With byHours true the period columns hold
        /// hours; otherwise they hold the net sales value.
        /// </summary>
        public LoadOrderbookValuesWithPurchaseDataTables GetOrderbookAsDataTable(PeriodValues[] periodsMap, Boolean byHours)
        {
            // One session per call serves both the nominal setting lookup and the recursive hours
            // helper.
            Session dbDataLayer = Factory.CreateNewSession();

            dtOrderbook = new DataTable();
            dtOrderbook.Columns.Add("Total_Hrs", typeof(double));

            dtPurchases = new DataTable();
            dtPurchases.Columns.Add("SO_ID", typeof(int));
            dtPurchases.Columns.Add("PRO_ID", typeof(int));
            dtPurchases.Columns.Add("Value", typeof(double));

            foreach (PeriodValues periodValue in periodsMap)
            {
                // Period columns are named by the period number as text, which is the same key
                // used later to fill and sum them.
                dtOrderbook.Columns.Add(periodValue.Period.ToString(), typeof(double));
                dtPurchases.Columns.Add(periodValue.Period.ToString(), typeof(double));
            }

            // With no periods there is no date range, so both tables keep only their columns and
            // the method returns early below.
            if (periodsMap.Length > 0)
            {
                // Only sales lines posted to the default productive sales nominal account are
                // loaded. A null account ID is sent as empty text.
                string ProductiveDefaultNominalAccID = CommonCode.Common.getDefaultNominalAccountIDSetting("Default Productive Sales", dbDataLayer).Account_ID;

                // The end bound is the day after the last period end with a strict less-than, so
                // deliveries at any time on the last day are included. Dates go in as yyyyMMdd
                // text, which the server reads the same way under any culture.
                CommonCode.Common.fillDataTable(
                    dtOrderbook,
                    "SELECT tblSalesOrderHeaders.*, tblSalesOrderDetails.*, tblSalesOrderRequiredDeliveries.*, tblSalesOrderRequiredDeliveries.Qty as Qty_Required, (Convert(varchar(100), tblSalesOrderHeaders.SO_ID) + '/' + Convert(varchar(100), tblSalesOrderDetails.Line_No)) as SOIDIN, tblCompanies.Company_Name, ProductionOrder.*, (SELECT SUM(tblPurchaseOrderDetails.Unit_Price * tblPurchaseOrderRequiredDeliveries.Qty) FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID WHERE Works_Order_No > 200 AND Works_Order_No= ProductionOrder.PRO_ID) as PurchaseOrderValue, (SELECT SUM(((tblProductionOrderRoutingBOMs.Req_Product_Qty * tblProductionOrderRoutingBOMs.Cost_Price) * tblProductionOrderHeaders.Man_Qty) + tblProductionOrderRoutingBOMs.Set_Batch_Cost) FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID > 200 AND tblProductionOrderHeaders.PRO_ID= ProductionOrder.PRO_ID) as ProductionOrderBOMValue FROM tblSalesOrderHeaders INNER JOIN tblSalesOrderDetails ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRequiredDeliveries.SOD_ID OUTER APPLY (SELECT TOP 1 tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.sub_PRO_Detail_ID, tblProductionOrderHeaders.Non_Productive_Description as PRO_Description, tblProductionOrderHeaders.Product_Code as PRO_Product_Code, tblProductionOrderHeaders.Issue_Level as PRO_Issue_Level, SO_Detail_ID FROM tblProductionOrderHeaders WHERE ISNULL(tblProductionOrderHeaders.sub_PRO_ID, 0) = 0 AND SO_Detail_ID = tblSalesOrderDetails.Detail_ID) as ProductionOrder LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID WHERE tblSalesOrderHeaders.InvoiceTo_Type = 'Company' AND tblSalesOrderRequiredDeliveries.Date_Required >= '" + NORNEREN.Common_Code.SqlDate.For(periodsMap[0].Period_Start.Date) + "' AND tblSalesOrderRequiredDeliveries.Date_Required < '" + NORNEREN.Common_Code.SqlDate.For(periodsMap.Last().Period_End.Date.AddDays(1)) + "' AND tblSalesOrderDetails.Nominal_ID = '" + (ProductiveDefaultNominalAccID ?? "").Replace("'", "''") + "' ORDER BY tblSalesOrderRequiredDeliveries.Date_Required ASC");

                // Each row is one required delivery of a sales order line, with its top-level
                // production order (PRO_ID) when one exists.
                foreach (DataRow row in dtOrderbook.Rows)
                {
                    DataRow purchaseRow = dtPurchases.NewRow();
                    purchaseRow["Value"] = row["PurchaseOrderValue"];
                    purchaseRow["PRO_ID"] = row["PRO_ID"];
                    purchaseRow["SO_ID"] = row["SO_ID"];

                    // A nonzero sub_PRO_Detail_ID marks a line tied to a sub production order, so
                    // it carries no sales value and, below, no hours. A null or non-numeric value
                    // parses to 0.
                    int subPRO_Detail_ID = 0;
                    Int32.TryParse(row["sub_PRO_Detail_ID"].ToString(), out subPRO_Detail_ID);
                    if (subPRO_Detail_ID != 0)
                    {
                        row["Unit_Price"] = 0;
                        row["Net_Price"] = 0;
                    }
                    else
                    {
                        // The net price covers this delivery's quantity, not the whole line: a
                        // unit price of 12.5 and a Qty_Required of 4 give 50.
                        row["Net_Price"] = Convert.ToDouble(row["Unit_Price"]) * Convert.ToDouble(row["Qty_Required"]);
                    }

                    double totalHours = 0;

                    if (byHours)
                    {

                        // A line with a production order is timed from that order's routing for
                        // the delivered quantity, plus the minutes from linked subassembly and sub
                        // orders. A line tied to a sub order enters this branch but gets no hours.
                        // A line with neither uses the estimated routing for its
                        // Product_Code+Issue_Level key.
                        if ((row["PRO_ID"] != DBNull.Value && (int)row["PRO_ID"] != 0) || (subPRO_Detail_ID != 0))
                        {
                            if (subPRO_Detail_ID == 0)
                            {
                                totalHours = TimeEngine.getTotalMinsOnPRORoutingWithSpecificQty(Convert.ToInt32(row["PRO_ID"]), Convert.ToDouble(row["Qty_Required"]));
                                totalHours = totalHours + getSAandSubMFRProductionOrderHoursForPROID(Convert.ToInt32(row["PRO_ID"]), dbDataLayer);
                            }

                        }
                        else
                        {
                            totalHours = TimeEngine.getTotalEstimatedMinsOnProductKey(row["Product_Code"].ToString() + "+" + row["Issue_Level"].ToString(), Convert.ToDouble(row["Qty_Required"].ToString()));
                        }

                        // If both sources give zero, the sales order routing is the last fallback, except for
                        // subassembly lines.
                        if (totalHours == 0 && subPRO_Detail_ID == 0)
                        {
                            totalHours = TimeEngine.getTotalMinsOnSORoutingWithSpecificQty(Convert.ToInt32(row["Detail_ID"]), Convert.ToDouble(row["Qty_Required"]));
                        }

                        // The TimeEngine calls and the helper return minutes, so 90 minutes is
                        // stored as 1.5 hours. When byHours is false, Total_Hrs stays DBNull.
                        row["Total_Hrs"] = totalHours / 60;
                    }

                    // A date that fails to parse leaves DateTime.MinValue, so the row is placed in
                    // no period unless a period starts that early.
                    DateTime date = new DateTime();
                    DateTime.TryParse(row["Date_Required"].ToString(), out date);
                    // A period contains the date when start <= date < end + 1 day, so the whole
                    // end day counts: a delivery at 15:00 on 31 Jan falls in a 1–31 Jan period. If
                    // periods overlap, the first one in array order wins.
                    PeriodValues periodValueObj = periodsMap.Cast<PeriodValues>()
                    .Where(p => p.Period_Start.Date <= date.Date && p.Period_End.Date.AddDays(1) > date.Date)
                    .FirstOrDefault();

                    if (periodValueObj != null)
                    {
                        // Only this one period column is set. The others stay DBNull and count as
                        // 0 when the rows are grouped.
                        row[periodValueObj.Period.ToString()] = byHours ? row["Total_Hrs"] : row["Net_Price"];
                        purchaseRow[periodValueObj.Period.ToString()] = purchaseRow["Value"];
                    }

                    dtPurchases.Rows.Add(purchaseRow);
                }

            }
            // An empty order book has nothing to group, and CopyToDataTable throws on no rows.
            if (dtOrderbook.Rows.Count == 0) return this;
            // Rows are grouped by Company_Name. Deliveries with no matching company from the LEFT
            // JOIN all fall under a single DBNull key.
            var dt = dtOrderbook.AsEnumerable()
     .GroupBy(row => row["Company_Name"])
     .Select(group =>
     {
         // Create a new row with the same structure as the original table
         DataRow newRow = dtOrderbook.NewRow();
         newRow["Company_Name"] = group.Key;

         // Sum up the hours for the group
         newRow["Total_Hrs"] = group.Sum(row => row["Total_Hrs"] != DBNull.Value ? Convert.ToDouble(row["Total_Hrs"]) : 0);

         // Net_Price on the grouped row is reused as the sum of all period columns, so periods
         // worth 100 and 250 give 350, and deliveries outside every period add nothing. The other
         // columns from the query are left empty.
         double rowTotal = 0;
         foreach(PeriodValues periodValue in periodsMap)
         {

            var totalValue = group.Sum(row => {

                if (row[periodValue.Period.ToString()] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToDouble(row[periodValue.Period.ToString()]);
            });
            newRow[periodValue.Period.ToString()] = totalValue;
            rowTotal = rowTotal +totalValue;
        }
         newRow["Net_Price"] = rowTotal;
         return newRow;
     }).CopyToDataTable();

            dtOrderbook = dt;
            // Returns this so the caller can go straight on to read dtOrderbook and dtPurchases.
            return this;

        }

        /// <summary>
        /// Returns minutes, not hours, for work done in other production orders that feed pro_id.
        /// These are orders whose stock was allocated to its XS work-centre BOM lines (Alternative
        /// other than 1), and orders whose sub_PRO_ID is pro_id. Each order found is searched again
        /// in turn, so nested levels add up.
        /// </summary>
        private static double getSAandSubMFRProductionOrderHoursForPROID(int pro_id, Session session)
        {
            double time = 0;
            DataTable saBomList = new DataTable();
            CommonCode.Common.fillDataTable(saBomList, "SELECT tblProductionOrderRoutingBOMs.* FROM tblProductionOrderRoutingBOMs WHERE Work_Center_ID = 'XS' AND Alternative <> 1 AND PRO_ID = " + pro_id.ToString());
            foreach (DataRow bomRow in saBomList.Rows)
            {
                DataTable allocationsObjectsData = new DataTable();
                // Only stock transactions sent by a production order count. Each row gives the
                // sending order and the quantity allocated to this BOM line.
                CommonCode.Common.fillDataTable(allocationsObjectsData, "SELECT tblStockTransactions.Sending_Object_ID, tblStockTransactions_tblAllocationObjects.Qty FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID = " + bomRow["BOM_ID"].ToString() + " AND tblStockTransactions.Sending_Object_Type = 'ProductionOrder'");
                foreach (DataRow allocationObjectDataRow in allocationsObjectsData.Rows)
                {
                    int sendingObjectID = 0;
                    Int32.TryParse(allocationObjectDataRow["Sending_Object_ID"].ToString(), out sendingObjectID);
                    double qty = 0;
                    double.TryParse(allocationObjectDataRow["Qty"].ToString(), out qty);
                    Database_Objects.tblProductionOrderHeaders prImport = session.GetObjectByKey<Database_Objects.tblProductionOrderHeaders>(sendingObjectID);

                    // An allocation whose sending order is the order itself is skipped.
                    if ((prImport != null) && (prImport.PRO_ID != pro_id))
                    {
                        double timeTaken = TimeEngine.getTotalEstimatedMinsOnPROID(sendingObjectID);
                        // The estimated minutes for the whole sending order are turned into a
                        // per-unit figure and then scaled by the allocated quantity: 600 minutes
                        // over a Man_Qty of 10 with 3 allocated adds 180.
                        timeTaken = timeTaken / prImport.Man_Qty;

                        time = time + (timeTaken * qty);
                        time = time + getSAandSubMFRProductionOrderHoursForPROID(prImport.PRO_ID, session);
                    }
                }
            }

            using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductionOrderHeaders> subPROs = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductionOrderHeaders>(session))
            {
                // Sub production orders add their full estimated minutes rather than a per-unit
                // share, and then the minutes of their own feeding orders.
                subPROs.CriteriaString = "sub_PRO_ID = " + pro_id.ToString();
                subPROs.Load();
                foreach (Database_Objects.tblProductionOrderHeaders row in subPROs)
                {
                    double timeTaken = TimeEngine.getTotalEstimatedMinsOnPROID(row.PRO_ID);
                    time = time + timeTaken;
                    time = time + getSAandSubMFRProductionOrderHoursForPROID(row.PRO_ID, session);
                }
            }


            return time;
        }
    }
}

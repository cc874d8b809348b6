using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// The stock ledger (tblStockTransactions) and its allocations (tblStockTransactions_tblAllocationObjects).
    /// One engine describes one movement: a product key ("Product_Code+Issue_Level"), a quantity, the
    /// sending object (type and ID, e.g. "ProductionOrder" and the PRO_ID) with its parent ID, a date and notes.
    /// Transaction_Type "SIT" is stock coming in (a production order or a purchase delivery, State "WIP" or
    /// "On Order" until it is made or received, then "Actual"); "SOT" is stock going out (negative Qty).
    /// A sales invoice that takes stock already allocated to its sales order writes an "SO&gt;SI" row that
    /// moves neither level, since the allocation has already taken that stock out of the free level.
    /// After every movement the product's stored totals (tblProducts) are worked out again from the ledger.
    /// </summary>
    public class Stock_Engine
    {
        public const string StockIn = "SIT";
        public const string StockOut = "SOT";
        public const string StateActual = "Actual";
        public const string StateWIP = "WIP";
        public const string StateOnOrder = "On Order";
        public const string AllocatedSalesOrderToInvoice = "SO>SI";

        private readonly string productKey;
        private readonly double qty;
        private readonly string sendingObjectType;
        private readonly int sendingObjectID;
        private readonly DateTime date;
        private readonly int sendingObjectParentID;
        private readonly string notes;

        /// <summary>The transaction this engine last wrote or changed (0 = none).</summary>
        private int transactionID;

        public Stock_Engine(string productKey, double qty, string sendingObjectType, int sendingObjectID, DateTime date, int sendingObjectParentID, string notes)
        {
            this.productKey = productKey ?? "";
            this.qty = qty;
            this.sendingObjectType = sendingObjectType ?? "";
            this.sendingObjectID = sendingObjectID;
            // A date that failed to parse arrives as DateTime.MinValue, which SQL Server's datetime cannot hold.
            this.date = date < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : date;
            this.sendingObjectParentID = sendingObjectParentID;
            this.notes = notes ?? "";
        }

        // ---------------------------------------------------------------- movements

        /// <summary>Stock physically in now (e.g. returned goods). Returns the transaction ID.</summary>
        public int addStock()
        {
            transactionID = Insert(StockIn, StateActual, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
            RefreshProductTotals(productKey);
            return transactionID;
        }

        /// <summary>Stock being made: a planned stock-in for the production order. Returns the transaction ID (0 for a zero quantity).</summary>
        public int addWIPStock()
        {
            if (qty == 0)
            {
                return 0;
            }
            transactionID = Insert(StockIn, StateWIP, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
            RefreshProductTotals(productKey);
            return transactionID;
        }

        /// <summary>
        /// Stock on order from a supplier: a planned stock-in. With individualStockTransactions each call is one
        /// length/bin of its own. keepProductTotals leaves the product's stored totals alone.
        /// </summary>
        public int addOnOrderStock(bool individualStockTransactions = false, bool keepProductTotals = false)
        {
            transactionID = Insert(StockIn, StateOnOrder, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
            if (!keepProductTotals)
            {
                RefreshProductTotals(productKey);
            }
            return transactionID;
        }

        /// <summary>
        /// The production order is made: its WIP stock-in becomes actual stock at this date and quantity. A
        /// negative quantity reopens a completed order: its actual stock-in goes back to WIP. With no row to
        /// change, an actual row for the quantity is written.
        /// </summary>
        public void processWIPStock()
        {
            ProcessPlanned(StateWIP, false);
            RefreshProductTotals(productKey);
        }

        /// <summary>
        /// Goods received: the on-order stock-in becomes actual stock. A delivery smaller than the on-order
        /// row splits it (the rest stays on order); individual transactions take one row per call.
        /// </summary>
        public void processOnOrderStock(bool individualStockTransactions = false, bool keepProductTotals = false)
        {
            ProcessPlanned(StateOnOrder, !individualStockTransactions);
            if (!keepProductTotals)
            {
                RefreshProductTotals(productKey);
            }
        }

        private void ProcessPlanned(string plannedState, bool splitPartDelivery)
        {
            if (qty < 0)
            {
                object actualRow = Scalar("SELECT TOP 1 Transaction_ID FROM tblStockTransactions WHERE Product_Key = @Key AND Sending_Object_Type = @Type " +
                    "AND Sending_Object_ID = @ID AND Transaction_Type = @In AND State = @Actual ORDER BY Transaction_ID DESC",
                    P("@Key", productKey), P("@Type", sendingObjectType), P("@ID", sendingObjectID), P("@In", StockIn), P("@Actual", StateActual));
                if (actualRow != null && actualRow != DBNull.Value)
                {
                    transactionID = Convert.ToInt32(actualRow);
                    Execute("UPDATE tblStockTransactions SET State = @State WHERE Transaction_ID = @TID", P("@State", plannedState), P("@TID", transactionID));
                }
                else
                {
                    transactionID = Insert(StockIn, StateActual, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
                }
                return;
            }

            DataTable planned = Query("SELECT TOP 1 Transaction_ID, Qty FROM tblStockTransactions WHERE Product_Key = @Key AND Sending_Object_Type = @Type " +
                "AND Sending_Object_ID = @ID AND Transaction_Type = @In AND State = @State ORDER BY Transaction_ID",
                P("@Key", productKey), P("@Type", sendingObjectType), P("@ID", sendingObjectID), P("@In", StockIn), P("@State", plannedState));
            if (planned.Rows.Count == 0)
            {
                transactionID = Insert(StockIn, StateActual, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
                return;
            }
            int plannedID = Convert.ToInt32(planned.Rows[0]["Transaction_ID"]);
            double plannedQty = ToDouble(planned.Rows[0]["Qty"]);
            if (splitPartDelivery && plannedQty > qty)
            {
                Execute("UPDATE tblStockTransactions SET Qty = @Qty WHERE Transaction_ID = @TID", P("@Qty", plannedQty - qty), P("@TID", plannedID));
                transactionID = Insert(StockIn, StateActual, qty, sendingObjectType, sendingObjectID, sendingObjectParentID);
                return;
            }
            Execute("UPDATE tblStockTransactions SET State = @Actual, Date = @Date, Qty = @Qty WHERE Transaction_ID = @TID",
                P("@Actual", StateActual), P("@Date", date), P("@Qty", qty), P("@TID", plannedID));
            transactionID = plannedID;
        }

        /// <summary>
        /// A sales invoice despatches the product. What its sales order lines already hold as allocated stock
        /// is booked as an "SO&gt;SI" row (one per line, parent = the line's Detail_ID); the rest goes out of
        /// free stock as an actual "SOT" row. The source is the invoice (SI_ID), or an invoice line when a parent
        /// (the SI_ID) is given.
        /// </summary>
        public void processAllocatedSalesOrderStock()
        {
            int siID = sendingObjectParentID != 0 ? sendingObjectParentID : sendingObjectID;
            DataTable lines = Query("SELECT DISTINCT d.SOD_ID FROM tblSalesInvoiceDetails d INNER JOIN tblSalesOrderDetails s ON s.Detail_ID = d.SOD_ID " +
                "WHERE d.SI_ID = @SI AND s.Product_Code + '+' + s.Issue_Level = @Key" + (sendingObjectParentID != 0 ? " AND d.Detail_ID = @Line" : ""),
                P("@SI", siID), P("@Key", productKey), P("@Line", sendingObjectID));
            double remaining = qty;
            foreach (DataRow line in lines.Rows)
            {
                if (remaining <= 0)
                {
                    break;
                }
                int sodID = Convert.ToInt32(line["SOD_ID"]);
                double allocated = ToDouble(Scalar("SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a INNER JOIN tblSalesOrderRequiredDeliveries r ON r.ID = a.Object_ID " +
                    "WHERE a.Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND r.SOD_ID = @SOD", P("@SOD", sodID)));
                double alreadyTaken = ToDouble(Scalar("SELECT SUM(Qty) FROM tblStockTransactions WHERE Product_Key = @Key AND Sending_Object_Type = @Type AND Sending_Object_Parent_ID = @SOD",
                    P("@Key", productKey), P("@Type", AllocatedSalesOrderToInvoice), P("@SOD", sodID)));
                double take = Math.Min(remaining, allocated - alreadyTaken);
                if (take > 0)
                {
                    transactionID = Insert(StockIn, StateActual, take, AllocatedSalesOrderToInvoice, siID, sodID);
                    remaining -= take;
                }
            }
            if (remaining > 0)
            {
                transactionID = Insert(StockOut, StateActual, -remaining, sendingObjectType, siID, sendingObjectParentID);
            }
            RefreshProductTotals(productKey);
        }

        /// <summary>
        /// Allocates this engine's stock-in (the row it wrote, else the source's newest stock-in) to the open
        /// required deliveries of the source's sales order lines for the product, oldest date first. Returns the
        /// quantity allocated.
        /// </summary>
        public double allocateStock()
        {
            int stockRow = transactionID;
            if (stockRow == 0)
            {
                object newest = Scalar("SELECT TOP 1 Transaction_ID FROM tblStockTransactions WHERE Product_Key = @Key AND Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND Transaction_Type = @In ORDER BY Transaction_ID DESC",
                    P("@Key", productKey), P("@Type", sendingObjectType), P("@ID", sendingObjectID), P("@In", StockIn));
                stockRow = newest == null || newest == DBNull.Value ? 0 : Convert.ToInt32(newest);
            }
            if (stockRow == 0)
            {
                return 0;
            }
            double free = ToDouble(Scalar("SELECT t.Qty - ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a WHERE a.Transaction_ID = t.Transaction_ID), 0) " +
                "FROM tblStockTransactions t WHERE t.Transaction_ID = @TID", P("@TID", stockRow)));

            string lineFilter;
            if (sendingObjectType.StartsWith("SalesInvoice", StringComparison.OrdinalIgnoreCase))
            {
                lineFilter = "s.Detail_ID IN (SELECT SOD_ID FROM tblSalesInvoiceDetails WHERE SI_ID = @Src)";
            }
            else if (sendingObjectType.StartsWith("SalesOrder", StringComparison.OrdinalIgnoreCase))
            {
                lineFilter = sendingObjectParentID != 0 ? "s.Detail_ID = @Src" : "s.SO_ID = @Src";
            }
            else if (sendingObjectType.StartsWith("ProductionOrder", StringComparison.OrdinalIgnoreCase))
            {
                lineFilter = "s.Detail_ID IN (SELECT SO_Detail_ID FROM tblProductionOrderHeaders WHERE PRO_ID = @Src)";
            }
            else
            {
                return 0;
            }
            DataTable deliveries = Query("SELECT r.ID, r.Qty, ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a WHERE a.Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND a.Object_ID = r.ID), 0) AS Allocated " +
                "FROM tblSalesOrderRequiredDeliveries r INNER JOIN tblSalesOrderDetails s ON s.Detail_ID = r.SOD_ID " +
                "WHERE " + lineFilter + " AND s.Product_Code + '+' + s.Issue_Level = @Key AND ISNULL(r.SI_ID, 0) = 0 AND r.Qty > 0 ORDER BY r.Date_Required, r.ID",
                P("@Src", sendingObjectID), P("@Key", productKey));
            double total = 0;
            foreach (DataRow delivery in deliveries.Rows)
            {
                double needed = ToDouble(delivery["Qty"]) - ToDouble(delivery["Allocated"]);
                double take = Math.Min(needed, free - total);
                if (take <= 0)
                {
                    continue;
                }
                AddAllocation("tblSalesOrderRequiredDeliveries", Convert.ToInt32(delivery["ID"]), stockRow, take);
                Execute("UPDATE tblSalesOrderRequiredDeliveries SET Stock_Allocated = 1, Stock_Fully_Allocated = @Full WHERE ID = @RID",
                    P("@Full", take >= needed), P("@RID", Convert.ToInt32(delivery["ID"])));
                total += take;
            }
            RefreshProductTotals(productKey);
            return total;
        }

        /// <summary>
        /// Books the quantity in the product's allocated figure only (the caller writes the allocation rows).
        /// Returns the product's new allocated figure.
        /// </summary>
        public double allocateStockOnly()
        {
            Execute("UPDATE tblProducts SET Amount_Allocated = ISNULL(Amount_Allocated, 0) + @Qty WHERE Product_Key = @Key",
                P("@Qty", (int)Math.Round(qty, MidpointRounding.AwayFromZero)), P("@Key", productKey));
            return ToDouble(Scalar("SELECT Amount_Allocated FROM tblProducts WHERE Product_Key = @Key", P("@Key", productKey)));
        }

        /// <summary>The source's stock-in rows take this engine's quantity (e.g. a changed manufacture quantity).</summary>
        public Stock_Engine updateStockTransactionQty()
        {
            Execute("UPDATE tblStockTransactions SET Qty = @Qty WHERE Product_Key = @Key AND Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND Transaction_Type = @In",
                P("@Qty", qty), P("@Key", productKey), P("@Type", sendingObjectType), P("@ID", sendingObjectID), P("@In", StockIn));
            RefreshProductTotals(productKey);
            return this;
        }

        /// <summary>The source's stock-in rows take this engine's date (e.g. a changed completion date).</summary>
        public Stock_Engine updateStockTransactionDate()
        {
            Execute("UPDATE tblStockTransactions SET Date = @Date WHERE Product_Key = @Key AND Sending_Object_Type = @Type AND Sending_Object_ID = @ID AND Transaction_Type = @In",
                P("@Date", date), P("@Key", productKey), P("@Type", sendingObjectType), P("@ID", sendingObjectID), P("@In", StockIn));
            return this;
        }

        /// <summary>
        /// An MFR BOM line takes its quantity from the stock made by the sub production order raised for it
        /// (tblProductionOrderHeaders.sub_PRO_Detail_ID = the BOM ID). Returns that stock transaction's ID, 0
        /// when there is no such order or it has no stock-in for the product.
        /// </summary>
        public int createAllocationObjectForMFR(int bomID, string productKey)
        {
            object subPRO = Scalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = @BOM ORDER BY PRO_ID DESC", P("@BOM", bomID));
            if (subPRO == null || subPRO == DBNull.Value)
            {
                return 0;
            }
            object stockRow = Scalar("SELECT TOP 1 Transaction_ID FROM tblStockTransactions WHERE Product_Key = @Key AND Sending_Object_Type LIKE 'ProductionOrder%' " +
                "AND Sending_Object_ID = @PRO AND Transaction_Type = @In ORDER BY Transaction_ID DESC",
                P("@Key", productKey ?? ""), P("@PRO", Convert.ToInt32(subPRO)), P("@In", StockIn));
            if (stockRow == null || stockRow == DBNull.Value)
            {
                return 0;
            }
            transactionID = Convert.ToInt32(stockRow);
            AddAllocation("tblProductionOrderRoutingBOMs", bomID, transactionID, qty);
            RefreshProductTotals(productKey);
            return transactionID;
        }

        // ---------------------------------------------------------------- allocations

        /// <summary>Allocates qty of a stock transaction to an object (table name + ID).</summary>
        public static void CreateStockAllocation(string objectTableName, int objectID, int transactionID, int qty)
        {
            AddAllocation(objectTableName, objectID, transactionID, qty);
        }

        /// <summary>How much stock is allocated to the object.</summary>
        public static double getQtyStockTransactionsIsAllocated(string objectTableName, int objectID)
        {
            return ToDouble(Scalar("SELECT SUM(Qty) FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = @Table AND Object_ID = @ID",
                P("@Table", objectTableName ?? ""), P("@ID", objectID)));
        }

        /// <summary>Removes every allocation held by the object, giving the quantities back to their transactions.</summary>
        public static void deleteAllAllocatedStockStringIfStockTransactionIsAllocated(string objectTableName, int objectID)
        {
            Execute("UPDATE tblStockTransactions SET Qty_Used = ISNULL(Qty_Used, 0) - ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a " +
                "WHERE a.Transaction_ID = tblStockTransactions.Transaction_ID AND a.Object_Table_Name = @Table AND a.Object_ID = @ID), 0) " +
                "WHERE Transaction_ID IN (SELECT Transaction_ID FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = @Table AND Object_ID = @ID)",
                P("@Table", objectTableName ?? ""), P("@ID", objectID));
            Execute("DELETE FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = @Table AND Object_ID = @ID",
                P("@Table", objectTableName ?? ""), P("@ID", objectID));
        }

        /// <summary>
        /// Where the object's allocated stock comes from, e.g. "PO 12 (5), PRO 40 (2.5)"; "" when nothing is
        /// allocated to it.
        /// </summary>
        public static string getAllocatedStockStringIfStockTransactionIsAllocated(string objectTableName, int objectID)
        {
            DataTable rows = Query("SELECT t.Sending_Object_Type, t.Sending_Object_ID, t.Sending_Object_Parent_ID, a.Qty FROM tblStockTransactions_tblAllocationObjects a " +
                "INNER JOIN tblStockTransactions t ON t.Transaction_ID = a.Transaction_ID WHERE a.Object_Table_Name = @Table AND a.Object_ID = @ID ORDER BY a.OID",
                P("@Table", objectTableName ?? ""), P("@ID", objectID));
            var parts = new List<string>();
            foreach (DataRow row in rows.Rows)
            {
                parts.Add(SourceName(Convert.ToString(row["Sending_Object_Type"]), ToInt(row["Sending_Object_ID"]), ToInt(row["Sending_Object_Parent_ID"]))
                    + " (" + ToDouble(row["Qty"]).ToString("0.##", CultureInfo.InvariantCulture) + ")");
            }
            return string.Join(", ", parts);
        }

        /// <summary>Short name of a stock source: purchase stock by its order (the parent ID when there is one).</summary>
        public static string SourceName(string sendingObjectType, int sendingObjectID, int parentID)
        {
            string type = sendingObjectType ?? "";
            if (type.StartsWith("PurchaseOrder", StringComparison.OrdinalIgnoreCase))
            {
                return "PO " + (parentID != 0 ? parentID : sendingObjectID);
            }
            if (type.StartsWith("ProductionOrder", StringComparison.OrdinalIgnoreCase))
            {
                return "PRO " + sendingObjectID;
            }
            if (type.StartsWith("SalesInvoice", StringComparison.OrdinalIgnoreCase))
            {
                return "SI " + sendingObjectID;
            }
            if (type.StartsWith("SalesOrder", StringComparison.OrdinalIgnoreCase))
            {
                return "SO " + sendingObjectID;
            }
            return (type + " " + sendingObjectID).Trim();
        }

        // ---------------------------------------------------------------- levels

        // Free quantity of a row: its Qty less what is allocated from it.
        private const string FreeQty = "(ISNULL(t.Qty, 0) - ISNULL((SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a WHERE a.Transaction_ID = t.Transaction_ID), 0))";

        // A row's effect on a level, as frmProducts shows it: stock-ins and ADJ+ add their free quantity,
        // ADJ- takes it away, "SO>SI" rows move nothing, anything else (stock-outs) adds its own Qty.
        private const string LevelEffect = "CASE WHEN t.Sending_Object_Type = 'SO>SI' THEN 0 " +
            "WHEN t.Transaction_Type LIKE 'SIT%' OR t.Transaction_Type LIKE 'ADJ+%' THEN " + FreeQty + " " +
            "WHEN t.Transaction_Type LIKE 'ADJ-%' THEN -" + FreeQty + " ELSE ISNULL(t.Qty, 0) END";

        // For products kept as individual lengths (bins): a row counts as one bin while it has stock free.
        private const string BinEffect = "CASE WHEN t.Sending_Object_Type = 'SO>SI' THEN 0 " +
            "WHEN (t.Transaction_Type LIKE 'SIT%' OR t.Transaction_Type LIKE 'ADJ+%') AND " + FreeQty + " > 0 THEN 1 " +
            "WHEN t.Transaction_Type LIKE 'ADJ-%' AND " + FreeQty + " > 0 THEN -1 ELSE 0 END";

        /// <summary>Free stock on the shelf: actual rows only (bins for a product with individual stock transactions).</summary>
        public static double getActualStockLevel(string productKey, tblProducts product = null)
        {
            string effect = product != null && product.Individual_Stock_Transactions ? BinEffect : LevelEffect;
            return ToDouble(Scalar("SELECT SUM(" + effect + ") FROM tblStockTransactions t WHERE t.Product_Key = @Key AND t.State = @Actual",
                P("@Key", productKey ?? ""), P("@Actual", StateActual)));
        }

        /// <summary>Stock as it will be: actual, WIP and on-order rows alike (bins for individual stock transactions).</summary>
        public static double getTheoreticalStockLevel(string productKey, tblProducts product)
        {
            string effect = product != null && product.Individual_Stock_Transactions ? BinEffect : LevelEffect;
            return ToDouble(Scalar("SELECT SUM(" + effect + ") FROM tblStockTransactions t WHERE t.Product_Key = @Key", P("@Key", productKey ?? "")));
        }

        /// <summary>Everything allocated from the product's stock transactions.</summary>
        public static double getAllocatedStockLevel(string productKey)
        {
            return ToDouble(Scalar("SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a INNER JOIN tblStockTransactions t ON t.Transaction_ID = a.Transaction_ID " +
                "WHERE t.Product_Key = @Key", P("@Key", productKey ?? "")));
        }

        /// <summary>The product's stock allocated to BOM lines of production orders not yet complete.</summary>
        public static double getAllocatedStockLevelFromProductionOrders(string productCode, string issueLevel)
        {
            return ToDouble(Scalar("SELECT SUM(a.Qty) FROM tblStockTransactions_tblAllocationObjects a INNER JOIN tblStockTransactions t ON t.Transaction_ID = a.Transaction_ID " +
                "INNER JOIN tblProductionOrderRoutingBOMs b ON b.BOM_ID = a.Object_ID INNER JOIN tblProductionOrderHeaders h ON h.PRO_ID = b.PRO_ID " +
                "WHERE a.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND t.Product_Key = @Key AND ISNULL(h.Complete, 0) = 0 AND ISNULL(h.Cancelled, 0) = 0",
                P("@Key", (productCode ?? "") + "+" + (issueLevel ?? ""))));
        }

        /// <summary>Still to be made on open production orders for the product (manufacture less complete).</summary>
        public static double getQtyInProduction(string productCode, string issueLevel)
        {
            return ToDouble(Scalar("SELECT SUM(CASE WHEN ISNULL(Man_Qty, 0) > ISNULL(Qty_Complete, 0) THEN ISNULL(Man_Qty, 0) - ISNULL(Qty_Complete, 0) ELSE 0 END) " +
                "FROM tblProductionOrderHeaders WHERE Product_Code = @Code AND Issue_Level = @Issue AND ISNULL(Complete, 0) = 0 AND ISNULL(Cancelled, 0) = 0",
                P("@Code", productCode ?? ""), P("@Issue", issueLevel ?? "")));
        }

        /// <summary>Ordered from suppliers and not yet received, from the purchase order lines.</summary>
        public static double getAmountOnOrderFromPurchaseOrders(string productCode, string issueLevel)
        {
            return ToDouble(Scalar("SELECT SUM(CASE WHEN ISNULL(Order_Qty, 0) > ISNULL(Recieved_Qty, 0) THEN ISNULL(Order_Qty, 0) - ISNULL(Recieved_Qty, 0) ELSE 0 END) " +
                "FROM tblPurchaseOrderDetails WHERE Product_ID = @Code AND Issue_Level = @Issue AND ISNULL(Cancelled, 0) = 0",
                P("@Code", productCode ?? ""), P("@Issue", issueLevel ?? "")));
        }

        /// <summary>On-order stock-ins in the ledger (bins for individual stock transactions).</summary>
        public static double getAmountOnOrderFromStockTransactions(string productKey, tblProducts product)
        {
            string effect = product != null && product.Individual_Stock_Transactions ? "1" : "ISNULL(t.Qty, 0)";
            return ToDouble(Scalar("SELECT SUM(" + effect + ") FROM tblStockTransactions t WHERE t.Product_Key = @Key AND t.Transaction_Type = @In AND t.State = @OnOrder",
                P("@Key", productKey ?? ""), P("@In", StockIn), P("@OnOrder", StateOnOrder)));
        }

        /// <summary>The product's stored figures, worked out again from the ledger and the open orders.</summary>
        public static void RefreshProductTotals(string productKey)
        {
            DataTable product = Query("SELECT Product_Code, Issue_Level, ISNULL(Individual_Stock_Transactions, 0) AS IST FROM tblProducts WHERE Product_Key = @Key", P("@Key", productKey ?? ""));
            if (product.Rows.Count == 0)
            {
                return;
            }
            var shape = new tblProducts() { Individual_Stock_Transactions = Convert.ToBoolean(product.Rows[0]["IST"]) };
            Execute("UPDATE tblProducts SET Amount_In_Stock = @Stock, Amount_On_Order = @OnOrder, Amount_In_Manufacture = @Making, Amount_Allocated = @Allocated WHERE Product_Key = @Key",
                P("@Stock", getActualStockLevel(productKey, shape)),
                P("@OnOrder", getAmountOnOrderFromStockTransactions(productKey, shape)),
                P("@Making", getQtyInProduction(Convert.ToString(product.Rows[0]["Product_Code"]), Convert.ToString(product.Rows[0]["Issue_Level"]))),
                P("@Allocated", (int)Math.Round(getAllocatedStockLevel(productKey), MidpointRounding.AwayFromZero)),
                P("@Key", productKey));
        }

        // ---------------------------------------------------------------- SQL

        private int Insert(string transactionType, string state, double quantity, string objectType, int objectID, int parentID)
        {
            object id = Scalar("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State, Notes) " +
                "VALUES (@Date, @Key, @Qty, 0, @ID, @Type, @Parent, @TType, @State, @Notes); SELECT CAST(SCOPE_IDENTITY() AS int);",
                P("@Date", date), P("@Key", productKey), P("@Qty", quantity), P("@ID", objectID), P("@Type", objectType),
                P("@Parent", parentID), P("@TType", transactionType), P("@State", state), P("@Notes", notes));
            return ToInt(id);
        }

        private static void AddAllocation(string objectTableName, int objectID, int transactionID, double quantity)
        {
            Execute("INSERT INTO tblStockTransactions_tblAllocationObjects (Object_ID, Object_Table_Name, Qty, Transaction_ID) VALUES (@ID, @Table, @Qty, @TID)",
                P("@ID", objectID), P("@Table", objectTableName ?? ""), P("@Qty", quantity), P("@TID", transactionID));
            Execute("UPDATE tblStockTransactions SET Qty_Used = ISNULL(Qty_Used, 0) + @Qty WHERE Transaction_ID = @TID", P("@Qty", quantity), P("@TID", transactionID));
        }

        private static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        private static SqlConnection Open()
        {
            var connection = new SqlConnection(XpoDefault.ConnectionString + "Connection Timeout=300");
            connection.Open();
            return connection;
        }

        private static object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = Open())
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }

        private static void Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = Open())
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        private static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            var table = new DataTable();
            using (SqlConnection connection = Open())
            using (var adapter = new SqlDataAdapter(sql, connection))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                adapter.Fill(table);
            }
            return table;
        }

        private static double ToDouble(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static int ToInt(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}

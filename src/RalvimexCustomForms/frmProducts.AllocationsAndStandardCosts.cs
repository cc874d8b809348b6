/*
 * Rebuilds the current product's stock allocations from scratch, runs that rebuild over a run of
 * products one after another, and backs the editable standard-cost grid. bestGuessAllocations
 * clears existing allocations and then fills them in a fixed order of stages. Each stage saves
 * allocation rows and raises Qty_Used in the database. It also updates Qty_Allocated in the
 * DataTable bound to dgvStockTransactions, so stock taken by an earlier stage is no longer free to
 * a later one. runAutomatedStockUpdates saves, rebuilds and reallocates each record until moveNext
 * stops changing the product or cancelUpdate is set.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmPlanning;
using NORNEREN.frmStock;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Model.History;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraScheduler.Localization.Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.StartPanel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Database_Objects;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.Web.WebView2.Core;
using System.Collections;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// Allocates the current product's stock transactions to demand in five passes. First,
        /// purchase deliveries go to completed BOM/BOP/FIM routing lines. Next, stock from a
        /// production order goes to sales deliveries from that PRO. Then MFR lines are handled
        /// through Stock_Engine, free stock goes to XS lines, and last, free stock goes to sales
        /// deliveries with PRO_ID "0". A log is built along the way. When automated is true, every
        /// message box and the clipboard copy are skipped, so batch runs stay silent.
        /// </summary>
        private void bestGuessAllocations(bool automated = false)
        {
            // When the lock box is checked, nothing is deleted or allocated; only a manual call
            // reports the lock.
            if (!cbLockStock.Checked)
            {
                //first unallocate all prior transactions so that we're starting afresh
                StringBuilder sbLog = new StringBuilder();
                // The log is only shown to the user by copying it to the clipboard at the end, and
                // only for manual runs.
                sbLog.AppendLine("Deleting existing allocations.");
                // Every transaction listed in the grid loses all its allocation rows and has
                // Qty_Used reset to 0. Later passes can then start from zero free-stock usage.
                for (int i = 0; i < (dgvStockTransactions.DataSource as DataTable).Rows.Count; i++)
                {
                    DataRow row = (dgvStockTransactions.DataSource as DataTable).Rows[i];
                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions_tblAllocationObjects WHERE Transaction_ID = " + row["Transaction_ID"].ToString());
                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = 0 WHERE Transaction_ID=" + row["Transaction_ID"].ToString());
                    
                }
                //reload table for sub function below
                loadStockTransactions();

                //1. do BOM Allocations
                double totalBOMAlloc = 0;
                // Pass 1 rows come from completed production orders (Complete = 1) for this
                // product code and issue level, excluding lines whose Alternative is 1 (a null
                // Alternative counts as 0).
                DataTable dtAllRoutings = new DataTable();
                // Single quotes in the product code and issue level are doubled so the values stay
                // inside the SQL string literals.
                Common.fillDataTable(dtAllRoutings, "SELECT * FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE  (Work_Center_ID = 'BOM' OR Work_Center_ID = 'FIM' OR Work_Center_ID = 'BOP') AND Req_Product_Code = '" + currentProduct.Product_Code?.Replace("'", "''") + "' AND tblProductionOrderRoutingBOMs.Issue_Level = '" + currentProduct.Issue_Level?.Replace("'", "''") + "' AND tblProductionOrderHeaders.Complete = 1 AND ISNULL(Alternative,0) = 0");
                sbLog.AppendLine(dtAllRoutings.Rows.Count + " BOM/BOP/FIM Lines Found.");
                foreach (DataRow row in dtAllRoutings.Rows)
                {
                    double allBOMsToEmit = 0;
                    // TryParse leaves 0 when a column cannot be parsed, so such a line needs
                    // nothing and only its log entry remains.
                    double.TryParse(row["Req_Product_Qty"].ToString(), out allBOMsToEmit);

                    double allBOMsToComplete = 0;
                    // Qty_Complete multiplies the per-unit requirement below. For example,
                    // Req_Product_Qty 2 and Qty_Complete 50 give 100 to emit.
                    double.TryParse(row["Qty_Complete"].ToString(), out allBOMsToComplete);

                    int bomid = 0;
                    int.TryParse(row["BOM_ID"].ToString(), out bomid);

                    int proid = 0;
                    int.TryParse(row["PRO_ID"].ToString(), out proid);

                    DateTime dtPROCompleteDate = DateTime.Now;
                    DateTime.TryParse(row["Completed_On"].ToString(), out dtPROCompleteDate);

                    //how many
                    allBOMsToEmit *= allBOMsToComplete;

                    //get purchase deliveries
                    DataTable bomDeliveries = new DataTable();
                    // Purchase deliveries are tied to this routing line by the production order
                    // number (Works_Order_No) and the routing stage, not by BOM_ID.
                    Common.fillDataTable(bomDeliveries, "SELECT * FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID WHERE Works_Order_No = " + row["PRO_ID"].ToString() + "  AND Routing_Stage = " + row["Routing_Stage"].ToString());
                    foreach (DataRow r in bomDeliveries.Rows)
                    {
                        // Finds the grid transactions created by this purchase delivery, matched
                        // on the sending object type and the delivery's ID.
                        IEnumerable<DataRow> orderedRows = (dgvStockTransactions.DataSource as DataTable).Rows.Cast<DataRow>().Where(stRow => stRow["Sending_Object_Type"].ToString() == "PurchaseOrderRequiredDelivery" && stRow.Field<int>("Sending_Object_ID") == r.Field<int>("ID"));
                        // With more than one matching transaction the delivery is logged and not
                        // allocated. With none, it is skipped without a log line. Only exactly one
                        // match allocates.
                        if (orderedRows.Count() > 1)
                        {
                            sbLog.AppendLine(String.Format("Multiple stock transactions found for delivery on Purchase Order {0}, probably IST is being used. Skipped allocation.", r["PO_ID"]));
                        }
                        if (orderedRows.Count() == 1)
                        {
                            DataRow stRow = orderedRows.First();
                            // The quantity column is rounded to an integer here, so a fractional
                            // delivery quantity is rounded. The same converted value is used for
                            // the allocation, for the running total and for the deduction.
                            frmStock.Stock_Engine.CreateStockAllocation("tblProductionOrderRoutingBOMs", bomid, stRow.Field<int>("Transaction_ID"), Convert.ToInt32(Convert.ToDouble(r["Qty"])));
                            // Tracing the example above: 100 to emit and one delivery of 60.4
                            // allocate 60, leaving 40, which is logged below.
                            totalBOMAlloc += Convert.ToInt32(Convert.ToDouble(r["Qty"]));
                            allBOMsToEmit -= Convert.ToInt32(Convert.ToDouble(r["Qty"]));//always deduct it from allocations so we don't overbook.
                        }
                    }
                    //if allBOMsToEmit is still more than zero it hasn't been allocated (haven't found the purchase delivery probably)
                    if (allBOMsToEmit > 0)
                    {
                        // Only a positive remainder is logged. If deliveries exceed the
                        // requirement, the negative remainder passes without a message.
                        sbLog.AppendLine(String.Format("Could not allocate all stock for BOM/BOP/FIM line (probably not linked to a Purchase Order) for PRO ID  {0}, Qty: ", proid) + allBOMsToEmit.ToString());
                    }
                }
                // totalBOMAlloc sums the rounded delivery quantities over all lines, so it can
                // differ from the sum of the unrounded delivery quantities.
                sbLog.AppendLine("BOM/BOP/FIM Allocation Qty: " + totalBOMAlloc.ToString());

                // The grid is loaded again so that the next pass reads the transactions after the
                // allocations just written.
                loadStockTransactions();

                //2. build SO allocations
                sbLog.AppendLine(((dgvSalesOrderHistory.DataSource as DataTable).Rows.Count) + " SO Lines Found.");
                // soqty adds up every quantity allocated in pass 2, for the log.
                double soqty = 0;
                // The sales order rows come from the table bound to dgvSalesOrderHistory. This
                // pass takes only lines whose PRO_ID is not the text "0".
                foreach (DataRow row in (dgvSalesOrderHistory.DataSource as DataTable).Rows)
                {
                    //if it comes from a production order (PRO ID is not zero) do allocations
                    if (row["PRO_ID"].ToString() != "0")
                    {
                        // Loads the required deliveries of this sales order detail, earliest
                        // Date_Required first. Earlier deliveries are therefore served first from
                        // the same stock.
                        XPCollection<tblSalesOrderRequiredDeliveries> soRequiredDeliveriesXPC = new XPCollection<tblSalesOrderRequiredDeliveries>();
                        soRequiredDeliveriesXPC.CriteriaString = "SOD_ID=" + row["Detail_ID"]?.ToString();
                        soRequiredDeliveriesXPC.Sorting.Add(new DevExpress.Xpo.SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
                        // The using block disposes the collection once both loops over it have
                        // finished.
                        using (soRequiredDeliveriesXPC)
                        {
                            // Load is called before the first loop, so both loops see the same set
                            // of deliveries.
                            soRequiredDeliveriesXPC.Load();
                            //reset stock transactions grid.
                            foreach (tblSalesOrderRequiredDeliveries srd in soRequiredDeliveriesXPC)
                            {
                                // Existing allocations for every delivery of this line are removed
                                // before any new ones are made. The allocated quantity read in the
                                // next loop then starts from the cleared state.
                                frmStock.Stock_Engine.deleteAllAllocatedStockStringIfStockTransactionIsAllocated("tblSalesOrderRequiredDeliveries", srd.ID);
                            }

                            //refresh grid
                            loadStockTransactions();
                            //foreach of those records needed, loop through looking for transactions to allocate to
                            foreach (tblSalesOrderRequiredDeliveries srd in soRequiredDeliveriesXPC)
                            {
                                //get allocated qty so far.
                                double allocatedQty = frmStock.Stock_Engine.getQtyStockTransactionsIsAllocated("tblSalesOrderRequiredDeliveries", srd.ID);
                                //total qty needed minus allocated so far
                                double totalSOQtyStillRequired = srd.Qty - allocatedQty;
                                //if still need more stock
                                if (totalSOQtyStillRequired > 0)
                                {
                                    //loop through stock transactions in reverse (taking last made first like a guesstimate FIFO)
                                    for (int i = (dgvStockTransactions.DataSource as DataTable).Rows.Count - 1; i > -1; i--)
                                    {
                                        // Rows are scanned from the last to the first, so the
                                        // transaction nearest the end of the grid is matched
                                        // first.
                                        DataRow arrow = (dgvStockTransactions.DataSource as DataTable).Rows[i];
                                        // A transaction matches only if its sending object type
                                        // contains "ProductionOrder", its Transaction_Type is
                                        // "SIT" and its Sending_Object_ID text equals this line's
                                        // PRO_ID. Other transaction types are ignored here.
                                        if (arrow["Sending_Object_Type"].ToString().Contains("ProductionOrder") && arrow["Transaction_Type"].ToString() == "SIT" && arrow["Sending_Object_ID"].ToString() == row["PRO_ID"].ToString())
                                        {
                                            //allocate the outstanding amount to the stock transaction of the matching production order
                                            tblStockTransactions_tblAllocationObjects newAlloc = new tblStockTransactions_tblAllocationObjects();
                                            // The entire outstanding quantity is placed on the
                                            // first matching transaction, without looking at that
                                            // transaction's free quantity. The loop then stops, so
                                            // this pass makes at most one allocation per delivery.
                                            newAlloc.Qty = totalSOQtyStillRequired; //the total we still need
                                            newAlloc.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                            newAlloc.Object_ID = srd.ID;
                                            newAlloc.Transaction_ID = (int)arrow["Transaction_ID"];
                                            newAlloc.Save();
                                            soqty += newAlloc.Qty;
                                            //update totalSoQtyStillRequried
                                            totalSOQtyStillRequired -= newAlloc.Qty;
                                            // allocatedQty keeps the running total used to set the
                                            // delivery's status flags below.
                                            allocatedQty += newAlloc.Qty;
                                            //update qty field of table row
                                            arrow["Qty_Allocated"] = Convert.ToDouble(arrow["Qty_Allocated"]) + newAlloc.Qty;
                                            // Qty_Used in the database is raised by the same
                                            // amount as the in-memory Qty_Allocated above, so both
                                            // views of the transaction move together.
                                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = (Qty_Used + " + newAlloc.Qty.ToString() + ") WHERE Transaction_ID=" + newAlloc.Transaction_ID.ToString());
                                            //the whole SO Qty is matched, move to the next one.
                                            break;
                                        }
                                    }
                                }
                                // Flags after allocation, for example with srd.Qty 10. If 10 is
                                // allocated, both flags are true. If 4 is allocated, only
                                // Stock_Allocated is true. If there is no matching SIT
                                // transaction, both stay false.
                                srd.Stock_Allocated = allocatedQty > 0;
                                //bool made true if fully allocated because we don't update this anywhere for whatever reason so have to assume it's been allocated and completely allocated
                                srd.Stock_Fully_Allocated = allocatedQty == srd.Qty;
                                // Each delivery is saved individually, whether or not anything was
                                // allocated to it.
                                srd.Save();
                            }
                        }
                    }
                }
                // The grid is reloaded after this log line, so pass 3 reads the transactions with
                // the sales allocations included.
                sbLog.AppendLine("Sales Orders Direct Allocation Qty: " + soqty.ToString());

                loadStockTransactions();

                //3. MFR allocations= For every in mfr, find planned sub po and allocate respective amounts linked to stock made in stage 1
                DataTable dtMFRSubOrders = new DataTable();
                // Pass 3 reads MFR lines for the product. Unlike pass 1, this query does not
                // require the production order to be complete, and lines are handled in PRO_ID
                // order.
                Common.fillDataTable(dtMFRSubOrders, "SELECT * FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE  Work_Center_ID = 'MFR' AND Req_Product_Code = '" + currentProduct.Product_Code?.Replace("'", "''") + "' AND tblProductionOrderRoutingBOMs.Issue_Level = '" + currentProduct.Issue_Level?.Replace("'", "''") + "' AND ISNULL(Alternative,0) = 0 ORDER BY tblProductionOrderHeaders.PRO_ID");
                // totalMFRQty and totalMFRQtyUnAllocated split the MFR quantities by whether
                // Stock_Engine created an allocation.
                sbLog.AppendLine(dtMFRSubOrders.Rows.Count + " MFR Lines Found.");
                double totalMFRQty = 0;
                double totalMFRQtyUnAllocated = 0;
                foreach (DataRow row in dtMFRSubOrders.Rows)
                {
                    //delete any mfr allocations attached to the respective BOM record
                    frmStock.Stock_Engine.deleteAllAllocatedStockStringIfStockTransactionIsAllocated("tblProductionOrderRoutingBOMs", (int)row["BOM_ID"]);

                    double allBOMToEmit = 0;
                    double.TryParse(row["Req_Product_Qty"].ToString(), out allBOMToEmit);

                    double allBOMToComplete = 0;
                    double.TryParse(row["Qty_Complete"].ToString(), out allBOMToComplete);

                    int bomid = 0;
                    int.TryParse(row["BOM_ID"].ToString(), out bomid);

                    int proid = 0;
                    int.TryParse(row["PRO_ID"].ToString(), out proid);

                    DateTime dtPROCompleteDate = DateTime.Now;
                    DateTime.TryParse(row["Completed_On"].ToString(), out dtPROCompleteDate);

                    //how many
                    allBOMToEmit *= allBOMToComplete;

                    //get sub pro order
                    frmStock.Stock_Engine myAlloc = new frmStock.Stock_Engine(currentProduct.Product_Key, allBOMToEmit, "ProductionOrderMFR", bomid, dtPROCompleteDate, proid, "");
                    int subRes = myAlloc.createAllocationObjectForMFR(bomid, currentProduct.Product_Key);
                    // A zero result is counted as unallocated; any other value counts as
                    // allocated. Each MFR line's quantity therefore goes into exactly one of the
                    // two totals.
                    if (subRes == 0) //if not created..
                    {
                        sbLog.AppendLine("Could not find sub PRO ID stock transaction for MFR in PRO ID " + proid.ToString() + " for a total Qty of " + allBOMToEmit.ToString());
                        totalMFRQtyUnAllocated += allBOMToEmit;
                    }
                    totalMFRQty = subRes != 0 ? totalMFRQty + allBOMToEmit : totalMFRQty;

                }
                sbLog.AppendLine("Total MFR Qty Allocated: " + totalMFRQty.ToString());
                sbLog.AppendLine("Total MFR Qty Unable To Allocated (Unable to find child PRO ID): " + totalMFRQtyUnAllocated.ToString());

                // The grid is reloaded before pass 4, so the free-stock calculation there starts
                // from what passes 1 to 3 wrote.
                loadStockTransactions();

                //4. go through all XS Lines and allocate existing free stock
                DataTable dtXSs = new DataTable();
                // Application.DoEvents lets the form process pending messages between passes of
                // this long synchronous run.
                Application.DoEvents();
                // Pass 4 reads XS lines for the product and issue level, non-alternative only, in
                // PRO_ID order. Earlier production orders take free stock first.
                Common.fillDataTable(dtXSs, "SELECT * FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE  Work_Center_ID = 'XS' AND Req_Product_Code = '" + currentProduct.Product_Code?.Replace("'", "''") + "' AND tblProductionOrderRoutingBOMs.Issue_Level = '" + currentProduct.Issue_Level?.Replace("'", "''") + "' AND ISNULL(Alternative,0) = 0 ORDER BY tblProductionOrderHeaders.PRO_ID");
                sbLog.AppendLine(dtXSs.Rows.Count + " XS Lines Found.");
                double totalXSQty = 0;
                double totalXSUnAllocated = 0;
                foreach (DataRow row in dtXSs.Rows)
                {
                    //delete any allocations attached to the respective BOM record
                    frmStock.Stock_Engine.deleteAllAllocatedStockStringIfStockTransactionIsAllocated("tblProductionOrderRoutingBOMs", (int)row["BOM_ID"]);

                    double allBOMToEmit = 0;
                    double.TryParse(row["Req_Product_Qty"].ToString(), out allBOMToEmit);

                    double allBOMToComplete = 0;
                    double.TryParse(row["Qty_Complete"].ToString(), out allBOMToComplete);

                    int bomid = 0;
                    int.TryParse(row["BOM_ID"].ToString(), out bomid);

                    int proid = 0;
                    int.TryParse(row["PRO_ID"].ToString(), out proid);

                    DateTime dtPROCompleteDate = DateTime.Now;
                    DateTime.TryParse(row["Completed_On"].ToString(), out dtPROCompleteDate);

                    //how many
                    allBOMToEmit *= allBOMToComplete;

                    //actually allocate stock
                    //loop through all stock transactions and allocate any free stock
                    double total = 0;
                    // needToOrderStillForPRO is the quantity this XS line still needs.
                    // Transactions are scanned from the last grid row backwards until it is
                    // covered.
                    double needToOrderStillForPRO = allBOMToEmit;
                    for (int i = (dgvStockTransactions.DataSource as DataTable).Rows.Count - 1; i > -1; i--)
                    {
                        // The scan stops once less than one unit is needed. A remaining 0.5 is
                        // therefore left and counted as unallocated. A line needing 0 takes
                        // nothing.
                        if (needToOrderStillForPRO < 1) { break; }
                        DataRow arrow = (dgvStockTransactions.DataSource as DataTable).Rows[i];

                        // Free quantity uses the in-memory Qty_Allocated, which already includes
                        // allocations made earlier in this pass and in pass 2.
                        double valueLeft = Convert.ToDouble(arrow["Qty"]) - Convert.ToDouble(arrow["Qty_Allocated"]);

                        //to avoid negative balances in the stock side, only allocate positive adjustments and SIT's
                        if (arrow["Transaction_Type"].ToString() == "SIT" || arrow["Transaction_Type"].ToString() == "ADJ+")
                        {
                            //make sure its positive if a sit
                            if (valueLeft > 0)
                            {
                                //if this transaction has free stock for us to takes
                                if (needToOrderStillForPRO > valueLeft)
                                {
                                    tblStockTransactions_tblAllocationObjects newAlloc = new tblStockTransactions_tblAllocationObjects();
                                    newAlloc.Qty = valueLeft;
                                    newAlloc.Object_Table_Name = "tblProductionOrderRoutingBOMs";
                                    newAlloc.Object_ID = bomid;
                                    newAlloc.Transaction_ID = (int)arrow["Transaction_ID"];
                                    newAlloc.Save();
                                    total += newAlloc.Qty;
                                    needToOrderStillForPRO -= newAlloc.Qty;
                                    // The in-memory row is updated at once, so a later XS line or
                                    // the final sales pass sees this transaction's reduced free
                                    // quantity.
                                    arrow["Qty_Allocated"] = Convert.ToDouble(arrow["Qty_Allocated"]) + newAlloc.Qty;

                                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = (Qty_Used + " + newAlloc.Qty.ToString() + ") WHERE Transaction_ID=" + newAlloc.Transaction_ID.ToString());
                                }
                                else
                                {
                                    tblStockTransactions_tblAllocationObjects newAlloc = new tblStockTransactions_tblAllocationObjects();
                                    // The remaining need fits in this transaction, so exactly that
                                    // amount is allocated and the scan ends.
                                    newAlloc.Qty = needToOrderStillForPRO;
                                    newAlloc.Object_Table_Name = "tblProductionOrderRoutingBOMs";
                                    newAlloc.Object_ID = bomid;
                                    newAlloc.Transaction_ID = (int)arrow["Transaction_ID"];
                                    newAlloc.Save();
                                    total += newAlloc.Qty;
                                    needToOrderStillForPRO -= newAlloc.Qty;
                                    arrow["Qty_Allocated"] = Convert.ToDouble(arrow["Qty_Allocated"]) + newAlloc.Qty;

                                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = (Qty_Used + " + newAlloc.Qty.ToString() + ") WHERE Transaction_ID=" + newAlloc.Transaction_ID.ToString());
                                    break;
                                }
                            }
                        }
                    }
                    // Per line, total plus needToOrderStillForPRO equals the line's requirement,
                    // so the two log totals together cover every XS requirement processed.
                    totalXSQty += total;
                    totalXSUnAllocated += needToOrderStillForPRO;
                }
                sbLog.AppendLine("XS Qty Allocated: " + totalXSQty.ToString());
                sbLog.AppendLine("XS Qty Allocated Not Allocated (no free stock available): " + totalXSUnAllocated.ToString());

                //Now we allocate free stock to SO's that haven't come from PRO ID's
                double qtyAllocateToSOOnly = 0;
                // The final pass handles sales lines with PRO_ID "0". Each delivery takes free SIT
                // or ADJ+ stock, newest grid row first, and any remainder is added to the
                // shortfall.
                double shortfallOnAllocationToSO = 0;
                foreach (DataRow row in (dgvSalesOrderHistory.DataSource as DataTable).Rows)
                {
                    //if its direct to SO (PRO ID is zero) do allocations
                    if (row["PRO_ID"].ToString() == "0")
                    {
                        XPCollection<tblSalesOrderRequiredDeliveries> soRequiredDeliveriesXPC = new XPCollection<tblSalesOrderRequiredDeliveries>();
                        soRequiredDeliveriesXPC.CriteriaString = "SOD_ID=" + row["Detail_ID"]?.ToString();
                        soRequiredDeliveriesXPC.Sorting.Add(new DevExpress.Xpo.SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
                        using (soRequiredDeliveriesXPC)
                        {
                            soRequiredDeliveriesXPC.Load();
                            //reset stock transactions grid.
                            foreach (tblSalesOrderRequiredDeliveries srd in soRequiredDeliveriesXPC)
                            {
                                // As in pass 2, each delivery's prior allocations are removed
                                // before its need is calculated.
                                frmStock.Stock_Engine.deleteAllAllocatedStockStringIfStockTransactionIsAllocated("tblSalesOrderRequiredDeliveries", srd.ID);
                            }

                            //refresh grid
                            loadStockTransactions();
                            //foreach of those records needed, loop through looking for transactions to allocate to
                            foreach (tblSalesOrderRequiredDeliveries srd in soRequiredDeliveriesXPC)
                            {
                                //get allocated qty so far.
                                double allocatedQty = frmStock.Stock_Engine.getQtyStockTransactionsIsAllocated("tblSalesOrderRequiredDeliveries", srd.ID);
                                //total qty needed minus allocated so far
                                double totalSOQtyStillRequired = srd.Qty - allocatedQty;
                                //if still need more stock
                                if (totalSOQtyStillRequired > 0)
                                {
                                    //loop through stock transactions in reverse (taking last made first like a guesstimate FIFO)

                                    for (int i = (dgvStockTransactions.DataSource as DataTable).Rows.Count - 1; i > -1; i--)
                                    {
                                        DataRow arrow = (dgvStockTransactions.DataSource as DataTable).Rows[i];
                                        // Free quantity is worked out as in the XS pass, from the
                                        // in-memory Qty_Allocated, which already reflects every
                                        // earlier pass.
                                        double valueLeft = Convert.ToDouble(arrow["Qty"]) - Convert.ToDouble(arrow["Qty_Allocated"]);

                                        //to avoid negative balances in the stock side, only allocate positive adjustments and SIT's
                                        if (arrow["Transaction_Type"].ToString() == "SIT" || arrow["Transaction_Type"].ToString() == "ADJ+")
                                        {
                                            //make sure its positive if a sit
                                            if (valueLeft > 0)
                                            {
                                                //if the amount we need to allocate brings us under the qty in the stockID, create a new allocation for the amount outstanding and break the for loop.

                                                if (totalSOQtyStillRequired > valueLeft)
                                                {
                                                    tblStockTransactions_tblAllocationObjects newAlloc = new tblStockTransactions_tblAllocationObjects();
                                                    newAlloc.Qty = valueLeft; //what this transaction has left
                                                    newAlloc.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                                    newAlloc.Object_ID = srd.ID;
                                                    newAlloc.Transaction_ID = (int)arrow["Transaction_ID"];
                                                    newAlloc.Save();
                                                    qtyAllocateToSOOnly += newAlloc.Qty;
                                                    //update totalSoQtyStillRequried
                                                    totalSOQtyStillRequired -= newAlloc.Qty;
                                                    allocatedQty += newAlloc.Qty;
                                                    //update qty field of table row
                                                    arrow["Qty_Allocated"] = Convert.ToDouble(arrow["Qty_Allocated"]) + newAlloc.Qty;
                                                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = (Qty_Used + " + newAlloc.Qty.ToString() + ") WHERE Transaction_ID=" + newAlloc.Transaction_ID.ToString());

                                                }
                                                else
                                                {
                                                    tblStockTransactions_tblAllocationObjects newAlloc = new tblStockTransactions_tblAllocationObjects();
                                                    newAlloc.Qty = totalSOQtyStillRequired;
                                                    newAlloc.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                                    newAlloc.Object_ID = srd.ID;
                                                    newAlloc.Transaction_ID = (int)arrow["Transaction_ID"];
                                                    newAlloc.Save();
                                                    qtyAllocateToSOOnly += newAlloc.Qty;
                                                    //update totalSoQtyStillRequried
                                                    totalSOQtyStillRequired -= newAlloc.Qty;
                                                    allocatedQty += newAlloc.Qty;
                                                    //update qty field of table row
                                                    arrow["Qty_Allocated"] = Convert.ToDouble(arrow["Qty_Allocated"]) + newAlloc.Qty;
                                                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = (Qty_Used + " + newAlloc.Qty.ToString() + ") WHERE Transaction_ID=" + newAlloc.Transaction_ID.ToString());

                                                    //if we've matched the whole SO Qty, break this for to move to the next one.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // What is still required after the scan is added to the shortfall,
                                // so a delivery that found no free stock contributes its full
                                // remaining quantity.
                                shortfallOnAllocationToSO += totalSOQtyStillRequired;

                                //update allocation status on tblSalesOrderRequiredDeliveries
                                srd.Stock_Allocated = allocatedQty > 0;
                                //bool made true if fully allocated because we don't update this anywhere for whatever reason so have to assume it's been allocated and completely allocated
                                srd.Stock_Fully_Allocated = allocatedQty == srd.Qty;
                                // Every delivery handled in this pass is marked Take_From_Stock,
                                // even one that received no stock.
                                srd.Take_From_Stock = true;
                                srd.Save();
                            }
                        }
                    }
                }
                sbLog.AppendLine("Sales Order Without PRO-ID's Allocated Qty: " + qtyAllocateToSOOnly.ToString());
                sbLog.AppendLine("Sales Order Qty Not Allocated (No free stock available): " + shortfallOnAllocationToSO.ToString());

                // A final reload leaves the grid showing every allocation made by the run.
                loadStockTransactions();

                if (!automated)
                {
                    // The log text is placed on the clipboard right after this message box is
                    // closed.
                    MessageBox.Show("Done. Details copied to clipboard.");
                    Clipboard.SetText(sbLog.ToString());
                }
            }
            else if (!automated)
            {
                MessageBox.Show("Stock rebuilding and auto allocation is locked for this product.");
            }
        }

        /// <summary>
        /// Processes products one after another, starting from the current one. Products whose
        /// barcode or brand text contains "KEEP" (in any case) are skipped, but the run still moves
        /// past them. The loop ends when a pass finishes with the same Product_Key it started with,
        /// which happens when moveNext leaves currentProduct unchanged, or when cancelUpdate is
        /// set.
        /// </summary>
        private void runAutomatedStockUpdates()
        {
            // The flag is cleared first, so a cancel left over from an earlier run does not stop
            // this one at once.
            cancelUpdate = false;
            btnCancelUpdate.Visible = true;
            string priorUpdate = "";
            while (priorUpdate != currentProduct.Product_Key)
            {
                //Do current product stock update here
                priorUpdate = currentProduct.Product_Key;
                // The window title shows the key being processed, as progress while the UI is
                // otherwise busy.
                this.Text = priorUpdate;
                if (!txtBarcodeNo.Text.ToUpper().Contains("KEEP") && !txtBrand.Text.ToUpper().Contains("KEEP"))
                {
                    // The stock figures shown before the rebuild are put at the top of the notes
                    // and saved first. They are kept after the rebuild changes the figures.
                    string oldVal = "Old Values - In Stock: " + txtInStock.Text + ", Allocated: " + txtAllocated.Text + ", On-Order: " + txtOnOrder.Text + ", In-Production: " + txtProductionOrdersTotal.Text + ", Theoretical:" + txtTheo.Text;
                    txtNotes.Text = oldVal + Environment.NewLine + Environment.NewLine + txtNotes.Text; //log this.
                    this.saveRecord();
                    //rebuild stock levels
                    this.rebuildStockTransactions(true);
                    this.bestGuessAllocations(true);
                }
                //moveNext() at end of the loop
                Application.DoEvents();
                if (cancelUpdate)
                {
                    MessageBox.Show("Update Stopped!");
                    break;
                }
                else
                {
                    // Moving to the next record changes currentProduct. If it does not change, for
                    // example at the last record, the while condition ends the loop.
                    this.moveNext();
                }
            }
            // The cancel button is hidden on both exits: normal completion and cancellation.
            btnCancelUpdate.Visible = false;
        }
        private void runFullStockUpdatesForAllFilteredProductsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The batch only starts after the user answers Yes. Any other answer leaves all data
            // untouched.
            if (MessageBox.Show("This will update the stock transactions for all products currently loaded in the 'Search' form from this "
             + "product onwards. All adjustment records will be deleted. Are you sure you want to continue?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.runAutomatedStockUpdates();
            }
        }

        /// <summary>
        /// Pressing Control while the form has focus asks a running batch to stop. The request only
        /// takes effect at the next check inside runAutomatedStockUpdates.
        /// </summary>
        private void frmProducts_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                cancelUpdate = true;
            }
        }

        private void btnCancelUpdate_Click(object sender, EventArgs e)
        {
            cancelUpdate = true;
        }

        /// <summary>
        /// Opens a modal list of routings for the current product code and issue level.
        /// </summary>
        private void viewAllRoutingsForProductCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPlanning.frmViewAllRoutingsForProductCode f = new frmViewAllRoutingsForProductCode(this.currentProduct.Product_Code, this.currentProduct.Issue_Level, false);
            f.ShowDialog();
        }

        private void viewProductHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A focused row handle above -1 means a data row is focused. Otherwise nothing
            // happens.
            if (gridView1.FocusedRowHandle > -1)
            {
                // The product key is the product code and issue level joined by "+". The same
                // string is used below as the record to load.
                tblProducts product = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblProducts>(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString());
                if (product != null)
                {
                    // A separate product form opens as a non-modal MDI child on the purchase
                    // history tab. The current form and its record are left as they are.
                    frmProducts f = new frmProducts("");
                    f.recordToLoad = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                    f.tabControl1.SelectedTab = f.tabControl1.TabPages["tpPurchaseHistory"];
                    f.MdiParent = this.MdiParent;
                    f.Show();
                }
                else
                {
                    MessageBox.Show("Product is not in DB! No history is stored!");
                }
            }
        }

        #region Standard Costs
        /// <summary>
        /// When the grid is editable, Insert, or Down on the last visible row, starts a new row.
        /// The open editor is posted first so the pending cell value is not lost.
        /// </summary>
        private void gridView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridView2.OptionsBehavior.Editable)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    gridView2.PostEditor();
                    gridView2.AddNewRow();
                }
                if (e.KeyCode == Keys.Down && gridView2.IsLastVisibleRow)
                {
                    gridView2.PostEditor();
                    gridView2.AddNewRow();
                }
            }
        }

        /// <summary>
        /// Binds the current product's standard-cost lines, ordered by Start_Date and then
        /// Anaylsis_Code. With DeleteObjectOnRemove set, removing a line from the grid also deletes
        /// its persistent object.
        /// </summary>
        private void loadStandardCosts()
        {
            XPCollection<tblProductsStandardCosts> xpc = new XPCollection<tblProductsStandardCosts>();
            // Quotes in the product key are doubled so the criteria string literal stays intact.
            xpc.CriteriaString = "Product_Key='" + this.currentProduct.Product_Key?.Replace("'", "''") + "'";
            xpc.Sorting.Add(new DevExpress.Xpo.SortProperty("Start_Date", DevExpress.Xpo.DB.SortingDirection.Ascending));
            xpc.Sorting.Add(new DevExpress.Xpo.SortProperty("Anaylsis_Code", DevExpress.Xpo.DB.SortingDirection.Ascending));
            xpc.Load();
            xpc.DeleteObjectOnRemove = true;
            this.gridControl2.DataSource = xpc;
        }

        /// <summary>
        /// rowIndex is a data-source index, not a grid row handle. The line is assigned the current
        /// product's key before saving, so new lines always belong to the product on screen.
        /// </summary>
        private void saveStandardCostLine(int rowIndex)
        {
            (gridControl2.DataSource as XPCollection<tblProductsStandardCosts>)[rowIndex].Product_Key = this.currentProduct.Product_Key;
            (gridControl2.DataSource as XPCollection<tblProductsStandardCosts>)[rowIndex].Save();
        }

        private void gridView2_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {

        }

        private void gridView2_HiddenEditor(object sender, EventArgs e)
        {
            // Every time a cell editor closes, the focused line is saved. The row handle is
            // converted to its data-source index first.
            saveStandardCostLine(gridView2.GetDataSourceRowIndex(gridView2.FocusedRowHandle));
        }

        /// <summary>
        /// Shift+Delete removes the focused line when a column has focus. Through
        /// DeleteObjectOnRemove this also deletes the record.
        /// </summary>
        private void gridControl2_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (gridView2.FocusedColumn != null)
            {
                if (e.Shift && e.KeyCode == Keys.Delete)
                {
                    gridView2.DeleteRow(gridView2.FocusedRowHandle);
                }
            }

        }

        /// <summary>
        /// Double-clicking the analysis code cell of a data row opens the analysis code picker,
        /// limited to Category 'COS'.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.FocusedColumn == Anaylsis_Code && gridView2.FocusedRowHandle > -1)
            {
                frmAnalysisCodes f = new frmAnalysisCodes("");
                f.xpoFilterString = "Category = 'COS'";
                f.ShowDialog();
                // An empty nominalID leaves the row unchanged. Otherwise both the code and its
                // description column are filled from the picker.
                if (f.nominalID != "")
                {
                    gridView2.SetFocusedRowCellValue(Anaylsis_Code, f.nominalID);
                    gridView2.SetFocusedRowCellValue(gridColumn3, f.description);
                }
            }
        }
        #endregion
    }
}

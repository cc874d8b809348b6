/*
 * Works out a production order's recovery: estimated and actual labour from its routings and
 * shop-floor entries, then material, subcontract and extra costs from its BOM lines and their
 * purchase deliveries, and finally a recovery percent. It reads PRO_ID, Qty, TLA_MU,
 * useRecoveryPrice and the unit and sales totals from the inherited RecoveryObject state and
 * writes its results back into the same fields. Most sums are built for the whole order (Man_Qty)
 * and then pro-rated to Qty. A non-null detail table passed in receives one row per purchase
 * delivery, for drill-down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Database_Objects;
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace NORNEREN.frmReporting
{
    class RecoveryObjectV2 : RecoveryObject
    {
        public override void calculateRecoveryValueFromPRO_ID(System.Data.DataTable dtFullDetailRecords)
        {
            // An unknown PRO_ID leaves every figure as it was.
            tblProductionOrderHeaders poh = XpoDefault.Session.GetObjectByKey<tblProductionOrderHeaders>(PRO_ID);
            if (poh != null)
            {
                // With the recovery price in use, the sale becomes the order's Recovery_Price for
                // its full Man_Qty, so the pro-rating below comes out as whole-order figures.
                if (useRecoveryPrice)
                {
                    Sales_Total = poh.Recovery_Price;                    
                    Qty = poh.Man_Qty;
                    Full_PRO_Qty = poh.Man_Qty;
                }
                System.Data.DataTable dtWorkCentres = new System.Data.DataTable();
                // Alternative routings are left out, so each stage is counted once.
                Common.fillDataTable(dtWorkCentres, "SELECT tblProductionOrderRoutingRoutings.* FROM tblProductionOrderRoutingRoutings WHERE Alternative <> 1 AND PRO_ID = " + PRO_ID);
                double totalCost = 0, rate, cost = 0, totalHours = 0, hrs = 0;
                foreach (System.Data.DataRow row in dtWorkCentres.Rows)
                {                    
                    // Entries with no end time, or an end before 1901, are left out; only finished
                    // spells of work are timed.
                    ICollection<tblSFDCEntries> iColl = XpoDefault.Session.GetObjectsFromQuery<tblSFDCEntries>("select * from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND PRO_Routing_ID = " + row["Routing_ID"]);
                    double rowTimeHours = 0;
                    double rowCost = 0;
                    foreach (tblSFDCEntries entry in iColl)
                    {                        
                        TimeSpan elapsed = entry.End_Time.Subtract(entry.Start_Time);                        
                        rowTimeHours += elapsed.TotalHours;
                        // Actual cost uses each entry's own hourly rate: 1.5 hours at 20 adds 30.
                        rowCost += entry.Hourly_Cost_Rate * elapsed.TotalHours;
                    }
                    totalHours += rowTimeHours;
                    totalCost += rowCost;
                    rate = 0;
                    // TryParse leaves 0 when a value is null or unreadable, so that rate or minute
                    // field adds nothing.
                    double.TryParse(row["Hourly_Rate"].ToString(), out rate);
                    double runHours = 0, progHours = 0, setHours = 0;
                    double.TryParse(row["Prog_Minutes"].ToString(), out progHours);
                    double.TryParse(row["Set_Minutes"].ToString(), out setHours);
                    double.TryParse(row["Run_Minutes"].ToString(), out runHours);
                    // Estimates are built directly for Qty, not Man_Qty: Prog 30, Set 30, Run 6
                    // and Qty 10 give 120 minutes, which is 2 hours, and at a rate of 25 that
                    // costs 50.
                    cost += rate * (((progHours + setHours) + (runHours * Qty)) / 60);
                    hrs += (((progHours + setHours) + (runHours * Qty)) / 60);
                }
                // Actual time is booked against the whole order, so it is divided by Man_Qty and
                // multiplied by Qty: 10 hours, Man_Qty 20 and Qty 5 give 2.5. A Man_Qty of 0 gives
                // infinity or NaN here.
                Act_Labour_Hours = (totalHours / (double)poh.Man_Qty) * Qty;
                Act_Labour_Value = (totalCost / (double)poh.Man_Qty) * Qty;
                Est_Labour_Hours = hrs;
                Est_Labour_Value = cost;
                System.Data.DataTable dt = new System.Data.DataTable();
                // Alternative BOM lines are skipped, as for the routings.
                string strSQL = "SELECT tblProductionOrderRoutingBOMs.* FROM tblProductionOrderRoutingBOMs WHERE Alternative <> 1 AND PRO_ID = " + PRO_ID;
                Common.fillDataTable(dt, strSQL);
                double carriageSigned = 0;
                double bomValue = 0, scpValue = 0, scmValue = 0, xsValue = 0;
                double bomValueBase = 0, scpValueBase = 0, scmValueBase = 0, remValueBase = 0;
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    double rowTotal = 0;
                    double rowTotalBase = 0;                    
                    System.Data.DataTable dtPurchases = new System.Data.DataTable();
                    // Deliveries are matched to the BOM line by works order number and routing
                    // stage, and joined to the PO line for its unit price.
                    Common.fillDataTable(dtPurchases, "SELECT tblPurchaseOrderRequiredDeliveries.*, tblPurchaseOrderDetails.Unit_Price, " +
                        " tblPurchaseOrderDetails.PO_ID, tblPurchaseOrderDetails.Non_Stock_Part_Description as PO_Description" +
                        " FROM tblPurchaseOrderRequiredDeliveries " +
                        " INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID" +
                        " WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + row["PRO_ID"] + " AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + row["Routing_Stage"]);

                    //CHeck if not costed
                    if (row["Work_Center_ID"].ToString() != "CAR" && (row["Work_Center_ID"].ToString() != "XS") && row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR" && row["Work_Center_ID"].ToString() != "REM")
                    {
                        row["Set_Batch_Cost"] = row["Set_Batch_Cost"] == DBNull.Value ? 0 : row["Set_Batch_Cost"];
                        row["Cost_Price"] = row["Cost_Price"] == DBNull.Value ? 0 : row["Cost_Price"];
                        row["Other_Costs"] = row["Other_Costs"] == DBNull.Value ? 0 : row["Other_Costs"];

                        // A line counts as not costed when any of the three cost fields is non-zero
                        // and no purchase exists for the stage.
                        if ((Convert.ToDouble(row["Set_Batch_Cost"]) != 0 || Convert.ToDouble(row["Cost_Price"]) != 0 || Convert.ToDouble(row["Other_Costs"]) != 0) && dtPurchases.Rows.Count == 0)
                        {
                            // The flags are only ever set to true here, never cleared.
                            this.Not_Costed = true;
                            if (row["Work_Center_ID"].ToString() == "BOM")
                            {
                                this.BOM_Not_Costed = true;
                            }
                            if (row["Work_Center_ID"].ToString() == "SCM")
                            {
                                this.SCM_Not_Costed = true;
                            }
                            if (row["Work_Center_ID"].ToString() == "SCP")
                            {
                                this.SCP_Not_Costed = true;
                            }
                        }
                        else if (Convert.ToDouble(row["Set_Batch_Cost"]) == 0 && Convert.ToDouble(row["Cost_Price"]) == 0 && Convert.ToDouble(row["Other_Costs"]) == 0)
                        {
                            //check if its a purchase greater than 0 for that stage                        
                            if (dtPurchases.Rows.Count == 0 || row["FOC"].ToString() != "True")
                            {
                                // A zero-cost line is flagged as having no value when its stage
                                // has no purchase, or when FOC does not read "True".
                                if (row["Work_Center_ID"].ToString() == "BOM")
                                {
                                    this.BOM_Not_Costed_No_Value = true;
                                }
                                if (row["Work_Center_ID"].ToString() == "SCM")
                                {
                                    this.SCM_Not_Costed_No_Value = true;
                                }
                                if (row["Work_Center_ID"].ToString() == "SCP")
                                {
                                    this.SCP_Not_Costed_No_Value = true;
                                }
                            }
                        }
                    }
                    //PURCHASES
                    if (row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR" && row["Work_Center_ID"].ToString() != "XS")
                    {
                        // FIM, MFR and XS lines add no purchase value; their cost is handled
                        // further down.
                        foreach (System.Data.DataRow dRow in dtPurchases.Rows)
                        {
                            double POPrice = 0;
                            double.TryParse(dRow["Unit_Price"].ToString(), out POPrice);
                            // The totals are reset for each delivery, so a detail row holds only
                            // that delivery's value, while the running sums add them all up.
                            rowTotal = 0;
                            rowTotalBase = 0;
                            //calculate for the quantity of PO's if more than 1
                            double POQty = Convert.ToDouble(dRow["Qty"]);

                            double baseTotal = POQty * POPrice;
                            double markup = Convert.ToDouble(row["Percent_Mark_Up"]);
                            // Markup is a percentage of the delivery value: 4 at 50 is 200, and a
                            // 10 percent markup adds 20, giving 220 against a base of 200.
                            double lineMarkup = (baseTotal / 100) * markup;
                            rowTotal += baseTotal + lineMarkup;
                            rowTotalBase += baseTotal;

                            // The caller's table must already have every column named here.
                            if (dtFullDetailRecords != null)
                            {
                                System.Data.DataRow detailRow = dtFullDetailRecords.NewRow();
                                detailRow["PRO_ID"] = row["PRO_ID"];
                                detailRow["Stage"] = row["Routing_Stage"];
                                detailRow["Work_Centre_ID"] = row["Work_Center_ID"];
                                detailRow["PO_Qty"] = POQty;
                                detailRow["PO_Unit"] = POPrice;
                                detailRow["PO_Description"] = dRow["PO_Description"];
                                detailRow["PO_ID"] = dRow["PO_ID"];
                                detailRow["Description"] = row["Req_Product_Description"];
                                detailRow["Value"] = rowTotal;
                                detailRow["Base_Value"] = rowTotalBase;
                                dtFullDetailRecords.Rows.Add(detailRow);
                            }

                            // Only SCM and SCP get buckets of their own; every other work centre,
                            // BOM, CAR and REM among them, adds to BOM.
                            if (row["Work_Center_ID"].ToString() == "SCM")//SCM
                            {
                                scmValue += rowTotal;
                                scmValueBase += rowTotalBase;
                            }
                            else if (row["Work_Center_ID"].ToString() == "SCP")//SCP
                            {
                                scpValue += rowTotal;
                                scpValueBase += rowTotalBase;
                            }
                            else//Other = dumped as BOM 
                            {
                                bomValue += rowTotal;
                                bomValueBase += rowTotalBase;
                            }
                        }
                    }
                    //Subcontract Batch                                         
                    row["Set_Batch_Cost"] = row["Set_Batch_Cost"] == DBNull.Value ? 0 : row["Set_Batch_Cost"];
                    // Nulls are set to 0 before the XS and MFR arithmetic.
                    row["Carriage_Price"] = row["Carriage_Price"] == DBNull.Value ? 0 : row["Carriage_Price"];
                    row["Cost_Price"] = row["Cost_Price"] == DBNull.Value ? 0 : row["Cost_Price"];
                    if (row["Work_Center_ID"].ToString() == "XS")
                    {
                        // An XS line counts as allocated from stock when any stock transaction is
                        // linked to this BOM line.
                        object allocationCount = XpoDefault.Session.ExecuteScalar( "SELECT COUNT(*) FROM tblStockTransactions_tblAllocationObjects "+
                        "INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID "+ 
                            "WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID = " + row["BOM_ID"]);
                        decimal conversion = 0;
                        // When allocated, the per-unit amount (batch plus carriage plus cost times
                        // required quantity) comes off both unit prices and both sales totals,
                        // with TLA_MU markup on the selling side: 10 per unit, Qty 4 and TLA_MU 25
                        // take 40 off Base_Sales_Total and 50 off Sales_Total. carriageSigned
                        // holds only the latest XS line.
                        if(allocationCount != null && (int) allocationCount > 0)
                        {
                            conversion = 1;
                            carriageSigned = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + (Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * (double)conversion);                            
                            Base_Unit = Base_Unit - carriageSigned;
                            Unit = Unit - carriageSigned - ((carriageSigned / 100) * this.TLA_MU);
                            Base_Sales_Total = Base_Sales_Total - (carriageSigned * Qty);
                            Sales_Total = Sales_Total - (carriageSigned * Qty) - (((carriageSigned * Qty) / 100) * this.TLA_MU);
                        }
                        else
                        {
                            // With no stock allocation, cost price times required quantity is
                            // costed for the whole order (Man_Qty) and added to the XS totals with
                            // the line's markup; the totals are pro-rated to Qty below.
                            conversion = (decimal)poh.Man_Qty;
                            // Cost 2, required quantity 3 and Man_Qty 10 give 60, plus batch and
                            // carriage; a 10 percent markup then adds a tenth of that total to
                            // xsValue.
                            carriageSigned = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + (Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * (double)conversion);
                            remValueBase += carriageSigned;
                            double markup = Convert.ToDouble(row["Percent_Mark_Up"]);
                            double lineMarkup = (carriageSigned / 100) * markup;                                                        
                            xsValue += carriageSigned + lineMarkup;
                        }
                    }
                    
                    if (row["Work_Center_ID"].ToString() == "MFR")
                    {                        
                        // MFR lines are always handled like an allocated XS line, with the
                        // required quantity taken per unit (factor 1).
                        double val = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + (Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * 1);

                        Base_Unit = Base_Unit - val;
                        Unit = Unit - val - ((val / 100) * TLA_MU);
                        Base_Sales_Total = Base_Sales_Total - (val * Qty);
                        Sales_Total = Sales_Total - (val * Qty) - (((val * Qty) / 100) * TLA_MU);
                    }
                }



                //then divide by poh.Man_Qty                        
                double per = Qty;
                // Whole-order sums are pro-rated to Qty: xsValue 600, Man_Qty 10 and Qty 4 give
                // 240.
                XS = (xsValue / poh.Man_Qty) * per;
                XS_Base = (remValueBase / poh.Man_Qty) * per;
                BOM = (bomValue / poh.Man_Qty) * per;
                BOM_Base = (bomValueBase / poh.Man_Qty) * per;
                SCP = (scpValue / poh.Man_Qty) * per;
                SCP_Base = (scpValueBase / poh.Man_Qty) * per;
                SCM = (scmValue / poh.Man_Qty) * per;
                SCM_Base = (scmValueBase / poh.Man_Qty) * per;

                // What is left of the sale after materials and subcontract, measured against
                // actual labour: Sales_Total 1000 less BOM 300, XS 100 and SCM 100 leaves 500, and
                // labour of 400 gives (1.25 - 1) * 100 = 25 percent.
                double totalMat = Sales_Total - BOM - XS - SCP - SCM;
                double restOfSales = ((totalMat / Act_Labour_Value) - 1) * 100;

                // Zero actual labour, or zero Man_Qty earlier, gives infinity or NaN, which is
                // stored as 0.
                if (!Double.IsInfinity(restOfSales) && !Double.IsNaN(restOfSales))
                {
                    Recovery_Percent = restOfSales;
                }
                else
                {
                    Recovery_Percent = 0;
                }
            }
        }
    }
}

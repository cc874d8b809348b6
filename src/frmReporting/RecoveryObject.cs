/*
 * Works out costing and labour recovery figures for one production order and writes them into this
 * object's public fields. The caller sets PRO_ID, Qty, the unit and sales totals, TLA_MU and
 * useRecoveryPrice, then calls calculateRecoveryValueFromPRO_ID. The method loads the order header
 * through the default XPO session and totals actual labour from timed entries and estimated labour
 * from routing minutes. It then walks the order's BOM lines to total purchase, SCM, SCP and XS
 * costs and to set the not-costed flags. Order-level totals are divided by the manufactured
 * quantity and multiplied by Qty, and the recovery percentage compares sales left after material
 * costs with actual labour value.
 */
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Collections.Generic;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// Holds the inputs and results for one order's recovery calculation; fields are filled by the
    /// caller and then read back after calculateRecoveryValueFromPRO_ID has run.
    /// </summary>
    class RecoveryObject
    {


        /// <summary>
        /// Key of the production order header, also used in every routing and BOM query, so it must
        /// be set before the calculation.
        /// </summary>
        public int PRO_ID;
        /// <summary>
        /// Base_Unit, Base_Sales_Total, Unit and Sales_Total are inputs that the calculation
        /// adjusts in place: MFR lines and allocated XS stock are subtracted from them.
        /// </summary>
        public double Base_Unit;
        public double Base_Sales_Total;
        public double Unit;
        public double Sales_Total;
        public double Est_Labour_Hours;
        public double Est_Labour_Value;
        public double Act_Labour_Hours;
        public double Act_Labour_Value;
        /// <summary>
        /// Each _Base figure is the cost without mark-up, and its partner includes the line's
        /// Percent_Mark_Up; both are scaled to Qty.
        /// </summary>
        public double XS_Base;
        public double XS;
        public double BOM_Base;
        public double BOM;
        public double SCP_Base;
        public double SCP;
        public double SCM_Base;
        public double SCM;
        public double Recovery_Percent;
        /// <summary>
        /// These flags are only ever set to true by the calculation, never cleared, so reusing one
        /// object for several orders carries earlier flags forward.
        /// </summary>
        public bool Not_Costed;
        public bool BOM_Not_Costed;
        public bool SCP_Not_Costed;
        public bool SCM_Not_Costed;
        public bool BOM_Not_Costed_No_Value;
        public bool SCP_Not_Costed_No_Value;
        public bool SCM_Not_Costed_No_Value;
        public double Full_PRO_Qty;
        /// <summary>
        /// Quantity being recovered; replaced by the order's Man_Qty when useRecoveryPrice is set,
        /// otherwise taken as the caller left it.
        /// </summary>
        public double Qty;
        /// <summary>
        /// Mark-up percentage applied to stock value removed from Unit and Sales_Total for MFR and
        /// allocated XS lines.
        /// </summary>
        public double TLA_MU;
        public bool useRecoveryPrice;

        public bool saRecord;

        /// <summary>
        /// If dtFullDetailRecords is not null, it must already have the columns written below,
        /// because one row is added for each purchase delivery line with a positive quantity.
        /// </summary>
        public virtual void calculateRecoveryValueFromPRO_ID(DataTable dtFullDetailRecords)
        {

            Session session = DevExpress.Xpo.Session.DefaultSession;
            Database_Objects.tblProductionOrderHeaders theWorksOrder = (Database_Objects.tblProductionOrderHeaders)session.GetObjectByKey(typeof(Database_Objects.tblProductionOrderHeaders), PRO_ID);

            // When no header matches PRO_ID, nothing is computed and every field keeps its
            // previous value.
            if (theWorksOrder != null)
            {

                // The order's recovery price replaces the sales total, and both quantities become
                // the manufactured quantity, so the per-unit scaling later multiplies by exactly
                // one.
                if (useRecoveryPrice)
                {
                    Sales_Total = theWorksOrder.Recovery_Price;
                    Qty = theWorksOrder.Man_Qty;
                    Full_PRO_Qty = theWorksOrder.Man_Qty;
                }

                // Alternative <> 1 leaves alternative routings out of both labour sums.
                DataTable dtRoutings = new DataTable();
                Common.fillDataTable(dtRoutings, "SELECT tblProductionOrderRoutingRoutings.* FROM tblProductionOrderRoutingRoutings " +
                "WHERE Alternative <> 1 AND PRO_ID = " + PRO_ID.ToString());

                double labourHours = 0;
                double labourValue = 0;
 
                double estLabourHours = 0;
                double estLabourValue = 0;

                foreach (DataRow drRouting in dtRoutings.Rows)
                {
                    // Only entries with an end time later than the 1901 threshold are counted, so
                    // open entries add no hours.
                    ICollection<Database_Objects.tblSFDCEntries> iSFDCEntries = session.GetObjectsFromQuery<Database_Objects.tblSFDCEntries>
                    ("select * from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND PRO_Routing_ID = " + drRouting["Routing_ID"].ToString());

                    double stageSFTHours = 0;
                    double stageSFTValue = 0;

                    foreach (Database_Objects.tblSFDCEntries iSFDCEntry in iSFDCEntries)
                    {
                        // Hours come from the entry's own span and value from its own hourly rate,
                        // e.g. 1.5 hours at 20 gives 30.
                        TimeSpan timeSpan = iSFDCEntry.End_Time.Subtract(iSFDCEntry.Start_Time);
                        stageSFTHours += timeSpan.TotalHours;
                        stageSFTValue += iSFDCEntry.Hourly_Cost_Rate * timeSpan.TotalHours;
                    }

                    labourHours += stageSFTHours;
                    labourValue += stageSFTValue;

                    double wcHourlyCost = 0;
                    double wcRunTimeMinutes = 0;
                    double wcSetTimeMinutes = 0;
                    double wcProgTimeMinutes = 0;

                    // TryParse leaves 0 when a column is null or not numeric, so such a routing
                    // adds nothing to the estimate.
                    double.TryParse(drRouting["Hourly_Rate"].ToString(), out wcHourlyCost);
                    double.TryParse(drRouting["Prog_Minutes"].ToString(), out wcProgTimeMinutes);
                    double.TryParse(drRouting["Set_Minutes"].ToString(), out wcSetTimeMinutes);
                    double.TryParse(drRouting["Run_Minutes"].ToString(), out wcRunTimeMinutes);

                    // Programming and set minutes are charged once and run minutes per unit: 30 +
                    // 30 + 6 × 10 units = 120 minutes, which is 2 hours, or 80 at a rate of 40.
                    estLabourValue += wcHourlyCost * (((wcProgTimeMinutes + wcSetTimeMinutes + (wcRunTimeMinutes * Qty)) / 60));
                    estLabourHours += (wcProgTimeMinutes + wcSetTimeMinutes + (wcRunTimeMinutes * Qty)) / 60;


                }

                // Actual labour is booked against the whole order, so it is spread per
                // manufactured unit and scaled to Qty: 20 hours over 10 made, with Qty 4, gives 8
                // hours.
                Act_Labour_Hours = (labourHours / theWorksOrder.Man_Qty) * Qty;
                Act_Labour_Value = (labourValue / theWorksOrder.Man_Qty) * Qty;

                Est_Labour_Hours = estLabourHours;
                Est_Labour_Value = estLabourValue;

                DataTable dt = new DataTable();
                Common.fillDataTable(dt, "SELECT tblProductionOrderRoutingBOMs.* FROM tblProductionOrderRoutingBOMs " +
                "WHERE Alternative <> 1 AND PRO_ID = " + PRO_ID.ToString());

                double bomValue = 0;
                double xsValue = 0;
                double scmValue = 0;
                double scpValue = 0;

                double bom_Base = 0;
                double xs_Base = 0;
                double scm_Base = 0;
                double scp_Base = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    double stageBOMValue = 0;
                    double stageBOM_ValueBase = 0;

                    var dr2 = new DataTable();

                    // Purchase deliveries linked to this works order and this routing stage; their
                    // presence decides whether a costed line counts as costed.
                    Common.fillDataTable(dr2, "SELECT tblPurchaseOrderRequiredDeliveries.*, tblPurchaseOrderDetails.Unit_Price, " +
                          " tblPurchaseOrderDetails.PO_ID, " +
                    "tblPurchaseOrderDetails.Non_Stock_Part_Description as PO_Description " +
                    "FROM tblPurchaseOrderRequiredDeliveries " +
                    "INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID " +
                    "WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + dr["PRO_ID"].ToString() + " AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + dr["Routing_Stage"].ToString());

                    dr["Set_Batch_Cost"] = dr["Set_Batch_Cost"] == DBNull.Value ? 0 : dr["Set_Batch_Cost"];
                    dr["Cost_Price"] = dr["Cost_Price"] == DBNull.Value ? 0 : dr["Cost_Price"];
                    dr["Other_Costs"] = dr["Other_Costs"] == DBNull.Value ? 0 : dr["Other_Costs"];
                    dr["Carriage_Price"] = dr["Carriage_Price"] == DBNull.Value ? 0 : dr["Carriage_Price"];

                    // Only lines outside CAR, XS, FIM, MFR and REM are checked for missing
                    // costing.
                    if (dr["Work_Center_ID"].ToString() != "CAR" && dr["Work_Center_ID"].ToString() != "XS" && dr["Work_Center_ID"].ToString() != "FIM" && dr["Work_Center_ID"].ToString() != "MFR" && dr["Work_Center_ID"].ToString() != "REM")
                    {
                        // A line that carries a cost but has no purchase delivery sets Not_Costed
                        // and the flag for its work centre.
                        if ((Convert.ToDouble(dr["Set_Batch_Cost"]) != 0 || Convert.ToDouble(dr["Cost_Price"]) != 0 || Convert.ToDouble(dr["Other_Costs"]) != 0) && dr2.Rows.Count == 0)
                        {
                            Not_Costed = true;
                            if (dr["Work_Center_ID"].ToString() == "BOM")
                            {
                                BOM_Not_Costed = true;
                            }
                            if (dr["Work_Center_ID"].ToString() == "SCM")
                            {
                                SCM_Not_Costed = true;
                            }
                            if (dr["Work_Center_ID"].ToString() == "SCP")
                            {
                                SCP_Not_Costed = true;
                            }
                        }
                        else if (Convert.ToDouble(dr["Set_Batch_Cost"]) == 0 && Convert.ToDouble(dr["Cost_Price"]) == 0 && Convert.ToDouble(dr["Other_Costs"]) == 0)
                        {
                            // For a line with no cost, the no-value flag is raised unless it has
                            // deliveries and is marked free of charge.
                            if (dr2.Rows.Count == 0 || dr["FOC"].ToString() != "True")
                            {
                                if (dr["Work_Center_ID"].ToString() == "BOM")
                                {
                                    BOM_Not_Costed_No_Value = true;
                                }
                                if (dr["Work_Center_ID"].ToString() == "SCM")
                                {
                                    SCM_Not_Costed_No_Value = true;
                                }
                                if (dr["Work_Center_ID"].ToString() == "SCP")
                                {
                                    SCP_Not_Costed_No_Value = true;
                                }
                            }
                        }
                    }

                    // XS, FIM and MFR lines take no value from purchase deliveries; every other
                    // work centre does, including CAR and REM.
                    if (dr["Work_Center_ID"].ToString() != "FIM" && dr["Work_Center_ID"].ToString() != "MFR" && dr["Work_Center_ID"].ToString() != "XS")
                    {
                        foreach (DataRow dr3 in dr2.Rows)
                        {

                            double poUnitPrice = 0;
                            double.TryParse(dr3["Unit_Price"].ToString(), out poUnitPrice);
                            // Stage values are reset for each delivery line, so each detail row
                            // and each addition to a total holds one line's value only.
                            stageBOMValue = 0;
                            stageBOM_ValueBase = 0;

                            // Lines with zero or negative quantity contribute 0 to the totals and
                            // add no detail row.
                            if (Convert.ToDouble(dr3["Qty"]) > 0)
                            {
                                double orderQty = Convert.ToDouble(dr3["Qty"]);
                                double orderLineValue = orderQty * poUnitPrice;

                                // Mark-up is a percentage of the line value: 5 at 12 gives 60, and
                                // 10 percent adds 6, so the value is 66 and the base 60.
                                double percentMu = Convert.ToDouble(dr["Percent_Mark_Up"]);
                                double percentMarkup = (orderLineValue / 100) * percentMu;

                                stageBOMValue = stageBOMValue + orderLineValue + percentMarkup;
                                stageBOM_ValueBase += orderLineValue;

                                if (dtFullDetailRecords != null)
                                {
                                    DataRow dr4 = dtFullDetailRecords.NewRow();
                                    dr4["PRO_ID"] = dr["PRO_ID"];
                                    dr4["Stage"] = dr["Routing_Stage"];
                                    dr4["Work_Centre_ID"] = dr["Work_Center_ID"];
                                    dr4["PO_Qty"] = orderQty;
                                    dr4["PO_Unit"] = poUnitPrice;
                                    dr4["PO_Description"] = dr3["PO_Description"];
                                    dr4["PO_ID"] = dr3["PO_ID"];
                                    dr4["Description"] = dr["Req_Product_Description"];
                                    dr4["Value"] = stageBOMValue;
                                    dr4["Base_Value"] = stageBOM_ValueBase;

                                    dtFullDetailRecords.Rows.Add(dr4);
                                }

                            }

                            // SCM and SCP have their own totals; every other work centre that
                            // reaches here, including CAR and REM, goes into BOM.
                            if (dr["Work_Center_ID"].ToString() == "SCM")
                            {
                                scmValue = scmValue + stageBOMValue;
                                scm_Base += stageBOM_ValueBase;
                            }
                            else if (dr["Work_Center_ID"].ToString() == "SCP")
                            {
                                scpValue = scpValue + stageBOMValue;
                                scp_Base += stageBOM_ValueBase;
                            }
                            else
                            {
                                bomValue = bomValue + stageBOMValue;
                                bom_Base += stageBOM_ValueBase;
                            }
                        }
                    }

                    // XS lines are costed either as stock already allocated to this BOM line or as
                    // stock still to be bought.
                    if (dr["Work_Center_ID"].ToString() == "XS")
                    {
                        object tResult = session.ExecuteScalar("SELECT COUNT(*) FROM tblStockTransactions_tblAllocationObjects " +
                        "INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID " +
                        "WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' " +
                        "AND tblStockTransactions_tblAllocationObjects.Object_ID = " + dr["BOM_ID"].ToString());

                        // Allocated stock is taken out of the sales figures rather than costed:
                        // set 5, carriage 0 and cost 2 × 3 gives 11 per unit, and with Qty 4 and
                        // TLA_MU 10 Base_Sales_Total falls by 44 and Sales_Total by 48.4.
                        if (tResult != null && (int)tResult > 0)
                        {
                            double stockValue = Convert.ToDouble(dr["Set_Batch_Cost"]) + Convert.ToDouble(dr["Carriage_Price"]) + (Convert.ToDouble(dr["Cost_Price"]) * Convert.ToDouble(dr["Req_Product_Qty"]) * 1);

                            Base_Unit = Base_Unit - stockValue;
                            Unit = Unit - stockValue - (stockValue / 100 * TLA_MU);

                            Base_Sales_Total = Base_Sales_Total - (stockValue * Qty);
                            Sales_Total = Sales_Total - (stockValue * Qty) - ((stockValue * Qty) / 100 * TLA_MU);
                            // Skips the remaining checks for this line, so allocated XS adds
                            // nothing to xsValue.
                            continue;
                        }
                        else
                        {
                            // XS stock not yet allocated is costed for the whole order with the
                            // line's own mark-up. Set and carriage are added once.
                            double xsBomValue = Convert.ToDouble(dr["Set_Batch_Cost"]) + Convert.ToDouble(dr["Carriage_Price"]) + (Convert.ToDouble(dr["Cost_Price"]) * Convert.ToDouble(dr["Req_Product_Qty"]) * theWorksOrder.Man_Qty);

                            xs_Base += xsBomValue;

                            double percentMu = Convert.ToDouble(dr["Percent_Mark_Up"]);
                            double percentMarkup = xsBomValue / 100 * percentMu;

                            xsValue = xsValue + xsBomValue + percentMarkup;
                        }
                    }

                    // MFR lines are always removed from the sales figures the same way, whether or
                    // not stock is allocated.
                    if (dr["Work_Center_ID"].ToString() == "MFR")
                    {
                        double stockValue = Convert.ToDouble(dr["Set_Batch_Cost"]) + Convert.ToDouble(dr["Carriage_Price"]) + (Convert.ToDouble(dr["Cost_Price"]) * Convert.ToDouble(dr["Req_Product_Qty"]) * 1);

                        Base_Unit = Base_Unit - stockValue;
                        Unit = Unit - stockValue - (stockValue / 100 * TLA_MU);

                        Base_Sales_Total = Base_Sales_Total - (stockValue * Qty);
                        Sales_Total = Sales_Total - (stockValue * Qty) - ((stockValue * Qty) / 100 * TLA_MU);
                    }
                }

                double recovery_Qty = Qty;

                // BOM, SCM, SCP and XS totals are order-level figures, so each is divided by
                // Man_Qty and multiplied by Qty, e.g. 200 over 10 made with Qty 4 gives 80.
                XS = (xsValue / theWorksOrder.Man_Qty) * recovery_Qty;
                XS_Base = (xs_Base / theWorksOrder.Man_Qty) * recovery_Qty;
                BOM = (bomValue / theWorksOrder.Man_Qty) * recovery_Qty;
                BOM_Base = (bom_Base / theWorksOrder.Man_Qty) * recovery_Qty;
                SCP = (scpValue / theWorksOrder.Man_Qty) * recovery_Qty;
                SCP_Base = (scp_Base / theWorksOrder.Man_Qty) * recovery_Qty;
                SCM = (scmValue / theWorksOrder.Man_Qty) * recovery_Qty;
                SCM_Base = (scm_Base / theWorksOrder.Man_Qty) * recovery_Qty;

                // What remains of Sales_Total after material costs is compared with actual labour
                // value: 300 against 200 gives ((300 / 200) - 1) × 100 = 50 percent.
                double initRecovery = Sales_Total - BOM - XS - SCP - SCM;
                initRecovery = ((initRecovery / Act_Labour_Value) - 1) * 100;

                // When Act_Labour_Value is zero and the remainder is not, the division gives
                // infinity, and Recovery_Percent is set to 0 instead.
                if (!double.IsInfinity(initRecovery))
                {
                    Recovery_Percent = initRecovery;
                }
                else
                {
                    Recovery_Percent = 0;
                }
            }
        }
    }
}

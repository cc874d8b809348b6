/*
 * Holds the helpers and a button handler behind the combined BOM and routing grid of the estimate
 * form, where each row of dtCombi (shown in gridView1) is either a purchased line or a routing
 * line. loadCombiProductInfo fills a grid row from the product table, calcCombiTotals derives one
 * row's Total_Cost, and calcCombiTotalTotals then sums every row into the summary text boxes.
 * saveBOMLineItem copies a row into a tblQuoteEstimationBOMs record and writes the new key back
 * into the row. btnCombiRaisePE_Click walks the selected purchased rows, creates or reuses a
 * purchase enquiry header, adds an enquiry item and its batch quantities, then stamps PEIN and
 * PE_ID onto the row before calling saveLineItem. All of these methods share the form fields
 * detailID, subLevel and quoteDetail, and read the manufacturing quantity from txtManQty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : System.Windows.Forms.Form
    {
        #region Utility Functions
        /// <summary>
        /// Upserts one grid row as a BOM record. If the ID is DBNull, "0" or empty, a new record is
        /// created; otherwise the existing record is loaded by its integer key. Text columns are
        /// copied only when they are not DBNull, so a DBNull cell leaves an existing record's value
        /// unchanged. Numeric and boolean columns are always overwritten, and text that will not
        /// parse becomes 0 or false.
        /// </summary>
        private void saveBOMLineItem(DataRow row)
        {
            tblQuoteEstimationBOMs bom;
            if (row["ID"] == DBNull.Value || row["ID"].ToString() == "0" || row["ID"].ToString() == "")
            {
                bom = new tblQuoteEstimationBOMs();
            }
            else
            {
                // GetObjectByKey returns null when no record has this key, which sends control to
                // the message box in the else branch.
                bom = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(Convert.ToInt32(row["ID"]));
            }
            if (bom != null)
            {
                // These two form fields tie the line to the quote detail being estimated and mark
                // whether it belongs to a sub-level estimate.
                bom.Quote_Detail_ID = detailID;
                bom.Sub_Level = subLevel;
                if (row["Work_Centre"] != DBNull.Value) { bom.Work_Center_ID = row["Work_Centre"].ToString(); }
                if (row["Req_Product_Code"] != DBNull.Value) { bom.Req_Product_Code = row["Req_Product_Code"].ToString(); }
                if (row["Issue_Level"] != DBNull.Value) { bom.Issue_Level = row["Issue_Level"].ToString(); }
                if (row["Description"] != DBNull.Value) { bom.Req_Product_Description = row["Description"].ToString(); }
                int temp = 0;
                double tempDouble = 0.0;
                // There is no DBNull check here. DBNull's ToString() is an empty string, so
                // TryParse fails and the quantity is stored as 0.
                double.TryParse(row["Req_Product_Qty"].ToString(), out tempDouble);
                bom.Req_Product_Qty = tempDouble;
                if (row["UOM"] != DBNull.Value) { bom.UOM = row["UOM"].ToString(); }
                tempDouble = 0.0; double.TryParse(row["UOM_Length"].ToString(), out tempDouble); bom.UOM_Length = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Component_Length"].ToString(), out tempDouble); bom.Component_Length = tempDouble;
                if (row["Notes"] != DBNull.Value) { bom.Notes = row["Notes"].ToString(); }
                if (row["External_Notes"] != DBNull.Value) { bom.External_Notes = row["External_Notes"].ToString(); }
                bom.Quoted_Estimated = row["Quoted_Estimated"] != DBNull.Value ? Convert.ToBoolean(row["Quoted_Estimated"]) : false;
                // The display suffix is stripped so that only the enquiry reference is stored. For
                // example, "812/3 (Previously Estimated For Another Estimate)" is stored as
                // "812/3", the same "peID/item" form that the raise handler writes into this
                // column.
                if (row["PEIN"] != DBNull.Value) { bom.PE_IN = row["PEIN"].ToString().Replace(" (Previously Estimated For Another Estimate)", ""); }
                if (row["Nominal_ID"] != DBNull.Value) { bom.Nominal_ID = row["Nominal_ID"].ToString(); }
                if (row["SPE_RN"] != DBNull.Value) { bom.SPE_RN = row["SPE_RN"].ToString(); }
                temp = 0; int.TryParse(row["PE_ID"].ToString(), out temp); bom.PE_ID = temp;
                // The grid's Stage column is persisted as Routing_Stage. The raise handler uses
                // that column to count alternatives for a stage.
                temp = 0; int.TryParse(row["Stage"].ToString(), out temp); bom.Routing_Stage = temp;
                tempDouble = 0.0; double.TryParse(row["Set_Batch_Cost"].ToString(), out tempDouble); bom.Set_Batch_Cost = tempDouble;
                // Infinite cost and carriage values are stored as 0. They can come from a division
                // by a zero quantity elsewhere.
                tempDouble = 0.0; double.TryParse(row["Cost_Price"].ToString(), out tempDouble); tempDouble = double.IsInfinity(tempDouble) ? 0.0 : tempDouble; bom.Cost_Price = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Carriage_Price"].ToString(), out tempDouble);  tempDouble = double.IsInfinity(tempDouble) ? 0.0 : tempDouble; bom.Carriage_Price = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Other_Costs"].ToString(), out tempDouble); bom.Other_Costs = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Percent_Mark_Up"].ToString(), out tempDouble); bom.Percent_Mark_Up = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Days"].ToString(), out tempDouble); bom.Days = tempDouble;
                tempDouble = 0.0; double.TryParse(row["Minimum_Order_Value"].ToString(), out tempDouble); bom.Minimum_Order_Value = tempDouble;
                // The combi grid columns for raw material cost and MFR order quantity map onto
                // RM_Cost and MFR_Order_Qty.
                tempDouble = 0.0; double.TryParse(row["combiRMCost"].ToString(), out tempDouble); bom.RM_Cost = tempDouble;
                tempDouble = 0.0; double.TryParse(row["combiMFROrderQty"].ToString(), out tempDouble); bom.MFR_Order_Qty = tempDouble;
                bool tempBool = false;
                // bool.TryParse accepts only "True" or "False" in any letter case. A DBNull or
                // empty cell leaves the flag false.
                bool.TryParse(row["CofC"].ToString(), out tempBool); bom.C_of_C = tempBool;
                tempBool = false;
                bool.TryParse(row["CofCMP"].ToString(), out tempBool); bom.C_of_C_MP = tempBool;
                tempBool = false;
                bool.TryParse(row["CofA"].ToString(), out tempBool); bom.C_of_A = tempBool;
                tempBool = false;
                bool.TryParse(row["Testing"].ToString(), out tempBool); bom.Testing = tempBool;

                temp = 0; int.TryParse(row["Supplier_ID"].ToString(), out temp); bom.Supplier_ID = temp;
                if (row["Supplier_Part_No"] != DBNull.Value) { bom.Supplier_Part_No = row["Supplier_Part_No"].ToString(); }
                // Saving through the default session assigns BOM_ID to a new record, and the next
                // line relies on that.
                Session.DefaultSession.Save(bom);
                // Writing the key back turns the row into an existing line, so a later save
                // updates this record instead of inserting a duplicate.
                row["ID"] = bom.BOM_ID;
            }
            else
            {
                // This is reached only when the row carried an ID that no longer matches a record.
                // Nothing is saved and the row keeps its old ID.
                MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
            }
        }

        /// <summary>
        /// Resolves the product code typed on a grid row and fills the row from tblProducts. An
        /// empty code does nothing. With no issue level the match is on code alone; otherwise it is
        /// on code and issue level. Exactly one match fills the row directly, several matches open
        /// a search dialog, and no match clears the PDB flag.
        /// </summary>
        private void loadCombiProductInfo(int rowHandle)
        {
            if (((gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode)).ToString()) != "")
            {
                // The lookup runs in a separate Session opened on the default XPO connection
                // string, not in the default session.
                Session session = new Session();
                session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                XPCollection<tblProducts> products = new XPCollection<tblProducts>(session);
                if (gridView1.GetRowCellValue(rowHandle, combiIssueLevel) == DBNull.Value || ((gridView1.GetRowCellValue(rowHandle, combiIssueLevel)).ToString()) == "")
                {
                    products.Criteria = CriteriaOperator.Parse("Product_Code = ?", ((gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode)).ToString()));
                }
                else
                {
                    products.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", ((gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode)).ToString()), ((gridView1.GetRowCellValue(rowHandle, combiIssueLevel)).ToString()));
                }
                using (products)
                {
                    products.Load();
                    // Only a single unambiguous match is copied straight into the row, including
                    // its actual issue level, which fills in a blank issue level.
                    if (products.Count == 1)
                    {
                        gridView1.SetRowCellValue(rowHandle, combiIssueLevel, products[0].Issue_Level);
                        gridView1.SetRowCellValue(rowHandle, combiDescription, products[0].Full_Description);
                        // For MFR lines the unit cost comes from the product's own sub-BOM, not
                        // the sales price. The key passed is code and issue joined by "+", for
                        // example "P100+2", with the row quantity.
                        if (((gridView1.GetRowCellValue(rowHandle, combiWorkCentre)).ToString()) == "MFR")
                        {
                            //this needs to calc out the sub BOM
                            double mfrQty = 0.0;
                            double.TryParse(((gridView1.GetRowCellValue(rowHandle, combiQty)).ToString()), out mfrQty);
                            gridView1.SetRowCellValue(rowHandle, combiUnitCost, getCalculatedSubProductBOMUnitPrice(((gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode)).ToString()) + "+" + ((gridView1.GetRowCellValue(rowHandle, combiIssueLevel)).ToString()), mfrQty));
                        }
                        else
                        {
                            gridView1.SetRowCellValue(rowHandle, combiUnitCost, products[0].Sales_Price);
                        }
                        // The product's Default_Markup is written into the combiDiscount column.
                        gridView1.SetRowCellValue(rowHandle, combiDiscount, products[0].Default_Markup);
                        gridView1.SetRowCellValue(rowHandle, combiUOM, products[0].Sales_UOM);
                        // Setting combiPDB to true flags that the row's data came from a matched
                        // product record.
                        gridView1.SetRowCellValue(rowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(products[0].Product_Code, products[0].Issue_Level));
                        gridView1.SetRowCellValue(rowHandle, combiPDB, true);
                    }
                    else if (products.Count > 1)
                    {
                        // Several matches usually mean the code exists at more than one issue
                        // level. The dialog is pre-filtered with "product_code:" and the code so
                        // the user can pick one.
                        frmSearchRalvimexProducts searchRalvimexProducts = new frmSearchRalvimexProducts("");
                        searchRalvimexProducts.SetInitialSearchText("product_code:" + (gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode)).ToString());
                        searchRalvimexProducts.ShowDialog();
                        // An empty Product_Key means the dialog closed without a choice, and the
                        // row is left untouched.
                        if (searchRalvimexProducts.Product_Key != "")
                        {
                            tblProducts selectedProduct = session.GetObjectByKey<tblProducts>(searchRalvimexProducts.Product_Key);
                            if (selectedProduct != null)
                            {
                                gridView1.SetRowCellValue(rowHandle, combiIssueLevel, selectedProduct.Issue_Level);
                                gridView1.SetRowCellValue(rowHandle, combiDescription, selectedProduct.Full_Description);
                                // In this branch the unit cost is the selected product's
                                // Sales_Price whatever the row's work centre is.
                                gridView1.SetRowCellValue(rowHandle, combiUnitCost, selectedProduct.Sales_Price);
                                gridView1.SetRowCellValue(rowHandle, combiDiscount, selectedProduct.Default_Markup);
                                gridView1.SetRowCellValue(rowHandle, combiUOM, selectedProduct.Sales_UOM);
                                gridView1.SetRowCellValue(rowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(selectedProduct.Product_Code, selectedProduct.Issue_Level));
                                gridView1.SetRowCellValue(rowHandle, combiPDB, true);
                            }
                        }
                    }
                    else
                    {
                        // With no match, the PDB flag is cleared on the grid's focused row.
                        gridView1.SetFocusedRowCellValue(combiPDB, false);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes one row's Total_Cost. Purchased lines (Routing is DBNull or false) price unit
        /// cost times quantity times the manufacturing quantity, then add fixed costs, each marked
        /// up, with the minimum order value as a floor. Routing lines price minutes at an hourly
        /// rate, and also set Total_Hours and Quoted_Estimated.
        /// </summary>
        private void calcCombiTotals(DataRow row)
        {
            if (row["Routing"] == DBNull.Value || !Convert.ToBoolean(row["Routing"]))
            {
                // A purchased line is totalled only when both cost and quantity are present.
                // Otherwise its Total_Cost keeps whatever value it had.
                if (row["Cost_Price"] != DBNull.Value && row["Req_Product_Qty"] != DBNull.Value)
                {
                    double temp = 0.0;
                    double unitCost = 0.0;
                    double setCost = 0.0;
                    double other = 0.0;
                    double carriage = 0.0;
                    double reqQty = 0.0;
                    double markUp = 0.0;
                    double man = 0.0;
                    double moq = 0.0;
                    // The manufacturing quantity multiplies only the unit-cost part. If txtManQty
                    // does not parse, that part becomes 0 and only the fixed costs remain.
                    double.TryParse(txtManQty.Text, out man);
                    double.TryParse(row["Req_Product_Qty"].ToString(), out reqQty);

                    int bomId = 0;
                    // The ID has to parse as an integer, so an unsaved MFR row (DBNull ID, which
                    // parses from "") keeps its entered Cost_Price.
                    if (row["Work_Centre"].ToString() == "MFR" && int.TryParse(row["ID"].ToString(), out bomId))
                    {
                        // For saved MFR lines the unit cost is re-derived from the sub-BOM before the
                        // other fields are read. The sub-BOM total for the full quantity (per-line
                        // qty times quote qty) is divided back to a per-unit price, which then
                        // goes through the same mark-up formula below. If that quantity is 0, the
                        // per-unit price is set to 0.
                        double temps = reqQty * quoteDetail.Qty;
                        // Example: reqQty 2 and quote qty 50 give temps 100. A sub-BOM total of
                        // 400 then becomes a Cost_Price of 4.
                        Double outs = getCalculatedSubBOMUnitPrice(bomId, temps);
                        row["Cost_Price"] = temps != 0.0 ? outs / temps : 0.0;
                    }
                    double.TryParse(row["Carriage_Price"].ToString(), out carriage);
                    double.TryParse(row["Set_Batch_Cost"].ToString(), out setCost);
                    double.TryParse(row["Cost_Price"].ToString(), out unitCost);
                    double.TryParse(row["Other_Costs"].ToString(), out other);
                    double.TryParse(row["Percent_Mark_Up"].ToString(), out markUp);
                    double.TryParse(row["Minimum_Order_Value"].ToString(), out moq);
                    // Total_Size is refreshed only for rows with a positive UOM length. For
                    // example, a component length of 1.5 and a manufacturing quantity of 40 give
                    // 60.
                    if (row[UOM_Length.FieldName] != DBNull.Value && Convert.ToDouble(row[UOM_Length.FieldName]) > 0.0)
                    {
                        double ro = 0.0;
                        double.TryParse(row[RO_Qty.FieldName].ToString(), out ro);
                        double cl = 0.0;
                        double.TryParse(row[Component_Length.FieldName].ToString(), out cl);
                        row["Total_Size"] = cl * man;
                    }
                    // Mark-up is a percentage applied to each part. Example: unit 10, qty 2,
                    // mark-up 20, man 5, set 50, carriage 10, other 0. That gives (20 + 4) × 5 =
                    // 120, plus set 50 + 10 = 60, plus carriage 10 + 2 = 12, for 192.
                    temp = ((unitCost * reqQty) + ((unitCost / 100.0) * markUp * reqQty)) * man + other + ((other / 100.0) * markUp) + setCost + ((setCost / 100.0) * markUp) + (carriage + (carriage / 100.0) * markUp);
                    // The minimum order value is a floor. In the example above, a minimum of 250
                    // would make Total_Cost 250 instead of 192.
                    if (temp < moq)
                    {
                        row["Total_Cost"] = moq;
                    }
                    else
                    {
                        row["Total_Cost"] = temp;
                    }
                }
            }
            else
            {
                // Routings
                double temp = 0.0;
                // Programming and setup minutes are charged once, while run minutes are charged
                // per manufactured unit.
                double prog = 0.0;
                double set = 0.0;
                double run = 0.0;
                double rate = 0.0;
                double man = 0.0;
                double.TryParse(txtManQty.Text, out man);
                double.TryParse(row["Hourly_Rate"].ToString(), out rate);
                // Converts the hourly rate to a per-minute rate. For example, 30 per hour becomes
                // 0.5 per minute.
                rate = rate / 60.0;
                double.TryParse(row["Prog_Minutes"].ToString(), out prog);
                double.TryParse(row["Set_Minutes"].ToString(), out set);
                double.TryParse(row["Run_Minutes"].ToString(), out run);
                // Example: prog 20, set 40, run 3, man 10 at 0.5 per minute gives (60 × 0.5) + (3
                // × 0.5 × 10) = 30 + 15 = 45.
                temp = ((prog + set) * rate) + ((run * rate) * man);
                // Hours use the same minutes. In the example, (20 + 40 + 30) / 60 = 1.5, rounded
                // to two places.
                double total = (prog + set + (run * man)) / 60.0;
                row["Total_Hours"] = Math.Round(total, 2);
                row["Total_Cost"] = temp;
                // A routing line counts as estimated only when its cost is non-zero, so a rate or
                // time of 0 marks it as not estimated.
                if (temp == 0) { row["Quoted_Estimated"] = false; } else { row["Quoted_Estimated"] = true; };
            }
        }

        /// <summary>
        /// Sums the columns over every row of dtCombi, purchased and routing alike, skipping DBNull
        /// cells. Each total is written with "N2" formatting, which gives two decimals and culture
        /// group separators. It reads the Total_Cost already stored on each row, so calcCombiTotals
        /// must run on changed rows first.
        /// </summary>
        private void calcCombiTotalTotals()
        {
            double cost = 0.0;
            double prog = 0.0;
            double set = 0.0;
            double run = 0.0;
            double hrs = 0.0;
            double setbatch = 0.0;
            double carr = 0.0;
            double cogs = 0.0;
            foreach (DataRow tempRow in dtCombi.Rows)
            {
                if (tempRow["Total_Cost"] != DBNull.Value)
                {
                    cost = cost + Convert.ToDouble(tempRow["Total_Cost"]);
                }
                if (tempRow["Prog_Minutes"] != DBNull.Value)
                {
                    prog = prog + Convert.ToDouble(tempRow["Prog_Minutes"]);
                }
                if (tempRow["Set_Minutes"] != DBNull.Value)
                {
                    set = set + Convert.ToDouble(tempRow["Set_Minutes"]);
                }
                if (tempRow["Run_Minutes"] != DBNull.Value)
                {
                    run = run + Convert.ToDouble(tempRow["Run_Minutes"]);
                }
                if (tempRow["Total_Hours"] != DBNull.Value)
                {
                    hrs = hrs + Convert.ToDouble(tempRow["Total_Hours"]);
                }
                if (tempRow["Set_Batch_Cost"] != DBNull.Value)
                {
                    setbatch = setbatch + Convert.ToDouble(tempRow["Set_Batch_Cost"]);
                }
                if (tempRow["Carriage_Price"] != DBNull.Value)
                {
                    carr = carr + Convert.ToDouble(tempRow["Carriage_Price"]);
                }
                if (tempRow["Cost_Price"] != DBNull.Value)
                {
                    // The unit cost total is a plain sum of Cost_Price per row, not weighted by
                    // any quantity.
                    cogs = cogs + Convert.ToDouble(tempRow["Cost_Price"]);
                }
            }
            txtCombiTotal.Text = cost.ToString("N2");
            txtCombiProgMinsTotal.Text = prog.ToString("N2");
            txtCombiRunMinsTotal.Text = run.ToString("N2");
            txtCombiSetMinsTotal.Text = set.ToString("N2");
            txtCombiTotalHoursTotal.Text = hrs.ToString("N2");
            txtCombiSetBatchTotal.Text = setbatch.ToString("N2");
            txtCombiCariageTotal.Text = carr.ToString("N2");
            txtCombiUnitCostTotal.Text = cogs.ToString("N2");
        }
        #endregion

        /// <summary>
        /// Raises purchase enquiries for the ticked rows after the user confirms. Routing rows are
        /// skipped. A purchased row is skipped when it has no supplier, or when it is a sub-level
        /// line with alternatives for its stage. Every row that is raised gets an enquiry item and
        /// batch quantities, has PEIN and PE_ID written back, and is saved through saveLineItem.
        /// </summary>
        private void btnCombiRaisePE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Raise Purchase Enquiries for selected items?", "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bool skip = false;
                foreach (DataRow tempRow in dtCombi.Rows)
                {
                    skip = false;
                    // Only ticked rows are processed. The tick is cleared further down for each of
                    // them, whether or not an enquiry was raised.
                    if (tempRow["Selected"] != DBNull.Value && Convert.ToBoolean(tempRow["Selected"]))
                    {
                        if (tempRow["Routing"] == DBNull.Value || !Convert.ToBoolean(tempRow["Routing"]))
                        {
                            // A DBNull Supplier_ID is caught by the empty-string test, because
                            // DBNull's ToString() is empty.
                            if (tempRow["Supplier_ID"] == null || tempRow["Supplier_ID"].ToString() == "")
                            {
                                MessageBox.Show("No supplier is selected for stage " + tempRow["Stage"].ToString() + "." + Environment.NewLine + "Purchase Enquiry will not be raised for this line!");
                                skip = true;
                            }
                            int altCount = 0;
                            try
                            {
                                int stageNo = 0;
                                int.TryParse(tempRow["Stage"].ToString(), out stageNo);
                                // Counts alternative BOM lines for this detail, sub level and
                                // stage. Any exception is swallowed, which leaves the count at 0.
                                altCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID + " AND Sub_Level = '" + subLevel + "' AND Routing_Stage = " + stageNo.ToString() + " AND Alternative = 1");
                            }
                            catch
                            {
                            }
                            // Alternatives block raising only on sub-level estimates. Those lines
                            // have to go through the Alternatives popup instead.
                            if (altCount > 0 && subLevel)
                            {
                                MessageBox.Show("Alternatives exist for stage " + tempRow["Stage"].ToString() + "." + Environment.NewLine + "As this ia a sub level routing, a Purchase Enquiry will not be raised for this line. " + Environment.NewLine + "Please use the Alternatives popup to raise Purchase Enquireies for this line.");
                                skip = true;
                            }
                            if (!skip)
                            {
                                // Each raised row uses its own session, which is disposed after
                                // the row is finished.
                                Session session = new Session();
                                session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                                int supplier = 0;
                                int.TryParse(tempRow["Supplier_ID"].ToString(), out supplier);
                                // The dialog's selection is read as: 0 means cancelled, -1 means
                                // create a new enquiry, and any other value is the ID of an
                                // existing enquiry to add to.
                                NORNEREN.frmQuoting.frmSelectPurchaseEnquiry selectPurchaseEnquiry = new NORNEREN.frmQuoting.frmSelectPurchaseEnquiry(supplier, tempRow["Supplier"].ToString());
                                selectPurchaseEnquiry.ShowDialog();
                                if (selectPurchaseEnquiry.selection != 0)
                                {
                                    int peID = 0;
                                    if (selectPurchaseEnquiry.selection == -1)
                                    {
                                        // new PE
                                        tblPurchaseEnquiryHeaders newPEheader = new tblPurchaseEnquiryHeaders();
                                        // A new header is dated today, credited to the logged-in
                                        // user, and given fixed transport defaults.
                                        newPEheader.PE_Date = DateTime.Now.Date;
                                        newPEheader.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                        newPEheader.Transport_Method_In = "Supplier";
                                        newPEheader.Transport_Method_Out = "N/A";
                                        // default TOP message
                                        tblGlobalSettings defaulttop = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");
                                        if (defaulttop != null)
                                        {
                                            newPEheader.Header_Notes = defaulttop.StringValue;
                                        }
                                        //default BOTTOM message
                                        tblGlobalSettings defaultbottom = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");
                                        if (defaultbottom != null)
                                        {
                                            newPEheader.Footer_Notes = defaultbottom.StringValue;
                                        }
                                        // The header is saved first because its generated PE_ID is
                                        // needed for the supplier link and the enquiry item.
                                        newPEheader.Save();
                                        peID = newPEheader.PE_ID;
                                        // A supplier link is added only for a non-zero supplier.
                                        // It takes the company's main contact when the company is
                                        // found.
                                        if (supplier != 0)
                                        {
                                            tblPurchaseEnquirySuppliers newPESupplier = new tblPurchaseEnquirySuppliers();
                                            newPESupplier.PE_ID = peID;
                                            newPESupplier.Company = supplier;
                                            tblCompanies comp = session.GetObjectByKey<tblCompanies>(supplier);
                                            if (comp != null)
                                            {
                                                newPESupplier.Contact_No = comp.Main_Contact;
                                            }
                                            newPESupplier.Save();
                                        }
                                    }
                                    else
                                    {
                                        // in existing PE
                                        peID = selectPurchaseEnquiry.selection;
                                    }
                                    if (peID != 0)
                                    {
                                        // Item numbers continue from the highest existing Item_No
                                        // in the enquiry. For example, items 1, 2 and 5 give 6,
                                        // and an empty enquiry starts at 1.
                                        int item = 1;
                                        #region checking item no.
                                        XPCollection<tblPurchaseEnquiryDetails> checkItem = new XPCollection<tblPurchaseEnquiryDetails>(session);
                                        checkItem.CriteriaString = "PE_ID = " + peID.ToString();
                                        checkItem.Sorting.Add(new SortProperty("Item_No", SortingDirection.Descending));
                                        using (checkItem)
                                        {
                                            checkItem.Load();
                                            if (checkItem.Count > 0)
                                            {
                                                //next in line!
                                                item = checkItem[0].Item_No + 1;
                                            }
                                        }
                                        #endregion
                                        tblPurchaseEnquiryDetails newPEItem = new tblPurchaseEnquiryDetails();
                                        newPEItem.PE_ID = peID;
                                        newPEItem.Item_No = item;
                                        if (tempRow["Description"] != null) { newPEItem.Description = tempRow["Description"].ToString(); }
                                        tblWorkCentres workCentre = session.GetObjectByKey<tblWorkCentres>(tempRow["Work_Centre"].ToString());
                                        if (workCentre != null && workCentre.Include_Product_Code_On_Orders == true)
                                        {
                                            if (!subLevel)
                                            {
                                                if (txtIssueLevel.Text != "")
                                                {
                                                    newPEItem.Description = tempRow["Description"].ToString();
                                                }
                                                else
                                                {
                                                    newPEItem.Description = tempRow["Description"].ToString();
                                                }
                                            }
                                            else
                                            {
                                                if (txtSubLevelIssueLevel.Text != "")
                                                {
                                                    newPEItem.Description = tempRow["Description"].ToString();
                                                }
                                                else
                                                {
                                                    newPEItem.Description = tempRow["Description"].ToString();
                                                }
                                            }
                                        }
                                        if (tempRow["Req_Product_Code"] != null) { newPEItem.Product_Code = tempRow["Req_Product_Code"].ToString(); }
                                        if (tempRow["Issue_Level"] != null) { newPEItem.Issue_Level = tempRow["Issue_Level"].ToString(); }
                                        if (tempRow["Notes"] != null) { newPEItem.Internal_Notes= tempRow["Notes"].ToString(); }
                                        if (tempRow["External_Notes"] != null) { newPEItem.External_Notes= tempRow["External_Notes"].ToString(); }
                                        // The item keeps a link back to its estimation BOM line,
                                        // the sub-level flag and the quote detail, so it can be
                                        // traced to this estimate.
                                        Int32 estimationBomId = 0;
                                        Int32.TryParse(tempRow["ID"].ToString(), out estimationBomId);
                                        newPEItem.Estimation_BOM_ID = estimationBomId;
                                        newPEItem.Sub_Level = subLevel;
                                        newPEItem.Estimation_Detail_ID = detailID;
                                        bool cofcRequired = false;
                                        bool cofaRequired = false;
                                        bool testingRequired = false;
                                        bool cofcMPRequired = false;
                                        // Certificate and testing requirements are copied from the
                                        // row. Anything that is not "True" or "False" counts as
                                        // not required.
                                        bool.TryParse(tempRow["CofC"].ToString(), out cofcRequired);
                                        bool.TryParse(tempRow["CofA"].ToString(), out cofaRequired);
                                        bool.TryParse(tempRow["Testing"].ToString(), out testingRequired);
                                        bool.TryParse(tempRow["CofCMP"].ToString(), out cofcMPRequired);
                                        newPEItem.C_of_C_Required = cofcRequired;
                                        newPEItem.C_of_A_Required = cofaRequired;
                                        newPEItem.Testing_Required = testingRequired;
                                        newPEItem.C_of_C_MP_Required = cofcMPRequired;
                                        newPEItem.Save();
                                        // create batches
                                        if (checkBatchQtyExists())
                                        {
                                            System.Data.DataTable dt = new System.Data.DataTable();
                                            Common.fillDataTable(dt, "SELECT Batch_Qty FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + quoteDetail.Detail_ID.ToString() + " ORDER BY Batch_Qty ASC");
                                            foreach (DataRow batchRow in dt.Rows)
                                            {
                                                tblPurchaseEnquiryBatchEnquiries newPEBatch = new tblPurchaseEnquiryBatchEnquiries();
                                                newPEBatch.PE_Detail_ID = newPEItem.Detail_ID;
                                                double qtyin = 0.0;
                                                double.TryParse(tempRow["Req_Product_Qty"].ToString(), out qtyin);
                                                double batchqty = 0.0;
                                                double.TryParse(batchRow["Batch_Qty"].ToString(), out batchqty);
                                                newPEBatch.Batch_Qty = qtyin * batchqty;
                                                newPEBatch.Save();
                                            }
                                        }
                                        else
                                        {
                                            // create single qty batch
                                            tblPurchaseEnquiryBatchEnquiries newPEBatch = new tblPurchaseEnquiryBatchEnquiries();
                                            newPEBatch.PE_Detail_ID = newPEItem.Detail_ID;
                                            double qtyin = 0.0;
                                            double.TryParse(tempRow["Req_Product_Qty"].ToString(), out qtyin);
                                            double manqty = 0.0;
                                            double.TryParse(txtManQty.Text, out manqty);
                                            newPEBatch.Batch_Qty = qtyin * manqty;
                                            if (tempRow["combiMFROrderQty"] != DBNull.Value && Convert.ToDouble(tempRow["combiMFROrderQty"]) > 0.0)
                                            {
                                                double combiqty = 0.0;
                                                double.TryParse(tempRow["combiMFROrderQty"].ToString(), out combiqty);
                                                newPEBatch.Batch_Qty = combiqty;
                                            }
                                            newPEBatch.Save();
                                        }

                                        // PEIN is written as "peID/item", for example "812/3",
                                        // together with PE_ID. saveLineItem then persists the row
                                        // against the current detail.
                                        tempRow["PEIN"] = peID + "/" + newPEItem.Item_No;
                                        tempRow["PE_ID"] = peID;
                                        saveLineItem(tempRow, detailID);

                                    }
                                }
                                // The per-row session is released before the next selected row is
                                // processed.
                                session.Dispose();
                            }
                        }
                        // Clearing the tick means the next run will not raise the same rows again,
                        // including rows that were skipped or cancelled.
                        tempRow["Selected"] = false;
                    }
                }
                // This confirmation is shown once after the loop, however many enquiries were
                // actually raised.
                MessageBox.Show("Done.");
            }
        }

    }

}

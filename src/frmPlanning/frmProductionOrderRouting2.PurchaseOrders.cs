/*
 * Raises purchase orders from the selected material lines of a production order's combined routing
 * and BOM grid (dtCombi), shows attachment counts on those lines, lays out the grid's totals boxes
 * and handles Shift+Delete row removal. For each selected non-routing row, the click handler
 * validates the row, lets the user pick an existing supplier order or start a new one on hold,
 * then adds a detail line or tops up a matching one. It can also add lines for set/batch cost,
 * other costs and a shared carriage line. It then writes the order reference back into the row's
 * PO_ID and POIN columns, calls saveBOMLineItem and records required deliveries. Database work
 * mostly goes through Session.DefaultSession; the duplicate-line check opens its own short-lived
 * session.
 */
namespace NORNEREN.frmPlanning
{
    using NORNEREN.frmPurchasing.PurchasingHelpers;
    using NORNEREN.Common_Code;
    using NORNEREN.CommonCode;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Xpo;
    using Database_Objects;
    using System.Windows.Forms;
    using System.Data;
    using System;
    
    public partial class frmProductionOrderRouting2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles each selected row in turn. A per-row validation failure either sets stopProcess,
        /// which skips only that row, or returns, which ends the whole handler so later selected
        /// rows are not raised either. Each row that passes makes one pass through: choose order,
        /// build or consolidate the line, add extra-cost lines, write POIN, add deliveries.
        /// </summary>
        private void btnRaiseCombiPO_Click(object sender, System.EventArgs e)
        {
            // Reset at the top of each loop pass, so a rejection of one row does not carry over to
            // the next.
            bool stopProcess = false;
            this.dtCombi.DefaultView.Sort = "Stage ASC";
            // The filter compares the Selected column with true, so rows where it is false or null
            // are not returned.
            DataRow[] selected_rows = this.dtCombi.Select("Selected = True");
            if ((selected_rows.Length == 0))
            {
                MessageBox.Show("No Lines Selected!");
                return;
            }
            foreach (DataRow row in selected_rows)
            {
                stopProcess = false;
                // Only ticked rows whose Routing flag is false are processed; routing operations
                // never produce purchase lines here.
                if (((row["Selected"] != System.DBNull.Value) 
                            && (System.Convert.ToBoolean(row["Selected"]) && !System.Convert.ToBoolean(row["Routing"]))))
                {
                    // The BOM record matching the row's ID, used at the end as the target for the
                    // required-delivery entries.
                    tblProductionOrderRoutingBOMs pbom = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>((int)row["ID"]);
                    // A non-empty POIN means the row already holds a PO/item reference. Answering
                    // No only marks the row to be skipped; the checks below still run and may show
                    // their own messages.
                    if ((((row["POIN"].ToString() != "") 
                                && (MessageBox.Show(("A purchase order has already been raised for Stage/Op " 
                                                + (row["Stage"].ToString() + ". Do you want to raise it again?")), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))))
                    {
                        stopProcess = true;
                    }
                    // A missing or false PDB flag only triggers an information message; it never
                    // stops the order from being raised.
                    if (((row["PDB"] == System.DBNull.Value) 
                                || !System.Convert.ToBoolean(row["PDB"])))
                    {
                        // Codes of zero or one character are not reported, so blank product codes
                        // stay silent.
                        if ((row["Req_Product_Code"].ToString().Length > 1))
                        {
                            MessageBox.Show((("INFO: Product code " 
                                            + (row["Req_Product_Code"]?.ToString() + " is not in the database. A purchase order will still be raised, but it is recommended you add this product to the database before the order is received."))));
                        }
                    }
                    // A blank nominal ID blocks this row, because every line created below takes
                    // its Nominal_ID from combiNominalID.
                    if ((row["combiNominalID"].ToString() == ""))
                    {
                        stopProcess = true;
                        MessageBox.Show(("Please make sure  Stage/Op " 
                                        + (row["Stage"].ToString() + " has a Nominal ID set.")));
                    }
                    if ((System.Convert.ToDouble(row["Req_Product_Qty"]) == 0.0D))
                    {
                        stopProcess = true;
                        MessageBox.Show(("Please make sure  Stage/Op " 
                                        + (row["Stage"].ToString() + " has Qty set.")));
                    }
                    // Bar-type rows must carry a positive length. When the length is missing or
                    // zero, the return leaves the handler entirely, not just this row.
                    if ((row[Product_Type_Abb.FieldName].ToString() == "Bar"))
                    {
                        if (((row[UOM_Length.FieldName] == System.DBNull.Value) 
                                    || (System.Convert.ToDouble(row[UOM_Length.FieldName]) == 0.0D)))
                        {
                            MessageBox.Show(("Please make sure  Stage/Op " 
                                            + (row["Stage"].ToString() + " has a RM Length and CL set.")));
                            stopProcess = true;
                            return;
                        }
                    }
                    // A positive UOM length switches the row to length-based ordering, in which
                    // the user-entered MFR order quantity replaces the calculated quantity. A
                    // value that fails to parse becomes 0 and is treated as missing, which also
                    // ends the handler.
                    if (((row[UOM_Length.FieldName] != System.DBNull.Value) 
                                && (System.Convert.ToDouble(row[UOM_Length.FieldName]) > 0.0D)))
                    {
                        double mFROrderQty;
                        double.TryParse(row["combiMFROrderQty"].ToString(), out mFROrderQty);
                        if ((mFROrderQty == 0.0D))
                        {
                            MessageBox.Show(("Please make sure  Stage/Op " 
                                            + (row["Stage"].ToString() + " - Green columns are in use, but no MFR Order Qty is specified!")));
                            stopProcess = true;
                            return;
                        }
                    }
                    // Only rows that passed every check and were not declined at the POIN prompt
                    // get this far.
                    if ((stopProcess == false))
                    {
                        int supplierId = 0;
                        // A supplier ID that does not parse leaves 0, which is passed on to the
                        // selection dialog and to Company_No on a new header.
                        int.TryParse(row["Supplier_ID"].ToString(), out supplierId);
                        object existingPurchaseOrderNo = null;
                        try
                        {
                            frmPurchasing.PurchasingHelpers.frmSelectNewPurchaseOrder selectForm = new frmPurchasing.PurchasingHelpers.frmSelectNewPurchaseOrder(supplierId);
                            selectForm.ShowDialog();
                            // The dialog reports its result in selection. A positive value is an
                            // existing PO number to append to, -1 asks for a new order, and any
                            // other value (such as 0) cancels.
                            if ((selectForm.selection > 0))
                            {
                                existingPurchaseOrderNo = selectForm.selection;
                            }
                            else
                            {
                                if ((selectForm.selection == -1))
                                {
                                    existingPurchaseOrderNo = null;
                                }
                                else
                                {
                                    stopProcess = true;
                                }
                            }
                        }
                        catch
                        {
                        }
                        // A cancelled selection returns from the handler, so remaining selected
                        // rows are left unprocessed.
                        if ((stopProcess == true))
                        {
                            return;
                        }
                        tblPurchaseOrderHeaders header;
                        // Holds the highest Item_No already on the order, or 0 for a new order.
                        // New line numbers are built from this value + 1, and POIN uses the same
                        // value.
                        object maxLineNoResult = 0;
                        if ((existingPurchaseOrderNo != null))
                        {
                            header = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderHeaders>((int)existingPurchaseOrderNo);
                            // Only the top item number is read; with no existing detail lines
                            // ExecuteScalar gives null, which is reset to 0 so the first new line
                            // becomes item 1.
                            maxLineNoResult = Session.DefaultSession.ExecuteScalar(("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " 
                                            + (existingPurchaseOrderNo.ToString() + " ORDER BY Item_No DESC")));
                            if ((maxLineNoResult == null))
                            {
                                maxLineNoResult = 0;
                            }
                        }
                        else
                        {
                            // A new order gets fixed defaults: conversion rate 1.0, GBP, the
                            // current user as contact and the current time as order date. Delivery
                            // address and external notes come from global settings only when those
                            // settings exist.
                            header = new tblPurchaseOrderHeaders();
                            header.Company_No = supplierId;
                            header.Our_Contact_No = System.Convert.ToInt32(frmShell.User_ID);
                            header.Purchase_Order_Date = System.DateTime.Now;
                            header.Conversion_Rate = 1.0;
                            header.Currency = "GBP";
                            header.Transport_Method_Out = "N/A";
                            header.Transport_Method_In = "Supplier";
                            tblGlobalSettings addressSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Address");
                            if ((addressSetting != null))
                            {
                                header.Delivery_Address = addressSetting.StringValue;
                            }
                            tblGlobalSettings notesSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_External_Purchasing_Notes");
                            if ((notesSetting != null))
                            {
                                header.External_Notes = notesSetting.StringValue;
                            }
                            // New orders start on hold. The header is saved here so that PO_ID
                            // exists before detail lines and the duplicate check refer to it.
                            header.Purchase_Order_On_Hold = true;
                            header.Save();
                        }
                        // Raise New Line
                        string lineDesc = "";
                        // Lines for the SCP and SCM work centres are described as material for the
                        // manufactured part, e.g. "Bracket - MAT'L - 6082 plate". Other work
                        // centres use the row description alone. If Description is null, lineDesc
                        // stays empty.
                        if (((row["Work_Centre"].ToString() == "SCP") 
                                    || (row["Work_Centre"].ToString() == "SCM")))
                        {
                            if ((row["Description"] != System.DBNull.Value))
                            {
                                lineDesc = ((this.txtDescription.Text + " - MAT\'L - ") 
                                            + row["Description"].ToString());
                            }
                        }
                        else
                        {
                            if ((row["Description"] != System.DBNull.Value))
                            {
                                lineDesc = row["Description"].ToString();
                            }
                        }
                        bool addLine = true;
                        double quantity = 0.0D;
                        double reqProdQty = 0.0D;
                        // reqProdQty is the per-unit requirement and prodQty the manufacturing
                        // quantity from txtManQty; unparsable text gives 0. Example: 2.5 per unit
                        // × 40 gives an order quantity of 100.
                        double.TryParse(row["Req_Product_Qty"].ToString(), out reqProdQty);
                        double prodQty = 0.0D;
                        double.TryParse(this.txtManQty.Text, out prodQty);
                        quantity = (reqProdQty * prodQty);
                        if (((row[UOM_Length.FieldName] != System.DBNull.Value) 
                                    && (System.Convert.ToDouble(row[UOM_Length.FieldName]) > 0.0D)))
                        {
                            // Qty is up to the user on bars.
                            double.TryParse(row["combiMFROrderQty"].ToString(), out quantity);
                            // For length-based rows reqProdQty is set equal to the order quantity,
                            // so the shortfall check near the end never fires for them.
                            reqProdQty = quantity;
                        }
                        // check if the line already exists in the purchase order (if this is an additional PO)
                        DevExpress.Xpo.Session session = new DevExpress.Xpo.Session();
                        session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                        object checkPODetailID = null;
                        using (session)
                        {
                            if ((row["Req_Product_Code"].ToString() != ""))
                            {
                                checkPODetailID = session.ExecuteScalar(("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Product_ID =\'" 
                                                + (row["Req_Product_Code"].ToString().Replace("\'", "\'\'").Trim() + ("\' AND  ISNULL(Issue_Level,\'\') = \'" 
                                                + (row["Issue_Level"].ToString().Replace("\'", "\'\'").Trim() + ("\' AND PO_ID = " 
                                                + header.PO_ID.ToString()))))));
                            }
                            else
                            {
                                checkPODetailID = session.ExecuteScalar(("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description =\'" 
                                                + (row["Description"].ToString().Replace("\'", "\'\'").Trim() + ("\' AND PO_ID = " 
                                                + header.PO_ID.ToString()))));
                            }
                        }
                        // When a matching line exists and the user agrees, no new line is added
                        // and the quantity is added to the existing Order_Qty. maxLineNoResult is
                        // set to that line's Item_No minus 1, so the POIN built later points at
                        // the existing item. Example: existing item 3 gives 2, then 2 + 1 = 3.
                        if (((checkPODetailID != null) 
                                    && (((int)(checkPODetailID) != 0) 
                                    && (MessageBox.Show("This purchase order already contains a line for this item, do you want to consolidate these lines together?", "", MessageBoxButtons.YesNo) == DialogResult.Yes))))
                        {
                            addLine = false;
                            tblPurchaseOrderDetails existingPODetails = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(checkPODetailID);
                            maxLineNoResult = existingPODetails.Item_No;
                            maxLineNoResult = ((int)(maxLineNoResult) - 1);
                            Session.DefaultSession.ExecuteNonQuery(("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" 
                                            + (quantity.ToString() + (" WHERE Detail_ID = " 
                                            + checkPODetailID.ToString()))));
                        }
                        int newLineNo = ((int)(maxLineNoResult));
                        newLineNo = (newLineNo + 1);
                        // Written to the row whether a line was added or consolidated.
                        row["PO_ID"] = header.PO_ID;
                        // Declining consolidation still ends up here with addLine true, so a
                        // second line for the same item is created and checkPODetailID is later
                        // replaced with the new line's ID.
                        if ((addLine == true))
                        {
                            tblPurchaseOrderDetails details = new tblPurchaseOrderDetails();
                            details.PO_ID = header.PO_ID;
                            details.Item_No = newLineNo;
                            details.Non_Stock_Part_Description = lineDesc;
                            if ((row["Req_Product_Code"] != System.DBNull.Value))
                            {
                                details.Product_ID = row["Req_Product_Code"].ToString().Trim();
                            }
                            if ((row["Issue_Level"] != System.DBNull.Value))
                            {
                                details.Issue_Level = row["Issue_Level"].ToString().Trim();
                            }
                            if ((row["Rework"] != System.DBNull.Value))
                            {
                                details.Rework = System.Convert.ToBoolean(row["Rework"].ToString());
                            }
                            if ((row["Remake"] != System.DBNull.Value))
                            {
                                details.Remake = System.Convert.ToBoolean(row["Remake"].ToString());
                            }
                            double rowUnitPrice = 0.0D;
                            // The price defaults to Cost_Price. For length-based rows combiRMCost
                            // replaces it, and a value that fails to parse leaves 0.
                            double.TryParse(row["Cost_Price"].ToString(), out rowUnitPrice);
                            if (((row[UOM_Length.FieldName] != System.DBNull.Value) 
                                        && (System.Convert.ToDouble(row[UOM_Length.FieldName]) > 0.0D)))
                            {
                                double.TryParse(row["combiRMCost"].ToString(), out rowUnitPrice);
                            }
                            details.Unit_Price = rowUnitPrice;
                            details.Base_Price = rowUnitPrice;
                            bool cofc = false;
                            bool cofa = false;
                            bool testing = false;
                            // Each flag is parsed from its text. Null, empty or non-boolean text
                            // leaves the flag false.
                            bool.TryParse(row["CofC"].ToString(), out cofc);
                            bool.TryParse(row["CofA"].ToString(), out cofa);
                            bool.TryParse(row["Testing"].ToString(), out testing);
                            details.C_Of_C_Required = cofc;
                            details.C_of_A_Required = cofa;
                            details.Testing_Required = testing;
                            if ((row["Supplier_Part_No"] != System.DBNull.Value))
                            {
                                details.Non_Stock_Part_Number = row["Supplier_Part_No"].ToString();
                            }
                            details.Order_Qty = quantity;
                            // The supplier's defaults are read only when the company record
                            // exists. The VAT code is kept, but the nominal ID set here is
                            // replaced on the next line by the row's own nominal ID.
                            tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(supplierId, true);
                            if ((company != null))
                            {
                                details.VAT_Code = company.Default_Vat_Code;
                                details.Nominal_ID = company.Default_Nominal_Purchase_ID;
                            }
                            details.Nominal_ID = row["combiNominalID"].ToString();
                            // Produces text such as "PRO ID: 57/10 for P123 Iss.B Bracket (By
                            // jsmith on <date> @ <time>)", linking the line back to this
                            // production order and routing stage.
                            details.Internal_Notes = (string.Concat(("PRO ID: " + (this.headerID.ToString()
                            + ("/" + row["Stage"].ToString())))
                            + (" for " + txtPartNo.Text)
                            + (" Iss." + txtIssueLevel.Text)
                            + (" " + txtDescription.Text)
                            + (" (By " + frmShell.Username)
                            + (" on " + DateTime.Now.ToShortDateString())
                            + (" @ " + DateTime.Now.ToShortTimeString()))
                            + ")");
                            // When the work centre asks for product codes on orders, the
                            // description set earlier is rebuilt with the part number and, if one
                            // is entered, the issue level in brackets. SCM and SCP keep the
                            // "MAT'L" form; other work centres put the row description first.
                            tblWorkCentres workCentre = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(row["Work_Centre"].ToString());
                            if (((workCentre != null) && workCentre.Include_Product_Code_On_Orders)) {
                                if (workCentre.WC_Code == "SCM" || workCentre.WC_Code == "SCP") {
                                    if (txtIssueLevel.Text != "")
                                        details.Non_Stock_Part_Description = txtDescription.Text + " - MAT'L - " + row["Description"].ToString() + " (" + txtPartNo.Text + " Iss." + txtIssueLevel.Text + ")";
                                    else
                                        details.Non_Stock_Part_Description = txtDescription.Text + " - MAT'L - " + row["Description"].ToString() + " (" + txtPartNo.Text + ")";
                                } else {
                                    if (txtIssueLevel.Text != "")
                                        details.Non_Stock_Part_Description = row["Description"].ToString() + " - " + txtDescription.Text + " (" + txtPartNo.Text + " Iss." + txtIssueLevel.Text + ")";
                                    else
                                        details.Non_Stock_Part_Description = row["Description"].ToString() + " - " + txtDescription.Text + " (" + txtPartNo.Text + ")";
                                }
                            }
                            details.Order_UOM = row["UOM"].ToString();
                            // Length-based lines store the length and are flagged for individual
                            // stock transactions.
                            if (((row[UOM_Length.FieldName] != System.DBNull.Value) 
                                        && (System.Convert.ToDouble(row[UOM_Length.FieldName]) > 0.0D)))
                            {
                                details.UOM_Length = ((row[UOM_Length.FieldName] != System.DBNull.Value)
                                              ? System.Convert.ToDouble(row[UOM_Length.FieldName])
                                              : 0);
                                details.Individual_Stock_Transactions = true;
                            }
                            // The main line is saved before the extra-cost lines so that its VAT
                            // code can be copied to them, and so that Detail_ID is available for
                            // the delivery entry at the end.
                            details.Save();
                            // A positive set/batch cost adds its own quantity-1 line priced at
                            // that cost on the next item number. That line gets a required
                            // delivery due tomorrow, linked to this works order and, when Stage
                            // parses as an integer, to the routing stage.
                            if ((row["Set_Batch_Cost"] != System.DBNull.Value) && System.Convert.ToDouble(row["Set_Batch_Cost"].ToString()) > 0.0D)
                            {
                                tblPurchaseOrderDetails additionalDetails = new tblPurchaseOrderDetails();
                                additionalDetails.PO_ID = header.PO_ID;
                                newLineNo = (newLineNo + 1);
                                additionalDetails.Item_No = newLineNo;
                                additionalDetails.Non_Stock_Part_Description = (row["Description"].ToString() + " - Set/Batch Cost");
                                double setBatchCost = 0.0D;
                                double.TryParse(row["Set_Batch_Cost"].ToString(), out setBatchCost);
                                additionalDetails.Unit_Price = setBatchCost;
                                additionalDetails.Base_Price = setBatchCost;
                                additionalDetails.Order_Qty = 1.0D;
                                additionalDetails.VAT_Code = details.VAT_Code;
                                additionalDetails.Order_UOM = "Each";
                                additionalDetails.Nominal_ID = row["combiNominalID"].ToString();
                                additionalDetails.Save();
                                tblPurchaseOrderRequiredDeliveries additionalDel = new tblPurchaseOrderRequiredDeliveries();
                                additionalDel.POD_ID = additionalDetails.Detail_ID;
                                additionalDel.Qty = 1.0D;
                                additionalDel.Date_Required = DateTime.Now.AddDays(1).Date;
                                additionalDel.Ordered_For_Personnel_ID = System.Convert.ToInt32(frmShell.User_ID);
                                additionalDel.Works_Order_No = this.headerID;
                                additionalDel.NL_ID = additionalDetails.Nominal_ID;
                                int routingStageInt = 0;
                                if (int.TryParse(row["Stage"].ToString(), out routingStageInt))
                                {
                                    additionalDel.Routing_Stage = routingStageInt;
                                }
                                additionalDel.Save();
                            }
                            // Other costs follow the same pattern as set/batch cost: a separate
                            // quantity-1 "Each" line on the next item number, plus a delivery due
                            // tomorrow tagged with the works order and stage.
                            if (((row["Other_Costs"] != System.DBNull.Value) && (System.Convert.ToDouble(row["Other_Costs"].ToString()) > 0.0D)))
                            {
                                tblPurchaseOrderDetails additionalDetails = new tblPurchaseOrderDetails();
                                additionalDetails.PO_ID = header.PO_ID;
                                newLineNo = (newLineNo + 1);
                                additionalDetails.Item_No = newLineNo;
                                additionalDetails.Non_Stock_Part_Description = (row["Description"].ToString() + " - Other Costs");
                                double otherCost = 0.0D;
                                double.TryParse(row["Other_Costs"].ToString(), out otherCost);
                                additionalDetails.Unit_Price = otherCost;
                                additionalDetails.Base_Price = otherCost;
                                additionalDetails.Order_UOM = "Each";
                                additionalDetails.Order_Qty = 1.0D;
                                additionalDetails.VAT_Code = details.VAT_Code;
                                additionalDetails.Nominal_ID = row["combiNominalID"].ToString();
                                additionalDetails.Save();
                                tblPurchaseOrderRequiredDeliveries additionalDel = new tblPurchaseOrderRequiredDeliveries();
                                additionalDel.POD_ID = additionalDetails.Detail_ID;
                                additionalDel.Qty = 1.0D;
                                additionalDel.Date_Required = DateTime.Now.AddDays(1).Date;
                                additionalDel.Ordered_For_Personnel_ID = System.Convert.ToInt32(frmShell.User_ID);
                                additionalDel.Works_Order_No = this.headerID;
                                additionalDel.NL_ID = additionalDetails.Nominal_ID;
                                int routingStageInt = 0;
                                if (int.TryParse(row["Stage"].ToString(), out routingStageInt))
                                {
                                    additionalDel.Routing_Stage = routingStageInt;
                                }
                                additionalDel.Save();
                            }
                            // Carriage is held on a single line per order, found by its fixed
                            // description. If that line already exists it is reused and its price
                            // is left unchanged. Either way, each row adds another quantity-1
                            // delivery against it.
                            if (((row["Carriage_Price"] != System.DBNull.Value) && (System.Convert.ToDouble(row["Carriage_Price"].ToString()) > 0.0D)))
                            {
                                object carriageOrderDetID = Session.DefaultSession.ExecuteScalar(("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description =\'Carriage - Material/Process etc.\' AND PO_ID = " 
                                                + header.PO_ID.ToString()));
                                tblPurchaseOrderDetails carriageOrderDet;
                                if (((carriageOrderDetID != null) 
                                            && ((int)(carriageOrderDetID) > 0)))
                                {
                                    carriageOrderDet = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(carriageOrderDetID);
                                }
                                else
                                {
                                    carriageOrderDet = new tblPurchaseOrderDetails();
                                    carriageOrderDet.PO_ID = header.PO_ID;
                                    newLineNo = (newLineNo + 1);
                                    carriageOrderDet.Item_No = newLineNo;
                                    carriageOrderDet.Non_Stock_Part_Description = "Carriage - Material/Process etc.";
                                    double carriage = 0.0D;
                                    double.TryParse(row["Carriage_Price"].ToString(), out carriage);
                                    carriageOrderDet.Unit_Price = carriage;
                                    carriageOrderDet.Base_Price = carriage;
                                    carriageOrderDet.Order_Qty = 1.0D;
                                    carriageOrderDet.VAT_Code = details.VAT_Code;
                                    carriageOrderDet.Nominal_ID = row["combiNominalID"].ToString();
                                    carriageOrderDet.Order_UOM = "Each";
                                    // A new carriage line takes the sales nominal of the CAR work
                                    // centre when that query returns a value; otherwise it keeps
                                    // the row's nominal ID.
                                    object carriageNominalIDResult = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Nominal_Sales_ID FROM tblWorkCentres WHERE WC_Code=\'CAR\'");
                                    if ((carriageNominalIDResult != null))
                                    {
                                        carriageOrderDet.Nominal_ID = carriageNominalIDResult.ToString();
                                    }
                                    carriageOrderDet.Save();
                                }
                                tblPurchaseOrderRequiredDeliveries additionalDel = new tblPurchaseOrderRequiredDeliveries();
                                additionalDel.POD_ID = carriageOrderDet.Detail_ID;
                                additionalDel.Qty = 1.0D;
                                additionalDel.Date_Required = DateTime.Now.AddDays(1).Date;
                                additionalDel.Ordered_For_Personnel_ID = System.Convert.ToInt32(frmShell.User_ID);
                                additionalDel.Works_Order_No = this.headerID;
                                additionalDel.NL_ID = carriageOrderDet.Nominal_ID;
                                int routingStageInt = 0;
                                if (int.TryParse(row["Stage"].ToString(), out routingStageInt))
                                {
                                    additionalDel.Routing_Stage = routingStageInt;
                                }
                                additionalDel.Save();
                            }
                            // Points the delivery step below at the main line just created, not at
                            // an extra-cost line or a declined consolidation match.
                            checkPODetailID = details.Detail_ID;
                        }
                        //End New Line
                        // Close PO Line
                        row["POIN"] = (header.PO_ID.ToString() + ("/" + (((int)(maxLineNoResult) + 1)).ToString()));
                        // Called after PO_ID and POIN have been written to the row. POIN has the
                        // form PO_ID/item, e.g. "1234/6", and for a consolidated line it carries
                        // that line's existing item number.
                        saveBOMLineItem(row);
                        // UPDATE REQUIRED DELIVERY
                        frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)(checkPODetailID), quantity, pbom);
                        // Any requirement not covered by the ordered quantity gets a second
                        // delivery for the difference, with pbom.Nominal_ID set to D120 first.
                        // Example: 4 per unit with a manufacturing quantity of 0.5 orders 2 and
                        // adds a delivery of 2. An empty txtManQty orders 0 and adds a delivery of
                        // the full 4.
                        if (quantity < reqProdQty)
                        {
                            pbom.Nominal_ID = "D120";
                            frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)(checkPODetailID), (reqProdQty - quantity), pbom);
                        }
                        MessageBox.Show((row["Description"].ToString() + (" raised to Purchase Order " + header.PO_ID.ToString())));
                        //End Close
                    }
                }
            }
        }
        
        // This method only sets the number of attachments for certain conditions.
        private void getCombiGridAttachmentsCount(System.Data.DataRow row)
        {
            // only for BOMs and products
            if (((row["combiCurrentType"].ToString() == "BOM") && ((row["Req_Product_Code"] != System.DBNull.Value) && (row["Req_Product_Code"].ToString() != ""))))
            {
                // Counts attachments for the row's product code and issue level. Rows that are not
                // BOM rows, or that have no product code, keep whatever combiFiles already holds.
                int filesCount = NORNEREN.CommonCode.Common.getProductsAttachmentsCount(row["Req_Product_Code"].ToString(), row["Issue_Level"].ToString(), false, false);
                if (filesCount != 0)
                {
                    row["combiFiles"] = (filesCount.ToString() ?? "");
                    return;
                }
                row["combiFiles"] = "0";
            }
        }
        
        /// <summary>
        /// Each call pairs a grid column with the textbox that shows its total. combiTotal drives
        /// both txtCombiTotal and txtUnitCost.
        /// </summary>
        private void gridControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiProgMins, txtCombiProgMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiSetMins, txtCombiSetMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiRunMins, txtCombiRunMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiTotalHours, txtCombiTotalHoursTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiSetBatchCost, txtCombiSetBatchTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiCarriage, txtCombiCariageTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiTotal, txtCombiTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiTotal, txtUnitCost);
            // Placed after the helper calls, so the label sits 65 pixels left of wherever
            // txtUnitCost ends up.
            this.lblUnitCost.Left = (this.txtUnitCost.Left - 65);
        }
        
        /// <summary>
        /// Shift+Delete removes the focused row only while the grid is editable and a column has
        /// focus. BOM rows and routing rows are removed from different tables.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.gridView1.OptionsBehavior.Editable && (this.gridView1.FocusedColumn != null))
            {
                if ((e.Shift && (e.KeyCode == Keys.Delete)))
                {
                    // A null or false Routing cell marks a BOM row. Its database record is deleted
                    // only if the row has an ID, and the grid row is removed either way, so
                    // unsaved rows disappear from the grid alone.
                    if (((this.gridView1.GetFocusedRowCellValue(this.combiRouting) == System.DBNull.Value) 
                                || !System.Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.combiRouting))))
                    {
                        if (((this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value) 
                                    && (this.gridView1.GetFocusedRowCellValue(this.combiID).ToString() != "")))
                        {
                            Session.DefaultSession.ExecuteNonQuery(("DELETE FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = " 
                                            + this.gridView1.GetFocusedRowCellValue(this.combiID).ToString()));
                        }
                        this.gridView1.DeleteRow(this.gridView1.FocusedRowHandle);
                    }
                    else
                    {
                        // A routing row with no ID is not removed at all. One with an ID is
                        // removed only when no SFDC entries reference it.
                        if (((this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value) 
                                    && (this.gridView1.GetFocusedRowCellValue(this.combiID).ToString() != "")))
                        {
                            object sfdcCostingResult = Session.DefaultSession.ExecuteScalar(("SELECT COUNT(*) FROM tblSFDCEntries WHERE PRO_Routing_ID = " 
                                            + this.gridView1.GetFocusedRowCellValue(this.combiID).ToString()));
                            if (((sfdcCostingResult != null) 
                                        && ((int)(sfdcCostingResult) > 0)))
                            {
                                System.Windows.Forms.MessageBox.Show("Line has SFDC bookings against it. It can no longer be deleted.");
                                return;
                            }
                            // The database delete runs before the grid row is removed, so the grid
                            // never drops a routing row whose record is still present.
                            Session.DefaultSession.ExecuteNonQuery(("DELETE FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = " 
                                            + this.gridView1.GetFocusedRowCellValue(this.combiID).ToString()));
                            this.gridView1.DeleteRow(this.gridView1.FocusedRowHandle);
                        }
                    }
                }
            }
        }
    }
}

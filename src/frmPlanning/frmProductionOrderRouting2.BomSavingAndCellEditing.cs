/*
 * Handles editing of a production-order routing grid in which each row is either a routing
 * operation or a BOM component, and writes those rows to the database. gridView1_HiddenEditor runs
 * after each cell edit: it logs a history record, may move the row between the routing and BOM
 * tables, recalculates derived values, and then calls saveLineItem. saveBOMLineItem copies a BOM
 * data row onto a persistent object in workSession and writes the new key back into the row. New
 * rows get default values and the next stage number, and are saved straight away as routing rows.
 * isCellReadOnly chooses which columns lock, based on the row's routing flag. The supressEndEdit
 * flag lets one editor-close pass run with no side effects.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.Common_Code;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates or updates one tblProductionOrderRoutingBOMs record from a grid data row and
        /// attaches it to the current header's PRO_ID. Several grid column names differ from the
        /// property they feed; for example, "POIN" feeds PE_IN and "Stage" feeds Routing_Stage.
        /// </summary>
        private void saveBOMLineItem(System.Data.DataRow row)
        {
            tblProductionOrderRoutingBOMs tblProductionOrderRoutingBOM;
            // An ID that is DBNull, "0" or empty means the row has not been stored yet, so a new
            // object is created in workSession rather than fetched by key.
            if (row["ID"] == System.DBNull.Value || row["ID"].ToString() == "0" || row["ID"].ToString() == "")
            {
                tblProductionOrderRoutingBOM = new tblProductionOrderRoutingBOMs(this.workSession);
            }
            else
            {
                // Convert.ToInt32 throws if the ID cell holds non-numeric text. A valid key with
                // no matching record returns null, which leads to the message at the end of this
                // method.
                tblProductionOrderRoutingBOM = this.workSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(System.Convert.ToInt32(row["ID"]));
            }
            // Only a found or newly created object is filled in. For a null object, every
            // assignment is skipped and only the warning is shown.
            if (tblProductionOrderRoutingBOM != null)
            {
                tblProductionOrderRoutingBOM.PRO_ID = this.headerDetail.PRO_ID;
                // Text fields are copied only when the cell is not DBNull, so an existing record
                // keeps its stored value for any text cell the grid left empty.
                if (row["Work_Centre"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Work_Center_ID = row["Work_Centre"].ToString();
                }
                if (row["Req_Product_Code"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Req_Product_Code = row["Req_Product_Code"].ToString();
                }
                if (row["Issue_Level"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Issue_Level = row["Issue_Level"].ToString();
                }
                if (row["Description"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Req_Product_Description = row["Description"].ToString();
                }
                // Numeric fields all follow one pattern: reset the temporary to 0, then TryParse
                // the cell's text. A DBNull cell gives "" and text that fails to parse leaves 0,
                // so the property is always overwritten, unlike the text fields. For example, a
                // Req_Product_Qty cell of "2.5" stores 2.5, and an empty one stores 0.
                int parsedInt = 0;
                double parsedDouble = 0.0;
                double.TryParse(row["Req_Product_Qty"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Req_Product_Qty = parsedDouble;
                if (row["UOM"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.UOM = row["UOM"].ToString();
                }
                parsedDouble = 0.0;
                double.TryParse(row["UOM_Length"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.UOM_Length = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Component_Length"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Component_Length = parsedDouble;
                if (row["Notes"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Notes = row["Notes"].ToString();
                }
                if (row["External_Notes"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.External_Notes = row["External_Notes"].ToString();
                }
                if (row["combiNominalID"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Nominal_ID = row["combiNominalID"].ToString();
                }
                if (row["POIN"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.PE_IN = row["POIN"].ToString();
                }
                parsedInt = 0;
                int.TryParse(row["PO_ID"].ToString(), out parsedInt);
                tblProductionOrderRoutingBOM.PE_ID = parsedInt;
                parsedInt = 0;
                int.TryParse(row["Stage"].ToString(), out parsedInt);
                tblProductionOrderRoutingBOM.Routing_Stage = parsedInt;
                parsedDouble = 0.0;
                double.TryParse(row["Set_Batch_Cost"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Set_Batch_Cost = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Other_Costs"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Other_Costs = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Cost_Price"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Cost_Price = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Carriage_Price"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Carriage_Price = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Percent_Mark_Up"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Percent_Mark_Up = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Days"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Days = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["Minimum_Order_Value"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.Minimum_Order_Value = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["combiRMCost"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.RM_Cost = parsedDouble;
                parsedDouble = 0.0;
                double.TryParse(row["combiMFROrderQty"].ToString(), out parsedDouble);
                tblProductionOrderRoutingBOM.MFR_Order_Qty = parsedDouble;
                // bool.TryParse accepts "True" or "False" in any case, which is how a boolean
                // DataRow cell prints. A DBNull cell gives "" and stores false.
                bool parsedFlag = false;
                bool.TryParse(row["CofC"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.C_of_C = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["CofCMP"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.C_of_C_MP = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Complete"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.Complete = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["CofA"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.C_of_A = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Testing"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.Testing = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Rework"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.RW = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Remake"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.RM = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Run_As_Second_MC"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.Run_As_Second_MC = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["FOC"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.FOC = parsedFlag;
                parsedFlag = false;
                bool.TryParse(row["Include_In_Start_Date_Calculation"].ToString(), out parsedFlag);
                tblProductionOrderRoutingBOM.Include_In_Start_Date_Calculation = parsedFlag;
                // Supplier_ID is stored as 0 when the cell is empty or not a whole number.
                parsedInt = 0;
                int.TryParse(row["Supplier_ID"].ToString(), out parsedInt);
                tblProductionOrderRoutingBOM.Supplier_ID = parsedInt;
                if (row["Supplier_Part_No"] != System.DBNull.Value)
                {
                    tblProductionOrderRoutingBOM.Supplier_Part_No = row["Supplier_Part_No"].ToString();
                }
                // The save is made through workSession, the same session the object was created or
                // fetched in. The object has to belong to that session for the save to apply.
                this.workSession.Save(tblProductionOrderRoutingBOM);
                // The key is written back into the grid row only after the save, so the next save
                // of this row takes the update branch instead of inserting a duplicate.
                row["ID"] = tblProductionOrderRoutingBOM.BOM_ID;
                return;
            }
            // This message is reached only when a non-empty ID found no record in workSession.
            System.Windows.Forms.MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
        }

        /// <summary>
        /// Runs when a cell editor closes, and handles the side effects of that one edit. Every
        /// path through the non-suppressed branch ends in a return, so the flag reset at the bottom
        /// runs only when supressEndEdit was set; the flag therefore skips exactly one editor
        /// close.
        /// </summary>
        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            if (!this.supressEndEdit)
            {
                // If the tracked editingField matches the focused column's caption,
                // oldEditingValue is logged as the previous value. Otherwise the history record is
                // written with a null old value. The routing stage is read from the row to key the
                // record.
                if (this.editingField == this.gridView1.FocusedColumn.Caption)
                {
                    frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", this.headerID, System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiStage)), this.gridView1.FocusedColumn.Caption, this.oldEditingValue, this.gridView1.GetFocusedValue(), "");
                }
                else
                {
                    frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", this.headerID, System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiStage)), this.gridView1.FocusedColumn.Caption, null, this.gridView1.GetFocusedValue(), "");
                }
                // Changing the work centre decides the row's type. A Direct work centre makes the
                // row a routing operation; anything else, including a code with no matching
                // record, makes it a BOM line.
                if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                {
                    // ToString on the cell value throws if the focused row has no work-centre
                    // object, so this lookup assumes the cell was just edited to a value.
                    Database_Objects.tblWorkCentres workCentre = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblWorkCentres>(this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString());
                    bool isDirect = false;
                    if (workCentre != null)
                    {
                        isDirect = workCentre.Direct;
                    }
                    if (isDirect)
                    {
                        this.gridView1.SetFocusedRowCellValue(this.combiRouting, true);
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "BOM")
                        {
                            // To move a stored BOM line to the routing table, the old BOM record
                            // is deleted by its ID first, then ID is set to DBNull, so
                            // saveLineItem inserts a fresh routing record rather than updating a
                            // key from the other table.
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value)
                            {
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = " + System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiID)).ToString());
                                this.gridView1.SetFocusedRowCellValue(this.combiID, System.DBNull.Value);
                                // Calls to adjustRoutingCount are paired: the first argument is
                                // true alongside routing-table changes, and the second is true
                                // alongside deletions. Each type switch therefore makes one
                                // removal call and one addition call.
                                Common_Code.Diagnostics.adjustRoutingCount(false, true);
                            }
                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "Routing");
                            // This save stores the row under its new type. The same row is saved
                            // again by saveLineItem after the per-column handling below.
                            this.saveLineItem(this.gridView1.GetFocusedDataRow());
                            Common_Code.Diagnostics.adjustRoutingCount(true, false);
                        }
                    }
                    else
                    {
                        this.gridView1.SetFocusedRowCellValue(this.combiRouting, false);
                        if (workCentre != null)
                        {
                            // A non-direct work centre supplies its Lead_Time as the row's Days
                            // value before the row is turned into a BOM line.
                            this.gridView1.SetFocusedRowCellValue(this.combiDays, workCentre.Lead_Time);
                        }
                        // Moving a routing row to BOM deletes its routing record, clears the ID
                        // and sets the quantity to 1 before saving it as a BOM line.
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "Routing")
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value)
                            {
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = " + System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiID)).ToString());
                                this.gridView1.SetFocusedRowCellValue(this.combiID, System.DBNull.Value);
                                Common_Code.Diagnostics.adjustRoutingCount(true, true);
                            }
                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "BOM");
                            this.gridView1.SetFocusedRowCellValue(this.combiQty, 1);
                            this.saveLineItem(this.gridView1.GetFocusedDataRow());
                            Common_Code.Diagnostics.adjustRoutingCount(false, false);
                        }
                    }
                }
                // Toggling the routing checkbox switches the row's type directly. Each branch
                // returns after its save, so the per-column recalculation and the final save below
                // do not run for this column.
                if (this.gridView1.FocusedColumn == this.combiRouting)
                {
                    // A DBNull checkbox counts as unchecked, so a null flag with type "Routing" is
                    // still converted to BOM.
                    if (this.gridView1.GetFocusedRowCellValue(this.combiRouting) == System.DBNull.Value || !System.Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.combiRouting)))
                    {
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "Routing")
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value)
                            {
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = " + System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiID)).ToString());
                                this.gridView1.SetFocusedRowCellValue(this.combiID, System.DBNull.Value);
                                Common_Code.Diagnostics.adjustRoutingCount(true, true);
                            }
                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "BOM");
                            // Besides quantity 1, a row converted from routing to BOM gets UOM
                            // "Each", the same default that new rows get.
                            this.gridView1.SetFocusedRowCellValue(this.combiQty, 1);
                            this.gridView1.SetFocusedRowCellValue(this.combiUOM, "Each");
                            this.saveLineItem(this.gridView1.GetFocusedDataRow());
                            Common_Code.Diagnostics.adjustRoutingCount(false, false);
                            return;
                        }
                    }
                    else if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "BOM")
                    {
                        // Checking the box on a BOM row deletes its BOM record and re-saves it as
                        // a routing row, using the same steps as the work-centre switch above.
                        if (this.gridView1.GetFocusedRowCellValue(this.combiID) != System.DBNull.Value)
                        {
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = " + System.Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.combiID)).ToString());
                            this.gridView1.SetFocusedRowCellValue(this.combiID, System.DBNull.Value);
                            Common_Code.Diagnostics.adjustRoutingCount(false, true);
                        }
                        this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "Routing");
                        this.saveLineItem(this.gridView1.GetFocusedDataRow());
                        Common_Code.Diagnostics.adjustRoutingCount(true, false);
                        return;
                    }
                    // No type change is needed here because the checkbox already matches the
                    // current type, so nothing is saved.
                    return;
                }
                else
                {
                    // Rows that are not routing rows (flag unchecked or DBNull) get BOM
                    // recalculations. Routing rows go to the time and rate handling further down.
                    if (this.gridView1.GetFocusedRowCellValue(this.combiRouting) == System.DBNull.Value || !System.Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.combiRouting)))
                    {
                        // Length-based costing is recalculated on every BOM edit, whatever the
                        // column. Any exception in this block is discarded so that the
                        // column-specific steps and the save still run.
                        try
                        {
                            System.Data.DataRow focusedRow = this.gridView1.GetFocusedDataRow();
                            double uomLength = 0.0;
                            double.TryParse(focusedRow["UOM_Length"].ToString(), out uomLength);
                            double componentLength = 0.0;
                            double.TryParse(focusedRow["Component_Length"].ToString(), out componentLength);
                            double requiredQty = 0.0;
                            double.TryParse(focusedRow["Req_Product_Qty"].ToString(), out requiredQty);
                            double rmCost = 0.0;
                            double.TryParse(focusedRow["combiRMCost"].ToString(), out rmCost);
                            double mfrOrderQty = 0.0;
                            double.TryParse(focusedRow["combiMFROrderQty"].ToString(), out mfrOrderQty);
                            // RO_Qty is derived from the stock-unit length, the component length
                            // and the header's manufacturing quantity by the shared stock routine.
                            focusedRow["RO_Qty"] = NORNEREN.frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(uomLength, componentLength, this.headerDetail.Man_Qty);
                            // Length costing applies only when all three inputs are positive. In
                            // that case the required quantity becomes the component length and the
                            // unit cost becomes the raw-material cost per unit length. For
                            // example, rmCost 12.50 with uomLength 6 gives 2.0833, which rounds to
                            // 2.08.
                            if (componentLength > 0.0 && rmCost > 0.0 && uomLength > 0.0)
                            {
                                focusedRow["Req_Product_Qty"] = componentLength;
                                focusedRow["Cost_Price"] = System.Math.Round(rmCost / uomLength, 2, System.MidpointRounding.AwayFromZero);
                                this.calcCombiTotals(focusedRow);
                            }
                        }
                        catch
                        {
                        }
                        // After a stage renumber, purchase-order delivery rows tied to the old
                        // stage of this works order are moved to the new stage number. Nothing is
                        // updated if the old value does not parse as an integer.
                        if (this.gridView1.FocusedColumn == this.combiStage)
                        {
                            int newStage = 0;
                            int.TryParse(this.gridView1.GetFocusedValue().ToString(), out newStage);
                            int oldStage;
                            if (int.TryParse(System.Convert.ToString(this.oldEditingValue), out oldStage))
                            {
                                // The statement is sent through workSession, not through the
                                // default session that the type-switch deletes use.
                                this.workSession.ExecuteNonQuery("UPDATE tblPurchaseOrderRequiredDeliveries SET Routing_Stage=0" + newStage.ToString() + " WHERE Routing_Stage=" + oldStage.ToString() + " AND Works_Order_No=" + this.headerID.ToString());
                            }
                        }
                        // Editing the product code or issue level loads product details only into
                        // rows that are still unfilled, so details the user already entered are
                        // kept.
                        if (this.gridView1.FocusedColumn == this.combiRequiredProductCode || this.gridView1.FocusedColumn == this.combiIssueLevel)
                        {
                            // A row counts as unfilled when its total or description is DBNull, or
                            // when the total is 0 and the description is empty. A product code
                            // must also be present and non-empty.
                            if ((this.gridView1.GetFocusedRowCellValue(this.combiTotal) == System.DBNull.Value || this.gridView1.GetFocusedRowCellValue(this.combiDescription) == System.DBNull.Value || (System.Convert.ToDouble(this.gridView1.GetFocusedRowCellValue(this.combiTotal)) == 0.0 && this.gridView1.GetFocusedRowCellValue(this.combiDescription).ToString() == "")) && this.gridView1.GetFocusedRowCellValue(this.combiProductCode) != System.DBNull.Value && this.gridView1.GetFocusedRowCellValue(this.combiProductCode).ToString() != "")
                            {
                                this.loadCombiProductInfo(this.gridView1.FocusedRowHandle);
                            }
                        }
                        else if (this.gridView1.FocusedColumn == this.Component_Length || this.gridView1.FocusedColumn == this.UOM_Length || this.gridView1.FocusedColumn == this.combiQty || this.gridView1.FocusedColumn == this.combiDiscount || this.gridView1.FocusedColumn == this.combiUnitCost || this.gridView1.FocusedColumn == this.Other_Costs || this.gridView1.FocusedColumn == this.combiSetBatchCost || this.gridView1.FocusedColumn == this.combiCarriage)
                        {
                            _ = this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString() == "MFR";
                            // Any edit to a length, quantity or cost column recalculates the row
                            // totals.
                            this.calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                        else if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            // On a BOM row, a work-centre change copies the centre's Mark_Up into
                            // the discount column and its Nominal_Sales_ID into the nominal
                            // column. Clearing the work centre resets the discount to 0.
                            if (this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre) != System.DBNull.Value)
                            {
                                Database_Objects.tblWorkCentres workCentre = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblWorkCentres>(this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString());
                                if (workCentre != null)
                                {
                                    this.gridView1.SetFocusedRowCellValue(this.combiDiscount, workCentre.Mark_Up);
                                    this.gridView1.SetFocusedRowCellValue(this.combiNominalID, workCentre.Nominal_Sales_ID);
                                }
                            }
                            else
                            {
                                this.gridView1.SetFocusedRowCellValue(this.combiDiscount, 0);
                            }
                        }
                        // The nominal description is refreshed after both a nominal edit and a
                        // work-centre change, because the work-centre branch above may have
                        // replaced the nominal ID.
                        if (this.gridView1.FocusedColumn == this.combiWorkCentre || this.gridView1.FocusedColumn == this.combiNominalID)
                        {
                            bool accountExists;
                            string nominalDescription = NORNEREN.CommonCode.Common.getNominalDescription(this.gridView1.GetFocusedRowCellValue(this.combiNominalID).ToString(), out accountExists);
                            // An empty description from the lookup is treated as "account not
                            // found". The user is warned, and the old description cell is left as
                            // it was.
                            if (nominalDescription != "")
                            {
                                this.gridView1.SetFocusedRowCellValue(this.combiNominalDescription, nominalDescription);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Warning: Nominal ID does not exist!");
                            }
                        }
                    }
                    else
                    {
                        if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre) != System.DBNull.Value)
                            {
                                // The work centre is dereferenced without a null check here, so a
                                // code with no matching record throws on the hourly-rate line.
                                Database_Objects.tblWorkCentres workCentre = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblWorkCentres>(this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString());
                                this.gridView1.SetFocusedRowCellValue(this.combiHourlyRate, workCentre.Hourly_Rate);
                                // A description that is not blank is replaced by the centre's
                                // standard operation description only if the user agrees. A blank
                                // description is filled in without asking.
                                if (this.gridView1.GetFocusedRowCellValue(this.combiDescription).ToString().Trim() != "")
                                {
                                    if (System.Windows.Forms.MessageBox.Show("Update Description with default description?", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        this.gridView1.SetFocusedRowCellValue(this.combiDescription, workCentre.Std_Op_Description);
                                    }
                                }
                                else
                                {
                                    this.gridView1.SetFocusedRowCellValue(this.combiDescription, workCentre.Std_Op_Description);
                                }
                            }
                            else
                            {
                                this.gridView1.SetFocusedRowCellValue(this.combiHourlyRate, 0);
                            }
                        }
                        if (this.gridView1.FocusedColumn == this.combiProgHours)
                        {
                            // Hour entries are converted to the matching minutes column, with
                            // DBNull treated as 0; for example, 1.5 hours becomes 90 minutes.
                            // Totals are then recalculated from the updated minutes.
                            this.gridView1.SetFocusedRowCellValue(this.combiProgMins, this.hoursCellToDouble(this.gridView1.GetFocusedRowCellValue(this.combiProgHours)) * 60.0);
                            this.calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                        if (this.gridView1.FocusedColumn == this.combiRunHours)
                        {
                            this.gridView1.SetFocusedRowCellValue(this.combiRunMins, this.hoursCellToDouble(this.gridView1.GetFocusedRowCellValue(this.combiRunHours)) * 60.0);
                            this.calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                        if (this.gridView1.FocusedColumn == this.combiSetHours)
                        {
                            this.gridView1.SetFocusedRowCellValue(this.combiSetMins, this.hoursCellToDouble(this.gridView1.GetFocusedRowCellValue(this.combiSetHours)) * 60.0);
                            this.calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                        // These columns feed the routing cost, so editing any of them recalculates
                        // the totals. A work-centre change also recalculates here, after its
                        // hourly rate has been set above.
                        if (this.gridView1.FocusedColumn == this.combiUse || this.gridView1.FocusedColumn == this.combiProgMins || this.gridView1.FocusedColumn == this.combiSetMins || this.gridView1.FocusedColumn == this.combiRunMins || this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            this.calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                    }
                    // Every non-toggle edit ends by saving the focused row as it now stands,
                    // including the values set by the steps above.
                    this.saveLineItem(this.gridView1.GetFocusedDataRow());
                    return;
                }
            }
            // Reached only on the suppressed pass. Clearing the flag here means the next editor
            // close is handled normally.
            this.supressEndEdit = false;
        }

        private double hoursCellToDouble(object value)
        {
            return value == System.DBNull.Value ? 0.0 : System.Convert.ToDouble(value);
        }
        /// <summary>
        /// Fills defaults for a new grid row and stores it straight away as a routing line, so the
        /// row has a database ID before any cell is edited.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // A row count of 1 means the new row is the only row, so it starts at stage 10.
            if (this.gridView1.RowCount == 1)
            {
                this.gridView1.SetRowCellValue(e.RowHandle, this.combiStage, 10);
            }
            else
            {
                int stage = 0;
                // Otherwise the stage is read from the row before the last counted row and
                // increased by 10; for example, a previous stage of 30 gives 40. A stage that does
                // not parse gives 0 + 10 = 10.
                int.TryParse(this.gridView1.GetRowCellValue(this.gridView1.RowCount - 2, this.combiStage).ToString(), out stage);
                stage += 10;
                this.gridView1.SetRowCellValue(e.RowHandle, this.combiStage, stage);
            }
            // New rows start as routing operations with the routing flag set, which keeps them
            // consistent with the "Routing" type and with saveRoutingLineItem below.
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiRouting, true);
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiCurrentType, "Routing");
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiUse, true);
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiUOM, "Each");
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiProductCode, "");
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiIssueLevel, "");
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiSetBatchCost, 0);
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiUnitCost, 0);
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiCarriage, 0);
            this.gridView1.SetRowCellValue(e.RowHandle, this.Other_Costs, 0);
            this.gridView1.SetRowCellValue(e.RowHandle, this.Include_In_Start_Date_Calculation, true);
            this.gridView1.SelectRow(e.RowHandle);
            // The current row is committed to the grid's data source so that GetFocusedDataRow
            // returns the default values just set.
            this.gridView1.UpdateCurrentRow();
            // Saved as a routing line because every new row starts with the routing type.
            this.saveRoutingLineItem(this.gridView1.GetFocusedDataRow());
        }

        /// <summary>
        /// Adds rows from the keyboard, but only while the grid is editable. Each added row goes
        /// through InitNewRow and is saved there.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.gridView1.OptionsBehavior.Editable)
            {
                // PostEditor writes any open cell value to the row before a new row is added.
                if (e.KeyCode == Keys.Insert)
                {
                    this.gridView1.PostEditor();
                    this.gridView1.AddNewRow();
                }
                // Pressing Down on the last visible row adds a new row instead of stopping at the
                // end of the grid.
                if (e.KeyCode == Keys.Down && this.gridView1.IsLastVisibleRow)
                {
                    this.gridView1.PostEditor();
                    this.gridView1.AddNewRow();
                }
            }
        }

        /// <summary>
        /// Decides whether a grid cell is locked for editing, based on the column and the row's
        /// routing flag.
        /// </summary>
        private bool isCellReadOnly(int rowHandle, GridColumn column)
        {
            // A missing column or a negative row handle is never treated as read-only.
            if (column == null || rowHandle < 0)
            {
                return false;
            }

            // The total and the product type abbreviation are locked on every data row.
            if (column == this.combiTotal ||
                column == this.Product_Type_Abb)
            {
                return true;
            }

            // The flag is compared as text, so a DBNull cell gives "" and the row is handled as a
            // BOM line. Routing rows lock the BOM-only columns: product, quantity, lengths, costs,
            // certificates, days, files and supplier.
            if (Convert.ToString(this.gridView1.GetRowCellValue(rowHandle, this.combiRouting)) == "True")
            {
                return column == this.combiRequiredProductCode ||
                    column == this.combiIssueLevel ||
                    column == this.combiQty ||
                    column == this.combiUOM ||
                    column == this.UOM_Length ||
                    column == this.Component_Length ||
                    column == this.combiExternalNotes ||
                    column == this.combiPEIN ||
                    column == this.combiSetBatchCost ||
                    column == this.combiUnitCost ||
                    column == this.combiCarriage ||
                    column == this.combiDiscount ||
                    column == this.combiCC ||
                    column == this.combiCA ||
                    column == this.combiTesting ||
                    column == this.combiDays ||
                    column == this.combiFiles ||
                    column == this.combiSupplierName;
            }

            // BOM lines lock the routing-only columns: tool, program, minute, hourly-rate and
            // total-hours fields.
            return column == this.combiToolNo ||
                    column == this.combiProgNo ||
                    column == this.combiProgMins ||
                    column == this.combiSetMins ||
                    column == this.combiRunMins ||
                    column == this.combiHourlyRate ||
                    column == this.combiTotalHours;
        }
    }
}

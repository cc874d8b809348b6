/*
 * Handles cell edits in the quote estimate grid, where each row is either a BOM line or a routing
 * line for the current quote detail. When an editor closes, the edit is logged to the change
 * history. If the work centre or routing flag changed, the row moves between the BOM and routing
 * estimate tables. Dependent values and totals are then recalculated and the line is saved. The
 * edit handler relies on form state: supressEndEdit, editingField, oldEditingValue, quoteDetail,
 * detailID and subLevel. Shift+Delete removes a line and its alternatives, and
 * executeEstimateStatement runs parameterised SQL on the default XPO session.
 */
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.frmPlanning;
using NORNEREN.frmStock;
using NORNEREN.Properties;
using Database_Objects;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraSpellChecker;
using System;
using System.Data;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using XpoSession = DevExpress.Xpo.Session;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {

        #region Grid operations.
        /// <summary>
        /// Runs after any cell editor closes. Steps run in this order: log history, convert the
        /// line type if needed, recalculate the row, then save. A work-centre edit passes through
        /// both the conversion block and the per-column block below, because it is not the routing
        /// column.
        /// </summary>
        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            // When supressEndEdit is set, this one editor close is ignored entirely and the flag
            // is cleared in the else branch. One suppression covers exactly one close.
            if (supressEndEdit == false)
            {
                // The old value is only logged when editingField matches the caption of the column
                // being closed. Otherwise the history record is written with a null old value, so
                // a stale value from another column is never recorded.
                if (editingField == gridView1.FocusedColumn.Caption)
                {
                    frmProductionOrderRoutingChanges.createHistoryRecord("Quote Estimate", quoteDetail.Detail_ID, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)), gridView1.FocusedColumn.Caption, oldEditingValue, gridView1.GetFocusedValue(), "");
                }
                else
                {
                    frmProductionOrderRoutingChanges.createHistoryRecord("Quote Estimate", quoteDetail.Detail_ID, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)), gridView1.FocusedColumn.Caption, null, gridView1.GetFocusedValue(), "");
                }

                // A direct work centre makes the line a routing; any other work centre, or one not
                // found, makes it a BOM line.
                if (gridView1.FocusedColumn == combiWorkCentre)
                {
                    // GetObjectByKey looks up the work centre by its code. When no work centre has
                    // that code, wc stays null and isDirect stays false, so the line is treated as
                    // a BOM line.
                    tblWorkCentres wc = XpoSession.DefaultSession.GetObjectByKey<tblWorkCentres>(gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString());
                    bool isDirect = false;
                    if (wc != null)
                    {
                        isDirect = wc.Direct;
                    }
                    if (isDirect == true)
                    {
                        // The routing flag is set before the type check, so the later BOM/Routing
                        // branch sees the line as a routing.
                        gridView1.SetFocusedRowCellValue(combiRouting, true);
                        // The conversion only happens when the stored type differs. Re-selecting
                        // another direct work centre on a routing line leaves its record alone.
                        if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "BOM")
                        {
                            // A line with an ID already has a row in the BOM table. That row is
                            // deleted and the grid ID cleared before saveLineItem writes the line
                            // as a routing. Throughout this method, adjustRoutingCount gets a
                            // first argument of true for routing-table changes and false for
                            // BOM-table changes, and a second argument of true only after a
                            // delete.
                            if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value)
                            {
                                executeEstimateStatement("DELETE FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                gridView1.SetFocusedRowCellValue(combiID, DBNull.Value);
                                Diagnostics.adjustRoutingCount(false, true);
                            }
                            gridView1.SetFocusedRowCellValue(combiCurrentType, "Routing");
                            saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                            Diagnostics.adjustRoutingCount(true, false);
                        }

                    }
                    else
                    {
                        // The lead time is copied into the days column only when the work centre
                        // record exists.
                        gridView1.SetFocusedRowCellValue(combiRouting, false);
                        if (wc != null)
                        {
                            gridView1.SetFocusedRowCellValue(combiDays, wc.Lead_Time);
                        }


                        // This mirrors the direct case in reverse: the routing row is deleted and
                        // the line is saved to the BOM table. The new BOM line starts with
                        // quantity 1 and UOM "Each".
                        if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "Routing")
                        {
                            if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value)
                            {
                                executeEstimateStatement("DELETE FROM tblQuoteEstimationRoutings WHERE Routing_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                gridView1.SetFocusedRowCellValue(combiID, DBNull.Value);
                                Diagnostics.adjustRoutingCount(true, true);
                            }
                            gridView1.SetFocusedRowCellValue(combiCurrentType, "BOM");
                            gridView1.SetFocusedRowCellValue(combiQty, 1);
                            gridView1.SetFocusedRowCellValue(combiUOM, "Each");
                            // For work centre FIM, the supplier columns are filled from the
                            // company the quote header is addressed to (QuoteTo_ID).
                            if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "FIM")
                            {
                                tblQuoteHeaders header = XpoSession.DefaultSession.GetObjectByKey<tblQuoteHeaders>(quoteDetail.Quote_ID);
                                if (header != null)
                                {
                                    tblCompanies company = XpoSession.DefaultSession.GetObjectByKey<tblCompanies>(header.QuoteTo_ID);
                                    gridView1.SetFocusedRowCellValue(combiSupplierID, company.Company_ID);
                                    gridView1.SetFocusedRowCellValue(combiSupplierName, company.Company_Name);
                                }
                            }
                            // Certificate and testing flags are copied from the quote detail only
                            // when at least one of them is set. Which flags are copied depends on
                            // the work centre code. BOM and XS get C of A and C of C M. SCM gets C
                            // of C MP. SCP gets C of C MP and Testing.
                            if (quoteDetail.Testing == true || quoteDetail.C_of_C == true || quoteDetail.C_of_A == true || quoteDetail.C_of_C_M == true || quoteDetail.C_of_C_MP == true)
                            {
                                if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "BOM" || gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "XS")
                                {
                                    gridView1.SetFocusedRowCellValue(combiCA, quoteDetail.C_of_A);
                                    gridView1.SetFocusedRowCellValue(combiCC, quoteDetail.C_of_C_M);
                                }
                                if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "SCM")
                                {
                                    gridView1.SetFocusedRowCellValue(combiCCM, quoteDetail.C_of_C_MP);
                                }
                                if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "SCP")
                                {
                                    gridView1.SetFocusedRowCellValue(combiCCM, quoteDetail.C_of_C_MP);
                                    gridView1.SetFocusedRowCellValue(combiTesting, quoteDetail.Testing);
                                }
                            }
                            saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                            Diagnostics.adjustRoutingCount(false, false);
                        }
                    }
                }
                // Toggling the routing checkbox directly does the same table conversion as the
                // work-centre path. The new BOM line gets only the quantity and UOM defaults, with
                // no supplier or certificate values.
                if (gridView1.FocusedColumn == combiRouting)
                {
                    // A DBNull routing cell counts as unticked, so it converts a routing back to
                    // BOM.
                    if (gridView1.GetFocusedRowCellValue(combiRouting) != DBNull.Value && Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)) == true)
                    {
                        if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "BOM")
                        {
                            if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value)
                            {
                                executeEstimateStatement("DELETE FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                gridView1.SetFocusedRowCellValue(combiID, DBNull.Value);
                                Diagnostics.adjustRoutingCount(false, true);
                            }
                            gridView1.SetFocusedRowCellValue(combiCurrentType, "Routing");
                            saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                            Diagnostics.adjustRoutingCount(true, false);
                        }

                    }
                    else
                    {
                        if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "Routing")
                        {
                            if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value)
                            {
                                executeEstimateStatement("DELETE FROM tblQuoteEstimationRoutings WHERE Routing_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                gridView1.SetFocusedRowCellValue(combiID, DBNull.Value);
                                Diagnostics.adjustRoutingCount(true, true);
                            }
                            gridView1.SetFocusedRowCellValue(combiCurrentType, "BOM");
                            gridView1.SetFocusedRowCellValue(combiQty, 1);
                            gridView1.SetFocusedRowCellValue(combiUOM, "Each");
                            saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                            Diagnostics.adjustRoutingCount(false, false);
                        }
                    }
                }
                else //Editing a BOM or Routing.
                {
                    // A null routing flag is treated as a BOM line.
                    if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)) == false) //Current line is a BOM.
                    {
                        // Recalculates the length-based quantities on every BOM edit. Unparsable
                        // cells become 0 through TryParse, and any exception in this block is
                        // swallowed, so the rest of the handler still runs.
                        try
                        {
                            DataRow dr = gridView1.GetFocusedDataRow();
                            double uL_l = 0;
                            double.TryParse(dr["UOM_Length"].ToString(), out uL_l);
                            double c_l = 0;
                            double.TryParse(dr["Component_Length"].ToString(), out c_l);
                            double req = 0;
                            double.TryParse(dr["Req_Product_Qty"].ToString(), out req);
                            double cost = 0;
                            double.TryParse(dr["combiRMCost"].ToString(), out cost);
                            double mRQ = 0;
                            double.TryParse(dr["combiMFROrderQty"].ToString(), out mRQ);
                            // The order quantity used is Man_Qty when it is non-zero; otherwise it
                            // is the detail's Qty.
                            if (quoteDetail.Man_Qty == 0) { mRQ = quoteDetail.Qty; } else { mRQ = quoteDetail.Man_Qty; }
                            dr["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(uL_l, c_l, mRQ);

                            // Both lengths must be positive, which also avoids dividing by zero.
                            // For example, with UOM_Length 3000, Component_Length 1500 and
                            // combiRMCost 25, the required quantity becomes 1500. The unit cost
                            // becomes 25 / 3000 = 0.008333, rounded to 0.0083.
                            if (c_l > 0 && uL_l > 0)
                            {
                                dr["Req_Product_Qty"] = c_l;
                                dr["Cost_Price"] = Math.Round(cost / uL_l, 4, MidpointRounding.AwayFromZero);

                                calcCombiTotals(dr);
                            }
                        }
                        catch
                        {

                        }
                        // When AE is ticked, every alternative (Alternative = 1) BOM at the same
                        // sub level is moved from the old stage to the new one. The old stage is
                        // taken from Stage_Buffer.
                        if (gridView1.FocusedColumn == combiStage)
                        {
                            DataRow dr = gridView1.GetFocusedDataRow();
                            if (dr["AE"] != DBNull.Value && Convert.ToBoolean(dr["AE"]) == true)
                            {
                                executeEstimateStatement("UPDATE tblQuoteEstimationBOMs SET Routing_Stage = @p0 WHERE Quote_Detail_ID = @p1 AND Routing_Stage = @p2 AND Alternative = 1 And Sub_Level = @p3", dr["Stage"], quoteDetail.Detail_ID, dr["Stage_Buffer"], subLevel.ToString());
                            }
                            // The buffer is refreshed after the update, so the next stage change
                            // matches rows on the current stage and not an earlier one.
                            dr["Stage_Buffer"] = dr["Stage"];
                        }

                        if (gridView1.FocusedColumn == combiRequiredProductCode || gridView1.FocusedColumn == combiIssueLevel)
                        {

                            // Changing the product code or issue level refreshes three things:
                            // whether the product exists in the database, its attachment count and
                            // its product type abbreviation. Each lookup uses the code and level
                            // together.
                            gridView1.SetFocusedRowCellValue(combiPDB, NORNEREN.CommonCode.Common.checkProductIsInDB(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString(), gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString()));
                            gridView1.SetFocusedRowCellValue(combiFiles, NORNEREN.CommonCode.Common.getProductsAttachmentsCount(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString(), gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString(), false, false));
                            gridView1.SetFocusedRowCellValue(Product_Type_Abb, Common.getProductTypeAbbriviation(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString(), gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString()));

                        }
                        else if (gridView1.FocusedColumn == Component_Length || gridView1.FocusedColumn == UOM_Length
                        || gridView1.FocusedColumn == combiQty || gridView1.FocusedColumn == combiDiscount
                        || gridView1.FocusedColumn == combiUnitCost || gridView1.FocusedColumn == combiSetBatchCost || gridView1.FocusedColumn == combiCarriage)
                        {
                            // The row total is recalculated first, then the column totals and then
                            // the combined total, because each step reads the one before.
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombiTotalTotals();
                            calcCombindTotal();
                        }
                        else if (gridView1.FocusedColumn == combiWorkCentre)
                        {

                            // A known work centre supplies its mark-up as the discount and its
                            // sales nominal. Clearing the work centre resets the discount to 0 and
                            // leaves the nominal unchanged.
                            if (gridView1.GetFocusedRowCellValue(combiWorkCentre) != DBNull.Value)
                            {
                                tblWorkCentres wc = XpoSession.DefaultSession.GetObjectByKey<tblWorkCentres>(gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString());
                                if (wc != null)
                                {
                                    gridView1.SetFocusedRowCellValue(combiDiscount, wc.Mark_Up);
                                    gridView1.SetFocusedRowCellValue(Nominal_ID, wc.Nominal_Sales_ID);
                                }
                            }
                            else
                            {
                                gridView1.SetFocusedRowCellValue(combiDiscount, 0);
                            }

                        }
                        else if (gridView1.FocusedColumn == Nominal_ID)
                        {
                            string desc = ""; bool dis;
                            // An empty description means the nominal was not found. The user is
                            // warned and the existing description is kept.
                            desc = Common.getNominalDescription(gridView1.GetFocusedRowCellValue(Nominal_ID).ToString(), out dis);
                            if (desc != "")
                            {
                                gridView1.SetFocusedRowCellValue(Nominal_Description, desc);
                            }
                            else
                            {
                                MessageBox.Show("Warning: Nominal ID does not exist!");
                            }

                        }
                    }
                    else //Current line is a Routing.
                    {
                        // Same alternative re-staging as the BOM branch, but on the routing table,
                        // where the column is called Stage rather than Routing_Stage.
                        if (gridView1.FocusedColumn == combiStage)
                        {
                            DataRow dr = gridView1.GetFocusedDataRow();
                            if (dr["AE"] != DBNull.Value && Convert.ToBoolean(dr["AE"]) == true)
                            {
                                executeEstimateStatement("UPDATE tblQuoteEstimationRoutings SET Stage = @p0 WHERE Quote_Detail_ID = @p1 AND Stage = @p2 AND Alternative = 1 And Sub_Level = @p3", dr["Stage"], quoteDetail.Detail_ID, dr["Stage_Buffer"], subLevel.ToString());
                            }
                            dr["Stage_Buffer"] = dr["Stage"];
                        }
                        if (gridView1.FocusedColumn == combiWorkCentre)
                        {
                            if (gridView1.GetFocusedRowCellValue(combiWorkCentre) != DBNull.Value)
                            {
                                tblWorkCentres wc = XpoSession.DefaultSession.GetObjectByKey<tblWorkCentres>(gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString());
                                // The hourly rate is always replaced from the work centre. The
                                // description is replaced without asking when it is blank. When it
                                // already has text, it is replaced only if the user agrees.
                                gridView1.SetFocusedRowCellValue(combiHourlyRate, wc.Hourly_Rate);
                                if (gridView1.GetFocusedRowCellValue(combiDescription).ToString().Trim() != "")
                                {
                                    if (MessageBox.Show("Update Description with default description?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        gridView1.SetFocusedRowCellValue(combiDescription, wc.Std_Op_Description);
                                    }
                                }
                                else
                                {
                                    gridView1.SetFocusedRowCellValue(combiDescription, wc.Std_Op_Description);
                                }
                            }
                            else
                            {
                                // Clearing the work centre zeroes the hourly rate, and the totals
                                // block further down then recalculates the row.
                                gridView1.SetFocusedRowCellValue(combiHourlyRate, 0);
                            }

                        }
                        if (gridView1.FocusedColumn == combiHourlyRate)
                        {
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();
                        }
                        if (gridView1.FocusedColumn == combiProgHours)
                        {
                            // Hours are converted to minutes before the row is totalled. For
                            // example, 1.5 hours stores 90 in the minutes column, and an empty
                            // hours cell stores 0.
                            gridView1.SetFocusedRowCellValue(combiProgMins, (gridView1.GetFocusedRowCellValue(combiProgHours) == DBNull.Value ? 0 : Convert.ToDouble(gridView1.GetFocusedRowCellValue(combiProgHours))) * 60.00);
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();

                        }
                        if (gridView1.FocusedColumn == combiRunHours)
                        {
                            gridView1.SetFocusedRowCellValue(combiRunMins, (gridView1.GetFocusedRowCellValue(combiRunHours) == DBNull.Value ? 0 : Convert.ToDouble(gridView1.GetFocusedRowCellValue(combiRunHours))) * 60.00);
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();
                        }
                        if (gridView1.FocusedColumn == combiSetHours)
                        {
                            gridView1.SetFocusedRowCellValue(combiSetMins, (gridView1.GetFocusedRowCellValue(combiSetHours) == DBNull.Value ? 0 : Convert.ToDouble(gridView1.GetFocusedRowCellValue(combiSetHours))) * 60.00);
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();
                        }
                        // The work centre is included here so that the hourly rate set above is
                        // reflected in the row total and the combined total.
                        if (gridView1.FocusedColumn == combiUse || gridView1.FocusedColumn == combiProgMins || gridView1.FocusedColumn == combiSetMins || gridView1.FocusedColumn == combiRunMins || gridView1.FocusedColumn == combiWorkCentre)
                        {

                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();

                        }
                    }
                    // Every BOM or routing edit is saved straight away, using the current detail
                    // ID.
                    saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                }

            }
            else
            {
                // Clears the one-shot suppression so the next editor close is handled normally.
                supressEndEdit = false;
            }
        }
        /// <summary>
        /// Runs on every paint so the total text boxes follow their columns' position and
        /// visibility when the grid scrolls or columns are resized.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            //Update total boxes to new width automatically when scrolling.
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiProgMins, txtCombiProgMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiSetMins, txtCombiSetMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiRunMins, txtCombiRunMinsTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiTotalHours, txtCombiTotalHoursTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiSetBatchCost, txtCombiSetBatchTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiCarriage, txtCombiCariageTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiUnitCost, txtCombiUnitCostTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, combiTotal, txtCombiTotal);
        }

        /// <summary>
        /// Shift+Delete removes the focused line. It works only while the grid is editable and a
        /// column has focus; other keys pass through untouched.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (gridView1.OptionsBehavior.Editable == true)
            {
                if (gridView1.FocusedColumn != null)
                {
                    if (e.Shift == true)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Delete:
                                // A null or unticked routing flag means the line's records live in
                                // the BOM table.
                                if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)) == false)
                                {
                                    // Only saved lines, with a non-empty ID, touch the database.
                                    // The line's own record is deleted first. Then every
                                    // alternative (Alternative = 1) on the same detail, sub level
                                    // and stage is deleted as well.
                                    if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value && gridView1.GetFocusedRowCellValue(combiID).ToString() != "")
                                    {
                                        executeEstimateStatement("DELETE FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                        executeEstimateStatement("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = @p0 AND Sub_Level = @p1 AND Alternative = 1 AND Routing_Stage=@p2", detailID, subLevel.ToString(), gridView1.GetFocusedRowCellValue(combiStage));
                                    }
                                }
                                else
                                {
                                    if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value && gridView1.GetFocusedRowCellValue(combiID).ToString() != "")
                                    {
                                        executeEstimateStatement("DELETE FROM tblQuoteEstimationRoutings WHERE Routing_ID = @p0", gridView1.GetFocusedRowCellValue(combiID));
                                        executeEstimateStatement("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0 AND Sub_Level = @p1 AND Alternative = 1 AND Stage=@p2", detailID, subLevel.ToString(), gridView1.GetFocusedRowCellValue(combiStage));
                                    }
                                }
                                // The grid row is removed whether or not it had been saved, so an
                                // unsaved line simply disappears from the grid.
                                gridView1.DeleteRow(gridView1.FocusedRowHandle);
                                break;
                        }
                    }
                }
            }
        }

        private static void executeEstimateStatement(string sql, params object[] values)
        {
            DevExpress.Xpo.DB.QueryParameterCollection parameters = new DevExpress.Xpo.DB.QueryParameterCollection();
            foreach (object value in values)
            {
                // Each value is wrapped in an OperandValue so the session passes it as a query
                // parameter rather than as part of the SQL text.
                parameters.Add(new DevExpress.Data.Filtering.OperandValue(value));
            }
            XpoSession.DefaultSession.ExecuteNonQuery(sql, parameters);
        }
        #endregion
    }
}

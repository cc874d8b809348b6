/*
 * Handles double-clicks on the combined estimate grid and paints its cells, and it creates
 * alternative copies of BOM or routing lines for each batch quantity of the quote. A double-click
 * is routed by the focused column and by whether the row is a routing line. It opens the matching
 * popup or child form, writes the result back into the focused row, and usually saves the line
 * through saveLineItem. The cell and row style handlers colour each cell from the same row flags,
 * such as routing, work centre and sub-level completion. The generate button walks the selected
 * rows of dtCombi and stores one alternative record per batch, each with its own quantity band.
 * These members share the form's state: detailID, subLevel, txtManQty, dtCombi and the
 * supressEditor/supressEndEdit flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NORNEREN.CommonCode;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.Fields;
using NORNEREN.RalvimexCustomForms;
using System.Text.Json;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate: Form
    {
        #region Ralvimex Click Functions
        /// <summary>
        /// Runs for double-clicks on the grid itself and, through
        /// repositoryItemTextEdit1_DoubleClick, for double-clicks inside the in-place editor, so
        /// both paths behave the same.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // The suppression flags are raised before the editor is hidden and pending messages
            // are pumped, so the edit is closed before any dialog opens.
            supressEditor = true;
            supressEndEdit = true;
            gridView1.HideEditor();
            supressEditor = true;
            Application.DoEvents();
            // A DBNull routing flag counts as a non-routing (BOM) line, so a new row with no flag
            // set takes this branch.
            if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || !Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)))
            {
                // The Files column opens attachments only when the line's current type is "BOM"
                // and a required product code is filled in.
                if (gridView1.FocusedColumn == combiFiles)
                {
                    if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "BOM")
                    {
                        if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() != "")
                        {
                            // Attachments are keyed by product code and issue level joined with
                            // '/', so code "ABC" at issue "2" gives "ABC/2"; the form is shown
                            // modelessly, so the method carries on at once.
                            frmAttachments fAtt = new frmAttachments(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + '/' + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString(), false, "Product", "Product Attachment", false);
                            fAtt.Show();
                            // The Files cell is reset to the stored attachment count for that
                            // product code and issue level.
                            gridView1.SetFocusedRowCellValue(combiFiles, Common.getProductsAttachmentsCount(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString(), gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString(), false, false));
                        }
                        else
                        {
                            MessageBox.Show("Please ensure there is a product code entered for this line before using the Files feature.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("File attachments can only be used on non-routing lines!");
                    }
                }
                if (gridView1.FocusedColumn == combiExternalNotes)
                {
                    // External notes pass false to the popup, where descriptions and internal
                    // notes pass the global "Force To UPPERCASE" setting.
                    frmMultiLineTextPopup textPopup = new frmMultiLineTextPopup(false);
                    textPopup.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    textPopup.ShowDialog();
                    // The popup text is written back however the dialog was closed, so an
                    // unchanged text simply rewrites the old value.
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, textPopup.textBox1.Text);
                    textPopup.Dispose();
                }
                if (gridView1.FocusedColumn == combiSupplierName)
                {
                    // A null or empty company_ID after the dialog means no supplier was picked,
                    // and the row is left unchanged.
                    frmSearchCompanies fS = new frmSearchCompanies("Suppliers", true);
                    fS.ShowDialog();
                    if (fS.company_ID != "" && fS.company_ID != null)
                    {
                        // The chosen key is converted to int and loaded through XPO, and both the
                        // supplier ID and name are copied into the row so they stay consistent.
                        tblCompanies cRecord = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(fS.company_ID));
                        gridView1.SetFocusedRowCellValue(combiSupplierID, cRecord.Company_ID);
                        gridView1.SetFocusedRowCellValue(combiSupplierName, cRecord.Company_Name);
                        changesMade = true;
                    }
                    fS.Dispose();
                }

                // This opens only when the combiPEID cell holds a value; a DBNull there makes the
                // double-click do nothing for this column.
                if (gridView1.FocusedColumn == combiPEIN && gridView1.GetFocusedRowCellValue(combiPEID) != DBNull.Value)
                {
                    frmQuotingPurchaseEnquiries fQA = new frmQuotingPurchaseEnquiries();
                    fQA.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiPEID));

                    // When the stored ID is 0, the record number is taken from the text before the
                    // first '/' in the combiPEIN cell, so "1234/2" loads 1234.
                    if (fQA.recordToLoad == 0)
                    {
                        string[] pea = gridView1.GetFocusedRowCellValue(combiPEIN).ToString().Split('/');
                        if (pea.Length > 0)
                        {
                            fQA.recordToLoad = Convert.ToInt32(pea[0]);
                        }
                    }
                    fQA.ShowDialog();
                    fQA.Dispose();

                }
                if (gridView1.FocusedColumn == combiStage)
                {
                    // The dialog gets the focused DataRow, this detail, the quote's product code,
                    // the stage parsed as an int, the manufacturing quantity parsed from
                    // txtManQty, the sub-level flag and the top-level detail ID.
                    frmEstimatingAlternativeBOMs fEAB = new frmEstimatingAlternativeBOMs(gridView1.GetFocusedDataRow(), detailID, quoteDetail.Product_Code, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage).ToString()), Convert.ToDouble(txtManQty.Text), subLevel,topLevelDetail_ID);
                    fEAB.ShowDialog();
                    fEAB.Dispose();
                    // dtCombi is reloaded from the database for detailID after the dialog closes,
                    // and the row and overall totals are then recalculated on the refreshed data.
                    loadRecords(dtCombi, detailID);
                    calcCombiTotals(gridView1.GetFocusedDataRow());
                    calcCombindTotal();
                }
                if (gridView1.FocusedColumn == Nominal_ID)
                {
                    // An empty nominalID after the dialog means no account was chosen; the line is
                    // still saved here, and once more at the end of the method.
                    frmNominalAccounts fNA = new frmNominalAccounts("PS");
                    fNA.ShowDialog();
                    if (fNA.nominalID != "")
                    {                        
                        gridView1.SetFocusedRowCellValue(Nominal_ID, fNA.nominalID);
                        gridView1.SetFocusedRowCellValue(Nominal_Description, fNA.description);
                    }
                    saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                }
                if (gridView1.FocusedColumn == combiRequiredProductCode)
                {
                    // An empty or DBNull required product code starts a lookup. Product info is
                    // then loaded into the row and the line and grand totals are recalculated in
                    // that order, because each step reads what the one before wrote.
                    if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode) == DBNull.Value || gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() == "")
                    {                       
                        lookupProductCodes(gridView1.FocusedRowHandle);
                        loadCombiProductInfo(gridView1.FocusedRowHandle);
                        calcCombiTotals(gridView1.GetFocusedDataRow());
                        calcCombiTotalTotals();
                    }
                    else
                    {
                        // A filled product code on a line whose work centre is "MFR" opens a
                        // nested estimate. Other work centres do nothing here.
                        if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "MFR")
                        {
                            // The line is saved before the nested estimate opens on the line's ID,
                            // so the child form starts from the stored state of this row.
                            saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                            // The child estimate is built with the line ID, the sub-level flag
                            // true, the same top-level detail and this form's manufacturing
                            // quantity.
                            frmEstimate fE = new frmEstimate(Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)), true,topLevelDetail_ID, Convert.ToDouble(txtManQty.Text),false);
                            fE.ShowDialog();
                            // The child's completion checkbox goes into SLC, and the row is
                            // refreshed so the cell style handler repaints it with the sub-level
                            // completion colour.
                            gridView1.SetFocusedRowCellValue(SLC, fE.cbComplete.Checked);
                            gridView1.RefreshRow(gridView1.FocusedRowHandle);
                            gridView1.SetFocusedRowCellValue(combiUnitCost, Convert.ToDouble(fE.txtBasePrice.Text));
                            if (fE.txtMarkup.Text != "")
                                gridView1.SetFocusedRowCellValue(combiDiscount, Convert.ToDouble(fE.txtMarkup.Text));
                            else
                                gridView1.SetFocusedRowCellValue(combiDiscount, 0);
                            gridView1.SetFocusedRowCellValue(combiTotal, Convert.ToDouble(fE.txtEstimationTotal.Text));
                            // Sub-routings are checked before the totals are recalculated, because
                            // the line's cost fields have just been overwritten from the child
                            // estimate.
                            checkForSubRoutings(gridView1.GetFocusedDataRow());
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombindTotal();
                        }
                    }
                }
                if (gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {
                   // The popup's argument comes from the global "Force To UPPERCASE" setting.
                   frmMultiLineTextPopup textPopup = new frmMultiLineTextPopup(Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
                   textPopup.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                   textPopup.ShowDialog();
                   gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, textPopup.textBox1.Text);
                   textPopup.Dispose();
                }
            }
            else
            {
                // Routing lines only react to the description, internal notes and stage columns;
                // double-clicks on any other column only lead to the final save.
                if (gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {
                    frmMultiLineTextPopup textPopup = new frmMultiLineTextPopup(Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
                    textPopup.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    textPopup.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, textPopup.textBox1.Text);
                    textPopup.Dispose();
                }
                if (gridView1.FocusedColumn == combiStage)
                {
                    // The routing form gets no manufacturing quantity or top-level ID, unlike the
                    // BOM alternatives form. The table is reloaded and the totals are recalculated
                    // the same way afterwards.
                    frmEstimatingAlternativeRoutings fEAB = new frmEstimatingAlternativeRoutings(gridView1.GetFocusedDataRow(), detailID, quoteDetail.Product_Code, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage).ToString()), subLevel);
                    fEAB.ShowDialog();
                    fEAB.Dispose();
                    loadRecords(dtCombi, detailID);
                    calcCombiTotals(gridView1.GetFocusedDataRow());
                    calcCombindTotal();
                }
            }
            // The stage column is not saved here, because its branches have already reloaded
            // dtCombi from the database.
            if (gridView1.FocusedColumn != combiStage)
                saveLineItem(gridView1.GetFocusedDataRow(), detailID);
            // Only supressEndEdit is reset here; supressEditor keeps the true value set at the
            // start.
            supressEndEdit = false;
        }
        /// <summary>
        /// Reads the SLC cell for a row handle; null and DBNull both count as not complete, and any
        /// other value goes through Convert.ToBoolean.
        /// </summary>
        private bool subLevelComplete(int rowHandle)
        {
            var value = gridView1.GetRowCellValue(rowHandle, SLC);
            return (value == null || value == DBNull.Value) ? false : Convert.ToBoolean(value);
        }
        /// <summary>
        /// Runs for every painted cell. Later assignments override earlier ones, so the routing and
        /// non-routing read-only colours below win over the work-centre colours set first.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DataRow rowData = gridView1.GetDataRow(e.RowHandle);
            // The fore colour is reset first so that a colour left by an earlier cell does not
            // carry over.
            e.Appearance.ForeColor = defaultFontColor;
            if (gridView1.GetRowCellValue(e.RowHandle, combiWorkCentre) != DBNull.Value)
            {
                string workCenter = gridView1.GetRowCellValue(e.RowHandle, combiWorkCentre).ToString();
                bool subAssembly = Common_Code.RoutingLineColours.IsSubAssembly(workCenter);
                // The row colour comes from the work centre, and the completion flag is passed as
                // true only for a sub-assembly whose SLC is set.
                e.Appearance.BackColor = Common_Code.RoutingLineColours.RowColour(workCenter, subAssembly && subLevelComplete(e.RowHandle));
                
                if (subAssembly)
                {
                    if (e.Column == combiUnitCost)
                    {
                        e.Appearance.BackColor = readonlyCellColor;
                    }
                    if (e.Column == combiProductCode)
                    {
                        e.Appearance.ForeColor = Color.Blue;
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
            // The "AE" field is read straight from the DataRow and compared as text, so only a
            // stored true value matches "True".
            if (e.Column == combiStage && rowData["AE"].ToString() == "True")
            {
                e.Appearance.ForeColor = Color.Blue;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
            }
            if (e.Column == combiRequiredProductCode)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                 // An underline marks rows whose combiSRE flag is set; a DBNull flag is skipped
                 // before Convert.ToBoolean runs.
                 if (gridView1.GetRowCellValue(e.RowHandle, combiSRE) != DBNull.Value && Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, combiSRE)))
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
                }
                object avail = gridView1.GetRowCellValue(e.RowHandle, combiPDB);
                // The product code is shown in blue only when combiPDB reads "True"; null, DBNull
                // and false all give red.
                if (avail != null && avail.ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Red;
                }
               
            }
            if (e.Column == Product_Type_Abb)
            {
                e.Appearance.BackColor = readonlyCellColor;
            }
            // DBNull.ToString() returns an empty string, so a row with no routing flag falls to
            // the non-routing branch, which matches the DBNull rule in the double-click handler.
            if (gridView1.GetRowCellValue(e.RowHandle, combiRouting).ToString() == "True")
            {
                // On routing rows, the columns used only by BOM lines are greyed with the
                // read-only colours. For the required product code this overrides the blue or red
                // set above.
                if (e.Column == combiRequiredProductCode)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiIssueLevel)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiQty)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiUOM)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == UOM_Length)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == Component_Length)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiExternalNotes)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiPEIN)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiSetBatchCost)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiUnitCost)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiCarriage)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiDiscount)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiCC)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiCA)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiTesting)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiDays)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiFiles)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiSupplierName)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == Nominal_ID || e.Column == Nominal_Description)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                // Total hours and total take only the read-only background, so they keep the fore
                // colour chosen earlier.
                if (e.Column == combiTotalHours)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                }
                if (e.Column == combiTotal)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                }
            }
            else
            {
                // On BOM rows the Files column is drawn in blue, and the routing-only columns
                // (tool, program, set, run, hourly rate) are greyed instead.
                if (e.Column == combiFiles)
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                if (e.Column == combiToolNo)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiProgNo)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiProgMins)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiSetMins)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiRunMins)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiHourlyRate)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == Nominal_Description)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                }
                if (e.Column == combiTotalHours)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiTotal)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                }
            }
        }

        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Selected rows are drawn in bold, on top of the per-cell styles.
            if (gridView1.IsRowSelected(e.RowHandle))
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        }
         private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            gridView1_DoubleClick(sender, e);
        }

        /// <summary>
        /// Loads the original line by the row's "ID", which must unbox as an int, and stores a copy
        /// flagged Alternative with the given quantity band. The band covers lowQty up to hiQty.
        /// </summary>
        private void addAlternativeBOM(Double lowQty, double hiQty, DataRow row)
        {
            tblQuoteEstimationBOMs orginalBOMItem = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>((int)row["ID"]);
            tblQuoteEstimationBOMs tqeBOMs = new tblQuoteEstimationBOMs()
            {
                Alternative = true,
                Eco_Qty_Low = lowQty,
                Eco_Qty_High = hiQty,                
                Carriage_Price = orginalBOMItem.Carriage_Price, 
                Component = orginalBOMItem.Component, 
                Cost_Price = orginalBOMItem.Cost_Price,
                C_of_A = orginalBOMItem.C_of_A, 
                C_of_C = orginalBOMItem.C_of_C, 
                Days = orginalBOMItem.Days,
                External_Notes = orginalBOMItem.External_Notes, 
                Issue_Level = orginalBOMItem.Issue_Level, 
                Notes = orginalBOMItem.Notes,
                Percent_Mark_Up = orginalBOMItem.Percent_Mark_Up, 
                Quote_Detail_ID = orginalBOMItem.Quote_Detail_ID,
                Req_Product_Code = orginalBOMItem.Req_Product_Code,
                Req_Product_Description = orginalBOMItem.Req_Product_Description,
                Req_Product_Qty = orginalBOMItem.Req_Product_Qty, 
                Routing_Stage = orginalBOMItem.Routing_Stage, 
                Set_Batch_Cost = orginalBOMItem.Set_Batch_Cost,
                Sub_Level = orginalBOMItem.Sub_Level, 
                Supplier_ID = orginalBOMItem.Supplier_ID, 
                Testing = orginalBOMItem.Testing,
                UOM = orginalBOMItem.UOM, 
                Work_Center_ID = orginalBOMItem.Work_Center_ID,
                Component_Length = orginalBOMItem.Component_Length,
                Nominal_ID = orginalBOMItem.Nominal_ID,
                UOM_Length = orginalBOMItem.UOM_Length
            };
            // Save persists the new object through XPO; nothing in the grid changes until the
            // caller reloads or checks the stages.
            tqeBOMs.Save();
        }
        private void addAlternativeRouting(Double lowQty, double hiQty, DataRow row)
        {
            // Does the same for routing lines. It copies the routing fields (rates, minutes, tool
            // and program numbers, stage, work centre) and sets the quantity band.
            tblQuoteEstimationRoutings orginalBOMItem = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationRoutings>((int)row["ID"]);
            tblQuoteEstimationRoutings tqeBOMs = new tblQuoteEstimationRoutings()
            {
                Alternative = true,
                Eco_Qty_Low = lowQty,
                Eco_Qty_High = hiQty,
                Description = orginalBOMItem.Description,
                Quote_Detail_ID = orginalBOMItem.Quote_Detail_ID, 
                Hourly_Rate = orginalBOMItem.Hourly_Rate,
                Notes = orginalBOMItem.Notes,
                Piece_Work = orginalBOMItem.Piece_Work, 
                Prog_Minutes = orginalBOMItem.Prog_Minutes,
                Prog_No = orginalBOMItem.Prog_No, 
                Run_Minutes = orginalBOMItem.Run_Minutes, 
                Set_Minutes = orginalBOMItem.Set_Minutes,
                Stage = orginalBOMItem.Stage, 
                Tool_No = orginalBOMItem.Tool_No, 
                Work_Center_ID = orginalBOMItem.Work_Center_ID
            };
            tqeBOMs.Save();
        }
        /// <summary>
        /// For each selected row, creates one alternative record per batch quantity of the quote.
        /// Each record gets a band that runs up to just below the next larger batch.
        /// </summary>
        private void btnGenerateAlternativeLives_Click(object sender, EventArgs e)
        {
            XPCollection<tblQuoteBatchEnquiries> batches = new XPCollection<tblQuoteBatchEnquiries>();
            batches.CriteriaString = "Quote_Detail_ID = " + quoteDetail.Detail_ID.ToString();
            // Batches are sorted by quantity from largest to smallest, which the band arithmetic
            // below depends on.
            batches.Sorting.Add(new SortProperty("Batch_Qty", DevExpress.Xpo.DB.SortingDirection.Descending));
            // The using block disposes the collection once every row has been processed.
            using (batches)
            {
                batches.Load();
                foreach (DataRow row in dtCombi.Rows)
                {
                    // The 9999999 marker is reset for each row, so every row starts a fresh set of
                    // bands.
                    double hiQtyMultiplier = 9999999;
                    if (row["Selected"].ToString() == "True")
                    {
                        bool alts = false;
                        if (row["Routing"].ToString() == "True")
                        {
                            // The existing alternatives are counted by stage, detail and
                            // sub-level. Sub_Level is compared with the bool's ToString text,
                            // "True" or "False".
                            Object count = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Alternative = 1 AND Stage = " + Convert.ToInt32(row["Stage"]).ToString() + " AND Quote_Detail_ID = " + detailID.ToString()+" AND Sub_Level = '"+subLevel.ToString()+"'");
                            if(count != null)
                            {
                                // Only a count above one marks the stage as already having
                                // alternatives.
                                if((int)count>1)
                                {
                                    alts = true;
                                }
                            }
                        }
                        else
                        {
                            Object count = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationBOMs WHERE Alternative = 1 AND Routing_Stage = " + Convert.ToInt32(row["Stage"]).ToString() + " AND Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'");
                            if (count != null)
                            {
                                if ((int)count > 1)
                                {
                                    alts = true;
                                }
                            }
                        }
                       // txtManQty is parsed once per selected row, and text that is not a number
                       // throws here.
                       double mq = Convert.ToDouble(txtManQty.Text);
                        if (!alts)
                        {
                            foreach (tblQuoteBatchEnquiries tbatch in batches)
                            {
                                // In a sub-level estimate each batch is scaled by the
                                // manufacturing quantity; with batch 100 and quantity 2 the band
                                // works with 200.
                                double currBatch = subLevel ? (tbatch.Batch_Qty * mq) : tbatch.Batch_Qty;

                                // The first (largest) batch replaces the marker, so its band is
                                // just its own quantity. For batches 500, 100 and 10 the bands are
                                // 500–500, 100–499 and 10–99.
                                if (hiQtyMultiplier == 9999999)
                                {
                                    hiQtyMultiplier = currBatch;
                                }

                                if (row["Routing"].ToString() == "True")
                                {
                                    addAlternativeRouting(currBatch, hiQtyMultiplier, row);
                                    // The stage check runs after each stored alternative, so it
                                    // sees every record added so far.
                                    checkForAlternativeRoutingStages(row);
                                }
                                else
                                {
                                    addAlternativeBOM(currBatch, hiQtyMultiplier, row);
                                    checkForAlternativeBOMStages(row);
                                }
                                // The next band ends one below the current batch, with a floor of
                                // 1. This keeps the bands from overlapping and from going below 1.
                                hiQtyMultiplier = currBatch - 1;
                                if (hiQtyMultiplier < 1)
                                    hiQtyMultiplier = 1;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Alternative lines already exist for Stage/Op " + row["Stage"].ToString());
                        }
                        // The check mark is cleared whether alternatives were created or the
                        // existing-alternatives message was shown, so running again skips this
                        // row.
                        row["Selected"] = false; //switch off row check mark;
                    }
                }
            }
            // "Done." is shown even when no row was selected.
            MessageBox.Show("Done.");
        }
        #endregion
    }
}

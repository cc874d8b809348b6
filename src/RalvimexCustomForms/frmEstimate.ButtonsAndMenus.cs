/*
 * Handles the estimate form's buttons and context-menu items, mostly by acting on the focused row
 * of gridView1 or on the estimate identified by detailID and subLevel. Adding a fixed work centre
 * line saves pending edits first, writes a new routing or BOM record and then calls
 * loadQuoteDetail. Row edits are written back through saveLineItem as soon as they are made. The
 * rate update rewrites hourly rates on this level's routings and then descends through nested
 * sub-level BOMs recursively before reloading the grid and totals. Other handlers print or export
 * the grid or open related forms with this estimate's identifiers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.frmPlanning;
using NORNEREN.frmStock;
using NORNEREN.frmQuoting;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        private void btnAddFinal_Click(object sender, EventArgs e)
        {
            // Pending edits are saved before the new routing is written and the detail is
            // reloaded.
            saveRecord();
            tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>("FINAL");
            int stage = 0;
            // The new stage follows the stage in the last row of the view's current order. A last
            // stage of 30 gives 40. A blank or non-numeric value makes TryParse yield 0, so the
            // new stage is 10.
            int.TryParse(Convert.ToString(gridView1.GetRowCellValue(gridView1.RowCount - 1, combiStage)), out stage);
            stage = stage + 10;
            // If no work centre has this key, nothing is saved or reloaded and no message is
            // shown.
            if ((wc != null))
            {
                // The description and hourly rate are copied from the work centre at this moment,
                // and all three minute fields start at zero.
                tblQuoteEstimationRoutings newRouting = new tblQuoteEstimationRoutings { Alternative = false, Description = wc.Std_Op_Description, Quote_Detail_ID = detailID, Hourly_Rate = Convert.ToDouble(wc.Hourly_Rate), Sub_Level = subLevel, Prog_Minutes = 0, Run_Minutes = 0, Set_Minutes = 0, Stage = stage, Work_Center_ID = wc.WC_Code };
                newRouting.Save();
                loadQuoteDetail();
            }
        }

        private void btnAddFreeIssue_Click(object sender, EventArgs e)
        {
            saveRecord();
            tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>("FIM");
            // Finds the company the top-level quote is addressed to. The result is null when that
            // quote is not addressed to a company.
            object details = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 QuoteTo_ID FROM tblQuoteHeaders INNER JOIN tblQuoteDetails ON tblQuoteHeaders.Quote_ID = tblQuoteDetails.Quote_ID WHERE QuoteTo_Type = 'Company' AND Detail_ID = " + this.topLevelDetail_ID.ToString());
            // The BOM line built below always gets routing stage 1, unlike a final routing line,
            // which follows the last stage.
            int stage = 1;
            if ((wc != null))
            {
                tblQuoteEstimationBOMs newRouting = new tblQuoteEstimationBOMs
                {
                    Sub_Level = subLevel,
                    Alternative = false,
                    Req_Product_Description = wc.Description,
                    Quote_Detail_ID = this.detailID,
                    UOM = "Each"
                };
                // The supplier is set only when the company lookup returned a value. Otherwise
                // Supplier_ID keeps its default.
                if ((details != null)) { newRouting.Supplier_ID = Convert.ToInt32(details); }
                newRouting.Routing_Stage = stage;
                newRouting.Work_Center_ID = wc.WC_Code;
                // The line takes its work centre and nominal code from the same work centre record
                // as its description.
                newRouting.Nominal_ID = wc.Nominal_Sales_ID;
                newRouting.Save();
                loadQuoteDetail();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {

            DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem();
            // All rows are printed, not only the selected ones, and columns are scaled to fit the
            // page width.
            gridView1.OptionsPrint.PrintSelectedRowsOnly = false;
            gridView1.OptionsPrint.AutoWidth = true;
            // Check whether the GridControl can be printed.
            if (!gridControl1.IsPrintingAvailable)
            {
                MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return;
            }
            // The link ties the grid to the printing system. Its margins and landscape A4 page
            // apply only to this printout.
            DevExpress.XtraPrinting.PrintableComponentLink link = new DevExpress.XtraPrinting.PrintableComponentLink();
            ps.Links.Add(link);

            link.Component = this.gridControl1;
            link.Margins.Left = 6;
            link.Margins.Right = 6;
            link.Margins.Top = 60;
            link.Margins.Bottom = 50;
            link.Landscape = true;
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;

            //add headers
            DevExpress.XtraPrinting.PageHeaderFooter phf = link.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
            // Both areas are cleared so the page shows only the lines added below. The header
            // reads quoteDetail, so that detail must already be loaded.
            phf.Header.Content.Clear();
            phf.Footer.Content.Clear();
            phf.Header.Content.Add("Quote: " + this.quoteDetail.Quote_ID.ToString() + ", Item No: " + this.quoteDetail.Line_No.ToString() +
                ". Description: " + this.quoteDetail.Description);
            // The footer shows the unit price box's text as it stands, with no reformatting.
            phf.Footer.Content.Add("Unit (£): " + this.txtUnitPrice.Text);

            // The document must be created before the preview can show it.
            link.CreateDocument();
            link.ShowPreview();
        }

        private void deleteMyGridSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void removeSupplierNonRoutingLinesOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a real focused row that is not a routing line (its combiRouting cell is not
            // "True") has its supplier cleared. Supplier ID 0 and an empty name stand for no
            // supplier.
            if ((gridView1.FocusedRowHandle >= 0) && (gridView1.GetFocusedRowCellValue(combiRouting).ToString() != "True"))
            {
                gridView1.SetFocusedRowCellValue(combiSupplierID, 0);
                gridView1.SetFocusedRowCellValue(combiSupplierName, "");
                changesMade = true;
                // Saved straight away, as grid edits are, so a reload of the grid or the close keeps it.
                saveLineItem(gridView1.GetFocusedDataRow(), detailID);
            }
        }

        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a second instance of this form for the same estimate, level and quantity,
            // while this window stays open. The flag is set before Show, so it is in place when
            // the new form loads.
            frmEstimate f = new frmEstimate(this.detailID, this.subLevel, this.topLevelDetail_ID, upLevelManQty, false);
            f.overideLoadingLayout = true;
            f.Show();
        }

        private void addProductToDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A combiPDB cell of "True" marks a line whose product is already in the catalogue.
            if (gridView1.GetFocusedRowCellValue(combiPDB).ToString() != "True")
            {
                if (MessageBox.Show("Add product to the DB?", "Product not in database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    frmNewProductFromLineItem f = new frmNewProductFromLineItem();
                    f.productCode = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString();
                    f.issueLevel = gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                    f.Description = gridView1.GetFocusedRowCellValue(combiDescription).ToString();
                    // If the dialog is cancelled, the row is left as it was.
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        f.Dispose();
                        return;
                    }
                    // The dialog may change code, issue level or description, so once it has
                    // saved the product the row takes back the values it returns, and the row is
                    // then marked as in the catalogue.
                    gridView1.SetFocusedRowCellValue(combiRequiredProductCode, f.productCode);
                    gridView1.SetFocusedRowCellValue(combiIssueLevel, f.issueLevel);
                    gridView1.SetFocusedRowCellValue(combiDescription, f.Description);
                    // The discount is reset to 0.
                    gridView1.SetFocusedRowCellValue(combiDiscount, 0);
                    gridView1.SetFocusedRowCellValue(combiUOM, f.UOM);
                    // The type abbreviation is recomputed from the code and issue level the dialog
                    // returned.
                    gridView1.SetFocusedRowCellValue(Product_Type_Abb, Common.getProductTypeAbbriviation(f.productCode, f.issueLevel));
                    gridView1.SetFocusedRowCellValue(combiPDB, true);
                    saveLineItem(gridView1.GetFocusedDataRow(), detailID);
                    f.Dispose();
                }
            }
            else
            {
                MessageBox.Show("Product already in DB!");
            }
        }

        private void txtPartNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void updateWorkCentreRatesForAllLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rates change only when the estimate is editable and the complete box is unchecked.
            if (!this.readOnly && !cbComplete.Checked)
            {
                if (MessageBox.Show("Update all routings lines with currect Work Centre rates?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    using (XPCollection<tblQuoteEstimationRoutings> xpcRoutings = new XPCollection<tblQuoteEstimationRoutings>())
                    {
                        // subLevel is a bool, so it is matched as the text 'True' or 'False'. For
                        // example, detail 512 at top level gives "Quote_Detail_ID = 512 AND
                        // Sub_Level = 'False'".
                        xpcRoutings.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'";
                        xpcRoutings.Load();
                        foreach (tblQuoteEstimationRoutings newRouting in xpcRoutings)
                        {
                            tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(newRouting.Work_Center_ID);
                            if ((wc != null))
                            {
                                // The current work centre rate replaces the stored rate. Routings
                                // whose work centre no longer exists keep their old rate.
                                newRouting.Hourly_Rate = Convert.ToDouble(wc.Hourly_Rate);
                                newRouting.Save();
                            }
                        }
                    }

                    // Each BOM line at this level can own sub-level records keyed by its BOM_ID,
                    // so each one starts the recursive pass.
                    XPCollection<tblQuoteEstimationBOMs> xpcTopLevelBOMs = new XPCollection<tblQuoteEstimationBOMs>();
                    xpcTopLevelBOMs.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'";
                    using (xpcTopLevelBOMs)
                    {
                        xpcTopLevelBOMs.Load();
                        foreach (tblQuoteEstimationBOMs thisRecord in xpcTopLevelBOMs)
                        {
                            UpdateWCRatesRecursive(thisRecord.BOM_ID);
                        }
                    }
                    MessageBox.Show("Done. Record will now reload.");
                    // The grid is reloaded and totals are recalculated only after every level has
                    // been saved.
                    loadRecords(this.dtCombi, detailID);
                    calcCombiTotalTotals();
                }
            }
            else { MessageBox.Show("This record is read only."); }
        }

        private void btnUpdateWCRates_Click(object sender, EventArgs e)
        {
            // Reuses the menu handler, which does not read sender or e, so the same checks and
            // prompt apply.
            updateWorkCentreRatesForAllLinesToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// parentId is a BOM_ID. Routings and BOM lines beneath it store that ID as Quote_Detail_ID
        /// with Sub_Level 'True'. Routings under it get current rates first, then each child BOM is
        /// visited in turn, depth first. Recursion stops at a BOM that has no child BOM lines.
        /// </summary>
        private void UpdateWCRatesRecursive(int parentId)
        {
            using (XPCollection<tblQuoteEstimationRoutings> xpcRoutings = new XPCollection<tblQuoteEstimationRoutings>())
            {
                xpcRoutings.CriteriaString = "Quote_Detail_ID = " + parentId.ToString() + " AND Sub_Level = 'True'";
                xpcRoutings.Load();
                foreach (tblQuoteEstimationRoutings newRouting in xpcRoutings)
                {
                    tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(newRouting.Work_Center_ID);
                    if ((wc != null))
                    {
                        newRouting.Hourly_Rate = Convert.ToDouble(wc.Hourly_Rate);
                        newRouting.Save();
                    }
                }
            }

            // Each child BOM becomes the parent for the next level down.
            using (XPCollection<tblQuoteEstimationBOMs> xpcTopLevelBOMs = new XPCollection<tblQuoteEstimationBOMs>())
            {
                xpcTopLevelBOMs.CriteriaString = "Quote_Detail_ID = " + parentId.ToString() + " AND Sub_Level = 'True'";
                xpcTopLevelBOMs.Load();
                foreach (tblQuoteEstimationBOMs thisRecord in xpcTopLevelBOMs)
                {
                    UpdateWCRatesRecursive(thisRecord.BOM_ID);
                }
            }
        }

        private void correctUpdateRoutingToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the correction tool modally for the same estimate, level and quantity.
            frmQuoting.frmCorrectUpdateRoutings f = new frmQuoting.frmCorrectUpdateRoutings(this.detailID, this.subLevel, this.topLevelDetail_ID, upLevelManQty, true);
            f.ShowDialog();
        }

        private void btnViewChangeHistory_Click(object sender, EventArgs e)
        {
            // The history form is told whether this is a top-level or sub-level estimate, with the
            // same detailID in both cases.
            if (!this.subLevel)
            {
                frmPlanning.frmProductionOrderRoutingChanges f = new frmPlanning.frmProductionOrderRoutingChanges("Quote Estimate", this.detailID, "");
                f.ShowDialog();
            }
            else
            {
                frmPlanning.frmProductionOrderRoutingChanges f = new frmPlanning.frmProductionOrderRoutingChanges("Quote Estimate Sub-Level", this.detailID, "");
                f.ShowDialog();
            }
        }

        private void viewProductHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                // Product keys are the code and issue level joined by "+", so code ABC at issue 2
                // gives "ABC+2". The lookup only confirms that the product exists before the form
                // opens.
                tblProducts p = Session.DefaultSession.GetObjectByKey<tblProducts>(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString());
                if ((p != null))
                {
                    frmProducts f = new frmProducts("");
                    f.recordToLoad = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                    // The products form opens on its purchase history tab as a non-modal child of
                    // this form's MDI parent.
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

        private void exportGridToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export file name carries the detail ID, as in Estimate-512.
            Common_Code.GridExport.ToExcel(this.gridView1, "Estimate-" + quoteDetail.Detail_ID.ToString());
        }

        private void cbFairRequired_Click(object sender, EventArgs e)
        {
            // The click handler flips the box's state itself.
            cbFairRequired.Checked = !cbFairRequired.Checked;
        }

        private void cbCCRequired_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbCCRequired_Click(object sender, EventArgs e)
        {
            cbCCRequired.Checked = !cbCCRequired.Checked;
        }

        private void linkCurrentLineToPurchaseEnquiryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is given the focused line's ID. A PEID of 0 afterwards means no enquiry
            // was linked, and the row is left unchanged.
            frmRelinkPurchaseEnquiry f = new frmRelinkPurchaseEnquiry(Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)), this.subLevel, this.detailID);
            f.ShowDialog();
            if (f.PEID != 0)
            {
                DataRow dr = gridView1.GetFocusedDataRow();
                // PEIN is shown as enquiry ID and item number, for example PEID 77 with item 3
                // gives "77/3". The row is then saved at once.
                dr["PEIN"] = f.PEID.ToString() + "/" + f.ItemNo.ToString();
                dr["PE_ID"] = f.PEID;
                saveLineItem(dr, this.detailID);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

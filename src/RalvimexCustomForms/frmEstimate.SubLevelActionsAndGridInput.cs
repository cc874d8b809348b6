/*
 * Lets the user act on one estimate sub-level and its routing grid: push the sub-level's estimated
 * BOM and routing lines into the product tables, take the routing from an earlier estimate, sales
 * order, production order or product, open the attachments, summary and deleted-line dialogs, and
 * control how the routing grid edits. The handlers share the form's detailID, subLevel, dtCombi
 * and grid state. After any change of routing source, the detail is reloaded, then every dtCombi
 * row is recalculated and saved before the combined total is worked out. The grid handlers number
 * new stages, add rows from the keyboard and steer the editor past read-only cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.frmSearch;


namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        /// <summary>
        /// Replaces the product's routing and BOM with this sub-level's estimate lines. The product
        /// key is code + "+" + issue level, so code "AB12" with issue "C" gives "AB12+C". Existing
        /// product routings and BOMs are deleted before the copy, so running it twice does not
        /// double the lines.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Update Product Routing with this Routing?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Doubling single quotes lets the key sit inside the quoted SQL literals below.
                // For example, O'Neil becomes O''Neil.
                string productKeySql = (txtSubLevelProductCode.Text + "+" + txtSubLevelIssueLevel.Text).Replace("'", "''");
                //find product
                object productCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = '" + productKeySql + "'");
                // When the product does not exist yet, the new-product dialog is shown first so
                // the following UPDATEs have a row to act on; if that dialog is cancelled and no
                // product was created, nothing is written.
                if (productCount == null || (int)productCount == 0)
                {
                    frmStock.frmNewProductFromLineItem frmstock = new frmStock.frmNewProductFromLineItem();
                    frmstock.productCode = txtSubLevelProductCode.Text;
                    frmstock.issueLevel = txtSubLevelIssueLevel.Text;
                    frmstock.Description = txtSubLevelDescription.Text;
                    frmstock.ShowDialog();
                    // The recount passes the key as a parameter, so it uses the raw text without
                    // the quote doubling.
                    productCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @p0", new[] { "@p0" }, new object[] { txtSubLevelProductCode.Text + "+" + txtSubLevelIssueLevel.Text });
                    if (productCount == null || (int)productCount == 0)
                        return;
                }
                // Both deletes run before the copy loops. Without them the copied lines would be
                // added to the old ones instead of replacing them.
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductRoutings WHERE Product_ID ='" + productKeySql + "'");
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductsBOMs WHERE Product_ID ='" + productKeySql + "'");
                // The product is flagged as made in-house because it now has a routing and BOM
                // from the estimate.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProducts SET Internal_Manufacture = 1 WHERE Product_Key ='" + productKeySql + "'");

                // Answering No leaves the product's Master_Routing value as it was; it is not
                // cleared.
                if (MessageBox.Show("Set as Master Routing?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblProducts SET Master_Routing = 1 WHERE Product_Key ='" + productKeySql + "'");
                }

                // The quote BOM and routing lines are read through their own session, built from
                // XpoDefault.ConnectionString.
                Session subSession = new Session();
                subSession.ConnectionString = XpoDefault.ConnectionString;
                using (XPCollection<tblQuoteEstimationBOMs> quoteBOMs = new XPCollection<tblQuoteEstimationBOMs>(subSession))
                {
                    // The filter keeps the rows for this quote detail and this sub-level only. The
                    // sub-level is compared as quoted text.
                    quoteBOMs.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'";
                    quoteBOMs.Load();
                    foreach (tblQuoteEstimationBOMs b in quoteBOMs)
                    {
                        // Each quote BOM line becomes a new product BOM row with the same field
                        // values, but with Product_ID set to the product key. Save writes each row
                        // as it is built.
                        new tblProductsBOMs()
                        {
                            Product_ID = txtSubLevelProductCode.Text + "+" + txtSubLevelIssueLevel.Text,
                            Component = b.Component,
                            Component_Length = b.Component_Length,
                            UOM_Length = b.UOM_Length,
                            Req_Product_Code = b.Req_Product_Code,
                            Req_Product_Description = b.Req_Product_Description,
                            Req_Product_Qty = b.Req_Product_Qty,
                            UOM = b.UOM,
                            Type = b.Type,
                            Notes = b.Notes,
                            External_Notes = b.External_Notes,
                            Routing_Stage = b.Routing_Stage,
                            Set_Batch_Cost = b.Set_Batch_Cost,
                            Cost_Price = b.Cost_Price,
                            Carriage_Price = b.Carriage_Price,
                            RM_Cost = b.RM_Cost,
                            MFR_Order_Qty = b.MFR_Order_Qty,
                            Percent_Mark_Up = b.Percent_Mark_Up,
                            Work_Center_ID = b.Work_Center_ID,
                            C_of_C = b.C_of_C,
                            C_of_A = b.C_of_A,
                            Testing = b.Testing,
                            Supplier_ID = b.Supplier_ID,
                            PE_ID = b.PE_ID,
                            PE_IN = b.PE_IN,
                            Issue_Level = b.Issue_Level,
                            Alternative = b.Alternative,
                            Eco_Qty_Low = b.Eco_Qty_Low,
                            Eco_Qty_High = b.Eco_Qty_High,
                            Days = b.Days,
                            Nominal_ID = b.Nominal_ID,
                            Supplier_Part_No = b.Supplier_Part_No
                        }.Save();
                    }
                }
                using (XPCollection<tblQuoteEstimationRoutings> quoteRoutings = new XPCollection<tblQuoteEstimationRoutings>(subSession))
                {
                    quoteRoutings.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'";
                    quoteRoutings.Load();
                    foreach (tblQuoteEstimationRoutings r in quoteRoutings)
                    {
                        // Use_Routing is first set to true and then taken from the quote routing
                        // line further down, so the copied value is what is kept.
                        tblProductRoutings pr = new tblProductRoutings();
                        pr.Product_ID = txtSubLevelProductCode.Text + "+" + txtSubLevelIssueLevel.Text;
                        pr.Use_Routing = true;
                        pr.Stage = r.Stage;
                        pr.Description = r.Description;
                        pr.Notes = r.Notes;
                        pr.Bundle_Time = r.Bundle_Time;
                        pr.Prog_Minutes = r.Prog_Minutes;
                        pr.Set_Minutes = r.Set_Minutes;
                        pr.Run_Minutes = r.Run_Minutes;
                        pr.Work_Center_ID = r.Work_Center_ID;
                        pr.Hourly_Rate = r.Hourly_Rate;
                        pr.Piece_Work = r.Piece_Work;
                        pr.Use_Routing = r.Use_Routing;
                        pr.Tool_No = r.Tool_No;
                        pr.Prog_No = r.Prog_No;
                        pr.Alternative = r.Alternative;
                        pr.Eco_Qty_Low = r.Eco_Qty_Low;
                        pr.Eco_Qty_High = r.Eco_Qty_High;
                        pr.Save();
                    }
                }
                // The routing's date-updated stamp is set only after every BOM and routing row has
                // been saved.
                frmStock.CommonStockCode.UpdateProductRoutingDateUpdated(txtSubLevelProductCode.Text + "+" + txtSubLevelIssueLevel.Text);

                MessageBox.Show("Product Routing Updated!");
            }
        }

        /// <summary>
        /// Lets the user pick a new routing source and copies it into this quote detail. The choice
        /// is read from the search form's public fields once the modal dialog closes.
        /// </summary>
        private void btnSubLevelReselctRoutingSource_Click(object sender, EventArgs e)
        {
            frmSearchPreviousEstimatesAndRoutings search = new frmSearchPreviousEstimatesAndRoutings(txtSubLevelProductCode.Text, txtSubLevelIssueLevel.Text, quoteDetail.Detail_ID.ToString());
            search.SetInitialSearchText("product_code:" + txtSubLevelProductCode.Text);
            search.ShowDialog();
            // When the base price option is chosen, nothing is copied, but the reload and
            // recalculation below still run.
            if (!search.useBasePrice)
            {
            if (search.useMaster)
            {
                // The master path builds the product key from the chosen code and issue level, and
                // always passes true for both flags.
                copyProductRouting(search.productCode + "+" + search.issueLevel, detailID, true, true);
                }
            else
            {
                // A copy happens only when the user did not ask for a new routing, a source type
                // was chosen and its ID is not "0".
                if (!search.createNew && search.detailRoot != "" && search.detailID != "0")
                {
                    // Each source type copies its routing into this detail and then copies its
                    // routing-change records, labelled "Quote Estimate Sub-Level". A source type
                    // not listed here copies nothing.
                    switch (search.detailRoot)
                    {
                        case "Estimate":
                            copyQuoteRouting(Convert.ToInt32(search.detailID), detailID, true);
                            // Copy routing changes from source
                            frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Quote Estimate", Convert.ToInt32(search.detailID), "", "Quote Estimate Sub-Level", detailID, "");
                            break;
                        case "SalesOrder":
                            copySalesOrderRouting(Convert.ToInt32(search.detailID), detailID, true);
                            // Copy routing changes from source
                            frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Sales Order", Convert.ToInt32(search.detailID), "", "Quote Estimate Sub-Level", detailID, "");
                            break;
                        case "ProductionOrder":
                            copyProductionRouting(Convert.ToInt32(search.detailID), detailID, true);
                            // Copy routing changes from source
                            frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Production Order", Convert.ToInt32(search.detailID), "", "Quote Estimate Sub-Level", detailID, "");
                            break;
                        case "Product":
                            // For products, detailID holds the product key string rather than a
                            // number. That is why it goes into the text argument of
                            // copyRoutingChanges, with 0 as the numeric ID.
                            copyProductRouting(search.detailID, detailID, true, search.routingIsMaster);
                            frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Products", 0, search.detailID, "Quote Estimate Sub-Level", detailID, "");
                            break;
                    }
                }
            }
            }
            // This runs even if the dialog was cancelled. The detail is reloaded, each dtCombi row
            // is recalculated and saved against detailID, and then the combined total is
            // recomputed.
            loadQuoteDetail();
            foreach (DataRow dr in dtCombi.Rows)
            {
                calcCombiTotals(dr);
                saveLineItem(dr, detailID);
            }
            calcCombindTotal();
        }
        private void subLevelAttachments_Click(object sender, EventArgs e)
        {
            // Attachments here are keyed as code + "/" + issue level, not with the "+" used for
            // product keys.
            frmAttachments attachments = new frmAttachments(txtSubLevelProductCode.Text + "/" + txtSubLevelIssueLevel.Text, false, "Product", "Product Attachment", false);
            attachments.Show();
            // The attachments window is opened with Show, so it is not modal. The count is read
            // straight away, before the user can add anything in that window.
            getAttachmentsCount(true);
        }

        private void btnSummary_Click(object sender, EventArgs e)
        {
            frmQuoting.frmEstimateSummary summary = new frmQuoting.frmEstimateSummary(dtCombi, Convert.ToDouble(txtManQty.Text), Convert.ToDouble(txtReqQty.Text), markup, cbComplete.Checked);
            summary.ShowDialog();
            // The Complete flag is copied back from the summary, and changesMade is set whether or
            // not anything changed.
            cbComplete.Checked = summary.cbComplete.Checked;
            changesMade = true;
        }

        private void restoreDeletedLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEstimatingDeletedRoutings restore = new frmEstimatingDeletedRoutings(detailID);
            restore.ShowDialog();
            // The detail is reloaded after the modal restore dialog closes, so restored lines show
            // in the grid.
            loadQuoteDetail();
        }
        /// <summary>
        /// Gives each new row the next stage number, marks it as a used routing line and saves it
        /// at once. A RowCount of 1 means the new row is the only row, so it starts at stage 10.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            if (gridView1.RowCount == 1)
            {
                gridView1.SetRowCellValue(e.RowHandle, combiStage, 10);
            }
            else
            {
                int intIssue = 0;
                // Row RowCount - 2 is the row just above the new one. A stage of 30 there gives
                // 40. Text that does not parse leaves intIssue at 0, so the stage becomes 10.
                int.TryParse(gridView1.GetRowCellValue(gridView1.RowCount - 2, combiStage).ToString(), out intIssue);
                intIssue += 10;
                gridView1.SetRowCellValue(e.RowHandle, combiStage, intIssue);
            }
            gridView1.SetRowCellValue(e.RowHandle, combiRouting, true);
            gridView1.SetRowCellValue(e.RowHandle, combiCurrentType, "Routing");
            gridView1.SetRowCellValue(e.RowHandle, combiUse, true);
            gridView1.SelectRow(e.RowHandle);
            // UpdateCurrentRow posts the new values, so the focused DataRow passed to
            // saveRoutingLineItem already holds them.
            gridView1.UpdateCurrentRow();
            saveRoutingLineItem(gridView1.GetFocusedDataRow());
        }

        /// <summary>
        /// Keyboard shortcuts work only while the grid is editable. Insert adds a row anywhere, and
        /// Down adds one only from the last visible row.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridView1.OptionsBehavior.Editable)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    // PostEditor commits the value in the open cell editor before the new row
                    // takes focus.
                    gridView1.PostEditor();
                    gridView1.AddNewRow();
                }
                if (e.KeyCode == Keys.Down)
                {
                    if (gridView1.IsLastVisibleRow)
                    {
                        gridView1.PostEditor();
                        gridView1.AddNewRow();
                    }
                }
            }
        }
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // supressEditor cancels just one editor opening; it is cleared straight away so the
            // next attempt goes ahead.
            e.Cancel = supressEditor;
            supressEditor = false;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo gridViewInfo = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)gridView1.GetViewInfo();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = gridViewInfo.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.FocusedColumn);
            // A cell counts as read-only when its back colour matches readonlyCellColor. Editing
            // is then cancelled and focus moves on.
            if (cellInfo.Appearance.BackColor == readonlyCellColor)//If readonly cell colour
            {
                e.Cancel = true; //cancel editing this cell...
                // On the last visible column, focus moves down to the same column of the next row.
                if (gridView1.FocusedColumn.VisibleIndex == gridView1.VisibleColumns.Count - 1) // if last column
                {
                    gridView1.FocusedRowHandle++;
                }
                else //otherwise move forwards 
                {
                    // The scan moves right to the first cell whose colour is not the read-only
                    // colour, focuses it and opens its editor there.
                    for (int i = gridView1.FocusedColumn.VisibleIndex + 1; i < gridView1.VisibleColumns.Count - 1; i++)
                    {
                        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo newCellInfo = gridViewInfo.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.VisibleColumns[i]);
                        if (newCellInfo != null)
                        {
                            if (newCellInfo.Appearance.BackColor != readonlyCellColor)
                            {
                                gridView1.FocusedColumn = gridView1.VisibleColumns[i];
                                gridView1.ShowEditor();
                                break;
                            }
                        }
                    }
                }
            }
            //Don't allow these columns to be edited.
            if (gridView1.FocusedColumn == combiFiles)
            {
                e.Cancel = true;
            }
            if (gridView1.FocusedColumn == combiSupplierName)
            {
                e.Cancel = true;
            }
            if (gridView1.FocusedColumn == combiPEIN)
            {
                e.Cancel = true;
            }
            // The caption and the old value are stored only when the editor will really open.
            if (!e.Cancel)
            {
                editingField = gridView1.FocusedColumn.Caption;
                oldEditingValue = gridView1.GetFocusedValue();
            }
        }
    }
}

/*
 * Keeps the product's combined routing and BOM grid in step with the database as cells are edited.
 * When an editor closes, the edit is written to a history record. A change to the work centre or
 * to the Routing tick can move the line between the routing and BOM tables, and the other columns
 * then trigger lookups or cost recalculations before the line is saved. New rows get the next
 * stage number and start as routing lines. Two further helpers fill a row from the product table
 * or from a product search dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using NORNEREN.CommonCode;
using Database_Objects;
using NORNEREN.frmStock;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// Runs each time a cell editor closes on the combined grid. Setting supressEndEdit skips
        /// exactly one such event, because the else branch clears the flag again. Reading the row's
        /// Routing flag decides whether the line is treated as a routing operation or as a BOM
        /// component.
        /// </summary>
        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
            if (!this.supressEndEdit)
            {
                // The old value is logged only when editingField names the column that was being
                // edited. Otherwise the history record gets null as the old value, with the stage
                // number and the new value.
                if (editingField == gridView1.FocusedColumn.Caption)
                {
                    frmPlanning.frmProductionOrderRoutingChanges.createHistoryRecord("Products", 0, Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.combiStage)), this.gridView1.FocusedColumn.Caption, oldEditingValue, this.gridView1.GetFocusedValue(), this.currentProduct.Product_Key);
                }
                else
                {
                    frmPlanning.frmProductionOrderRoutingChanges.createHistoryRecord("Products", 0, Convert.ToInt32(gridView1.GetFocusedRowCellValue(this.combiStage)), this.gridView1.FocusedColumn.Caption, null, this.gridView1.GetFocusedValue(), this.currentProduct.Product_Key);
                }
                // The work centre's Direct column decides the line type. A missing row or a value
                // that does not parse leaves direct false, so the line becomes a BOM line.
                if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                {
                    var res = Session.DefaultSession.ExecuteScalar("SELECT Direct FROM tblWorkCentres WHERE WC_Code ='" + gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString().Replace("'", "''") + "'");
                    bool direct = false;
                    if (res != null)
                    {
                        bool.TryParse(res.ToString(), out direct);
                    }
                    if (direct)
                    {
                        this.gridView1.SetFocusedRowCellValue(this.combiRouting, true);
                        // When a direct work centre is chosen for a BOM line, its BOM record is
                        // deleted first. The ID is cleared so that saveLineItem writes the line as
                        // a new routing record rather than updating the deleted one.
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "BOM")
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != DBNull.Value)
                            {
                                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductsBOMs WHERE BOM_ID = " + Convert.ToInt64(this.gridView1.GetFocusedRowCellValue(this.combiID)));
                                this.gridView1.SetFocusedRowCellValue(this.combiID, DBNull.Value);
                            }

                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "Routing");
                            saveLineItem(this.gridView1.GetFocusedDataRow());
                        }
                    }
                    else
                    {
                        this.gridView1.SetFocusedRowCellValue(this.combiRouting, false);
                        // This mirrors the direct case: the routing record is removed and the line
                        // becomes a BOM line. The quantity is reset to 1 because routing rows
                        // carry no component quantity.
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "Routing")
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != DBNull.Value)
                            {
                                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductRoutings WHERE Routing_ID = " + Convert.ToInt64(this.gridView1.GetFocusedRowCellValue(this.combiID)));
                                this.gridView1.SetFocusedRowCellValue(this.combiID, DBNull.Value);
                            }

                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "BOM");
                            this.gridView1.SetFocusedRowCellValue(this.combiQty, 1);
                            saveLineItem(this.gridView1.GetFocusedDataRow());
                        }
                    }
                }

                // Toggling the Routing tick by hand moves the line between tables in the same way.
                // A null tick counts as unticked, so such a line is treated as a BOM line.
                if (this.gridView1.FocusedColumn == this.combiRouting)
                {
                    if (this.gridView1.GetFocusedRowCellValue(this.combiRouting) == DBNull.Value || Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.combiRouting)) == false)
                    {
                        if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "Routing")
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiID) != DBNull.Value)
                            {
                                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductRoutings WHERE Routing_ID = " + Convert.ToInt64(this.gridView1.GetFocusedRowCellValue(this.combiID)));
                                this.gridView1.SetFocusedRowCellValue(this.combiID, DBNull.Value);
                            }

                            this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "BOM");
                            this.gridView1.SetFocusedRowCellValue(this.combiQty, 1);
                            saveLineItem(this.gridView1.GetFocusedDataRow());
                        }
                    }
                    else if (this.gridView1.GetFocusedRowCellValue(this.combiCurrentType).ToString() == "BOM")
                    {
                        if (this.gridView1.GetFocusedRowCellValue(this.combiID) != DBNull.Value)
                        {
                            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductsBOMs WHERE BOM_ID = " + Convert.ToInt64(this.gridView1.GetFocusedRowCellValue(this.combiID)));
                            this.gridView1.SetFocusedRowCellValue(this.combiID, DBNull.Value);
                        }

                        this.gridView1.SetFocusedRowCellValue(this.combiCurrentType, "Routing");
                        saveLineItem(this.gridView1.GetFocusedDataRow());
                    }
                }
                else
                {
                    // Edits in any other column land here, including the work-centre edit handled
                    // above, which by now has set the Routing flag. An unticked or null flag means
                    // the row is a BOM component.
                    if (this.gridView1.GetFocusedRowCellValue(this.combiRouting) == DBNull.Value || Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.combiRouting)) == false)
                    {
                        // This runs on every BOM-column edit, before the column-specific handling.
                        // Each value that fails to parse stays at 0.
                        try
                        {
                            DataRow dr = this.gridView1.GetFocusedDataRow();
                            double cost_len = 0;
                            double.TryParse(dr["UOM_Length"].ToString(), out cost_len);
                            double comp_len = 0;
                            double.TryParse(dr["Component_Length"].ToString(), out comp_len);
                            double req_qty = 0;
                            double.TryParse(dr["Req_Product_Qty"].ToString(), out req_qty);
                            double cost_price = 0;
                            double.TryParse(dr["combiRMCost"].ToString(), out cost_price);
                            double order_qty = 0;
                            double.TryParse(dr["combiMFROrderQty"].ToString(), out order_qty);

                            // The UOM ratio is fixed at 1 here. The RO quantity is always
                            // recomputed from the two lengths.
                            double uom_ratio = 1;
                            dr["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(cost_len, comp_len, uom_ratio);

                            // When the component length, cost length and cost price are all
                            // positive, the required quantity becomes the component length. The
                            // price becomes a cost per unit of length, so 10.00 over a cost length
                            // of 3 gives 3.33. If any of them is zero, the price and totals are
                            // left as they are.
                            if (comp_len > 0 && cost_price > 0 && cost_len > 0)
                            {
                                dr["Req_Product_Qty"] = comp_len;
                                dr["Cost_Price"] = Math.Round(cost_price / cost_len, 2, MidpointRounding.AwayFromZero);
                                calcCombiTotals(dr);
                            }
                        }
                        catch
                        {

                        }


                        var col = this.gridView1.FocusedColumn;
                        // Changing the product code or issue level refreshes three things: the
                        // in-database flag, the attachment count and the product type
                        // abbreviation, each looked up by code and issue level.
                        if (this.gridView1.FocusedColumn == this.combiRequiredProductCode || this.gridView1.FocusedColumn == this.combiIssueLevel)
                        {
                            this.gridView1.SetFocusedRowCellValue(this.combiPDB, Common.checkProductIsInDB(this.gridView1.GetFocusedRowCellValue(this.combiRequiredProductCode).ToString(), this.gridView1.GetFocusedRowCellValue(this.combiIssueLevel).ToString()));
                            this.gridView1.SetFocusedRowCellValue(this.combiFiles, Common.getProductsAttachmentsCount(this.gridView1.GetFocusedRowCellValue(this.combiRequiredProductCode).ToString(), this.gridView1.GetFocusedRowCellValue(this.combiIssueLevel).ToString(), false, false));
                            this.gridView1.SetFocusedRowCellValue(this.Product_Type_Abb, Common.getProductTypeAbbriviation(this.gridView1.GetFocusedRowCellValue(this.combiRequiredProductCode).ToString(), this.gridView1.GetFocusedRowCellValue(this.combiIssueLevel).ToString()));
                        }
                        else if (this.gridView1.FocusedColumn == this.Component_Length || this.gridView1.FocusedColumn == this.UOM_Length || this.gridView1.FocusedColumn == this.combiQty || this.gridView1.FocusedColumn == this.combiDiscount || this.gridView1.FocusedColumn == this.combiUnitCost || this.gridView1.FocusedColumn == this.combiSetBatchCost || this.gridView1.FocusedColumn == this.combiCarriage)
                        {
                            calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                        else if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            // For a BOM line, the work centre's Mark_Up is copied into the
                            // discount column. A cleared work centre sets it to 0, and an unknown
                            // code leaves it unchanged.
                            if (this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre) != DBNull.Value)
                            {
                                var w = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString());
                                if (w != null)
                                {
                                    this.gridView1.SetFocusedRowCellValue(this.combiDiscount, w.Mark_Up);
                                }
                            }
                            else
                            {
                                this.gridView1.SetFocusedRowCellValue(this.combiDiscount, 0);
                            }
                        }
                        else if (this.gridView1.FocusedColumn == this.Nominal_ID)
                        {
                            // An empty description is taken to mean the nominal ID was not found.
                            // The user is warned and the existing description is kept.
                            bool is_sales;
                            string desc = Common.getNominalDescription(this.gridView1.GetFocusedRowCellValue(this.Nominal_ID).ToString(), out is_sales);
                            if (desc != "")
                            {
                                this.gridView1.SetFocusedRowCellValue(this.Nominal_Description, desc);
                            }
                            else
                            {
                                MessageBox.Show("Warning: Nominal ID does not exist!");
                            }
                        }
                    }
                    else
                    {
                        var col = this.gridView1.FocusedColumn;
                        // For a routing line, the work centre supplies its hourly rate and
                        // standard operation description. The rate is set before the recalculation
                        // below, so the totals use the new rate.
                        if (this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            if (this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre) != DBNull.Value)
                            {
                                var o = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(this.gridView1.GetFocusedRowCellValue(this.combiWorkCentre).ToString());
                                if (o != null)
                                {
                                    this.gridView1.SetFocusedRowCellValue(this.combiHourlyRate, o.Hourly_Rate);
                                    this.gridView1.SetFocusedRowCellValue(this.combiDescription, o.Std_Op_Description);
                                }
                            }
                            else
                            {
                                this.gridView1.SetFocusedRowCellValue(this.combiHourlyRate, 0);
                            }
                        }
                        // These columns change time or cost for a routing line. The work centre is
                        // included so that the new hourly rate is applied.
                        if (this.gridView1.FocusedColumn == this.combiUse || this.gridView1.FocusedColumn == this.combiProgMins || this.gridView1.FocusedColumn == this.combiSetMins || this.gridView1.FocusedColumn == this.combiRunMins || this.gridView1.FocusedColumn == this.combiWorkCentre)
                        {
                            calcCombiTotals(this.gridView1.GetFocusedDataRow());
                        }
                    }

                    // Every edit that is not a Routing-tick toggle saves the row here. A row that
                    // was already saved during a work-centre type switch is saved again with the
                    // recalculated values.
                    this.saveLineItem(this.gridView1.GetFocusedDataRow());
                }
            }
            else
            {
                supressEndEdit = false;
                return;
            }
        }

        /// <summary>
        /// New rows are numbered in steps of 10. The RowCount of 1 test counts the new row, so a
        /// first row gets stage 10. Otherwise the row at RowCount - 2 is read: a last stage of 30
        /// gives 40, and an unparseable stage gives 10.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            if (this.gridView1.RowCount == 1)
            {
                this.gridView1.SetRowCellValue(e.RowHandle, this.combiStage, 10);
            }
            else
            {
                int laststage = 0;
                int.TryParse(this.gridView1.GetRowCellValue(this.gridView1.RowCount - 2, this.combiStage).ToString(), out laststage);
                laststage = (laststage += 10);
                this.gridView1.SetRowCellValue(e.RowHandle, this.combiStage, laststage);
            }
            // A new row starts as a used routing line and is saved at once through the routing
            // save path.
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiRouting, true);
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiCurrentType, "Routing");
            this.gridView1.SetRowCellValue(e.RowHandle, this.combiUse, true);
            this.saveRoutingLineItem(this.gridView1.GetFocusedDataRow());
        }

        /// <summary>
        /// This fills a row from the product table using a separate session on the default
        /// connection string. It matches on product code, and on issue level too when one is set.
        /// </summary>
        private void loadCombiProductInfo(int rowHandle)
        {
            Session s = new Session();
            s.ConnectionString = Session.DefaultSession.ConnectionString;
            XPCollection<tblProducts> p = new XPCollection<tblProducts>(s);
            if (this.gridView1.GetRowCellValue(rowHandle, this.combiIssueLevel) == DBNull.Value || this.gridView1.GetRowCellValue(rowHandle, this.combiIssueLevel).ToString() == "")
            {
                p.CriteriaString = "Product_Code = '" + this.gridView1.GetRowCellValue(rowHandle, this.combiRequiredProductCode).ToString().Replace("'", "''") + "'";
            }
            else
            {
                p.CriteriaString = "Product_Code = '" + this.gridView1.GetRowCellValue(rowHandle, this.combiRequiredProductCode).ToString().Replace("'", "''") + "' AND Issue_Level = '" + this.gridView1.GetRowCellValue(rowHandle, this.combiIssueLevel).ToString().Replace("'", "''") + "'";
            }
            using (p)
            {
                p.Load();
                // With exactly one match, the row takes its details from that product. The unit
                // cost depends on the work centre: an MFR line is priced by
                // getCalculatedSubProductBOMUnitPrice, passing code+issue and the row quantity,
                // and any other line takes the product's sales price.
                if (p.Count == 1)
                {
                    this.gridView1.SetRowCellValue(rowHandle, this.combiIssueLevel, p[0].Issue_Level);
                    this.gridView1.SetRowCellValue(rowHandle, this.combiDescription, p[0].Full_Description);
                    if (this.gridView1.GetRowCellValue(rowHandle, this.combiWorkCentre).ToString() == "MFR")
                    {
                        double mfrQty = 0.0;
                        double.TryParse(this.gridView1.GetRowCellValue(rowHandle, this.combiQty).ToString(), out mfrQty);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiUnitCost, getCalculatedSubProductBOMUnitPrice(this.gridView1.GetRowCellValue(rowHandle, this.combiRequiredProductCode).ToString() + "+" + this.gridView1.GetRowCellValue(rowHandle, this.combiIssueLevel).ToString(), mfrQty));
                    }
                    else
                    {
                        this.gridView1.SetRowCellValue(rowHandle, this.combiUnitCost, p[0].Sales_Price);
                    }
                    this.gridView1.SetRowCellValue(rowHandle, this.combiDiscount, p[0].Default_Markup);
                    this.gridView1.SetRowCellValue(rowHandle, this.combiUOM, p[0].Sales_UOM);
                    this.gridView1.SetRowCellValue(rowHandle, this.Product_Type_Abb, Common.getProductTypeAbbriviation(p[0].Product_Code, p[0].Issue_Level));
                    this.gridView1.SetRowCellValue(rowHandle, this.combiPDB, true);
                }
                else if (p.Count > 1)
                {
                    frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");
                    frm.SetInitialSearchText("product_code:" + this.gridView1.GetRowCellValue(rowHandle, this.combiRequiredProductCode).ToString());
                    frm.ShowDialog();
                    if (frm.Product_Key != "" && s.GetObjectByKey<tblProducts>(frm.Product_Key) != null)
                    {
                        tblProducts selected = s.GetObjectByKey<tblProducts>(frm.Product_Key);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiIssueLevel, selected.Issue_Level);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiDescription, selected.Full_Description);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiUnitCost, selected.Sales_Price);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiDiscount, selected.Default_Markup);
                        this.gridView1.SetRowCellValue(rowHandle, this.combiUOM, selected.Sales_UOM);
                        this.gridView1.SetRowCellValue(rowHandle, this.Product_Type_Abb, Common.getProductTypeAbbriviation(selected.Product_Code, selected.Issue_Level));
                        this.gridView1.SetRowCellValue(rowHandle, this.combiPDB, true);
                    }
                }
                else
                {
                    //not in database
                    this.gridView1.SetFocusedRowCellValue(combiPDB, false);
                }
            }
        }

        /// <summary>
        /// This opens the product search for the user to pick a product. Product_Code is reset to
        /// null before the dialog is shown, so a null value afterwards means nothing was chosen and
        /// the row is left unchanged.
        /// </summary>
        private void lookupProductCodes(int rowHandle)
        {
            frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");
            frm.getRecords();
            frm.Product_Code = null;
            frm.ShowDialog();
            if (frm.Product_Code != null)
            {
                // Only the code and issue level are written into the row. The dialog is then
                // disposed whether or not a product was picked.
                this.gridView1.SetRowCellValue(rowHandle, this.combiRequiredProductCode, frm.Product_Code);
                this.gridView1.SetRowCellValue(rowHandle, this.combiIssueLevel, frm.Issue_level);
            }
            frm.Dispose();
        }
    }
}

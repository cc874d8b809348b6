/*
 * Handles double-clicks on the production order's combined grid, where each row is either a BOM
 * line or a routing line. It opens the popup that fits the focused column: attachments, text
 * editors, supplier, nominal and product searches, alternative BOMs or routings, tool and program
 * selectors, a nested production order, stock allocation or purchase forms. The row is kind is
 * read from combiRouting, and routing rows get a smaller set of actions. Every double-click ends
 * by passing the focused row to saveLineItem, which calls saveBOMLineItem or saveRoutingLineItem
 * according to the row's combiCurrentType. loadCombiProductInfo fills a BOM row from tblProducts,
 * and getToolInfo rebuilds a routing row's Tool_No from tblTools_PRORoutings.
 */
using System;
using System.Data.SqlClient;
using DevExpress.Xpo.DB;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using NORNEREN.frmPlanning;
using NORNEREN.frmPurchasing;
using NORNEREN.frmStock;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        /// <summary>
        /// Chooses an action from the focused column and the row kind, then always saves the
        /// focused row. Most editing actions are skipped in readOnlyMode, but viewing actions and
        /// the final save still run.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Both suppress flags are set before and again after HideEditor, so they are true once
            // the editor is closed. DoEvents then handles pending window messages before any popup
            // opens.
            supressEditor = true;
            supressEndEdit = true;
            gridView1.HideEditor();
            supressEditor = true;
            supressEndEdit = true;
            System.Windows.Forms.Application.DoEvents();

            // A DBNull or false combiRouting marks a BOM line and uses this first branch. A true
            // value marks a routing line and uses the else branch further down.
            if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || !Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)))
            {
                // Attachments work only when combiCurrentType is "BOM" and a product code is set.
                // They are keyed as code + "/" + issue level, so code "A100" with issue "B" opens
                // "A100/B".
                if (gridView1.FocusedColumn == combiFiles)
                {
                    //Files
                    if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "BOM")
                    {
                        if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() != "")
                        {
                            frmAttachments fa = new frmAttachments((gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString()) + "/" + (gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString()), false, "Product", "Product Attachment", false);
                            fa.Show();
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

                // The popup's text is written back to the cell after the dialog closes. The dialog
                // result is not checked, so the text goes back however the popup was closed.
                if (gridView1.FocusedColumn == combiExternalNotes && !readOnlyMode)
                {
                    frmMultiLineTextPopup frmText = new frmMultiLineTextPopup(false);
                    frmText.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    frmText.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, frmText.textBox1.Text);
                    frmText.Dispose();
                }

                // The grid is only changed when the search returns a non-empty company_ID. That ID
                // is parsed as an int and loaded through the default XPO session, then both
                // supplier ID and name are written and changesMade is set.
                if (gridView1.FocusedColumn == combiSupplierName && !readOnlyMode)
                {
                    frmSearchCompanies frmSComp = new frmSearchCompanies("Suppliers", true);
                    frmSComp.ShowDialog();


                    if (frmSComp.company_ID != "" && frmSComp.company_ID != null)
                    {

                        Database_Objects.tblCompanies company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblCompanies>(Convert.ToInt32(frmSComp.company_ID));

                        gridView1.SetFocusedRowCellValue(combiSupplierID, company.Company_ID);
                        gridView1.SetFocusedRowCellValue(combiSupplierName, company.Company_Name);
                        changesMade = true;

                    }

                    frmSComp.Dispose();
                }

                // What this column does depends on the work centre. For MFR with a PEIN value, a
                // nested routing form opens for that ID. For XS, stock is allocated. For other
                // rows with a PEID, the purchase place/receive form opens.
                if (gridView1.FocusedColumn == combiPEIN)
                {
                    //XS Line
                    //Popup place and receive or subassembly

                    //Open subassembly
                    if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "MFR")
                    {
                        if (gridView1.GetFocusedRowCellValue(combiPEIN) != DBNull.Value)
                        {
                            // The nested form is modal and inherits readOnlyMode, so a read-only
                            // parent opens a read-only child.
                            frmProductionOrderRouting2 frmPOR = new frmProductionOrderRouting2(Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiPEIN)));
                            frmPOR.readOnlyMode = readOnlyMode;
                            frmPOR.ShowDialog();
                            frmPOR.Dispose();
                        }
                    }
                    else if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "XS" && !readOnlyMode)
                    {
                        //Save line item
                        saveBOMLineItem(gridView1.GetFocusedDataRow());

                        // The line is saved before the stock selector opens, and the focused row
                        // is read again after the save.
                        DataRow row = gridView1.GetFocusedDataRow();

                        if (row[UOM_Length.FieldName] is not DBNull && row[UOM_Length.FieldName] is not null && Convert.ToDouble(row[UOM_Length.FieldName]) > 0)
                        {
                            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID));
                            frmSelectCommonStock frmStock = new frmSelectCommonStock("tblProductionOrderRoutingBOMs", Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)), Convert.ToDouble(txtManQty.Text) * Convert.ToDouble(gridView1.GetFocusedRowCellValue(Component_Length)));
                            frmStock.ShowDialog();
                        }
                        else
                        {
                            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID));
                            frmSelectCommonStock frmStock = new frmSelectCommonStock("tblProductionOrderRoutingBOMs", Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)), Convert.ToDouble(txtManQty.Text) * Convert.ToDouble(gridView1.GetFocusedRowCellValue(combiQty)));
                            frmStock.ShowDialog();
                        }


                        // After the selector closes, the PEIN cell is replaced with the allocation
                        // text that Stock_Engine builds for this row's ID in
                        // tblProductionOrderRoutingBOMs.
                        gridView1.SetFocusedRowCellValue(combiPEIN, Stock_Engine.getAllocatedStockStringIfStockTransactionIsAllocated("tblProductionOrderRoutingBOMs",Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID))));

                    }
                    else  if (gridView1.GetFocusedRowCellValue(combiPEID) != DBNull.Value && !readOnlyMode) //PR line
                    {
                        // A positive PEID opens that purchase record as a non-modal MDI child.
                        // Zero or below first asks which purchase order to use for this order and
                        // stage.
                        if (Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiPEID)) > 0)
                        {
                            //Already Created
                            frmPurchasingPlaceReceiveCost frmPlace = new frmPurchasingPlaceReceiveCost();
                            frmPlace.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiPEID));
                            frmPlace.MdiParent = MdiParent;
                            frmPlace.Show();
                        }
                        else
                        {
                            //Need to create
                            //Do we need to select an existing po
                            frmSelectPurchaseOrder sel = new frmSelectPurchaseOrder(headerDetail.PRO_ID.ToString(), gridView1.GetFocusedRowCellValue(combiStage).ToString());
                            sel.ShowDialog();

                            // A selectedRecord of 0 means nothing was chosen. Otherwise the
                            // purchase form is placed over this form, at the same top, left and
                            // width.
                            if (sel.selectedRecord != 0)
                            {
                                frmPurchasingPlaceReceiveCost frmPlace = new frmPurchasingPlaceReceiveCost();
                                frmPlace.recordToLoad = sel.selectedRecord;
                                frmPlace.Width = this.Width;
                                frmPlace.StartPosition = FormStartPosition.Manual;
                                frmPlace.Top = this.Top;
                                frmPlace.Left = this.Left;
                                frmPlace.MdiParent = MdiParent;
                                frmPlace.Show();
                            }
                        }
                    }
                }


                // The alternative BOM dialog gets the row, the header ID, the stage number and the
                // manufacture quantity. The whole grid is reloaded afterwards, so the focused row
                // used by the final save is the one focused after the reload.
                if (gridView1.FocusedColumn == combiStage && !readOnlyMode)
                {
                    DataRow currentRow = gridView1.GetFocusedDataRow();
                    frmAlternativeBOMs fAB = new frmAlternativeBOMs(currentRow, headerID, Convert.ToInt32(currentRow["Stage"]), Convert.ToDouble(txtManQty.Text));
                    fAB.ShowDialog();
                    fAB.Dispose();
                    loadRecords(dtCombi, headerID);
                }


                if (gridView1.FocusedColumn == combiNominalID && !readOnlyMode)
                    {
                        frmNominalAccounts frmNominal = new frmNominalAccounts("");
                        frmNominal.ShowDialog();

                        // An empty nominalID means no account was picked. Otherwise the
                        // description is looked up for the new ID, and its out value is discarded.
                        if (frmNominal.nominalID != "")
                        {
                            gridView1.SetFocusedRowCellValue(combiNominalID, frmNominal.nominalID);
                            gridView1.SetFocusedRowCellValue(combiNominalDescription, Common.getNominalDescription(frmNominal.nominalID, out _));
                        }
                    }


                // Uppercase in the popup follows the "Force To UPPERCASE" global setting. In
                // readOnlyMode the text box is read-only, but the value is still written back and
                // logged.
                if (gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {
                    Database_Objects.tblGlobalSettings uppercaseSetting = Common.getGlobalSetting("Force To UPPERCASE");
                    // The old value and the column caption are stored in form fields before the
                    // dialog opens, so the history record can compare them afterwards.
                    oldEditingValue = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    editingField = gridView1.FocusedColumn.Caption;


                    frmMultiLineTextPopup frmText = new frmMultiLineTextPopup(uppercaseSetting.BoolValue);
                    frmText.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    frmText.textBox1.ReadOnly = readOnlyMode;
                    frmText.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, frmText.textBox1.Text);
                    frmText.Dispose();

                    // If editingField still matches the focused caption after the dialog, the
                    // change is logged with the old value. Otherwise it is logged with a null old
                    // value. A history record is written even when the text did not change.
                    if (editingField == gridView1.FocusedColumn.Caption)
                    {
                        frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", headerID, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)), gridView1.FocusedColumn.Caption, oldEditingValue, gridView1.GetFocusedValue(), "");
                    }
                    else
                    {
                        frmProductionOrderRoutingChanges.createHistoryRecord("Production Orders", headerID, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)), gridView1.FocusedColumn.Caption, null, gridView1.GetFocusedValue(), "");
                    }

                }



                if (gridView1.FocusedColumn == combiRequiredProductCode && !readOnlyMode)
                {

                    // With no product code, the user picks one, the product defaults are loaded
                    // and the totals are recomputed. With a code present, the product form opens
                    // for key code + "+" + issue instead, for example "A100+B".
                    if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode) == DBNull.Value || gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() == "")
                    {
                        lookupProductCodes(gridView1.FocusedRowHandle);
                        loadCombiProductInfo(gridView1.FocusedRowHandle);
                        calcCombiTotals(gridView1.GetFocusedDataRow());
                        calcCombiTotalTotals();
                    }
                    else
                    {
                        // Only MFR lines recompute totals and save after the product form closes,
                        // because a product edit there can change the line's costs. XS and BOM
                        // lines just open the form.
                        if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "MFR")
                        {
                            frmProducts frmProduct = new frmProducts("");
                            frmProduct.recordToLoad = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                            frmProduct.ShowDialog();
                            calcCombiTotals(gridView1.GetFocusedDataRow());
                            calcCombiTotalTotals();


                            saveLineItem(gridView1.GetFocusedDataRow());

                        }
                        else if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "XS" || gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() == "BOM")
                        {
                            frmProducts frmProduct = new frmProducts("");
                            frmProduct.recordToLoad = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                            frmProduct.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                // Routing rows get the same text popup as BOM rows but write no history record.
                if (gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {


                    frmMultiLineTextPopup frmText = new frmMultiLineTextPopup(Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
                    frmText.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    frmText.textBox1.ReadOnly = readOnlyMode;
                    frmText.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, frmText.textBox1.Text);
                    frmText.Dispose();
                }


                if (gridView1.FocusedColumn == combiStage && !readOnlyMode)
                {
                    DataRow currentRow = gridView1.GetFocusedDataRow();
                    // Unlike the BOM case, the alternative routing dialog gets no manufacture
                    // quantity. The grid is reloaded afterwards, as for alternative BOMs.
                    frmAlternativeRoutings frmAR = new frmAlternativeRoutings(currentRow, headerID, Convert.ToInt32(currentRow["Stage"]));
                    frmAR.ShowDialog();
                    frmAR.Dispose();
                    loadRecords(dtCombi, headerID);
                }





                //Select alternative MC
                if (gridView1.FocusedColumn == combiToolNo && !readOnlyMode)
                {
                    // Both the tool and the program selector work on the routing's ID. After
                    // either one closes, getToolInfo rebuilds only the row's Tool_No.
                    frmSelectRoutingTools frmSelTool = new frmSelectRoutingTools(Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)));
                    frmSelTool.ShowDialog();
                    getToolInfo(gridView1.GetFocusedDataRow());
                }

                //Select alternative NC
                if (gridView1.FocusedColumn == combiProgNo && !readOnlyMode)
                {
                    frmSelectPrograms frmSelProg = new frmSelectPrograms(Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID)));
                    frmSelProg.ShowDialog();
                    getToolInfo(gridView1.GetFocusedDataRow());
                }
            }
            // The row is saved after every branch, including read-only mode and cases where no
            // popup opened. saveLineItem's false result, for a row that is neither "BOM" nor
            // "Routing", is ignored here.
            saveLineItem(gridView1.GetFocusedDataRow());
        }


        #region Tools
        /// <summary>
        /// Joins the row's routing's Tool_No values from tblTools_PRORoutings with "/", for example
        /// tools 12 and 40 give "12/40". A routing with no tools sets an empty string.
        /// </summary>
        private void getToolInfo(DataRow row)
        {
            System.Data.DataTable dtTools = new System.Data.DataTable();
            // The query has no ORDER BY, so the tools are joined in whatever order the database
            // returns them.
            Common.fillDataTable(dtTools, "SELECT tblTools_PRORoutings.* FROM tblTools_PRORoutings WHERE Routing_ID = @routingId", new SqlParameter("@routingId", row["ID"]));

            string toolNos = "";
            foreach (DataRow dr in dtTools.Rows)
            {
                toolNos = toolNos == "" ? dr["Tool_No"].ToString() : toolNos + "/" + dr["Tool_No"].ToString();
            }
            // The value is written straight into the DataRow, not through
            // gridView1.SetRowCellValue.
            row["Tool_No"] = toolNos;
        }
        #endregion

        #region Combi Routing

        /// <summary>
        /// Product_Code is cleared before the dialog opens, so a null afterwards means the search
        /// was closed without a choice and the row is left unchanged.
        /// </summary>
        private void lookupProductCodes(int rowHandle)
        {
            frmSearchRalvimexProducts frmSearch = new frmSearchRalvimexProducts("");
            frmSearch.Product_Code = null;
            frmSearch.ShowDialog();


            if (frmSearch.Product_Code != null)
            {
                gridView1.SetRowCellValue(rowHandle, combiRequiredProductCode, frmSearch.Product_Code);
                gridView1.SetRowCellValue(rowHandle, combiIssueLevel, frmSearch.Issue_level);
            }
            frmSearch.Dispose();
        }

        private void loadCombiProductInfo(int rowHandle)
        {
            // Nothing happens when the product code is empty. The query uses its own XPO session
            // on the default connection string, not workSession.
            if (gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode).ToString() != "")
            {
                var sessions = new DevExpress.Xpo.Session();
                sessions.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                DevExpress.Xpo.XPCollection<Database_Objects.tblProducts> products = new DevExpress.Xpo.XPCollection<Database_Objects.tblProducts>(sessions);

                // With no issue level, every issue of the code matches, so one code can give
                // several results and the user is asked to choose.
                if (gridView1.GetRowCellValue(rowHandle, combiIssueLevel) == DBNull.Value || gridView1.GetRowCellValue(rowHandle, combiIssueLevel).ToString() == "")
                {
                    products.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Product_Code = ?", gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode).ToString());
                }
                else
                {
                    products.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode).ToString(), gridView1.GetRowCellValue(rowHandle, combiIssueLevel).ToString());
                }

                using (products)
                {

                    products.Load();

                    //We have 1 answer
                    if (products.Count == 1)
                    {

                        // The issue level is copied from the match, which fills it in when the
                        // search was by code alone.
                        gridView1.SetRowCellValue(rowHandle, combiIssueLevel, products[0].Issue_Level);

                        // If the line already has a description, the user is asked before
                        // description, discount (from Default_Markup), UOM and unit cost (from
                        // Sales_Price) are overwritten. An empty description is filled without
                        // asking.
                        if (gridView1.GetFocusedRowCellValue(combiDescription).ToString() != "")
                        {

                            if (MessageBox.Show("Update line details with the product default details (description, price etc.)?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                gridView1.SetRowCellValue(rowHandle, combiDescription, products[0].Full_Description);
                                gridView1.SetRowCellValue(rowHandle, combiDiscount, products[0].Default_Markup);
                                gridView1.SetRowCellValue(rowHandle, combiUOM, products[0].Sales_UOM);
                                gridView1.SetRowCellValue(rowHandle, combiUnitCost, products[0].Sales_Price);
                            }

                        }
                        else
                        {
                            gridView1.SetRowCellValue(rowHandle, combiDescription, products[0].Full_Description);
                            gridView1.SetRowCellValue(rowHandle, combiDiscount, products[0].Default_Markup);
                            gridView1.SetRowCellValue(rowHandle, combiUOM, products[0].Sales_UOM);
                            gridView1.SetRowCellValue(rowHandle, combiUnitCost, products[0].Sales_Price);
                        }

                        // For MFR lines, the unit cost from Sales_Price is then replaced by the
                        // BOM price calculated for key code + "+" + issue and the line quantity. A
                        // quantity that does not parse counts as 0.
                        if (gridView1.GetRowCellValue(rowHandle, combiWorkCentre).ToString() == "MFR")
                        {
                            double qtyValue = 0;
                            double.TryParse(gridView1.GetRowCellValue(rowHandle, combiQty).ToString(), out qtyValue);
                            gridView1.SetRowCellValue(rowHandle, combiUnitCost, getCalculatedSubProductBOMUnitPrice(gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode).ToString() + "+" + gridView1.GetRowCellValue(rowHandle, combiIssueLevel).ToString(), qtyValue));
                        }

                        //Ok so no we can populate the Product_Type_Abb - but why - it is already on the product 
                        gridView1.SetRowCellValue(rowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(products[0].Product_Code, products[0].Issue_Level));

                        // PDB is set true when a product was matched and set false when no product
                        // was found.
                        gridView1.SetRowCellValue(rowHandle, PDB, true);

                    }
                    else if (products.Count > 1)
                    {
                        //Multiple of the same key exist!?
                        frmSearchRalvimexProducts frmSearch = new frmSearchRalvimexProducts("");
                        // Several matches open the product search pre-filled with "product_code:"
                        // and the code, so the user can pick the exact record.
                        frmSearch.SetInitialSearchText("product_code:" + gridView1.GetRowCellValue(rowHandle, combiRequiredProductCode).ToString());
                        frmSearch.ShowDialog();
                        // An empty Product_Key means no pick was made. A key that no longer loads
                        // from the session leaves the row unchanged.
                        if (frmSearch.Product_Key != "")
                        {
                            Database_Objects.tblProducts p = sessions.GetObjectByKey<Database_Objects.tblProducts>(frmSearch.Product_Key);
                            if (p != null)
                            {
                                gridView1.SetRowCellValue(rowHandle, combiIssueLevel, p.Issue_Level);
                                if (gridView1.GetFocusedRowCellValue(combiDescription).ToString() != "")
                                {
                                    if (MessageBox.Show("Update line details with the product default details (description, price etc.)?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        gridView1.SetRowCellValue(rowHandle, combiDescription, p.Full_Description);
                                        gridView1.SetRowCellValue(rowHandle, combiDiscount, p.Default_Markup);
                                        gridView1.SetRowCellValue(rowHandle, combiUOM, p.Sales_UOM);
                                        gridView1.SetRowCellValue(rowHandle, combiUnitCost, p.Sales_Price);
                                    }
                                }
                                else
                                {
                                    gridView1.SetRowCellValue(rowHandle, combiDescription, p.Full_Description);
                                    gridView1.SetRowCellValue(rowHandle, combiDiscount, p.Default_Markup);
                                    gridView1.SetRowCellValue(rowHandle, combiUOM, p.Sales_UOM);
                                    gridView1.SetRowCellValue(rowHandle, combiUnitCost, p.Sales_Price);
                                }

                                //Ok so no we can populate the Product_Type_Abb - but why - it is already on the product 
                                gridView1.SetRowCellValue(rowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(p.Product_Code, p.Issue_Level));
                                gridView1.SetRowCellValue(rowHandle, PDB, true);
                            }
                        }
                    }
                    else
                    {
                        gridView1.SetRowCellValue(rowHandle, PDB, false);
                    }
                }

            }
        }




        //Need to check row type and save a different record.
        public bool saveLineItem(DataRow row)
        {
            // The row type comes from the combiCurrentType column. "BOM" and "Routing" are saved
            // and return true. Any other value, or DBNull, saves nothing and returns false.
            if (row["combiCurrentType"] is not DBNull && row["combiCurrentType"].ToString() == "BOM")
            {
                saveBOMLineItem(row);
                return true;
            }

            if (row["combiCurrentType"] is not DBNull && row["combiCurrentType"].ToString() == "Routing")
            {
                saveRoutingLineItem(row);
                return true;
            }
            return false;
        }

        private void saveRoutingLineItem(DataRow row)
        {
            //Lets manipulate a routing record
            Database_Objects.tblProductionOrderRoutingRoutings routing;
            // An ID of DBNull, "0" or "" creates a new routing object in workSession. Any other ID
            // loads the existing record by key, and gets null if that record is gone.
            if (row["ID"] == DBNull.Value || row["ID"].ToString() == "0" || row["ID"].ToString() == "")
            {
                //New Record
                routing = new Database_Objects.tblProductionOrderRoutingRoutings(workSession);
            }
            else
            {
                //Pull existing record
                routing = workSession.GetObjectByKey<Database_Objects.tblProductionOrderRoutingRoutings>(Convert.ToInt32(row["ID"]));
            }


            if (routing is not null)
            {
                //Parse values into object
                routing.PRO_ID = headerDetail.PRO_ID;
                // Numbers and flags are parsed with TryParse, so DBNull (whose text is "") or
                // unparseable text stores 0 or false. For example, Stage "3" stores 3 and "abc"
                // stores 0.
                int parseVar = 0;
                int.TryParse(row["Stage"].ToString(), out parseVar);
                routing.Stage = parseVar;

                // Text fields are only assigned when the cell is not DBNull, so a null cell keeps
                // whatever the record already holds.
                if (row["Description"] is not DBNull)
                {
                    routing.Description = row["Description"].ToString();
                }

                if (row["Notes"] is not DBNull)
                {
                    routing.Notes = row["Notes"].ToString();
                }

                if (row["combiNominalID"] is not DBNull)
                {
                    routing.Nominal_ID = row["combiNominalID"].ToString();
                }



                if (row["Prog_No"] is not DBNull)
                {
                    routing.Prog_No = row["Prog_No"].ToString();
                }

                if (row["Tool_No"] is not DBNull)
                {
                    routing.Tool_No = row["Tool_No"].ToString();
                }

                // The shared flag is reset to false before each TryParse, so one column's value
                // never carries over to the next.
                bool parseboolVar = false;
                parseboolVar = false;
                bool.TryParse(row["Complete"].ToString(), out parseboolVar);
                routing.Stage_Complete = parseboolVar;

                parseboolVar = false;
                bool.TryParse(row["Rework"].ToString(), out parseboolVar);
                routing.RW = parseboolVar;


                parseboolVar = false;
                bool.TryParse(row["Remake"].ToString(), out parseboolVar);
                routing.RM = parseboolVar;

                parseboolVar = false;
                bool.TryParse(row["Run_As_Second_MC"].ToString(), out parseboolVar);
                routing.Run_As_Second_MC = parseboolVar;

                parseboolVar = false;
                bool.TryParse(row["Include_In_Start_Date_Calculation"].ToString(), out parseboolVar);
                routing.Include_In_Start_Date_Calculation = parseboolVar;

                parseboolVar = false;
                bool.TryParse(row["Inspection_Required"].ToString(), out parseboolVar);
                routing.Requires_Inspection = parseboolVar;

                //Use routing
                routing.Use_Routing = true;

                double parseVarDouble = 0;
                double.TryParse(row["Prog_Minutes"].ToString(), out parseVarDouble);
                routing.Prog_Minutes = parseVarDouble;

                parseVarDouble = 0;
                double.TryParse(row["Set_Minutes"].ToString(), out parseVarDouble);
                routing.Set_Minutes = parseVarDouble;

                parseVarDouble = 0;
                double.TryParse(row["Run_Minutes"].ToString(), out parseVarDouble);
                routing.Run_Minutes = parseVarDouble;


                if (row["Work_Centre"] is not DBNull)
                {
                    routing.Work_Center_ID = row["Work_Centre"].ToString();
                }

                parseVarDouble = 0;
                double.TryParse(row["Hourly_Rate"].ToString(), out parseVarDouble);
                routing.Hourly_Rate = parseVarDouble;



                //Save record to the database
                workSession.Save(routing);
                // The saved Routing_ID is copied back into the row, so the next save of this row
                // loads this record by key instead of creating another one.
                row["ID"] = routing.Routing_ID;

            }
            else
            {
                MessageBox.Show("Line item X cannot be updated, it may no longer exist");
            }
        }


        #endregion
    }
}

/*
 * Event handlers for the product form: grid double-clicks open related production and sales
 * orders, and menu items and buttons delete or rebuild stock transactions, roll up the cost of
 * manufactured sub-products and record checks. Almost every handler works on the loaded
 * currentProduct, writes through XPO sessions (mostly with SQL built as strings) and then
 * refreshes the form with loadRecord or a grid loader. The cost rollup is recursive: each
 * manufactured BOM line has its cost worked out by a hidden frmProducts instance that repeats the
 * same calculation one level down. The stock rebuild zeroes the product's totals first, then
 * replays the history grids in a fixed order through Stock_Engine.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORNEREN;
using NORNEREN.CommonCode;
using NORNEREN.frmPlanning;
using NORNEREN.frmStock;
using DevExpress.XtraBars;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        #region Form Events

        /// <summary>
        /// Only double-clicks on data rows (RowIndex of 0 or more, so header clicks are ignored) in
        /// the PRO_ID or sales order ID columns do anything; each opens the matching order form in
        /// the same MDI parent.
        /// </summary>
        private void dgvProductionHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The production order ID is read from CurrentRow, not e.RowIndex; a double-click also
            // moves the current row, so they normally match.
            if (e.ColumnIndex == dgvProductionHistory.Columns["PRO_ID"].Index && e.RowIndex >= 0)
            {
                frmProductionOrderRouting2 frmPOStructRouting = new frmProductionOrderRouting2(Convert.ToInt32(dgvProductionHistory.CurrentRow.Cells["PRO_ID"].Value.ToString()));
                frmPOStructRouting.MdiParent = MdiParent;
                frmPOStructRouting.Width = Width - 2;
                frmPOStructRouting.StartPosition = StartPosition;
                frmPOStructRouting.Left = 8;
                Top = 8;
                frmPOStructRouting.Show();
            }
            else if (e.ColumnIndex == dgvProductionHistory.Columns[phSOID.Name].Index && e.RowIndex >= 0)
            {
                // Opens the sales order form with recordToLoad set to the ID from the clicked row.
                new frmSalesOrders() { recordToLoad = Convert.ToInt32(dgvProductionHistory.Rows[e.RowIndex].Cells[phSOID.Name].Value), MdiParent=this.MdiParent }.Show();
            }

        }


        /// <summary>
        /// Deletes every selected stock transaction row by its Transaction_ID after an OK/Cancel
        /// prompt, then reloads the grid so the removed rows disappear.
        /// </summary>
        private void deleteSelectedRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Delete selected rows?", "", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                foreach (DataGridViewRow dr in dgvStockTransactions.SelectedRows)
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Transaction_ID = " + dr.Cells[Transaction_ID.Name].Value.ToString());
                loadStockTransactions();
            }
        }

       

        /// <summary>
        /// Recolours rows after each data binding, so every reload of the stock transactions grid
        /// gets its colours again.
        /// </summary>
        private void dgvStockTransactions_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow dr in dgvStockTransactions.Rows)
            {
                //Stock Allocations
                if (dr.Cells[Transaction_Type.Name].Value.ToString().Contains("SIT"))
                {

                    // Rows whose State contains "Actual" get one colour and all other states get
                    // another; the SOT block below follows the same rule with its own colours.
                    if (dr.Cells[State.Name].Value.ToString().Contains("Actual"))
                        dr.DefaultCellStyle.BackColor = frmShell.color8;
                    else
                        dr.DefaultCellStyle.BackColor = frmShell.color6;


                    // The allocations cell is coloured only when it differs from Qty: for Qty 5
                    // and allocations 8 it gets color10, for Qty 8 and allocations 5 it gets
                    // color7, and for equal values it keeps the row colour.
                    if (Convert.ToDouble(dr.Cells[Qty.Name].Value) < Convert.ToDouble(dr.Cells[Transaction_Allocations.Name].Value))
                        dr.Cells[Transaction_Allocations.Index].Style.BackColor = frmShell.color10;
                    else if (Convert.ToDouble(dr.Cells[Qty.Name].Value) > Convert.ToDouble(dr.Cells[Transaction_Allocations.Name].Value))
                        dr.Cells[Transaction_Allocations.Index].Style.BackColor = frmShell.color7;
                }

                //On Order Stock
                if (dr.Cells[Transaction_Type.Name].Value.ToString().Contains("SOT"))
                {

                    if (dr.Cells[State.Name].Value.ToString().Contains("Actual"))
                        dr.DefaultCellStyle.BackColor = frmShell.color5;
                    else
                        dr.DefaultCellStyle.BackColor = frmShell.color7;
                }


            }

        }

        private void cbMasterRouting_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Lets a line whose combiPDB flag is not "True" be added as a product; the focused row is
        /// only changed if the new-product dialog returns OK.
        /// </summary>
        private void addProductToDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag cell is compared as text, so anything other than the exact string "True"
            // counts as not yet in the database.
            if (gridView1.GetFocusedRowCellValue(combiPDB).ToString() != "True")
            {
                if (MessageBox.Show("Add product to the DB?", "Product not in database...",MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    frmStock.frmNewProductFromLineItem frm = new frmStock.frmNewProductFromLineItem();
                    frm.productCode = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString();
                    frm.issueLevel = gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                    frm.Description = gridView1.GetFocusedRowCellValue(combiDescription).ToString();
                    // On cancel the dialog is disposed and the row is left exactly as it was.
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        frm.Dispose();
                        return;
                    }

                    // The focused row takes what the dialog returns once it has saved that
                    // product.
                    gridView1.SetFocusedRowCellValue(combiRequiredProductCode, frm.productCode);
                    gridView1.SetFocusedRowCellValue(combiIssueLevel, frm.issueLevel);
                    gridView1.SetFocusedRowCellValue(combiDescription, frm.Description);
                    // Discount is reset to 0 and PDB is set to true, so the same line afterwards
                    // takes the "already in DB" branch.
                    gridView1.SetFocusedRowCellValue(combiDiscount, 0);
                    gridView1.SetFocusedRowCellValue(combiUOM, frm.UOM);
                    gridView1.SetFocusedRowCellValue(combiPDB, true);

                    frm.Dispose();
                }
            }
            else
            {
                MessageBox.Show("Product already in DB!");
            }
        }

        /// <summary>
        /// Opens a fresh frmProducts on the same record with halfGridLayouts set, modally, and
        /// closes this form only after that dialog returns.
        /// </summary>
        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmProducts("") { recordToLoad = currentProduct.Product_Key, halfGridLayouts = true }.ShowDialog();
            Close();   
        }     

        private void btnViewChangeHistory_Click(object sender, EventArgs e)
        {
            // The history form is opened for the "Products" source with 0 and the current product
            // key as its IDs.
            frmProductionOrderRoutingChanges frm = new frmProductionOrderRoutingChanges("Products", 0, currentProduct.Product_Key);
            frm.ShowDialog();
        }               

        /// <summary>
        /// Sets the row's AE flag to whether this product has any routing row at the same stage
        /// with Alternative = 1.
        /// </summary>
        void checkForAlternativeRoutingStages(DataRow row)
        {
            int result = 0;

            try
            {
                // Quotes in the product key are doubled for the SQL literal; the stage value is
                // inserted as it stands.
                result = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductRoutings WHERE Product_ID = '" + currentProduct.Product_Key.Replace("'", "''") + "'  AND Stage = " + row["Stage"].ToString() + " AND Alternative = 1");
            }
            catch { }

            // Any exception in the query is swallowed, leaving result at 0, so a failed count sets
            // AE to false.
            if (result > 0)
                row["AE"] = true;
            else
                row["AE"] = false;
        }

        /// <summary>
        /// Same as the routing check, but counts BOM lines whose Routing_Stage matches the row's
        /// Stage.
        /// </summary>
        void checkForAlternativeBOMStages(DataRow row)
        {
            int result = 0;

            try
            {
                result = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductsBOMs WHERE Product_ID = '" + currentProduct.Product_Key.Replace("'", "''") + "'  AND Routing_Stage = " + row["Stage"].ToString() + " AND Alternative = 1");
            }
            catch (Exception) { }

            if (result > 0)
                row["AE"] = true;
            else
                row["AE"] = false;
        }

        private void button5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recalculates the cost price of every MFR BOM line of the current product and then
        /// reloads the combi grid so its total reflects the new costs; label14 is shown while this
        /// runs.
        /// </summary>
        public void btnCalcSubPrices_Click(object sender, EventArgs e)
        {
            label14.Visible = true;
            // DoEvents lets the label repaint before the long, blocking calculation starts.
            Application.DoEvents();

            XPCollection<tblProductsBOMs> colBOMs = new XPCollection<tblProductsBOMs>();
            colBOMs.Criteria = CriteriaOperator.Parse("Work_Center_ID = 'MFR' AND Product_ID = ?", currentProduct.Product_Key);
            // The using block disposes the collection once the BOM lines have been processed.
            using(colBOMs)
            {
                colBOMs.Load();
                if (colBOMs.Count > 0)
                {
                    foreach (tblProductsBOMs mfrRecord in colBOMs)
                        getMFRValue(mfrRecord);

                    // The combi grid is reloaded only when at least one MFR line was found;
                    // otherwise dtCombi is left as it was.
                    ProductsCombiGridFunctions.loadRecords(dtCombi, currentProduct.Product_Key, combiWorkCentres);
                }                   
            }

            label14.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Works out one BOM line's cost by loading the sub-product into a hidden frmProducts and
        /// reading its combi total back; the line is updated only when exactly one product has that
        /// key.
        /// </summary>
        private void getMFRValue(tblProductsBOMs mfrRecord)
        {
            // Product keys are built as code + "+" + issue level, so code "AB12" at issue "3" is
            // looked up as "AB12+3".
            object result = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = '" + (mfrRecord.Req_Product_Code + "+" + mfrRecord.Issue_Level).Replace("'", "''") + "'");
            if (result != null && (int)result == 1)
            {
                frmProducts frm = new frmProducts("");
                frm.recordToLoad = mfrRecord.Req_Product_Code + "+" + mfrRecord.Issue_Level;
                
                // The load handler is called directly with null arguments because the form is
                // never shown; it fills the grids that the price calculation reads.
                frm.frmProducts_Load(null, null);
                // Runs the same calculation on the sub-product, which recurses into its own MFR
                // lines first, so costs roll up from the deepest level upwards.
                frm.btnCalcSubPrices_Click(null, null);

                // The combi total text is parsed as the cost price and saved on this BOM line.
                mfrRecord.Cost_Price = Convert.ToDouble(frm.txtCombiTotal.Text);
                mfrRecord.Save();
            }
        }

        /// <summary>
        /// Rebuilds the product's theoretical stock transactions from the history grids after
        /// confirmation, warning first if any of the current transactions are linked to required
        /// deliveries.
        /// </summary>
        private void createTheoreticalStockMovementOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Re-Create Theoretical Stock Transactions from historic records?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The ID list starts with a fixed value, so every real ID is added after a comma
                // and the IN clause still has one entry when the grid is empty.
                string stockTransactionIDS = "345345564576456";
                foreach (DataRow dr in (dgvStockTransactions.DataSource as DataTable).Rows)
                    stockTransactionIDS += "," + dr["Transaction_ID"].ToString();

                object allocationLinkCount = productsSession.ExecuteScalar("SELECT Count(*) FROM tblStockTransactions_tblRequiredDeliveries WHERE Transaction_ID in (" + stockTransactionIDS + ")");
                bool proceed = true;
                // The warning appears only when links exist; answering No skips the rebuild.
                if (allocationLinkCount != null && (int)allocationLinkCount > 0)
                {
                    if (MessageBox.Show("There are stock allocations beside these stock transactions. If you proceed, these links will be lost. Are you sure you want to continue?","",MessageBoxButtons.YesNo) == DialogResult.No)
                        proceed = false;
                }

                if (proceed)
                {
                    Enabled = false;
                    Application.DoEvents();

                    // The five stock amounts are zeroed and saved before replaying, so the totals
                    // are rebuilt from the history rather than added on top of the old ones.
                    currentProduct.Amount_Allocated = 0;
                    currentProduct.Amount_In_Stock = 0;
                    currentProduct.Amount_Manufacture_Qty = 0;
                    currentProduct.Amount_On_Order = 0;
                    currentProduct.Amount_In_Manufacture = 0;
                    currentProduct.Save();

                    // Only transactions whose type starts with "TS" are removed before the replay.
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Transaction_Type LIKE 'TS%' AND Product_Key ='" + currentProduct.Product_Key.Replace("'", "''") + "'");

                    foreach (DataGridViewRow dr in dgvSalesOrderHistory.Rows)
                    {
                        double qty = 0;
                        Double.TryParse(dr.Cells["SO_Qty"].Value.ToString(), out qty);
                        int detailID = 0;
                        Int32.TryParse(dr.Cells[soDetail_ID.Name].Value.ToString(), out detailID);
                        int headerID = 0;
                        Int32.TryParse(dr.Cells["SO_ID"].Value.ToString(), out headerID);                       
                        // When parsing fails, DateTime.TryParse sets the out value to
                        // DateTime.MinValue, so the DateTime.Now default is overwritten; the same
                        // holds for every date below.
                        DateTime date = DateTime.Now;
                        DateTime.TryParse(dr.Cells[soDate.Name].Value.ToString(), out date);

                        // Sales order rows create an engine with no further call on it.
                        new Stock_Engine(currentProduct.Product_Key, qty, "SalesOrder", detailID, date, headerID, "Re-Created Data");
                    }

                    foreach (DataGridViewRow dr in dgvProductionHistory.Rows)
                    {
                        double qty = 0;
                        Double.TryParse(dr.Cells["PRO_Qty"].Value.ToString(), out qty);
                        int headerID = 0;
                        Int32.TryParse(dr.Cells["PRO_ID"].Value.ToString(), out headerID);                        
                        DateTime date = DateTime.Now;
                        DateTime.TryParse(dr.Cells[PRO_Date.Name].Value.ToString(), out date);
                        
                        // Each production history row adds WIP at the order date, then processes
                        // it at the completion date; an unparsable completion date becomes
                        // MinValue.
                        Stock_Engine SEA = new Stock_Engine(currentProduct.Product_Key, qty, "ProductionOrder", headerID, date, 0, "Re-Created Data");
                        SEA.addWIPStock();

                        DateTime.TryParse(dr.Cells[PRO_Date_Completed.Name].Value.ToString(), out date);
                        Stock_Engine SEB = new Stock_Engine(currentProduct.Product_Key, qty, "ProductionOrder", headerID, date, 0, "Re-Created Data");
                        SEB.processWIPStock();
                    }

                    foreach (DataGridViewRow dr in dgvProductionOrderHistory.Rows)
                    {
                        double qty = 0;
                        Double.TryParse(dr.Cells[pQty.Name].Value.ToString(), out qty);
                        int headerID = 0;
                        Int32.TryParse(dr.Cells[PROD_ID.Name].Value.ToString(),out headerID);
                        DateTime date = DateTime.Now;
                        DateTime.TryParse(dr.Cells[PROD_Date.Name].Value.ToString(), out date);

                        // Production orders from this grid only add WIP and are never processed.
                        Stock_Engine SEA = new Stock_Engine(currentProduct.Product_Key, qty, "ProductionOrder", headerID, date, 0, "Re-Created Data");
                        SEA.addWIPStock();
                    }

                    foreach (DataGridViewRow dr in dgvPurchaseHistory.Rows)
                    {
                        double qty = 0;
                        Double.TryParse(dr.Cells[Order_Qty.Name].Value.ToString(),out qty);
                        int headerID = 0;
                        Int32.TryParse(dr.Cells[PO_ID.Name].Value.ToString(),out headerID);
                        int detailID = 0;
                        Int32.TryParse(dr.Cells[pDetail_ID.Name].Value.ToString(), out detailID);
                        DateTime date = DateTime.Now;
                        DateTime.TryParse(dr.Cells[PO_Date.Name].Value.ToString(), out date);

                        // Purchase rows pass the detail ID and header ID and then run the add and
                        // process steps for on-order stock.
                        Stock_Engine SEA = new Stock_Engine(currentProduct.Product_Key, qty, "PurchaseOrder", detailID, date, headerID, "Re-Created Data");
                        SEA.addOnOrderStock(false, false);
                        SEA.processOnOrderStock(false, false);
                    }

                    foreach (DataGridViewRow dr in dgvSalesHistory.Rows)
                    {
                        double qty = 0;
                        Double.TryParse(dr.Cells["SI_Qty"].Value.ToString(), out qty);
                        int detailID = 0;
                        Int32.TryParse(dr.Cells[siDetail_ID.Name].Value.ToString(), out detailID);
                        int headerID = 0;
                        Int32.TryParse(dr.Cells["SI_ID"].Value.ToString(), out headerID);
                        DateTime date = DateTime.Now;
                        DateTime.TryParse(dr.Cells[SI_Date.Name].Value.ToString(), out date);
                        
                        // Sales invoice rows run only the allocated sales order stock step.
                        Stock_Engine SERSI = new Stock_Engine(currentProduct.Product_Key, qty, "SalesInvoice", detailID, date, headerID, "Re-Created Data");
                        SERSI.processAllocatedSalesOrderStock();
                    }
                }
                // These three steps sit outside the proceed branch, so they also run when the user
                // declined at the allocation warning, and Enabled is set back either way.
                MessageBox.Show("Theoretical Stock updated!", "",MessageBoxButtons.OK,MessageBoxIcon.Information);
                Enabled = true;
                loadRecord(currentProduct.Product_Key);
            }
        }

        /// <summary>
        /// Creates MFR allocation objects for every production order BOM line that requires this
        /// product's code and issue level, then reloads the record.
        /// </summary>
        private void addXSAllocationsRunOncePerProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Enabled = false;
            DataTable dt = new DataTable();
            // Joins BOM lines to their production order headers so Qty_Complete and Completed_On
            // are available for each line.
            Common.fillDataTable(dt, "SELECT * FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE  Work_Center_ID = 'MFR' AND Req_Product_Code = '" + currentProduct.Product_Code.Replace("'", "''") + "' AND tblProductionOrderRoutingBOMs.Issue_Level = '" + currentProduct.Issue_Level.Replace("'", "''") + "'");
            foreach (DataRow dr in dt.Rows)
            {
                double Qty_Required = 0;
                Double.TryParse(dr["Req_Product_Qty"].ToString(), out Qty_Required);
                double Qty_Complete = 0;
                Double.TryParse(dr["Qty_Complete"].ToString(), out Qty_Complete);
                // Required quantity is the per-unit quantity times the completed quantity, so 2
                // per unit with 50 complete gives 100.
                Qty_Required = Qty_Required * Qty_Complete;

                int detailID = 0;
                Int32.TryParse(dr["BOM_ID"].ToString(), out detailID);
                int headerID = 0;
                Int32.TryParse(dr["PRO_ID"].ToString(), out headerID);
                DateTime completedOn = DateTime.Now;
                DateTime.TryParse(dr["Completed_On"].ToString(), out completedOn);

                Stock_Engine SEA = new Stock_Engine(currentProduct.Product_Key, Qty_Required, "ProductionOrderMFR", detailID, completedOn, headerID, "Re-Created Data");
                // BOM_ID is passed both as the engine's detail ID and to the allocation call.
                SEA.createAllocationObjectForMFR(detailID, currentProduct.Product_Key);
            }

            MessageBox.Show("Stock updated!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Enabled = true;
            loadRecord(currentProduct.Product_Key);
        }

        /// <summary>
        /// Checking the box records the user, the time and the flag on the product and saves at
        /// once; unchecking clears the flag, the user and both text boxes.
        /// </summary>
        private void cbTLAChecked_Click(object sender, EventArgs e)
        {
            if (cbTLAChecked.Checked)
            {
                currentProduct.TLA_Checked = true;
                currentProduct.TLA_Checked_By = Convert.ToInt32(frmShell.User_ID);
                txtTLACheckedBy.Text = frmShell.Username;
                currentProduct.TLA_Checked_On = DateTime.Now;
                txtTLACheckedOn.Text = DateTime.Now.ToString();
                currentProduct.Save();
            }
            else
            {
                // TLA_Checked_On is not reset here, so the record keeps the previous check time
                // after unchecking.
                currentProduct.TLA_Checked = false;
                currentProduct.TLA_Checked_By = 0;
                txtTLACheckedBy.Text = "";
                txtTLACheckedOn.Text = "";
                currentProduct.Save();
            }
        }

        private void enabledChangeProductCodesButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The change-code button only works once its Tag holds the string "true", so this menu
            // item has to be used first.
            btnChangeProductCode.Tag = "true";
        }

        private void btnChangeProductCode_Click(object sender, EventArgs e)
        {
            if (btnChangeProductCode.Tag.ToString() == "true")
            {
                frmStock.frmProductsCloneToProductCode frm = new frmStock.frmProductsCloneToProductCode();
                frm.productCode = txtProductCode.Text;
                frm.issueLevel = txtIssueNo.Text;
                frm.changePC = true;
                frm.ShowDialog();
                // The record is reloaded from the dialog's productCode and issueLevel after it
                // closes, whatever the dialog result.
                loadRecord(frm.productCode + "+" + frm.issueLevel);
            }
            else
            {
                MessageBox.Show("Please enable product code changing first using the right click.");
            }
        }

        private void bestGuessAllocationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the best-guess allocation routine with false as its only argument.
            bestGuessAllocations(false);
        }
        #endregion
    }
}

/*
 * Handles the combined BOM and routing grid of the product form, raises purchase order lines from
 * it, edits the allocated amount, and rebuilds a product's stock transactions from its history.
 * Double-clicks branch on the row's Routing flag and the focused column: BOM rows open attachment,
 * text, supplier, enquiry, alternative-BOM or product pop-ups, while routing rows open only text
 * or alternative-routing pop-ups. The focused row is saved after every double-click. Both rebuild
 * paths zero the stock totals on currentProduct, delete its stock transactions, then replay
 * history rows through frmStock.Stock_Engine.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraBars;
using System.ComponentModel;
using DevExpress.XtraEditors;
using NORNEREN.Common_Code;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// Runs the pop-up for the double-clicked cell, chosen by the row's Routing flag and the
        /// focused column, then saves the focused row.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Sets both suppression flags and closes the active in-place editor; DoEvents lets the
            // grid process that before any cell values are read below.
            supressEditor = true;
            supressEndEdit = true;
            gridView1.HideEditor();
            supressEditor = true;
            Application.DoEvents();

            // A DBNull Routing value counts as false, so rows with no flag take the BOM branch.
            if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || !Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)))
            {
                // The Files pop-up opens only for rows whose current type is the text BOM and that
                // have a product code. Its key is code and issue level joined by a slash, so code
                // A100 at issue 2 gives A100/2.
                if (gridView1.FocusedColumn == combiFiles)
                {
                    if (gridView1.GetFocusedRowCellValue(combiCurrentType).ToString() == "BOM")
                    {
                        if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() != "")
                        {
                            frmAttachments frmA = new frmAttachments(gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "/" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString(), false, "Product", "Product Attachment");
                            frmA.Show();
                        }
                        else MessageBox.Show("Please ensure there is a product code entered for this line before using the Files feature.");
                    }
                    else MessageBox.Show("File attachments can only be used on non-routing lines!");
                }

                // Text columns open a multi-line pop-up. The old value and the column caption are
                // captured first so that the history record can hold both the before and after
                // values.
                if (gridView1.FocusedColumn == combiExternalNotes || gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {
                    oldEditingValue = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    editingField = gridView1.FocusedColumn.Caption;

                    frmMultiLineTextPopup frm = new frmMultiLineTextPopup();
                    frm.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    frm.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, frm.textBox1.Text);
                    frm.Dispose();

                    // The caption comparison decides whether the captured old value belongs to
                    // this column. If it doesn't, the history record is written with a null old
                    // value.
                    if (editingField == gridView1.FocusedColumn.Caption)
                        frmPlanning.frmProductionOrderRoutingChanges.createHistoryRecord("Products", 0, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)),
                                                                                          gridView1.FocusedColumn.Caption, oldEditingValue,
                                                                                          gridView1.GetFocusedValue(), currentProduct.Product_Key);
                    else
                        frmPlanning.frmProductionOrderRoutingChanges.createHistoryRecord("Products", 0, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage)),
                                                                                          gridView1.FocusedColumn.Caption, null,
                                                                                          gridView1.GetFocusedValue(), currentProduct.Product_Key);
                }

                // If the search returns an empty or null company_ID, the row is left unchanged.
                // Otherwise the ID and name are both copied from the company record, and
                // changesMade is set.
                if (gridView1.FocusedColumn == combiSupplierName)
                {
                    frmSearchCompanies frmSC = new frmSearchCompanies("Suppliers", true);
                    frmSC.ShowDialog();
                    if (frmSC.company_ID != "" && frmSC.company_ID != null)
                    {
                        tblCompanies tblC = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frmSC.company_ID));

                        gridView1.SetFocusedRowCellValue(combiSupplierID, tblC.Company_ID);
                        gridView1.SetFocusedRowCellValue(combiSupplierName, tblC.Company_Name);
                        changesMade = true;
                    }
                    frmSC.Dispose();
                }

                // The enquiry opens only when the row has a PE ID; Convert.ToInt32 would throw on
                // a DBNull value.
                if (gridView1.FocusedColumn == combiPEIN && gridView1.GetFocusedRowCellValue(combiPEID) != DBNull.Value)
                {
                    frmQuotingPurchaseEnquiries frmAdd = new frmQuotingPurchaseEnquiries();
                    frmAdd.recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiPEID));
                    frmAdd.ShowDialog();
                    frmAdd.Dispose();
                }

                // Opens the alternative-BOM editor for this row's stage number.
                if (gridView1.FocusedColumn == combiStage)
                {
                    frmProductAlternativeBOMs frmPAB = new frmProductAlternativeBOMs(gridView1.GetFocusedDataRow(), currentProduct.Product_Key, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage).ToString()));
                    frmPAB.ShowDialog();
                    frmPAB.Dispose();
                }

                // An empty product code opens the code lookup and recalculates this row and the
                // grid totals. A filled code opens that product in a nested product form, keyed as
                // code+issue level.
                if (gridView1.FocusedColumn == combiRequiredProductCode)
                {
                    if (gridView1.GetFocusedRowCellValue(combiRequiredProductCode) == DBNull.Value || gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() == "")
                    {
                        lookupProductCodes(gridView1.FocusedRowHandle);
                        loadCombiProductInfo(gridView1.FocusedRowHandle);
                        calcCombiTotals(gridView1.GetFocusedDataRow());
                        calcCombiTotalTotals();
                    }
                    else
                    {
                        frmProducts frmP = new frmProducts("");
                        frmP.recordToLoad = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString() + "+" + gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                        frmP.ShowDialog();
                    }
                    // Runs for both branches, so a product changed in the nested form is reloaded
                    // into this row. The row total is recalculated before the grand totals, and
                    // then the line is saved.
                    loadCombiProductInfo(gridView1.FocusedRowHandle);
                    calcCombiTotals(gridView1.GetFocusedDataRow());
                    calcCombiTotalTotals();
                    saveLineItem(gridView1.GetFocusedDataRow());
                }
            }
            else
            {
                // Routing rows get only the description and internal-notes pop-ups, with no
                // history record. Stage opens the alternative-routing editor.
                if (gridView1.FocusedColumn == combiDescription || gridView1.FocusedColumn == combiInternalNotes)
                {
                    frmMultiLineTextPopup frm = new frmMultiLineTextPopup();
                    frm.textBox1.Text = gridView1.GetFocusedRowCellValue(gridView1.FocusedColumn).ToString();
                    frm.ShowDialog();
                    gridView1.SetFocusedRowCellValue(gridView1.FocusedColumn, frm.textBox1.Text);
                    frm.Dispose();
                }

                if (gridView1.FocusedColumn == combiStage)
                {
                    frmProductAlternativeRoutings frmAPR = new frmProductAlternativeRoutings(gridView1.GetFocusedDataRow(), currentProduct.Product_Key, Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiStage).ToString()));
                    frmAPR.ShowDialog();
                    frmAPR.Dispose();
                }
            }
            // Saves the focused row after every double-click, even when no column matched.
            saveLineItem(gridView1.GetFocusedDataRow());
        }

        /// <summary>
        /// For each selected non-routing row in dtCombi, adds one line to the supplier's open
        /// purchase order, or to a new order, plus a required delivery dated the next day.
        /// </summary>
        private void btnRaiseCombiPO_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Raise Purchase Orders for selected items?", "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (DataRow drw in dtCombi.Rows)
                {
                    if (drw["combiSelected"] != DBNull.Value && Convert.ToBoolean(drw["combiSelected"]))
                    {
                        if (drw["Routing"] == DBNull.Value || !Convert.ToBoolean(drw["Routing"]))
                        {
                            // A missing or non-numeric Supplier_ID parses to 0, so the search
                            // below then looks for orders with Company_No 0.
                            int suppC_ID = 0;
                            Int32.TryParse(drw["Supplier_ID"].ToString(), out suppC_ID);

                            tblPurchaseOrderHeaders po;

                            // existingPOD starts at 0, so the first line on a new order gets
                            // Item_No 1.
                            object existingPO = null;
                            object existingPOD = 0;
                            try
                            {
                                // Looks for an order for this supplier that is neither cancelled
                                // nor authorised; ExecuteScalar returns the first matching PO_ID.
                                // Any query error is swallowed, which leaves existingPO null, so a
                                // new order is created.
                                existingPO = Session.DefaultSession.ExecuteScalar("SELECT PO_ID FROM tblPurchaseOrderHeaders WHERE Cancelled_Unused <> 1 AND Authorised <> 1 AND Company_No = " + suppC_ID.ToString());
                            }
                            catch
                            {
                            }
                            if (existingPO != null)
                            {
                                po = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderHeaders>((int)existingPO);
                                // Gets the highest existing line number on that order; a null
                                // result from an order with no lines becomes 0.
                                existingPOD = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + existingPO.ToString() + " ORDER BY Item_No DESC");
                                if (existingPOD == null) existingPOD = 0;
                            }
                            else
                            {
                                po = new tblPurchaseOrderHeaders();
                            }

                            // These header fields are written on reused orders too, so an existing
                            // open order takes the current user, the current time and this
                            // product's note.
                            po.Company_No = suppC_ID;
                            po.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                            po.Purchase_Order_Date = DateTime.Now;
                            po.Internal_Notes = "Created from Product Stock " + Product_Key;
                            po.Conversion_Rate = 1;

                            po.Save();

                            tblPurchaseOrderDetails pod = new tblPurchaseOrderDetails();
                            pod.PO_ID = po.PO_ID;
                            pod.Item_No = Convert.ToInt32(existingPOD) + 1;
                            if (drw["Description"] != DBNull.Value)
                                pod.Non_Stock_Part_Description = drw["Description"].ToString();
                            if (drw["Req_Product_Code"] != DBNull.Value) pod.Product_ID = drw["Req_Product_Code"].ToString();
                            if (drw["Issue_Level"] != DBNull.Value) pod.Issue_Level = drw["Issue_Level"].ToString();
                            // An unparseable cost gives 0 for both the unit price and the base
                            // price.
                            double costt = 0; double.TryParse(drw["Cost_Price"].ToString(), out costt);
                            pod.Unit_Price = costt;
                            pod.Base_Price = costt;
                            bool cofC = false; bool cofA = false; bool Test = false;
                            // bool.TryParse accepts only true or false text, in any case, so
                            // DBNull or any other text leaves the flag false.
                            bool.TryParse(drw["CofC"].ToString(), out cofC);
                            bool.TryParse(drw["CofA"].ToString(), out cofA);
                            bool.TryParse(drw["Testing"].ToString(), out Test);
                            pod.C_Of_C_Required = cofC;
                            pod.C_of_A_Required = cofA;
                            pod.Testing_Required = Test;
                            // The order quantity is the per-unit BOM quantity times the quantity
                            // in txtQty, so 2.5 per unit for 40 units gives 100. An unparseable
                            // value on either side makes it 0.
                            double bomQty = 0; double.TryParse(drw["Req_Product_Qty"].ToString(), out bomQty);
                            double orderQty = 0; double.TryParse(txtQty.Text, out orderQty);
                            pod.Order_Qty = bomQty * orderQty;
                            pod.Save();

                            // pod is saved first so that its Detail_ID exists to link the required
                            // delivery.
                            tblPurchaseOrderRequiredDeliveries rd = new tblPurchaseOrderRequiredDeliveries();
                            rd.POD_ID = pod.Detail_ID;
                            rd.Qty = pod.Order_Qty;
                            // The required date is tomorrow at midnight.
                            rd.Date_Required = DateTime.Now.AddDays(1).Date;

                            int stage = 0;
                            // The routing stage is set only when Stage parses as an integer.
                            if (Int32.TryParse(drw["Stage"].ToString(), out stage))
                                rd.Routing_Stage = stage;

                            rd.Save();
                        }
                    }
                }
                // Shown after a Yes answer even when no rows were selected.
                MessageBox.Show("Purchase Order Lines Created.");
            }
        }

        /// <summary>
        /// Re-applies each totals textbox's visibility and attributes against its grid column on
        /// every paint.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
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
        /// Shift+Delete on an editable grid removes the focused row's database record and then the
        /// grid row.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (gridView1.OptionsBehavior.Editable)
            {
                if (gridView1.FocusedColumn != null)
                {
                    int rowIndex = gridView1.FocusedRowHandle;
                    if (e.Shift && e.KeyCode == Keys.Delete)
                    {
                        // Non-routing rows are deleted from tblProductsBOMs and routing rows from
                        // tblProductRoutings, keyed by the row's ID. Rows with no ID skip the
                        // database delete.
                        if (gridView1.GetFocusedRowCellValue(combiRouting) == DBNull.Value || !Convert.ToBoolean(gridView1.GetFocusedRowCellValue(combiRouting)))
                        {
                            if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value && gridView1.GetFocusedRowCellValue(combiID).ToString() != "")
                                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductsBOMs WHERE BOM_ID = " + gridView1.GetFocusedRowCellValue(combiID).ToString());
                        }
                        else if (gridView1.GetFocusedRowCellValue(combiID) != DBNull.Value && gridView1.GetFocusedRowCellValue(combiID).ToString() != "")
                            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductRoutings WHERE Routing_ID = " + gridView1.GetFocusedRowCellValue(combiID).ToString());
                        // Runs for both row kinds, including rows with no saved ID.
                        gridView1.DeleteRow(gridView1.FocusedRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Amount_Allocated straight from the typed number. Non-numeric input changes
        /// nothing; otherwise the record is reloaded to show the stored value.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Common_Code.frmSimpleTextInput frmSTI = new Common_Code.frmSimpleTextInput();
            frmSTI.txtText.Text = txtAllocated.Text;
            frmSTI.Text = "Please Enter New Qty...";
            frmSTI.ShowDialog();

            double number;
            if (Double.TryParse(frmSTI.txtText.Text, out number))
            {
                productsSession.ExecuteNonQuery("UPDATE tblProducts SET Amount_Allocated = " + number + " WHERE Product_Key = '" + currentProduct.Product_Key.Replace("'", "''") + "'");
                loadRecord(currentProduct.Product_Key);
            }
        }

        /// <summary>
        /// Rebuilds the product's stock from its history. When cbLockStock is checked it stops,
        /// showing a message unless automated. Interactive runs warn first if any listed
        /// transaction has allocation links, and the user can stop there.
        /// </summary>
        private void rebuildStockTransactions(bool automated = false)
        {
            if (!cbLockStock.Checked)
            {
                // Each Transaction_ID is appended after a comma, so the IN list below stays well
                // formed even when the grid has no rows.
                string transactions = "345345564576456";
                foreach (DataRow drw in (dgvStockTransactions.DataSource as DataTable).Rows)
                {
                    transactions += "," + drw["Transaction_ID"].ToString();
                }

                if (!automated)
                {
                    object check_allos = productsSession.ExecuteScalar("SELECT Count(*) FROM tblStockTransactions_tblAllocationObjects WHERE Transaction_ID in (" + transactions + ")");
                    // Stopping is possible only when the count is above zero and the user answers
                    // No.
                    if (check_allos != null && (int)check_allos > 0 && MessageBox.Show("There are stock allocations beside these stock transactions. If you proceed, these links will be lost. Are you sure you want to continue?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            else
            {
                if (!automated) MessageBox.Show("Rebuilding of stock on this product is locked.");
                return;
            }


            // Disables the form for the whole rebuild, and DoEvents repaints it before the work
            // starts.
            this.Enabled = false;
            Application.DoEvents();

            // All five stock totals are zeroed and saved before the old transactions are deleted
            // and replayed.
            currentProduct.Amount_Allocated = 0;
            currentProduct.Amount_In_Stock = 0;
            currentProduct.Amount_Manufacture_Qty = 0;
            currentProduct.Amount_On_Order = 0;
            currentProduct.Amount_In_Manufacture = 0;
            currentProduct.Save();
            if (!automated)
            {
                // Interactive runs may keep adjustment transactions, whose types start with ADJ.
                // Automated runs always delete every transaction for the product.
                if (MessageBox.Show("Would you like to keep Adjustment records?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Product_Key ='" + currentProduct.Product_Key.Replace("'", "''") + "'");
                }
                else
                {
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Transaction_Type NOT LIKE 'ADJ%' AND Product_Key ='" + currentProduct.Product_Key.Replace("'", "''") + "'");
                }
            }
            else
            {
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Product_Key ='" + currentProduct.Product_Key.Replace("'", "''") + "'");
            }

            // Each production history row is replayed as WIP added on its start date, then
            // processed on its completion date, both with the completed quantity. A failed date
            // parse gives DateTime.MinValue, not now, because TryParse overwrites the initial
            // value.
            foreach (DataGridViewRow dgvr in dgvProductionHistory.Rows)
            {
                double amount = 0;
                Double.TryParse(dgvr.Cells["PRO_Qty_Complete"].Value.ToString(), out amount);
                int PRO_ID = 0;
                Int32.TryParse(dgvr.Cells["PRO_ID"].Value.ToString(), out PRO_ID);
                DateTime dateEntered = DateTime.Now;
                DateTime.TryParse(dgvr.Cells["PRO_Date"].Value.ToString(), out dateEntered);

                frmStock.Stock_Engine SE = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, PRO_ID, "Re-Created Data (" + DateTime.Now.ToString() + ")");
                SE.addWIPStock();
                DateTime.TryParse(dgvr.Cells["PRO_Date_Completed"].Value.ToString(), out dateEntered);
                frmStock.Stock_Engine SEComplete = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, PRO_ID, "Re-Created Data (" + DateTime.Now.ToString() + ")");
                SEComplete.processWIPStock();
            }
            // Production order history rows only add WIP; nothing is processed for them here.
            foreach (DataGridViewRow dgvr in dgvProductionOrderHistory.Rows)
            {
                double amount = 0;
                Double.TryParse(dgvr.Cells["pQty"].Value.ToString(), out amount);
                int PRO_ID = 0;
                Int32.TryParse(dgvr.Cells["PROD_ID"].Value.ToString(), out PRO_ID);
                DateTime dateEntered = DateTime.Now;
                DateTime.TryParse(dgvr.Cells["PROD_Date"].Value.ToString(), out dateEntered);

                frmStock.Stock_Engine SE = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, PRO_ID, "Re-Created Data (" + DateTime.Now.ToString() + ")");
                SE.addWIPStock();
            }

            // For each loaded purchase order line whose header exists, every required delivery is
            // replayed. Delivered quantities are processed from on-order stock, and undelivered
            // ones are added as on-order stock.
            foreach (tblPurchaseOrderDetails pod in purchase)
            {
                tblPurchaseOrderHeaders poh
                   = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderHeaders>(pod.PO_ID, true);
                if (poh != null)
                {
                    XPCollection<tblPurchaseOrderRequiredDeliveries> rds = new XPCollection<tblPurchaseOrderRequiredDeliveries>(purchase.Session);
                    rds.CriteriaString = "POD_ID = " + pod.Detail_ID;
                    using (rds)
                    {
                        rds.Load();
                        foreach (tblPurchaseOrderRequiredDeliveries rd in rds)
                        {
                            object QtyReceived = productsSession.ExecuteScalar
                                ("SELECT SUM(Qty_Received) FROM tblPurchaseOrderDeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails " +
                                 "ON tblPurchaseOrderDeliveryNoteDetails.ID = tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote WHERE tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = " + rd.ID);
                            // A null sum gives 0. A total of zero counts as no delivery notes, and
                            // the required quantity is then used instead.
                            double QtyReceived_d = QtyReceived == null ? 0 : Convert.ToDouble(QtyReceived);
                            bool has_delivery_notes = QtyReceived_d != 0;
                            // With deliveries, the date is a Date_Received from a linked delivery
                            // note; without them, it is the required date. A null result also
                            // falls back to the required date.
                            object Date = has_delivery_notes ? productsSession.ExecuteScalar
                                ("SELECT TOP 1 Date_Received FROM tblPurchaseOrderDeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails " +
                                 "ON tblPurchaseOrderDeliveryNoteDetails.ID = tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote WHERE tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = " + rd.ID) : rd.Date_Required;

                            if (!has_delivery_notes)
                                QtyReceived_d = rd.Qty;
                            DateTime Date_d = Date == null ? rd.Date_Required : Convert.ToDateTime(Date);

                            // Individual-transaction lines get one engine call per unit, each for
                            // UOM_Length. The loop runs the quantity rounded up, so 2.5 received
                            // gives calls for i = 0, 1 and 2.
                            if (pod.Individual_Stock_Transactions)
                            {
                                for (int i = 0; i < QtyReceived_d; i++)
                                {
                                    frmStock.Stock_Engine se = new frmStock.Stock_Engine(currentProduct.Product_Key, pod.UOM_Length, Database_Objects.tblStockTransaction.TransactionTypes.PurchaseOrderRequiredDelivery.ToString(), rd.ID, Date_d, pod.PO_ID, "Re-Created Data (" + DateTime.Now.ToString() + ")");
                                    if (!has_delivery_notes)
                                        se.addOnOrderStock(true, false);
                                    else
                                        se.processOnOrderStock(true, false);
                                }
                            }
                            else
                            {
                                // Otherwise a single engine call carries the whole quantity.
                                frmStock.Stock_Engine se = new frmStock.Stock_Engine(currentProduct.Product_Key, QtyReceived_d, Database_Objects.tblStockTransaction.TransactionTypes.PurchaseOrderRequiredDelivery.ToString(), rd.ID, Date_d, pod.PO_ID, "Re-Created Data (" + DateTime.Now.ToString() + ")");
                                if (!has_delivery_notes)
                                    se.addOnOrderStock(false, false);
                                else
                                    se.processOnOrderStock(false, false);
                            }
                        }
                    }
                }
            }
            // Re-enables the form, then reloads the record so the grids and totals show the
            // rebuilt stock.
            if (!automated) MessageBox.Show("Stock updated!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.Enabled = true;

            loadRecord(currentProduct.Product_Key);
        }

        /// <summary>
        /// Asks for confirmation, then runs the rebuild with its prompts.
        /// </summary>
        public void createStockMovementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Re-Create Stock Transactions from historic records?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                rebuildStockTransactions();
            }

        }
        /// <summary>
        /// Rebuilds with no prompts and without checking cbLockStock. It zeroes the totals, deletes
        /// every transaction for the product, then replays the production, production order and
        /// purchase history grids. The reference passed is 0, and the record isn't reloaded at the
        /// end.
        /// </summary>
        public void createStockMovementsAutomated(object sender, EventArgs e)
        {
            // The transaction list is built here but not used by the steps below.
            string transactions = "345345564576456";
            foreach (DataRow drw in (dgvStockTransactions.DataSource as DataTable).Rows)
            {
                transactions += "," + drw["Transaction_ID"].ToString();
            }

            this.Enabled = false;
            Application.DoEvents();

            currentProduct.Amount_Allocated = 0;
            currentProduct.Amount_In_Stock = 0;
            currentProduct.Amount_Manufacture_Qty = 0;
            currentProduct.Amount_On_Order = 0;
            currentProduct.Amount_In_Manufacture = 0;
            currentProduct.Save();

            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblStockTransactions WHERE Product_Key ='" + currentProduct.Product_Key.Replace("'", "''") + "'");


            foreach (DataGridViewRow dgvr in dgvProductionHistory.Rows)
            {
                double amount = 0;
                // Reads the PRO_Qty column here, where rebuildStockTransactions uses
                // PRO_Qty_Complete.
                Double.TryParse(dgvr.Cells["PRO_Qty"].Value.ToString(), out amount);
                int PRO_ID = 0;
                Int32.TryParse(dgvr.Cells["PRO_ID"].Value.ToString(), out PRO_ID);
                DateTime dateEntered = DateTime.Now;
                DateTime.TryParse(dgvr.Cells[PRO_Date.Name].Value.ToString(), out dateEntered);

                frmStock.Stock_Engine SE = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, 0, "Re-Created Data");
                SE.addWIPStock();
                DateTime.TryParse(dgvr.Cells[PRO_Date_Completed.Name].Value.ToString(), out dateEntered);
                frmStock.Stock_Engine SEComplete = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, 0, "Re-Created Data");
                SEComplete.processWIPStock();
            }
            foreach (DataGridViewRow dgvr in dgvProductionOrderHistory.Rows)
            {
                double amount = 0;
                Double.TryParse(dgvr.Cells[pQty.Name].Value.ToString(), out amount);
                int PRO_ID = 0;
                Int32.TryParse(dgvr.Cells[PROD_ID.Name].Value.ToString(), out PRO_ID);
                DateTime dateEntered = DateTime.Now;
                DateTime.TryParse(dgvr.Cells[PROD_Date.Name].Value.ToString(), out dateEntered);


                frmStock.Stock_Engine SE = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.ProductionOrder.ToString(), PRO_ID, dateEntered, 0, "Re-Created Data");
                SE.addWIPStock();
            }

            // Each purchase history row's full order quantity is added on order and then processed
            // at once, both on PO_Date and keyed by the line's detail ID.
            foreach (DataGridViewRow dgvr in dgvPurchaseHistory.Rows)
            {
                double amount = 0;
                Double.TryParse(dgvr.Cells["Order_Qty"].Value.ToString(), out amount);
                int PO_ID = 0;
                Int32.TryParse(dgvr.Cells["PO_ID"].Value.ToString(), out PO_ID);
                int pDetail_ID = 0;
                Int32.TryParse(dgvr.Cells["pDetail_ID"].Value.ToString(), out pDetail_ID);
                DateTime dateDelivery = DateTime.Now;
                DateTime.TryParse(dgvr.Cells["PO_Date"].Value.ToString(), out dateDelivery);

                frmStock.Stock_Engine SE = new frmStock.Stock_Engine(currentProduct.Product_Key, amount, Database_Objects.tblStockTransaction.TransactionTypes.PurchaseOrder.ToString(), pDetail_ID, dateDelivery, PO_ID, "Re-Created Data");
                SE.addOnOrderStock();
                SE.processOnOrderStock();
            }


            // Only re-enables the form; the grids keep showing the values from before the rebuild
            // until the record is loaded again.
            this.Enabled = true;
        }
    }
}

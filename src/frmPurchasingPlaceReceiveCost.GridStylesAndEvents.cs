/*
 * Handles the cell editing, colouring, double-click and key events of three DevExpress grid views
 * on a purchase order form, plus its select-all and go-to-PO buttons. gridView1 holds the order
 * lines. gridView2 is a receiving list where ticking a row fills in the quantity still to receive.
 * gridView3 is a costing list where ticking a row fills in the received but not yet invoiced
 * quantity, and then recalculates and saves that line. The RowCellStyle handlers colour the
 * received and invoiced cells against the ordered quantity, and gridView1's handler paints locked
 * cells LightGray; gridView1_ShowingEditor reads that colour back to refuse editing and move
 * focus. Every handler relies on state shared across the partial class, such as
 * currentPurchaseOrderHeader, cmbCurrency, purchaseSession and changesMade.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.Data.Filtering;
using Microsoft.Web.WebView2.Core;

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
        #region Editors

        /// <summary>
        /// Runs after a gridView3 cell editor closes. Edits to the selected quantity or the invoice
        /// unit value recalculate that row's cost columns and then the costing totals. The row is
        /// recalculated before the totals, so the totals include the new row values.
        /// </summary>
        private void gridView3_HiddenEditor(object sender, EventArgs e)
        {
            if (gridView3.FocusedColumn == cSel_Qty || gridView3.FocusedColumn == cInvoiceUnitValue)
            {
                calcCostColumns(gridView3.GetFocusedDataRow());
                calcCostingTotals();
            }

            if (gridView3.FocusedColumn == cSelected)
            {
                if (Convert.ToBoolean(gridView3.GetFocusedRowCellValue(cSelected)))
                {
                    // Ticking the row fills the selected quantity with what has been received but
                    // not yet invoiced, and an empty invoiced quantity counts as 0. For example,
                    // received 12 and invoiced 5 gives 7, and received 12 with no invoiced value
                    // gives 12.
                    gridView3.SetFocusedRowCellValue(cSel_Qty, (Convert.ToDouble(gridView3.GetFocusedRowCellValue(cReceived_Qty)) - (gridView3.GetFocusedRowCellValue(cInvoiced_Qty) != DBNull.Value ? Convert.ToDouble(gridView3.GetFocusedRowCellValue(cInvoiced_Qty)) : 0)));
                    calcCostColumns(gridView3.GetFocusedDataRow());
                    calcCostingTotals();
                }
                else
                {
                    // Unticking clears the selected quantity to 0, so the row drops out of the
                    // recalculated costs and totals.
                    gridView3.SetFocusedRowCellValue(cSel_Qty, 0);
                    calcCostColumns(gridView3.GetFocusedDataRow());
                    calcCostingTotals();
                }
            }
            // The focused row is saved whichever column was edited, including columns that
            // triggered no recalculation.
            saveCostigLineItem(gridView3.GetFocusedDataRow());
        }

        /// <summary>
        /// What a double-click does depends on the focused column: a description opens in a
        /// read-only popup, and the received or invoiced quantity opens a detail dialog for that
        /// line.
        /// </summary>
        private void gridView3_DoubleClick(object sender, EventArgs e)
        {
            if (gridView3.FocusedColumn == cDescription)
            {
                frmMultiLineTextPopup MultiLineTextPopup = new frmMultiLineTextPopup(false);
                MultiLineTextPopup.textBox1.Text = gridView3.GetFocusedRowCellValue(cDescription).ToString();
                MultiLineTextPopup.textBox1.ReadOnly = true;
                MultiLineTextPopup.ShowDialog();
                MultiLineTextPopup.Dispose();
            }

            if (gridView3.FocusedColumn == cReceived_Qty)
            {
                // Rows with no detail ID have no delivery records to show, so the double-click
                // does nothing on them.
                if (gridView3.GetFocusedRowCellValue(cDetail_ID) != DBNull.Value)
                {
                    frmPurchasing.frmPurchasingDeliveryNoteDetails PurchasingDeliveryNoteDetails = new frmPurchasing.frmPurchasingDeliveryNoteDetails(Convert.ToInt32(gridView3.GetFocusedRowCellValue(cDetail_ID).ToString()));
                    PurchasingDeliveryNoteDetails.ShowDialog();
                    PurchasingDeliveryNoteDetails.Dispose();
                }
            }

            if (gridView3.FocusedColumn == cInvoiced_Qty)
            {
                if (gridView3.GetFocusedRowCellValue(cDetail_ID) != DBNull.Value)
                {
                    frmPurchasing.frmPurchasingInvoiceQtyDetails PurchasingInvoiceQtyDetails = new frmPurchasing.frmPurchasingInvoiceQtyDetails(Convert.ToInt32(gridView3.GetFocusedRowCellValue(cDetail_ID)), currentPurchaseOrderHeader.PO_ID);
                    PurchasingInvoiceQtyDetails.ShowDialog();
                    PurchasingInvoiceQtyDetails.Dispose();

                    // After the invoiced-quantity dialog closes, the whole PO is reloaded by its
                    // ID, so all grids are refilled from the stored data.
                    loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
                }
            }
        }

        /// <summary>
        /// Handles gridView2 in the same way as gridView3 for the description and received-quantity
        /// columns; gridView2 has no invoiced-quantity dialog.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.FocusedColumn == rDescription)
            {
                frmMultiLineTextPopup MultiLineTextPopup = new frmMultiLineTextPopup(false);
                MultiLineTextPopup.textBox1.Text = gridView2.GetFocusedRowCellValue(rDescription).ToString();
                MultiLineTextPopup.textBox1.ReadOnly = true;
                MultiLineTextPopup.ShowDialog();
                MultiLineTextPopup.Dispose();
            }

            if (gridView2.FocusedColumn == rReceived_Qty)
            {
                if (gridView2.GetFocusedRowCellValue(rDetail_ID) != DBNull.Value)
                {
                    frmPurchasing.frmPurchasingDeliveryNoteDetails PurchasingDeliveryNoteDetails = new frmPurchasing.frmPurchasingDeliveryNoteDetails(Convert.ToInt32(gridView2.GetFocusedRowCellValue(rDetail_ID).ToString()));
                    PurchasingDeliveryNoteDetails.ShowDialog();
                    PurchasingDeliveryNoteDetails.Dispose();
                }
            }
        }

        private void dgvReceive_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #endregion

        #region Styles

        /// <summary>
        /// Styles each gridView1 cell. The received and invoiced quantity cells are coloured
        /// against the ordered quantity. The product code is bolded and coloured. Unit_Origin is
        /// locked when the currency is GBP. The focused row is bolded, cancelled rows are struck
        /// through, and suppliable price and date cells are highlighted. Any quantity that is
        /// missing or fails to parse counts as 0.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            double orderQty = 0;
            double invQty = 0;
            double recQty = 0;

            if (gridView1.GetRowCellValue(e.RowHandle, Order_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Order_Qty).ToString(), out orderQty);
            }

            if (gridView1.GetRowCellValue(e.RowHandle, Received_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Received_Qty).ToString(), out recQty);
            }

            if (gridView1.GetRowCellValue(e.RowHandle, Invoiced_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Invoiced_Qty).ToString(), out invQty);
            }

            // With a zero or positive order quantity, a quantity that has reached the order turns
            // HotPink, a partly filled one turns DarkTurquoise, and zero or less stays grey. For
            // example, with 10 ordered, 10 or 12 gives pink, 4 gives turquoise and 0 gives grey.
            // With 0 ordered, a 0 quantity already counts as reached.
            if (orderQty >= 0)
            {
                if (e.Column == Received_Qty)
                {
                    // Grey is assigned first as the default, and the two checks below overwrite
                    // it.
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty < orderQty && recQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == Invoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty < orderQty && invQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }
            else
            {
                if (e.Column == Received_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty > orderQty && recQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == Invoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty > orderQty && invQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }

            if (e.Column == Product_Code)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

                var val = gridView1.GetRowCellValue(e.RowHandle, itemsPDB);
                // Only a value whose text is exactly "True" gives blue; false, empty or missing
                // values give red.
                if (val != null && val.ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Red;
                }

            }

            // The LightGray colour is what gridView1_ShowingEditor uses to refuse editing. Setting
            // ReadOnly changes the whole Unit_Origin column, not only this cell, and nothing in
            // this handler sets it back.
            if ((e.Column == Unit_Origin) && cmbCurrency.Text == "GBP")
            {
                e.Appearance.BackColor = Color.LightGray;
                e.Column.OptionsColumn.ReadOnly = true;
            }


            if (e.RowHandle == gridView1.FocusedRowHandle)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            // Only non-negative handles are read for the cancelled flag. Negative DevExpress
            // handles belong to group and new-item rows.
            if (e.RowHandle >= 0)
            {
                if (gridView1.GetRowCellValue(e.RowHandle, Cancelled).ToString().ToUpper() == "TRUE")
                {
                    // new Font(font, style) replaces the style instead of adding to it, so a
                    // cancelled row shows strikeout without the bold set just above for the
                    // focused row.
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                }
            }

            // Unit price and required-date cells turn LightGreen when the line is not marked
            // Non_Goods_Received and Can_Supply parses as true. A missing or unparsable Can_Supply
            // counts as false. LightGreen does not block editing, unlike LightGray.
            if (e.Column == Unit_Price || e.Column == Date_Required)
            {
                var dataRow = gridView1.GetDataRow(e.RowHandle);
                if (dataRow != null && dataRow["Non_Goods_Received"].ToString().ToLower() != "true")
                {
                    var canSupply = false;
                    
                    if (dataRow["Can_Supply"] != DBNull.Value)
                    {
                        bool.TryParse(dataRow["Can_Supply"].ToString(), out canSupply);
                    }

                    if (canSupply)
                    {
                        e.Appearance.BackColor = Color.LightGreen;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same received and invoiced colouring, focused-row bold and cancelled
        /// strikeout as gridView1, to gridView2's r-prefixed columns. Unparsed values again count
        /// as 0.
        /// </summary>
        private void gridView2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            double orderQty = 0;
            double invQty = 0;
            double recQty = 0;

            if (gridView2.GetRowCellValue(e.RowHandle, cOrder_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView2.GetRowCellValue(e.RowHandle, rOrder_Qty).ToString(), out orderQty);
            }

            if (gridView2.GetRowCellValue(e.RowHandle, cReceived_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView2.GetRowCellValue(e.RowHandle, rReceived_Qty).ToString(), out recQty);
            }

            if (gridView2.GetRowCellValue(e.RowHandle, cInvoiced_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView2.GetRowCellValue(e.RowHandle, rInvoiced_Qty).ToString(), out invQty);
            }

            if (orderQty >= 0)
            {
                if (e.Column == rReceived_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty < orderQty && recQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == rInvoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty < orderQty && invQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }
            else
            {
                if (e.Column == rReceived_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty > orderQty && recQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == rInvoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty > orderQty && invQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }

            if (e.RowHandle == gridView2.FocusedRowHandle)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            if (e.RowHandle >= 0)
            {
                if (gridView2.GetRowCellValue(e.RowHandle, rCancelled).ToString().ToUpper() == "TRUE")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                }
            }
        }

        /// <summary>
        /// Applies the same quantity colouring and font rules to gridView3's c-prefixed columns.
        /// </summary>
        private void gridView3_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            double orderQty = 0;
            double invQty = 0;
            double recQty = 0;

            if (gridView3.GetRowCellValue(e.RowHandle, cOrder_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView3.GetRowCellValue(e.RowHandle, cOrder_Qty).ToString(), out orderQty);
            }

            if (gridView3.GetRowCellValue(e.RowHandle, cReceived_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView3.GetRowCellValue(e.RowHandle, cReceived_Qty).ToString(), out recQty);
            }

            if (gridView3.GetRowCellValue(e.RowHandle, cInvoiced_Qty) != DBNull.Value)
            {
                Double.TryParse(gridView3.GetRowCellValue(e.RowHandle, cInvoiced_Qty).ToString(), out invQty);
            }

            if (orderQty >= 0)
            {
                if (e.Column == cReceived_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty < orderQty && recQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == cInvoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty >= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty < orderQty && invQty > 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }
            else
            {
                if (e.Column == cReceived_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (recQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (recQty > orderQty && recQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }

                if (e.Column == cInvoiced_Qty)
                {
                    e.Appearance.BackColor = Color.FromArgb(224, 224, 224);

                    if (invQty <= orderQty) { e.Appearance.BackColor = Color.HotPink; }
                    if (invQty > orderQty && invQty < 0) { e.Appearance.BackColor = Color.DarkTurquoise; }
                }
            }

            if (e.RowHandle == gridView3.FocusedRowHandle)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            if (e.RowHandle >= 0)
            {
                if (gridView3.GetRowCellValue(e.RowHandle, cCancelled).ToString().ToUpper() == "TRUE")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                }
            }
        }

        #endregion

        #region Grid Events

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // The authorisation check below reads currentPurchaseOrderHeader, so saveHeader is
            // called first when no header exists.
            if (currentPurchaseOrderHeader == null)
            {
                saveHeader();
            }

            // Rows can only be added or looked up while the PO is unauthorised, or while
            // overideAuthorisationBlocking is set.
            if (currentPurchaseOrderHeader.PO_Authorised == false || overideAuthorisationBlocking == true)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    bool wasEditing = gridView1.IsEditing;
                    gridView1.PostEditor();
                    gridView1.AddNewRow();
                }

                // Pressing Down on the last visible row posts the pending edit and appends a new
                // row. On any other row, Down keeps its normal movement.
                if (e.KeyCode == Keys.Down)
                {
                    bool wasEditing = gridView1.IsEditing;
                    if (gridView1.IsLastVisibleRow == true)
                    {
                        gridView1.PostEditor();
                        gridView1.AddNewRow();
                    }
                }

                // F12 opens the product-code lookup for the focused row first, and only then loads
                // that product's details into the row.
                if (e.KeyCode == Keys.F12)
                {
                    lookupProductCodes(gridView1.FocusedRowHandle, "Product_Code");
                    loadProductInfo(gridView1.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Ticking a gridView2 row fills its selected quantity with the amount still to be
        /// received, and an empty received quantity counts as 0. Unticking sets it to 0. Unlike
        /// gridView3, nothing is recalculated or saved here.
        /// </summary>
        private void gridView2_HiddenEditor(object sender, EventArgs e)
        {
            if (gridView2.FocusedColumn == rSelected)
            {
                if (gridView2.GetFocusedRowCellValue(rSelected) != DBNull.Value && Convert.ToBoolean(gridView2.GetFocusedRowCellValue(rSelected)))
                {
                    double recQty = 0;

                    if (gridView2.GetFocusedRowCellValue(rReceived_Qty) != DBNull.Value)
                    {
                        recQty = Convert.ToDouble(gridView2.GetFocusedRowCellValue(rReceived_Qty));
                    }

                    // For example, 10 ordered and 4 received gives 6; 10 ordered and nothing
                    // received gives 10.
                    gridView2.SetFocusedRowCellValue(rSel_Qty, (Convert.ToDouble(gridView2.GetFocusedRowCellValue(rOrder_Qty)) - recQty));
                }
                else
                {
                    gridView2.SetFocusedRowCellValue(rSel_Qty, 0);
                }
            }
        }

        /// <summary>
        /// Cancels editing of locked gridView1 cells and moves focus onward. Each of the three
        /// checks below tests the focused column as it stands at that point, so a focus move made
        /// by an earlier check is seen by the later ones.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo IView = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)gridView1.GetViewInfo());

            // The colour comes from the cell's drawn appearance, so this check depends on
            // gridView1_RowCellStyle painting locked cells exactly Color.LightGray.
            if (IView.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.FocusedColumn).Appearance.BackColor == Color.LightGray)
            {
                e.Cancel = true;

                // When the blocked cell is in the last visible column, focus drops to the same
                // column on the next row without opening an editor.
                if (gridView1.FocusedColumn.VisibleIndex == gridView1.VisibleColumns.Count - 1)
                {
                    gridView1.FocusedRowHandle = gridView1.FocusedRowHandle + 1;
                }
                else
                {
                    // Otherwise, the editor opens on the first later visible column whose cell is
                    // not LightGray. ShowEditor raises ShowingEditor again for that column, so the
                    // checks below still apply there.
                    for (int i = gridView1.FocusedColumn.VisibleIndex + 1; i < gridView1.VisibleColumns.Count - 1; i++)
                    {
                        if (IView.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.VisibleColumns[i]).Appearance.BackColor != Color.LightGray)
                        {
                            gridView1.FocusedColumn = gridView1.VisibleColumns[i];
                            gridView1.ShowEditor();
                            break;
                        }
                    }
                }
            }

            // When the currency is GBP, Unit_Origin is locked by name, even before its LightGray
            // style has been painted.
            if ((gridView1.FocusedColumn == Unit_Origin) && cmbCurrency.Text == "GBP")
            {
                e.Cancel = true;

                if (gridView1.FocusedColumn.VisibleIndex == gridView1.VisibleColumns.Count - 1)
                {
                    gridView1.FocusedRowHandle = gridView1.FocusedRowHandle + 1;
                }
                else
                {
                    for (int i = gridView1.FocusedColumn.VisibleIndex + 1; i < gridView1.VisibleColumns.Count - 1; i++)
                    {
                        if (IView.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.VisibleColumns[i]).Appearance.BackColor != Color.LightGray)
                        {
                            gridView1.FocusedColumn = gridView1.VisibleColumns[i];
                            gridView1.ShowEditor();
                            break;
                        }
                    }
                }
            }

            // Received quantity, invoiced quantity and required date are never edited in
            // gridView1, whatever their colour.
            if (gridView1.FocusedColumn == Received_Qty || gridView1.FocusedColumn == Invoiced_Qty || gridView1.FocusedColumn == Date_Required)
            {
                e.Cancel = true;

                if (gridView1.FocusedColumn.VisibleIndex == gridView1.VisibleColumns.Count - 1)
                {
                    gridView1.FocusedRowHandle = gridView1.FocusedRowHandle + 1;
                }
                else
                {
                    for (int i = gridView1.FocusedColumn.VisibleIndex + 1; i < gridView1.VisibleColumns.Count - 1; i++)
                    {
                        if (IView.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.VisibleColumns[i]).Appearance.BackColor != Color.LightGray)
                        {
                            gridView1.FocusedColumn = gridView1.VisibleColumns[i];
                            gridView1.ShowEditor();
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Sets the Selected field on every data row gridView1 currently holds (row handles 0 to
        /// DataRowCount − 1).
        /// </summary>
        private void btnPlaceSelectALL_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                gridView1.GetDataRow(i)["Selected"] = true;
            }
        }

        /// <summary>
        /// Clears the Selected field on the same data rows that select-all sets.
        /// </summary>
        private void btnPlaceDeselectALL_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                gridView1.GetDataRow(i)["Selected"] = false;
            }
        }

        private void btnGotoPO_Click(object sender, EventArgs e)
        {
            // Unsaved edits are saved before the prompt, because loading another PO refills the
            // form.
            if (changesMade)
            {
                saveRecord();
            }
            Common_Code.frmSimpleTextInput tidInput = new Common_Code.frmSimpleTextInput();
            tidInput.txtText.Focus();
            tidInput.ShowDialog();

            // A PO ID that is unknown or not a whole number is reported, a blank input does
            // nothing.
            if (tidInput.txtText.Text != "")
            {
                int poId;
                // The typed ID is looked up as a primary key in purchaseSession, and only an
                // existing tblPurchaseOrderHeaders object leads to loadRecord.
                var PO = int.TryParse(tidInput.txtText.Text, out poId) ? purchaseSession.GetObjectByKey<tblPurchaseOrderHeaders>(poId) : null;

                if (PO != null)
                {
                    loadRecord(PO.PO_ID.ToString());
                }
                else
                {
                    MessageBox.Show("PO does not exist!");
                }
            }
        }
        #endregion
    }
}

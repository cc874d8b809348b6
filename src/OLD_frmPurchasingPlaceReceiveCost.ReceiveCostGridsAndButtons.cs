/*
 * Runs the grid and button events of a purchase order form with three grids: dgvPlace for ordered
 * lines, dgvReceive for receiving and dgvCost for costing. Ticking a cost row sets its selected
 * quantity to received minus invoiced, then calcCostColumns works out the row's net, VAT and gross
 * and calcCostingTotals sums the ticked rows into the total boxes. Ticking a receive row sets its
 * selected quantity to ordered minus received. After binding or sorting, the colour routines shade
 * each grid's received and invoiced cells by how far the line is filled. Many buttons first save
 * pending edits (saveHeader or saveRecord when changesMade is set) and then rebuild the grids with
 * loadRecord for currentPurchaseOrderHeader.PO_ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.DateKeeper;
using NORNEREN.frmImport;
using NORNEREN.frmPurchasing;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Xpo;

namespace NORNEREN {
    public partial class OLD_frmPurchasingPlaceReceiveCost : Form {

        /// <summary>
        /// Works out one cost row's selected net, VAT and gross from its invoice unit value and
        /// selected quantity, and writes them back into the row's cells. For example, a unit value
        /// of 1.125 and a selected quantity of 3 give 3.375, which rounds away from zero to a net
        /// of 3.38. The VAT comes from calculateVAT for the row's VAT code, and the gross is net
        /// plus VAT rounded to 2 places.
        /// </summary>
        private void calcCostColumns(DataGridViewRow row) {
            double Sel_Qty = 0, Cost_Net_Total = 0, Sel_Net = 0, Order_Qty = 0, Cost_Unit = 0, cost_Unit = 0;
            int vatCode = 0;
            double Sel_Vat = 0;

            double.TryParse(row.Cells["cSel_Qty"].Value.ToString(), out Sel_Qty);
            double.TryParse(row.Cells["cNet_Total"].Value.ToString(), out Cost_Net_Total);
            double.TryParse(row.Cells["cOrder_Qty"].Value.ToString(), out Order_Qty);
            double.TryParse(row.Cells["cUnit_Price"].Value.ToString(), out Cost_Unit);
            double.TryParse(row.Cells["cInvoice_Unit_Value"].Value.ToString(), out cost_Unit);

            // TryParse leaves cost_Unit at 0 both for a real zero and for text that is not a
            // number, so either case falls back to the order unit price.
            if (cost_Unit == 0) {
                //set cost unit if it is not set. This resolves null issue in costing
                row.Cells["cInvoice_Unit_Value"].Value = Cost_Unit;
                cost_Unit = Cost_Unit;
                // The fallback price is written into the cell before saveCostigLineItem gets the
                // row, so that method sees the filled-in value and not the empty one.
                saveCostigLineItem(row);
            }

            // The price that is used is the invoice unit value, or the order price after the
            // fallback above. Cost_Net_Total and Order_Qty are read but take no part in the sums.
            Sel_Net = Math.Round((cost_Unit * Sel_Qty), 2, MidpointRounding.AwayFromZero);
            row.Cells["cSel_Net"].Value = Sel_Net;

            int.TryParse(row.Cells["cVAT_Code"].Value.ToString(), out vatCode);
            Sel_Vat = frmPurchasing.purchasingCode.calculateVAT(vatCode, Sel_Net);
            row.Cells["cSel_Vat"].Value = Sel_Vat;

            row.Cells["cSel_Gross"].Value = Math.Round((Sel_Net + Sel_Vat), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Reacts only to clicks in the cSelected checkbox column. The select and deselect buttons
        /// also call it directly, with a null sender, after setting the cell value themselves.
        /// </summary>
        private void dgvCost_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvCost.Columns["cSelected"].Index) //if the headeritem is being clicked
            {
                // A checkbox cell's new value is not committed until the edit ends, so without
                // EndEdit the Value read below would still be the state from before the click.
                dgvCost.EndEdit(); //puts the cell back to readonly mode
                if (dgvCost.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                    if (Convert.ToBoolean(dgvCost.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                        //is the checkbox ticked?
                    {
                        // A ticked row selects whatever has been received but not yet invoiced: 10
                        // received and 4 invoiced gives a selected quantity of 6.
                        dgvCost.Rows[e.RowIndex].Cells["cSel_Qty"].Value = //set Selected Qty to Stock
                            Convert.ToDouble(dgvCost.Rows[e.RowIndex].Cells["cReceived_Qty"].Value) -
                            Convert.ToDouble(dgvCost.Rows[e.RowIndex].Cells["cInvoiced_Qty"].Value);
                        // The row is recalculated before the totals, because calcCostingTotals
                        // reads the cSel_Net, cSel_Vat and cSel_Gross cells that calcCostColumns
                        // writes.
                        calcCostColumns(dgvCost.Rows[e.RowIndex]);
                        calcCostingTotals();
                    } else
                        //is the checkbox unticked
                    {
                        // Unticking sets the quantity to 0, so the row's net, VAT and gross become
                        // 0. The row also drops out of the totals, because only ticked rows are
                        // summed.
                        dgvCost.Rows[e.RowIndex].Cells["cSel_Qty"].Value = 0; //set Selected Qty to 0
                        calcCostColumns(dgvCost.Rows[e.RowIndex]);
                        calcCostingTotals();
                    }
                }
            }
        }

        /// <summary>
        /// Same checkbox handling for the receive grid, but here the selected quantity is what is
        /// still to arrive. Nothing is recalculated afterwards.
        /// </summary>
        private void dgvReceive_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvReceive.Columns["rSelected"].Index) //if the headeritem is being clicked
            {
                dgvReceive.EndEdit(); //puts the cell back to readonly mode
                if (dgvReceive.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                    if (Convert.ToBoolean(dgvReceive.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                        //is the checkbox ticked?
                    {
                        double receivedQty = 0;
                        // A database null in the received column counts as nothing received. An
                        // order of 12 with 5 received selects 7, and an order of 12 with a null
                        // received quantity selects 12.
                        if (dgvReceive.Rows[e.RowIndex].Cells["rReceived_Qty"].Value != DBNull.Value)
                            receivedQty = Convert.ToDouble(dgvReceive.Rows[e.RowIndex].Cells["rReceived_Qty"].Value);

                        dgvReceive.Rows[e.RowIndex].Cells["rSelected_Qty"].Value = //set Selected Qty to stock - Orderd
                            Convert.ToDouble(dgvReceive.Rows[e.RowIndex].Cells["rOrder_Qty"].Value) - receivedQty;
                    } else
                        //is the checkbox unticked
                        dgvReceive.Rows[e.RowIndex].Cells["rSelected_Qty"].Value = 0; //set Selected Qty to 0
                }
            }
        }

        /// <summary>
        /// Adds up the selected net, VAT and gross of the ticked cost rows only and shows each
        /// total with two decimals. Missing or non-numeric cells count as 0.
        /// </summary>
        private void calcCostingTotals() {
            double VAT_Total = 0, Net_Total = 0, Gross_Total = 0;

            foreach (DataGridViewRow row in dgvCost.Rows) {
                if (row.Cells["cSelected"].Value != null && Convert.ToBoolean(row.Cells["cSelected"].Value.ToString())) {
                    double Line_VAT = 0, Line_Total = 0, Line_Gross = 0;
                    //going to have to check for nulls here. 
                    if (row.Cells["cSel_Net"].Value != null)
                        double.TryParse(row.Cells["cSel_Net"].Value.ToString(), out Line_Total);
                    if (row.Cells["cSel_Vat"].Value != null)
                        double.TryParse(row.Cells["cSel_Vat"].Value.ToString(), out Line_VAT);
                    if (row.Cells["cSel_Gross"].Value != null)
                        double.TryParse(row.Cells["cSel_Gross"].Value.ToString(), out Line_Gross);

                    //need to round these to avoid undercounting from pennies, did have this issue on PO side, apparently.
                    Line_Total = Math.Round(Line_Total, 2, MidpointRounding.AwayFromZero);
                    // Each line is rounded before it is added, so the totals equal the sum of the
                    // rounded values shown on the lines.
                    Line_VAT = Math.Round(Line_VAT, 2, MidpointRounding.AwayFromZero);
                    Line_Gross = Math.Round(Line_Gross, 2, MidpointRounding.AwayFromZero);

                    VAT_Total += Line_VAT;
                    Net_Total = Line_Total + Net_Total;
                    Gross_Total += Line_Gross;
                }
            }
            // "N2" formats with group separators and two decimals in the current culture, for
            // example 1234.5 becomes 1,234.50 in an English culture.
            txtSelNetTotal.Text = Net_Total.ToString("N2");
            txtSelVATTotal.Text = VAT_Total.ToString("N2");
            txtSelGrossTotal.Text = Gross_Total.ToString("N2");
        }

        private void dgvCost_Resize(object sender, EventArgs e) {
        }

        /// <summary>
        /// Saves the header first if it has unsaved changes. It then saves every line that has no
        /// Detail_ID yet and reloads the order so the grids show the saved state.
        /// </summary>
        private void btnReceiveSelected_Click(object sender, EventArgs e) {
            if (changesMade) {
                saveHeader();
            }

            foreach (DataGridViewRow dr in dgvReceive.Rows) {
                if (dr.Cells["rDetail_ID"].Value == null || dr.Cells["rDetail_ID"].Value.ToString() == "") {
                    // The receive row's index is used to pick the row in dgvPlace, so this depends
                    // on both grids listing the lines in the same order.
                    saveLineItem(dgvPlace.Rows[dr.Index]);
                }
            }
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        /// <summary>
        /// Double-clicking a received or invoiced quantity opens the delivery note or invoice
        /// detail list for that line. Both need a Detail_ID, so unsaved lines open nothing.
        /// Double-clicking the description shows it read-only in a larger box.
        /// </summary>
        private void dgvReceive_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvReceive.Columns["rReceived_Qty"].Index &&
                dgvReceive.Rows[e.RowIndex].Cells["rDetail_ID"].Value != null) {
                frmPurchasingDeliveryNoteDetails thisForm =
                    new frmPurchasingDeliveryNoteDetails(
                        Convert.ToInt32(dgvReceive.Rows[e.RowIndex].Cells["rDetail_ID"].Value.ToString()));
                // Each dialog is shown modally and disposed straight after, since a form closed
                // from ShowDialog is hidden, not disposed.
                thisForm.ShowDialog();
                thisForm.Dispose();
            }

            if (e.ColumnIndex == dgvReceive.Columns["rInvoiced_Qty"].Index &&
                dgvReceive.Rows[e.RowIndex].Cells["rDetail_ID"].Value != null) {
                frmPurchasingInvoiceQtyDetails thisForm = new frmPurchasingInvoiceQtyDetails(
                    Convert.ToInt32(dgvReceive.Rows[e.RowIndex].Cells["rDetail_ID"].Value), currentPurchaseOrderHeader.PO_ID);
                thisForm.ShowDialog();
                thisForm.Dispose();
            }

            if (e.ColumnIndex == dgvReceive.Columns["rDescription"].Index) {
                frmMultiLineTextPopup thisForm = new frmMultiLineTextPopup(false);
                // The text comes from CurrentCell rather than from e.RowIndex. A double-click
                // makes the clicked cell current, so they normally match.
                thisForm.textBox1.Text = dgvReceive.CurrentCell.Value.ToString();
                thisForm.textBox1.ReadOnly = true;
                thisForm.ShowDialog();
                thisForm.Dispose();
            }
        }

        /// <summary>
        /// This runs on every repaint of the cost grid, so the three total boxes are placed again
        /// whenever the grid redraws.
        /// </summary>
        private void dgvCost_Paint(object sender, PaintEventArgs e) {
            //auto-resizes the total textboxes below the cost qty/vat/gross columns
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvCost, dgvCost.Columns["cSel_Net"], txtSelNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvCost, dgvCost.Columns["cSel_Vat"], txtSelVATTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvCost, dgvCost.Columns["cSel_Gross"], txtSelGrossTotal);
        }

        private void dgvReceive_Paint(object sender, PaintEventArgs e) {
        }

        private void dgvPlace_Paint(object sender, PaintEventArgs e) {
            // Same placement for the place grid's net, VAT and gross total boxes.
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvPlace, dgvPlace.Columns["Line_Total"], txtNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvPlace, dgvPlace.Columns["VAT_Total"], txtVATTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvPlace, dgvPlace.Columns["Gross_Total"], txtGrossTotal);
        }

        private void setVisableColumnsToolStripMenuItem_Click(object sender, EventArgs e) {
            // Each of the three menu items opens the visible-columns dialog for one grid: this one
            // for the place grid, the next for the receive grid and the last for the cost grid.
            frmVisibleColumns thisForm = new frmVisibleColumns(dgvPlace);
            thisForm.ShowDialog();
            thisForm.Dispose();
        }

        private void setVisableColumnsToolStripMenuItem1_Click(object sender, EventArgs e) {
            frmVisibleColumns thisForm = new frmVisibleColumns(dgvReceive);
            thisForm.ShowDialog();
            thisForm.Dispose();
        }

        private void setVisableColumnsToolStripMenuItem2_Click(object sender, EventArgs e) {
            frmVisibleColumns thisForm = new frmVisibleColumns(dgvCost);
            thisForm.ShowDialog();
            thisForm.Dispose();
        }

        /// <summary>
        ///     colors the received and invoiced columns as follows:
        ///     UNRECEIVED = GREY
        ///     PART_RECEIVED = BLUE
        ///     FULLY_RECEIVED = PINK
        /// </summary>
        private void colorPlaceColumns() {
            // The new-row placeholder is skipped. Quantities that are missing or not numbers count
            // as 0.
            foreach (DataGridViewRow row in dgvPlace.Rows) {
                if (!row.IsNewRow) {
                    double order_Qty = 0, invoiced_Qty = 0, received_Qty = 0;
                    if (row.Cells["Order_Qty"].Value != null)
                        double.TryParse(row.Cells["Order_Qty"].Value.ToString(), out order_Qty);
                    if (row.Cells["Received_Qty"].Value != null)
                        double.TryParse(row.Cells["Received_Qty"].Value.ToString(), out received_Qty);
                    if (row.Cells["Invoiced_Qty"].Value != null)
                        double.TryParse(row.Cells["Invoiced_Qty"].Value.ToString(), out invoiced_Qty);

                    // Both cells are reset to light grey first, so a colour left from an earlier
                    // state is cleared before the checks below choose a new one.
                    dgvPlace.Rows[row.Index].Cells["Received_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);
                    dgvPlace.Rows[row.Index].Cells["Invoiced_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);

                    // An order quantity of 0 with nothing received still counts as full, because 0
                    // >= 0 makes the cell pink.
                    if (received_Qty >= order_Qty) //fully received
                        dgvPlace.Rows[row.Index].Cells["Received_Qty"].Style.BackColor = Color.HotPink;

                    if (invoiced_Qty >= order_Qty) //fully invoiced
                        dgvPlace.Rows[row.Index].Cells["Invoiced_Qty"].Style.BackColor = Color.HotPink;

                    // With an order of 10, a received quantity of 4 turns blue, 10 or more turns
                    // pink, and 0 stays grey.
                    if (received_Qty < order_Qty && received_Qty > 0) //part received
                        dgvPlace.Rows[row.Index].Cells["Received_Qty"].Style.BackColor = Color.MediumSlateBlue;

                    if (invoiced_Qty < order_Qty && invoiced_Qty > 0) //part invoiced
                        dgvPlace.Rows[row.Index].Cells["Invoiced_Qty"].Style.BackColor = Color.MediumSlateBlue;
                }
            }
        }

        /// <summary>
        /// Same grey, blue and pink rules as colorPlaceColumns, applied to the receive grid's
        /// r-prefixed columns.
        /// </summary>
        private void colorRecColumns() {
            foreach (DataGridViewRow row in dgvReceive.Rows) {
                if (!row.IsNewRow) {
                    double order_Qty = 0, invoiced_Qty = 0, received_Qty = 0;
                    if (row.Cells["rOrder_Qty"].Value != null)
                        double.TryParse(row.Cells["rOrder_Qty"].Value.ToString(), out order_Qty);
                    if (row.Cells["rReceived_Qty"].Value != null)
                        double.TryParse(row.Cells["rReceived_Qty"].Value.ToString(), out received_Qty);
                    if (row.Cells["rInvoiced_Qty"].Value != null)
                        double.TryParse(row.Cells["rInvoiced_Qty"].Value.ToString(), out invoiced_Qty);

                    dgvReceive.Rows[row.Index].Cells["rReceived_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);
                    dgvReceive.Rows[row.Index].Cells["rInvoiced_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);

                    if (received_Qty >= order_Qty) //fully received
                        dgvReceive.Rows[row.Index].Cells["rReceived_Qty"].Style.BackColor = Color.HotPink;

                    if (invoiced_Qty >= order_Qty) //fully invoiced
                        dgvReceive.Rows[row.Index].Cells["rInvoiced_Qty"].Style.BackColor = Color.HotPink;

                    if (received_Qty < order_Qty && received_Qty > 0) //part received
                        dgvReceive.Rows[row.Index].Cells["rReceived_Qty"].Style.BackColor = Color.MediumSlateBlue;

                    if (invoiced_Qty < order_Qty && invoiced_Qty > 0) //part invoiced
                        dgvReceive.Rows[row.Index].Cells["rInvoiced_Qty"].Style.BackColor = Color.MediumSlateBlue;
                }
            }
        }

        /// <summary>
        /// Same colour rules again, applied to the cost grid's c-prefixed columns.
        /// </summary>
        private void colorCostColumns() {
            foreach (DataGridViewRow row in dgvCost.Rows) {
                if (!row.IsNewRow) {
                    double order_Qty = 0, invoiced_Qty = 0, received_Qty = 0;
                    if (row.Cells["cOrder_Qty"].Value != null)
                        double.TryParse(row.Cells["cOrder_Qty"].Value.ToString(), out order_Qty);
                    if (row.Cells["cReceived_Qty"].Value != null)
                        double.TryParse(row.Cells["cReceived_Qty"].Value.ToString(), out received_Qty);
                    if (row.Cells["cInvoiced_Qty"].Value != null)
                        double.TryParse(row.Cells["cInvoiced_Qty"].Value.ToString(), out invoiced_Qty);

                    dgvCost.Rows[row.Index].Cells["cReceived_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);
                    dgvCost.Rows[row.Index].Cells["cInvoiced_Qty"].Style.BackColor = Color.FromArgb(224, 224, 224);

                    if (received_Qty >= order_Qty) //fully received
                        dgvCost.Rows[row.Index].Cells["cReceived_Qty"].Style.BackColor = Color.HotPink;

                    if (invoiced_Qty >= order_Qty) //fully invoiced
                        dgvCost.Rows[row.Index].Cells["cInvoiced_Qty"].Style.BackColor = Color.HotPink;

                    if (received_Qty < order_Qty && received_Qty > 0) //part received
                        dgvCost.Rows[row.Index].Cells["cReceived_Qty"].Style.BackColor = Color.MediumSlateBlue;

                    if (invoiced_Qty < order_Qty && invoiced_Qty > 0) //part invoiced
                        dgvCost.Rows[row.Index].Cells["cInvoiced_Qty"].Style.BackColor = Color.MediumSlateBlue;
                }
            }
        }

        /// <summary>
        ///     function to set the nominal description on the nominal dropdown, throws a weird exception on load for some
        ///     reason from the dataGridViewSelection so this is standalone for this form.
        /// </summary>
        private void loadnominalDescription(DataGridViewRow row) {
            // Fills Nominal_Description from the nominal account whose key is the row's Nominal_ID
            // text. A missing ID or an account that cannot be found leaves the description blank.
            if (row.Cells["Nominal_ID"].Value != null) {
                tblNominalAccounts thisNom =
                    Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(row.Cells["Nominal_ID"].Value.ToString(), true);
                if (thisNom != null) {
                    row.Cells["Nominal_Description"].Value = thisNom.Description;
                } else {
                    row.Cells["Nominal_Description"].Value = "";
                }
            } else {
                row.Cells["Nominal_Description"].Value = "";
            }
        }

        private void dgvPlace_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            // Binding builds the rows again, so the colours are applied once binding has finished.
            colorPlaceColumns(); //run colouring to set the right colours
        }

        private void tcPlaceReceiveCost_SelectedIndexChanged(object sender, EventArgs e) {
            // Switching tabs saves pending changes and then always reloads, even when nothing was
            // saved.
            if (changesMade) {
                saveRecord();
            }

            //refresh the tables so that we're not getting duplicates... not the most elegant way of fixing this, but it works
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        private void dgvReceive_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            colorRecColumns(); //run colouring to set the right colours
        }

        private void dgvCost_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            colorCostColumns(); //run colouring to set the right colours
        }

        private void btnPrintPackingNote_Click(object sender, EventArgs e) {
        }

        private void dgvCost_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvCost.Columns["cDescription"].Index) {
                frmMultiLineTextPopup thisForm = new frmMultiLineTextPopup(false);
                thisForm.textBox1.Text = dgvCost.CurrentCell.Value.ToString();
                thisForm.textBox1.ReadOnly = true;
                thisForm.ShowDialog();
                thisForm.Dispose();
            }

            if (e.ColumnIndex == dgvCost.Columns["cReceived_Qty"].Index &&
                dgvCost.Rows[e.RowIndex].Cells["cDetail_ID"].Value != null) {
                frmPurchasingDeliveryNoteDetails thisForm =
                    new frmPurchasingDeliveryNoteDetails(
                        Convert.ToInt32(dgvCost.Rows[e.RowIndex].Cells["cDetail_ID"].Value.ToString()));
                thisForm.ShowDialog();
                thisForm.Dispose();
            }

            if (e.ColumnIndex == dgvCost.Columns["cInvoiced_Qty"].Index &&
                dgvCost.Rows[e.RowIndex].Cells["cDetail_ID"].Value != null) {
                frmPurchasingInvoiceQtyDetails thisForm = new frmPurchasingInvoiceQtyDetails(
                    Convert.ToInt32(dgvCost.Rows[e.RowIndex].Cells["cDetail_ID"].Value), currentPurchaseOrderHeader.PO_ID);
                thisForm.ShowDialog();
                thisForm.Dispose();
            }
        }

        /// <summary>
        /// Ticks every receive row and runs the checkbox handler on it, so each row gets the same
        /// selected quantity a manual tick would give.
        /// </summary>
        private void btnrSelectAll_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dgvReceive.Rows) {
                row.Cells["rSelected"].Value = true;
                dgvReceive_CellContentClick(null,
                    new DataGridViewCellEventArgs(row.Cells["rSelected"].ColumnIndex, row.Index));
            }
        }

        /// <summary>
        /// Unticks every receive row and runs the checkbox handler, which sets each selected
        /// quantity to 0.
        /// </summary>
        private void btnrDeselectAll_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dgvReceive.Rows) {
                row.Cells["rSelected"].Value = false;
                dgvReceive_CellContentClick(null,
                    new DataGridViewCellEventArgs(row.Cells["rSelected"].ColumnIndex, row.Index));
            }
        }

        /// <summary>
        /// Ticks every cost row. The handler recalculates the row and the full totals once for each
        /// row.
        /// </summary>
        private void btncSelectAll_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dgvCost.Rows) {
                row.Cells["cSelected"].Value = true;
                dgvCost_CellContentClick(null, new DataGridViewCellEventArgs(row.Cells["cSelected"].ColumnIndex, row.Index));
            }
        }

        /// <summary>
        /// Unticks every cost row. After the last row the totals come to 0.
        /// </summary>
        private void btnrDeselect_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dgvCost.Rows) {
                row.Cells["cSelected"].Value = false;
                dgvCost_CellContentClick(null, new DataGridViewCellEventArgs(row.Cells["cSelected"].ColumnIndex, row.Index));
            }
        }

        private void btnAttachments_Click(object sender, EventArgs e) {
            // The attachment lookup needs a PO_ID, so a form with no header yet saves one first.
            if (currentPurchaseOrderHeader == null) {
                saveHeader();
            }
            // The first argument starts with the order's number, in the form "(PO-42-%" for order
            // 42, and ends with the % wildcard.
            frmAttachments thisForm = new frmAttachments("(PO-" + currentPurchaseOrderHeader.PO_ID + "-%", true, "PurchaseOrder",
                "Purchase Order", true);
            thisForm.ShowDialog();
            thisForm.Dispose();
        }

        private void btnDialQuoteNumber_Click(object sender, EventArgs e) {
            // Dials only when a company telephone number is filled in.
            if (txtCompanysTel.Text != "") {
                CommonCode.Communications.dialNumber(txtCompanysTel.Text);
            }
        }

        /// <summary>
        /// F11 copies from the row above into the current cell, but only while the order is not
        /// authorised.
        /// </summary>
        private void dgvPlace_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F11) {
                if (currentPurchaseOrderHeader == null) {
                    saveHeader();
                }
                if (dgvPlace.CurrentCell != null && !currentPurchaseOrderHeader.Authorised) {
                    // In the Date_Required column the delivery schedule is copied too. The first
                    // row has nothing above it, so it is skipped.
                    if (dgvPlace.CurrentCell.ColumnIndex == dgvPlace.Columns["Date_Required"].Index) {
                        if (dgvPlace.CurrentCell.RowIndex > 0) {
                            int copyPO_DID = 0;
                            int.TryParse(dgvPlace.Rows[dgvPlace.CurrentCell.RowIndex - 1].Cells["Detail_ID"].Value.ToString(),
                                out copyPO_DID);
                            // The current row is saved before its Detail_ID is read, so the copied
                            // deliveries have a line key to attach to.
                            saveLineItem(dgvPlace.CurrentRow);
                            int pastePO_DID = 0;
                            int.TryParse(dgvPlace.Rows[dgvPlace.CurrentCell.RowIndex].Cells["Detail_ID"].Value.ToString(),
                                out pastePO_DID);
                            XPCollection<tblPurchaseOrderRequiredDeliveries> thisRD_Deliveries =
                                new XPCollection<tblPurchaseOrderRequiredDeliveries>();
                            // Loads every required delivery of the row above. Each one is then
                            // saved again under the current row's key with the same quantity and
                            // date.
                            thisRD_Deliveries.CriteriaString = "POD_ID = " + copyPO_DID;
                            // The using block disposes the collection once the copies are saved.
                            using (thisRD_Deliveries) {
                                thisRD_Deliveries.Load();
                                foreach (tblPurchaseOrderRequiredDeliveries item in thisRD_Deliveries) {
                                    tblPurchaseOrderRequiredDeliveries thisRD = new tblPurchaseOrderRequiredDeliveries
                                    { POD_ID = pastePO_DID, Qty = item.Qty, Date_Required = item.Date_Required };
                                    thisRD.Save();

                                    DataGridViewFunctions.copyAboveCellValues(dgvPlace, dgvPlace.CurrentCell);
                                }
                            }
                        }
                    } else {
                        // If F11 is pressed on the placeholder row, the add-row handler is run
                        // first, so the row gets the same setup as a row the user adds.
                        if (dgvPlace.CurrentRow.IsNewRow)
                        {
                            dgvPlace_UserAddedRow(null, new DataGridViewRowEventArgs(dgvPlace.CurrentRow));
                        }
                        DataGridViewFunctions.copyAboveCellValues(dgvPlace, dgvPlace.CurrentCell);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the ticked place rows into another purchase order picked from a search dialog,
        /// then reloads this order.
        /// </summary>
        private void btnClone_Click(object sender, EventArgs e) {
            saveHeader();

            frmSearchPurchaseOrders thisForm = new frmSearchPurchaseOrders(false, 0, false);

            thisForm.ShowDialog();

            // A blank PO_ID means the search was closed without a choice: nothing is copied.
            if (thisForm.PO_ID != "" && MessageBox.Show("Are you sure you want to COPY the selected lines to Purchase Order " + thisForm.PO_ID + "?", "Copy items to PO?", MessageBoxButtons.YesNo) ==
                DialogResult.Yes) {
                // The originals are read through their own session built from the default
                // connection string.
                Session thisSession = new Session();
                thisSession.ConnectionString = XpoDefault.ConnectionString;
                int i = 0;
                foreach (DataGridViewRow dr in dgvPlace.Rows) {
                    // Only rows whose Selected cell reads exactly "True" are copied.
                    if (dr.Cells["Selected"].Value != null && dr.Cells["Selected"].Value.ToString() == "True") {
                        // The lookup below uses the Detail_ID cell, so a row that has not been
                        // saved yet is saved first.
                        if (dr.Cells["Detail_ID"].Value == null || dr.Cells["Detail_ID"].Value.ToString() == "") {
                            saveLineItem(dgvPlace.Rows[dr.Index]);
                        }

                        // Convert.ToInt32 on the Detail_ID text throws if the cell is still blank
                        // at this point.
                        tblPurchaseOrderDetails origPurchaseOrder_D = thisSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(dr.Cells["Detail_ID"].Value.ToString())); //the old one.

                        // The copy takes the original's order details and prices, but its received
                        // quantity starts at 0 whatever the original had received.
                        tblPurchaseOrderDetails newPurchaseOrder_D = new tblPurchaseOrderDetails { //new one that we're copying into.
                            PO_ID = Convert.ToInt32(thisForm.PO_ID),
                            Base_Price = origPurchaseOrder_D.Base_Price,
                            C_of_A_Required = origPurchaseOrder_D.C_of_A_Required,
                            C_Of_C_Required = origPurchaseOrder_D.C_Of_C_Required,
                            Cancelled = origPurchaseOrder_D.Cancelled,
                            COSHH_Data_Sheets_Exists = origPurchaseOrder_D.COSHH_Data_Sheets_Exists,
                            COSHH_Data_Sheets_Required = origPurchaseOrder_D.COSHH_Data_Sheets_Required,
                            Cost_Centre = origPurchaseOrder_D.Cost_Centre,
                            Discount_Rate = origPurchaseOrder_D.Discount_Rate,
                            Instruction_Notes = origPurchaseOrder_D.Instruction_Notes,
                            Invoice_Unit_Price = origPurchaseOrder_D.Invoice_Unit_Price,
                            Invoice_UOM = origPurchaseOrder_D.Invoice_UOM,
                            Issue_Level = origPurchaseOrder_D.Issue_Level,
                            Item_No = origPurchaseOrder_D.Item_No,
                            Material_Supplied = origPurchaseOrder_D.Material_Supplied,
                            Nominal_ID = origPurchaseOrder_D.Nominal_ID,
                            Non_Goods_Received = origPurchaseOrder_D.Non_Goods_Received,
                            Non_Stock_Item = origPurchaseOrder_D.Non_Stock_Item,
                            Non_Stock_Part_Description = origPurchaseOrder_D.Non_Stock_Part_Description,
                            Non_Stock_Part_Number = origPurchaseOrder_D.Non_Stock_Part_Number,
                            Order_Qty = origPurchaseOrder_D.Order_Qty,
                            Order_UOM = origPurchaseOrder_D.Order_UOM,
                            Product_ID = origPurchaseOrder_D.Product_ID,
                            Related_To_Asset_ID = origPurchaseOrder_D.Related_To_Asset_ID,
                            Specification = origPurchaseOrder_D.Specification,
                            Testing_Required = origPurchaseOrder_D.Testing_Required,
                            Unit_Price = origPurchaseOrder_D.Unit_Price,
                            VAT_Code = origPurchaseOrder_D.VAT_Code,
                            Who_Ordered = origPurchaseOrder_D.Who_Ordered,
                            Recieved_Qty = 0
                        };
                        newPurchaseOrder_D.Save();

                        i++;
                    }
                }
                // i counts only the lines that were saved under the target order.
                MessageBox.Show(i + " lines have been copied to Purchase Order " + thisForm.PO_ID);
            }
            // The reload runs whether or not anything was copied.
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        /// <summary>
        /// Moves the ticked place rows to another order by changing their PO_ID. Unlike cloning,
        /// this does not save the header or unsaved lines first.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e) {
            frmSearchPurchaseOrders thisForm = new frmSearchPurchaseOrders(false, 0, false);
            thisForm.ShowDialog();

            // A blank or "0" PO_ID means no order was picked, so nothing is moved and no reload
            // happens.
            if (thisForm.PO_ID != "" && thisForm.PO_ID != "0") {
                if (MessageBox.Show("Are you sure you want to move the selected rows to PO-" + thisForm.PO_ID + "?", "Move Items?", MessageBoxButtons.YesNo) ==
                    DialogResult.Yes) {
                    foreach (DataGridViewRow dr in dgvPlace.Rows) {
                        if (dr.Cells["Selected"].Value != null && dr.Cells["Selected"].Value.ToString() == "True") {
                            // Moving only changes the line's PO_ID. Rows with a blank Detail_ID, or
                            // whose Detail_ID has no stored line, are skipped.
                            tblPurchaseOrderDetails tempPO_D = dr.Cells["Detail_ID"].Value == null || dr.Cells["Detail_ID"].Value.ToString() == "" ? null : Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>
                                (Convert.ToInt32(dr.Cells["Detail_ID"].Value.ToString()));
                            if (tempPO_D != null) {
                                tempPO_D.PO_ID = Convert.ToInt32(thisForm.PO_ID);
                                tempPO_D.Save();
                            }
                        }
                    }
                }
                // The reload runs whenever an order was picked, even if the user answered No.
                loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
            }
        }

        private void dgvPlace_Sorted(object sender, EventArgs e) {
            // Sorting moves rows to new positions, so the colours are worked out again.
            colorPlaceColumns();
        }

        private void showProductPurchaseHistoryToolStripMenuItem_Click(object sender, EventArgs e) {
            // Products are keyed by code and issue level joined with "+", so code ABC at issue
            // level 2 is looked up as "ABC+2".
            if (dgvPlace.CurrentRow != null && dgvPlace.CurrentRow.Cells["Product_Code"].Value != null &&
                dgvPlace.CurrentRow.Cells["Issue_Level"].Value != null) {
                if (Session.DefaultSession.GetObjectByKey<tblProducts>(dgvPlace.CurrentRow.Cells["Product_Code"].Value + "+" +
                                                                       dgvPlace.CurrentRow.Cells["Issue_Level"].Value) !=
                    null) {
                    // The product form opens without a modal wait, as a child of the same MDI
                    // parent, on its purchase history tab.
                    frmProducts thisForm = new frmProducts("");
                    thisForm.recordToLoad = dgvPlace.CurrentRow.Cells["Product_Code"].Value + "+" +
                                            dgvPlace.CurrentRow.Cells["Issue_Level"].Value;
                    thisForm.tabControl1.SelectedTab = thisForm.tabControl1.TabPages["tpPurchaseHistory"];
                    thisForm.MdiParent = MdiParent;
                    thisForm.Show();
                } else {
                    MessageBox.Show("Product is not in DB! No history is stored!");
                }
            }
        }

        private void dgvPlace_CellContentClick(object sender, DataGridViewCellEventArgs e) {
        }

        private void btnImport_Click(object sender, EventArgs e) {
            // Unsaved edits are saved before the import tool runs, and the order is reloaded
            // afterwards so imported lines appear.
            if (changesMade) {
                saveRecord();
            }
            frmImportTool thisForm = new frmImportTool(Name, currentPurchaseOrderHeader.PO_ID.ToString(), false);
            thisForm.ShowDialog();
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        /// <summary>
        /// Turns the linked-events button yellow when at least one event row points at this PO_ID.
        /// Otherwise it takes the Authorise button's colour as the plain look.
        /// </summary>
        private void checkLinkedEventsExist(int ID) {
            try {
                if ((int)Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblEvents_PurchaseOrders WHERE PO_ID =" + ID) >
                    0) //So we're checking to see how many enquires connect to Event calendar
                {
                    btnLinkedEvents.BackColor = Color.Yellow;
                } else {
                    btnLinkedEvents.BackColor = btnAuthorise.BackColor;
                }
            } catch {
            }
        }

        private void btnLinkedEvents_Click(object sender, EventArgs e) {
            if (changesMade) {
                saveRecord();
            }

            frmObjectLinkedEvents thisForm =
                new frmObjectLinkedEvents(Name, currentPurchaseOrderHeader.PO_ID.ToString(), 0, 0);
            thisForm.ShowDialog();
            // The events dialog can add or remove links, so the button colour is checked again
            // after it closes.
            checkLinkedEventsExist(currentPurchaseOrderHeader.PO_ID);
        }

        private void btnhideshowPnlBottom_Click(object sender, EventArgs e) {
            // Shows or hides the bottom panel, switching each time the button is clicked.
            if (panel3.Visible) {
                panel3.Visible = false;
            } else {
                panel3.Visible = true;
            }
        }
    }
}

/*
 * Manages the sales order form's line grid and its order-level actions. It colours grid rows by
 * line status, recalculates a line's prices when a cell editor closes and then saves the line,
 * adds new rows from the keyboard, starts new orders and moves lines forward to their next status.
 * The handlers share the changesMade flag: editing sets it, saveRecord is called while it is set,
 * and new record, close and post-forward go ahead only once it is false again. supressEndEdit and
 * supressEditor are one-shot flags that skip a single editor close or a single editor opening.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Data.OleDb;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Runs for each row the grid draws and sets its colour and font from the line's status and
        /// cancelled flag.
        /// </summary>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Only non-negative handles are styled, so rows with a negative handle keep their
            // default look.
            if (e.RowHandle >= 0)
            {

                String status = gridView1.GetRowCellValue(e.RowHandle, Status).ToString();

                e.Appearance.BackColor = Color.White; //use this to blank out previous colour

                // The switch compares the lowercased status, so "Routing Complete" and "routing
                // complete" both get the same colour as "C".
                switch (status.ToLower())
                {
                    case "c":
                        e.Appearance.BackColor = Color.MediumSlateBlue;
                        break;
                    case "routing complete":
                        e.Appearance.BackColor = Color.MediumSlateBlue;
                        break;
                    case "ra":
                        e.Appearance.BackColor = Color.DarkTurquoise;
                        break;
                    case "sc":
                        e.Appearance.BackColor = Color.HotPink;
                        break;
                    case "oh":
                        e.Appearance.BackColor = Color.LightGoldenrodYellow;
                        break;
                    case "mr":
                        e.Appearance.BackColor = Color.MediumOrchid;
                        break;
                    case "in-production":
                        e.Appearance.BackColor = Color.Gainsboro;
                        break;
                    case "in production":
                        e.Appearance.BackColor = Color.Gainsboro;
                        break;
                    case "pending":
                        e.Appearance.BackColor = Color.Pink;
                        break;
                    case "ready to despatch":
                        e.Appearance.BackColor = Color.LightGreen;
                        break;
                    case "ready for despatch":
                        e.Appearance.BackColor = Color.LightGreen;
                        break;
                    case "despatched":
                        e.Appearance.BackColor = Color.HotPink;
                        break;
                    case "despatched in full":
                        // This row colour is read from label27 at draw time, so changing that
                        // label's colour changes these rows too.
                        e.Appearance.BackColor = label27.BackColor;
                        break;
                    default:
                        // Statuses not listed above fall through to prefix tests, which are
                        // case-sensitive, unlike the switch. "Delivered Partially" gets HotPink
                        // and "P/2" gets LightSkyBlue. The "In" test runs on its own after the
                        // others, so a status it matches ends up Gainsboro. Any other status stays
                        // white.
                        String statusOther = gridView1.GetRowCellValue(e.RowHandle, Status).ToString();

                        if (statusOther.StartsWith("Despatch") || statusOther.StartsWith("Deliver"))
                        {
                            e.Appearance.BackColor = Color.HotPink;
                        }
                        else if (statusOther.StartsWith("P/"))
                        {
                            e.Appearance.BackColor = Color.LightSkyBlue;
                        }

                        if (statusOther.StartsWith("In"))
                        {
                            e.Appearance.BackColor = Color.Gainsboro;
                        }

                        break;
                }

                // The cancelled cell holds a boolean, so it is compared by its string form "True";
                // a DBNull cell means the line is not cancelled.
                if (gridView1.GetRowCellValue(e.RowHandle, itemsCancelled) != DBNull.Value && gridView1.GetRowCellValue(e.RowHandle, itemsCancelled).ToString() == "True")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);

                }

                if (gridView1.IsRowSelected(e.RowHandle))
                {

                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

                }

                // The Font(Font, FontStyle) constructor replaces the style instead of adding to
                // it, so the bold font set just above drops the strikeout. A selected cancelled
                // row therefore needs both styles put back together here.
                if (gridView1.IsRowSelected(e.RowHandle) && gridView1.GetRowCellValue(e.RowHandle, itemsCancelled) != DBNull.Value && gridView1.GetRowCellValue(e.RowHandle, itemsCancelled).ToString() == "True")
                {

                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold | FontStyle.Strikeout);

                }

            }
        }

        /// <summary>
        /// Runs when a cell editor closes. It applies derived values for the column that was
        /// edited, saves the line, refreshes the totals and then checks the delivery schedule. When
        /// supressEndEdit is set, all of this is skipped for one close only.
        /// </summary>
        private void gridView1_HiddenEditor(object sender, EventArgs ex)
        {

            changesMade = true;

            if (supressEndEdit == false)
            {

                // Editing the item number copies it to the PO item number, but only when the line
                // has no required deliveries or they start with "Set".
                if (gridView1.FocusedColumn == itemsItemNo)
                {
                    if (gridView1.GetFocusedRowCellValue(itemsRequiredDeliveries).ToString() == "" || gridView1.GetFocusedRowCellValue(itemsRequiredDeliveries).ToString().StartsWith("Set"))
                    {

                        gridView1.SetFocusedRowCellValue(itemsPOItemNo, gridView1.GetFocusedRowCellValue(itemsItemNo));

                    }
                }

                // A new product code or issue level is checked against the product table. The
                // result goes into the PDB cell, and the line's attachment count is refreshed for
                // the new product.
                if (gridView1.FocusedColumn == itemsProductCode || gridView1.FocusedColumn == itemsIssueLevel)
                {

                    if (supressEndEdit == false && gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() != "")
                    {

                        gridView1.SetFocusedRowCellValue(itemsPDB, NORNEREN.CommonCode.Common.checkProductIsInDB(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString(), gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString()));

                        getAttachmentsCount(gridView1.FocusedRowHandle, gridView1.GetFocusedDataRow());
                    }

                }

                // The base price is the origin-currency price divided by the conversion rate. For
                // example, an origin of 120 at a rate of 1.2 gives a base of 100.
                if (gridView1.FocusedColumn == itemsBaseOrigin && gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin) != DBNull.Value)
                {


                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice, Convert.ToDouble(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin)) / Convert.ToDouble(txtConversionRate.Text));

                }

                // Columns that do not affect the calculated line values are excluded here. The
                // unit price column is also excluded because the branch below works its values out
                // from the unit price itself.
                if (gridView1.FocusedColumn != itemsItemNo && gridView1.FocusedColumn != itemsUnitPrice &&
                    gridView1.FocusedColumn != itemsExternalReference && gridView1.FocusedColumn != itemsUOM &&
                    gridView1.FocusedColumn != itemsHide && gridView1.FocusedColumn != itemsFreeIssueMaterial &&
                    gridView1.FocusedColumn != itemsInternalNotes && gridView1.FocusedColumn != itemsExternalNotes)
                {

                    calcLineValuesOnUnitPriceChange();

                }

                // A typed unit price drives the line: the discount is worked out backwards against
                // the base price, followed by net, VAT and gross. Cells that fail to parse count
                // as zero.
                if (gridView1.FocusedColumn == itemsUnitPrice)
                {

                    double unitPrice = 0.00; double base_UnitPrice = 0.00; double calcDiscount = 0.00;
                    double calcNetValue = 0.00; int vatCode;
                    double calcVatValue = 0.00; double qty = 0.00;
                    double conversionRate = 0.00;

                    double.TryParse(txtConversionRate.Text, out conversionRate);

                    double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsQty).ToString(), out qty);

                    int.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsVATCode).ToString(), out vatCode);
                    double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice).ToString(), out base_UnitPrice);

                    double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsUnitPrice).ToString(), out unitPrice);

                    // The discount is the percentage change from the base price. Unit 90 on base
                    // 100 gives (90-100)/100 = -0.1, stored as -10. A zero base with a zero unit
                    // price gives NaN, which becomes 0. A zero base with a non-zero unit price
                    // gives infinity, which also becomes 0.
                    calcDiscount = (unitPrice - base_UnitPrice) / base_UnitPrice;

                    if (Double.IsNaN(calcDiscount) == true || Double.IsInfinity(calcDiscount) == true)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, 0);
                    }
                    else
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, calcDiscount * 100);
                    }

                    // Net is unit price times quantity, to four places. For example, 12.5 × 3
                    // gives 37.5, and VAT for the line's VAT code is then worked out from that
                    // net.
                    calcNetValue = Math.Round(unitPrice * qty, 4);

                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNetValue, Math.Round(calcNetValue, 4, MidpointRounding.AwayFromZero));

                    calcVatValue = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vatCode, Math.Round(calcNetValue, 4, MidpointRounding.AwayFromZero));

                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsVATAmount, Math.Round(calcVatValue, 4, MidpointRounding.AwayFromZero));

                    // Gross is net plus VAT. For example, 37.5 with VAT of 7.5 gives 45.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsGrossValue, Math.Round(calcNetValue + calcVatValue, 4, MidpointRounding.AwayFromZero));

                }

                // A changed nominal ID fills in the matching nominal description on the same row.
                if (gridView1.FocusedColumn == itemsNominalID)
                {

                    bool searchSuccess;

                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsNominalID).ToString(), out searchSuccess));

                }

                // The line is saved only after every derived cell above is set, so the stored row
                // matches the grid. The footer summaries and form totals are refreshed afterwards
                // so they include it.
                saveLineItem(gridView1.GetDataRow(gridView1.FocusedRowHandle));

                gridView1.UpdateTotalSummary();
                gridView1.UpdateSummary();
                calcTotals();

                // After a quantity change, the scheduled delivery quantities for the line are
                // summed. If they differ, for example qty 10 against deliveries of 6 + 2, the
                // delivery dates dialog opens modally for that line and the deliveries cell is
                // rebuilt from the result.
                if (gridView1.FocusedColumn == itemsQty && gridView1.GetFocusedRowCellValue(itemsRequiredDeliveries).ToString().StartsWith("Set") == false)
                {
                    double qtyAllowed = 0.00;
                    double.TryParse(gridView1.GetFocusedRowCellValue(itemsQty).ToString(), out qtyAllowed);

                    object fetchDeliveriesScalar = session.ExecuteScalar("SELECT SUM(Qty) FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)).ToString());

                    if (fetchDeliveriesScalar != null && qtyAllowed != (double)fetchDeliveriesScalar)
                    {
                        NORNEREN.frmSelling.frmSalesOrdersRequiredDeliveryDates deliveryDates = new NORNEREN.frmSelling.frmSalesOrdersRequiredDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));

                        deliveryDates.ShowDialog();

                        gridView1.SetFocusedRowCellValue(itemsRequiredDeliveries, getDeliveryDates((int)gridView1.GetFocusedRowCellValue(itemsItemID)));


                    }
                }
            }
            else
            {

                // Clearing the flag here means only the one editor close that was flagged is
                // skipped; the next close is processed normally.
                supressEndEdit = false;

            }

        }

        /// <summary>
        /// Repeats the unit-price calculation for the focused row after its base price changes,
        /// while the unit price stays fixed. For example, unit 90 on a new base of 80 gives
        /// (90-80)/80 = 0.125, shown as 12.5. Unlike the editor-close path, it neither saves the
        /// line nor refreshes the totals.
        /// </summary>
        private void calculateDiscountFromNewBasePrice()
        {
            double unitPrice = 0.00; double base_UnitPrice = 0.00; double calcDiscount = 0.00;
            double calcNetValue = 0.00; int vatCode;
            double calcVatValue = 0.00; double qty = 0.00;
            double conversionRate = 0.00;

            double.TryParse(txtConversionRate.Text, out conversionRate);

            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsQty).ToString(), out qty);

            int.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsVATCode).ToString(), out vatCode);
            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice).ToString(), out base_UnitPrice);

            double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsUnitPrice).ToString(), out unitPrice);

            calcDiscount = (unitPrice - base_UnitPrice) / base_UnitPrice;

            if (Double.IsNaN(calcDiscount) == true || Double.IsInfinity(calcDiscount) == true)
            {
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, 0);
            }
            else
            {
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, calcDiscount * 100);
            }

            calcNetValue = Math.Round(unitPrice * qty, 4);

            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNetValue, Math.Round(calcNetValue, 4, MidpointRounding.AwayFromZero));

            calcVatValue = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vatCode, Math.Round(calcNetValue, 4, MidpointRounding.AwayFromZero));

            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsVATAmount, Math.Round(calcVatValue, 4, MidpointRounding.AwayFromZero));

            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsGrossValue, Math.Round(calcNetValue + calcVatValue, 4, MidpointRounding.AwayFromZero));

        }
        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The header is saved first when none exists, so new lines have an order to belong to.
        /// Once the order is authorised, keys no longer add rows.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (currentSalesOrderHeader == null)
            {
                saveHeader();
            }

            if (!currentSalesOrderHeader.SO_Authorised)
            {
                if (e.KeyCode == Keys.Insert)
                {

                    // Posting the editor commits the value being typed before focus moves to the
                    // new row.
                    gridView1.PostEditor();
                    gridView1.AddNewRow();
                }

                // Pressing Down on the last visible row adds a new line, the same as Insert.
                if (e.KeyCode == Keys.Down && gridView1.IsLastVisibleRow == true)
                {

                    gridView1.PostEditor();
                    gridView1.AddNewRow();

                }
            }
        }

        /// <summary>
        /// The quantity cell can be edited only when the status starts with "In", "Des" or "Part".
        /// For example, "Pending" is blocked and "In Production" is allowed. supressEditor is reset
        /// after each use, so it cancels one editor opening at most.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView1.FocusedColumn == itemsQty && gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("In") == false && gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("Des") == false && gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("Part") == false)
            {
                supressEditor = true;
            }
            e.Cancel = supressEditor;
            supressEditor = false;
        }

        /// <summary>
        /// The saved column layout is restored first and the lines are then sorted by item number.
        /// An exception while setting the sort is swallowed, so the grid still opens.
        /// </summary>
        private void gridControl1_Load(object sender, EventArgs e)
        {

            NORNEREN.Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, overideLayoutLoading);

            try
            {
                gridView1.Columns[itemsItemNo.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            }
            catch
            {

            }

        }

        /// <summary>
        /// Pending edits are saved first, and the lock on the current order is released. The form
        /// is reset only when changesMade is false after that save; if the save leaves it set, the
        /// current order stays on screen.
        /// </summary>
        public void startNewRecord()
        {

            if (changesMade)
            {

                saveRecord();

            }

            if (salesOrderHeaders != null)
            {
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, salesOrderHeaders.SO_ID, false); //release the record for editing by other users
            }

            if (changesMade == false)
            {

                currentSalesOrderHeader = null;
                resetFormControls();
                txtSalesOrderNo.Text = "NEW";
                txtInternalContact.Text = NORNEREN.frmShell.Username;
                txtInternalContact.Tag = NORNEREN.frmShell.User_ID;
                cmbSalesOrderTo.Text = "Use Company";
                cmbDeliverTo.Text = "Use Company";

                // The default currency query is written in two dialects: TOP and square brackets
                // for MSSQL, and LIMIT with backticks for any other SQL_Mode.
                string strCommandDefCurrency = "SELECT TOP 1 ISO_Abrv FROM tblCurrencyTypes WHERE [Default] = 1";

                if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL")
                {
                    strCommandDefCurrency = "SELECT ISO_Abrv FROM tblCurrencyTypes WHERE `Default` = 1 LIMIT 1";

                }

                object fetchDefaultCurrency = Session.DefaultSession.ExecuteScalar(strCommandDefCurrency);

                if (fetchDefaultCurrency != null)
                {

                    cmbCurrency.Text = fetchDefaultCurrency.ToString();

                }

                txtConversionRate.Text = "1.00";
                btnAttachItem.BackColor = btnClearOT.BackColor;
                btnLinkedEvents.BackColor = btnClearOT.BackColor;

                // Every column except the files column is made editable again for the new order.
                foreach (DevExpress.XtraGrid.Columns.GridColumn ctrl in gridView1.Columns)
                {

                    if (ctrl.Name != "itemsFiles")
                    {
                        ctrl.OptionsColumn.AllowEdit = true;
                    }

                }

                // The global setting chooses whether a new order starts with a client lookup, with
                // both addresses set to use the client, or with an organisation lookup.
                if (CommonCode.Common.getGlobalSetting("Select Contact on new Sales Orders").BoolValue == true)
                {

                    btnLookupClient_Click(null, null);
                    cmbDeliverTo.Text = "Use Client";
                    cmbSalesOrderTo.Text = "Use Client";


                }
                else
                {

                    btnLookupOrganisation_Click(null, null);

                }

                // The flag is raised while saveHeader writes the new header and cleared
                // afterwards, so the new order opens as unchanged.
                changesMade = true;

                saveHeader();

                checkLinkedDocuments();

                changesMade = false;

            }

        }

        /// <summary>
        /// Shared change handler. Setting the flag makes new record, close and post-forward save
        /// the order first.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {

            changesMade = true;

        }

        /// <summary>
        /// Closing saves unsaved edits. If the flag is still set after that, closing is cancelled
        /// so the edits are not lost. The record lock is released whether or not the close goes
        /// ahead.
        /// </summary>
        private void frmSalesOrders_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (changesMade == true)
            {

                saveRecord();

            }

            if (changesMade == true)
            {
                e.Cancel = true;
            }

            if (salesOrderHeaders != null)
            {
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, salesOrderHeaders.SO_ID, false); //release the record for editing by other users
            }

        }

        /// <summary>
        /// With no record ID given, the order chosen in the search form is loaded, but only when it
        /// is non-empty and differs from the order already shown. The flag is cleared afterwards,
        /// so loading counts as no change.
        /// </summary>
        private void frmSalesOrders_Shown(object sender, EventArgs e)
        {

            if (recordToLoad == 0)
            {

                if (searchSalesOrders == null || searchSalesOrders.IsDisposed == true)
                {

                    searchSalesOrders = new frmSearchRalvimexSalesOrders(false);
                }

                if (searchSalesOrders.salesOrder_ID != txtSalesOrderNo.Text && searchSalesOrders.salesOrder_ID != "" && searchSalesOrders.salesOrder_ID != null)
                {

                    loadRecord(searchSalesOrders.salesOrder_ID);

                }

            }

            else
            {

                loadRecord(recordToLoad.ToString());

            }

            changesMade = false;

        }

        /// <summary>
        /// Moves order lines to their next status. It runs only after a successful save, and only
        /// if the user confirms when the order has no transmissions.
        /// </summary>
        private void btnConvertToSalesOrder_Click(object sender, EventArgs e)
        {

            if (changesMade == true)
            {
                saveRecord();
            }

            bool cancelPostingForward = false;

            if (dgvTransmissions.Rows.Count == 0)
            {

                if (MessageBox.Show("Warning: This Order has not been transmitted/sent to the customer, are you sure you want to post this order forward?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                {

                    cancelPostingForward = true;

                }

            }

            if (changesMade == false && cancelPostingForward == false)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["itemsItemNo"] != DBNull.Value && dr["itemsItemNo"].ToString() != "")
                    {
                        // Only numbered lines whose status is "Not Yet Raised", "Routing Complete"
                        // or empty are considered.
                        if (dr["itemsStatus"].ToString() == "Not Yet Raised" || dr["itemsStatus"].ToString() == "Routing Complete" || dr["itemsStatus"].ToString() == "")
                        {

                            tblSalesOrderDetails tblSODe = (tblSalesOrderDetails)Session.DefaultSession.GetObjectByKey(typeof(tblSalesOrderDetails), Convert.ToInt32(dr["itemsItemID"]));

                            int orderCardCount = 0;
                            int bomCount = 0;
                            bool product_is_in_effect = false;

                            // Routing card and BOM counts are read for the line. If either query
                            // throws, that line is skipped and the others still run.
                            try
                            {
                                orderCardCount = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingRoutings WHERE SO_Detail_ID = " + Convert.ToInt32(dr["itemsItemID"]).ToString()));
                                bomCount = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderRoutingBOMs WHERE SO_Detail_ID = " + Convert.ToInt32(dr["itemsItemID"]).ToString()));

                            }
                            catch
                            {
                                continue;
                            }


                            // Product keys join the code and issue level with "+", so product
                            // AB100 at issue C is looked up as "AB100+C".
                            tblProducts findProduct = (tblProducts)Session.DefaultSession.GetObjectByKey(typeof(tblProducts), dr["itemsProductCode"].ToString() + "+" + dr["itemsIssueLevel"].ToString());

                            if (findProduct != null)
                            {

                                if (findProduct.Internal_Manufacture == true)
                                {
                                    product_is_in_effect = true;
                                }
                            }


                            // A line that is made in-house, or has a BOM or a routing card, goes
                            // from "Routing Complete" to "Pending"; other statuses keep their
                            // value but are saved anyway. A line with none of these goes straight
                            // to "Ready For Despatch".
                            if (product_is_in_effect == true || bomCount > 0 || orderCardCount > 0)
                            {

                                if (dr["itemsStatus"].ToString() == "Routing Complete")
                                {
                                    tblSODe.Status = "Pending";
                                }

                            }
                            else
                            {

                                tblSODe.Status = "Ready For Despatch";

                            }

                            Session.DefaultSession.Save(tblSODe);
                        }
                    }
                }

                // The order is reloaded so the grid shows the statuses just saved.
                loadRecord(currentSalesOrderHeader.SO_ID.ToString());
            }
        }
    }
}

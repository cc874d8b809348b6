/*
 * Event handlers for a sales order form's line grid, buttons and context menus. Most handlers read
 * the form's DataTable dt, whose rows carry Selected, itemsItemID, itemsQty and itemsStatus, and
 * pass the chosen line IDs to another dialog or write XPO objects and SQL directly. Afterwards
 * they call loadRecord with the current header's SO_ID so the screen is rebuilt from stored data.
 * Several handlers first call saveRecord when changesMade is set, so the database matches the
 * screen before they act. Line totals are summed from dt into three textboxes, and row styling
 * follows the currency and each line's PDB flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using frmSelling = NORNEREN.frmSelling;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Runs on each repaint of the grid and pairs every total textbox with the column whose
        /// total it shows (net, gross, VAT), so the pairing is applied again whenever the grid
        /// redraws.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsNetValue, txtNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsGrossValue, txtTotalTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsVATAmount, txtVATTotal);
        }

        /// <summary>
        /// Adds up net, VAT and gross over every row in dt, whatever its status, and skips DBNull
        /// cells instead of failing on them. Example: net cells 10.5, 4.25 and a null give 14.75,
        /// shown as "14.75".
        /// </summary>
        private void calcTotals()
        {
            // tot collects net, tot2 collects VAT and tot3 collects gross; the output order below
            // depends on this mapping.
            double tot = 0, tot2 = 0, tot3 = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["itemsNetValue"] != DBNull.Value)
                {
                    tot += Convert.ToDouble(dr["itemsNetValue"]);
                }
                if (dr["itemsVATAmount"] != DBNull.Value)
                {
                    tot2 += Convert.ToDouble(dr["itemsVATAmount"]);
                }
                if (dr["itemsGrossValue"] != DBNull.Value)
                {
                    tot3 += Convert.ToDouble(dr["itemsGrossValue"]);
                }
            }

            // N2 gives two decimals with the current culture's group separator, so 1234.5 is shown
            // as "1,234.50" under an English culture.
            txtVATTotal.Text = tot2.ToString("N2");
            txtNetTotal.Text = tot.ToString("N2");
            txtTotalTotal.Text = tot3.ToString("N2");
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            
        }

        private void btnCredit_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                MessageBox.Show("Please save changes first by reloading this record.");
            }

            // The selected IDs are collected in two passes: the first counts selected rows into si
            // so the array can be sized, and the second fills it with ci as the next write index.
            int si = 0, ci = 0;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Selected"] != DBNull.Value)
                {
                    // Selected is compared as text, and "True" is what a boolean true turns into;
                    // null and false rows are skipped. Example: rows true, null, false, true give
                    // si = 2 and sids holding the first and fourth item IDs.
                    if (dr["Selected"].ToString() == "True") { si++; }
                }
            }

            int[] sids = new int[si];

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Selected"] != DBNull.Value)
                {
                    if (dr["Selected"].ToString() == "True") { sids[ci] = Convert.ToInt32(dr["itemsItemID"]); ci++; }
                }
            }

            // The returned items dialog receives only the selected line item IDs.
            frmReturnedItems frmReturnedItems = new frmReturnedItems(false);
            frmReturnedItems.recordsToPopulate = sids;
            frmReturnedItems.ShowDialog();

            // Reloading afterwards shows whatever the credit dialog changed on those lines.
            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        /// <summary>
        /// Uses the same two-pass collection of selected item IDs as btnCredit_Click and hands the
        /// array to frmAdjustedItems.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)       // ADJUST SELECTED  ITEMS BUTTON
        {
            
            int si = 0, ci = 0;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Selected"] != DBNull.Value)
                {
                    if (dr["Selected"].ToString() == "True") { si++; }
                }
            }

            int[] sids = new int[si];

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Selected"] != DBNull.Value)
                {
                    if (dr["Selected"].ToString() == "True") { sids[ci] = Convert.ToInt32(dr["itemsItemID"]); ci++; }
                }
            }

            frmAdjustedItems frmAdjustedItems = new frmAdjustedItems(false);
            frmAdjustedItems.recordsToPopulate = sids;
            frmAdjustedItems.ShowDialog();
        }

        /// <summary>
        /// Opens the price/qty dialog for the focused line; the false flag is what this menu item
        /// passes, while the quantity item passes true. Convert.ToInt32 of a null cell value gives
        /// 0.
        /// </summary>
        private void adjustUnitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSelling.frmChangePriceQty frmChangePriceQty = new frmSelling.frmChangePriceQty(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)), false);
            frmChangePriceQty.ShowDialog();

            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        /// <summary>
        /// Same dialog as the unit adjustment, opened with true for the quantity menu item, then
        /// the order is reloaded.
        /// </summary>
        private void adjustQtyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSelling.frmChangePriceQty frmChangePriceQty = new frmSelling.frmChangePriceQty(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)), true);
            frmChangePriceQty.ShowDialog();

            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        /// <summary>
        /// For every selected line, writes a cancellation entry to the sales order change history
        /// and then cancels the stored line, with a single reload at the end.
        /// </summary>
        private void btnCancelItems_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in dt.Rows)
            {

                if (dr["Selected"] != DBNull.Value)
                {
                    if (dr["Selected"].ToString() == "True")
                    {

                        //Save a change to sales order history
                        tblSalesOrderChanges SalesOrderLineAdjustment = new tblSalesOrderChanges();

                        // Only the date part is stored here, while Date_Cancelled below keeps the
                        // full time.
                        SalesOrderLineAdjustment.Date_Changed = System.DateTime.Now.Date;
                        // newQty stays 0, so the cancelled line ends with a zero quantity value in
                        // its totals; a cell that fails to parse also leaves its value at 0.
                        double oldQty = 0, newQty = 0, oldPrice = 0, newPrice = 0;
                        double.TryParse(dr["itemsQty"].ToString(), out oldQty);
                        double.TryParse(dr["itemsUnitPrice"].ToString(), out oldPrice);
                        // newPrice is read from the same unit price column as oldPrice, so the
                        // price itself is kept unchanged.
                        double.TryParse(dr["itemsUnitPrice"].ToString(), out newPrice);

                        SalesOrderLineAdjustment.Old_Qty = oldQty;
                        SalesOrderLineAdjustment.New_Qty = newQty;
                        SalesOrderLineAdjustment.Old_Price = oldPrice;
                        SalesOrderLineAdjustment.New_Price = newPrice;
                        SalesOrderLineAdjustment.SOD_ID = Convert.ToInt32(dr["itemsItemID"].ToString());
                        SalesOrderLineAdjustment.Cancelled = true;


                        // The history row is saved before the line is loaded, and its SOD_ID is
                        // the key used to fetch that line.
                        SalesOrderLineAdjustment.Save();


                        //Now do the line itself
                        tblSalesOrderDetails SalesOrdersLineItem = session.GetObjectByKey<tblSalesOrderDetails>(SalesOrderLineAdjustment.SOD_ID);

                        // Unit_Price is the price per each.
                        SalesOrdersLineItem.Unit_Price = newPrice;    //Price per each
                        // Discount is stored as a fraction, not a percentage. Example: base price
                        // 10 and new price 8 give (8 - 10) / 10 = -0.2.
                        SalesOrdersLineItem.Discount = (newPrice - SalesOrdersLineItem.Base_Price) / SalesOrdersLineItem.Base_Price;
                        // With a zero base price this divides 0 by 0 and gives NaN, and a non-zero
                        // price over a zero base gives infinity; both are replaced by 0.
                        SalesOrdersLineItem.Discount = Double.IsNaN(SalesOrdersLineItem.Discount) || Double.IsInfinity(SalesOrdersLineItem.Discount) ? 0 : SalesOrdersLineItem.Discount;  //No base price??
                        // With newQty at 0, Net_Price comes out as 0.
                        SalesOrdersLineItem.Net_Price = (newPrice * newQty); //Qty is per code - so base total cost,

                        //Deal with VAT Amounts
                        tblVATCodes VATCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(SalesOrdersLineItem.VAT_Code);
                        // A VAT code that cannot be found leaves Rate at 0, so no VAT is added.
                        double Rate = 0;
                        if (VATCode != null) { Rate = VATCode.Rate; };
                        // Rate is a percentage. Example: net 200 at rate 20 gives 200 / 100 * 20 =
                        // 40 VAT and a gross of 240; here net is 0, so both come out as 0.
                        SalesOrdersLineItem.VAT_Amount = (SalesOrdersLineItem.Net_Price / 100) * Rate;
                        SalesOrdersLineItem.Gross_Value = SalesOrdersLineItem.Net_Price + SalesOrdersLineItem.VAT_Amount;

                        SalesOrdersLineItem.Cancelled = true;
                        SalesOrdersLineItem.Date_Cancelled = DateTime.Now;
                        SalesOrdersLineItem.Save();

                    }


                }
            }


            // One reload after the loop refreshes all cancelled lines at once.
            loadRecord(currentSalesOrderHeader.SO_ID.ToString());

        }

        private void cbShowTotal_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the show-total box only marks the form as changed; it is stored later when
            // saveRecord runs.
            changesMade = true;

        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
           

            // DataRowCount counts the data rows the view currently holds, and handles 0 to count -
            // 1 address them, so rows hidden by a filter are not ticked.
            int c = gridView1.DataRowCount;
            
            for (int x = 0; x < c; x++)
            {
               
                gridView1.GetDataRow(x)["Selected"] = true;
            }


        }

        private void btnDeslectAll_Click(object sender, EventArgs e)
        {
            // Same loop as select all, clearing Selected on every row the view holds.
            int c = gridView1.DataRowCount;

            for (int x = 0; x < c; x++)
            {

                gridView1.GetDataRow(x)["Selected"] = false;
            }

        }



        private void btnGotoPO_Click(object sender, EventArgs e)
        {
            // Pending edits are saved before another order is loaded over them.
            if (changesMade == true)
            {
                saveRecord();
            }

            Common_Code.frmSimpleTextInput frmSimpleTextInput = new Common_Code.frmSimpleTextInput();
            frmSimpleTextInput.txtText.Focus();
            frmSimpleTextInput.ShowDialog();

            // An empty entry, such as a closed input box, gets the same message as an unknown
            // number.
            if (frmSimpleTextInput.txtText.Text != "")
            {
                // Input that is not a whole number finds no order.
                int soId;
                // The entered text is used as the sales order header key. Example: "123" loads
                // order 123 if it exists, and "abc" gives null.
                tblSalesOrderHeaders so = int.TryParse(frmSimpleTextInput.txtText.Text, out soId) ? Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(soId) : null;
                if (so != null)
                {
                    loadRecord(so.SO_ID.ToString());



                }
                else
                {
                    MessageBox.Show("Sales Order does not exist!");
                }
            }
            else
            {
                MessageBox.Show("Sales Order does not exist!");
            }




        }

        private void resetLineStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the status text and passing the row to saveLineItem writes the cleared
            // status back for the focused line.
            DataRow dr = gridView1.GetFocusedDataRow();

            dr["itemsStatus"] = "";
            saveLineItem(dr);


        }

        private void resetGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CodeBase is a file URI, so its local path gives the plain folder path for the saved
            // default layout.
            var path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            // The default layout is read from GridLayouts\SalesOrders.xml under the assembly's
            // folder and replaces the current column layout.
            gridView1.RestoreLayoutFromXml(path + @"\GridLayouts\SalesOrders.xml");

        }

        /// <summary>
        /// A double-click on the notes column edits that transmission's notes; on any other column
        /// an Email transmission is opened instead.
        /// </summary>
        private void dgvTransmissions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvTransmissions.Columns["transNotes"].Index)
            {
                // The history ID comes from the bound DataRowView's ID column rather than from the
                // visible cell.
                var row = (dgvTransmissions.Rows[e.RowIndex].DataBoundItem as DataRowView);
                int transHistID = Convert.ToInt32(row["ID"]);
                frmEditTransmissionHistoryNotes frmEditTransmissionHistoryNotes = new frmEditTransmissionHistoryNotes(transHistID);
                frmEditTransmissionHistoryNotes.ShowDialog();

                // The transmission list is reloaded so the edited notes appear, and the return
                // keeps the email branch from running.
                loadTransmissionHistory(currentSalesOrderHeader.SO_ID);
                return;
            }
            else if (dgvTransmissions.CurrentRow.Cells["TransType"].Value.ToString() == "Email")
            {
                // This branch reads the current row, not e.RowIndex, to get TransType and TransID.
                CommonCode.Common.loadTransmissionEmail(this, dgvTransmissions.CurrentRow.Cells["TransID"].Value.ToString());
            }
        }



        private void btnRaiseCustomerConcession_Click(object sender, EventArgs e)
        {
            // Pending edits are saved so the concession is built from stored line data.
            if (changesMade)
            {
                saveRecord();
            }

            // anyselected holds true while no selected row has been found; the first row whose
            // Selected reads TRUE, compared without case, clears it and ends the scan. So the
            // branch below runs when at least one row is selected.
            bool anyselected = true;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Selected"].ToString().ToUpper() == "TRUE")
                {
                    anyselected = false;
                    break;
                }
            }

            if (!anyselected)
            {
                if (MessageBox.Show("Raise Customer Concession for selected items?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The header is saved first, and each detail row takes the header's No after
                    // that Save.
                    tblConcessionHeaders tblConcessionHeaders = new tblConcessionHeaders();
                    tblConcessionHeaders.Date_Raised = DateTime.Now;
                    tblConcessionHeaders.SO_ID = currentSalesOrderHeader.SO_ID;
                    tblConcessionHeaders.Raised_By = Convert.ToInt32(frmShell.User_ID);
                    tblConcessionHeaders.Customer_Contact = currentSalesOrderHeader.DeliverToContact_ID;
                    tblConcessionHeaders.Save();


                    foreach (DataRow dr in dt.Rows)
                    {
                        if (Convert.ToBoolean(dr["Selected"]))
                        {
                            // Each selected line becomes one concession detail for the line's full
                            // quantity, with an empty reason to fill in later.
                            new tblConcessionDetails
                            {
                                Concession_No = tblConcessionHeaders.No,
                                SOD_ID = Convert.ToInt32(dr["itemsItemID"]),
                                Qty = Convert.ToDouble(dr["itemsQty"]),
                                Reason_for_Concession = ""
                            }.Save();
                        }

                    }

                    // The concessions form opens as a non-modal child of the same MDI parent,
                    // showing the new concession.
                    MessageBox.Show("Concession " + tblConcessionHeaders.No.ToString() + " raised.");
                    frmQuality.frmConcessions f = new frmQuality.frmConcessions(tblConcessionHeaders.No);
                    f.MdiParent = this.MdiParent;
                    f.Show();
                }
            }
            else
            {
                MessageBox.Show("No rows selected!");
            }
        }

        private void dgvTransmissions_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs for each cell as it is drawn. Changes to OptionsColumn apply to the whole column,
        /// not just the cell being styled.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The quantity column is forced to be editable whenever its cells are drawn.
            if (e.Column == itemsQty)
            {
                e.Column.OptionsColumn.AllowEdit = true;
                e.Column.OptionsColumn.ReadOnly = false;
            }

            //---------GBP CURRENCY - EURO Columns
            if (e.Column == itemsBaseOrigin && cmbCurrency.Text == "GBP")
            {
                e.Appearance.BackColor = Color.LightGray;
                e.Column.OptionsColumn.ReadOnly = true;

            }

            // Any column that is read-only by this point, from the designer or from the step
            // above, gets a grey background.
            if (e.Column.OptionsColumn.ReadOnly == true)
            {
                e.Appearance.BackColor = Color.LightGray;
            }

            // Product codes are drawn in bold, in blue when the line's PDB value reads "True" and
            // in red otherwise, including when it is null.
            if (e.Column == itemsProductCode)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                var PDB = gridView1.GetRowCellValue(e.RowHandle, itemsPDB);
                if (PDB != null && PDB.ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        private void copyRoutingFromQuoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSimpleTextInput frmSimpleTextInput = new frmSimpleTextInput();
            frmSimpleTextInput.Text = "Enter Item ID (DB)";
            frmSimpleTextInput.ShowDialog();
            int quoteItemId = 0;
            // Input that does not parse leaves quoteItemId at 0, and then nothing happens.
            int.TryParse(frmSimpleTextInput.txtText.Text, out quoteItemId);
            if (quoteItemId != 0)
            {
                DataRow dr = gridView1.GetFocusedDataRow();
                loadRecord(currentSalesOrderHeader.SO_ID.ToString());

            }
        }

        /// <summary>
        /// Warns, without blocking, when the entered PO number has already been used for the same
        /// delivery recipient on another order. It only checks when a PO number is present and a
        /// delivery address has been chosen.
        /// </summary>
        private void txtPONo_Leave(object sender, EventArgs e)
        {
            if (txtPONo.Text != "" && txtDeliverToAddress.Tag != null)
            {
                int IDstart = 0;
                // The current order number is excluded from the counts; if it cannot be parsed, 0
                // is used.
                int.TryParse(txtSalesOrderNo.Text, out IDstart);
                string poNo = txtPONo.Text;
                // A delivery type with no selected value is matched as an empty string.
                string deliverToType = cmbDeliverTo.SelectedValue?.ToString() ?? "";
                string deliverToID = txtDeliverToAddress.Tag.ToString();
                object exists = session.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderHeaders WHERE SO_ID <> @soID AND PO_No = @poNo AND DeliverTo_Type = @deliverToType AND DeliverTo_ID = @deliverToID",
                    new string[] { "soID", "poNo", "deliverToType", "deliverToID" },
                    new object[] { IDstart, poNo, deliverToType, deliverToID });
                // fuzzyMatch counts orders whose PO No ends in the same longest run of digits.
                object fuzzyMatch = 0;

                if (Common.parseReferenceToNumbersString(txtPONo.Text) != "")
                {
                     // Example: if the reference digits are "4512", the pattern "%4512" matches
                     // stored PO numbers such as "PO-4512" or "X14512".
                     fuzzyMatch = session.ExecuteScalar("SELECT Count(*) FROM tblSalesOrderHeaders WHERE SO_ID <> @soID AND PO_No LIKE @poNoPattern AND DeliverTo_Type = @deliverToType AND DeliverTo_ID = @deliverToID",
                         new string[] { "soID", "poNoPattern", "deliverToType", "deliverToID" },
                         new object[] { IDstart, "%" + Common.parseReferenceToNumbersString(txtPONo.Text), deliverToType, deliverToID });
                }
                
                // The single | evaluates both counts, and either an exact or a digit-suffix match
                // is enough to show the warning.
                if ((exists != null && Convert.ToInt32(exists) > 0) | (fuzzyMatch != null && Convert.ToDouble(fuzzyMatch) > 0))
                {
                    MessageBox.Show("Warning: This PO No / Company combination has already been entered. Please check first.");
                }
            }
        }



        /// <summary>
        /// The authorisation's transaction rows are deleted from the database when the user
        /// confirms; on Cancel, setting e.Cancel keeps the row in the grid.
        /// </summary>
        private void dgvAuthorisations_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Delete Authorisation Record?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                session.ExecuteNonQuery("DELETE FROM tblAuthorisationTransactions WHERE Authorisation_ID = " + e.Row.Cells["Authorisation_ID"].Value.ToString());
            }
            else
            {
                e.Cancel = true;
            }

        }




        /// <summary>
        /// The focused line's stored detail object is passed to the issue level dialog, and the
        /// order is reloaded once it closes.
        /// </summary>
        private void changeProductCodeIssueLEvelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSelling.frmChangeProductCodeIssueLevel frmChangeProductCodeIssueLevel = new frmSelling.frmChangeProductCodeIssueLevel(session.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID))));
            frmChangeProductCodeIssueLevel.ShowDialog();

            loadRecord(currentSalesOrderHeader.SO_ID.ToString());
        }

        private void cbrMaterialBatchNoRequired_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void cbrMaterialBatchNoRequired_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Raises production orders for the selected lines once each has delivery dates whose
        /// quantities add up to the line quantity. Only lines with an item number and status
        /// "Routing Complete" are passed on.
        /// </summary>
        private void btnRaiseProdOrders_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            bool error = false;
            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToBoolean(dr["Selected"]))
                {
                    // A missing delivery, an empty one or the placeholder text "Set..." all count
                    // as not set; the first such line stops the checks.
                    if(dr["itemsRequiredDeliverys"] == DBNull.Value || dr["itemsRequiredDeliverys"].ToString() == "Set..." || dr["itemsRequiredDeliverys"].ToString() == "")
                    {
                        MessageBox.Show("Please make sure all line items have a Delivery Date set before raising a production order.");
                        error = true;
                        break;
                    }

                    object srd = session.ExecuteScalar("SELECT SUM(Qty) FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + dr["itemsItemID"].ToString());

                    if(srd != null)
                    {
                        // The quantities are compared as decimals. Example: a line of 100 with
                        // deliveries of 60 and 40 passes, while 60 and 30 (total 90) stops with
                        // the message.
                        if (Convert.ToDecimal(dr["itemsQty"]) != Convert.ToDecimal(srd))
                        {
                            MessageBox.Show("Please make sure all line items have the correct Delivery Qty's set before raising a production order.");
                            error = true;
                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please make sure all line items have the correct Delivery's set before raising a production order.");
                        error = true;
                        break;
                    }
                }
            }

            // changesMade is checked again, so raising only goes ahead if it is no longer set
            // after the save above and no line failed its checks.
            if (!changesMade && !error)
            {
                // The first pass counts the eligible lines to size the array, and the second fills
                // it with their stored detail objects using the same tests.
                int cnt = 0;
                foreach (DataRow row in dt.Rows)
                {
                    if (Convert.ToBoolean(row["Selected"]))
                    {
                        if(row["itemsItemNo"] != DBNull.Value)
                        {
                            if(row["itemsItemNo"].ToString() != "")
                            {
                                if(row["itemsStatus"].ToString() == "Routing Complete")
                                {
                                    cnt++;
                                }
                            }
                        }
                    }
                    
                }

                if (cnt > 0)
                {
                    tblSalesOrderDetails[] orderToRaise = new tblSalesOrderDetails[cnt];
                    int cnt2 = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        if (Convert.ToBoolean(row["Selected"]))
                        {
                            if (row["itemsItemNo"] != DBNull.Value)
                            {
                                if (row["itemsItemNo"].ToString() != "")
                                {
                                    if (row["itemsStatus"].ToString() == "Routing Complete")
                                    {
                                        tblSalesOrderDetails s = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(row["itemsItemID"]));
                                        orderToRaise[cnt2] = s;
                                        cnt2++;
                                    }
                                }
                            }
                        }

                    }

                    // The pending orders form is never shown: the lines are added, its raise
                    // handler is called directly with null arguments, and the form is then
                    // disposed.
                    frmPendingSalesOrders f = new frmPendingSalesOrders();
                    f.addOrder(orderToRaise);
                    f.btnRaiseProductionOrders_Click(null, null);
                    f.Dispose();
                    // The reload picks up the line statuses changed by the raise.
                    loadRecord(currentSalesOrderHeader.SO_ID.ToString());
                }
                else
                {
                    MessageBox.Show("No lines are ready to convert to a production order, or all have already been converted. Please make sure you have marked the routings as complete and the lines haven't already been posted forward.");
                }




            }
        }

        /// <summary>
        /// For these reference-only boxes the click has already toggled Checked, so toggling it
        /// again after the message puts the original value back.
        /// </summary>
        private void cbrExternalRefRequired_Click(object sender, EventArgs e)
        {
            MessageBox.Show("These checkbox values are for reference only!Changes here will not be saved. Clicking the Special Requirements will show a popup.");
            CheckBox c = (sender as CheckBox);
            c.Checked = !c.Checked;
        }

        private void cbSpeacialReqs_Click(object sender, EventArgs e)
        {
            frmMultiLineTextPopup frmMultiLineTextPopup = new frmMultiLineTextPopup(false);
            
            // The special requirements come from the company whose ID is stored in the
            // organisation textbox's Tag and are shown read-only.
            object SR = session.ExecuteScalar("SELECT TOP 1 Special_Requirements FROM tblCompanies WHERE Company_ID = " + txtOrganisation.Tag.ToString());
            frmMultiLineTextPopup.textBox1.Text = SR.ToString();
            frmMultiLineTextPopup.textBox1.ReadOnly = true;
            frmMultiLineTextPopup.ShowDialog();


            // As with the reference boxes, the state changed by the click is reverted.
            CheckBox c = (sender as CheckBox);
            c.Checked = !c.Checked;
        }

        private void setLineAsInProductionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow dr = gridView1.GetFocusedDataRow();

            // The status text is written to the row and saved through saveLineItem.
            dr["itemsStatus"] = "In Production";
            saveLineItem(dr);
        }

        private void setLineAsPartDespatchedToolStripMenuItem_Click(object sender, EventArgs e)
        {

            DataRow dr = gridView1.GetFocusedDataRow();

            // Same as the in-production item, with the status text "P/Processed".
            dr["itemsStatus"] = "P/Processed";
            saveLineItem(dr);
        }

        private void setLineAsCancelledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow dr = gridView1.GetFocusedDataRow();

            // The line is cancelled first, and a change history entry is then saved with the full
            // current time.
            dr["itemsCancelled"] = true;
            saveLineItem(dr);

            new tblSalesOrderChanges
            {
                Cancelled = true,
                Date_Changed = DateTime.Now,
                SOD_ID = (int)dr["itemsItemID"]
            }.Save();

            // On Yes, every production order whose SO_Detail_ID is this line is marked cancelled
            // and complete, and its routing and BOM rows are deleted.
            if (MessageBox.Show("Would you also like to cancel any associated production orders? The production order routing will be deleted.", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The using block disposes the collection once all of the matching production
                // orders have been handled.
                XPCollection<tblProductionOrderHeaders> productionOrders = new XPCollection<tblProductionOrderHeaders>();
                productionOrders.CriteriaString = "SO_Detail_ID = " + ((int)dr["itemsItemID"]).ToString();

                using (productionOrders)
                {
                    productionOrders.Load();
                    foreach (tblProductionOrderHeaders productionOrder in productionOrders)
                    {
                        productionOrder.Cancelled = true;
                        productionOrder.Complete = true;
                        productionOrder.Completed_On = DateTime.Now;
                        productionOrder.Save();

                        session.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = " + productionOrder.PRO_ID.ToString());
                        session.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = " + productionOrder.PRO_ID.ToString());
                    }
                }
            }
        }

        private void loadGridLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loads a stored layout for this grid, looked up by the grid name and the form name.
            DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, true, false);
        }

        private void btnLookupDeliveryRecipient_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            // The unticked company filter box sends the search panel to a filter on this order's
            // delivery type and ID, then loads the order it selects and shows the cross icon;
            // otherwise the filter is removed and the funnel icon comes back.
            if (!searchSalesOrders.cbFilterCompany.Checked)
            {
                searchSalesOrders.applyCCPFilter(currentSalesOrderHeader.DeliverTo_Type, currentSalesOrderHeader.DeliverTo_ID);
                loadRecord(searchSalesOrders.salesOrder_ID);
                btnLookupDeliveryRecipient.Image = Properties.Resources.cross;
            }
            else
            {
                searchSalesOrders.removeCCPFilter();
                btnLookupDeliveryRecipient.Image = Properties.Resources.Funnel_icon;
            }
        }

        private void btnPrintQualityLabels_Click(object sender, EventArgs e)
        {
            frmReportViewer frmReportViewer;
            // The QA label report is limited to detail rows of the current sales order.
            frmReportViewer = new frmReportViewer(@"\CrystalReportQALabel.rpt", @"{tblSalesOrderDetails.SO_ID} = " + currentSalesOrderHeader.SO_ID.ToString(), "Labels.pdf", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used");
            frmReportViewer.ShowDialog();
        }



        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Each time the grid's context menu opens, the shared fixed menu items are added to
            // it.
            XtraGridMenuAdjustments xtraGridMenuAdjustments = new XtraGridMenuAdjustments();
            xtraGridMenuAdjustments.createFixedMenuItems(e);
        }

        private void assignProductionOrderToLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSimpleTextInput frmSimpleTextInput = new frmSimpleTextInput();
            frmSimpleTextInput.Text = "Enter PROD ID:";
            frmSimpleTextInput.ShowDialog();

            int proID = 0, soID = 0;
            // Nothing happens unless the production ID and the current order number both parse as
            // integers.
            if (frmSimpleTextInput.txtText.Text != "" && int.TryParse(frmSimpleTextInput.txtText.Text, out proID) && int.TryParse(txtSalesOrderNo.Text, out soID))
            {
                // The named production order is linked to the focused line and to this order.
                session.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET SO_Detail_ID = " + gridView1.GetFocusedRowCellValue(itemsItemID).ToString() + ", SO_ID = " + soID.ToString() + " WHERE PRO_ID = " + proID.ToString());
                MessageBox.Show("Done.");
            }
        }

        private void dgvTransmissions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }



        private void applyNewGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marks the required deliveries and nominal columns yellow.
            DataGridViewFunctions.makeGirdViewCellYellow(itemsRequiredDeliveries);
            DataGridViewFunctions.makeGirdViewCellYellow(itemsNominalID);
        }

        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // A fresh copy of this form opens with its saved layout skipped, while the current
            // window stays open.
            frmSalesOrders f = new frmSalesOrders();
            f.overideLayoutLoading = true;
            f.Show();
        }

        private void addProductToDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only lines whose PDB value is not "True" can be added; the dialog is prefilled from
            // the focused row.
            if (gridView1.GetFocusedRowCellValue(itemsPDB).ToString() != "True")
            {
                if (MessageBox.Show("This product is not in the database, would you like to add it now?", "Product not in database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The row handle is captured before the dialog opens, so the results go back
                    // to the row that was focused at that point.
                    int rowIndex = gridView1.FocusedRowHandle;
                    frmStock.frmNewProductFromLineItem f = new frmStock.frmNewProductFromLineItem();
                    f.productCode = gridView1.GetRowCellValue(rowIndex, itemsProductCode).ToString();
                    f.issueLevel = gridView1.GetRowCellValue(rowIndex, itemsIssueLevel).ToString();
                    f.Description = gridView1.GetRowCellValue(rowIndex, itemsDescription).ToString();

                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        f.Dispose();
                        return;
                    }

                    // Once the dialog has saved the product, the row is updated from the form's
                    // fields and PDB is set to true.
                    gridView1.SetRowCellValue(rowIndex, itemsProductCode, f.productCode);
                    gridView1.SetRowCellValue(rowIndex, itemsIssueLevel, f.issueLevel);
                    gridView1.SetRowCellValue(rowIndex, itemsDescription, f.Description);
                    gridView1.SetRowCellValue(rowIndex, itemsUOM, f.UOM);
                    gridView1.SetRowCellValue(rowIndex, itemsPDB, true);
                    f.Dispose();
                }

            }
            else
            {
                MessageBox.Show("Product already in DB!");
            }
        }


        private void btnEmailAttachments_Click(object sender, EventArgs e)
        {
            // The linked emails window is non-modal, so the icon check below runs as soon as it
            // opens, not when it closes.
            frmMail.frmLinkedEmails f = new frmMail.frmLinkedEmails("SalesOrder", currentSalesOrderHeader.SO_ID, currentSalesOrderHeader.SO_Company.Company_ID, currentSalesOrderHeader.InvoiceToContact_ID);
            f.MdiParent = this.MdiParent;
            f.Show();

            checkLinkedDocuments();
        }

        /// <summary>
        /// Shows the alternate email icon unless at least one email is linked to this order in
        /// tblEmails_Objects. Any exception from the query is swallowed, which leaves the alternate
        /// icon.
        /// </summary>
        private void checkLinkedDocuments()
        {
            btnEmailAttachments.Image = Properties.Resources.email_edit_icon_alt;

            try
            {

                object exists = session.ExecuteScalar("SELECT COUNT(*) FROM tblEmails_Objects WHERE Object_Type = 'SalesOrder' AND Object_ID = " + currentSalesOrderHeader.SO_ID.ToString());

                if (exists != null)
                {
                    // COUNT(*) is unboxed straight to int.
                    if ((int)exists > 0)
                    {
                        btnEmailAttachments.Image = Properties.Resources.email_edit_icon;
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        private void dgvAuthorisations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // The authorisation ID is read from the clicked row and used to load the stored
            // transaction.
            int iD = Convert.ToInt32(dgvAuthorisations.Rows[e.RowIndex].Cells[Authorisation_ID.Name].Value.ToString());
            tblAuthorisationTransactions ad = session.GetObjectByKey<tblAuthorisationTransactions>(iD);
            if (ad != null)
            {
                frmMultiLineTextPopup T = new frmMultiLineTextPopup(false);
                T.textBox1.Text = ad.Transaction_Notes;
                T.Text = "Enter Notes:";
                T.ShowDialog();
                // The popup text is copied to the grid cell and saved on the record however the
                // popup was closed.
                dgvAuthorisations.Rows[e.RowIndex].Cells[authNotes.Name].Value = T.textBox1.Text;
                ad.Transaction_Notes = T.textBox1.Text;
                ad.Save();
            }
        }

        private void removeALLProductionOrderAssignementsToLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A separate session on the default connection string runs this update and is disposed
            // by the using block; it shadows the form's session field.
            DevExpress.Xpo.Session session = new DevExpress.Xpo.Session();
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;


            using (session)
            {
                // All production orders linked to the focused line have their order and line
                // references set to 0, and "Done." appears only when at least one row changed.
                if (session.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set SO_ID = 0, SO_Detail_ID = 0 where SO_Detail_ID = " + gridView1.GetFocusedRowCellValue(itemsItemID).ToString()) > 0)
                {
                    MessageBox.Show("Done.");
                }
            }
        }

        private void viewChangeHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the change history for the focused line's item ID.
            frmSelling.frmViewSalesOrderChanges f = new frmSelling.frmViewSalesOrderChanges(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
            f.ShowDialog();
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            
        }
    }
}

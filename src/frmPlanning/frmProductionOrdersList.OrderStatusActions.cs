/*
 * Context-menu handlers for the production order list grid, which act on the focused row or the
 * selected rows, read by their PRO_ID cell. Most handlers run SQL UPDATE or DELETE statements
 * against tblProductionOrderHeaders through Session.DefaultSession. After that, each one either
 * reloads the list with loadListRecords, asks the user to refresh, or writes the new value
 * straight into the grid cell. The hold, cancel and in-progress actions instead load the XPO
 * tblProductionOrderHeaders object, change a flag and Save it. gridView1_RowCellStyle colours the
 * key columns from each row's Stock_Build, TLA and PROD_ID values, and contextMenuStrip1_Opening
 * blocks the whole menu in readOnlyMode.
 */
using System;
using System.Windows.Forms;


using Exception = System.Exception;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.Xpo;
using Database_Objects;

using System.Data;
using System.Data.OleDb;



using NORNEREN.CommonCode;
using System.Drawing;






namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrdersList : Form
    {

        /// <summary>
        /// Seeds the dialog with the row's Full_Description but writes the result to
        /// Non_Productive_Description. An empty result counts as "no change", so the field cannot
        /// be cleared this way. The grid is not updated, so the user is asked to refresh only when
        /// at least one row was affected.
        /// </summary>
        private void changeDescriptionToolStripMenuItem_Click(object sender, EventArgs e)
        {

            NORNEREN.frmPlanning.frmMultiLineTextPopup dlg;
            // The global "Force To UPPERCASE" setting is passed to the popup so its text box
            // follows that rule.
            dlg = new NORNEREN.frmPlanning.frmMultiLineTextPopup(NORNEREN.CommonCode.Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
            dlg.Text = "Enter New Description";
            dlg.textBox1.Text = gridView1.GetFocusedRowCellValue(Full_Description).ToString();
            dlg.ShowDialog();
            if (dlg.textBox1.Text != "")
            {
                // Single quotes are doubled to keep the text inside the SQL string literal, for
                // example O'Neil becomes 'O''Neil'.
                if (Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Non_Productive_Description] = '" + dlg.textBox1.Text.Replace("'", "''") + "' where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString()) > 0)
                {
                    MessageBox.Show("Done, please refresh the list to confirm.");
                }
            }
        }

        /// <summary>
        /// Zeroes all three sales order link columns together, because 0 is the "not linked" value
        /// that other code tests for, such as the SO_Detail_ID != 0 check in the in-progress
        /// handler.
        /// </summary>
        private void removePROIDSOLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set SO_ID = 0, SO_Detail_ID = 0, SOD_Required_Delivery_ID = 0 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString()) > 0)
            {
                MessageBox.Show("Done, please refresh the list to confirm.");
            }
        }

        /// <summary>
        /// The input dialog opens blank. The new code is written to the grid cell only when the
        /// UPDATE reports an affected row, so the grid and the database stay in step without a
        /// reload.
        /// </summary>
        private void changeProductCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NORNEREN.Common_Code.frmSimpleTextInput dlg;
            dlg = new NORNEREN.Common_Code.frmSimpleTextInput();
            dlg.Text = "Enter Product Code";
            dlg.ShowDialog();
            if (dlg.txtText.Text != "")
            {
                if (Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Product_Code] = '" + dlg.txtText.Text.Replace("'", "''") + "' where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString()) > 0)
                {
                    gridView1.SetFocusedRowCellValue(Product_Code, dlg.txtText.Text);
                }
            }
        }

        /// <summary>
        /// Stock_Build is stored as 1 or 0; the list is fully reloaded so row colours and values
        /// reflect the new flag.
        /// </summary>
        private void setAsStockBuildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Stock_Build] = 1 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            loadListRecords(false, null, false, null, false);
        }

        private void setAsSOBuildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Stock_Build] = 0 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            loadListRecords(false, null, false, null, false);
        }

        /// <summary>
        /// Sets the override flag first, then runs the start-date handler of another menu item with
        /// null sender and arguments, so that handler must not depend on them. The list is reloaded
        /// only after that popup step returns.
        /// </summary>
        private void overrideDueDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Override_DueDate_Lookup] = 1 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            MessageBox.Show("Done, Please now set the new Due Date on the next popup.");
            updateStartDateForStockBuildsToolStripMenuItem_Click(null, null);
            loadListRecords(false, null, false, null, false);
        }

        /// <summary>
        /// Clearing the flag only resets Override_DueDate_Lookup to 0; no due date is changed here.
        /// </summary>
        private void clearDueDateOverrideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Override_DueDate_Lookup] = 0 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            loadListRecords(false, null, false, null, false);
        }

        /// <summary>
        /// Opens a new instance of this form with the constructor argument true as a modal dialog,
        /// and closes the current instance only after that dialog is dismissed.
        /// </summary>
        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmProductionOrdersList frm;
            frm = new frmProductionOrdersList(true);
            frm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Sets TLA = 1 on every header with sub_PRO_ID = 0 that has at least one BOM line at work
        /// centre 'MFR'. It never clears TLA on headers that don't match. DISTINCT gives one row
        /// per PRO_ID, so each header is updated once, one statement at a time, before a single
        /// reload.
        /// </summary>
        private void correctTLAFlagOnAllPROIDsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Common.fillDataTable(dt, "SELECT DISTINCT tblProductionOrderRoutingBOMs.PRO_ID FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingBOMs.PRO_ID WHERE tblProductionOrderRoutingBOMs.Work_Center_ID = 'MFR' AND  tblProductionOrderHeaders.sub_PRO_ID = 0");

            foreach (DataRow dr in dt.Rows)
            {
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [TLA] = 1 where PRO_ID = " + dr[0].ToString());
            }
            loadListRecords(false, null, false, null, false);
        }

        private void setAsTopLevelAssemblyTLAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [TLA] = 1 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            loadListRecords(false, null, false, null, false);
        }

        private void clearTLAFlagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [TLA] = 0 where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());
            loadListRecords(false, null, false, null, false);
        }

        /// <summary>
        /// Later checks override earlier ones, so the colour priority is PROD_ID not "0" (gray),
        /// then TLA, then Stock_Build, then color3. For example, a row with Stock_Build and TLA
        /// both true and PROD_ID 0 shows lblTLPO's colour.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == PRO_ID || e.Column == PROD_ID || e.Column == SO_ID || e.Column == S || e.Column == TLA || e.Column == Stock_Build)
            {
                e.Appearance.BackColor = frmShell.color3;
                bool StockBuild = false;
                // TryParse leaves the flag false when the cell text isn't "True" or "False", so
                // unparsable values keep the base colour.
                if (gridView1.GetRowCellValue(e.RowHandle, Stock_Build) != null)
                    bool.TryParse(gridView1.GetRowCellValue(e.RowHandle, Stock_Build).ToString(), out StockBuild);
                if (StockBuild)
                    e.Appearance.BackColor = lblStockBuild.BackColor;

                bool TLAB = false;
                if (gridView1.GetRowCellValue(e.RowHandle, TLA) != null)
                    bool.TryParse(gridView1.GetRowCellValue(e.RowHandle, TLA).ToString(), out TLAB);
                if (TLAB)
                    e.Appearance.BackColor = lblTLPO.BackColor;

                if (gridView1.GetRowCellValue(e.RowHandle, PROD_ID).ToString() != "0")
                    e.Appearance.BackColor = Color.Gray;
            }

            // The product code is bold blue when the PDB cell text, uppercased, equals "TRUE"; any
            // other value, null included, gives bold red.
            if (e.Column == Product_Code)
            {
                if (gridView1.GetRowCellValue(e.RowHandle, PDB) != null && gridView1.GetRowCellValue(e.RowHandle, PDB).ToString().ToUpper() == "TRUE")
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Blue;
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Acts as a toggle. An order not on hold is put on hold only after confirmation and only
        /// if it isn't Complete. An order already on hold is released at once without a prompt. The
        /// second GetObjectByKey argument makes XPO reload the object from the database rather than
        /// use a cached copy.
        /// </summary>
        private void markProductionOrderAsOnHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                tblProductionOrderHeaders PRO_OBJ = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), true);
                if (PRO_OBJ != null && !PRO_OBJ.On_Hold)
                {
                    if (!PRO_OBJ.Complete)
                    {
                        if (MessageBox.Show("Mark Production Order As 'On Hold'?", "Mark PRO As On Hold", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            PRO_OBJ.On_Hold = true;
                            PRO_OBJ.Save();
                            // The grid cell is set directly so the change shows without reloading
                            // the list.
                            gridView1.SetFocusedRowCellValue(On_Hold, true);
                        }
                    }
                    else
                        MessageBox.Show("Production Order is already marked as complete and can no longer be put on hold!");
                }
                else if (PRO_OBJ != null)
                {
                    PRO_OBJ.On_Hold = false;
                    PRO_OBJ.Save();
                    gridView1.SetFocusedRowCellValue(On_Hold, false);
                }
            }
        }

        /// <summary>
        /// Adds the attachments of each selected row with a non-empty product code, passing its
        /// issue level, then shows the dialog once for all of them. A product selected on several
        /// rows is passed once per row.
        /// </summary>
        private void listAttachmentsForHighlighedRowsUseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPrintDrawingsSelectionForm dlg;
            dlg = new frmPrintDrawingsSelectionForm();

            int[] selected_Rows = gridView1.GetSelectedRows();
            foreach (int i in selected_Rows)
            {
                if (gridView1.GetRowCellValue(i, Product_Code).ToString() != "")
                    dlg.addAttachmentsForProductCode(gridView1.GetRowCellValue(i, Product_Code).ToString(), gridView1.GetRowCellValue(i, Issue_Level).ToString());
            }
            dlg.ShowDialog();
        }

        /// <summary>
        /// In readOnlyMode the whole context menu is suppressed, so none of these handlers can be
        /// reached from it.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (readOnlyMode == true)
                e.Cancel = true;
        }

        /// <summary>
        /// Same toggle pattern as the hold action, applied to Cancelled. Cancelling needs
        /// confirmation and a non-Complete order, while un-cancelling happens without a prompt.
        /// </summary>
        private void toggleProductionOrderCancelledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                tblProductionOrderHeaders PRO_OBJ = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), true);
                if (PRO_OBJ != null && !PRO_OBJ.Cancelled)
                {
                    if (!PRO_OBJ.Complete)
                    {
                        if (MessageBox.Show("Cancel Production Order?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            PRO_OBJ.Cancelled = true;
                            PRO_OBJ.Save();
                            gridView1.SetFocusedRowCellValue(Cancelled, true);
                        }
                    }
                    else
                        MessageBox.Show("Production Order is already marked as complete and can no longer be cancelled!");
                }
                else if (PRO_OBJ != null)
                {
                    PRO_OBJ.Cancelled = false;
                    PRO_OBJ.Save();
                    gridView1.SetFocusedRowCellValue(Cancelled, false);
                }
            }
        }

        /// <summary>
        /// The permission is first checked for under this form's name and the handler's name, then
        /// its value is read for the current user.
        /// </summary>
        private void deleteSelectedProductionOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommonCode.Common.checkPermissionsExists(this.Name, "deleteSelectedProductionOrdersToolStripMenuItem_Click", "D", "Allow User to delete Production Orders");

            if (CommonCode.Common.getUserPermissionValue(this.Name, "deleteSelectedProductionOrdersToolStripMenuItem_Click"))
            {
                int[] selected_Rows = gridView1.GetSelectedRows();
                foreach (int i in selected_Rows)
                {
                    DataRow dr = gridView1.GetDataRow(i);
                    if (dr != null)
                    {
                        // Each selected row is handled on its own: if it has any tblSFDCEntries
                        // rows, answering No skips only that order and the loop continues with the
                        // rest.
                        object sfdcEntryCount = Session.DefaultSession.ExecuteScalar( "SELECT COUNT(*) FROM tblSFDCEntries WHERE PRO_ID="+ dr["PRO_ID"]);
                        bool canDelete = true;
                        if (sfdcEntryCount != null&&Convert.ToInt32(sfdcEntryCount)>0)
                        {
                            if (MessageBox.Show("There are SFDC entries against PRO ID " + dr["PRO_ID"] + ", are you sure you want to delete it?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                canDelete = false;
                            }

                        }
                        // The header, its routing rows and its routing BOM rows are removed in one
                        // batch of three statements keyed on the same PRO_ID.
                        if (canDelete)
                            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderHeaders WHERE PRO_ID =" + dr["PRO_ID"] + "; DELETE FROM tblProductionOrderRoutingRoutings WHERE PRO_ID=" + dr["PRO_ID"] + ";DELETE FROM tblProductionOrderRoutingBOMs WHERE PRO_ID=" + dr["PRO_ID"] + ";");
                    }
                }
                // The message appears whether or not any order was deleted, and the grid is not
                // reloaded.
                MessageBox.Show("Done, Please refresh the list to see the changes.");
            }
            else
            {
                MessageBox.Show("Sorry, you do not have the Permission to delete production orders.");
            }
        }

        /// <summary>
        /// The test compares the PDB cell text with exactly "True", while the cell styling compares
        /// it case-insensitively.
        /// </summary>
        private void addProductToProductDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.GetFocusedRowCellValue(PDB).ToString() != "True")
            {
                NORNEREN.frmStock.frmNewProductFromLineItem dlg;
                dlg = new NORNEREN.frmStock.frmNewProductFromLineItem();
                dlg.productCode = gridView1.GetFocusedRowCellValue(Product_Code).ToString();
                dlg.issueLevel = gridView1.GetFocusedRowCellValue(Issue_Level).ToString();
                dlg.Description = gridView1.GetFocusedRowCellValue(Full_Description).ToString();
                // The new product dialog is prefilled from the focused row and defaults to
                // internal manufacture.
                dlg.cbInternalManufacture.Checked = true;
                // The PDB flag is set to true in the grid only when the dialog saved the product.
                if (dlg.ShowDialog() == DialogResult.OK)
                    gridView1.SetFocusedRowCellValue(PDB, true);
                dlg.Dispose();
            }
            else
            {
                MessageBox.Show("Product already in DB!");
            }
        }

        /// <summary>
        /// Confirmation is asked before the object is loaded. The "already in progress" message
        /// also appears when no header is found for the PRO_ID.
        /// </summary>
        private void markProductionOrderAsInProgressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                if (MessageBox.Show("Mark Production Order As In Production?", "Mark PRO As Active", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    tblProductionOrderHeaders PRO_OBJ = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), true);

                    if (PRO_OBJ != null && PRO_OBJ.Complete)
                    {
                        double qty_Change;

                        // The manufactured quantity is reversed out of stock, for example Man_Qty
                        // 5 gives -5. The stock key joins code and issue level, so "P100" at issue
                        // "B" becomes "P100+B".
                        qty_Change = PRO_OBJ.Man_Qty * -1;

                        if (PRO_OBJ.Stock_Build == false)
                        {
                            NORNEREN.frmStock.Stock_Engine SE;
                            SE = new NORNEREN.frmStock.Stock_Engine(PRO_OBJ.Product_Code + "+" + PRO_OBJ.Issue_Level, qty_Change, "ProductionOrder", PRO_OBJ.PRO_ID, DateTime.Now, 0, "");
                            SE.processWIPStock();

                            //incase the PRO came off SO, we need to mark the SO In Progrees if not already
                            if (PRO_OBJ.sub_PRO_ID == 0 && PRO_OBJ.SO_Detail_ID != 0)
                            {
                                object unallocatedDeliveryCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblSalesOrderRequiredDeliveries WHERE ISNULL(Stock_Fully_Allocated,0) = 0 AND SOD_ID = " + PRO_OBJ.SO_Detail_ID);
                                if (unallocatedDeliveryCount != null && ((int)unallocatedDeliveryCount) == 0)
                                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET Status = 'In Production' WHERE Detail_ID = " + PRO_OBJ.SO_Detail_ID);
                            }


                            // Complete is cleared and saved only after the stock reversal has run.
                            PRO_OBJ.Complete = false;
                            PRO_OBJ.Save();

                            MessageBox.Show("Done, please reload the list!");
                        }
                        else //stock build
                        {
                            // Stock builds get the same stock reversal but no sales order status
                            // change. Any other related stock transactions are left for manual
                            // checking, as the message says.
                            NORNEREN.frmStock.Stock_Engine SE;
                            SE = new NORNEREN.frmStock.Stock_Engine(PRO_OBJ.Product_Code + "+" + PRO_OBJ.Issue_Level, qty_Change, "ProductionOrder", PRO_OBJ.PRO_ID, DateTime.Now, 0, "");
                            SE.processWIPStock();


                            PRO_OBJ.Complete = false;
                            PRO_OBJ.Save();

                            MessageBox.Show("Done. All related stock transactions will need to be checked and manually updated in needed. Reload the list to see the status change.");
                        }

                    }
                    else
                        MessageBox.Show("Production Order is already marked as in progress!");
                }
            }
        }

        /// <summary>
        /// The list is reloaded only when the split form reports that a split was made, so
        /// cancelling the split form costs no reload.
        /// </summary>
        private void splitProductionOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                frmSplitProductionOrder frm;
                frm = new frmSplitProductionOrder(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)));
                frm.ShowDialog();
                if (frm.splitDone)
                    loadListRecords(false, null, false, null, false);
            }
        }

        /// <summary>
        /// Releases the designer-created components when disposing explicitly, then lets the base
        /// Form dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Runs the grid and menu actions of the production order list: opening related forms from grid
 * cells, colouring rows by status, and editing order headers in tblProductionOrderHeaders through
 * XPO objects or direct SQL. Most actions read the PRO_ID of gridView1's focused row and look up
 * the header through Session.DefaultSession. They change the header, then write the new value into
 * the focused grid cell so the list shows it without a reload; a few reload the list or ask the
 * user to refresh instead. Bulk actions walk every row of dtRecords, the table behind the list,
 * and call Application.DoEvents between rows so progress text can repaint.
 * ChangeProductionOrderDateOrQtyComplete is static and also updates the linked stock transaction
 * through Stock_Engine.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrdersList : Form
    {
        /// <summary>
        /// Loads every routing record whose PRO_ID matches the row. When the row's Complete value
        /// parses as true, it sets each routing's Qty_Complete to the row's Man_Qty, marks the
        /// stage complete and saves it. Example: Man_Qty "25" and Complete "True" give every
        /// routing of that order Qty_Complete 25 and Stage_Complete true. A Complete value of
        /// "False", or one that does not parse, leaves the routings untouched.
        /// </summary>
        private void correctCompletionFlags(DataRow row)
        {
            // A separate Session on the default XPO connection string keeps these saves apart from
            // Session.DefaultSession; it is disposed after the loop.
            Session uowRoutingsCorrect = new Session();
            uowRoutingsCorrect.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            double manQty = 0;
            // An empty or non-numeric Man_Qty leaves manQty at 0, so completed routings would get
            // Qty_Complete 0.
            double.TryParse(row["Man_Qty"].ToString(), out manQty);

            XPCollection<tblProductionOrderRoutingRoutings> correctRoutings = new XPCollection<tblProductionOrderRoutingRoutings>(uowRoutingsCorrect);

            // The criteria take the row's PRO_ID text as is; the collection loads its objects when
            // the foreach first enumerates it.
            correctRoutings.CriteriaString = "PRO_ID = " + row["PRO_ID"].ToString();

            using (correctRoutings)
            {
                foreach (tblProductionOrderRoutingRoutings correctRouting in correctRoutings)
                {
                    bool isComplete = false;

                    // Complete is read from the list row, not from the routing, so every routing
                    // of one order gets the same decision.
                    if(bool.TryParse(row["Complete"].ToString(), out isComplete))
                    {
                        if (isComplete)
                        {
                            correctRouting.Qty_Complete = manQty;
                            correctRouting.Stage_Complete = true;
                            // Each routing is saved on its own as soon as it is changed.
                            correctRouting.Save();
                        }
                    }

                    

                }
            }
            uowRoutingsCorrect.Dispose();
        }

        /// <summary>
        /// Runs correctCompletionFlags for each row of dtRecords in table order, showing a fresh
        /// progress message per row. With 3 rows the text reads "Doing 1 of 3", "Doing 2 of 3",
        /// then "Doing 3 of 3".
        /// </summary>
        private void correctRoutingsCompletionFlagAllShownRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOnscreenMessage message = new frmOnscreenMessage("Please Wait...");

            int cnt = 1;

            foreach (DataRow row in dtRecords.Rows)
            {
                // A new message form is shown before each row's database work; DoEvents lets it
                // paint before the blocking call, and it is closed once that row is done.
                message = new frmOnscreenMessage("Doing " + cnt.ToString() + " of " + dtRecords.Rows.Count.ToString());
                message.Show();
                Application.DoEvents();

                correctCompletionFlags(row);
                message.Close();
                Application.DoEvents();
                cnt++;
            }
            message.Dispose();
        }

        /// <summary>
        /// Writes into each row's Attachments column the count returned for the row's Product_Code
        /// and Issue_Level, stored as text.
        /// </summary>
        private void getAttachmentCount()
        {
            foreach (DataRow row in dtRecords.Rows)
            {
                row["Attachments"] = CommonCode.Common.getProductsAttachmentsCount(row["Product_Code"].ToString(), row["Issue_Level"].ToString(), false, false).ToString() ?? "";
            }
        }

        private void loadOutstandingOpInfo()
        {
        }

        /// <summary>
        /// The saved layout for gridView1 on this form, honouring halfLayout, is applied before the
        /// first load of records. Focus then moves to the search bar when one exists.
        /// </summary>
        private void frmProductionOrdersList_Shown(object sender, EventArgs e)
        {
            Common_Code.DataGridViewFunctions.loadGridViewLayout(this.gridView1.Name, this.Name, this.gridView1, false, halfLayout);
            loadListRecords(false, null, false,null,false);
            if (searchBar != null)
            {
                searchBar.Control.Focus();
            }
        }

        private void dgvProductionOrders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void dgvProductionOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Acts only on a data row; XtraGrid uses negative row handles for group and other non-data
        /// rows.
        /// </summary>
        private void viewCostCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                // The cost card opens as another child of this form's MDI parent.
                new frmCosting.frmCostCard(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID))) { MdiParent = this.MdiParent }.Show();
            }
        }
        /// <summary>
        /// The second argument of GetObjectByKey forces a read from the database, so the completion
        /// check sees the stored Complete flag rather than a cached object.
        /// </summary>
        private void markSelectedProductionOrdersAsCompleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(gridView1.FocusedRowHandle >= 0)
            {
                int proId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID));

                tblProductionOrderHeaders toComplete = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proId, true);

                // A PRO_ID with no header also gets the "already complete" message.
                if(toComplete == null || toComplete.Complete == true)
                {
                    MessageBox.Show("Production Order is already marked as complete!");
                    return;
                }

                // The dialog performs the completion; the grid row is not changed here.
                frmCompleteProductionOrder frmComplete = new frmCompleteProductionOrder(toComplete);
                frmComplete.ShowDialog();
            }
        }

        /// <summary>
        /// Has no focused-row check. With no focused row the cell value is null, Convert.ToInt32
        /// gives 0, and nothing happens unless a header has key 0.
        /// </summary>
        private void changeManufactureQtyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int proId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID));

            Database_Objects.tblProductionOrderHeaders toChange  = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proId, true);

            if (toChange != null)
            {
                frmChangeManufactureQty frmQty = new frmChangeManufactureQty();
                frmQty.txtCurrentQty.Text = toChange.Man_Qty.ToString();
                frmQty.ShowDialog();

                // Only a submitted dialog saves anything: the header gets the new Man_Qty, the
                // grid cell is updated, and then the stock transaction quantity is adjusted.
                if (frmQty.submitted)
                {
                    toChange.Man_Qty = frmQty.qty;
                    toChange.Save();

                    gridView1.SetFocusedRowCellValue(Man_Qty1, frmQty.qty);

                    //change the stock value also
                    string product_id = toChange.Product_Code + "+" + toChange.Issue_Level;

                    // The product key joins code and issue level with "+", so "ABC" and "2" give
                    // "ABC+2". The engine gets the new Man_Qty, the source type "ProductionOrder"
                    // and the order's PRO_ID before updateStockTransactionQty is called.
                    frmStock.Stock_Engine st = new frmStock.Stock_Engine(product_id, toChange.Man_Qty, "ProductionOrder", toChange.PRO_ID, DateTime.Now, 0, "");
                    st.updateStockTransactionQty();

                    MessageBox.Show("Man. Qty has been updated for Production Order " + toChange.PRO_ID.ToString() + ".");
                }
            }
        }

        private void dgvProductionOrders_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The lookup button can be used only while the company filter is ticked.
        /// </summary>
        private void cbFilterCompany_CheckedChanged(object sender, EventArgs e)
        {
            btnLookupOrganisation.Enabled = cbFilterCompany.Checked;
        }

        /// <summary>
        /// comboBox1 chooses between a company search and a contact picker. Both put the chosen ID
        /// in txtCompany.Tag and a display name in txtCompany.Text; any other comboBox1 text does
        /// nothing.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "Company")
            {
                frmSearchCompanies frmSearchCompanies = new frmSearchCompanies("Customers", true);
                frmSearchCompanies.ShowDialog();

                // A null or empty company_ID both mean no company was picked.
                if (frmSearchCompanies.company_ID != "" && frmSearchCompanies.company_ID != null)
                {
                    tblCompanies thisCompany = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frmSearchCompanies.company_ID));

                    txtCompany.Text = thisCompany.Company_Name;
                    txtCompany.Tag = thisCompany.Company_ID;
                }
                frmSearchCompanies.Dispose();
            }
            else if (comboBox1.Text == "Contact")
            {
                frmDirectoryContacts frmContacts = new frmDirectoryContacts(null, true, 0);
                frmContacts.ShowDialog();

                // useSelected is false when the contact dialog is left without a choice, and
                // txtCompany then keeps its old values.
                if(frmContacts.useSelected)
                {
                    txtCompany.Text = CommonCode.Common.getFormattedContactName(frmContacts.contact.Contact_ID,false, null, "");
                    txtCompany.Tag = frmContacts.contact.Contact_ID;
                }

                frmContacts.Dispose();
            }
        }

        private void btnGotoPO_Click(object sender, EventArgs e)
        {
            Common_Code.frmSimpleTextInput frmText = new Common_Code.frmSimpleTextInput();
            frmText.txtText.Focus();
            frmText.ShowDialog();
            // Non-empty input that is not a whole number is reported as not existing.
            if (frmText.txtText.Text != "")
            {
                int proId;
                // Non-empty input that parses but has no header also gives the "does not exist"
                // message, so the routing form opens only for an existing order.
                if (int.TryParse(frmText.txtText.Text, out proId) && Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proId) != null)
                {
                    // The routing form is a sibling MDI child at left 8, two pixels narrower than
                    // this list. It takes over readOnlyMode, and the list itself is moved to top
                    // 8.
                    frmProductionOrderRouting2 frmRouting = new frmProductionOrderRouting2(Convert.ToInt32(frmText.txtText.Text));
                    frmRouting.MdiParent = this.MdiParent;
                    frmRouting.Width = this.Width - 2;
                    frmRouting.StartPosition = this.StartPosition;
                    frmRouting.Left = 8;
                    frmRouting.readOnlyMode = readOnlyMode;
                    this.Top = 8;

                    frmRouting.Show();
                }
                else
                {
                    MessageBox.Show("Production Order does not exist!");
                }
            }
        }

        private void cbHideIssued_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads with the same arguments as the first load in the Shown handler, so the grid
            // reflects the changed checkbox.
            loadListRecords(false, null, false,null,false);
        }

        /// <summary>
        /// Start date and due date exclude each other: saving a start date clears SB_Due_Date, and
        /// saving a due date clears Start_Date. Each branch writes the row by SQL, then reloads the
        /// header and saves the same date through XPO, then updates the grid cell. recalcStartDate
        /// runs for the focused row afterwards, even when the dialog set neither flag.
        /// </summary>
        private void updateStartDateForStockBuildsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmStock.frmEnterNewStartDate frmStart = new frmStock.frmEnterNewStartDate();
            frmStart.ShowDialog();

            if (frmStart.selectedDate)
            {
                // The date text comes from SqlDate.For and is quoted; the time part is dropped
                // through .Date.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET Start_Date = '" + NORNEREN.Common_Code.SqlDate.For(frmStart.autoDateTimePicker1.Value.Date) + "', SB_Due_Date = NULL WHERE PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());

                // Forcing a database read picks up the row as the SQL just left it, so the
                // following Save starts from current values.
                tblProductionOrderHeaders phd = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), true);

                if (phd != null)
                {
                    phd.Start_Date = frmStart.autoDateTimePicker1.Value.Date;
                    phd.Save();
                }

                gridView1.SetFocusedRowCellValue(Start_Date, frmStart.autoDateTimePicker1.Value.Date);
            }
            else if(frmStart.selectedDueDate)
            {
                // Mirror of the start-date branch: the due date is written and Start_Date is set
                // to NULL in the same statement.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET Start_Date = NULL, SB_Due_Date = '" + NORNEREN.Common_Code.SqlDate.For(frmStart.autoDateTimePicker2.Value.Date) + "' WHERE PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString());

                tblProductionOrderHeaders phd = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), true);

                if (phd != null)
                {
                    phd.SB_Due_Date = frmStart.autoDateTimePicker2.Value.Date;
                    phd.Save();
                }

                // The due date goes into the grid's Due_Date column.
                gridView1.SetFocusedRowCellValue(Due_Date, frmStart.autoDateTimePicker2.Value.Date);
            }

            recalcStartDate(gridView1.GetFocusedDataRow());
        }

        /// <summary>
        /// Runs one SQL statement that copies InvoiceTo_Type and InvoiceTo_ID from the linked sales
        /// order into PROTo_Type and PROTo_ID. It affects every production order whose SO_ID
        /// matches a sales order, not only the rows in the list, and the list is not reloaded.
        /// </summary>
        private void syncCustomerWithSalesOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOnscreenMessage message = new frmOnscreenMessage("Please Wait...");
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET PROTo_Type = InvoiceTo_Type, PROTo_ID = InvoiceTo_ID FROM tblProductionOrderHeaders INNER JOIN tblSalesOrderHeaders ON tblProductionOrderHeaders.SO_ID =  tblSalesOrderHeaders.SO_ID");
            message.Close();
            Application.DoEvents();
            message.Dispose();
        }

        private void btnLoadOS_Click(object sender, EventArgs e)
        {
            loadOutstandingOpInfo();
        }

        private void frmProductionOrdersList_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Copies the focused order's SO_Detail_ID to every order whose sub_PRO_ID equals the
        /// focused PRO_ID. The list is reloaded afterwards, even when no row was focused.
        /// </summary>
        private void updateSubOrdersWithSameSODetailInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                Database_Objects.tblProductionOrderHeaders proOrg = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID).ToString()));
                
                if (proOrg != null)
                {
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [SO_Detail_ID] = " + proOrg.SO_Detail_ID.ToString() + " where [sub_PRO_ID] = " + proOrg.PRO_ID.ToString());
                }
            }

            loadListRecords(false, null, false,null, false);
        }

        private void changeIssueLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common_Code.frmSimpleTextInput frmText = new Common_Code.frmSimpleTextInput();
            frmText.Text = "Enter Issue Level";
            frmText.ShowDialog();

            if(frmText.txtText.Text != "")
            {
                // The issue level is passed as a query parameter. The grid cell is updated only
                // when at least one row was changed, so an unknown PRO_ID leaves the grid as it
                // was.
                if(Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders set [Issue_Level] = @issueLevel where PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString(), new string[] { "issueLevel" }, new object[] { frmText.txtText.Text }) > 0)
                {
                    gridView1.SetFocusedRowCellValue(Issue_Level, frmText.txtText.Text);
                }
            }
        }

        private void freezeColumnLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void freezeColumnRightToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void freezeColumnNoneToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only "Left" and "None" change the column; any other direction string, including "Right",
        /// leaves Frozen as it was.
        /// </summary>
        private void freezeColumn(DataGridViewColumn column, string direction)
        {
            if(direction == "Left")
            {
                column.Frozen = true;
            }
            else if(direction == "None")
            {
                column.Frozen = false;
            }
        }

        private void makeSubLevelLinkToProductionOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The attachments check stands apart from the chain below. Because Attachments is none of
        /// the columns that chain tests, nothing further opens after it. The other branches open
        /// forms by the focused column: routing by PRO_ID or PROD_ID, the sales order or quote when
        /// its ID is not zero and the list is not read-only, and attachments for the product or PO
        /// number.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.FocusedColumn == Attachments && gridView1.FocusedRowHandle >= 0)
            {
                // The attachment key joins product code and issue level with "/", so "ABC" and "2"
                // give "ABC/2".
                frmAttachments frmAttach = new frmAttachments(gridView1.GetFocusedRowCellValue(Product_Code).ToString() + "/" + gridView1.GetFocusedRowCellValue(Issue_Level).ToString(), false, "Product", "Product Attachment",false);
                frmAttach.Show();
            }

            if (gridView1.FocusedColumn == PRO_ID)
            {
                frmProductionOrderRouting2 frmRouting = new frmProductionOrderRouting2(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID).ToString()));
                frmRouting.MdiParent = this.MdiParent;
                frmRouting.Width = this.Width - 2;
                frmRouting.StartPosition = this.StartPosition;
                frmRouting.Left = 8;
                frmRouting.readOnlyMode = readOnlyMode;
                this.Top = 8;
                frmRouting.Show();
            }
            else if (gridView1.FocusedColumn == PROD_ID)
            {
                frmProductionOrderRouting2 frmRouting = new frmProductionOrderRouting2(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PROD_ID).ToString()));
                frmRouting.MdiParent = this.MdiParent;
                frmRouting.Width = this.Width - 2;
                frmRouting.StartPosition = this.StartPosition;
                frmRouting.Left = 8;
                frmRouting.readOnlyMode = readOnlyMode;
                this.Top = 8;
                frmRouting.Show();
            }
            else if (gridView1.FocusedColumn == SO_ID && !readOnlyMode)
            {
                // A SO_ID of 0 means the order has no sales order, so nothing opens.
                if (Convert.ToInt32(gridView1.GetFocusedRowCellValue(SO_ID).ToString()) != 0)
                {
                    RalvimexCustomForms.frmSalesOrders frmSales = new RalvimexCustomForms.frmSalesOrders() { recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(SO_ID).ToString()), MdiParent = this.MdiParent };
                    frmSales.Show();
                }
            }
            else if (gridView1.FocusedColumn == Quote_ID && !readOnlyMode)
            {
                if (Convert.ToInt32(gridView1.GetFocusedRowCellValue(Quote_ID)) != 0)
                {
                    RalvimexCustomForms.frmQuotes frmQuotes = new RalvimexCustomForms.frmQuotes() { recordToLoad = Convert.ToInt32(gridView1.GetFocusedRowCellValue(Quote_ID).ToString()), MdiParent = this.MdiParent };
                    frmQuotes.Show();
                }
            }
            else
            {
                // Product code and issue level cells open the same product attachments as the
                // Attachments column.
                if (gridView1.FocusedColumn == Product_Code || gridView1.FocusedColumn == Issue_Level)
                {
                    frmAttachments frmAttach = new frmAttachments(gridView1.GetFocusedRowCellValue(Product_Code).ToString() + "/" + gridView1.GetFocusedRowCellValue(Issue_Level).ToString(), false, "Product", "Product Attachment",false);
                    frmAttach.Show();
                    return;
                }

                if (gridView1.FocusedColumn == PO_No)
                {
                    // PO attachments need both a non-zero SO_ID and a non-empty PO_No. A row with
                    // SO_ID 0 but a non-zero PROD_ID gets an explanatory message instead, and any
                    // other row gets nothing.
                    if (gridView1.GetFocusedRowCellValue(SO_ID).ToString() != "0" && gridView1.GetFocusedRowCellValue(PO_No).ToString() != "")
                    {
                        // The key is built from the sales order ID, so SO_ID 512 gives "(SO-512-%"
                        // with the second argument set to true.
                        frmAttachments frmAttach = new frmAttachments("(SO-" + gridView1.GetFocusedRowCellValue(SO_ID).ToString() + "-%", true, "SalesOrder", "Sales Order Attachment", false);
                        frmAttach.ShowDialog();
                        frmAttach.Dispose();
                    }
                    else if (gridView1.GetFocusedRowCellValue(SO_ID).ToString() == "0" && gridView1.GetFocusedRowCellValue(PROD_ID).ToString() != "0")
                    {
                        MessageBox.Show("This is a sub-level production order. The PO information can only be accessed from the Top Level Assembly record.");
                    }
                }
            }
        }

        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // A new XtraGridMenuAdjustments adds its fixed items to the menu each time the menu
            // opens.
            Common_Code.XtraGridMenuAdjustments xrm = new XtraGridMenuAdjustments();
            xrm.createFixedMenuItems(e);
        }

        /// <summary>
        /// Every data row starts SeaGreen, and each later status check overwrites the colour:
        /// Issued, then Complete, On_Hold and Cancelled. A row both complete and cancelled
        /// therefore shows the cancelled colour. Status colours are taken from the legend labels,
        /// so changing a label's BackColor recolours the matching rows.
        /// </summary>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if(e.RowHandle >= 0)
            {
                e.Appearance.BackColor = Color.SeaGreen;

                bool issued = false;
                Boolean.TryParse(gridView1.GetRowCellValue(e.RowHandle, Issued).ToString(), out issued);
                if(issued)
                {
                    e.Appearance.BackColor = lblStarted.BackColor;
                }

                bool rdy = false;
                // A null Complete value is skipped and counts as false; On_Hold and Cancelled
                // below are handled the same way.
                if (gridView1.GetRowCellValue(e.RowHandle, Complete) != null)
                {
                    Boolean.TryParse(gridView1.GetRowCellValue(e.RowHandle, Complete).ToString(), out rdy);
                }
                if(rdy)
                {
                    e.Appearance.BackColor = lblDTQ.BackColor;
                }

                bool onHold = false;
                if (gridView1.GetRowCellValue(e.RowHandle, On_Hold) != null)
                {
                    Boolean.TryParse(gridView1.GetRowCellValue(e.RowHandle, On_Hold).ToString(), out onHold);
                }
                if (onHold)
                {
                    e.Appearance.BackColor = lblProOnHold.BackColor;
                }

                bool cancelled = false;
                if (gridView1.GetRowCellValue(e.RowHandle, Cancelled) != null)
                {
                    Boolean.TryParse(gridView1.GetRowCellValue(e.RowHandle, Cancelled).ToString(), out cancelled);
                }
                if (cancelled)
                {
                    e.Appearance.BackColor = lblCancelled.BackColor;
                }
            }

            // The focused row is drawn bold whatever its row handle, outside the data-row check
            // above.
            if (gridView1.FocusedRowHandle == e.RowHandle)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        private void lblStarted_Click(object sender, EventArgs e)
        {

        }

        private void reCalcStartDatesForStockBuildOverwritesStartDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates the start date for the focused row's DataRow only.
            recalcStartDate(gridView1.GetFocusedDataRow());
        }
        private void changeDateCompletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                DateTime completedOn;
                double qtyComplete;

                // The grid cells change only when the helper reports a saved change.
                if(ChangeProductionOrderDateOrQtyComplete(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), out completedOn, out qtyComplete))
                {
                    gridView1.SetFocusedRowCellValue(Completed_On, completedOn);
                    gridView1.SetFocusedRowCellValue(Qty_Complete, qtyComplete);
                }
            }
        }

        /// <summary>
        /// Returns true only when the header exists, is already complete, and the dialog confirms a
        /// change. In every other case the out values stay 0 and the default DateTime. A missing
        /// header and an incomplete one both show the "not yet marked as complete" message.
        /// </summary>
        public static bool ChangeProductionOrderDateOrQtyComplete(int proId, out DateTime completedOn, out double qtyComplete)
        {
            qtyComplete = 0;
            completedOn = new DateTime();

            tblProductionOrderHeaders ph = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proId, true);

            if (ph != null && ph.Complete)
            {
                NORNEREN.frmPlanning.frmChangeDateQtyComplete frmChangeDate = new NORNEREN.frmPlanning.frmChangeDateQtyComplete();
                frmChangeDate.autoDateTimePicker1.Value = ph.Completed_On;
                frmChangeDate.txtQtyComplete.Text = ph.Qty_Complete.ToString();
                frmChangeDate.ShowDialog();

                if (frmChangeDate.selectionMade)
                {
                    // Only the date part is kept for Completed_On.
                    ph.Completed_On = frmChangeDate.autoDateTimePicker1.Value.Date;
                    ph.Qty_Complete = Convert.ToDouble(frmChangeDate.txtQtyComplete.Text);
                    ph.Save();
                    completedOn = ph.Completed_On;
                    qtyComplete = ph.Qty_Complete;

                    //also change the stock transactions if any
                    frmStock.Stock_Engine st = new frmStock.Stock_Engine(frmStock.CommonStockCode.GetProductKey(ph), ph.Qty_Complete, "ProductionOrder", ph.PRO_ID, ph.Completed_On, 0, "");
                    // The stock key comes from GetProductKey. The quantity and then the date of
                    // the transaction are updated through the chained calls.
                    st.updateStockTransactionQty().updateStockTransactionDate();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Production Order is not yet marked as complete!");
                return false;
            }
        }

        /// <summary>
        /// For each row of dtRecords it fills an empty Non_Productive_Description on the header and
        /// saves it; headers that already have one are left unsaved. The source is the routing BOM
        /// line when sub_PRO_Detail_ID is above 0, otherwise the sales order detail when SO_ID is
        /// not 0, otherwise the product's full description for a stock build. The window title
        /// shows progress and ends as "Done.".
        /// </summary>
        private void openCloseAllProductionOrdersInListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int cnt = 0;
            foreach (DataRow row in dtRecords.Rows)
            {
                // The count is shown before it is incremented, so 40 rows show "0/40" up to
                // "39/40".
                this.Text = cnt.ToString() + "/" + dtRecords.Rows.Count.ToString();
                tblProductionOrderHeaders ph = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(row["PRO_ID"]), true);

                if (ph != null)
                {
                    if (ph.Non_Productive_Description == null || ph.Non_Productive_Description == "")
                    {
                        if(ph.sub_PRO_Detail_ID > 0)
                        {
                            // GetLoadedObjectByKey returns only an object already held by the
                            // session, so this can be null even when the record exists. The block
                            // below then looks it up again from the database.
                            var details = Session.DefaultSession.GetLoadedObjectByKey<Database_Objects.tblProductionOrderRoutingBOMs>(ph.sub_PRO_Detail_ID);

                            if(details != null)
                            {
                                ph.Non_Productive_Description = details.Req_Product_Description;
                            }
                        }
                        else if(ph.SO_ID != 0)
                        {
                            tblSalesOrderDetails soDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(ph.SO_Detail_ID, true);

                            if(soDetail != null)
                            {
                                ph.Non_Productive_Description = soDetail.Description;
                            }
                        }
                        else if(ph.Stock_Build)
                        {
                            tblProducts p = Session.DefaultSession.GetObjectByKey<tblProducts>(ph.Product_Code + "+" + ph.Issue_Level, true);
                            if(p != null)
                            {
                                ph.Non_Productive_Description = p.Full_Description;
                            }
                        }

                        // Any non-zero sub_PRO_Detail_ID, negatives included, repeats the lookup
                        // with a database read and overwrites whatever was set above.
                        if(ph.sub_PRO_Detail_ID != 0)
                        {
                            tblProductionOrderRoutingBOMs  subAssemblyRequirement = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(ph.sub_PRO_Detail_ID);
                            if(subAssemblyRequirement != null)
                            {
                                ph.Non_Productive_Description = subAssemblyRequirement.Req_Product_Description;
                            }
                        }

                        // The header is saved even when no source was found.
                        ph.Save();
                    }
                }
                cnt++;

                Application.DoEvents();
            }

            this.Text = "Done.";
        }

        private void viewRecoveryOnAssemblyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report opens as a sibling MDI child at 6,6 with this form's size, with 0 as its
            // second argument.
            new frmReporting.frmRecoveryPerAssembly(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)), 0) { MdiParent = this.MdiParent, Width = this.Width, Height = this.Height, StartPosition = FormStartPosition.Manual, Top = 6, Left = 6 }.Show();
        }

        private void unlinkSubPROIDFromParentPROIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("Unlink from parent PRO ID?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Clears both sub-level link fields by SQL; the affected row count decides which
                // message appears. The grid is not updated, so the user is told to refresh.
                if(Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET sub_PRO_ID = null, sub_PRO_Detail_ID = null WHERE PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID)) > 0)
                {
                    MessageBox.Show("Done. Please Refresh the list.");
                }
                else
                {
                    MessageBox.Show("Failed to update line item!");
                }
            }
        }

        /// <summary>
        /// Copies Req_Product_Description from the routing BOM record that sub_PRO_Detail_ID points
        /// to into the header's Non_Productive_Description. It reports that the order is not linked
        /// when that ID is 0.
        /// </summary>
        private void updateSubPROIDWithParentMFRLineDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("Update PRO ID with parent MFR line details?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                tblProductionOrderHeaders subPRO = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)));

                if (subPRO.sub_PRO_Detail_ID != 0)
                {
                    tblProductionOrderRoutingBOMs mfrLine = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(subPRO.sub_PRO_Detail_ID);

                    if (mfrLine != null)
                    {
                        subPRO.Non_Productive_Description = mfrLine.Req_Product_Description;
                        subPRO.Save();

                        MessageBox.Show("Done. Please Refresh.");
                    }
                    else
                    {
                        MessageBox.Show("Failed to update line item!");
                    }
                }
                else
                {
                    MessageBox.Show("PRO ID is not linked to MFR line item!");
                }
            }
        }
    }
}

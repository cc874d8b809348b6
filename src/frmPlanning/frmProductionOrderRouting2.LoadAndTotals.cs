/*
 * Loads one production order into the routing form, disables editing controls when the form is
 * read-only, and works out the cost and time totals for each line and for the whole order. The
 * Load handler binds the work-centre lookup and loads rework/remake records, then loadPODetail
 * fetches the header into headerDetail, fills the header fields and fills dtCombi through
 * loadRecords. calcCombiTotals prices one DataRow of dtCombi and then calls calcCombiTotalTotals,
 * which adds up every row into the footer boxes. The totals read headerDetail, so they need a
 * loaded header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraGrid;
using System.Data;
using NORNEREN.Properties;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        /// <summary>
        /// Handles a product chosen from a menu: the item's Tag is used as the product key, which
        /// is looked up in a separate short-lived session. If the product is found, its details are
        /// copied into the focused grid row and the row is saved. If no product matches, the row is
        /// left unchanged.
        /// </summary>
        private void subFilteredProductsClick(object sender, EventArgs e)
        {
            Session wSession = new Session();
            wSession.ConnectionString = XpoDefault.ConnectionString;

            tblProductsREDUCED ftblProducts = wSession.GetObjectByKey<tblProductsREDUCED>((sender as ToolStripMenuItem).Tag.ToString());

            if (ftblProducts != null)
            {
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, ftblProducts.Product_Code);
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, ftblProducts.Issue_Level);
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, ftblProducts.Full_Description);
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(ftblProducts.Product_Code, ftblProducts.Issue_Level));
                gridView1.SetRowCellValue(gridView1.FocusedRowHandle, PDB, true);
                // Runs after every cell is set, so saveLineItem receives the row with all the
                // product fields and PDB already filled in.
                saveLineItem(gridView1.GetFocusedDataRow());
            }

            wSession.Dispose();
        }

        /// <summary>
        /// In read-only mode, first turns off grid editing and every direct-child Button and
        /// CheckBox in the three panels, except those whose Tag is ".". Next it binds the available
        /// work centres to the lookup editor. If headerID is set, it loads the rework/remake
        /// records and the order detail. Finally it restores the saved grid layout.
        /// </summary>
        public void frmEstimate_Load(object sender, EventArgs e)
        {
            if (readOnlyMode)
            {
                gridView1.OptionsBehavior.Editable = false;
                gridView1.OptionsBehavior.ReadOnly = true;

                foreach (Control c in panel1.Controls)
                {
                    if (c is Button)
                    {
                        // A Tag of "." keeps a control enabled in read-only mode, and a null Tag
                        // counts as not ".". Only the panel's direct children are checked, so
                        // controls nested inside other containers are not disabled here.
                        if ((c as Button).Tag == null || (c as Button).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }

                    if (c is CheckBox)
                    {
                        if ((c as CheckBox).Tag == null || (c as CheckBox).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }
                }

                foreach (Control c in pnlMiddle2.Controls)
                {
                    if (c is Button)
                    {
                        if ((c as Button).Tag == null || (c as Button).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }

                    if (c is CheckBox)
                    {
                        if ((c as CheckBox).Tag == null || (c as CheckBox).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }
                }

                foreach (Control c in pnlBottom.Controls)
                {
                    if (c is Button)
                    {
                        if ((c as Button).Tag == null || (c as Button).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }

                    if (c is CheckBox)
                    {
                        if ((c as CheckBox).Tag == null || (c as CheckBox).Tag.ToString() != ".")
                        {
                            c.Enabled = false;
                        }
                    }
                }
            }

            try
            {
                // Only work centres with Currently_Available = 1 are listed. Code and description
                // are joined into CodeDescription for display, while WC_Code is the stored value.
                // If the query fails, a message is shown and combiWorkCentres keeps whatever it
                // held before.
                combiWorkCentres = workSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Currently_Available = 1");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't load combi Work Centres!" + Environment.NewLine + ex.Message);
            }

            // The lookup editor is bound only when at least one work centre came back.
            if (combiWorkCentres.Count > 0)
            {
                repositoryItemLookUpEdit1.DataSource = combiWorkCentres;
                repositoryItemLookUpEdit1.DisplayMember = "CodeDescription";
                repositoryItemLookUpEdit1.ValueMember = "WC_Code";
            }

            // A headerID of 0 means no order is loaded, so the rework tab and the header fields
            // are skipped, but the grid layout is still restored.
            if (headerID != 0)
            {
                //load rework / Remakes
                XPCollection<tblProductionReworkRemake> pReworkRemakeRecords = new XPCollection<tblProductionReworkRemake>();
                // The collection is built without a session, so XPO uses the default session.
                // Records are filtered on this order's PRO_ID and shown oldest first by Date.
                pReworkRemakeRecords.CriteriaString = "PRO_ID = " + headerID.ToString();
                pReworkRemakeRecords.Sorting.Add(new SortProperty("Date", DevExpress.Xpo.DB.SortingDirection.Ascending));
                // With this set, removing an item from the collection bound to gridControl2 also
                // deletes that record.
                pReworkRemakeRecords.DeleteObjectOnRemove = true;
                pReworkRemakeRecords.Load();
                gridControl2.DataSource = pReworkRemakeRecords;

                // The rework/remake tab is removed entirely when the order has no such records.
                if (pReworkRemakeRecords.Count() == 0)
                {
                    tabControl1.TabPages.Remove(tabPage2);
                }
                else
                {
                    foreach (tblProductionReworkRemake rr in pReworkRemakeRecords)
                    {
                        // Fills the two name properties from the stored personnel IDs, so the grid
                        // shows formatted names.
                        rr.Raised_By = Common.getFormattedPersonnelName(rr.Entered_By, false);
                        rr.Person_Responsible = Common.getFormattedPersonnelName(rr.Personnel_Responsible, false);
                    }
                }

                loadPODetail();
            }

            loadGridViewLayout();
            Common.setCharactorCasing(repositoryItemTextEdit1);

            // Runs after the layout is restored, so any sorting restored with the layout is
            // dropped.
            gridView1.ClearSorting();
        }

        private void loadGridViewLayout()
        {
            // Restores the gridView1 layout saved under this grid's and form's names, with
            // overideLoadingLayout passed through.
            DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, overideLoadingLayout);
        }

        /// <summary>
        /// Reloads the header from the database, since the second argument tells XPO to always
        /// query the store. It then fills the header controls and may backfill and save a missing
        /// description. It fills dtCombi, checks attachments, resets changesMade, and records this
        /// form's usage. Nothing happens if no header matches headerID.
        /// </summary>
        private void loadPODetail()
        {
            headerDetail = workSession.GetObjectByKey<tblProductionOrderHeaders>(headerID, true);

            if (headerDetail != null)
            {
                txtPartNo.Text = headerDetail.Product_Code;

                // The part number is shown in blue when the product and issue level exist in the
                // product table, and in frmShell.color10 otherwise.
                bool exists_In_Database = Common.checkProductIsInDB(headerDetail.Product_Code, headerDetail.Issue_Level);
                txtPartNo.ReadOnly = false;
                txtPartNo.BackColor = txtManQty.BackColor;

                if (exists_In_Database)
                {
                    txtPartNo.ForeColor = Color.Blue;
                }
                else
                {
                    txtPartNo.ForeColor = frmShell.color10;
                }

                cbTLA.Checked = headerDetail.TLA;
                cbStockBuild.Checked = headerDetail.Stock_Build;
                cbChecked.Checked = headerDetail.Routing_Checked;
                cbShowOnMP.Checked = headerDetail.Show_On_Manufacture_Plan;
                txtQtyComplete.Text = headerDetail.Qty_Complete.ToString("N2");

                if (cbChecked.Checked)
                {
                    txtDateChecked.Text = DateTime.Now.ToString() + " - By " + Common.getFormattedPersonnelName(headerDetail.Routing_Checked_By, false);
                }

                txtCopiedFrom.Text = headerDetail.Copied_From;

                if (headerDetail.Copied_From != null)
                {
                    // A Copied_From value starting with "QED-" is shown through getQEDRootInfo
                    // instead of as raw text.
                    if (headerDetail.Copied_From.StartsWith("QED-"))
                    {
                        txtCopiedFrom.Text = Common.getQEDRootInfo(headerDetail.Copied_From);
                    }
                }

                // An orange background marks a routing copied from a master.
                txtCopiedFrom.BackColor = (headerDetail.Routing_Copied_From_Master ? Color.Orange : txtDescription.BackColor);

                // The test is on SO_ID, but the detail line is fetched by SO_Detail_ID. For
                // example, a line with SO_ID 1234 and Line_No 2 shows as "1234/2".
                if (headerDetail.SO_ID != 0)
                {
                    tblSalesOrderDetails sOrderDetails = workSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID, true);

                    if (sOrderDetails != null)
                    {
                        txtSOIN.Text = sOrderDetails.SO_ID.ToString() + "/" + sOrderDetails.Line_No.ToString();

                        txtExternalRef.Text = sOrderDetails.External_Reference;
                        cbFairRequired.Checked = sOrderDetails.FAIR;
                        checkBox1.Checked = sOrderDetails.Free_Issue_Material;
                    }
                }

                // Backfills the description only when it is empty. The first source found is the
                // parent BOM line, then the sales order line, then the stock-build product.
                if (headerDetail.Non_Productive_Description == null || headerDetail.Non_Productive_Description == "")
                {
                    if (headerDetail.sub_PRO_Detail_ID > 0)
                    {
                        // GetLoadedObjectByKey only returns an object already cached in
                        // workSession and does not query the database, so this can be null even
                        // when the record exists.
                        tblProductionOrderRoutingBOMs ft = workSession.GetLoadedObjectByKey<tblProductionOrderRoutingBOMs>(headerDetail.sub_PRO_Detail_ID);

                        if (ft != null)
                        {
                            headerDetail.Non_Productive_Description = ft.Req_Product_Description;
                        }
                    }
                    else if (headerDetail.SO_ID != 0)
                    {
                        tblSalesOrderDetails sOrderDetails = workSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID, true);

                        if (sOrderDetails != null)
                        {
                            headerDetail.Non_Productive_Description = sOrderDetails.Description;
                        }

                    }
                    else if (headerDetail.Stock_Build)
                    {
                        // The product key is code and issue level joined by "+", for example
                        // "ABC123" and "B" give "ABC123+B".
                        tblProducts ftblProducts = workSession.GetObjectByKey<tblProducts>(headerDetail.Product_Code + "+" + headerDetail.Issue_Level, true);

                        if (ftblProducts != null)
                        {
                            headerDetail.Non_Productive_Description = ftblProducts.Full_Description;
                            txtDescription.Text = ftblProducts.Full_Description;
                        }

                    }

                    if (headerDetail.sub_PRO_Detail_ID != 0)
                    {
                        // This runs for any non-zero sub_PRO_Detail_ID and reads through
                        // Session.DefaultSession. For a positive ID it replaces whatever the first
                        // branch set.
                        tblProductionOrderRoutingBOMs subWorksOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(headerDetail.sub_PRO_Detail_ID);
                        if (subWorksOrder != null)
                        {
                            headerDetail.Non_Productive_Description = subWorksOrder.Req_Product_Description;
                        }
                    }

                    // The header is saved whenever the description was empty, even if no source
                    // supplied one.
                    headerDetail.Save();
                }

                if (headerDetail.Complete)
                {
                    txtDateCompleted.Text = headerDetail.Completed_On.ToShortDateString();
                    txtDateCompleted.Visible = true;
                    lblDateCompleted.Visible = true;
                }

                txtDescription.Text = headerDetail.Non_Productive_Description;

                txtManQty.Text = headerDetail.Man_Qty.ToString();

                // Dates on or before 1 January 1900 count as unset, and the picker keeps its own
                // value.
                if (headerDetail.Start_Date > new DateTime(1900, 1, 1))
                {
                    txtStartDate.Value = headerDetail.Start_Date;
                }

                txtInternalNotes.Text = headerDetail.Internal_Notes;
                txtExternalNotes.Text = headerDetail.External_Notes;
                txtQANotes.Text = headerDetail.QA_Notes;

                txtEstimationNo.Text = headerDetail.PRO_ID.ToString();
                txtIssueLevel.Text = headerDetail.Issue_Level;
                // Total logged minutes for the order are shown as hours, for example 150 minutes
                // gives "2.50".
                txtTotalManufactureTime.Text = (TimeEngine.getTotalMinsOnProID(headerDetail.PRO_ID) / 60d).ToString("N2");

                cbIssued.Checked = headerDetail.Issued;
                if (headerDetail.Issued)
                {
                    txtDateIssued.Text = headerDetail.Date_Issued.ToShortDateString();
                }

                pnlMiddle2.Visible = true;
                pnlMiddle2.Dock = DockStyle.Fill;

                loadRecords(dtCombi, headerID);
                checkAttachmentsExist();
                checkProductAttachmentsExist();
                // Reset after all fields and rows are filled, so values written during loading are
                // not treated as unsaved changes.
                changesMade = false;
                // A non-empty message from getFormUsageString is shown as a warning before this
                // form's own usage is recorded for the header.
                string msg = Common.getFormUsageString(this.Name, Convert.ToInt32(headerDetail.PRO_ID), false);
                if (msg != "")
                {
                    MessageBox.Show(msg, "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                Common.setFormUsage(this.Name, headerID, true);
            }
        }

        /// <summary>
        /// Queries attachments for the header's product and issue level in its own session, and
        /// shows the paper-clip image when any exist. When none exist the image is left as it is.
        /// Any exception, including one from headerDetail being null, is ignored.
        /// </summary>
        private void getAttachmentsCount()
        {
            Session sess = new Session();
            sess.ConnectionString = XpoDefault.ConnectionString;

            try
            {
                XPCollection<tblProduct_Attachments> Atts = new XPCollection<tblProduct_Attachments>(sess);
                Atts.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", headerDetail.Product_Code, headerDetail.Issue_Level);

                // The using block disposes the collection, and the session is disposed separately
                // afterwards.
                using (Atts)
                {
                    Atts.Load();
                    if (Atts.Count != 0)
                    {
                        btnAttachments.Image = Resources.paper_clip3;
                    }
                }
            }
            catch { }

            sess.Dispose();
        }

        private void calcCombiTotals(DataRow row)
        {
            // A null or false Routing value marks a bought-in or material line. These lines are
            // priced only when both Cost_Price and Req_Product_Qty have values; otherwise their
            // Total_Cost is left unchanged. Fields that fail to parse count as 0.
            if (row["Routing"] == System.DBNull.Value || !Convert.ToBoolean(row["Routing"]))
            {
                if (row["Cost_Price"] != System.DBNull.Value && row["Req_Product_Qty"] != System.DBNull.Value)
                {
                    double total = 0;

                    double cost = 0;
                    double setBatchCost = 0;
                    double carriage = 0;
                    double otherCost = 0;
                    double qty = 0;
                    double manQty = 0;
                    double markUp = 0;
                    double minOrderVal = 0;

                    Double.TryParse(txtManQty.Text, out manQty);
                    Double.TryParse(row["Req_Product_Qty"].ToString(), out qty);
                    Double.TryParse(row["Carriage_Price"].ToString(), out carriage);
                    Double.TryParse(row["Set_Batch_Cost"].ToString(), out setBatchCost);
                    Double.TryParse(row["Cost_Price"].ToString(), out cost);
                    Double.TryParse(row["Percent_Mark_Up"].ToString(), out markUp);
                    Double.TryParse(row["Other_Costs"].ToString(), out otherCost);
                    Double.TryParse(row["Minimum_Order_Value"].ToString(), out minOrderVal);

                    // For length-based units, Total_Size is the component length multiplied by the
                    // manufacture quantity, for example 1.5 × 10 = 15.
                    if (row[UOM_Length.FieldName] != System.DBNull.Value && Convert.ToDouble(row[UOM_Length.FieldName]) > 0)
                    {
                        double raw_Qty = 0;
                        Double.TryParse(row[RO_Qty.FieldName].ToString(), out raw_Qty);

                        double compLength = 0;
                        Double.TryParse(row[Component_Length.FieldName].ToString(), out compLength);

                        row["Total_Size"] = compLength * manQty;
                    }

                    // Unit cost plus mark-up is multiplied by quantity and then by manufacture
                    // quantity. Other costs and set/batch cost are marked up once, and carriage is
                    // added without mark-up. For example, cost 10, qty 2, mark-up 20, manQty 5 and
                    // set/batch 50 with carriage 15 give (20 + 4) × 5 + 50 + 10 + 15 = 195.
                    total = ((((cost * qty) + ((cost / 100) * markUp * qty)) * manQty) + otherCost + (otherCost / 100) * markUp + setBatchCost + setBatchCost / 100 * markUp + carriage);

                    // The minimum order value acts as a floor, so the 195 above becomes 250 when
                    // the minimum is 250.
                    if (total < minOrderVal)
                    {
                        row["Total_Cost"] = minOrderVal;
                    }
                    else
                    {
                        row["Total_Cost"] = total;
                    }
                }
            }
            else
            {
                //hours
                double total = 0;

                // Routing lines are priced on time. Programming and setting are charged once,
                // while run minutes are charged per manufactured unit.
                double progMins = 0;
                double setMins = 0;
                double runMins = 0;
                double manQty = 0;

                double hourlyRate = 0;

                Double.TryParse(txtManQty.Text, out manQty);
                Double.TryParse(row["Hourly_Rate"].ToString(), out hourlyRate);
                hourlyRate = hourlyRate / 60; // Split per min rather than per hour.

                Double.TryParse(row["Prog_Minutes"].ToString(), out progMins);
                Double.TryParse(row["Set_Minutes"].ToString(), out setMins);
                Double.TryParse(row["Run_Minutes"].ToString(), out runMins);

                // With a rate of 60 per hour (1 per minute), prog 30, set 15, run 4 and manQty 10,
                // the cost is 45 × 1 + 4 × 1 × 10 = 85.
                total = ((progMins + setMins) * hourlyRate) + (((runMins) * hourlyRate) * manQty);

                // For the same figures, the hours are (30 + 15 + 40) / 60 = 1.4167, stored rounded
                // to 1.42.
                double totalHours = ((progMins + setMins + (runMins * manQty)) / 60d);
                row["Total_Hours"] = Math.Round(totalHours, 2);

                row["Total_Cost"] = total;
            }

            // Called after either branch, so the order totals are refreshed even when the row
            // itself was not repriced.
            calcCombiTotalTotals();
        }

        /// <summary>
        /// Adds up the cost, minute, hour, set/batch and carriage columns over every row in
        /// dtCombi, skipping null cells, and writes the sums to the footer boxes. The MFR cost
        /// takes only rows whose Work_Centre is exactly "MFR". The method needs headerDetail to be
        /// loaded.
        /// </summary>
        private void calcCombiTotalTotals()
        {
            double total = 0;
            double progMins = 0;
            double setMins = 0;
            double runMins = 0;
            double hours = 0;

            double setBatchCost = 0;
            double carriage = 0;
            double matCost = 0;
            double mfrCost = 0;

            foreach (DataRow row in dtCombi.Rows)
            {
                if (row["Total_Cost"] != System.DBNull.Value)
                {
                    total += Convert.ToDouble(row["Total_Cost"]);
                }

                if (row["Prog_Minutes"] != System.DBNull.Value)
                {
                    progMins += Convert.ToDouble(row["Prog_Minutes"]);
                }

                if (row["Set_Minutes"] != System.DBNull.Value)
                {
                    setMins += Convert.ToDouble(row["Set_Minutes"]);
                }

                if (row["Run_Minutes"] != System.DBNull.Value)
                {
                    runMins += Convert.ToDouble(row["Run_Minutes"]);
                }

                if (row["Total_Hours"] != System.DBNull.Value)
                {
                    hours += Convert.ToDouble(row["Total_Hours"]);
                }

                if (row["Set_Batch_Cost"] != System.DBNull.Value)
                {
                    setBatchCost += Convert.ToDouble(row["Set_Batch_Cost"]);
                }

                if (row["Carriage_Price"] != System.DBNull.Value)
                {
                    carriage += Convert.ToDouble(row["Carriage_Price"]);
                }

                if (row["Cost_Price"] != System.DBNull.Value)
                {
                    matCost += Convert.ToDouble(row["Cost_Price"]);

                    if (row["Work_Centre"].ToString() == "MFR")
                    {
                        mfrCost += Convert.ToDouble(row["Cost_Price"]);
                    }
                }
            }

            txtCombiTotal.Text = total.ToString("N2");
            // Unit cost divides by the header's stored Man_Qty, not by the txtManQty text that the
            // per-row pricing reads.
            txtUnitCost.Text = (total / headerDetail.Man_Qty).ToString("N2");

            txtCombiProgMinsTotal.Text = progMins.ToString("N2");
            txtCombiRunMinsTotal.Text = runMins.ToString("N2");
            txtCombiSetMinsTotal.Text = setMins.ToString("N2");

            txtCombiTotalHoursTotal.Text = hours.ToString("N2");

            txtCombiSetBatchTotal.Text = setBatchCost.ToString("N2");
            txtCombiCariageTotal.Text = carriage.ToString("N2");
            txtTotalMFRCost.Text = mfrCost.ToString("N2");

            // Start dates are recalculated when the header has no real start date (before 1900) or
            // when forceDateUpdate is set.
            if (headerDetail.Start_Date < new DateTime(1900, 1, 1) || forceDateUpdate)
            {
                getStartDates();
            }
        }
    }
}

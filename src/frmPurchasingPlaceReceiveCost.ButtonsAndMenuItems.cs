/*
 * Button and menu handlers for a purchase order form that work on the line-item table dtLineItems,
 * the loaded header currentPurchaseOrderHeader and the three grids gridView1 to gridView3. Many
 * handlers pick their lines by the "Selected" column of dtLineItems. They then create XPO records,
 * such as products, fixed assets, supplier non-conformance headers and details, required
 * deliveries and delivery note details, through the default session or purchaseSession. Several
 * handlers first call saveRecord when changesMade is set, and the ones that restructure lines
 * finish with loadRecord on the current PO_ID so the grid is rebuilt from the database. Company
 * and contact lookups take integer IDs from the Tag of the address text boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#nullable disable
namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
        /// <summary>
        /// For each ticked line, creates a product whose key is Product_Code, "+", Issue_Level, but
        /// only when that key is not yet in tblProducts and the code is not blank. For example,
        /// code "AB12" with issue "C" gives key "AB12+C", and a blank issue gives "AB12+".
        /// </summary>
        private void btnSaveProductsToDatabase_Click(object sender, EventArgs e)
        {
            // Cancel leaves everything untouched and shows no count.
            if (MessageBox.Show("Add new products in this PO to the Products Database?", "?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int productsAdded = 0;
                foreach (DataRow item in dtLineItems.Rows)
                {
                    // A boolean cell's ToString gives "True", so the exact string compare matches
                    // ticked rows, and the DBNull check skips rows whose tick box was never set.
                    if (item["Selected"] != DBNull.Value && item["Selected"].ToString() == "True")
                    {
                        if (DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(item["Product_Code"].ToString() + "+" + item["Issue_Level"].ToString()) == null && item["Product_Code"].ToString() != "")
                        {
                            Database_Objects.tblProducts prod = new Database_Objects.tblProducts();
                            prod.Product_Key = item["Product_Code"].ToString() + "+" + item["Issue_Level"].ToString();
                            prod.Product_Code = item["Product_Code"].ToString();
                            prod.Issue_Level = item["Issue_Level"].ToString();
                            prod.Full_Description = item["Description"].ToString();
                            prod.Purchase_Nominal_Code = item["Nominal_ID"].ToString();
                            // TryParse leaves the price at zero when Unit_Price is empty or not a
                            // number, so such products are saved with a last cost of 0.
                            decimal decPrice = new decimal();
                            decimal.TryParse(item["Unit_Price"].ToString(), out decPrice);
                            prod.Last_Cost_Price = decPrice;
                            // Each product is saved on its own, and productsAdded counts only the
                            // ones actually created here.
                            prod.Save();
                            productsAdded++;
                            int companyNo = purchaseOrderHeader.Company_No;
                        }
                        else
                            MessageBox.Show(item["Product_Code"].ToString() + " Iss." + item["Issue_Level"].ToString() + " is already in the database!");
                    }
                }
                // The total is shown even when it is zero, after any per-line "already in the
                // database" messages.
                MessageBox.Show(productsAdded.ToString() + " Products Added!");
            }
        }

        private void gridControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Passes a double-click on the in-cell text editor to the grid's own double-click handler,
        /// so clicking inside an edited cell acts like double-clicking the row.
        /// </summary>
        private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            gridView1_DoubleClick(sender, e);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (txtOurContact.Tag != null)
            {
                int result = 0;
                int.TryParse(txtOurContact.Tag.ToString(), out result);
            }
        }

        /// <summary>
        /// Opens the company record whose ID is held in the supplier address box's Tag. Nothing
        /// happens when the Tag is null or not an integer.
        /// </summary>
        private void btnDDQuoteTo_Click(object sender, EventArgs e)
        {
            if (txtSupplierAddress.Tag != null)
            {
                int result = 0;
                if (int.TryParse(txtSupplierAddress.Tag.ToString(), out result))
                {
                    frmDirectoryCompanies frmDirectoryCompanies = new frmDirectoryCompanies("nosearch");
                    frmDirectoryCompanies.loadCompanyRecord(result.ToString());
                    // Shown modally, so this form waits until the company window closes.
                    frmDirectoryCompanies.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same as the supplier address button, but for the company ID held in
        /// txtPurchaseAddress.Tag.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (txtPurchaseAddress.Tag != null)
            {
                int result = 0;
                if (int.TryParse(txtPurchaseAddress.Tag.ToString(), out result))
                {
                    frmDirectoryCompanies frmDirectoryCompanies = new frmDirectoryCompanies("nosearch");
                    frmDirectoryCompanies.loadCompanyRecord(result.ToString());
                    frmDirectoryCompanies.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens a contact picker for a company and copies the chosen contact into cmbToContact.
        /// </summary>
        private void btnDDQuoteToContact_Click(object sender, EventArgs e)
        {
            if (txtSupplierAddress.Tag != null && !(txtSupplierAddress.Tag.ToString() == ""))
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup frmSimpleContactLookup = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtPurchaseAddress.Tag));
                frmSimpleContactLookup.ShowDialog();
                // A selectedContactID of 0 means no contact was picked, so the combo keeps its
                // current value.
                if (frmSimpleContactLookup.selectedContactID != 0)
                    cmbToContact.SelectedValue = frmSimpleContactLookup.selectedContactID;
            }
        }

        /// <summary>
        /// Opens a contact picker for the supplier address company and puts the chosen contact into
        /// cmbPurchaseToContact.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (txtSupplierAddress.Tag != null && !(txtSupplierAddress.Tag.ToString() == ""))
            {
                NORNEREN.frmDirectory.frmSimpleContactLookup frmSimpleContactLookup = new NORNEREN.frmDirectory.frmSimpleContactLookup(Convert.ToInt32(txtSupplierAddress.Tag));
                frmSimpleContactLookup.ShowDialog();
                if (frmSimpleContactLookup.selectedContactID != 0)
                    cmbPurchaseToContact.SelectedValue = frmSimpleContactLookup.selectedContactID;
            }
        }

        /// <summary>
        /// Toggles a company filter on the searchPurchaseOrders list. Pending edits are saved
        /// first, because applying the filter loads a different record and unsaved changes would
        /// otherwise be dropped.
        /// </summary>
        private void btnFilterInvoiceAddress_Click(object sender, EventArgs e)
        {
            if (changesMade)
                saveRecord();
            // The state of cbFilterCompany decides the direction. When it is unchecked, the filter
            // is applied for the current order's company and the record at
            // searchPurchaseOrders.PO_ID is loaded. The button then shows the cross icon; when the
            // filter is removed it shows the funnel icon again.
            if (!searchPurchaseOrders.cbFilterCompany.Checked)
            {
                searchPurchaseOrders.applyCCPFilter("Company", currentPurchaseOrderHeader.Company_No);
                loadRecord(searchPurchaseOrders.PO_ID);
                btnFilterInvoiceAddress.Image = NORNEREN.Properties.Resources.cross;
            }
            else
            {
                searchPurchaseOrders.removeCCPFilter();
                btnFilterInvoiceAddress.Image = NORNEREN.Properties.Resources.Funnel_icon;
            }
        }

        private void cbAcknowledged_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Uses MouseClick rather than CheckedChanged, which fires only for mouse clicks. Setting
        /// Checked from code, for example while a record loads, does not stamp a new
        /// acknowledgement.
        /// </summary>
        private void cbAcknowledged_MouseClick(object sender, MouseEventArgs e)
        {
            // By the time MouseClick is raised the box has already toggled, so Checked holds the
            // new state chosen by the user.
            if (cbAcknowledged.Checked)
            {
                txtWhenAcknowledged.Text = DateTime.Now.ToString();
                // The acknowledger is the logged-in user from frmShell.User_ID, formatted as a
                // personnel name.
                txtWhoAcknowledged.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(Convert.ToInt32(frmShell.User_ID), false);
                currentPurchaseOrderHeader.Acknowledged = true;
                currentPurchaseOrderHeader.Acknowledged_By = txtWhoAcknowledged.Text;
                currentPurchaseOrderHeader.Acknowledged_On = DateTime.Now;
                // Marks the required deliveries of every line on the order as Can_Supply by
                // matching POD_ID to each line's Detail_ID. Unticking the box does not reverse
                // this.
                foreach (DataRow item in dtLineItems.Rows)
                    purchaseSession.ExecuteNonQuery("UPDATE tblPurchaseOrderRequiredDeliveries SET Can_Supply = 'true' WHERE POD_ID = " + Convert.ToInt32(item["Detail_ID"]).ToString());
            }
            else
            {
                txtWhenAcknowledged.Text = "";
                txtWhoAcknowledged.Text = "";
                currentPurchaseOrderHeader.Acknowledged = false;
                currentPurchaseOrderHeader.Acknowledged_By = txtWhoAcknowledged.Text;
                // Clearing the acknowledgement writes a fixed early date into Acknowledged_On
                // instead of leaving the old timestamp.
                currentPurchaseOrderHeader.Acknowledged_On = new DateTime(1900, 1, 1);
            }
            // Both branches persist the header immediately, so the acknowledgement does not wait
            // for a general save.
            saveHeader();
        }

        /// <summary>
        /// Reloads the default grid layouts from XML files in a GridLayouts folder next to the
        /// running assembly. CodeBase is a file URI, so Uri.LocalPath turns it into a normal path.
        /// For example, an assembly in C:\App gives C:\App\GridLayouts\PurchasingPlace.xml for
        /// gridView1.
        /// </summary>
        private void resetGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string codeBase = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            gridView1.RestoreLayoutFromXml(System.IO.Path.GetDirectoryName(codeBase) + "\\GridLayouts\\PurchasingPlace.xml");
            gridView2.RestoreLayoutFromXml(System.IO.Path.GetDirectoryName(codeBase) + "\\GridLayouts\\PurchasingReceive.xml");
            gridView3.RestoreLayoutFromXml(System.IO.Path.GetDirectoryName(codeBase) + "\\GridLayouts\\PurchasingCost.xml");
            MessageBox.Show("Grid layouts restored to default.");
        }

        /// <summary>
        /// Raises supplier non-conformance entries for the ticked lines, treating Sel_Qty as the
        /// rejected quantity. The first loop needs at least one ticked line, compared without
        /// regard to case. The second loop needs every ticked line to have a non-zero Sel_Qty. The
        /// first failure stops the check and also triggers the general message at the end.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            bool noValidSelection = true;
            foreach (DataRow item in (InternalDataCollectionBase)dtLineItems.Rows)
            {
                if (item["Selected"].ToString().ToUpper() == "TRUE")
                {
                    noValidSelection = false;
                    break;
                }
            }
            foreach (DataRow row in dtLineItems.Rows)
            {
                if (row["Selected"].ToString() == "True")
                {
                    // The cell is unboxed straight to double, so the Sel_Qty column must hold
                    // doubles or the cast throws.
                    if (row["Sel_Qty"] == DBNull.Value || (double)row["Sel_Qty"] == 0.0)
                    {
                        MessageBox.Show("Please set a Sel Qty!");
                        noValidSelection = true;
                        break;
                    }
                }
            }
            if (!noValidSelection)
            {
                object sncId = null;
                try
                {
                    // Looks for the first header for this order whose SNC_Authorised is not 1.
                    // ExecuteScalar returns null when no row matches, and any query error is
                    // swallowed, which also leaves sncId null so a new header is made.
                    sncId = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 SNC_ID FROM tblSupplierNonConformanceHeaders WHERE SNC_Authorised <> 1 AND PO_ID = " + currentPurchaseOrderHeader.PO_ID.ToString());
                }
                catch
                {
                }
                // No open header exists, so a new one is raised for this order by the current
                // user. SNC_ID is read after Save and is used as the header key below.
                if (sncId == null)
                {
                    Database_Objects.tblSupplierNonConformanceHeaders conformanceHeaders = new Database_Objects.tblSupplierNonConformanceHeaders();
                    conformanceHeaders.PO_ID = currentPurchaseOrderHeader.PO_ID;
                    conformanceHeaders.Date_Raised = DateTime.Now;
                    conformanceHeaders.Our_Contact_ID = Convert.ToInt32(frmShell.User_ID);
                    conformanceHeaders.Save();
                    sncId = conformanceHeaders.SNC_ID;
                }
                else if (MessageBox.Show("There is an existing SNC for this Purchase Order, would you like to add to this SNC? Select No so create a new SNC.", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    Database_Objects.tblSupplierNonConformanceHeaders conformanceHeaders = new Database_Objects.tblSupplierNonConformanceHeaders();
                    conformanceHeaders.PO_ID = currentPurchaseOrderHeader.PO_ID;
                    conformanceHeaders.Date_Raised = DateTime.Now;
                    conformanceHeaders.Save();
                    sncId = conformanceHeaders.SNC_ID;
                }
                foreach (DataRow row in dtLineItems.Rows)
                {
                    if (row["Selected"].ToString() == "True")
                    {
                        Database_Objects.tblSupplierNonConformanceDetails conformanceDetails = new Database_Objects.tblSupplierNonConformanceDetails();
                        // sncId is unboxed to int, so it must hold an int, whether it came from
                        // the query or from the new header.
                        conformanceDetails.SNC_ID = (int)sncId;
                        conformanceDetails.PO_IN = (int)row["Item_No"];
                        conformanceDetails.POD_ID = (int)row["Detail_ID"];
                        // The details record keeps the line's total received quantity alongside
                        // the rejected quantity taken from Sel_Qty.
                        conformanceDetails.Qty_Received = (double)row["Received_Qty"];
                        conformanceDetails.Qty_Rejected = (double)row["Sel_Qty"];
                        conformanceDetails.Save();
                        // Loads the line's existing required deliveries. The first one is used as
                        // the template for the date, product, works order, nominal and routing
                        // stage. A line with no required deliveries gets a details record but no
                        // delivery movements.
                        DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries> collection = new DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries>();
                        collection.CriteriaString = "POD_ID = " + ((int)row["Detail_ID"]).ToString();
                        using (collection)
                        {
                            collection.Load();
                            if (collection.Count > 0)
                            {
                                // The movement is written in three steps. A negative required
                                // delivery of Sel_Qty is booked as received on a delivery note,
                                // and then a new positive required delivery of the same size is
                                // added. For example, Sel_Qty 3 under header 42 writes -3 on note
                                // "SNC-42" and a fresh +3 required on the template date.
                                Database_Objects.tblPurchaseOrderRequiredDeliveries requiredDeliveries = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                                requiredDeliveries.Batch_No = 0;
                                requiredDeliveries.Can_Supply = true;
                                requiredDeliveries.Date_Required = collection[0].Date_Required;
                                requiredDeliveries.POD_ID = (int)row["Detail_ID"];
                                requiredDeliveries.Qty = (double)row["Sel_Qty"] * -1.0;
                                requiredDeliveries.ProductCodeIssueLevel = collection[0].ProductCodeIssueLevel;
                                requiredDeliveries.Works_Order_No = collection[0].Works_Order_No;
                                requiredDeliveries.NL_ID = collection[0].NL_ID;
                                requiredDeliveries.Routing_Stage = collection[0].Routing_Stage;
                                requiredDeliveries.Save();
                                Database_Objects.tblPurchaseOrderDeliveryNoteDetails deliveryNoteDetails = new Database_Objects.tblPurchaseOrderDeliveryNoteDetails();
                                deliveryNoteDetails.POD_ID = Convert.ToInt32(row["Detail_ID"].ToString());
                                // The received quantity on the note is copied from the negative
                                // required delivery, so the rejection lowers the received total.
                                deliveryNoteDetails.Qty_Received = requiredDeliveries.Qty;
                                deliveryNoteDetails.Delivery_Note_No = "SNC-" + sncId.ToString();
                                deliveryNoteDetails.Date_Received = DateTime.Now;
                                deliveryNoteDetails.C_of_C_No = "";
                                deliveryNoteDetails.C_Of_A_No = "";
                                deliveryNoteDetails.MTC_No = "";
                                deliveryNoteDetails.Save();
                                // The link record ties the negative delivery note to its required
                                // delivery. The property name RequieredDelivery is used exactly as
                                // it is spelled.
                                new Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails()
                                {
                                    DeliveryNote = deliveryNoteDetails,
                                    RequieredDelivery = requiredDeliveries
                                }.Save();
                                new Database_Objects.tblPurchaseOrderRequiredDeliveries()
                                {
                                    Batch_No = 0,
                                    Can_Supply = true,
                                    Date_Required = collection[0].Date_Required,
                                    POD_ID = (int)row["Detail_ID"],
                                    Qty = (double)row["Sel_Qty"],
                                    ProductCodeIssueLevel = collection[0].ProductCodeIssueLevel,
                                    Works_Order_No = collection[0].Works_Order_No,
                                    NL_ID = collection[0].NL_ID,
                                    Routing_Stage = collection[0].Routing_Stage
                                }.Save();
                            }
                        }
                    }
                }
                // Opens the non-conformance header as a child window of this form's MDI parent.
                // The order is then reloaded so the grid shows the new deliveries.
                NORNEREN.frmPurchasing.frmSupplierNonConformances supplierNonConformances = new NORNEREN.frmPurchasing.frmSupplierNonConformances((int)sncId);
                supplierNonConformances.MdiParent = MdiParent;
                supplierNonConformances.Show();
                loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
            }
            else
                MessageBox.Show("No Lines Selected or Selected Qty's not set!");
        }

        /// <summary>
        /// Creates one fixed asset for each ticked line, dated from dtpDateReqd. The asset number
        /// is read back onto the line through Related_Asset_ID and Related_Asset_No.
        /// </summary>
        private void btnCreateAssets_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Add selected lines as Fixed Assets?", "?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                foreach (DataRow item in dtLineItems.Rows)
                {
                    if (item["Selected"].ToString() == "True")
                    {
                        Database_Objects.tblFixedAssets fixedAsset = new Database_Objects.tblFixedAssets();
                        fixedAsset.Description = item["Description"].ToString();
                        fixedAsset.Date_Aquired = dtpDateReqd.Value;
                        fixedAsset.Date_Commissioned = dtpDateReqd.Value;
                        fixedAsset.Fixed_Asset = true;
                        int lastAssetNo = 0;
                        // The highest existing asset No is queried again for every line, after the
                        // previous Save. Several lines therefore get consecutive numbers, for
                        // example 58 and then 59 when the highest was 57. An empty table returns
                        // null and gives 1.
                        object lastAssetNoValue = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 No FROM tblFixedAssets WHERE Fixed_Asset = 1 ORDER BY No DESC");
                        if (lastAssetNoValue != null)
                            lastAssetNo = Convert.ToInt32(lastAssetNoValue);
                        fixedAsset.No = lastAssetNo + 1;
                        fixedAsset.Save();
                        item["Related_Asset_ID"] = fixedAsset.Asset_ID;
                        item["Related_Asset_No"] = fixedAsset.No;
                        // saveLineItem persists the new asset link on the order line.
                        saveLineItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the product window on its purchase history tab for the focused line. The product
        /// key is built the same way as elsewhere, code "+" issue. A negative row handle means no
        /// data row is focused, so nothing opens.
        /// </summary>
        private void showPurchaseHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                Database_Objects.tblProducts product = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(gridView1.GetFocusedRowCellValue(Product_Code).ToString() + "+" + gridView1.GetFocusedRowCellValue(Issue_Level).ToString());
                if (product != null)
                {
                    NORNEREN.RalvimexCustomForms.frmProducts frmProducts = new NORNEREN.RalvimexCustomForms.frmProducts("");
                    // The record key and the tab are set before Show. The window opens as a child
                    // of this form's MDI parent.
                    frmProducts.recordToLoad = product.Product_Key;
                    frmProducts.tabControl1.SelectedTab = frmProducts.tabControl1.TabPages["tpPurchaseHistory"];
                    frmProducts.MdiParent = MdiParent;
                    frmProducts.Show();
                }
                else
                    MessageBox.Show("Product is not in DB! No history is stored!");
            }
        }

        /// <summary>
        /// Inserts a blank line above the focused one and shifts that line and all later lines down
        /// by one Item_No. Existing changes are saved first, because renumbering writes rows back
        /// to the database.
        /// </summary>
        private void insertLineAboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveRecord();
            DataRow focusedDataRow = gridView1.GetFocusedDataRow();
            DataRow row = dtLineItems.NewRow();
            // The new row takes the focused line's Item_No, along with the default VAT and nominal
            // codes and a zero order quantity.
            row["Item_No"] = focusedDataRow["Item_No"];
            row["VAT_Code"] = defaultVATCode;
            row["Nominal_ID"] = defaultNominalCode;
            row["Order_Qty"] = 0;
            DataView defaultView = dtLineItems.DefaultView;
            defaultView.Sort = "Item_No ASC";
            // The sorted snapshot is taken before the new row is added, so the new row is left out
            // of the renumbering. ToTable builds a separate table, so only saveLineItem persists
            // the new numbers and loadRecord then shows them.
            DataTable sortedLines = defaultView.ToTable();
            dtLineItems.Rows.Add(row);
            saveLineItem(row);
            bool renumbering = false;
            int itemNo = Convert.ToInt32(focusedDataRow["Item_No"]);
            foreach (DataRow sortedLine in sortedLines.Rows)
            {
                // Once the focused Item_No is reached, renumbering stays on for every later row.
                // For example, with items 1, 2 and 3 and focus on 2, the new row becomes 2, the
                // old 2 becomes 3 and the old 3 becomes 4.
                if (sortedLine["Item_No"].ToString() == focusedDataRow["Item_No"].ToString() | renumbering)
                {
                    renumbering = true;
                    ++itemNo;
                    sortedLine["Item_No"] = itemNo;
                    saveLineItem(sortedLine);
                }
            }
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        /// <summary>
        /// Saves pending edits first. If changesMade is still set afterwards, the save did not
        /// complete, and the attachment dialog is not opened.
        /// </summary>
        private void btnAttachAcknowledgement_Click(object sender, EventArgs e)
        {
            if (changesMade)
                saveRecord();
            if (changesMade)
                return;
            // The first argument is a pattern built from the order ID that ends in the % wildcard.
            frmAttachments frmAttachments = new frmAttachments("(PO-" + currentPurchaseOrderHeader.PO_ID.ToString() + "%", true, "Purchase Order", "Purchase Order Acknowledgement", false);
            frmAttachments.ShowDialog();
            // Dispose is called explicitly because a form shown with ShowDialog is not disposed
            // when it closes.
            frmAttachments.Dispose();
        }

        /// <summary>
        /// Adds the lines ticked in the extra-lines dialog as new grid rows with quantity 1 and no
        /// discount. Each row is saved right away through the grid's new-item row handle.
        /// </summary>
        private void btnAddExtraLines_Click(object sender, EventArgs e)
        {
            NORNEREN.frmPurchasing.frmAddExtraLines frmAddExtraLines = new NORNEREN.frmPurchasing.frmAddExtraLines();
            frmAddExtraLines.ShowDialog();
            // The dialog's lines table is read after it closes and before it is disposed, so only
            // rows ticked there are added.
            foreach (DataRow row in (InternalDataCollectionBase)frmAddExtraLines.lines.Rows)
            {
                if (row["Selected"].ToString().ToLower() == "true")
                {
                    gridView1.AddNewRow();
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Description, row["Description"].ToString());
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Nominal_ID, row["Nominal_ID"].ToString());
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Nominal_Description, row["Nominal_Description"].ToString());
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Order_Qty, 1);
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Discount_Percent, 0);
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, UOM, row["UOM"].ToString());
                    gridView1.SetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Non_Goods_Received, row["NGR"]);
                    saveLineItem(gridView1.GetDataRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle));
                    // A row whose NGR value is true, the same value written to Non_Goods_Received,
                    // is booked as fully received at once. This writes a required delivery of 1 on
                    // the required date, a matching delivery note of 1 and a link between them.
                    if (row["NGR"].ToString().ToUpper() == "TRUE")
                    {
                        Database_Objects.tblPurchaseOrderRequiredDeliveries requiredDeliveries = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                        requiredDeliveries.POD_ID = Convert.ToInt32(gridView1.GetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Detail_ID));
                        requiredDeliveries.Date_Required = dtpDateReqd.Value.Date;
                        requiredDeliveries.Qty = 1.0;
                        requiredDeliveries.NL_ID = row["Nominal_ID"].ToString();
                        requiredDeliveries.Save();
                        Database_Objects.tblPurchaseOrderDeliveryNoteDetails deliveryNoteDetails = new Database_Objects.tblPurchaseOrderDeliveryNoteDetails();
                        deliveryNoteDetails.POD_ID = requiredDeliveries.POD_ID;
                        deliveryNoteDetails.Qty_Received = 1.0;
                        // The note number joins PO_ID, the new line's Detail_ID and the supplier
                        // reference. For example, order 1200, detail 5531 and reference "Q77" give
                        // "NGR/1200-5531/Q77".
                        deliveryNoteDetails.Delivery_Note_No = "NGR/" + currentPurchaseOrderHeader.PO_ID.ToString() + "-" + gridView1.GetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, Detail_ID).ToString() + "/" + currentPurchaseOrderHeader.Supplier_Reference;
                        deliveryNoteDetails.Date_Received = requiredDeliveries.Date_Required;
                        deliveryNoteDetails.C_of_C_No = "";
                        deliveryNoteDetails.C_Of_A_No = "";
                        deliveryNoteDetails.Save();
                        new Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails()
                        {
                            DeliveryNote = deliveryNoteDetails,
                            RequieredDelivery = requiredDeliveries
                        }.Save();
                    }
                }
            }
            frmAddExtraLines.Dispose();
            // Reloading rebuilds the grid from the database so the new lines show their stored
            // values.
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        private void dgvTransmissions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has no row (RowIndex -1), so there is nothing to open.
            if (e.RowIndex < 0)
                return;
            // A double-click in the notes column opens the notes editor for the row's ID and then
            // refreshes the history. A double-click in any other column opens the stored message,
            // but only for rows of type "Email".
            if (e.ColumnIndex == dgvTransmissions.Columns["transNotes"].Index)
            {
                NORNEREN.Common_Code.frmEditTransmissionHistoryNotes transmissionHistoryNotes = new NORNEREN.Common_Code.frmEditTransmissionHistoryNotes(Convert.ToInt32((dgvTransmissions.Rows[e.RowIndex].DataBoundItem as DataRowView)["ID"]));
                transmissionHistoryNotes.ShowDialog();
                loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
            }
            else
            {
                if (!(dgvTransmissions.CurrentRow.Cells["TransType"].Value.ToString() == "Email"))
                    return;
                NORNEREN.CommonCode.Common.loadTransmissionEmail(this, dgvTransmissions.CurrentRow.Cells["TransID"].Value.ToString());
            }
        }

        /// <summary>
        /// Pending edits are saved before the email window opens. A contact is passed only when a
        /// non-zero one is selected in cmbToContact.
        /// </summary>
        private void btnEmailQuoteEmail_Click(object sender, EventArgs e)
        {
            if (changesMade)
                saveRecord();
            if (txtCompanysEmail.Text != "")
            {
                frmSendEmail frmSendEmail = new frmSendEmail();
                frmSendEmail.messageTo = txtCompanysEmail.Text;
                frmSendEmail.messageSubject = "";
                frmSendEmail.messageBody = "";
                frmSendEmail.relatedCompany = currentPurchaseOrderHeader.Company_No;
                if (cmbToContact.SelectedValue != null && Convert.ToInt32(cmbToContact.SelectedValue) != 0)
                    frmSendEmail.relatedContact = Convert.ToInt32(cmbToContact.SelectedValue);
                frmSendEmail.ShowDialog();
                // Only a sent email is linked to this order in tblEmails_Objects. That link is
                // what checkLinkedDocuments counts to choose its icon.
                if (!frmSendEmail.emailSent)
                    return;
                new Database_Objects.tblEmails_Objects()
                {
                    Object_Type = "PurchaseOrder",
                    Object_ID = currentPurchaseOrderHeader.PO_ID,
                    Email_ID = frmSendEmail.emailID
                }.Save();
            }
            else
                MessageBox.Show("No email address present or No contact selected!");
        }

        /// <summary>
        /// Opens an email to the payment address, passing the contact from cmbPurchaseToContact
        /// when it is non-zero. No link record is written afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtPaymentEmail.Text != "")
            {
                frmSendEmail frmSendEmail = new frmSendEmail();
                frmSendEmail.messageTo = txtPaymentEmail.Text;
                frmSendEmail.messageSubject = "";
                frmSendEmail.messageBody = "";
                frmSendEmail.relatedCompany = currentPurchaseOrderHeader.Company_No;
                if (cmbPurchaseToContact.SelectedValue != null && Convert.ToInt32(cmbPurchaseToContact.SelectedValue) != 0)
                    frmSendEmail.relatedContact = Convert.ToInt32(cmbPurchaseToContact.SelectedValue);
                frmSendEmail.ShowDialog();
            }
            else
                MessageBox.Show("No email address present or No contact selected!");
        }

        private void cmsCost_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Stores the current layout of all three grids under this form's Name.
        /// </summary>
        private void saveGridLayoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NORNEREN.Common_Code.DataGridViewFunctions.saveGridViewLayout(Name, gridView1, true);
            NORNEREN.Common_Code.DataGridViewFunctions.saveGridViewLayout(Name, gridView2, true);
            NORNEREN.Common_Code.DataGridViewFunctions.saveGridViewLayout(Name, gridView3, true);
            MessageBox.Show("All Grid Layouts Saved.");
        }

        /// <summary>
        /// Adds the shared fixed items to gridView1's context menu each time it opens.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            new NORNEREN.Common_Code.XtraGridMenuAdjustments().createFixedMenuItems(e);
        }

        /// <summary>
        /// Controls deletion of authorisation rows. The permission entry is registered if it is
        /// missing, and then the user's value for it is checked.
        /// </summary>
        private void dgvAuthorisations_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            NORNEREN.CommonCode.Common.checkPermissionsExists("dgvAuthorisations", Name, "E", "E.X - Allow user to delete Purchase Order Authorisation Records.");
            if (NORNEREN.CommonCode.Common.getUserPermissionValue("dgvAuthorisations", Name))
            {
                // On OK the authorisation transaction is deleted from the database and the grid
                // removes the row. On Cancel, or without permission, e.Cancel keeps the row in
                // place.
                if (MessageBox.Show("Delete Authorisation Record?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblAuthorisationTransactions WHERE Authorisation_ID = " + Convert.ToInt32(e.Row.Cells["Authorisation_ID"].Value).ToString());
                else
                    e.Cancel = true;
            }
            else
            {
                MessageBox.Show("Sorry you are not have permission to delete this Authorisation record.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens a second copy of this form with overrideGridLayout set, while the current window
        /// stays open.
        /// </summary>
        private void resetGridStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmPurchasingPlaceReceiveCost()
            {
                overrideGridLayout = true
            }.Show();
        }

        /// <summary>
        /// Does the same as the other reset-style handler: it opens a new copy of the form with
        /// overrideGridLayout set.
        /// </summary>
        private void resetGridStyleToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            new frmPurchasingPlaceReceiveCost()
            {
                overrideGridLayout = true
            }.Show();
        }

        /// <summary>
        /// Opens the linked-emails window for this order, its company and its contact. Because Show
        /// does not wait, checkLinkedDocuments runs immediately, before anything is changed in that
        /// window.
        /// </summary>
        private void btnEmailAttachments_Click(object sender, EventArgs e)
        {
            new NORNEREN.frmMail.frmLinkedEmails("PurchaseOrder", currentPurchaseOrderHeader.PO_ID, currentPurchaseOrderHeader.Company_No, currentPurchaseOrderHeader.Contact_No)
            {
                MdiParent = MdiParent
            }.Show();
            checkLinkedDocuments();
        }

        /// <summary>
        /// Sets the email button's icon from the number of emails linked to this order. It starts
        /// from the alternate icon and switches only when the count is above zero. Query errors are
        /// swallowed and leave the alternate icon.
        /// </summary>
        private void checkLinkedDocuments()
        {
            btnEmailAttachments.Image = NORNEREN.Properties.Resources.email_edit_icon_alt;
            try
            {
                object emailLinkCount = purchaseSession.ExecuteScalar("SELECT COUNT(*) FROM tblEmails_Objects WHERE Object_Type = 'PurchaseOrder' AND Object_ID = " + currentPurchaseOrderHeader.PO_ID.ToString());
                if (emailLinkCount == null || (int)emailLinkCount <= 0)
                    return;
                btnEmailAttachments.Image = NORNEREN.Properties.Resources.email_edit_icon;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the fixed asset link from the focused line. The asset ID is read before
        /// Related_Asset_ID is zeroed, because reCalculateCostPrices then needs the previously
        /// linked asset with a cost of 0.
        /// </summary>
        private void removeRelatedAssetLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to unlink the Asset for the current line?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            DataRow focusedDataRow = gridView1.GetFocusedDataRow();
            int assetId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(Related_Asset_ID));
            focusedDataRow["Related_Asset_ID"] = 0;
            saveLineItem(focusedDataRow);
            // The grid's asset number cell is cleared as well, so the row does not go on showing
            // the old number.
            gridView1.SetFocusedRowCellValue(Related_Asset_No, null);
            reCalculateCostPrices(assetId, 0.0);
        }

        /// <summary>
        /// Adds the focused line's supplier part number as a product with a blank issue level, so
        /// its key ends in "+", for example "SP-9+". Existing keys and blank part numbers fall
        /// through to the message.
        /// </summary>
        private void addSupplierProductCodeAsProductToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                DataRow focusedDataRow = gridView1.GetFocusedDataRow();
                if (DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(focusedDataRow["Supplier_Part_No"].ToString() + "+") == null && focusedDataRow["Supplier_Part_No"].ToString() != "")
                {
                    Database_Objects.tblProducts prod = new Database_Objects.tblProducts();
                    prod.Product_Key = focusedDataRow["Supplier_Part_No"].ToString() + "+";
                    prod.Product_Code = focusedDataRow["Supplier_Part_No"].ToString();
                    prod.Issue_Level = "";
                    prod.Full_Description = focusedDataRow["Description"].ToString();
                    prod.Purchase_Nominal_Code = focusedDataRow["Nominal_ID"].ToString();
                    decimal unitPrice = new decimal();
                    // As with the other product creators, a Unit_Price that cannot be parsed gives
                    // a last cost of 0.
                    decimal.TryParse(focusedDataRow["Unit_Price"].ToString(), out unitPrice);
                    prod.Last_Cost_Price = unitPrice;
                    prod.Save();
                    int companyNo = purchaseOrderHeader.Company_No;
                }
                else
                    MessageBox.Show(focusedDataRow["Supplier_Part_No"].ToString() + " is already in the database!");
            }
        }

        /// <summary>
        /// Adds a product from the focused line only, ignoring the Selected ticks. The key and
        /// field mapping are the same as the bulk product button, but no count message is shown.
        /// </summary>
        private void addProductCodeAsStockItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                DataRow focusedDataRow = gridView1.GetFocusedDataRow();
                if (DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(focusedDataRow["Product_Code"].ToString() + "+" + focusedDataRow["Issue_Level"].ToString()) == null && focusedDataRow["Product_Code"].ToString() != "")
                {
                    Database_Objects.tblProducts prod = new Database_Objects.tblProducts();
                    prod.Product_Key = focusedDataRow["Product_Code"].ToString() + "+" + focusedDataRow["Issue_Level"].ToString();
                    prod.Product_Code = focusedDataRow["Product_Code"].ToString();
                    prod.Issue_Level = focusedDataRow["Issue_Level"].ToString();
                    prod.Full_Description = focusedDataRow["Description"].ToString();
                    prod.Purchase_Nominal_Code = focusedDataRow["Nominal_ID"].ToString();
                    decimal unitPrice = new decimal();
                    decimal.TryParse(focusedDataRow["Unit_Price"].ToString(), out unitPrice);
                    prod.Last_Cost_Price = unitPrice;
                    prod.Save();
                    int companyNo = purchaseOrderHeader.Company_No;
                }
                else
                    MessageBox.Show(focusedDataRow["Product_Code"].ToString() + " Iss." + focusedDataRow["Issue_Level"].ToString() + " is already in the database!");
            }
        }
    }
}

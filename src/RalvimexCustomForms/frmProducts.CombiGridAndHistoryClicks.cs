/*
 * Raises purchase enquiries from the combi grid (dtCombi), deletes the current product after a
 * usage summary, saves combi rows by their type, paints combi cells and blocks editing of
 * read-only ones, and opens sales order, quote and production order forms from the history grids.
 * For each ticked material row, the enquiry path picks or creates an enquiry header and adds a
 * numbered detail and a batch enquiry. It then writes PEIN back into the row and calls
 * saveLineItem. gridView1_RowCellStyle and gridView1_ShowingEditor share one convention: a cell
 * whose back colour equals readonlyCellColor is treated as not editable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NORNEREN.CommonCode;
using System.Drawing.Imaging;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// Handles each row of dtCombi on its own. For a qualifying row, frmSelectPurchaseEnquiry
        /// returns a selection: 0 leaves the row untouched, -1 asks for a new enquiry header, and
        /// any other value is used directly as an existing PE_ID.
        /// </summary>
        private void btnCombiRaisePE_Click(object sender, EventArgs e)
        {
            // One confirmation covers the whole batch, and answering No returns before any row is
            // touched.
            if (MessageBox.Show("Raise Purchase Enquiries for selected items?", "?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            bool skipRow;
            foreach (DataRow row in dtCombi.Rows)
            {
                // skipRow is reset for every row, so a No to one row's supplier prompt does not
                // carry over to the next row.
                skipRow = false;
                // Only ticked, non-routing rows raise enquiries. A DBNull tick counts as unticked,
                // and a DBNull in Routing counts as a material row.
                if (row["combiSelected"] != DBNull.Value && Convert.ToBoolean(row["combiSelected"]) && (row["Routing"] == DBNull.Value || !Convert.ToBoolean(row["Routing"])))
                {
                    // A row with an empty Supplier_ID prompts once for that row. Answering No
                    // skips only that row, and answering Yes goes on with supplierId left at 0.
                    if ((row["Supplier_ID"] == null || row["Supplier_ID"].ToString() == "") && MessageBox.Show("No supplier is selected for stage " + row["Stage"].ToString() + ".\r\nDo you want to continue raising a Purchase Enquiry for this line?", "?", MessageBoxButtons.YesNo) == DialogResult.No)
                        skipRow = true;
                    if (!skipRow)
                    {
                        // Each row gets its own Session on the default connection string. It
                        // serves the supplier company lookup and the query for the next item
                        // number.
                        Session session = new Session();
                        session.ConnectionString = XpoDefault.ConnectionString;
                        int supplierId = 0;
                        // A blank or non-numeric Supplier_ID leaves supplierId at 0, which means "no
                        // supplier" from here on.
                        int.TryParse(row["Supplier_ID"].ToString(), out supplierId);
                        // The row's supplier id and name are handed to the selection dialog, and
                        // its selection field is read only after ShowDialog returns.
                        NORNEREN.frmQuoting.frmSelectPurchaseEnquiry frmSelectPurchaseEnquiry = new NORNEREN.frmQuoting.frmSelectPurchaseEnquiry(supplierId, row["Supplier"].ToString());
                        frmSelectPurchaseEnquiry.ShowDialog();
                        if (frmSelectPurchaseEnquiry.selection != 0)
                        {
                            int peId = 0;
                            // A new header is dated today without a time part and takes the
                            // logged-in user from frmShell.User_ID, which Convert.ToInt32 must be
                            // able to parse. Default header and footer notes are copied only when
                            // those global settings exist.
                            if (frmSelectPurchaseEnquiry.selection == -1)
                            {
                                tblPurchaseEnquiryHeaders enquiryHeader = new tblPurchaseEnquiryHeaders();
                                enquiryHeader.PE_Date = DateTime.Now.Date;
                                enquiryHeader.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                //Header notes
                                tblGlobalSettings headerNotesSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");
                                if (headerNotesSetting != null)
                                    enquiryHeader.Header_Notes = headerNotesSetting.StringValue;
                                //Footer Notes
                                tblGlobalSettings footerNotesSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");
                                if (footerNotesSetting != null)
                                    enquiryHeader.Footer_Notes = footerNotesSetting.StringValue;
                                // PE_ID is read only after Save, and that value links the supplier
                                // record and the detail created below.
                                enquiryHeader.Save();
                                peId = enquiryHeader.PE_ID;
                                // A supplier link is written only when a supplier id was parsed.
                                // Contact_No comes from the company's Main_Contact only if the
                                // company is found in this row's session.
                                if (supplierId != 0)
                                {
                                    tblPurchaseEnquirySuppliers purchaseEnquirySuppliers = new tblPurchaseEnquirySuppliers();
                                    purchaseEnquirySuppliers.PE_ID = peId;
                                    purchaseEnquirySuppliers.Company = supplierId;
                                    tblCompanies supplierCompany = session.GetObjectByKey<tblCompanies>(supplierId);
                                    if (supplierCompany != null)
                                        purchaseEnquirySuppliers.Contact_No = supplierCompany.Main_Contact;
                                    purchaseEnquirySuppliers.Save();
                                }
                            }
                            else
                                peId = frmSelectPurchaseEnquiry.selection;
                            // Reached only when the header created above reported a PE_ID of 0,
                            // because a dialog selection other than -1 is already nonzero. A
                            // header is then built the same way and its PE_ID is taken instead.
                            if (peId == 0)
                            {
                                tblPurchaseEnquiryHeaders enquiryHeader = new tblPurchaseEnquiryHeaders();
                                enquiryHeader.PE_Date = DateTime.Now.Date;
                                enquiryHeader.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                //Header notes
                                tblGlobalSettings headerNotesSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");
                                if (headerNotesSetting != null)
                                    enquiryHeader.Header_Notes = headerNotesSetting.StringValue;
                                //Footer Notes
                                tblGlobalSettings footerNotesSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");
                                if (footerNotesSetting != null)
                                    enquiryHeader.Footer_Notes = footerNotesSetting.StringValue;
                                enquiryHeader.Save();
                                peId = enquiryHeader.PE_ID;
                                if (supplierId != 0)
                                {
                                    tblPurchaseEnquirySuppliers purchaseEnquirySuppliers = new tblPurchaseEnquirySuppliers();
                                    purchaseEnquirySuppliers.PE_ID = peId;
                                    purchaseEnquirySuppliers.Company = supplierId;
                                    tblCompanies supplierCompany = session.GetObjectByKey<tblCompanies>(supplierId);
                                    if (supplierCompany != null)
                                        purchaseEnquirySuppliers.Contact_No = supplierCompany.Main_Contact;
                                    purchaseEnquirySuppliers.Save();
                                }
                            }
                            // Nothing is written to the enquiry or the row unless a nonzero PE_ID
                            // was obtained.
                            if (peId != 0)
                            {
                                // The next item number is the highest existing Item_No for this
                                // enquiry plus one, found by loading the details in descending
                                // Item_No order and reading the first. For example, items 1, 2 and
                                // 5 give 6, and an enquiry with no details starts at 1.
                                int nextItemNo = 1;
                                using (XPCollection<tblPurchaseEnquiryDetails> collection = new XPCollection<tblPurchaseEnquiryDetails>(session))
                                {
                                    // The criteria string is built from the integer peId, so only
                                    // a number is concatenated into it.
                                    collection.CriteriaString = "PE_ID = " + peId.ToString();
                                    collection.Sorting.Add(new SortProperty("Item_No", DevExpress.Xpo.DB.SortingDirection.Descending));
                                    collection.Load();
                                    if (collection.Count > 0)
                                        nextItemNo = collection[0].Item_No + 1;
                                }
                                tblPurchaseEnquiryDetails purchaseEnquiryDetails = new tblPurchaseEnquiryDetails();
                                purchaseEnquiryDetails.PE_ID = peId;
                                purchaseEnquiryDetails.Item_No = nextItemNo;
                                // When a cell holds DBNull, ToString gives an empty string, so an
                                // empty value is stored rather than the assignment being skipped.
                                if (row["Description"] != null)
                                    purchaseEnquiryDetails.Description = row["Description"].ToString();
                                if (row["Req_Product_Code"] != null)
                                    purchaseEnquiryDetails.Product_Code = row["Req_Product_Code"].ToString();
                                if (row["Issue_Level"] != null)
                                    purchaseEnquiryDetails.Issue_Level = row["Issue_Level"].ToString();
                                if (row["Notes"] != null)
                                    purchaseEnquiryDetails.Internal_Notes = row["Notes"].ToString();
                                if (row["External_Notes"] != null)
                                    purchaseEnquiryDetails.External_Notes = row["External_Notes"].ToString();
                                int lineRowId = 0;
                                int.TryParse(row["ID"].ToString(), out lineRowId);
                                purchaseEnquiryDetails.Estimation_BOM_ID = 0;
                                bool cofCRequired = false;
                                bool cofARequired = false;
                                bool testingRequired = false;
                                // bool.TryParse accepts "True" or "False" text in any case. An
                                // empty or DBNull cell fails to parse and leaves the flag false.
                                bool.TryParse(row["CofC"].ToString(), out cofCRequired);
                                bool.TryParse(row["CofA"].ToString(), out cofARequired);
                                bool.TryParse(row["Testing"].ToString(), out testingRequired);
                                purchaseEnquiryDetails.C_of_C_Required = cofCRequired;
                                purchaseEnquiryDetails.C_of_A_Required = cofARequired;
                                purchaseEnquiryDetails.Testing_Required = testingRequired;
                                purchaseEnquiryDetails.Save();
                                // One batch enquiry is written per detail, linked through the
                                // Detail_ID read after the detail's Save.
                                tblPurchaseEnquiryBatchEnquiries enquiryBatchEnquiries = new tblPurchaseEnquiryBatchEnquiries();
                                enquiryBatchEnquiries.PE_Detail_ID = purchaseEnquiryDetails.Detail_ID;
                                double qtyPerUnit = 0.0;
                                double.TryParse(row["Req_Product_Qty"].ToString(), out qtyPerUnit);
                                double buildQty = 0.0;
                                double.TryParse(this.txtQty.Text, out buildQty);
                                // Batch quantity is the per-unit quantity times the build quantity
                                // in txtQty. For example, 2.5 per unit and a txtQty of "40" give
                                // 100, and unparsable text in either gives 0.
                                enquiryBatchEnquiries.Batch_Qty = qtyPerUnit * buildQty;
                                enquiryBatchEnquiries.Save();
                                // PEIN takes the form "enquiry/item", for example "123/6". With
                                // PE_ID also set, saveLineItem then persists the row through its
                                // BOM or Routing saver.
                                row["PEIN"] = peId.ToString() + "/" + purchaseEnquiryDetails.Item_No.ToString();
                                row["PE_ID"] = peId;
                                this.saveLineItem(row);
                            }
                            // Releases this row's session after the enquiry records for the row
                            // have been written.
                            session.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The usage counts are the row counts of the history grids as they are currently loaded,
        /// not fresh queries. After a Yes, the product is deleted, the search list is refreshed and
        /// the form moves to the first record, in that order.
        /// </summary>
        public void deleteProduct()
        {

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Product Usage: " + Environment.NewLine + Environment.NewLine);
            stringBuilder.Append("Quotes: " + this.dgvQuoteHistory.Rows.Count.ToString() + Environment.NewLine);
            stringBuilder.Append("Sales Orders: " + this.dgvSalesOrderHistory.Rows.Count.ToString() + Environment.NewLine);
            stringBuilder.Append("Sales Invoices: " + this.dgvSalesHistory.Rows.Count.ToString() + Environment.NewLine);
            stringBuilder.Append("Purchase Orders: " + this.dgvPurchaseHistory.Rows.Count.ToString() + Environment.NewLine);
            stringBuilder.Append("Production Orders: " + this.dgvProductionOrderHistory.Rows.Count.ToString() + Environment.NewLine + Environment.NewLine);
            stringBuilder.Append("Stock Movement Records: " + this.dgvStockTransactions.Rows.Count.ToString() + Environment.NewLine);
            stringBuilder.Append("Attachments: " + this.dgvQuoteHistory.Rows.Count.ToString() + Environment.NewLine + Environment.NewLine);
            stringBuilder.Append("Are you sure you want to delete this product? All links to this product will be lost!");
            if (MessageBox.Show(stringBuilder.ToString(), "Delete Product?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.currentProduct.Delete();
                this.searchProducts.refreshRecords();
                this.moveFirst();
                MessageBox.Show("Product Deleted!");
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.deleteProduct();
        }
        #region Combi Grid

        /// <summary>
        /// Stamps Date_Routing_Updated with the current time and sets changesMade before checking
        /// the row type, so both happen even when the type is not recognised. A combiCurrentType of
        /// "BOM" or "Routing" goes to the matching saver and returns true; DBNull or any other
        /// value returns false without saving the row.
        /// </summary>
        public bool saveLineItem(DataRow row)
        {
            currentProduct.Date_Routing_Updated = DateTime.Now;
            // The text box shows only the short date, although the product field keeps the full
            // current time.
            txtDateRoutingUpdated.Text = currentProduct.Date_Routing_Updated.ToShortDateString();
            changesMade = true;
            if (row["combiCurrentType"] != DBNull.Value && row["combiCurrentType"].ToString() == "BOM")
            {
                saveBOMLineItem(row);
                return true;
            }
            else if (row["combiCurrentType"] != DBNull.Value && row["combiCurrentType"].ToString() == "Routing")
            {
                saveRoutingLineItem(row);
                return true;
            }
            return false;
        }
        #endregion

        #region Combi Grid



        //- Highlight background cell colour base on work centre 
        //- Always highlight in blue colour the Required Product ID if it’s a Product Data Base (BOM) product
        //- Disabled cell editing for Operation line in the Product Combi grid (Grey-out the cells that can’t be edited).
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The DataRow is fetched once here and is used only for the AE check on the Stage
            // column at the end.
            DataRow combiRow = gridView1.GetDataRow(e.RowHandle);

            // ForeColor is reset on every call, so a colour left over from an earlier rule or row
            // cannot carry into this cell.
            e.Appearance.ForeColor = defaultFontColor;
            // Every cell in a row takes its back colour from the work centre code, and any
            // unlisted code gives white. A DBNull work centre leaves the back colour as it came
            // in.
            if (gridView1.GetRowCellValue(e.RowHandle, this.combiWorkCentre) != DBNull.Value)
            {
                switch (gridView1.GetRowCellValue(e.RowHandle, this.combiWorkCentre).ToString())
                {
                    case "REM":
                        e.Appearance.BackColor = Color.SandyBrown;
                        break;
                    case "MFR":
                        e.Appearance.BackColor = Color.LightSteelBlue;
                        break;
                    case "XS":
                        e.Appearance.BackColor = Color.Khaki;
                        break;
                    case "BOM":
                        e.Appearance.BackColor = Color.DarkTurquoise;
                        break;
                    case "BOP":
                        e.Appearance.BackColor = Color.DeepSkyBlue;
                        break;
                    case "SCP":
                        e.Appearance.BackColor = Color.LightGreen;
                        break;
                    case "SCM":
                        e.Appearance.BackColor = Color.Orchid;
                        break;
                    case "FIM":
                        e.Appearance.BackColor = Color.Peru;
                        break;
                    case "CAR":
                        e.Appearance.BackColor = Color.Plum;
                        break;
                    default:
                        e.Appearance.BackColor = Color.White;
                        break;
                }
            }
            // The required product code is bold. It is blue when the PDB cell reads "True" and red
            // otherwise, which includes null and DBNull values.
            if (e.Column == combiRequiredProductCode)
            {
                object pdbValue = gridView1.GetRowCellValue(e.RowHandle, this.combiPDB);
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

                if (pdbValue != null && pdbValue.ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Red;
                }

            }
            //lock the editing cells when th product is the operation routing
            if (gridView1.GetRowCellValue(e.RowHandle, this.combiRouting).ToString() == "True")
            {
                // On routing rows, the material-only columns are painted read-only, overriding the
                // work-centre back colour and, for the product code, the blue or red text.
                // gridView1_ShowingEditor refuses editing by matching this exact colour, so these
                // colours are what lock the cells.
                if (e.Column == combiRequiredProductCode)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiIssueLevel)
                {
                    e.Appearance.BackColor = readonlyCellColor;
                    e.Appearance.ForeColor = readonlyFontColor;
                }
                if (e.Column == combiQty)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiUOM)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiExternalNotes)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiPEIN)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiSetBatchCost)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiUnitCost)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiCarriage)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiDiscount)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiCC)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiCA)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiTesting)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiDays)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiFiles)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiSupplierName)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }


            }
            else
            {

                //If not routing grey out routing fields
                if (e.Column == combiToolNo)
                {
                    // On material rows, the routing-only columns (tool, program, minutes, hourly
                    // rate and total hours) are painted read-only, which blocks editing in the
                    // same way.
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiProgNo)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiProgMins)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiSetMins)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiRunMins)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiHourlyRate)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
                if (e.Column == combiTotalHours)
                {
                    e.Appearance.BackColor = this.readonlyCellColor;
                    e.Appearance.ForeColor = this.readonlyFontColor;
                }
            }


            //Footnote colour
            if (e.Column == combiStage)
            {

                // This rule runs last, so a row whose AE column reads "True" gets a blue,
                // underlined Stage cell whatever colour the earlier rules chose.
                if (combiRow["AE"].ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Blue;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
                }

            }

        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // supressEditor acts as a one-shot flag: it cancels this one editor opening and is
            // cleared straight away, so the next attempt is not blocked unless the flag is set
            // again.
            e.Cancel = supressEditor;
            supressEditor = false;

            //Not selectable cells

            GridViewInfo viewInfo = (GridViewInfo)gridView1.GetViewInfo();
            // The focused cell's back colour is read from the painted view info, so it reflects
            // the rules in gridView1_RowCellStyle. Changing readonlyCellColor to match a
            // work-centre colour would lock those cells too.
            Color cellbackColour = viewInfo.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.FocusedColumn).Appearance.BackColor;
            if (cellbackColour == readonlyCellColor)
            {
                e.Cancel = true;
                // On the last visible column, focus moves down one row and no editor opens.
                // Otherwise the scan looks right for the first cell not painted read-only; for
                // example, with 10 visible columns and focus on index 3 it checks indexes 4 to 8.
                if (gridView1.FocusedColumn.VisibleIndex == gridView1.VisibleColumns.Count - 1)
                { gridView1.FocusedRowHandle += 1; }
                else
                {

                    for (int i = gridView1.FocusedColumn.VisibleIndex + 1; i < gridView1.VisibleColumns.Count - 1; i++)
                    {
                        Color checkColour = viewInfo.GetGridCellInfo(gridView1.FocusedRowHandle, gridView1.VisibleColumns[i]).Appearance.BackColor;
                        if (checkColour != readonlyCellColor)
                        {
                            gridView1.FocusedColumn = gridView1.VisibleColumns[i];
                            // Calling ShowEditor here raises ShowingEditor again for the new
                            // column, so that cell goes through all of these checks as well.
                            gridView1.ShowEditor();
                            break;
                        }
                    }
                }

            }

            //Files cell

            if (gridView1.FocusedColumn == combiFiles)
            {
                // Files, supplier name and PEIN never open an in-cell editor, whatever their
                // colour. PEIN, for example, is filled by the purchase enquiry button.
                e.Cancel = true;

            }
            //Supplier Name
            if (gridView1.FocusedColumn == combiSupplierName)
            {
                e.Cancel = true;

            }
            //PEIN
            if (gridView1.FocusedColumn == combiPEIN)
            {
                e.Cancel = true;

            }


            //Create an undo entry
            if (!e.Cancel)
            {
                // The caption and old value are recorded only when the editor really opens, so a
                // cancelled attempt keeps the previous editingField and oldEditingValue.
                editingField = gridView1.FocusedColumn.Caption;
                oldEditingValue = gridView1.GetFocusedValue();
            }

        }

        /// <summary>
        /// Double-clicking inside the cell's text editor runs the same handler as double-clicking
        /// the grid.
        /// </summary>
        private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            gridView1_DoubleClick(sender, e);
        }
        #endregion

        #region History
        
        #endregion

        private void dgvSalesOrderHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero comes from the header row, so there is no order to open.
            if (e.RowIndex < 0)
                return;
            frmSalesOrders frmSalesOrders = new frmSalesOrders();
            // The SO_ID cell must convert to an integer. The sales order form opens as a child of
            // this form's MDI parent.
            frmSalesOrders.recordToLoad = Convert.ToInt32(dgvSalesOrderHistory.Rows[e.RowIndex].Cells["SO_ID"].Value);
            frmSalesOrders.MdiParent = MdiParent;
            frmSalesOrders.Show();
        }

        private void dgvProductionOrderHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;

            // For each row bound to a DataRow with InvoiceTo_Type "Contact", the pCustomer_Name
            // cell is overwritten with a formatted contact name built from InvoiceTo_ID. Other
            // rows keep their bound value.
            foreach (DataGridViewRow row in this.dgvProductionOrderHistory.Rows)
            {
                DataRow orderRow = row.DataBoundItem as DataRow;
                if (orderRow != null)
                {
                    if (orderRow["InvoiceTo_Type"].ToString() == "Contact")
                    {
                        row.Cells["pCustomer_Name"].Value = Common.getFormattedContactName(Convert.ToInt32(orderRow["InvoiceTo_ID"]), false, null, "");
                    }
                }
            }
        }

        private void dgvQuoteHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvProductionOrderHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvPurchaseHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvProductionOrderHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click in the PROD_ID column opens the production order routing form at the
            // top left, two pixels narrower than this form. It returns at once, so the sales order
            // check below is not reached.
            if (e.ColumnIndex == dgvProductionOrderHistory.Columns["PROD_ID"].Index && e.RowIndex >= 0)
            {
                NORNEREN.frmPlanning.frmProductionOrderRouting2 os = new NORNEREN.frmPlanning.frmProductionOrderRouting2(Convert.ToInt32(dgvProductionOrderHistory.CurrentRow.Cells["PROD_ID"].Value.ToString()));
                os.MdiParent = this.MdiParent;
                os.Width = this.Width-2;
                os.StartPosition = this.StartPosition;
                os.Left = 8;
                os.Top = 8;
                os.Show();
                return;
            }
            // A double-click in the pSO_ID column opens that sales order, reading the id from the
            // clicked row.
            if (e.ColumnIndex == dgvProductionOrderHistory.Columns[pSO_ID.Name].Index && e.RowIndex >= 0)
            {
                frmSalesOrders frmSalesOrders = new frmSalesOrders();
                frmSalesOrders.recordToLoad = Convert.ToInt32(dgvProductionOrderHistory.Rows[e.RowIndex].Cells[pSO_ID.Name].Value);
                frmSalesOrders.MdiParent = MdiParent;
                frmSalesOrders.Show();
            }
        }

        private void dgvQuoteHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            frmQuotes frmQuotes = new frmQuotes();
            // The direct (int) cast needs the cell to hold a boxed int; any other type throws,
            // whereas Convert.ToInt32 is used in the other handlers.
            frmQuotes.recordToLoad = (int)dgvQuoteHistory.Rows[e.RowIndex].Cells["Quote_ID"].Value;
            frmQuotes.MdiParent = MdiParent;
            frmQuotes.Tag = "";
            frmQuotes.Show();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys add rows only while the grid is editable: Insert always adds a row, and Down
            // adds one only from the last visible row. PostEditor runs first so that a value still
            // in the active editor is committed before the new row takes focus.
            if (gridView1.OptionsBehavior.Editable)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    gridView1.PostEditor();
                    gridView1.AddNewRow();
                }
                if (e.KeyCode == Keys.Down && gridView1.IsLastVisibleRow)
                {
                    gridView1.PostEditor();
                    gridView1.AddNewRow();
                }


            }
        }
    }
}

/*
 * Part of the product form: it loads the current product's sales order, sales invoice, quote,
 * purchase, production and used-in histories into grids, each with its quantity totals. Once each
 * history grid is bound, a handler fills in derived cells such as mark-up, net value, dates and
 * customer or supplier names. Double-clicking history or stock-transaction rows opens the related
 * document form as a child of the same MDI parent. The combi grid costing works row by row through
 * calcCombiTotals and then sums all rows in calcCombiTotalTotals, scaling by the quantity typed in
 * txtQty. The handlers share currentProduct, dtCombi, the XPO collection fields and the
 * changesMade flag, which triggers saveRecord before imports and grid reloads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using Database_Objects;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        #region non-auto-gen

        /// <summary>
        /// Opens the product this one was derived from, if an original code is filled in.
        /// </summary>
        private void btnViewOriginalProduct_Click(object sender, EventArgs e)
        {
            if (txtOriginalProductCode.Text != "")
            {
                // Builds the key as code, "+" and issue, so code ABC at issue 2 loads "ABC+2"; a
                // blank issue still gives "ABC+".
                loadRecord(txtOriginalProductCode.Text + "+" + txtOriginalIssue.Text);
            }
        }

        private void btnAdjustStock_Click(object sender, EventArgs e)
        {
            // The dialog gets the key and the stock level currently held on currentProduct, not
            // the value shown in the text box.
            frmStock.frmAdjustStock adjustStock =
                new frmStock.frmAdjustStock(currentProduct.Product_Key, currentProduct.Amount_In_Stock);
            // The call blocks until the dialog closes, so the reload below only runs once the
            // adjustment is finished.
            adjustStock.ShowDialog();
            adjustStock.Dispose();
            // Reloads the whole record so the stock figure and related data reflect the adjustment
            // just made.
            loadRecord(currentProduct.Product_Key);
        }

        private void frmProducts_KeyUp(object sender, KeyEventArgs e)
        {
            // F12 runs the same search as the search button; null sender and args are passed
            // because btnSearch_Click is only called directly here.
            if (e.KeyCode == Keys.F12)
            {
                btnSearch_Click(null, null);
            }

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string, which then matches only empty columns.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills every history grid for currentProduct, matching on both product code and issue
        /// level, so each issue of a product has its own history. AutoGenerateColumns is turned off
        /// so only the columns set up in the designer are shown.
        /// </summary>
        private void loadHistorys()
        {
            double TotalQty = 0;
            dgvSalesHistory.AutoGenerateColumns = false;
            dgvSalesOrderHistory.AutoGenerateColumns = false;
            dgvQuoteHistory.AutoGenerateColumns = false;
            dgvProductionOrderHistory.AutoGenerateColumns = false;
            dgvUsedIn.AutoGenerateColumns = false;

            // A new session is opened on each call, and all the XPO collections below load through
            // it.
            var loadSession = new Session();
            loadSession.ConnectionString = XpoDefault.ConnectionString;

            DataTable soRows = new DataTable();

            // PRO_ID is the first top-level production order (sub_PRO_Detail_ID null or 0) raised
            // for this order line with the same code and issue, or 0 if there is none. Because TOP
            // 1 has no ORDER BY, the row picked among several is not fixed. The count column
            // counts top-level orders linked to the line by SO_Detail_ID alone.
            Common.fillDataTable(soRows,
                "SELECT tblSalesOrderDetails.*, tblSalesOrderHeaders.*, " +
                "tblCompanies.Company_Name, " +
                "ISNULL((SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE tblProductionOrderHeaders.Product_Code = tblSalesOrderDetails.Product_Code AND tblProductionOrderHeaders.Issue_Level = tblSalesOrderDetails.Issue_Level AND ISNULL(sub_PRO_Detail_ID,0) = 0 AND SO_Detail_ID=tblSalesOrderDetails.Detail_ID),0) as PRO_ID, " +
                "(SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE ISNULL(sub_PRO_Detail_ID,0) = 0 AND SO_Detail_ID=tblSalesOrderDetails.Detail_ID) AS Linked_Pro_By_Product_Code_Count " +
                "FROM tblSalesOrderDetails INNER JOIN tblSalesOrderHeaders " +
                "ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID " +
                "LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID " +
                "WHERE tblSalesOrderDetails.Product_Code = '" + sqlText(currentProduct.Product_Code) + "' " +
                "AND tblSalesOrderDetails.Issue_Level = '" + sqlText(currentProduct.Issue_Level) + "' " +
                "ORDER BY tblSalesOrderHeaders.SO_ID ASC");
            dgvSalesOrderHistory.DataSource = soRows;

            txtSalesOrderHistoryTotal.Text = "";
            TotalQty = 0;
            // For contact customers the joined Company_Name is replaced by the formatted contact
            // name, since the join only finds companies. Qty is summed over all lines, e.g. 3 and
            // 4.5 give "7.50".
            foreach (DataRow invRow in soRows.Rows)
            {
                if (invRow["InvoiceTo_Type"].ToString() == "Contact")
                {
                    invRow["Company_Name"] = Communications.getFormattedContactNameFromDatatable((int)invRow["InvoiceTo_ID"], bShowRegNo: false);
                }
                TotalQty = TotalQty + Convert.ToDouble(invRow["Qty"]);
            }
            txtSalesOrderHistoryTotal.Text = TotalQty.ToString("N2");

            // Invoice lines are fetched the same way but without the production order columns or
            // any ORDER BY.
            DataTable rows = new DataTable();
            Common.fillDataTable(rows,
                "SELECT tblSalesInvoiceDetails.*, tblSalesInvoiceHeaders.*, tblCompanies.Company_Name FROM tblSalesInvoiceDetails " +
                "INNER JOIN tblSalesInvoiceHeaders ON tblSalesInvoiceDetails.SI_ID = tblSalesInvoiceHeaders.SI_ID " +
                "LEFT JOIN tblCompanies ON tblSalesInvoiceHeaders.InvoiceTo_ID = tblCompanies.Company_ID " +
                "WHERE tblSalesInvoiceDetails.Product_Code = '" + sqlText(currentProduct.Product_Code) + "' AND tblSalesInvoiceDetails.Issue_Level = '" + sqlText(currentProduct.Issue_Level) + "'");
            dgvSalesHistory.DataSource = rows;

            txtSalesInvoiceTotal.Text = "";
            TotalQty = 0;
            // Same name substitution and quantity total as for sales orders, this time over
            // invoice lines.
            foreach (DataRow invRow in rows.Rows)
            {
                if (invRow["InvoiceTo_Type"].ToString() == "Contact")
                {
                    invRow["Company_Name"] = Communications.getFormattedContactNameFromDatatable((int)invRow["InvoiceTo_ID"], bShowRegNo: false);
                }
                TotalQty = TotalQty + Convert.ToDouble(invRow["Qty"]);
            }
            txtSalesInvoiceTotal.Text = TotalQty.ToString("N2");

            // Quote lines load through XPO with parameterised criteria instead of a concatenated
            // SQL string.
            quotes = new XPCollection<tblQuoteDetails>(loadSession);
            quotes.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", currentProduct.Product_Code, currentProduct.Issue_Level);
            quotes.Load();
            dgvQuoteHistory.DataSource = quotes;


            purchase = new XPCollection<tblPurchaseOrderDetails>(loadSession);
            // Purchase lines are matched by putting the product code into their Product_ID field,
            // together with the issue level.
            purchase.Criteria = CriteriaOperator.Parse("Product_ID = ? AND Issue_Level = ?", currentProduct.Product_Code, currentProduct.Issue_Level);
            purchase.Load();
            dgvPurchaseHistory.DataSource = purchase;


            productionOrders = new XPCollection<tblProductionOrderHeaders>(loadSession);
            // Only orders not yet complete are listed: a null Complete counts as 0, so only rows
            // with Complete = 1 are left out. Newest orders (highest PRO_ID) come first.
            productionOrders.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ? AND ISNULL(Complete,0) <> 1", currentProduct.Product_Code, currentProduct.Issue_Level);
            productionOrders.Sorting.Add(new SortProperty("PRO_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
            productionOrders.Load();
            dgvProductionOrderHistory.DataSource = productionOrders;



            // Lists production orders that use this product as a routing BOM component. Qty is the
            // per-unit requirement multiplied by the order's manufacture quantity, e.g. 2 per unit
            // × 50 gives 100. If the query throws, dgvUsedIn keeps whatever it was bound to
            // before.
            try
            {
                DataTable BOMTable = new DataTable();
                Common.fillDataTable(BOMTable,
                    "SELECT tblProductionOrderRoutingBOMs.PRO_ID, " +
                    "tblProductionOrderHeaders.SO_ID, " +
                    "tblProductionOrderRoutingBOMs.Work_Center_ID, " +
                    "(tblProductionOrderRoutingBOMs.Req_Product_Qty * tblProductionOrderHeaders.Man_Qty) as Qty, " +
                    "Req_Product_Description as Stage_Description, " +
                    "tblProductionOrderHeaders.Non_Productive_Description as Description " +
                    "FROM tblProductionOrderRoutingBOMs INNER JOIN tblProductionOrderHeaders ON " +
                    "tblProductionOrderRoutingBOMs.PRO_ID = tblProductionOrderHeaders.PRO_ID " +
                    "WHERE tblProductionOrderRoutingBOMs.Req_Product_Code = '" + sqlText(currentProduct.Product_Code) + "' AND " +
                    "tblProductionOrderRoutingBOMs.Issue_Level = '" + sqlText(currentProduct.Issue_Level) + "' " +
                    "ORDER BY tblProductionOrderRoutingBOMs.PRO_ID DESC");
                dgvUsedIn.DataSource = BOMTable;
            }
            catch { }

            // Completed orders are kept apart from the open list above, and they alone feed the
            // two production totals.
            productionOrderHistory = new XPCollection<tblProductionOrderHeaders>(loadSession);
            productionOrderHistory.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ? AND Complete = 1", currentProduct.Product_Code, currentProduct.Issue_Level);
            productionOrderHistory.Load();
            dgvProductionHistory.DataSource = productionOrderHistory;
            txtProductionOrdersTotal.Text = "";
            TotalQty = 0;
            double TotalManQty = 0;
            // Adds up the quantity completed and the quantity to manufacture separately, e.g.
            // orders of 10/12 and 5/5 give 15.00 and 17.00.
            foreach (tblProductionOrderHeaders dRow in productionOrderHistory)
            {
                TotalQty += Convert.ToDouble(dRow.Qty_Complete);
                TotalManQty += Convert.ToDouble(dRow.Man_Qty);
            }
            txtProductionOrdersTotal.Text = TotalQty.ToString("N2");
            txtProductionOrderManTotal.Text = TotalManQty.ToString("N2");
        }


        private void btnLookupSalesNominalID_Click(object sender, EventArgs e)
        {
            // The "PS" argument is passed to the nominal picker as it stands; the purchase lookup
            // below passes an empty string.
            frmNominalAccounts frmNominals = new frmNominalAccounts("PS");
            frmNominals.ShowDialog();
            // An empty nominalID means nothing was picked, so the fields and changesMade are left
            // untouched.
            if (frmNominals.nominalID != "")
            {
                txtSalesNominalID.Text = frmNominals.nominalID;
                txtSalesNominalDescription.Text = frmNominals.description;
                changesMade = true;
            }
        }

        private void btnLookupPurchaseNominalID_Click(object sender, EventArgs e)
        {
            // Same as the sales lookup but with an empty argument to the picker, filling the
            // purchase nominal fields.
            frmNominalAccounts frmNominals = new frmNominalAccounts("");
            frmNominals.ShowDialog();
            if (frmNominals.nominalID != "")
            {
                txtPurchaseNominalID.Text = frmNominals.nominalID;
                txtPurchaseNominalDescription.Text = frmNominals.description;
                changesMade = true;
            }
        }

        /// <summary>
        /// Double-clicks on the header row have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvStockTransactions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Clicks on the Sending_Object_ID column open the source document, chosen by
            // Sending_Object_Type. A type that none of the checks match does nothing.
            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "SalesInvoice")
            {
                var previewReprint = new frmPreviewReprintInvoices();
                previewReprint.recordToLoad = Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_ID"].Value);
                previewReprint.MdiParent = MdiParent;
                previewReprint.Show();
            }
            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "SalesOrder")
            {
                var frmSalesOrder = new frmSalesOrders();
                frmSalesOrder.recordToLoad = Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_ID"].Value);
                frmSalesOrder.MdiParent = MdiParent;
                frmSalesOrder.Show();
            }
            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                (dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "PurchaseOrderDelivery" ||
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "PurchaseOrderRequiredDelivery"))
            {
                // For purchase order deliveries the form is opened on Sending_Object_Parent_ID,
                // not on the delivery's own ID.
                var frmPurchaseOrder = new frmPurchasingPlaceReceiveCost();
                frmPurchaseOrder.recordToLoad = Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Parent_ID"].Value);
                frmPurchaseOrder.MdiParent = MdiParent;
                frmPurchaseOrder.Show();
            }
            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "PurchaseOrder")
            {
                // Plain purchase order transactions also open on the parent ID, in the same form
                // as deliveries.
                var frmPurchaseOrder = new frmPurchasingPlaceReceiveCost();
                frmPurchaseOrder.recordToLoad = Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Parent_ID"].Value);
                frmPurchaseOrder.MdiParent = MdiParent;
                frmPurchaseOrder.Show();
            }
            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "ProductionOrder")
            {
                // The three production order types (plain, XS and MFR) all open the same routing
                // form on Sending_Object_ID.
                var routing = new frmPlanning.frmProductionOrderRouting2(
                    Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_ID"].Value));
                routing.MdiParent = MdiParent;
                routing.Show();

            }

            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "ProductionOrderXS")
            {
                var routing = new frmPlanning.frmProductionOrderRouting2(
                    Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_ID"].Value));
                routing.MdiParent = MdiParent;
                routing.Show();

            }

            if (e.ColumnIndex == dgvStockTransactions.Columns["Sending_Object_ID"].Index &&
                dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_Type"].Value.ToString() == "ProductionOrderMFR")
            {
                var routing = new frmPlanning.frmProductionOrderRouting2(
                    Convert.ToInt32(dgvStockTransactions.Rows[e.RowIndex].Cells["Sending_Object_ID"].Value));
                routing.MdiParent = MdiParent;
                routing.Show();

            }

            // The note editor reads its transaction ID from CurrentRow, not from e.RowIndex. The
            // grid is reloaded afterwards so the edited note shows.
            if (e.ColumnIndex == dgvStockTransactions.Columns["Notes2"].Index)
            {
                frmStock.frmEditStockTransactionNotes editNote = new frmStock.frmEditStockTransactionNotes(Convert.ToInt32(dgvStockTransactions.CurrentRow.Cells["Transaction_ID"].Value.ToString()));
                editNote.ShowDialog();
                loadStockTransactions();
            }

            // This column's name comes from the Transaction_Allocations column object, not a
            // string literal. The allocation details dialog is modal, and the grid is not reloaded
            // afterwards.
            if (e.ColumnIndex == dgvStockTransactions.Columns[Transaction_Allocations.Name].Index)
            {
                frmStock.frmAllocationDetails allocationDetails = new frmStock.frmAllocationDetails(Convert.ToInt32(dgvStockTransactions.CurrentRow.Cells["Transaction_ID"].Value.ToString()));
                allocationDetails.ShowDialog();
            }
        }


        private void btnSearchTop_Click(object sender, EventArgs e)
        {
            // Second search button that forwards to the main search handler.
            btnSearch_Click(sender, e);
        }

        private void dgvPurchaseHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The PO_ID comes from CurrentRow, which the double-click has already made the clicked
            // row.
            var po = new frmPurchasingPlaceReceiveCost();
            po.recordToLoad = Convert.ToInt32(dgvPurchaseHistory.CurrentRow.Cells["PO_ID"].Value);
            po.MdiParent = MdiParent;
            po.Show();
        }

        private void dgvSalesHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            var isIn = new frmPreviewReprintInvoices();
            // Opens the invoice preview/reprint form on the clicked line's SI_ID.
            isIn.recordToLoad = Convert.ToInt32(dgvSalesHistory.Rows[e.RowIndex].Cells["SI_ID"].Value);
            isIn.MdiParent = MdiParent;
            isIn.Show();
        }

        /// <summary>
        /// Runs after each rebind of the quote grid and fills the unbound cells row by row. Mark-up
        /// is the percentage above base price, e.g. unit 12 and base 10 give 20.
        /// </summary>
        private void dgvQuoteHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var loadSession = new Session();
            loadSession.ConnectionString = XpoDefault.ConnectionString;

            foreach (DataGridViewRow row in dgvQuoteHistory.Rows)
            {
                double unitPrice = Convert.ToDouble(row.Cells["qUnit_Price"].Value);
                double basePrice = Convert.ToDouble(row.Cells["qBase_Price"].Value);
                row.Cells["q_Mark_Up"].Value = Math.Round(((unitPrice - basePrice) / basePrice) * 100, 2);

                // Passing true to GetObjectByKey makes XPO read the header from the database
                // instead of its cache. The header comes from the default session, while contacts
                // come from the local session.
                var quote = Session.DefaultSession.GetObjectByKey<tblQuoteHeaders>(Convert.ToInt32(row.Cells["Quote_ID"].Value), true);
                if (quote != null)
                {
                    row.Cells["Quote_Date"].Value = quote.Quote_Date.Date;
                    // Company quotes show the company name and contact quotes show the formatted
                    // contact name. Any other QuoteTo_Type leaves the customer cell unchanged.
                    if (quote.QuoteTo_Type == "Company")
                    {
                        var company = Session.DefaultSession.GetObjectByKey<tblCompanies>(quote.QuoteTo_ID, true);
                        if (company != null)
                        {
                            row.Cells["qCustomer_Name"].Value = company.Company_Name;
                        }
                    }
                    if (quote.QuoteTo_Type == "Contact")
                    {
                        var contact = loadSession.GetObjectByKey<tblContacts>(quote.QuoteTo_ID, true);
                        if (contact != null)
                        {
                            row.Cells["qCustomer_Name"].Value = Common.getFormattedContactName(contact.Contact_ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the mark-up percentage for each invoice line using the same formula as the quote
        /// grid.
        /// </summary>
        private void dgvSalesHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var loadSession = new Session();
            loadSession.ConnectionString = XpoDefault.ConnectionString;
            foreach (DataGridViewRow row in dgvSalesHistory.Rows)
            {
                double unitPrice = Convert.ToDouble(row.Cells["Unit_Price"].Value);
                double basePrice = Convert.ToDouble(row.Cells["Base_Price"].Value);
                row.Cells["SI_Mark_Up"].Value = Math.Round(((unitPrice - basePrice) / basePrice) * 100, 2);

                // Rows are only rewritten when bound to a DataRow, which is what the DataTable
                // built in loadHistorys supplies. Contact customers get their formatted name in
                // the grid cell.
                var dataRow = row.DataBoundItem as DataRow;

                if (dataRow != null && dataRow["InvoiceTo_Type"].ToString() == "Contact")
                {
                    row.Cells["Customer_Name"].Value = Common.getFormattedContactName(Convert.ToInt32(dataRow["InvoiceTo_ID"]));
                }
            }
        }

        /// <summary>
        /// Runs after the purchase grid binds. Net value is price per UOM × order quantity rounded
        /// to 4 places, e.g. 2.5 × 4 gives 10.
        /// </summary>
        private void dgvPurchaseHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dgvPurchaseHistory.Rows)
            {
                double poNet = Math.Round(Convert.ToDouble(row.Cells["Order_Price_Per_UOM"].Value) *
                                   Convert.ToDouble(row.Cells["Order_Qty"].Value), 4);
                row.Cells["PO_Net"].Value = poNet;
                // The order header is read fresh from the database for its date. The supplier
                // lookup below has no reload flag, so it may come from the session cache.
                var purchaseOrder = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderHeaders>(Convert.ToInt32(row.Cells["PO_ID"].Value), true);
                if (purchaseOrder != null)
                {
                    row.Cells["PO_Date"].Value = purchaseOrder.Purchase_Order_Date.Date;
                    var supplier = Session.DefaultSession.GetObjectByKey<tblCompanies>(purchaseOrder.Company_No);
                    if (supplier != null)
                    {
                        row.Cells["PO_Supplier"].Value = supplier.Company_Name;
                    }
                }
            }
        }

        /// <summary>
        /// Unsaved edits are saved first so the import tool works on the stored record. The combi
        /// grid is then reloaded so imported rows show up.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            frmImport.frmImportTool importer = new frmImport.frmImportTool(Name, currentProduct.Product_Key, false);
            importer.ShowDialog();

            frmStock.ProductsCombiGridFunctions.loadRecords(dtCombi, currentProduct.Product_Key, combiWorkCentres);
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            // Recalculates only when there is a quantity and the combi panel is on screen. Every
            // row is recosted because all totals scale with the quantity.
            if (txtQty.Text != "" && pnlMiddle2.Visible)
            {
                foreach (DataRow row in dtCombi.Rows)
                {
                    calcCombiTotals(row);
                    calcCombiTotalTotals();
                }
            }
        }

        /// <summary>
        /// Only BOM rows with a component code get a file count. The attachments are looked up by
        /// the component's code and issue, and a count of zero is written as "0".
        /// </summary>
        private void getCombiGridAttachmentsCount(DataRow row)
        {
            if (row["combiCurrentType"].ToString() == "BOM" && row["Req_Product_Code"] != DBNull.Value && row["Req_Product_Code"].ToString() != "")
            {
                int attachmentsCount = Common.getProductsAttachmentsCount(row["Req_Product_Code"].ToString(), row["Issue_Level"].ToString());
                if (attachmentsCount != 0)
                {
                    row["combiFiles"] = attachmentsCount.ToString() ?? "";
                }
                else
                {
                    row["combiFiles"] = "0";
                }
            }
        }

        /// <summary>
        /// Costs one combi row for the quantity in txtQty, with any unparsable field counting as 0.
        /// Rows not flagged as Routing are costed as materials and routing rows as machine time.
        /// Both write Total_Cost and then refresh the overall totals.
        /// </summary>
        private void calcCombiTotals(DataRow row)
        {
            if (row["Routing"] == DBNull.Value || !Convert.ToBoolean(row["Routing"]))
            {
                if (row["Cost_Price"] != DBNull.Value && row["Req_Product_Qty"] != DBNull.Value)
                {
                    double subTotal1 = 0;
                    double markUpCost = 0;
                    double setBatchCost = 0;
                    double carriagePrice = 0;
                    double qty = 0;
                    double markUp = 0;

                    // Despite its name, markUpCost holds the required quantity per unit, and
                    // subTotal1 starts as the unit cost price.
                    double.TryParse(txtQty.Text, out qty);
                    double.TryParse(row["Req_Product_Qty"].ToString(), out markUpCost);
                    double.TryParse(row["Carriage_Price"].ToString(), out carriagePrice);
                    double.TryParse(row["Set_Batch_Cost"].ToString(), out setBatchCost);
                    double.TryParse(row["Cost_Price"].ToString(), out subTotal1);
                    double.TryParse(row["Percent_Mark_Up"].ToString(), out markUp);

                    // For length-based units, Total_Size is the component length times the
                    // quantity, e.g. 1.2 × 5 gives 6.
                    if (row[UOM_Length.FieldName] != DBNull.Value && Convert.ToDouble(row[UOM_Length.FieldName]) > 0)
                    {
                        double reqQty = 0;
                        double.TryParse(row[RO_Qty.FieldName].ToString(), out reqQty);
                        double materialLength = 0;
                        double.TryParse(row[Component_Length.FieldName].ToString(), out materialLength);
                        row["Total_Size"] = materialLength * qty;
                    }

                    // Marked-up material cost for the full quantity, plus the marked-up set batch
                    // cost, plus carriage. For example, cost 10, required 2, mark-up 20, quantity
                    // 5, set batch 30 and carriage 4 give (20 + 4) × 5 + 30 + 6 + 4 = 160.
                    subTotal1 = ((subTotal1 * markUpCost) + ((subTotal1 / 100) * markUp * markUpCost)) * qty + setBatchCost + ((setBatchCost / 100) * markUp) + carriagePrice;
                    row["Total_Cost"] = subTotal1;
                }
            }
            else
            {
                //String to double
                double subTotal = 0;
                double progMins = 0;
                double setMins = 0;
                double runMins = 0;
                double costPerHour = 0;
                double qty = 0;

                double.TryParse(txtQty.Text, out qty);
                double.TryParse(row["Hourly_Rate"].ToString(), out costPerHour);

                // Turns the hourly rate into a cost per minute, since every time field on the row
                // is in minutes.
                costPerHour = costPerHour / 60;

                double.TryParse(row["Prog_Minutes"].ToString(), out progMins);
                double.TryParse(row["Set_Minutes"].ToString(), out setMins);
                double.TryParse(row["Run_Minutes"].ToString(), out runMins);

                // Programming and setting time is charged once and run time per unit. At 60 per
                // hour with prog 10, set 20, run 3 and quantity 5, the cost is 30 + 15 = 45.
                subTotal = ((progMins + setMins) * costPerHour) + ((runMins * costPerHour) * qty);

                // The same minutes expressed as hours: (10 + 20 + 15) / 60 = 0.75, rounded to 2
                // places.
                double totalTime = ((progMins + setMins + (runMins * qty)) / 60);
                row["Total_Hours"] = Math.Round(totalTime, 2);
                row["Total_Cost"] = subTotal;
            }

            calcCombiTotalTotals();
        }

        /// <summary>
        /// Adds up each column over every row of dtCombi, skipping DBNull values. Only Total_Cost
        /// and Total_Hours depend on the quantity; the minutes, set batch, carriage and unit cost
        /// columns are plain per-row sums.
        /// </summary>
        private void calcCombiTotalTotals(bool fromEndEdit = false)
        {
            double total = 0;
            double progCost = 0;
            double setCost = 0;
            double runCost = 0;
            double totalHours = 0;
            double setBatchTotal = 0;
            double carriageTotal = 0;
            double costTotal = 0;
            double qty = 0;

            double.TryParse(txtQty.Text, out qty);

            foreach (DataRow row in dtCombi.Rows)
            {
                if (row["Total_Cost"] != DBNull.Value)
                {
                    total += Convert.ToDouble(row["Total_Cost"]);
                }
                if (row["Prog_Minutes"] != DBNull.Value)
                {
                    progCost += Convert.ToDouble(row["Prog_Minutes"]);
                }
                if (row["Set_Minutes"] != DBNull.Value)
                {
                    setCost += Convert.ToDouble(row["Set_Minutes"]);
                }
                if (row["Run_Minutes"] != DBNull.Value)
                {
                    runCost += Convert.ToDouble(row["Run_Minutes"]);
                }
                if (row["Total_Hours"] != DBNull.Value)
                {
                    totalHours += Convert.ToDouble(row["Total_Hours"]);
                }
                if (row["Set_Batch_Cost"] != DBNull.Value)
                {
                    setBatchTotal += Convert.ToDouble(row["Set_Batch_Cost"]);
                }
                if (row["Carriage_Price"] != DBNull.Value)
                {
                    carriageTotal += Convert.ToDouble(row["Carriage_Price"]);
                }
                if (row["Cost_Price"] != DBNull.Value)
                {
                    costTotal += Convert.ToDouble(row["Cost_Price"]);
                }
            }

            txtCombiTotal.Text = total.ToString("N2");
            txtCombiProgMinsTotal.Text = progCost.ToString("N2");
            txtCombiRunMinsTotal.Text = runCost.ToString("N2");
            txtCombiSetMinsTotal.Text = setCost.ToString("N2");
            txtCombiTotalHoursTotal.Text = totalHours.ToString("N2");
            txtCombiSetBatchTotal.Text = setBatchTotal.ToString("N2");
            txtCombiCariageTotal.Text = carriageTotal.ToString("N2");
            txtCombiUnitCostTotal.Text = costTotal.ToString("N2");

            // Only when the quantity is exactly 1 and the call comes from an end-edit does the
            // combined total become the product cost price. The user is then asked whether it
            // should also become the sales price.
            if (qty == 1 & fromEndEdit)
            {
                txtCostPrice.Text = total.ToString("N2");
                if (MessageBox.Show("Update Product Sales Price?", "Update Sales Price?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    txtSalesPrice.Text = total.ToString("N2");
                }
                changesMade = true;
            }

            // Per-unit cost is the total divided by the quantity, e.g. 160 / 5 gives 32.00. A
            // quantity of 0 or unparsable text shows 0.
            txtTotal.Text = (qty != 0 ? total / qty : 0).ToString("N2");
        }

        /// <summary>
        /// Saves pending changes before reloading the combi data. The reload happens only when the
        /// manufacture process tab is present and the combi panel is visible.
        /// </summary>
        private void dgvCombiGrid_VisibleChanged(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (tabControl1.TabPages.Contains(tpManufactureProcess) && pnlMiddle2.Visible)
            {
                try
                {
                    // A failed load or recalculation is shown in a message box, and the totals
                    // below are still recomputed from whatever dtCombi holds.
                    frmStock.ProductsCombiGridFunctions.loadRecords(dtCombi, currentProduct.Product_Key, combiWorkCentres);
                    foreach (DataRow row in dtCombi.Rows)
                    {
                        calcCombiTotals(row);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                calcCombiTotalTotals();
            }
        }

        private void btnRaiseProductionOrder_Click(object sender, EventArgs e)
        {
            // Raising a production order is only offered for products marked as internally
            // manufactured. The current in-stock figure is read from its text box.
            if (cbInternalManufacture.Checked)
            {
                frmStock.frmProduceStock produceStock = new frmStock.frmProduceStock(currentProduct.Product_Key, Convert.ToDouble(txtInStock.Text));
                produceStock.ShowDialog();
                // Reloads stock transactions so any stock produced by the dialog is listed.
                loadStockTransactions();
            }
            else
            {
                MessageBox.Show("Product is not of type 'Internal Manufacture', production order cannot be raised!");
            }
        }

        private void dgvSalesOrderHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DrawingControl.SuspendDrawing(dgvSalesHistory);

            foreach (DataGridViewRow row in dgvSalesOrderHistory.Rows)
            {
                DataRow dataRow = row.DataBoundItem as DataRow;
                // Company customers keep their bound name. Contact and Personel types get a
                // formatted name looked up by InvoiceTo_ID, and any other type is left as bound.
                if (dataRow != null && dataRow["InvoiceTo_Type"].ToString() != "Company")
                {
                    if (dataRow["InvoiceTo_Type"].ToString() == "Contact")
                    {
                        row.Cells["soCustomer"].Value =
                            Common.getFormattedContactName(Convert.ToInt32(dataRow["InvoiceTo_ID"]));
                    }
                    else if (dataRow["InvoiceTo_Type"].ToString() == "Personel")
                    {
                        row.Cells["soCustomer"].Value =
                            Common.getFormattedPersonnelName(Convert.ToInt32(dataRow["InvoiceTo_ID"]));
                    }
                }
            }

            DrawingControl.ResumeDrawing(dgvSalesHistory);
        }
        #endregion non-auto-gen

        private void txtSalesPrice_Leave(object sender, EventArgs e)
        {
            Common.formatTextToFourDP(txtSalesPrice.Text);
        }

        private void txtCostPrice_Leave(object sender, EventArgs e)
        {
            Common.formatTextToFourDP(txtCostPrice.Text);
        }

        private void txtAveragePrice_Leave(object sender, EventArgs e)
        {
            Common.formatTextToFourDP(txtAveragePrice.Text);
        }

        private void txtBestPrice_Leave(object sender, EventArgs e)
        {
            Common.formatTextToFourDP(txtBestPrice.Text);
        }
    }
}

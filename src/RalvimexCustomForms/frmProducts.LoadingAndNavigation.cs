/*
 * Loads a product into the form, rebuilds its stock-transaction history with running totals, and
 * moves between products through a search form that supplies the next key. loadRecord opens a
 * fresh XPO session and fills every control from the tblProducts object. It refreshes on-order and
 * in-production figures from Stock_Engine, then sets currentProduct and calls
 * loadStockTransactions, which reads currentProduct and may write Amount_In_Stock back. The
 * navigation methods, search, new record, attachments, clone and close first call saveRecord when
 * changesMade is set. getCalculatedSubProductBOMUnitPrice costs a product from its routing stages
 * and bill of materials, recursing into manufactured components, and the clone handler copies a
 * product with its BOM and routing rows under a new key.
 */
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.frmStock;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// ID is a product key of the form code+"+"+issue level, the same pattern the clone handler
        /// builds. When no product matches, the controls keep their previous values; only the
        /// attachment button is refreshed and changesMade is cleared. Any exception is shown in a
        /// message box and also clears the flag, so a failed load doesn't trigger a save on the
        /// next move.
        /// </summary>
        private void loadRecord(string ID)
        {
            try
            {

                // Each load replaces productsSession with a new session, so objects from the
                // previous product aren't reused. Passing true to GetObjectByKey makes XPO read
                // the row from the database rather than from the session cache.
                productsSession = new DevExpress.Xpo.Session();
                productsSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                Database_Objects.tblProducts p = productsSession.GetObjectByKey<Database_Objects.tblProducts>(ID, true);
                if (p != null)
                {
                    this.Text = "Stock - Products - " + p.Product_Code + " - " + p.Full_Description;
                    txtProductCodeTop.Text = p.Product_Code;
                    txtIssueLevelTop.Text = p.Issue_Level;
                    txtProductCode.Text = p.Product_Code;
                    // Code and issue level together form the key, so they are locked for an
                    // existing record; startNewRecord unlocks them again.
                    txtProductCode.ReadOnly = true;
                    txtFullDescription.Text = p.Full_Description;
                    txtIssueNo.Text = p.Issue_Level;
                    txtIssueNo.ReadOnly = true;
                    txtBarcodeNo.Text = p.Barcode;
                    txtNotes.Text = p.Notes;
                    txtOriginalProductCode.Text = p.Original_Product_Code;
                    txtOriginalIssue.Text = p.Original_Product_Issue_Level;
                    txtEOQ.Text = p.Economic_Order_Qty.ToString();
                    txtEMQ.Text = p.Economic_Manufacture_Qty.ToString();
                    txtReOrderLevel.Text = p.Replenish_Stock_Level_Qty.ToString();
                    txtBrand.Text = p.Brand;
                    cbInternalManufacture.Checked = p.Internal_Manufacture;
                    cbObsolete.Checked = p.Obsolete;
                    cbComponent.Checked = p.Is_Component;
                    cbMasterRouting.Checked = p.Master_Routing;
                    cbTopLevelAssembly.Checked = p.TLA;
                    cbLockStock.Checked = p.Lock_Stock_Rebuilding;
                    cbFinacialPlanProduct.Checked = p.Financial_Plan_Product;
                    cmbProductType.Text = p.Product_Type;
                    cbIndividual_Stock_Transactions.Checked = p.Individual_Stock_Transactions;
                    txtSalesPrice.Text = p.Sales_Price.ToString();
                    txtSalesNominalID.Text = p.Sales_Nominal_Code;
                    // The nominal description is looked up only when a sales nominal code is set;
                    // a null or empty code blanks the description box.
                    if (p.Sales_Nominal_Code != null && p.Sales_Nominal_Code != "")
                    {
                        Database_Objects.tblNominalAccounts na = productsSession.GetObjectByKey<Database_Objects.tblNominalAccounts>(p.Sales_Nominal_Code);
                        if (na != null)
                        {
                            txtSalesNominalDescription.Text = na.Description;
                        }
                    }
                    else
                    {
                        txtSalesNominalDescription.Text = "";
                    }
                    txtSalesUOM.Text = p.Sales_UOM;
                    txtDefaultMarkup.Text = p.Default_Markup.ToString();
                    txtCostPrice.Text = p.Last_Cost_Price.ToString();
                    txtAveragePrice.Text = p.Average_Cost_Price.ToString();
                    txtBestPrice.Text = p.Best_Cost_Price.ToString();
                    txtPurchaseUOM.Text = p.Purchase_UOM;
                    txtPurchaseNominalID.Text = p.Purchase_Nominal_Code;
                    // Same lookup as for the sales nominal code, applied to the purchase nominal
                    // code and its description box.
                    if (p.Purchase_Nominal_Code != null && p.Purchase_Nominal_Code != "")
                    {
                        Database_Objects.tblNominalAccounts na = productsSession.GetObjectByKey<Database_Objects.tblNominalAccounts>(p.Purchase_Nominal_Code);
                        if (na != null)
                        {
                            txtPurchaseNominalDescription.Text = na.Description;
                        }
                    }
                    else
                    {
                        txtPurchaseNominalDescription.Text = "";
                    }
                    // Stored images are byte arrays decoded by byteArrayToImage; Zoom scales the
                    // picture to fit the box while keeping its aspect ratio.
                    if (p.Product_Image != null)
                    {
                        pbProductImage.SizeMode = PictureBoxSizeMode.Zoom;
                        pbProductImage.Image = byteArrayToImage(p.Product_Image);
                    }
                    else
                    {
                        pbProductImage.Image = null;
                    }

                    // txtInStock may be replaced by a bin count in loadStockTransactions when the
                    // product uses individual stock transactions.
                    txtQTYInStock.Text = p.Amount_In_Stock.ToString();
                    txtInStock.Text = p.Amount_In_Stock.ToString();
                    // On-order and in-production quantities are recomputed from other records
                    // every time the product is shown, rather than taken from the stored fields.
                    double qtyOnOrder = Stock_Engine.getAmountOnOrderFromStockTransactions(p.Product_Key, p);
                    double qtyInProduction = Stock_Engine.getQtyInProduction(p.Product_Code, p.Issue_Level);
                    txtOnOrder.Text = qtyOnOrder.ToString();
                    // The stored on-order figure is only changed on the object here; it reaches
                    // the database when a later Save on this object runs, either in the next
                    // branch or in loadStockTransactions.
                    if (p.Amount_On_Order != qtyOnOrder)
                    {
                        p.Amount_On_Order = qtyOnOrder;
                    }
                        
                    // A changed in-production quantity is saved at once, together with any
                    // on-order change made just above.
                    if (qtyInProduction != p.Amount_In_Manufacture)
                    {
                        p.Amount_In_Manufacture = qtyInProduction;
                        p.Save();
                    }
                       
                    txtWIP.Text = p.Amount_In_Manufacture.ToString();
                    // txtTheo shows the production quantity only until loadStockTransactions below
                    // overwrites it with the theoretical stock level.
                    txtTheo.Text = qtyInProduction.ToString();
                    // currentProduct must be set before loadStockTransactions is called, because
                    // that method reads its key and stock flags and may save it.
                    currentProduct = p;
                    cmbSelectSupplierBy.Text = p.Select_Default_Supplier_By;
                    txtQty.Text = "1";
                    loadStockTransactions();
                    txtCopiedFrom.Text = p.Copied_From;
                    // Date_Routing_Updated is shown as a short date in the current culture's
                    // format.
                    txtDateRoutingUpdated.Text = currentProduct.Date_Routing_Updated.ToShortDateString();

                    if (currentProduct.TLA == true)
                    {
                        pnlTLA.Visible = true;
                    }
                    else
                    {
                        pnlTLA.Visible = false;
                    }

                    cbTLAChecked.Checked = currentProduct.TLA_Checked;
                    // The panel colour and the checker's name and time follow TLA_Checked; an
                    // unchecked product gets color6 and blank checker fields.
                    if (currentProduct.TLA_Checked == true)
                    {
                        pnlTLA.BackColor = frmShell.color7;
                        txtTLACheckedBy.Text = Common.getFormattedPersonnelName(currentProduct.TLA_Checked_By, false);
                        txtTLACheckedOn.Text = currentProduct.TLA_Checked_On.ToString();
                    }
                    else
                    {
                        pnlTLA.BackColor = frmShell.color6;
                        txtTLACheckedBy.Text = "";
                        txtTLACheckedOn.Text = "";
                    }

                    // Combi rows for this product are loaded into dtCombi. Each row gets its own
                    // totals first, then is checked for alternative stages as routing or BOM
                    // according to combiCurrentType. Only after every row is done are the grand
                    // totals summed.
                    ProductsCombiGridFunctions.loadRecords(dtCombi, currentProduct.Product_Key, combiWorkCentres);

                    foreach (DataRow row in dtCombi.Rows)
                    {
                        calcCombiTotals(row);
                        if (row["combiCurrentType"].ToString() == "Routing")
                        {
                            checkForAlternativeRoutingStages(row);
                        }
                        else
                        {
                            checkForAlternativeBOMStages(row);
                        }
                    }

                    calcCombiTotalTotals(false);

                    loadHistorys();
                    loadStandardCosts();
                    // The financial plan grid is emptied rather than filled for the newly loaded
                    // product.
                    gcFinancialPlan.DataSource = null;
                }

                // Runs even when no product was found, using whatever code and issue level are
                // currently in the text boxes.
                checkAttachmentsExist();
                // Filling the controls above can raise change handlers such as setChangesMade;
                // resetting the flag here keeps a plain load from being saved on the next
                // navigation.
                changesMade = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to load record!" + Environment.NewLine + ex.Message);
                changesMade = false;
            }
        }
        /// <summary>
        /// Reads every stock transaction for currentProduct and computes running actual and
        /// theoretical stock levels into two extra columns. It shows the totals and saves the final
        /// actual level to Amount_In_Stock when it differs. currentProduct must not be null, since
        /// its key is read straight away.
        /// </summary>
        private void loadStockTransactions()
        {
            dgvStockTransactions.AutoGenerateColumns = false;
            DataTable dtStockTransactions = new DataTable();
            // The query adds two zero placeholder columns for the running totals and a
            // Qty_Allocated column that sums the allocation rows of each transaction, or 0 when
            // there are none. Rows come back newest first by Transaction_ID.
            Common.fillDataTable(dtStockTransactions, "SELECT *, 0.00 as Stock_Rolling, 0.00 as Theo_Rolling, ISNULL((SELECT SUM(Qty) FROM tblStockTransactions_tblAllocationObjects WHERE tblStockTransactions_tblAllocationObjects.Transaction_ID = tblStockTransactions.Transaction_ID),0) as Qty_Allocated FROM tblStockTransactions WHERE Product_Key = '" + (currentProduct.Product_Key ?? "").Replace("'", "''") + "' ORDER BY tblStockTransactions.Transaction_ID DESC");
            dgvStockTransactions.DataSource = dtStockTransactions;
            double stockTransactionLevel = 0;
            double stockTransactionLevelBin = 0;
            double theoreticalLevel = 0;
            double qtyUsed = 0;
            // The loop walks from the last row to the first, that is from the oldest ID to the
            // newest. Each row's rolling columns therefore hold the level after that transaction,
            // and the top row of the grid shows the final total.
            for (int i = dtStockTransactions.Rows.Count - 1; i > -1; i--)
            {
                // SOT rows sent from a sales invoice or a production order count as fully
                // allocated: Qty_Allocated is overwritten with Qty. For every SOT row, the
                // allocated amount is what enters the theoretical level.
                if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString() == "SOT")
                {
                    if (dtStockTransactions.Rows[i]["Sending_Object_Type"].ToString().Contains("SalesInvoice"))
                    {
                        dtStockTransactions.Rows[i]["Qty_Allocated"] = dtStockTransactions.Rows[i]["Qty"];
                    }
                    if (dtStockTransactions.Rows[i]["Sending_Object_Type"].ToString().Contains("ProductionOrder"))
                    {
                        dtStockTransactions.Rows[i]["Qty_Allocated"] = Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]);
                    }

                    theoreticalLevel += Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                }
                // For SIT rows, and for ADJ+ and ADJ- below, only the unallocated remainder Qty −
                // Qty_Allocated moves the theoretical level. SIT rows from an SO>SI sender are
                // made fully allocated and so add nothing. Example: SIT Qty 10 with 4 allocated
                // adds 6.
                if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("SIT"))
                {
                    if (dtStockTransactions.Rows[i]["Sending_Object_Type"].ToString().Contains("SO>SI"))
                    {
                        dtStockTransactions.Rows[i]["Qty_Allocated"] = dtStockTransactions.Rows[i]["Qty"];
                    }
                    theoreticalLevel += Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                }
                if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("ADJ+"))
                {
                    theoreticalLevel += Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                }
                if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("ADJ-"))
                {
                    theoreticalLevel -= Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                }
                // Only rows whose State contains Actual move the actual stock level. SIT and ADJ+
                // add their unallocated remainder, ADJ- subtracts it, and any other type adds its
                // full Qty. The bin counter rises by one for each SIT or ADJ+ with a positive
                // remainder and falls by one for each such ADJ-. Example: SIT 10 with 4 allocated
                // gives +6 stock and +1 bin.
                if (dtStockTransactions.Rows[i]["State"].ToString().Contains("Actual"))
                {
                    if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("SIT"))
                    {
                        double total = Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                        stockTransactionLevel += total;
                        if (total > 0)
                        {
                            stockTransactionLevelBin += 1;
                        }
                    }
                    else if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("ADJ+"))
                    {
                        double total = Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                        stockTransactionLevel += total;
                        if (total > 0)
                        {
                            stockTransactionLevelBin += 1;
                        }
                    }
                    else if (dtStockTransactions.Rows[i]["Transaction_Type"].ToString().StartsWith("ADJ-"))
                    {
                        double total = Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]) - Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
                        stockTransactionLevel -= total;
                        if (total > 0)
                        {
                            stockTransactionLevelBin -= 1;
                        }
                    }
                    else
                    {
                        stockTransactionLevel += Convert.ToDouble(dtStockTransactions.Rows[i]["Qty"]);
                    }
                }
                // Written for every row, including rows that moved neither level, so each row
                // shows the running totals as of that transaction.
                dtStockTransactions.Rows[i]["Stock_Rolling"] = stockTransactionLevel;
                dtStockTransactions.Rows[i]["Theo_Rolling"] = theoreticalLevel;
                // qtyUsed sums Qty_Allocated after the SOT and SIT overwrites above, so rows made
                // fully allocated count at their whole Qty.
                qtyUsed += Convert.ToDouble(dtStockTransactions.Rows[i]["Qty_Allocated"]);
            }
            txtStockTotal.Text = stockTransactionLevel.ToString("N2");
            txtTotalUOM.Text = stockTransactionLevel.ToString("N2");

            // For individually tracked products, the theoretical figure comes from Stock_Engine
            // instead of the loop total.
            if (currentProduct.Individual_Stock_Transactions == true)
            {
                txtTheo.Text = Stock_Engine.getTheoreticalStockLevel(currentProduct.Product_Key, currentProduct).ToString("N2");
            }
            else
            {
                txtTheo.Text = theoreticalLevel.ToString("N2");
            }
            txtQtyUsedTotal.Text = qtyUsed.ToString("N2");
            // Individual tracking relabels the Qty column, shows the UOM total and replaces
            // txtInStock with the bin count from the loop. Otherwise the header colour is reset to
            // the ST_Date column's default cell colour and the UOM total is hidden.
            if (currentProduct.Individual_Stock_Transactions == true)
            {
                dgvStockTransactions.Columns[Qty.Name].HeaderText = "UOM Qty";
                dgvStockTransactions.Columns[Qty.Name].HeaderCell.Style.BackColor = txtTotalUOM.BackColor;
                lblTotalUOM.Visible = true;
                txtTotalUOM.Visible = true;
                txtInStock.Text = stockTransactionLevelBin.ToString("N2");
            }
            else
            {
                dgvStockTransactions.Columns[Qty.Name].HeaderText = "Qty";
                dgvStockTransactions.Columns[Qty.Name].HeaderCell.Style.BackColor = dgvStockTransactions.Columns[ST_Date.Name].DefaultCellStyle.BackColor;
                lblTotalUOM.Visible = false;
                txtTotalUOM.Visible = false;
            }

            // The actual level summed from the transactions becomes the product's stock figure, so
            // any mismatch is written back and saved.
            if (stockTransactionLevel != currentProduct.Amount_In_Stock)
            {
                currentProduct.Amount_In_Stock = stockTransactionLevel;
                currentProduct.Save();
            }
        }
        /// <summary>
        /// Encodes the image as JPEG; ToArray returns the whole buffer whatever the stream position
        /// is after Save.
        /// </summary>
        public byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, ImageFormat.Jpeg);
            return ms.ToArray();
        }
        /// <summary>
        /// Image.FromStream needs its stream left open for as long as the image is used, so ms is
        /// not disposed here; disposing it would break later drawing of the picture.
        /// </summary>
        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return Image.FromStream(ms);
        }
        /// <summary>
        /// Moves to the next product in the search form's list. The search form is created on first
        /// use, or again once it has been disposed, with an empty filter. It is kept in
        /// searchProducts so its position carries over between calls.
        /// </summary>
        public void moveNext()
        {
            // If saveRecord leaves changesMade set, the following check skips the move, so unsaved
            // edits are not replaced by another record.
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if ((searchProducts == null) || searchProducts.IsDisposed)
                {
                    searchProducts = new frmSearchRalvimexProducts("");
                }
                // Product_Key is read after getNextID; a null or empty key means nothing is loaded
                // and the current record stays on screen.
                searchProducts.getNextID();
                if ((searchProducts.Product_Key != "") && (searchProducts.Product_Key != null))
                {
                    loadRecord(searchProducts.Product_Key);
                }
            }
        }
        /// <summary>
        /// Same save-then-move pattern as moveNext, stepping back with getPreviousID.
        /// </summary>
        public void movePrevious()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if ((searchProducts == null) || searchProducts.IsDisposed)
                {
                    searchProducts = new frmSearchRalvimexProducts("");
                }
                searchProducts.getPreviousID();
                if ((searchProducts.Product_Key != "") && (searchProducts.Product_Key != null))
                {
                    loadRecord(searchProducts.Product_Key);
                }
            }
        }
        /// <summary>
        /// Same save-then-move pattern as moveNext, jumping to the start of the list with
        /// getFirstID.
        /// </summary>
        public void moveFirst()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if ((searchProducts == null) || searchProducts.IsDisposed)
                {
                    searchProducts = new frmSearchRalvimexProducts("");
                }
                searchProducts.getFirstID();
                if ((searchProducts.Product_Key != "") && (searchProducts.Product_Key != null))
                {
                    loadRecord(searchProducts.Product_Key);
                }
            }

        }
        /// <summary>
        /// Same save-then-move pattern as moveNext, jumping to the end of the list with getLastID.
        /// </summary>
        public void moveLast()
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if ((searchProducts == null) || searchProducts.IsDisposed)
                {
                    searchProducts = new frmSearchRalvimexProducts("");
                }
                searchProducts.getLastID();
                if ((searchProducts.Product_Key != "") && (searchProducts.Product_Key != null))
                {
                    loadRecord(searchProducts.Product_Key);
                }
            }

        }
        /// <summary>
        /// Opens the search form modally and loads the chosen key. filterForType applies only when
        /// the form is created here. An existing search form, even one created by a move method
        /// with an empty filter, is reused as it stands.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                if ((searchProducts == null) || searchProducts.IsDisposed)
                {
                    searchProducts = new frmSearchRalvimexProducts(filterForType);
                }
                searchProducts.ShowDialog();
                if ((searchProducts.Product_Key != "") && (searchProducts.Product_Key != null))
                {
                    loadRecord(searchProducts.Product_Key);
                }
            }
        }
        /// <summary>
        /// Leaves no current product and unlocks code and issue level so a new key can be typed.
        /// resetForm clears the other controls, and the flag is reset after it so the clearing
        /// itself counts as no edit.
        /// </summary>
        public void startNewRecord()
        {

            if (changesMade) { saveRecord(); }
            if (!changesMade)
            {
                currentProduct = null;
                txtProductCode.ReadOnly = false;
                txtIssueNo.ReadOnly = false;
                resetForm();
                changesMade = false;
            }

        }
        /// <summary>
        /// Shared event handler that marks the form as edited. The flag drives the
        /// save-before-leaving checks in the navigation methods, search, new record, attachments,
        /// clone and form closing.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Restores the saved grid layout and clears any flag set while the form was built. When
        /// recordToLoad is an empty string, the search dialog opens straight away.
        /// </summary>
        private void frmProducts_Shown(object sender, EventArgs e)
        {
            DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, halfGridLayouts);

            changesMade = false;
            if (recordToLoad == "")
            {
                btnSearch_Click(null, null);
            }
        }
        private void frmProducts_Resize(object sender, EventArgs e)
        {
            resizeControls();
        }
        /// <summary>
        /// Takes a bitmap from the clipboard; autoConvert true lets other image formats be
        /// converted where possible. The form is marked changed only when an image was actually
        /// obtained, and a clipboard without bitmap data leaves the picture as it is.
        /// </summary>
        private void pasteImageToPictureBox(PictureBox pb)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(DataFormats.Bitmap))
            {
                Image set_image;
                set_image = (Image)data.GetData(DataFormats.Bitmap, true);
                if (set_image != null)
                {
                    pb.SizeMode = PictureBoxSizeMode.Zoom;
                    pb.Image = set_image;
                    changesMade = true;
                }
            }
        }
        /// <summary>
        /// Saves pending edits before the form closes.
        /// </summary>
        private void frmProducts_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade) { saveRecord(); }
        }
        private void btnPasteImage_Click(object sender, EventArgs e)
        {
            pasteImageToPictureBox(pbProductImage);
        }
        private void btnClearImage_Click(object sender, EventArgs e)
        {
            // Clearing the image sets changesMade, so the removal is saved on the next navigation
            // or close.
            pbProductImage.Image = null;
            changesMade = true;
        }

        /// <summary>
        /// Opens the picture in a separate non-modal window under the same owner and MDI parent,
        /// passing the product code text along with it.
        /// </summary>
        private void pbProductImage_DoubleClick(object sender, EventArgs e)
        {
            if (pbProductImage.Image != null)
            {
                frmShowLargePicture frm = new frmShowLargePicture(pbProductImage.Image, txtProductCode.Text);
                frm.Owner = this.Owner;
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }

        }

        /// <summary>
        /// Application.DoEvents lets the loading label paint before the loop blocks the UI thread.
        /// Only rows whose combiSelected reads "True" are repriced. Each gets as Cost_Price the
        /// cost computed for its required product key and quantity, and the grand totals are
        /// recomputed afterwards.
        /// </summary>
        private void btnCalcSubProductPrices_Click(object sender, EventArgs e)
        {
            lblloading.Visible=true;
            Application.DoEvents();
            foreach (DataRow row in dtCombi.Rows)
            {
                if (row["combiSelected"] != null && row["combiSelected"].ToString() == "True")
                {
                    row["Cost_Price"] = getCalculatedSubProductBOMUnitPrice(row["Req_Product_Code"].ToString() + "+" + row["Issue_Level"].ToString(), Convert.ToDouble(row["Req_Product_Qty"].ToString()));
                }
            }
            calcCombiTotalTotals(false);
            lblloading.Visible = false;
        }
        private double getCalculatedSubProductBOMUnitPrice(string product_id, double qtyIn)
        {
            // The count is scaled by the batch quantity on the form; for example qtyIn 2 and
            // txtQty 5 give 10 units, and that figure picks the Eco_Qty band of alternatives
            // below.
            double numberToMake = qtyIn * Convert.ToDouble(txtQty.Text);
            // Quotes are doubled because the key is concatenated into SQL and criteria strings.
            string safeProductId = (product_id ?? "").Replace("'", "''");
            DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
            sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            Database_Objects.tblProducts newprod = sess.GetObjectByKey<Database_Objects.tblProducts>(product_id, true);
            if (newprod != null)
            {
                int routingCount = 0;
                int bomCount = 0;
                try
                {
                    // The counts run on the default session, not on sess. If the first query
                    // throws, both counts stay 0 and the product is priced at its sales price; if
                    // only the second throws, the BOM count stays 0.
                    routingCount = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductRoutings WHERE Product_ID = '" + safeProductId + "' AND (Alternative = 0 OR Alternative IS NULL)");
                    bomCount = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductsBOMs WHERE Product_ID = '" + safeProductId + "' AND (Alternative = 0 OR Alternative IS NULL)");
                }
                catch
                {
                }
                if (routingCount > 0 || bomCount > 0)
                {

                    double routingCost = 0;
                    double bomCost = 0;

                    // calc routing cost
                    using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings> routings = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings>(sess))
                    {
                        // Base stages are the rows with Alternative 0 or null. Each one can be
                        // replaced by alternatives on the same Stage that have Use_Routing set,
                        // are flagged Alternative and whose Eco_Qty_Low to Eco_Qty_High range
                        // contains numberToMake.
                        routings.CriteriaString = "Product_ID = '" + safeProductId + "' AND (Alternative = 0 OR Alternative IS NULL)";
                        routings.Load();
                        foreach (Database_Objects.tblProductRoutings productRouting in routings)
                        {
                            using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings> routingsAlternatives = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings>(sess))
                            {
                                routingsAlternatives.CriteriaString = "Product_ID = '" + safeProductId + "' AND Stage = " + productRouting.Stage + " AND Use_Routing = 1 AND Alternative = 1 AND Eco_Qty_Low <= " + numberToMake + " AND Eco_Qty_High >= " + numberToMake;
                                routingsAlternatives.Load();
                                // One matching alternative replaces the base stage. Stage cost is
                                // (Prog_Minutes + Set_Minutes)/60 × Hourly_Rate once, plus
                                // Run_Minutes/60 × Hourly_Rate per unit. Example: 30 + 30 setup
                                // minutes, 6 run minutes, rate 40 and 10 units give 40 + 40 = 80.
                                if (routingsAlternatives.Count == 1)
                                {
                                    double value = ((routingsAlternatives[0].Prog_Minutes + routingsAlternatives[0].Set_Minutes) / 60 * routingsAlternatives[0].Hourly_Rate) + ((routingsAlternatives[0].Run_Minutes / 60) * routingsAlternatives[0].Hourly_Rate) * numberToMake;
                                    routingCost += value;
                                }
                                else if (routingsAlternatives.Count > 1)
                                {
                                    double currentLowest = 100000000000;
                                    Database_Objects.tblProductRoutings lowestAlt = routingsAlternatives[0];
                                    double value = 0;
                                    foreach (Database_Objects.tblProductRoutings productRoutingAlt in routingsAlternatives)
                                    {
                                        value
                                            = ((productRoutingAlt.Prog_Minutes + productRoutingAlt.Set_Minutes) / 60 * productRoutingAlt.Hourly_Rate)
                                            + ((productRoutingAlt.Run_Minutes / 60)
                                                * productRoutingAlt.Hourly_Rate * numberToMake);
                                        if (value < currentLowest)
                                        {
                                            currentLowest = value;
                                            lowestAlt = productRoutingAlt;
                                        }
                                    }
                                    value = ((lowestAlt.Prog_Minutes + lowestAlt.Set_Minutes) / 60 * lowestAlt.Hourly_Rate) + ((lowestAlt.Run_Minutes / 60) * lowestAlt.Hourly_Rate * numberToMake);
                                    routingCost += value;
                                }
                                else
                                {
                                    double value = ((productRouting.Prog_Minutes + productRouting.Set_Minutes) / 60 * productRouting.Hourly_Rate) + ((productRouting.Run_Minutes / 60) * productRouting.Hourly_Rate * numberToMake);
                                    routingCost += value;
                                }
                            }
                        }
                    }

                    // calc bom cost
                    using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs> boms = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs>(sess))
                    {
                        // BOM lines follow the same base-plus-alternatives scheme, matched on
                        // Routing_Stage and the Eco_Qty band; unlike routings, alternatives need
                        // no Use_Routing flag.
                        boms.CriteriaString = "Product_ID = '" + safeProductId + "' AND (Alternative = 0 OR Alternative IS NULL)";
                        boms.Load();
                        foreach (Database_Objects.tblProductsBOMs productbom in boms)
                        {
                            using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs> bomAlternatives = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs>(sess))
                            {
                                bomAlternatives.CriteriaString = "Product_ID = '" + safeProductId + "' AND Routing_Stage = " + productbom.Routing_Stage +" AND Alternative = 1 AND Eco_Qty_Low <= " + numberToMake + " AND Eco_Qty_High >= " + numberToMake;
                                bomAlternatives.Load();
                                if (bomAlternatives.Count == 1)
                                {
                                    // An MFR line is costed by recursing into the required product
                                    // with Req_Product_Qty × qtyIn. The component's own
                                    // numberToMake is then Req_Product_Qty times this one's; e.g.
                                    // 3 per unit at 10 units gives 30.
                                    if (bomAlternatives[0].Work_Center_ID == "MFR")
                                    {
                                        double value = getCalculatedSubProductBOMUnitPrice(bomAlternatives[0].Req_Product_Code + "+" + bomAlternatives[0].Issue_Level, bomAlternatives[0].Req_Product_Qty * qtyIn);
                                        bomCost += value;
                                    }
                                    else
                                    {
                                        double value = (((bomAlternatives[0].Cost_Price * bomAlternatives[0].Req_Product_Qty) + ((bomAlternatives[0].Cost_Price * bomAlternatives[0].Req_Product_Qty) / 100 * bomAlternatives[0].Percent_Mark_Up)) * numberToMake) + bomAlternatives[0].Set_Batch_Cost + ((bomAlternatives[0].Set_Batch_Cost / 100) * bomAlternatives[0].Percent_Mark_Up) + bomAlternatives[0].Carriage_Price;
                                        bomCost += value;
                                    }
                                }
                                else if (bomAlternatives.Count > 1)
                                {
                                    // The cheapest alternative is chosen with the bought-in
                                    // formula for every candidate. If the winner is an MFR line,
                                    // its cost is then replaced by the recursive figure.
                                    double currentLowest = 100000000000;
                                    Database_Objects.tblProductsBOMs lowestAlt = bomAlternatives[0];
                                    double value = 0;
                                    foreach (Database_Objects.tblProductsBOMs productbomAlt in bomAlternatives)
                                    {
                                        value = (((productbomAlt.Cost_Price * productbomAlt.Req_Product_Qty) + (((productbomAlt.Cost_Price / 100) * productbomAlt.Percent_Mark_Up) * productbomAlt.Req_Product_Qty)) * numberToMake) + productbomAlt.Set_Batch_Cost + (productbomAlt.Set_Batch_Cost / 100) * productbomAlt.Percent_Mark_Up + productbomAlt.Carriage_Price;
                                        if (value < currentLowest)
                                        {
                                            currentLowest = value;
                                            lowestAlt = productbomAlt;
                                        }
                                    }
                                    if (lowestAlt.Work_Center_ID == "MFR")
                                    {
                                        value = getCalculatedSubProductBOMUnitPrice(lowestAlt.Req_Product_Code + "+" + lowestAlt.Issue_Level, lowestAlt.Req_Product_Qty * qtyIn);
                                        bomCost += value;
                                    }
                                    else
                                    {
                                        value = (((lowestAlt.Cost_Price * lowestAlt.Req_Product_Qty) + ((lowestAlt.Cost_Price / 100) * lowestAlt.Percent_Mark_Up * lowestAlt.Req_Product_Qty)) * numberToMake)
                                            + lowestAlt.Set_Batch_Cost
                                            + ((lowestAlt.Set_Batch_Cost / 100) * lowestAlt.Percent_Mark_Up)
                                            + lowestAlt.Carriage_Price;
                                        bomCost += value;
                                    }
                                }
                                else
                                {
                                    // With no matching alternative, the base line itself is
                                    // costed, recursing when it is MFR and using the bought-in
                                    // formula otherwise.
                                    if (productbom.Work_Center_ID == "MFR")
                                    {
                                        double value = getCalculatedSubProductBOMUnitPrice(productbom.Req_Product_Code + "+" + productbom.Issue_Level, productbom.Req_Product_Qty * qtyIn);
                                        bomCost += value;
                                    }
                                    else
                                    {
                                        double value = (((productbom.Cost_Price * productbom.Req_Product_Qty) + ((productbom.Cost_Price * productbom.Req_Product_Qty) / 100 * productbom.Percent_Mark_Up)) * numberToMake) + productbom.Set_Batch_Cost + ((productbom.Set_Batch_Cost / 100) * productbom.Percent_Mark_Up) + productbom.Carriage_Price;
                                        bomCost += value;
                                    }
                                }
                            }
                        }
                    }
                    // sess is disposed on each of the three return paths; the XPCollections are
                    // already released by their using blocks.
                    sess.Dispose();
                    return routingCost + bomCost;
                }
                else
                {
                    // With no base routing or BOM rows, the product's sales price is returned as
                    // it stands, not multiplied by the quantity.
                    double salesPrice = Convert.ToDouble(newprod.Sales_Price);
                    sess.Dispose();
                    return salesPrice;
                }
            }
            sess.Dispose();
            return 0;
        }

        /// <summary>
        /// Saves first, then opens the attachments window keyed by code/issue from the text boxes.
        /// Show returns at once, so the check that follows sees the attachment count as it was when
        /// the window opened.
        /// </summary>
        private void btnAttachments_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            frmAttachments ap = new frmAttachments(txtProductCode.Text + "/" + txtIssueNo.Text, false, "Product", "Product Attachment",false);
            ap.Show();
            checkAttachmentsExist();
        }
        /// <summary>
        /// Highlights the button yellow when attachments exist for code/issue; otherwise it takes
        /// btnClone's colour as the plain look.
        /// </summary>
        private void checkAttachmentsExist()
        {
            if (Common.getAttachmentCount(txtProductCode.Text + "/" + txtIssueNo.Text, false) > 0)
            {
                btnAttachments.BackColor = System.Drawing.Color.Yellow;
            }
            else
            {
                btnAttachments.BackColor = btnClone.BackColor;
            }
        }

        /// <summary>
        /// Copies the current product, with all its BOM and routing rows, under a new code and
        /// issue level chosen in a dialog, then loads the copy. Nothing happens without a loaded
        /// product or when the dialog returns an empty code.
        /// </summary>
        private void btnClone_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            if (currentProduct == null)
            {
                return;
            }
            frmProductsCloneToProductCode frm = new frmProductsCloneToProductCode();
            frm.ShowDialog();
            if (frm.productCode != "")
            {
                // The new key follows the code+"+"+issue pattern. Stock amounts, prices and
                // descriptive fields are copied, the barcode is blanked, and the source code and
                // issue are recorded as the original. Fields not assigned here, such as Brand, TLA
                // and Master_Routing, aren't carried over from the source.
                Database_Objects.tblProducts tblProduct = new Database_Objects.tblProducts();
                tblProduct.Product_Key = frm.productCode + "+" + frm.issueLevel;
                tblProduct.Product_Code = frm.productCode;
                tblProduct.Issue_Level = frm.issueLevel;
                tblProduct.Amount_Allocated = currentProduct.Amount_Allocated;
                tblProduct.Amount_In_Stock = currentProduct.Amount_In_Stock;
                tblProduct.Amount_Manufacture_Qty = currentProduct.Amount_Manufacture_Qty;
                tblProduct.Amount_On_Order = currentProduct.Amount_On_Order;
                tblProduct.Average_Cost_Price = currentProduct.Average_Cost_Price;
                tblProduct.Barcode = "";
                tblProduct.Best_Cost_Price = currentProduct.Best_Cost_Price;
                tblProduct.Category = currentProduct.Category;
                tblProduct.Default_Markup = currentProduct.Default_Markup;
                tblProduct.Full_Description = currentProduct.Full_Description;
                tblProduct.Internal_Manufacture = currentProduct.Internal_Manufacture;
                tblProduct.Is_Component = currentProduct.Is_Component;
                tblProduct.Last_Cost_Price = currentProduct.Last_Cost_Price;
                tblProduct.Notes = currentProduct.Notes;
                tblProduct.Obsolete = currentProduct.Obsolete;
                tblProduct.Product_Image = currentProduct.Product_Image;
                tblProduct.Product_Type = currentProduct.Product_Type;
                tblProduct.Purchase_Nominal_Code = currentProduct.Purchase_Nominal_Code;
                tblProduct.Purchase_UOM = currentProduct.Purchase_UOM;
                tblProduct.Quote_Only = currentProduct.Quote_Only;
                tblProduct.Sales_Nominal_Code = currentProduct.Sales_Nominal_Code;
                tblProduct.Sales_Price = currentProduct.Sales_Price;
                tblProduct.Sales_UOM = currentProduct.Sales_UOM;
                tblProduct.Select_Default_Supplier_By = currentProduct.Select_Default_Supplier_By;
                tblProduct.WON_Required = currentProduct.WON_Required;
                tblProduct.Original_Product_Code = currentProduct.Product_Code;
                tblProduct.Original_Product_Issue_Level = currentProduct.Issue_Level;
                tblProduct.Save();

                DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
                sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs> productBOMs = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductsBOMs>(sess))
                {
                    // Every BOM row, alternatives included, is copied with Product_ID pointing to
                    // the new key. Each row's own Issue_Level belongs to its required product and
                    // is kept unchanged.
                    productBOMs.CriteriaString = "Product_ID = '" + (currentProduct.Product_Key ?? "").Replace("'", "''") + "'";
                    productBOMs.Load();
                    foreach (Database_Objects.tblProductsBOMs productBOM in productBOMs)
                    {
                        new Database_Objects.tblProductsBOMs()

                        {
                            Product_ID = tblProduct.Product_Key,
                            Component = productBOM.Component,
                            Req_Product_Code = productBOM.Req_Product_Code,
                            Req_Product_Description = productBOM.Req_Product_Description,
                            Req_Product_Qty = productBOM.Req_Product_Qty,
                            UOM = productBOM.UOM,
                            Type = productBOM.Type,
                            Notes = productBOM.Notes,
                            External_Notes = productBOM.External_Notes,
                            Routing_Stage = productBOM.Routing_Stage,
                            Set_Batch_Cost = productBOM.Set_Batch_Cost,
                            Cost_Price = productBOM.Cost_Price,
                            Carriage_Price = productBOM.Carriage_Price,
                            Percent_Mark_Up = productBOM.Percent_Mark_Up,
                            Work_Center_ID = productBOM.Work_Center_ID,
                            C_of_C = productBOM.C_of_C,
                            C_of_A = productBOM.C_of_A,
                            Testing = productBOM.Testing,
                            Supplier_ID = productBOM.Supplier_ID,
                            PE_ID = productBOM.PE_ID,
                            PE_IN = productBOM.PE_IN,
                            Issue_Level = productBOM.Issue_Level,
                            Alternative = productBOM.Alternative,
                            Eco_Qty_Low = productBOM.Eco_Qty_Low,
                            Eco_Qty_High = productBOM.Eco_Qty_High
                        }.Save();

                    }
                }

                using (DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings> productRoutings = new DevExpress.Xpo.XPCollection<Database_Objects.tblProductRoutings>(sess))
                {
                    // Routing stages are copied the same way, keeping their times, rates,
                    // Use_Routing flags and alternative quantity bands.
                    productRoutings.CriteriaString = "Product_ID = '" + (currentProduct.Product_Key ?? "").Replace("'", "''") + "'";
                    productRoutings.Load();
                    foreach (Database_Objects.tblProductRoutings productRouting in productRoutings)
                    {
                        new Database_Objects.tblProductRoutings()
                        {
                            Product_ID = tblProduct.Product_Key,
                            Stage = productRouting.Stage,
                            Description = productRouting.Description,
                            Notes = productRouting.Notes,
                            Bundle_Time = productRouting.Bundle_Time,
                            Prog_Minutes = productRouting.Prog_Minutes,
                            Set_Minutes = productRouting.Set_Minutes,
                            Run_Minutes = productRouting.Run_Minutes,
                            Work_Center_ID = productRouting.Work_Center_ID,
                            Hourly_Rate = productRouting.Hourly_Rate,
                            Piece_Work = productRouting.Piece_Work,
                            Use_Routing = productRouting.Use_Routing,
                            Tool_No = productRouting.Tool_No,
                            Prog_No = productRouting.Prog_No,
                            Alternative = productRouting.Alternative,
                            Eco_Qty_Low = productRouting.Eco_Qty_Low,
                            Eco_Qty_High = productRouting.Eco_Qty_High

                        }.Save();
                    }
                }

                // Loading the copy makes it the current record, with its code and issue level
                // locked.
                loadRecord(tblProduct.Product_Key);
    
            }
        }
    }
}

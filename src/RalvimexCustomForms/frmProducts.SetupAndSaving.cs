/*
 * Sets up and saves the product maintenance form. The constructor builds one DataTable (dtCombi)
 * whose columns hold both bill-of-materials lines and routing lines, binds it to gridControl1, and
 * builds a menu entry for each product type. Choosing a menu entry fills the grid's focused row
 * with a searched-for or newly generated product and saves that row at once. frmProducts_Load
 * applies the delete permission, loads work centres and accounting years, and optionally loads a
 * record. saveRecord copies the header fields into a tblProducts through the form's own
 * productsSession. saveRoutingLineItem and saveBOMLineItem map one grid row to a database object
 * and write the new key back into the row.
 */
using NORNEREN.CommonCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        /// <summary>
        /// Colours for cell and font states.
        /// </summary>
        Color readonlyCellColor = Color.LightGray;
        Color readonlyFontColor = Color.LightGray;
        Color activeCellColor = Color.White;
        Color activeFontColor = Color.Black;
        Color defaultFontColor = Color.Black;

        /// <summary>
        /// Key of the product to open when the form loads; set by the caller before showing the
        /// form. Empty means frmProducts_Load opens no record.
        /// </summary>
        public string recordToLoad = "";

        /// <summary>
        /// dtBOM and dtProductRouting are emptied by resetForm; dtCombi is the grid's data source
        /// and holds both line kinds.
        /// </summary>
        DataTable dtBOM = new DataTable();
        DataTable dtProductRouting = new DataTable();
        DataTable dtCombi = new DataTable();

        /// <summary>
        /// Separate XPO session used only by saveRecord; its connection string is copied from
        /// XpoDefault in the constructor.
        /// </summary>
        private DevExpress.Xpo.Session productsSession = new DevExpress.Xpo.Session();
        /// <summary>
        /// Product type filter; it changes the window title here and is passed to the search form
        /// in frmProducts_Load.
        /// </summary>
        string filterForType = "";
        string editingField = "";

        /// <summary>
        /// An empty Filter_For_Type means no filtering and leaves the designer's title in place.
        /// </summary>
        public frmProducts(string Filter_For_Type = "")
        {
            InitializeComponent();
            filterForType = Filter_For_Type;
            if (filterForType != "")
            {
                Text = "Stock - Products - Filtered For Product Type: " + filterForType;
            }

            // Both tabs start hidden; cbInternalManufacture_CheckedChanged adds the manufacture
            // tab back when the box is ticked.
            tabControl1.TabPages.Remove(tpManufactureProcess);
            tabControl1.TabPages.Remove(tpFinancialPlanDetails);

            // Must be set before productsSession loads or saves anything.
            productsSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            Communications.refrshContactsInDatatable("");

            // Column names here are the keys that saveRoutingLineItem and saveBOMLineItem read
            // with row["..."], so renaming a column here means changing those reads too.
            dtCombi.Columns.Add("ID", typeof(int));
            dtCombi.Columns.Add("Product_Code", typeof(string));
            dtCombi.Columns.Add("Work_Centre", typeof(string));
            dtCombi.Columns.Add("Req_Product_ID", typeof(string));
            dtCombi.Columns.Add("Req_Product_Code", typeof(string));
            dtCombi.Columns.Add("Issue_Level", typeof(string));
            dtCombi.Columns.Add("Req_Product_Qty", typeof(double));
            dtCombi.Columns.Add("Notes", typeof(string));
            dtCombi.Columns.Add("External_Notes", typeof(string));
            dtCombi.Columns.Add("Cost_Price", typeof(double));
            dtCombi.Columns.Add("Carriage_Price", typeof(double));
            dtCombi.Columns.Add("Percent_Mark_Up", typeof(double));
            dtCombi.Columns.Add("Set_Batch_Cost", typeof(double));
            dtCombi.Columns.Add("CofC", typeof(bool));
            dtCombi.Columns.Add("CCMP", typeof(bool));
            dtCombi.Columns.Add("CofA", typeof(bool));
            dtCombi.Columns.Add("Testing", typeof(bool));
            dtCombi.Columns.Add("Supplier_ID", typeof(int));
            dtCombi.Columns.Add("Supplier", typeof(string));
            dtCombi.Columns.Add("PE_ID", typeof(int));
            dtCombi.Columns.Add("PEIN", typeof(string));
            dtCombi.Columns.Add("UOM", typeof(string));
            dtCombi.Columns.Add("UOM_Length", typeof(double));
            dtCombi.Columns.Add("RO_Qty", typeof(double));
            dtCombi.Columns.Add("Component_Length", typeof(double));
            dtCombi.Columns.Add("Stage", typeof(int));
            dtCombi.Columns.Add("Use", typeof(bool));
            dtCombi.Columns.Add("Description", typeof(string));
            dtCombi.Columns.Add("Prog_Minutes", typeof(double));
            dtCombi.Columns.Add("Set_Minutes", typeof(double));
            dtCombi.Columns.Add("Run_Minutes", typeof(double));
            dtCombi.Columns.Add("Hourly_Rate", typeof(double));
            dtCombi.Columns.Add("Total_Hours", typeof(double));
            dtCombi.Columns.Add("Total_Cost", typeof(double));
            dtCombi.Columns.Add("Total_Size", typeof(double));
            dtCombi.Columns.Add("Days", typeof(double));
            dtCombi.Columns.Add("Tool_No", typeof(string));
            dtCombi.Columns.Add("Prog_No", typeof(string));
            dtCombi.Columns.Add("Routing", typeof(bool));
            dtCombi.Columns.Add("combiCurrentType", typeof(string));
            dtCombi.Columns.Add("combiFiles", typeof(string));
            dtCombi.Columns.Add("combiSelected", typeof(bool));
            dtCombi.Columns.Add("Nominal_ID", typeof(string));
            dtCombi.Columns.Add("Nominal_Description", typeof(string));
            dtCombi.Columns.Add("Product_Type_Abb", typeof(string));
            dtCombi.Columns.Add("PDB", typeof(bool));
            dtCombi.Columns.Add("AE", typeof(bool));
            dtCombi.Columns.Add("Supplier_Part_No", typeof(string));
            dtCombi.Columns.Add("combiRMCost", typeof(double));
            dtCombi.Columns.Add("combiMFROrderQty", typeof(double));
            dtCombi.Columns.Add("Run_As_Second_MC", typeof(bool));
            dtCombi.Columns.Add("Inspection_Required", typeof(bool));
            // New grid rows start with Inspection_Required true; saveRoutingLineItem reads it as
            // "True" and stores true unless the user unticks it.
            dtCombi.Columns["Inspection_Required"].DefaultValue = true;


            // Bound only after the full schema is defined, so the grid sees every column.
            gridControl1.DataSource = dtCombi;

            // XPCollection without a session argument works on XPO's default session; Load fetches
            // the rows now rather than on first access.
            XPCollection<Database_Objects.tblNominalAccounts> allCombiNominals = new XPCollection<Database_Objects.tblNominalAccounts>();
            XPCollection<Database_Objects.tblNominalAccounts> navCollection = new XPCollection<Database_Objects.tblNominalAccounts>();


            allCombiNominals.Load();
            navCollection.Load();

            XPCollection<Database_Objects.tblProductTypeSettings> productTypes = new XPCollection<Database_Objects.tblProductTypeSettings>();
            productTypes.Load();
            // The product type is both the stored value and the shown text; saveRecord reads
            // cmbProductType.Text.
            cmbProductType.DataSource = productTypes;
            cmbProductType.ValueMember = "Product_Type";
            cmbProductType.DisplayMember = "Product_Type";

            // Turned off so the history grids show only their designer columns and not one per
            // source field.
            dgvStockTransactions.AutoGenerateColumns = false;
            dgvSalesHistory.AutoGenerateColumns = false;
            dgvPurchaseHistory.AutoGenerateColumns = false;

            //Now work out what the legend should be!

            string legend = "ADJ+ : Stock Added Adjustment" + Environment.NewLine;
            // Each legend line pairs an abbreviation with its meaning, one per line, for the
            // Transaction_Type column tooltip.
            legend += "ADJ- : Stock Removed Adjustment" + Environment.NewLine;
            legend += "SOT : Stock Out Transaction" + Environment.NewLine;
            legend += "SIT : Stock In Transaction" + Environment.NewLine;
            legend += "SIT-IM : Stock In Transaction - Internal Manufacture" + Environment.NewLine;

            dgvProductionHistory.AutoGenerateColumns = false;
            Transaction_Type.ToolTipText = legend;

            XPCollection<Database_Objects.tblProductTypeSettings> productTypesAll = new XPCollection<Database_Objects.tblProductTypeSettings>();
            // Sorting by Sort_No ascending sets the order in which the type menu items are added
            // below.
            productTypesAll.Sorting.Add(new SortProperty("Sort_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

            // The collection is disposed once the menu has been built.
            using (productTypesAll)
            {
                productTypesAll.Load();

                //Add the Add New Button
                ToolStripMenuItem newProd = new ToolStripMenuItem();
                // filteredProductsClick compares the item text with "Add New..." literally, so
                // this text must match that check.
                newProd.Name = "productsToolStripMenuItemAddNew";
                newProd.Size = new System.Drawing.Size(300, 22);
                newProd.Text = "Add New...";
                newProd.Click += new EventHandler(filteredProductsClick);
                rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(newProd);

                foreach (var productType in productTypesAll)
                {
                    // Any exception for one product type, for example a null Product_Type making
                    // Replace throw, is swallowed so the remaining types are still added.
                    try
                    {
                        ToolStripMenuItem toolStripItem = new ToolStripMenuItem();
                        // Spaces are removed to form the item name, e.g. "Raw Material" gives
                        // "productsToolStripMenuItemRawMaterial".
                        toolStripItem.Name = "productsToolStripMenuItem" + productType.Product_Type.Replace(" ", "");
                        toolStripItem.Size = new System.Drawing.Size(300, 22);
                        // The item text is the product type itself; filteredProductsClick passes
                        // it to the search form as its filter.
                        toolStripItem.Text = productType.Product_Type;
                        toolStripItem.Click += new EventHandler(filteredProductsClick);


                        rawMaterialProductCodesToolStripMenuItem.DropDownItems.Add(toolStripItem);
                    }
                    catch
                    {
                        //Could not be added, most like it's a duplicate.
                    }
                }
            }
        }

        /// <summary>
        /// Both branches write the product code, issue level, description, type abbreviation and
        /// PDB = true into the grid's focused row, then pass that row to saveLineItem. The "Add
        /// New..." item opens the code generator; any other item opens a product search filtered by
        /// the item's text.
        /// </summary>
        private void filteredProductsClick(object sender, EventArgs e)
        {
            //String Indicates wish to add new
            if ((sender as ToolStripMenuItem).Text == "Add New...")
            {
                //fire up the product code generator with the product type to be created!

                using (NORNEREN.frmStock.frmProductCodeGenerator genProductCode = new NORNEREN.frmStock.frmProductCodeGenerator(false))
                {
                    // The dialog is modal, so createdProduct is read only after the user closes
                    // it; it stays null when no product was created.
                    genProductCode.StartPosition = FormStartPosition.CenterParent;
                    genProductCode.ShowDialog();
                    if (genProductCode.createdProduct != null)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, genProductCode.createdProduct.Product_Code);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, genProductCode.createdProduct.Issue_Level);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, genProductCode.createdProduct.Full_Description);
                        // The abbreviation is derived by Common from the code and issue level, not
                        // from a stored field.
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(genProductCode.createdProduct.Product_Code, genProductCode.createdProduct.Issue_Level));
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiPDB, true);
                        // The row is persisted straight away, after all five cells have been set.
                        saveLineItem(gridView1.GetFocusedDataRow());
                    }
                }
                // Returns so the search dialog below is not opened as well.
                return;
            }
            
            // The clicked item's text, a product type, becomes the search filter.
            using (frmSearchRalvimexProducts searchProducts = new frmSearchRalvimexProducts((sender as ToolStripMenuItem).Text))
            {
                searchProducts.ShowDialog();

                // Both an empty and a null key mean the search was closed without picking a
                // product.
                if (searchProducts.Product_Key != "" && searchProducts.Product_Key != null)
                {
                    // A short-lived session just for this lookup; it is disposed once the row has
                    // been updated.
                    Session ralvimexProducts = new Session();
                    ralvimexProducts.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                    //We have a product!
                    Database_Objects.tblProductsREDUCED newProduct = ralvimexProducts.GetObjectByKey<Database_Objects.tblProductsREDUCED>(searchProducts.Product_Key);

                    // GetObjectByKey gives null when no product has that key; the grid row is then
                    // left unchanged.
                    if (newProduct != null)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiRequiredProductCode, newProduct.Product_Code);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiIssueLevel, newProduct.Issue_Level);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiDescription, newProduct.Full_Description);
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, Product_Type_Abb, Common.getProductTypeAbbriviation(newProduct.Product_Code, newProduct.Issue_Level));
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, combiPDB, true);
                        saveLineItem(gridView1.GetFocusedDataRow());
                    }
                    ralvimexProducts.Dispose();
                }
            }
        }

        private void cbInternalManufacture_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking counts as an unsaved change.
            changesMade = true;

            // Moves the selection away from the manufacture tab before that tab may be removed.
            if (tabControl1.SelectedTab == tpManufactureProcess)
                tabControl1.SelectedTab = tpProductDetails;

            if (cbInternalManufacture.Checked)
                tabControl1.TabPages.Add(tpManufactureProcess);
            else
                tabControl1.TabPages.Remove(tpManufactureProcess);
        }

        public void frmProducts_Load(object sender, EventArgs e)
        {
            // Makes sure the delete permission entry exists, then disables the delete button for
            // users who lack it.
            Common.checkPermissionsExists(btnDelete.Name, this.Name, "E", "X.X - Stock - Products - Allow User To Delete Product");
            if (!Common.getUserPermissionValue(btnDelete.Name, this.Name))
            {
                btnDelete.Enabled = false;
            }

            this.Tag = "ralvimexProducts";

            try
            {
                // Reads only currently available work centres, each with a combined "code -
                // description" text. On failure a message is shown and loading carries on.
                combiWorkCentres = Session.DefaultSession.GetObjectsFromQuery<Database_Objects.tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Currently_Available = 1");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't load combi Work Centres!" + Environment.NewLine + ex.Message);
            }

            // The lookup shows CodeDescription but stores WC_Code, which is what the Work_Centre
            // column holds when lines are saved. It is bound only when at least one work centre
            // was read.
            if (combiWorkCentres.Count > 0)
            {
                repositoryItemLookUpEdit1.DataSource = combiWorkCentres;
                repositoryItemLookUpEdit1.DisplayMember = "CodeDescription";
                repositoryItemLookUpEdit1.ValueMember = "WC_Code";
            }

            // Fills the accounting year combo from the default session.
            frmAccounting.AccountingYearsRepository.BindAccountingYears(cmbapAccoutingYear, Session.DefaultSession);

            resizeControls();

            //Hide some of the tabs
            if (hideTabs)
            {
                // When hideTabs is set, the history and allocation tabs are taken off the form.
                tabControl1.TabPages.Remove(tpPurchaseHistory);
                tabControl1.TabPages.Remove(tpSalesHistory);
                tabControl1.TabPages.Remove(tpSalesOrderHistory);
                tabControl1.TabPages.Remove(tabPage1);
                tabControl1.TabPages.Remove(tpAllocated);
            }

            // With no record named, the method only makes sure a search form instance exists,
            // recreating it if it is null or has been disposed, and then ends. Otherwise the named
            // record is loaded.
            if(recordToLoad == "")
            {
                if((searchProducts == null) || (searchProducts.IsDisposed))
                {
                    searchProducts = new frmSearchRalvimexProducts(filterForType);
                }

                if (searchProducts.Product_Key != "")
                {
                    return;
                }
            }
            else
            {
                // recordToLoad is passed as the product key.
                loadRecord(recordToLoad);
            }
        }

        private void resizeControls()
        {
        }

        /// <summary>
        /// Puts the header fields back to new-product defaults: code "NEW" and editable, text
        /// cleared, flags unticked, prices "0.0000", purchase UOM "Each", sales UOM "pp/i", nominal
        /// descriptions "None Selected". It also clears the image, empties the BOM and routing
        /// tables, sets stock figures to zero and quantity to one, and moves focus to the product
        /// code.
        /// </summary>
        private void resetForm()
        {
            txtProductCode.Text = "NEW";
            txtProductCode.ReadOnly = false;
            txtFullDescription.Text = "";
            txtIssueNo.Text = "";
            txtBarcodeNo.Text = "";
            txtNotes.Text = "";
            txtReOrderLevel.Text = "";
            txtBrand.Text = "";
            cbInternalManufacture.Checked = false;
            cbObsolete.Checked = false;
            cbComponent.Checked = false;
            cbInternalManufacture.Checked = false;
            cbMasterRouting.Checked = false;
            cbTopLevelAssembly.Checked = false;
            cmbProductType.Text = "";
            // These defaults parse back to 0 when saveRecord runs.
            txtSalesPrice.Text = "0.0000";
            txtSalesNominalID.Text = "";
            txtSalesNominalDescription.Text = "None Selected";
            txtSalesUOM.Text = "pp/i";
            txtDefaultMarkup.Text = "0";
            txtCostPrice.Text = "0.0000";
            txtAveragePrice.Text = "0.0000";
            txtBestPrice.Text = "0.0000";
            txtPurchaseUOM.Text = "Each";
            txtPurchaseNominalID.Text = "";
            txtPurchaseNominalDescription.Text = "None Selected";
            pbProductImage.Image = null;

            dtBOM.Rows.Clear();
            dtProductRouting.Rows.Clear();

            txtQty.Text = "1";
            txtInStock.Text = "0";
            txtAllocated.Text = "0";
            txtOnOrder.Text = "0";
            txtTheo.Text = "0";

            txtProductCode.Focus();
        }

        /// <summary>
        /// Needs a non-empty product code. With no currentProduct it creates a new tblProducts in
        /// productsSession and sets its code, issue level and key. For an existing product only the
        /// fields that follow change; Product_Code and Product_Key keep their loaded values.
        /// </summary>
        private void saveRecord()
        {
            if (txtProductCode.Text != "")
            {
                Database_Objects.tblProducts productToSave;

                //New Product?
                if (currentProduct == null)
                {
                    productToSave = new Database_Objects.tblProducts(productsSession);
                    productToSave.Product_Code = txtProductCode.Text;
                    productToSave.Issue_Level = txtIssueNo.Text;
                    // The key joins code and issue with "+", e.g. "ABC123" and "2" give
                    // "ABC123+2".
                    productToSave.Product_Key = txtProductCode.Text + "+" + txtIssueNo.Text;
                }
                else
                {
                    productToSave = currentProduct;
                }

                productToSave.Full_Description = txtFullDescription.Text;
                productToSave.Issue_Level = txtIssueNo.Text;
                productToSave.Barcode = txtBarcodeNo.Text;
                productToSave.Notes = txtNotes.Text;
                productToSave.Internal_Manufacture = cbInternalManufacture.Checked;
                productToSave.Obsolete = cbObsolete.Checked;
                productToSave.Is_Component = cbComponent.Checked;
                productToSave.TLA = cbTopLevelAssembly.Checked;
                productToSave.Master_Routing = cbMasterRouting.Checked;
                productToSave.Individual_Stock_Transactions = cbIndividual_Stock_Transactions.Checked;
                productToSave.Lock_Stock_Rebuilding = cbLockStock.Checked;
                productToSave.Financial_Plan_Product = cbFinacialPlanProduct.Checked;
                // A failed TryParse leaves 0, so "abc" saves as 0. Parsing uses the current
                // culture.
                decimal convertFloat = 0;
                decimal.TryParse(txtSalesPrice.Text, out convertFloat);
                productToSave.Sales_Price = convertFloat;
                productToSave.Sales_Nominal_Code = txtSalesNominalID.Text;
                productToSave.Sales_UOM = txtSalesUOM.Text;
                int convertint;
                convertint = 0;
                // Markup parses as an integer, so "12.5" fails and saves as 0.
                int.TryParse(txtDefaultMarkup.Text, out convertint);
                productToSave.Default_Markup = convertint;
                convertFloat = 0;
                decimal.TryParse(txtCostPrice.Text, out convertFloat);
                productToSave.Last_Cost_Price = convertFloat;
                convertFloat = 0;
                decimal.TryParse(txtAveragePrice.Text, out convertFloat);
                productToSave.Average_Cost_Price = convertFloat;
                convertFloat = 0;
                decimal.TryParse(txtBestPrice.Text, out convertFloat);
                productToSave.Best_Cost_Price = convertFloat;
                double convertDouble = 0;
                // The quantity fields parse as doubles with the same fall-back to 0.
                double.TryParse(txtEOQ.Text, out convertDouble);
                productToSave.Economic_Order_Qty = convertDouble;
                convertDouble = 0;
                double.TryParse(txtEMQ.Text, out convertDouble);
                productToSave.Economic_Manufacture_Qty = convertDouble;
                convertDouble = 0;
                double.TryParse(txtReOrderLevel.Text, out convertDouble);
                productToSave.Replenish_Stock_Level_Qty = convertDouble;
                productToSave.Brand = txtBrand.Text;
                productToSave.Purchase_UOM = txtPurchaseUOM.Text;
                productToSave.Product_Type = cmbProductType.Text;
                productToSave.Purchase_Nominal_Code = txtPurchaseNominalID.Text;

                // An empty picture box saves null, which clears any stored image.
                if (pbProductImage.Image != null)
                {
                    productToSave.Product_Image = imageToByteArray(pbProductImage.Image);
                }
                else
                {
                    productToSave.Product_Image = null;
                }

                productToSave.Select_Default_Supplier_By = cmbSelectSupplierBy.Text;


                try
                {
                    // On success currentProduct points at the saved object, so later saves update
                    // rather than insert and line saves use its Product_Key. The top code and
                    // issue fields are refreshed and changesMade is cleared. On failure both
                    // currentProduct and changesMade keep their earlier values.
                    productsSession.Save(productToSave);
                    currentProduct = productToSave;
                    txtProductCodeTop.Text = productToSave.Product_Code;
                    txtIssueLevelTop.Text = productToSave.Issue_Level;

                    changesMade = false;
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Cannot save new product! Please make sure the product code is unique!" + Environment.NewLine + Environment.NewLine + ex.Message);
                }
            }
            else
            {
                // Reached only when the product code is empty.
                MessageBox.Show("Fields in Yellow are required before saving!");
            }
        }

        /// <summary>
        /// Writes one grid row to tblProductRoutings in the default session. An ID that is DBNull,
        /// "0" or "" creates a new record; any other ID is read by key, and a missing record shows
        /// a message and saves nothing. currentProduct must be set first, because its Product_Key
        /// becomes the owner.
        /// </summary>
        private void saveRoutingLineItem(DataRow row)
        {
            Database_Objects.tblProductRoutings dbRouting;

            if ((row["ID"] == DBNull.Value) || (row["ID"].ToString() == "0") || (row["ID"].ToString() == ""))
            {
                //Brand new line!
                dbRouting = new Database_Objects.tblProductRoutings();
            }
            else
            {
                //EXISTING LINE!
                int rowID = Convert.ToInt32(row["ID"]);
                dbRouting = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductRoutings>(rowID);
            }

            if (dbRouting != null)
            {
                dbRouting.Product_ID = currentProduct.Product_Key;

                int convertInt = 0;
                int.TryParse(row["Stage"].ToString(), out convertInt);
                dbRouting.Stage = convertInt;

                // Text fields are copied only when the cell is not DBNull, so an empty cell keeps
                // the stored value on an existing record.
                if (row["Description"] != DBNull.Value)
                {
                    dbRouting.Description = row["Description"].ToString();
                }

                if (row["Notes"] != DBNull.Value)
                {
                    dbRouting.Notes = row["Notes"].ToString();
                }

                if (row["Prog_No"] != DBNull.Value)
                {
                    dbRouting.Prog_No = row["Prog_No"].ToString();
                }

                if (row["Tool_No"] != DBNull.Value)
                {
                    dbRouting.Tool_No = row["Tool_No"].ToString();
                }

                // Every routing saved this way is marked as in use.
                dbRouting.Use_Routing = true;

                double convertFloat = 0;
                // DBNull.ToString() is "", so empty numeric cells save as 0.
                double.TryParse(row["Prog_Minutes"].ToString(), out convertFloat);
                dbRouting.Prog_Minutes = convertFloat;

                convertFloat = 0;
                double.TryParse(row["Set_Minutes"].ToString(), out convertFloat);
                dbRouting.Set_Minutes = convertFloat;

                convertFloat = 0;
                double.TryParse(row["Run_Minutes"].ToString(), out convertFloat);
                dbRouting.Run_Minutes = convertFloat;

                if (row["Work_Centre"] != DBNull.Value)
                {
                    dbRouting.Work_Center_ID = row["Work_Centre"].ToString();
                }

                convertFloat = 0;
                double.TryParse(row["Hourly_Rate"].ToString(), out convertFloat);
                dbRouting.Hourly_Rate = convertFloat;

                bool bValue = false;
                // A ticked cell reads as "True" and gives true; an empty cell gives "", which
                // fails to parse and saves false.
                bool.TryParse(row["Run_As_Second_MC"].ToString(), out bValue);
                dbRouting.Run_As_Second_MC = bValue;

                bValue = false;
                bool.TryParse(row["Inspection_Required"].ToString(), out bValue);
                dbRouting.Requires_Inspection = bValue;

                Session.DefaultSession.Save(dbRouting);

                // Writing the key back makes the next save of this row update the same record
                // instead of inserting a new one.
                row["ID"] = dbRouting.Routing_ID;
            }
            else
            {
                MessageBox.Show("Line item X cannot be updated, it may no longer exist");
            }
        }

        /// <summary>
        /// Writes one grid row to tblProductsBOMs in the default session. A DBNull ID also counts
        /// as new, since DBNull.ToString() is "". As with routing lines, currentProduct must be
        /// set, and a key that no longer exists shows a message.
        /// </summary>
        private void saveBOMLineItem(DataRow row)
        {
            Database_Objects.tblProductsBOMs newBOMLine;

            if ((row["ID"] == null) || (row["ID"].ToString() == ""))
            {
                //Brand new line!
                newBOMLine = new Database_Objects.tblProductsBOMs();
            }
            else
            {
                //EXISTING LINE!
                int rowID = Convert.ToInt32(row["ID"]);
                newBOMLine = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductsBOMs>(rowID);
            }

            if (newBOMLine != null)
            {
                // The line is tied to the product through its Product_Key, e.g. "ABC123+2".
                newBOMLine.Product_ID = currentProduct.Product_Key;

                if (row["Work_Centre"] != DBNull.Value)
                {
                    newBOMLine.Work_Center_ID = row["Work_Centre"].ToString();
                }
                if (row["Req_Product_Code"] != DBNull.Value)
                {
                    newBOMLine.Req_Product_Code = row["Req_Product_Code"].ToString();
                }
                if (row["Issue_Level"] != DBNull.Value)
                {
                    newBOMLine.Issue_Level = row["Issue_Level"].ToString();
                }
                if (row["Description"] != DBNull.Value)
                {
                    newBOMLine.Req_Product_Description = row["Description"].ToString();
                }
                int convertint = 0;
                double convertDouble = 0;
                double.TryParse(row["Req_Product_Qty"].ToString(), out convertDouble);
                newBOMLine.Req_Product_Qty = convertDouble;
                if (row["UOM"] != DBNull.Value)
                {
                    newBOMLine.UOM = row["UOM"].ToString();
                }
                convertDouble = 0;
                double.TryParse(row["UOM_Length"].ToString(), out convertDouble);
                newBOMLine.UOM_Length = convertDouble;
                convertDouble = 0;
                double.TryParse(row["Component_Length"].ToString(), out convertDouble);
                newBOMLine.Component_Length = convertDouble;
                if (row["Notes"] != DBNull.Value)
                {
                    newBOMLine.Notes = row["Notes"].ToString();
                }
                if (row["External_Notes"] != DBNull.Value)
                {
                    newBOMLine.External_Notes = row["External_Notes"].ToString();
                }
                if (row["PEIN"] != DBNull.Value)
                {
                    // The suffix is stripped before storing, e.g. "X1 (Previously Estimated For An
                    // Estimate)" is stored as "X1".
                    newBOMLine.PE_IN = row["PEIN"].ToString().Replace(" (Previously Estimated For An Estimate)", "");
                }
                convertint = 0;
                int.TryParse(row["PE_ID"].ToString(), out convertint);
                newBOMLine.PE_ID = convertint;

                convertint = 0;
                int.TryParse(row["Stage"].ToString(), out convertint);
                // The row's Stage is stored as Routing_Stage, linking the BOM line to a routing
                // stage number.
                newBOMLine.Routing_Stage = convertint;

                convertDouble = 0;
                double.TryParse(row["Set_Batch_Cost"].ToString(), out convertDouble);
                newBOMLine.Set_Batch_Cost = convertDouble;

                convertDouble = 0;
                double.TryParse(row["Cost_Price"].ToString(), out convertDouble);
                newBOMLine.Cost_Price = convertDouble;

                convertDouble = 0;
                double.TryParse(row["Carriage_Price"].ToString(), out convertDouble);
                newBOMLine.Carriage_Price = convertDouble;

                convertDouble = 0;
                double.TryParse(row["Percent_Mark_Up"].ToString(), out convertDouble);
                newBOMLine.Percent_Mark_Up = convertDouble;

                convertDouble = 0;
                double.TryParse(row["combiRMCost"].ToString(), out convertDouble);
                newBOMLine.RM_Cost = convertDouble;

                convertDouble = 0;
                double.TryParse(row["combiMFROrderQty"].ToString(), out convertDouble);
                newBOMLine.MFR_Order_Qty = convertDouble;

                convertDouble = 0;
                double.TryParse(row["Days"].ToString(), out convertDouble);
                newBOMLine.Days = convertDouble;
                bool convertBool = false;
                // Certificate and testing flags parse "True" as true; an empty cell saves false.
                bool.TryParse(row["CofC"].ToString(), out convertBool);
                newBOMLine.C_of_C = convertBool;
                convertBool = false;
                bool.TryParse(row["CofA"].ToString(), out convertBool);
                newBOMLine.C_of_A = convertBool;
                convertBool = false;
                bool.TryParse(row["CCMP"].ToString(), out convertBool);
                newBOMLine.C_of_CMP = convertBool;
                convertBool = false;
                bool.TryParse(row["Testing"].ToString(), out convertBool);
                newBOMLine.Testing = convertBool;

                convertint = 0;
                int.TryParse(row["Supplier_ID"].ToString(), out convertint);
                newBOMLine.Supplier_ID = convertint;

                // Copied without a DBNull check; an empty cell stores "".
                newBOMLine.Nominal_ID = row["Nominal_ID"].ToString();

                if (row["Supplier_Part_No"] != DBNull.Value)
                {
                    newBOMLine.Supplier_Part_No = row["Supplier_Part_No"].ToString();
                }

                Session.DefaultSession.Save(newBOMLine);

                //Update the datatable with the PK
                row["ID"] = newBOMLine.BOM_ID;
            }
            else
            {
                // Shown when the row's ID no longer matches a stored BOM line.
                MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
            }
        }
    }
}

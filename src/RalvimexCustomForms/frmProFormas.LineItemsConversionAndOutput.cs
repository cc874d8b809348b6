/*
 * Manages the pro forma's line-item grid and its output. Ending an edit in a price-related cell
 * recalculates that row's origin, unit, net, VAT and gross values, then all three footer totals.
 * F12 and double-click on a product code run the product search, number the line, set the default
 * VAT code and then fill the row from the product table. The conversion, email and print routines
 * save pending changes first, then read `currentProFormaHeader`. The `changesMade` and
 * `discountChanged` flags are shared with the rest of the form and are set and cleared by the
 * event handlers here.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.frmStock;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProFormas : Form
    {
        /// <summary>
        ///     Fills in the item No column for the selected row
        /// </summary>
        /// <param name="selectedRow">The index of the row to number</param>
        private void computeLineNumber(int selectedRow)
        {
            // A row keeps any item number it already has. An empty first row gets 1, and an empty
            // later row gets the previous row's number plus one. For example, if the row above
            // holds 3, this row gets 4.
            try
            {
                if (dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value == null ||
                    dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value.ToString() == "")
                    if (selectedRow == 0)
                    {
                        dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value = 1;
                        return;
                    }

                // This runs only for rows after the first, because an empty row 0 has already
                // returned. If the previous cell is null, the row is left unnumbered. A previous
                // value that Convert cannot turn into an integer throws, and that ends in the
                // catch below.
                if (dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value == null ||
                    dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value.ToString() == "")
                    //previous Line no
                    if (dgvLineItems.Rows[selectedRow - 1].Cells["itemsItemNo"].Value != null)
                        dgvLineItems.Rows[selectedRow].Cells["itemsItemNo"].Value =
                            Convert.ToInt32(dgvLineItems.Rows[selectedRow - 1].Cells["itemsItemNo"].Value) + 1;
            }
            catch (Exception)
            {
                // Any exception while numbering shows this message, and the grid is left as it was
                // at the point of failure.
                MessageBox.Show(
                    "Item number has not been automatically filled in. This happens on first use of this form.");
            }
        }

        /// <summary>
        /// Sums the VAT amount of each real row. Cells that are null or won't parse count as 0,
        /// because TryParse leaves the out value at 0 when it fails. Math.Round uses banker's
        /// rounding, so a total of 2.125 shows as 2.12, and N2 adds the culture's group separators.
        /// </summary>
        private void calculateVATTotal()
        {
            var vatTotal = new decimal();

            // The grid's trailing placeholder row has no data and is skipped.
            foreach (DataGridViewRow row in dgvLineItems.Rows)
                if (!row.IsNewRow)
                {
                    var vatAmountRow = new decimal();

                    if (row.Cells["itemsVATAmount"].Value != null)
                        decimal.TryParse(row.Cells["itemsVATAmount"].Value.ToString(), out vatAmountRow);

                    vatTotal = vatTotal + vatAmountRow;
                }

            txtVATTotal.Text = Math.Round(vatTotal, 2).ToString("N2");
        }

        /// <summary>
        /// Works the same way as the VAT total, over the net value column. For example, rows of
        /// 25.5 and 10.004 give 35.504, which shows as 35.50.
        /// </summary>
        private void calculatedNetTotal()
        {
            var netTotal = new decimal();

            foreach (DataGridViewRow row in dgvLineItems.Rows)
                if (!row.IsNewRow)
                {
                    var netProduct = new decimal();

                    if (row.Cells["itemsNetValue"].Value != null)
                        decimal.TryParse(row.Cells["itemsNetValue"].Value.ToString(), out netProduct);

                    netTotal = netTotal + netProduct;
                }

            txtNetTotal.Text = Math.Round(netTotal, 2).ToString("N2");
        }

        /// <summary>
        /// Works the same way as the other totals, over the gross value column.
        /// </summary>
        private void calculatedGrossTotal()
        {
            var grossTotal = new decimal();

            foreach (DataGridViewRow row in dgvLineItems.Rows)
                if (!row.IsNewRow)
                {
                    var grossProduct = new decimal();

                    if (row.Cells["itemsGrossValue"].Value != null)
                        decimal.TryParse(row.Cells["itemsGrossValue"].Value.ToString(), out grossProduct);

                    grossTotal = grossTotal + grossProduct;
                }

            txtGrossTotal.Text = Math.Round(grossTotal, 2).ToString("N2");
        }


        /// <summary>
        ///     Converts the currently selected Pro Forma into a Sales Order
        /// </summary>
        /// <remarks>
        ///     Unsaved changes are saved first, and the user is asked to confirm the conversion.
        /// </remarks>
        public void convertProFormaToSalesOrder()
        {
            // Pending edits are saved, and the record is loaded again by its ID. The header fields
            // copied below are then the stored ones and not unsaved screen values.
            if (changesMade)
            {
                saveRecord();
                loadRecord(currentProFormaHeader.PF_ID.ToString());
            }

            var YesNo = new frmYesNo("Convert Pro Forma " + currentProFormaHeader.PF_ID + " to Sales Order?",
                "Convert to Sales Order?", "Question");
            YesNo.ShowDialog();

            if (YesNo.result) //if yes......
            {
                // The pro forma header is copied onto a new sales order. Its "PFTo" fields become
                // the invoice-to fields, and PF_Company, PF_Rep_Code and PF_Client become the SO_
                // equivalents. Quote_ID and PF_ID are kept so the order points back to its
                // sources. Creation, modification and order dates all take the current time.
                var currentSalesOrder = new tblSalesOrderHeaders();

                currentSalesOrder.Created_By = Convert.ToInt32(frmShell.User_ID);
                currentSalesOrder.Created_On = DateTime.Now;
                currentSalesOrder.Modified_By = Convert.ToInt32(frmShell.User_ID);
                currentSalesOrder.Modified_On = DateTime.Now;
                currentSalesOrder.DeliverTo_Type = currentProFormaHeader.DeliverTo_Type;
                currentSalesOrder.DeliverTo_ID = currentProFormaHeader.DeliverTo_ID;
                currentSalesOrder.DeliveryTime = currentProFormaHeader.DeliveryTime;
                currentSalesOrder.InvoiceTo_Type = currentProFormaHeader.PFTo_Type;
                currentSalesOrder.InvoiceTo_ID = currentProFormaHeader.PFTo_ID;
                currentSalesOrder.InvoiceToContact_ID = currentProFormaHeader.PFToContact_ID;
                currentSalesOrder.DeliverToContact_ID = currentProFormaHeader.DeliverToContact_ID;
                currentSalesOrder.PO_No = currentProFormaHeader.PO_No;
                currentSalesOrder.Quote_ID = currentProFormaHeader.Quote_ID;
                currentSalesOrder.PF_ID = currentProFormaHeader.PF_ID;
                currentSalesOrder.Reference = currentProFormaHeader.Reference;
                currentSalesOrder.SO_Company = currentProFormaHeader.PF_Company;
                currentSalesOrder.SO_Rep_Code = currentProFormaHeader.PF_Rep_Code;
                currentSalesOrder.SO_Client = currentProFormaHeader.PF_Client;
                currentSalesOrder.SO_Date = DateTime.Now;
                currentSalesOrder.Internal_Contact = currentProFormaHeader.Internal_Contact;
                currentSalesOrder.Internal_Notes = currentProFormaHeader.Internal_Notes;
                currentSalesOrder.External_Notes = currentProFormaHeader.External_Notes;
                currentSalesOrder.Hide_Total = currentProFormaHeader.Hide_Total;
                currentSalesOrder.Conversion_Rate = currentProFormaHeader.Conversion_Rate;
                currentSalesOrder.Currency = currentProFormaHeader.Currency;


                // The header is saved before any detail line because each line reads
                // currentSalesOrder.SO_ID to link itself to the order.
                Session.DefaultSession.Save(currentSalesOrder);


                // Only real rows with a non-empty item number become order lines. Within a row,
                // each field is copied only when its cell text is non-empty, so a blank cell
                // leaves the detail's default value. The grid's net value goes into Net_Price, and
                // its notes go into Internal_Notes.
                foreach (DataGridViewRow row in dgvLineItems.Rows)
                    if (!row.IsNewRow) //new empty row
                        if (row.Cells["itemsItemNo"] != null && row.Cells["itemsItemNo"].Value.ToString() != "")
                        {
                            var line = new tblSalesOrderDetails();
                            line.SO_ID = currentSalesOrder.SO_ID;

                            if (row.Cells["itemsItemNo"].Value.ToString() != "")
                                line.Line_No = Convert.ToInt32(row.Cells["itemsItemNo"].Value);

                            if (row.Cells["itemsProductCode"].Value.ToString() != "")
                                line.Product_Code = row.Cells["itemsProductCode"].Value.ToString();

                            if (row.Cells["itemsDescription"].Value.ToString() != "")
                                line.Description = row.Cells["itemsDescription"].Value.ToString();

                            if (row.Cells["itemsQty"].Value.ToString() != "")
                                line.Qty = Convert.ToDouble(row.Cells["itemsQty"].Value);

                            if (row.Cells["itemsNetValue"].Value.ToString() != "")
                                line.Net_Price = Convert.ToDouble(row.Cells["itemsNetValue"].Value);

                            if (row.Cells["itemsVATCode"].Value.ToString() != "")
                                line.VAT_Code = Convert.ToInt32(row.Cells["itemsVATCode"].Value);

                            if (row.Cells["itemsVATAmount"].Value.ToString() != "")
                                line.VAT_Amount = Convert.ToDouble(row.Cells["itemsVATAmount"].Value);

                            if (row.Cells["itemsUnitPrice"].Value.ToString() != "")
                                line.Unit_Price = Convert.ToDouble(row.Cells["itemsUnitPrice"].Value);

                            if (row.Cells["itemsBasePrice"].Value.ToString() != "")
                                line.Base_Price = Convert.ToDouble(row.Cells["itemsBasePrice"].Value);

                            if (row.Cells["itemsUOM"].Value.ToString() != "")
                                line.UOM = row.Cells["itemsUOM"].Value.ToString();

                            if (row.Cells["itemsGrossValue"].Value.ToString() != "")
                                line.Gross_Value = Convert.ToDouble(row.Cells["itemsGrossValue"].Value);

                            if (row.Cells["itemsNotes"].Value.ToString() != "")
                                line.Internal_Notes = row.Cells["itemsNotes"].Value.ToString();

                            Session.DefaultSession.Save(line);
                        }

                // Recording the new order's ID on the pro forma links the two records, and saving
                // the pro forma stores that link.
                currentProFormaHeader.Converted_SO_ID = currentSalesOrder.SO_ID;
                Session.DefaultSession.Save(currentProFormaHeader);

                var YesNo2 = new frmYesNo("Sales Order " + currentSalesOrder.SO_ID + " created." + Environment.NewLine +
                                          "Open it now?", "Conversion Complete", "Success");
                YesNo2.ShowDialog();

                if (YesNo2.result)
                {
                    // recordToLoad is set before Show so the sales order form opens on the new
                    // order. It is shown as a sibling MDI child.
                    var so = new frmSalesOrders();
                    so.recordToLoad = currentSalesOrder.SO_ID;
                    so.MdiParent = MdiParent;
                    so.Tag = "";
                    so.Show();
                }
            }

            // The confirmation dialog is disposed whether the user answered yes or no.
            YesNo.Dispose();
        }


        // Creates a new pro forma when you open the form
        public void startNewRecord()
        {
            // Pending edits to the current record are saved before the form is cleared. Setting
            // the header to null afterwards marks the screen as a new, unsaved pro forma.
            if (changesMade) saveRecord();

            resetFormControls();
            currentProFormaHeader = null;
            txtProFormaNo.Text = "NEW";
            txtInternalContact.Text = frmShell.Username;
            txtInternalContact.Tag = frmShell.User_ID;
            cmbProFormaTo.Text = "Use Company";
            cmbDeliverTo.Text = "Use Company";

            //WITH THE SELECT TOP 1 query -  we have a boolean of default, so hence limit 1 should find one value....!
            var sql = "SELECT TOP 1 ISO_Abrv FROM tblCurrencyTypes WHERE [Default] = 1";
            // The setting picks the SQL dialect. "MSSQL" keeps the TOP 1 form with bracketed
            // names, and any other value switches to backtick quoting with LIMIT 1.
            if (Properties.Settings.Default.SQL_Mode != "MSSQL")
                sql = "SELECT ISO_Abrv FROM tblCurrencyTypes WHERE `Default` = 1 LIMIT 1";

            var defaultCurrency = Session.DefaultSession.ExecuteScalar(sql);
            // When no currency row is flagged as default, the scalar is null and the currency box
            // keeps whatever the reset left. The conversion rate still defaults to 1.00.
            if (defaultCurrency != null)
                cmbCurrency.Text = defaultCurrency.ToString();
            txtConversionRate.Text = "1.00";

            // The flag is cleared last so the default values written above are not treated as user
            // edits that need saving.
            changesMade = false;
        }

        /// <summary>
        /// A shared change handler that marks the record as edited. It takes no other action.
        /// </summary>
        private void setChangesMade(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// The grid layout is stored before anything else. If changesMade is still true after
        /// saveRecord, the save did not complete and the close is cancelled, so unsaved work stays
        /// on screen.
        /// </summary>
        private void frmProFormas_FormClosing(object sender, FormClosingEventArgs e)
        {
            DataGridViewFunctions.saveDataGridViewLayoutToDB(Name, dgvLineItems);
            //prompt the user to save if changes have been made
            if (changesMade) saveRecord();
            if (changesMade) e.Cancel = true;
        }

        private void frmProFormas_Shown(object sender, EventArgs e)
        {
            // After the stored layout is applied, the flag is cleared so that loading the form
            // does not count as an edit.
            DataGridViewFunctions.loadDataGridViewLayoutFromDB(Name, dgvLineItems);
            changesMade = false;
        }

        /// <summary>
        /// Any row added to the grid marks the record as changed.
        /// </summary>
        private void dgvLineItems_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            changesMade = true;
        }

        private void btnConvertToSalesOrder_Click(object sender, EventArgs e)
        {
            // Conversion is allowed only for a saved, authorised pro forma. A null header, meaning
            // a new record, gets the same message as an unauthorised one.
            if (currentProFormaHeader != null && currentProFormaHeader.PF_Authorised)
                convertProFormaToSalesOrder();
            else
                MessageBox.Show("Pro Forma Not Authorised!" + Environment.NewLine + "Please authorise Pro Forma first!");
        }

        /// <summary>
        /// Fills a row from the product table using its product code. If the issue level cell is
        /// empty or DBNull, the search is by code alone; otherwise it is by code and issue level.
        /// One match fills the row directly. Several matches open the product search. No match
        /// offers to create the product.
        /// </summary>
        private void loadProductInfo(DataGridViewCell cell)
        {
            // The collection is built on the form's `session` field, not on
            // Session.DefaultSession.
            var products = new XPCollection<tblProducts>(session);

            if (dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value == DBNull.Value ||
                dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value.ToString() == "")
                products.Criteria = CriteriaOperator.Parse("Product_Code = ?",
                    Convert.ToString(dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value));
            else
                products.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?",
                    Convert.ToString(dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value),
                    Convert.ToString(dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value));

            // The using block disposes the collection once the row has been filled, whichever
            // branch ran.
            using (products)
            {
                products.Load();
                if (products.Count == 1)
                {
                    // Base and unit price both take the sales price, and the discount is reset to
                    // 0, so unit = base × (1 + 0) matches. Net, VAT and gross are not recalculated
                    // in this method.
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value =
                        products[0].Issue_Level;
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsDescription"].Value =
                        products[0].Full_Description;
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsBasePrice"].Value = products[0].Sales_Price;
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsUnitPrice"].Value = products[0].Sales_Price;
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsDiscount"].Value = 0;
                    dgvLineItems.Rows[cell.RowIndex].Cells["itemsUOM"].Value = products[0].Sales_UOM;
                }
                else if (products.Count > 1)
                {
                    // The search opens with "product_code:" followed by the typed code, so it
                    // starts from the ambiguous matches.
                    var search = new frmSearchRalvimexProducts("");
                    search.SetInitialSearchText("product_code:" +
                                                dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value);

                    search.ShowDialog();

                    // An empty Product_Key means the user closed the search without choosing. The
                    // row is then left as typed.
                    if (search.Product_Key != "")
                    {
                        var selectedProduct = session.GetObjectByKey<tblProducts>(search.Product_Key);

                        if (selectedProduct != null)
                        {
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value =
                                selectedProduct.Product_Code;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value =
                                selectedProduct.Issue_Level;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsDescription"]
                                .Value = selectedProduct.Full_Description;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsBasePrice"]
                                .Value = selectedProduct.Sales_Price;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsUnitPrice"]
                                .Value = selectedProduct.Sales_Price;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsDiscount"].Value = 0;
                            dgvLineItems.Rows[cell.RowIndex].Cells["itemsUOM"].Value =
                                selectedProduct.Sales_UOM;
                        }
                    }
                }
                else
                {
                    // With no match the user may create the product; the row then takes what the
                    // new-product form returns once it has saved the product.
                    if (MessageBox.Show("This product is not in the database, would you like to add it now?",
                            "Product not in database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The new-product form is pre-filled with the row's code, issue level and
                        // description. Only when it returns OK are its values, including UOM,
                        // copied back. Prices are not set on this path.
                        var newProduct = new frmNewProductFromLineItem();
                        newProduct.productCode = dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value
                            .ToString();
                        newProduct.issueLevel = dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value
                            .ToString();
                        newProduct.Description = dgvLineItems.Rows[cell.RowIndex].Cells["itemsDescription"]
                            .Value.ToString();

                        if (newProduct.ShowDialog() != DialogResult.OK)
                        {
                            newProduct.Dispose();
                            return;
                        }
                        dgvLineItems.Rows[cell.RowIndex].Cells["itemsProductCode"].Value = newProduct.productCode;
                        dgvLineItems.Rows[cell.RowIndex].Cells["itemsIssueLevel"].Value = newProduct.issueLevel;
                        dgvLineItems.Rows[cell.RowIndex].Cells["itemsDescription"].Value = newProduct.Description;
                        dgvLineItems.Rows[cell.RowIndex].Cells["itemsUOM"].Value = newProduct.UOM;
                        newProduct.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// When the base origin is edited, base price = origin ÷ conversion rate. For example, 120
        /// at a rate of 1.2 gives 100. The origin column is also in the price block below, so the
        /// origin is then rewritten as 100 × 1.2 = 120.
        /// </summary>
        private void dgvLineItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var currentColumn = e.ColumnIndex;
            var currentRow = dgvLineItems.Columns["itemsProductCode"].Index;

            //POPULATE THE BASE ORIGIN
            if (e.ColumnIndex == dgvLineItems.Columns["itemsBaseOrigin"].Index &&
                dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value != null)
                dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value =
                    Convert.ToDouble(dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value) /
                    Convert.ToDouble(txtConversionRate.Text);


            //POPULATE PRICES

            if (e.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsQty"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsBasePrice"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsBaseOrigin"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsDiscount"].Index ||
                e.ColumnIndex ==
                dgvLineItems.Columns["itemsVATCode"]
                    .Index) //re-calculate if data is changed in any of these columns
            {
                // Each value starts at 0. A null or unparseable cell therefore counts as zero in
                // the arithmetic that follows.
                double unitPrice = 0;
                double basePrice = 0;
                double discount = 0;
                double qty = 0;
                double vatAmount = 0;
                var VATCode = 0;

                // Worked example: base 10, stored discount -0.15 and qty 3 give unit 8.5 and net
                // 25.5. VAT code at 20% gives VAT 5.1, so gross is 30.6. At a conversion rate of
                // 1.2 the origin becomes 12.
                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value != null)
                    double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value.ToString(),
                        out basePrice);
                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value != null)
                {
                    double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value.ToString(),
                        out discount);
                    if (e.ColumnIndex == dgvLineItems.Columns["itemsDiscount"].Index && discountChanged)
                    {
                        // Only when the discount column itself was just given a new value is the
                        // typed figure treated as a percentage and scaled, so typing -15 stores
                        // -0.15; edits to other columns, and an edit of the discount that ends
                        // without a new value, reuse the stored fraction unchanged.
                        discount = discount / 100;
                        dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = discount;
                    }
                }

                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsQty"].Value != null)
                    double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsQty"].Value.ToString(), out qty);
                if (dgvLineItems.Rows[e.RowIndex].Cells["itemsVATCode"].Value != null)
                    int.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsVATCode"].Value.ToString(),
                        out VATCode);

                // If the rate text doesn't parse, the rate is 0, which writes an origin of 0.
                double conversionRate = 0;
                double.TryParse(txtConversionRate.Text, out conversionRate);
                dgvLineItems.Rows[e.RowIndex].Cells["itemsBaseOrigin"].Value =
                    basePrice * conversionRate; //POPULATE THE ORIGIN AS IT IS THE BASE PRICE * CONVERSION RATE


                unitPrice = basePrice * (1 + discount); //POPULATE UNIT PRICE

                // Unit, net, VAT and gross are stored as strings rounded to four decimals. The
                // footer totals parse them back when they sum.
                dgvLineItems.Rows[e.RowIndex].Cells["itemsUnitPrice"].Value = Math.Round(unitPrice, 4).ToString();

                var netValue = Math.Round(unitPrice * qty, 4); //POPULATE NET VALUE

                dgvLineItems.Rows[e.RowIndex].Cells["itemsNetValue"].Value = Math.Round(netValue, 4).ToString();

                // The VAT code is used as the key into the VAT table. A code of 0, or one with no
                // record, leaves vatAmount at 0. The VAT cell then reads "0.0000" and gross equals
                // net.
                var VAT = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(VATCode);
                if (VAT != null)
                {
                    // The rate is a percentage, so net 25.5 at rate 20 gives 25.5 / 100 × 20 =
                    // 5.1.
                    vatAmount = netValue / 100 * VAT.Rate;
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsVATAmount"].Value = Math.Round(vatAmount, 4).ToString();
                }
                else
                {
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsVATAmount"].Value = "0.0000";
                }

                dgvLineItems.Rows[e.RowIndex].Cells["itemsGrossValue"]
                    .Value = Math.Round(netValue + vatAmount, 4).ToString();
            }

            //UNIT PRICE
            if (e.ColumnIndex == dgvLineItems.Columns["itemsUnitPrice"].Index)
            {
                double unitcost = 0;
                double basecost = 0;
                double discount = 0;


                // If either cell doesn't parse, TryParse leaves its value at 0, which leads to the
                // NaN or infinity case described below.
                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsBasePrice"].Value.ToString(),
                    out basecost);
                double.TryParse(dgvLineItems.Rows[e.RowIndex].Cells["itemsUnitPrice"].Value.ToString(),
                    out unitcost);

                // The inverse of the unit price formula, so the stored discount stays a fraction:
                // base 10, unit 8.5 gives (8.5 - 10) / 10 = -0.15. With base 0 and unit 0 the
                // result is NaN and base 0 with a non-zero unit gives an infinity; both are stored
                // as 0.
                discount = (unitcost - basecost) / basecost;

                if (double.IsNaN(discount) || double.IsInfinity(discount))
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = 0;
                else
                    dgvLineItems.Rows[e.RowIndex].Cells["itemsDiscount"].Value = discount;
            }


            // The footer totals are recalculated after every ended edit, whichever column it was
            // in. Each total reads the values this handler has just written.
            calculatedNetTotal();
            calculateVATTotal();
            calculatedGrossTotal();
            // The discount written above is a stored fraction, not a newly entered one.
            discountChanged = false;
        }


        /// <summary>
        /// Product_Code is set to null before the search opens. Still null afterwards means nothing
        /// was picked, and the cell is left unchanged.
        /// </summary>
        private void lookupProductCodes(DataGridViewCell cell)
        {
            var productSearch = new frmSearchRalvimexProducts("");
            productSearch.Product_Code = null;
            productSearch.ShowDialog();
            if (productSearch.Product_Code != null) cell.Value = productSearch.Product_Code;
            productSearch.Dispose();
        }

        private void dgvLineItems_KeyUp(object sender, KeyEventArgs e)
        {
            // If the pro forma has not been saved yet, saveHeader is called first, because the
            // authorised check below reads the header. Once authorised, all the keys below are
            // ignored.
            if (currentProFormaHeader == null) saveHeader();
            if (!currentProFormaHeader.PF_Authorised) //your pro forma is authortised - you cant change things grrr! :)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    // Insert adds a row through the shared helper and then runs the same handler
                    // as a user-added row, passing null arguments.
                    DataGridViewFunctions.insertDataGridViewRow(dgvLineItems);
                    dgvLineItems_UserAddedRow(null, null);
                }

                // F12 works only in the product code column. It runs the search and commits the
                // edit, then loads the product so the lookup reads the committed code.
                if (e.KeyCode == Keys.F12 && dgvLineItems.CurrentCell != null &&
                    dgvLineItems.CurrentCell.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index)
                {
                    lookupProductCodes(dgvLineItems.CurrentCell);

                    if (dgvLineItems.IsCurrentCellDirty || dgvLineItems.IsCurrentRowDirty)
                    {
                        // The edit is committed to the grid first. Ending the currency manager's
                        // edit then pushes the row into the bound data source before numbering
                        // reads it.
                        dgvLineItems.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        ((CurrencyManager)dgvLineItems.BindingContext[dgvLineItems.DataSource, dgvLineItems.DataMember])
                            .EndCurrentEdit();
                        // Numbering and the default VAT code are applied only when the search left
                        // the cell or row dirty, that is, when a value was actually placed.
                        computeLineNumber(dgvLineItems.CurrentRow.Index);
                        dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value =
                            defaultVATCode;
                    }

                    dgvLineItems.EndEdit(DataGridViewDataErrorContexts.Commit);

                    loadProductInfo(dgvLineItems.CurrentCell);
                }

                // F11 fills the current cell from the row above, using the shared grid helper.
                if (e.KeyCode == Keys.F11)
                    DataGridViewFunctions.copyAboveCellValues(dgvLineItems, dgvLineItems.CurrentCell);
            }
        }


        private void dgvLineItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header row, which has index -1, are ignored.
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == dgvLineItems.Columns["itemsProductCode"].Index)
            {
                // Follows the same sequence as F12 in the key handler: search, commit, number the
                // line, default the VAT code, then load product details.
                lookupProductCodes(dgvLineItems.Rows[e.RowIndex].Cells[e.ColumnIndex]);

                if (dgvLineItems.IsCurrentCellDirty || dgvLineItems.IsCurrentRowDirty)
                {
                    dgvLineItems.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ((CurrencyManager)dgvLineItems.BindingContext[dgvLineItems.DataSource, dgvLineItems.DataMember])
                        .EndCurrentEdit();
                    computeLineNumber(dgvLineItems.CurrentRow.Index);
                    dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value =
                        defaultVATCode;
                }

                dgvLineItems.EndEdit(DataGridViewDataErrorContexts.Commit);

                loadProductInfo(dgvLineItems.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            }

            if (e.ColumnIndex == dgvLineItems.Columns["itemsDescription"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsNotes"].Index ||
                e.ColumnIndex == dgvLineItems.Columns["itemsSectionHeader"].Index)
            {
                // Description, notes and section header cells open in a multi-line editor. The
                // cell takes the editor's text when it closes, whatever button closed it.
                var textEditor = new frmMultiLineTextPopup(false);
                textEditor.textBox1.Text = dgvLineItems.CurrentCell.Value.ToString();
                textEditor.ShowDialog();
                dgvLineItems.CurrentCell.Value = textEditor.textBox1.Text;
                textEditor.Dispose();
            }
        }

        /// <summary>
        /// Handling the event with an empty body stops the grid from showing its default data-error
        /// dialog.
        /// </summary>
        private void dgvLineItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }


        ///<summary>
        ///     Exports the current Pro Forma to PDF and opens an email with it attached.
        ///</summary>
        ///<remarks>
        ///     Unsaved changes are saved first. The email body is taken from the "Default Pro-Forma Text" global setting.
        ///</remarks>
        public void emailPF()
        {
            // A new or edited pro forma is saved first, so the report reads the stored record and
            // the header is not null below.
            if (changesMade || currentProFormaHeader == null) saveRecord();

            var COMPANY =
                Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (COMPANY != null)
            {
                var company = COMPANY.StringValue;
            }

            //CONTACT ID/NAME
            string name = "";
            // The greeting contact comes from the selected contact if the combo isn't "None".
            // Otherwise it is the recipient itself when the pro forma is addressed to a person. In
            // any other case the name stays empty and the ID stays 0.
            var cid = 0;

            if (cmbPFToContact.Text != "None")
            {
                name = cmbPFToContact.Text;
                cid = currentProFormaHeader.PFToContact_ID;
            }
            else if (currentProFormaHeader.PFTo_Type == "Contact") //person
            {
                name = Common.getFormattedContactName(currentProFormaHeader.PFTo_ID);
                cid = currentProFormaHeader.PFTo_ID;
            }

            // The report is filtered on PF_ID using the number shown in the pro forma number box.
            // The third argument names the export "Pro-Forma" followed by the ID.
            var reportViewer = new frmReportViewer("\\CrystalReportProForma.rpt", "{tblProFormaHeaders.PF_ID} = " +
                      txtProFormaNo.Text, "Pro-Forma" + currentProFormaHeader.PF_ID, txtProFormaToAddress.Text,
                txtDeliverToAddress.Text, txtInternalContact.Text, name, "Not Used", "Not Used");

            // The load handler is called directly, so the report is prepared without showing the
            // viewer. exportReport then returns the exported file's path, and an empty string
            // counts as failure.
            reportViewer.ReportViewer_Load(null, null);


            var documentLocation = reportViewer.exportReport();
            reportViewer.Dispose();


            if (documentLocation != "")
            {
                var emailsender = new frmSendEmail();
                emailsender.messageAttachments.Add(documentLocation);
                emailsender.messageTo = txtProFormaToEmail.Text;
                emailsender.messageSubject = "Pro-Forma " + currentProFormaHeader.PF_ID + " Attached";

                // The global template's #ID# placeholder is replaced by the pro forma number, and
                // #GREETING# by the greeting for the chosen contact. If the setting is missing or
                // null, the body is left as the email form has it.
                var email_body =
                    Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Pro-Forma Text");
                if (email_body != null && email_body.StringValue != null)
                    emailsender.messageBody = email_body.StringValue
                        .Replace("#ID#", currentProFormaHeader.PF_ID.ToString())
                        .Replace("#GREETING#", Common.getGreeting(cid));

                emailsender.sendingObjectType = "ProForma";
                emailsender.sendingObjectID = currentProFormaHeader.PF_ID;
                // The email is linked to the recipient company only when the pro forma is
                // addressed to a company.
                if (currentProFormaHeader.PFTo_Type == "Company")
                    emailsender.relatedCompany = currentProFormaHeader.PFTo_ID;
                emailsender.ShowDialog();

                // The history list is reloaded after the email dialog closes, so any transmission
                // it recorded appears on the form.
                loadTransmissionHistory(currentProFormaHeader.PF_ID);
            }
            else
            {
                MessageBox.Show("Pro Forma failed to export!");
            }
        }


        /// <summary>
        /// Uses the same save-first rule and contact-name choice as the email routine, but shows
        /// the report for printing. After the viewer closes the user confirms the print, and only a
        /// yes is logged.
        /// </summary>
        public void printPF()
        {
            if (changesMade || currentProFormaHeader == null) saveRecord();

            var COMPANY =
                Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (COMPANY != null)
            {
                var company = COMPANY.StringValue;
            }

            //CONTACT ID/NAME
            string name = "";

            if (cmbPFToContact.Text != "None")
            {
                name = cmbPFToContact.Text;
            }
            else if (currentProFormaHeader.PFTo_Type == "Contact") //person
            {
                name = Common.getFormattedContactName(currentProFormaHeader.PFTo_ID);
            }

            var reportViewer = new frmReportViewer("\\CrystalReportProForma.rpt", "{tblProFormaHeaders.PF_ID} = " +
                      txtProFormaNo.Text, "ProForma", txtProFormaToAddress.Text,
                txtDeliverToAddress.Text, txtInternalContact.Text, name, "Not Used", "Not Used");


            reportViewer.ShowDialog();
            reportViewer.Dispose();


            var printed = new frmYesNo("Did the Pro Forma Print OK?", "Pro Forma Printed?", "Question");
            printed.ShowDialog();

            if (printed.result)
            {
                var comms = new Communications();
                comms.type = "Printed";
                comms.sendingObjectType = "ProForma";
                comms.sendingObjectID = currentProFormaHeader.PF_ID;

                // For a company recipient, both the company and the chosen contact are linked. For
                // a person recipient, the recipient ID is linked as the contact.
                if (currentProFormaHeader.PFTo_Type == "Company")
                {
                    comms.relatedCompany = currentProFormaHeader.PFTo_ID;
                    comms.relatedContact = currentProFormaHeader.PFToContact_ID;
                }
                else
                {
                    comms.relatedContact = currentProFormaHeader.PFTo_ID;
                }

                comms.subject = "Pro Forma " + currentProFormaHeader.PF_ID + " Printed";
                comms.content = "Pro Forma " + currentProFormaHeader.PF_ID + " was printed by " + frmShell.Username +
                                " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                // Creates the communication record first, then its transmission history, then
                // refreshes the history list on screen.
                comms.createCommunication();
                comms.createTransmissionHistory(0);
                loadTransmissionHistory(currentProFormaHeader.PF_ID);
            }

            printed.Dispose();
        }


        /// <summary>
        /// A contact with a non-zero ID fills the phone and email boxes from that contact's work
        /// details. It uses a separate Session on the default XPO connection string, which is
        /// disposed afterwards. Choosing none puts back the values kept in each box's Tag.
        /// </summary>
        private void cmbPFToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            //get the contact's email address if a contact is selected
            if (cmbPFToContact.SelectedValue != null && Convert.ToInt32(cmbPFToContact.SelectedValue) != 0)
            {
                // If the contact cannot be found, the boxes keep their current text.
                var session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                var contact = session.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbPFToContact.SelectedValue));
                if (contact != null)
                {
                    txtProFormaToTelephone.Text = contact.Tel_Number_Work;
                    txtProFormaToEmail.Text = contact.Email_Address_Work;
                }

                session.Dispose();
            }
            else
            {
                //put the telephone and email addresses back!
                //get them from tags!
                if (txtProFormaToTelephone.Tag != null) txtProFormaToTelephone.Text = txtProFormaToTelephone.Tag.ToString();
                if (txtProFormaToEmail.Tag != null) txtProFormaToEmail.Text = txtProFormaToEmail.Tag.ToString();
            }
        }

        /// <summary>
        /// Does the same as the pro forma contact handler, but for the delivery contact and the
        /// delivery phone and email boxes.
        /// </summary>
        private void cmbDeliveryContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            //get the contact's email address if a contact is selected
            if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
            {
                var session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                var contact = session.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbDeliveryContact.SelectedValue));
                if (contact != null)
                {
                    txtDeliveryToTelephone.Text = contact.Tel_Number_Work;
                    txtDeliveryToEmail.Text = contact.Email_Address_Work;
                }

                session.Dispose();
            }
            else
            {
                //put the telephone and email addresses back!
                //get them from tags!
                if (txtDeliveryToTelephone.Tag != null) txtDeliveryToTelephone.Text = txtDeliveryToTelephone.Tag.ToString();
                if (txtDeliveryToEmail.Tag != null) txtDeliveryToEmail.Text = txtDeliveryToEmail.Tag.ToString();
            }
        }


        /// <summary>
        /// Opens a blank email to the delivery address. It links the email to the delivery contact
        /// only when a contact with a non-zero ID is selected.
        /// </summary>
        private void btnEmailDeliveryEmail_Click(object sender, EventArgs e)
        {
            if (txtDeliveryToEmail.Text != "")
            {
                var emailsender = new frmSendEmail();
                emailsender.messageTo = txtDeliveryToEmail.Text;
                emailsender.messageSubject = "";
                emailsender.messageBody = "";

                if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
                    emailsender.relatedContact = Convert.ToInt32(cmbDeliveryContact.SelectedValue);

                emailsender.ShowDialog();
            }
            else
            {
                // This message is shown only when the delivery email box is empty. A selected
                // contact is not required to send.
                MessageBox.Show("No email address present or No contact selected!");
            }
        }
    }
}

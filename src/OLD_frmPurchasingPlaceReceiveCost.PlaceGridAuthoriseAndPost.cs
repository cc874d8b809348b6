/*
 * Handles the order-line grid, supplier and contact choice, authorisation and invoice posting for
 * the purchase order held in currentPurchaseOrderHeader. Choosing a supplier fills both address
 * boxes, the contact list and the defaultVATCode and defaultNominalCode fields that each row added
 * later receives. Each committed edit in the order-line grid recalculates that row's prices and
 * totals and the order totals, then saves the row. The costing grid rows are recalculated and
 * saved the same way. Authorising compares each line's ordered quantity with its required-delivery
 * records and then books on-order stock, and posting writes net, VAT and gross nominal
 * transactions for the ticked costing rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraRichEdit;
using DevExpress.Xpo;
using Database_Objects;

using Shell;

using LiveCharts;
using LiveCharts.Wpf;
using DevExpress.XtraRichEdit.API.Native;
using System.Net.Mail;

namespace NORNEREN
{
    public partial class OLD_frmPurchasingPlaceReceiveCost : Form
    {
        /// <summary>
        /// Dispatches a double-click by column, and each branch tests a different column, so one
        /// click matches at most one block. The product code, nominal and description branches open
        /// pickers or editors that write back into the clicked row. The two quantity branches open
        /// detail windows for the line.
        /// </summary>
        private void dgvPlace_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvPlace.Columns["Product_Code"].Index)
            {
                // Lets the user pick a product code straight into the clicked cell.
                lookupProductCodes(dgvPlace.Rows[e.RowIndex].Cells[e.ColumnIndex]);

                // The picked code exists only as a pending cell edit. CommitEdit moves it into the
                // cell, and EndCurrentEdit pushes the row into the bound data source, so
                // computeLineNumber works on the stored row rather than on the pending edit.
                if (dgvPlace.IsCurrentCellDirty || dgvPlace.IsCurrentRowDirty)
                {
                    dgvPlace.CurrentRow.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ((CurrencyManager)dgvPlace.BindingContext[dgvPlace.DataSource, dgvPlace.DataMember]).EndCurrentEdit();
                    computeLineNumber(dgvPlace.CurrentRow.Index);
                }

                // Ends any edit still open before loadProductInfo reads the cell, whether or not
                // the row was dirty.
                dgvPlace.EndEdit(DataGridViewDataErrorContexts.Commit);

                loadProductInfo(dgvPlace.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            }

            if (e.ColumnIndex == dgvPlace.Columns["Nominal_ID"].Index)
            {
                // An empty nominalID after the dialog closes means nothing was chosen, and the row
                // is then left unchanged.
                frmNominalAccounts popup = new frmNominalAccounts("");
                popup.ShowDialog();

                if (popup.nominalID != "")
                {
                    // The description is reloaded from the new ID so the two stay in step.
                    dgvPlace.Rows[e.RowIndex].Cells["Nominal_ID"].Value = popup.nominalID;
                    loadnominalDescription(dgvPlace.Rows[e.RowIndex]);
                }
            }

            if (e.ColumnIndex == dgvPlace.Columns["Description"].Index)
            {
                // The cell must hold a value, since ToString is called on it. Its text is copied
                // into the popup and copied back however the popup was closed, so closing without
                // changes writes back the same text.
                frmMultiLineTextPopup popup = new frmMultiLineTextPopup(false);
                popup.textBox1.Text = dgvPlace.CurrentCell.Value.ToString();

                popup.ShowDialog();

                dgvPlace.CurrentCell.Value = popup.textBox1.Text;

                popup.Dispose();
            }

            // Both quantity views need the line's Detail_ID, so they open only for rows that carry
            // one, and a row without it gets no popup.
            if (e.ColumnIndex == dgvPlace.Columns["Received_Qty"].Index && dgvPlace.Rows[e.RowIndex].Cells["Detail_ID"].Value != null)
            {
                NORNEREN.frmPurchasing.frmPurchasingDeliveryNoteDetails popup = new frmPurchasing.frmPurchasingDeliveryNoteDetails(Convert.ToInt32(dgvPlace.Rows[e.RowIndex].Cells["Detail_ID"].Value.ToString()));
                popup.ShowDialog();
                popup.Dispose();
            }

            if (e.ColumnIndex == dgvPlace.Columns["Invoiced_Qty"].Index && dgvPlace.Rows[e.RowIndex].Cells["Detail_ID"].Value != null)
            {
                // The invoiced view also receives the order's PO_ID alongside the line ID.
                NORNEREN.frmPurchasing.frmPurchasingInvoiceQtyDetails popup = new frmPurchasing.frmPurchasingInvoiceQtyDetails(Convert.ToInt32(dgvPlace.Rows[e.RowIndex].Cells["Detail_ID"].Value), currentPurchaseOrderHeader.PO_ID);
                popup.ShowDialog();
                popup.Dispose();
            }
        }

        /// <summary>
        /// Fires when the user starts the grid's new row. The row gets its line number plus the VAT
        /// and nominal defaults that loadSupplierAddress last set, and after a supplier key that
        /// was not found the VAT default is 0.
        /// </summary>
        private void dgvPlace_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            computeLineNumber(dgvPlace.CurrentRow.Index);
            dgvPlace.Rows[dgvPlace.CurrentRow.Index].Cells["VAT_Code"].Value = defaultVATCode;
            dgvPlace.Rows[dgvPlace.CurrentRow.Index].Cells["Nominal_ID"].Value = defaultNominalCode;
            loadnominalDescription(dgvPlace.CurrentRow);
        }

        private void btnSelectSupplier_Click(object sender, EventArgs e)
        {
            // Supplier lookup only works when the recipient type reads "Lookup Supplier", and any
            // other choice shows a notice and changes nothing.
            if(cmbTo.Text == "Lookup Supplier")
            {
                frmSearchCompanies popup = new frmSearchCompanies("Suppliers",true);
                popup.ShowDialog();

                // The picked ID arrives as a string, and both empty and null mean the search was
                // cancelled.
                if (popup.company_ID != "" && popup.company_ID != null)
                {
                    // Resolving the ID first means loadSupplierAddress runs only for a company
                    // that exists in the default session.
                    tblCompanies item = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(popup.company_ID));

                    if (item != null)
                    {
                        loadSupplierAddress(item.Company_ID);
                    }
                }

                popup.Dispose();
            }
            else
            {
                MessageBox.Show("Lookup of other types of suppliers is a future feature");
            }
        }

        /// <summary>
        /// Fills the supplier and delivery addresses, email, telephone, currency, default VAT and
        /// nominal codes and the contact list from the company with key sup. The Tag of the email
        /// and telephone boxes keeps the company's own values, so cmbToContact_SelectedIndexChanged
        /// can restore them when the contact goes back to "None".
        /// </summary>
        private void loadSupplierAddress(int sup)
        {
            // Sets the recipient type to supplier mode, so btnSelectSupplier_Click goes on using
            // supplier lookup.
            cmbTo.Text = "Lookup Supplier";

            // Email and telephone are cleared first, so a key that is not found leaves them empty
            // rather than showing the previous supplier's details.
            txtCompanysEmail.Text = "";
            txtCompanysEmail.Tag = "";

            txtCompanysTel.Text = "";
            txtCompanysTel.Tag = "";

            tblCompanies item = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(sup);

            if(item != null)
            {
                // Nine address fields are joined with line breaks, so each empty field leaves two
                // breaks side by side.
                txtSupplierAddress.Text = item.Full_Name;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Department;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Address_1;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Address_2;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Address_3;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Town;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.County;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Postcode;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + item.Country;

                // Each Replace turns every pair of breaks into one, roughly halving a run. If all
                // eight fields after the name are empty there are eight breaks in a row, which go
                // from 8 to 4 to 2 to 1, so four passes leave single breaks. An empty Full_Name
                // still leaves one break at the start.
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

                // The Tag of both address boxes holds the company key, while Text holds only the
                // formatted address.
                txtSupplierAddress.Tag = sup;
                txtCompanysEmail.Text = item.Main_Email_Address;
                txtCompanysEmail.Tag = item.Main_Email_Address;
                txtCompanysTel.Text = item.Main_Telephone_No;
                txtCompanysTel.Tag = item.Main_Telephone_No;

                txtPurchaseAddress.Text = item.Delivery_Full_Name;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Department;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Address_1;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Address_2;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Address_3;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Town;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_County;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Postcode;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + item.Delivery_Country;

                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

                txtPurchaseAddress.Tag = sup;

                // These defaults are applied to each row the user adds afterwards in
                // dgvPlace_UserAddedRow, and rows already in the grid keep their codes.
                defaultVATCode = item.Default_Vat_Code;
                cmbCurrency.Text = item.Currency;
                defaultNominalCode = item.Default_Nominal_Purchase_ID;

                // The contact table is rebuilt from scratch, so contacts of a previous supplier do
                // not remain.
                dtContacts.Rows.Clear();

                XPCollection<tblContacts_Companies> allContacts = new XPCollection<tblContacts_Companies>();
                // The criteria matches link records through the company key inside the related
                // Company_ID object.
                allContacts.CriteriaString = "Company_ID.Company_ID = " + item.Company_ID.ToString();

                using (allContacts)
                {
                    allContacts.Load();

                    // A "None" row with ID 0 always comes first. cmbToContact_SelectedIndexChanged
                    // treats 0 as no contact and restores the company's own email and telephone.
                    DataRow drBlank = dtContacts.NewRow();

                    drBlank["contactID"] = 0;
                    drBlank["contactName"] = "None";

                    dtContacts.Rows.Add(drBlank);

                    foreach (tblContacts_Companies contact in allContacts)
                    {
                        // Link records with no contact attached are skipped and never appear in
                        // the list.
                        if (contact.Contact_ID != null)
                        {
                            DataRow drNew = dtContacts.NewRow();

                            drNew["contactID"] = contact.Contact_ID.Contact_ID;

                            drNew["contactName"] = NORNEREN.CommonCode.Common.getFormattedContactName(contact.Contact_ID.Contact_ID,false,null,"");

                            dtContacts.Rows.Add(drNew);
                        }
                    }


                    cmbToContact.DataSource = dtContacts;
                    cmbToContact.Update();
                    cmbToContact.Enabled = true;
                }

                // Marks the order as changed, so btnAuthorise_Click and btnSetDateReqd_Click save
                // it first.
                changesMade = true;
            }
            else
            {
                // For a key that is not found, only the supplier address and VAT default are
                // reset. The delivery address, currency, nominal default and contact list keep
                // their previous contents.
                txtSupplierAddress.Text = " ";
                txtSupplierAddress.Tag = null;
                defaultVATCode = 0;
            }
        }

        /// <summary>
        /// Runs after a grid cell edit ends. It recalculates the related price columns, the row
        /// totals and the order totals, then saves the row. When supressEndEdit is set the whole
        /// pass is skipped once and the flag is cleared, so the next end-edit runs normally.
        /// </summary>
        private void dgvPlace_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Clunky code - corrects cell end edit error when clicking close in encapsulating popup (as opposed to clicking on another cell)
            if (!supressEndEdit)
            {
                if (e.ColumnIndex == dgvPlace.Columns["Product_Code"].Index)
                {
                    // A typed product code loads the product's details, just as a picked code does
                    // on double-click.
                    loadProductInfo(dgvPlace.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                }

                // Unit_Price is Base_Price raised by the discount percentage, and the rate box
                // then converts it into Unit_Origin. With base 50, discount 10 and rate 1.2, the
                // unit price is 50 + 50 / 100 * 10 = 55 and the origin price is 55 * 1.2 = 66.
                if (e.ColumnIndex == dgvPlace.Columns["Discount_Percent"].Index && dgvPlace.Rows[e.RowIndex].Cells["Discount_Percent"].Value != null)
                {
                    double discount = 0;

                    // A discount that does not parse counts as 0, which makes the unit price equal
                    // the base price.
                    double.TryParse(dgvPlace.Rows[e.RowIndex].Cells["Discount_Percent"].Value.ToString(), out discount);

                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value) + (Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value) / 100 * discount);

                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Origin"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value) * Convert.ToDouble(txtConversionRate.Text);
                }

                // Uses the same calculation as the discount column. Convert.ToString turns a null
                // discount into an empty string, which TryParse reads as 0.
                if (e.ColumnIndex == dgvPlace.Columns["Base_Price"].Index && dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value != null)
                {
                    double discount = 0;

                    double.TryParse(Convert.ToString(dgvPlace.Rows[e.RowIndex].Cells["Discount_Percent"].Value), out discount);

                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value) + (Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value) / 100 * discount);

                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Origin"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value) * Convert.ToDouble(txtConversionRate.Text);
                }

                // Works backwards from the origin price: dividing by the rate gives the unit
                // price, so 66 at rate 1.2 gives 55.
                if (e.ColumnIndex == dgvPlace.Columns["Unit_Origin"].Index && dgvPlace.Rows[e.RowIndex].Cells["Unit_Origin"].Value != null)
                {
                    double discount = 0;

                    double.TryParse(Convert.ToString(dgvPlace.Rows[e.RowIndex].Cells["Discount_Percent"].Value), out discount);

                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Unit_Origin"].Value) / Convert.ToDouble(txtConversionRate.Text);
                    // Base price is then taken as the unit price divided by one plus the discount
                    // percentage, so 55.00 at 10 percent gives 50.00.
                    dgvPlace.Rows[e.RowIndex].Cells["Base_Price"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value) / (1 + discount / 100);
                }

                // Editing Unit_Price directly changes only the origin price, and Base_Price and
                // Discount_Percent are left as they were.
                if (e.ColumnIndex == dgvPlace.Columns["Unit_Price"].Index && dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value != null)
                {
                    dgvPlace.Rows[e.RowIndex].Cells["Unit_Origin"].Value = Convert.ToDouble(dgvPlace.Rows[e.RowIndex].Cells["Unit_Price"].Value) * Convert.ToDouble(txtConversionRate.Text);
                }

                if (e.ColumnIndex != dgvPlace.Columns["Item_No"].Index)     //Items drag and drop require call to calc line totals regardless, but Item No columns does not - would affect hex colors if called
                {
                    // Row totals are refreshed first, then the order totals.
                    calcLineTotals(dgvPlace.Rows[e.RowIndex]);
                    calculatePlaceTotals();
                }

                if (e.ColumnIndex == dgvPlace.Columns["Order_Qty"].Index)
                {
                    // Runs the grid's Sorted handler directly with a null sender and null
                    // arguments.
                    dgvPlace_Sorted(null, null);
                }

                if (e.ColumnIndex == dgvPlace.Columns["Nominal_ID"].Index)
                {
                    // The edit is committed first, so the lookup reads the value just typed and
                    // not the old one.
                    dgvPlace.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    if (DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(dgvPlace.Rows[e.RowIndex].Cells["Nominal_ID"].Value.ToString(), true) != null)       // Covers bulk delete (pressing delete)
                    {
                        loadnominalDescription(dgvPlace.Rows[e.RowIndex]);
                    }
                    else
                    {
                        MessageBox.Show("Nominal ID is not in system!");
                    }
                }

                // The row is saved after every end-edit that is not suppressed, whatever column
                // changed, including after the message for an unknown nominal ID.
                saveLineItem(dgvPlace.Rows[e.RowIndex]);
            }
            else
            {
                supressEndEdit = false;
            }
        }

        /// <summary>
        /// Works out the row's discount value, line total, VAT total and gross total from its unit
        /// price, base price, quantity and VAT code. Cells that are empty or do not parse count as
        /// 0. With unit price 55, base 50 and quantity 3, the line total is 165.00 and the discount
        /// value is (55 - 50) * 3 = 15.00.
        /// </summary>
        private void calcLineTotals(DataGridViewRow row)
        {
            double orderValue = 0;
            double basePrice = 0;
            double quantity = 0;
            
            double discountPerc = 0;

            double vatTotal = 0;

            int vatCode = 0;

            if (row.Cells["Base_Price"].Value != null)
            {
                double.TryParse(row.Cells["Base_Price"].Value.ToString(), out basePrice);
            }

            if (row.Cells["Unit_Price"].Value != null)
            {
                double.TryParse(row.Cells["Unit_Price"].Value.ToString(), out orderValue);
            }

            if (row.Cells["Order_Qty"].Value != null)
            {
                double.TryParse(row.Cells["Order_Qty"].Value.ToString(), out quantity);
            }

            if (row.Cells["Discount_Percent"].Value != null)
            {
                double.TryParse(row.Cells["Discount_Percent"].Value.ToString(), out discountPerc);
            }

            if(row.Cells["VAT_Code"].Value != null)
            {
                int.TryParse(row.Cells["VAT_Code"].Value.ToString(), out vatCode);
            }
            
            //Calculate total price of materials
            double lngArea = Math.Round(orderValue * quantity, 4, MidpointRounding.AwayFromZero);

            //Calculate discount amount
            double dcCalc = (orderValue - basePrice) * quantity;
            
            // The line total is unit price times quantity, so the discount already built into the
            // unit price is not applied a second time.
            double dcArea = lngArea;
            
            //Populate controls with final calculated figures
            row.Cells["Discount_Value"].Value = Math.Round(dcCalc,2, MidpointRounding.AwayFromZero).ToString();
            // The product is rounded to four places and then to two, both away from zero, so 0.125
            // becomes 0.13.
            row.Cells["Line_Total"].Value = Math.Round(dcArea, 2, MidpointRounding.AwayFromZero).ToString();
            
            //Calculate VAT and populate controls
            vatTotal = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vatCode, Math.Round(dcArea, 2, MidpointRounding.AwayFromZero));

            // VAT is worked out on the line total rounded to two places, so VAT and the shown line
            // total start from the same figure.
            row.Cells["VAT_Total"].Value = Math.Round(vatTotal, 2, MidpointRounding.AwayFromZero).ToString();

            // Gross is the line total plus VAT, rounded to two places, so 165.00 with 33.00 VAT
            // gives 198.00. This cell gets a number, while the other total cells get strings.
            row.Cells["Gross_Total"].Value = Math.Round(dcArea + vatTotal, 2, MidpointRounding.AwayFromZero);
            
        }

        /// <summary>
        /// Clicking a required-date cell first saves the header and the current line. It then opens
        /// the delivery-dates editor for that line's Detail_ID and, when the editor closes, shows
        /// the result of getDeliveryDates in the cell.
        /// </summary>
        private void dgvPlace_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvPlace.Columns["Date_Required"].Index)
            {
                saveHeader();
                saveLineItem(dgvPlace.CurrentRow);

                NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates popup = new NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates(Convert.ToInt32(dgvPlace.CurrentRow.Cells["Detail_ID"].Value));
                popup.ShowDialog();

                // The cast needs Detail_ID to hold a boxed int; a value of any other type throws
                // here.
                dgvPlace.CurrentRow.Cells["Date_Required"].Value = getDeliveryDates((int)dgvPlace.CurrentRow.Cells["Detail_ID"].Value);
            }
        }

        /// <summary>
        /// Choosing a real contact shows that contact's work telephone and email. Choosing "None"
        /// (ID 0), or nothing, restores the company's values that loadSupplierAddress kept in the
        /// boxes' Tag properties. Any change marks the order as changed.
        /// </summary>
        private void cmbToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            changesMade = true;

            if (cmbToContact.SelectedValue != null && Convert.ToInt32(cmbToContact.SelectedValue) != 0)
            {
                // The contact is read through a separate session on the default connection string,
                // and that session is disposed afterwards, so the object is not loaded into the
                // default session.
                Session probeSession = new Session();

                // Set the ConnectionString property to specify the database to connect to
                probeSession.ConnectionString = XpoDefault.ConnectionString;

                tblContacts item = probeSession.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbToContact.SelectedValue));

                // A contact that is not found leaves the boxes as they were.
                if (item != null)
                {
                    txtCompanysTel.Text = item.Tel_Number_Work;
                    txtCompanysEmail.Text = item.Email_Address_Work;
                }

                probeSession.Dispose();
            }
            else
            {
                if (txtCompanysTel.Tag != null)
                {
                    txtCompanysTel.Text = txtCompanysTel.Tag.ToString();
                }

                if (txtCompanysEmail.Tag != null)
                {
                    txtCompanysEmail.Text = txtCompanysEmail.Tag.ToString();
                }
            }
        }

        /// <summary>
        /// Switches authorisation by the button caption: "Authorise" checks the lines and
        /// authorises, and any other caption unauthorises. Pending changes, or an order still
        /// numbered "NEW", are saved first, before the required-delivery sums are read from the
        /// database.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e)
        {
            if(changesMade || txtNo.Text == "NEW")
            {
                saveRecord();
            }

            if (btnAuthorise.Text == "Authorise")
            {
                bool err = false;

                // Every line's Order_Qty must equal the sum of Qty in its required-delivery
                // records, and one mismatch blocks authorisation. A line ordering 10 with
                // deliveries of 4 and 6 passes, while 4 and 5 fails.
                foreach (DataGridViewRow r in dgvPlace.Rows)
                {
                    if (r.IsNewRow == false)
                    {
                        int detail_ID = Convert.ToInt32(r.Cells["Detail_ID"].Value);

                        double orderQty = 0;
                        double totalPlanned = 0;

                        // Order_Qty is read with ToString, so each non-new row needs a value in
                        // it.
                        double.TryParse(r.Cells["Order_Qty"].Value.ToString(), out orderQty);

                        //get planned qty from tblPORequiredDates
                        object o = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(Qty) FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID=" + detail_ID.ToString());

                        // When the query gives null, totalPlanned stays 0, so a line with a
                        // nonzero quantity fails the check.
                        if (o != null)
                        {
                            totalPlanned = Convert.ToDouble(o);
                        }

                        // The quantities are compared exactly as doubles.
                        if (totalPlanned != orderQty)
                        {
                            err = true;
                        }
                    }
                }

                //error checking
                if (err == false)
                {
                    // The audit record is written and the header is flagged before loadRecord
                    // reloads the form.
                    insertAuthorisationRecord("Authorised");

                    currentPurchaseOrderHeader.PO_Authorised = true;

                    DevExpress.Xpo.Session.DefaultSession.Save(currentPurchaseOrderHeader);

                    loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());

                    //Add lines to on order
                    foreach (DataGridViewRow r in dgvPlace.Rows)
                    {
                        if (r.IsNewRow == false)
                        {
                            double qty = 0;

                            // Each line whose quantity parses is booked as on-order stock under
                            // its product code and issue level joined by "+", so product A100 at
                            // issue 2 gives "A100+2". Lines whose quantity does not parse are
                            // skipped.
                            if (double.TryParse(r.Cells["Order_Qty"].Value.ToString(), out qty) == true)
                            {
                                frmStock.Stock_Engine tmpStock = new frmStock.Stock_Engine(r.Cells["Product_Code"].Value.ToString() + "+" + r.Cells["Issue_Level"].Value.ToString(), qty, "PurchaseOrder", currentPurchaseOrderHeader.PO_ID, DateTime.Now, 0, "");

                                tmpStock.addOnOrderStock(false, false);
                            }
                        }
                    }
                }
                else
                {
                    // Apart from the earlier saveRecord nothing is written, and the order is not
                    // authorised.
                    MessageBox.Show("Please make sure all line items have the correct 'Required Delivery' details set before authorising this order!");

                    return;
                }
            }
            else
            {
                // Unauthorising writes an audit record and clears the flag. On-order stock booked
                // at authorisation is not changed in this method.
                insertAuthorisationRecord("Unauthorised");

                currentPurchaseOrderHeader.PO_Authorised = false;

                DevExpress.Xpo.Session.DefaultSession.Save(currentPurchaseOrderHeader);

                loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
            }
        }

        /// <summary>
        /// Records who changed the order's authorisation and when, with TransactionType as the
        /// action. Only "Authorised" sets the header's Authorised flag, any other value clears it,
        /// and the header is then saved.
        /// </summary>
        private void insertAuthorisationRecord(string TransactionType)
        {
            tblAuthorisationTransactions aTrans = new tblAuthorisationTransactions();

            aTrans.Authorised_Object = "PurchaseOrder";
            aTrans.Authorised_Object_ID = currentPurchaseOrderHeader.PO_ID;
            aTrans.Transaction_Type = TransactionType;
            aTrans.Transaction_Date = DateTime.Now;
            aTrans.Transaction_By = frmShell.Login_ID;

            DevExpress.Xpo.Session.DefaultSession.Save(aTrans);

            if (TransactionType == "Authorised")
            {
                currentPurchaseOrderHeader.Authorised = true;
            }
            else
            {
                currentPurchaseOrderHeader.Authorised = false;
            }

            currentPurchaseOrderHeader.Save();

        }

        private void btnLookupOurContact_Click(object sender, EventArgs e)
        {
            // The chosen personnel ID goes into the Tag and the formatted name into the Text, and
            // cancelling leaves both unchanged.
            frmSearchPersonnel popup = new frmSearchPersonnel(true, false);
            popup.ShowDialog();

            if (popup.personnel_ID != "" && popup.personnel_ID != null)
            {
                txtOurContact.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(Convert.ToInt32(popup.personnel_ID), false);
                txtOurContact.Tag = popup.personnel_ID;
            }

            popup.Dispose();
        }

        /// <summary>
        /// Gives each line that has no required-delivery records one record for its full Order_Qty
        /// on the chosen date, so those lines pass the check in btnAuthorise_Click. Lines that
        /// already have records are left alone, even if their quantities do not add up.
        /// </summary>
        private void btnSetDateReqd_Click(object sender, EventArgs e)
        {
            // If not already saved -> save
            if(changesMade)
            {
                saveRecord();
            }

            foreach (DataGridViewRow row in dgvPlace.Rows)
            {
                if (row.IsNewRow == false)
                {
                    XPCollection<tblPurchaseOrderRequiredDeliveries> x = new XPCollection<tblPurchaseOrderRequiredDeliveries>();
                    // Records are matched on the line's Detail_ID, and a null Detail_ID converts
                    // to 0.
                    x.CriteriaString = "POD_ID = " + Convert.ToInt32(row.Cells["Detail_ID"].Value).ToString();

                    x.Load();

                    if (x.Count == 0)
                    {
                        //1 Row
                        tblPurchaseOrderRequiredDeliveries newRec = new tblPurchaseOrderRequiredDeliveries();
                        newRec.POD_ID = Convert.ToInt32(row.Cells["Detail_ID"].Value);
                        // Only the date part of the picker is stored.
                        newRec.Date_Required = dtpDateReqd.Value.Date;
                        newRec.Qty = Convert.ToDouble(row.Cells["Order_Qty"].Value);
                        newRec.Save();
                    }
                }
            }

            // Reload header
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        /// <summary>
        /// Posts the ticked costing rows as a purchase invoice. Net, VAT and gross of the ticked
        /// rows are added up, and the costing popup collects reference, dates and hold status.
        /// Transactions are written only if the popup reports posted and every ticked row has a
        /// nominal ID: one net and one VAT entry per row, then one gross entry for the order.
        /// </summary>
        private void btnPost_Click(object sender, EventArgs e)
        {
            NORNEREN.frmPurchasing.frmPurchasingCostingPopup popup = new NORNEREN.frmPurchasing.frmPurchasingCostingPopup(currentPurchaseOrderHeader.PO_ID);

            double totalVAT = 0;
            double totalNet = 0;
            double totalGross = 0;

            // A missing nominal ID shows one message per line but does not stop the popup opening;
            // it only stops posting after the popup closes.
            bool ErrorOccured = false;  //Check for missing Nominal ID

            //Calculate values to pass to popup
            foreach (DataGridViewRow row in dgvCost.Rows)
            {
                // Only ticked rows count, and a null tick counts as unticked.
                if (row.Cells["cSelected"].Value != null && Convert.ToBoolean(row.Cells["cSelected"].Value.ToString()) == true)
                {
                    double vatValue = 0;
                    double netValue = 0;
                    double grossValue = 0;

                    if (row.Cells["cSel_Net"].Value != null)
                    {
                        double.TryParse(row.Cells["cSel_Net"].Value.ToString(), out netValue);
                    }

                    if (row.Cells["cSel_Vat"].Value != null)
                    {
                        double.TryParse(row.Cells["cSel_Vat"].Value.ToString(), out vatValue);
                    }

                    if (row.Cells["cSel_Gross"].Value != null)
                    {
                        double.TryParse(row.Cells["cSel_Gross"].Value.ToString(), out grossValue);
                    }

                    // Values that are empty or do not parse add 0, so two ticked rows with gross
                    // 120 and 60 give a totalGross of 180.
                    totalVAT = totalVAT + vatValue;
                    totalNet = netValue + totalNet;
                    totalGross = totalGross + grossValue;

                    if(row.Cells["cNominal_ID"].Value == null || row.Cells["cNominal_ID"].Value.ToString() == "")
                    {
                        ErrorOccured = true;
                        MessageBox.Show("Line " + row.Cells["c_Item_No"].Value.ToString() + " is missing a Nominal ID!");
                    }
                }
            }

            popup.companyNo = currentPurchaseOrderHeader.Company_No;

            popup.ShowDialog();

            // Both conditions are checked after the popup closes, so confirming in the popup while
            // a nominal ID is missing writes nothing.
            if (popup.posted && !ErrorOccured)
            {
                //Prepare vat input account
                tblGlobalSettings vatControlAccount = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Input Control Account");

                foreach (DataGridViewRow row in dgvCost.Rows)
                {
                    // Unlike the summing loop, this loop also skips the grid's new row.
                    if (row.Cells["cSelected"].Value != null && Convert.ToBoolean(row.Cells["cSelected"].Value.ToString()) == true && !row.IsNewRow)
                    {
                        //insert costing record on each row
                        tblNominalTransactions newNom = new tblNominalTransactions();

                        double qty = 0;

                        // The parsed quantity is stored on both entries and added to the line's
                        // invoiced quantity.
                        double.TryParse(row.Cells["cSel_Qty"].Value.ToString(), out qty);

                        newNom.Company_Contact_Personnel = "Company";
                        newNom.Company_Contact_Personnel_ID = currentPurchaseOrderHeader.Company_No;
                        newNom.Description = row.Cells["cDescription"].Value.ToString();
                        newNom.Reference = popup.reference;
                        newNom.Purchase_Order_Detail_ID = Convert.ToInt32(row.Cells["cDetail_ID"].Value.ToString());
                        newNom.Purchase_Order_ID = currentPurchaseOrderHeader.PO_ID;
                        newNom.Date = popup.date.Date;
                        // The net entry goes to the row's own nominal account with a positive
                        // value and the popup's due date.
                        newNom.Value = Convert.ToDouble(row.Cells["cSel_Net"].Value.ToString());
                        newNom.VAT_Code = Convert.ToInt32(row.Cells["cVAT_Code"].Value.ToString());
                        newNom.Account_ID = row.Cells["cNominal_ID"].Value.ToString();
                        newNom.Type = "PI";
                        newNom.Date_Entered = DateTime.Now;
                        newNom.Input_By = Convert.ToInt32(frmShell.User_ID);
                        newNom.Invoice_Qty = qty;
                        newNom.Due_Date = popup.dueDate;
                        newNom.Save();

                        //insert VAT record
                        tblNominalTransactions newVAT = new tblNominalTransactions();

                        // Without the VAT control account setting, the VAT entry is skipped for
                        // each row with a message each time, while the net entry is still saved.
                        if (vatControlAccount != null)
                        {
                            newVAT.Company_Contact_Personnel = "Company";
                            newVAT.Company_Contact_Personnel_ID = currentPurchaseOrderHeader.Company_No;
                            newVAT.Description = row.Cells["cDescription"].Value.ToString();
                            newVAT.Reference = popup.reference;
                            newVAT.Purchase_Order_Detail_ID = Convert.ToInt32(row.Cells["cDetail_ID"].Value.ToString());
                            newVAT.Purchase_Order_ID = currentPurchaseOrderHeader.PO_ID;
                            newVAT.Date = popup.date.Date;
                            newVAT.Account_ID = vatControlAccount.StringValue;
                            newVAT.Value = Convert.ToDouble(row.Cells["cSel_Vat"].Value.ToString());
                            newVAT.VAT_Code = Convert.ToInt32(row.Cells["cVAT_Code"].Value.ToString());
                            newVAT.Type = "PI";
                            newVAT.Date_Entered = DateTime.Now;
                            newVAT.Input_By = Convert.ToInt32(frmShell.User_ID);
                            newVAT.Invoice_Qty = qty;
                            newVAT.Save();
                        }
                        else
                        {
                            MessageBox.Show("VAT Input Control Account not set in 'Accounting - System Settings'! VAT record not posted!");
                        }

                        //update costing qty on order detail rec
                        double invQty = 0;

                        double.TryParse(row.Cells["cInvoiced_Qty"].Value.ToString(), out invQty);

                        // The new invoiced quantity is the row's shown invoiced quantity plus this
                        // posting. It is written with the invariant culture so the number in the
                        // SQL always uses a dot, and a line showing 4 that posts 3 stores 7.
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Invoice_Qty = "+(invQty+qty).ToString(System.Globalization.CultureInfo.InvariantCulture)+" WHERE Detail_ID = "+Convert.ToInt32(row.Cells["cDetail_ID"].Value.ToString()).ToString());
                    }
                }

                tblNominalTransactions newGro = new tblNominalTransactions();

                //Prepare nominal control account
                tblGlobalSettings nominalControlAccount = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Purchase Ledger Control Account");

                if (nominalControlAccount != null)
                {
                    //insert control account gross value
                    newGro.Company_Contact_Personnel = "Company";
                    newGro.Company_Contact_Personnel_ID = currentPurchaseOrderHeader.Company_No;
                    newGro.Reference = popup.reference;
                    newGro.Purchase_Order_ID = currentPurchaseOrderHeader.PO_ID;
                    newGro.Date = popup.date.Date;
                    newGro.Account_ID = nominalControlAccount.StringValue;
                    // The gross total is booked as a negative value to the purchase ledger control
                    // account, so rows with gross 120 and 60 give -180 against the positive net
                    // and VAT entries. Its due date comes from getPurchaseInvoiceDueDate for the
                    // company and invoice date, not from the popup. The hold flag and reason are
                    // set only on this entry.
                    newGro.Value = totalGross * -1;
                    newGro.Type = "PI";
                    newGro.Date_Entered = DateTime.Now;
                    newGro.Input_By = Convert.ToInt32(frmShell.User_ID);
                    newGro.Invoice_On_Hold = popup.on_hold;
                    newGro.Reason_On_Hold = popup.reason_on_hold;
                    newGro.Due_Date = NORNEREN.CommonCode.Common.getPurchaseInvoiceDueDate(currentPurchaseOrderHeader.Company_No, popup.date.Date);
                    newGro.Save();
                }
                else
                {
                    // Without this setting the net and VAT entries stay saved, but no gross entry
                    // is written.
                    MessageBox.Show("Purchase Ledger Control Account not set in 'Accounting - System Settings'! Gross record not posted!");
                }

                //done
                NORNEREN.frmAccounting.frmPostComplete itemX = new NORNEREN.frmAccounting.frmPostComplete();
                itemX.ShowDialog();
                itemX.Dispose();

                // Reloads the order so the form shows the state after posting.
                loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
            }
        }

        private void dgvCost_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
        /// <summary>
        /// Only edits to the quantity or the invoice unit value recalculate the row and the costing
        /// totals, but every end-edit saves the row through saveCostigLineItem.
        /// </summary>
        private void dgvCost_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvCost.Columns["cSel_Qty"].Index || e.ColumnIndex == dgvCost.Columns["cInvoice_Unit_Value"].Index)
            {
                calcCostColumns(dgvCost.Rows[e.RowIndex]);
                calcCostingTotals();
            }

            saveCostigLineItem(dgvCost.Rows[e.RowIndex]);
        }
    }
}

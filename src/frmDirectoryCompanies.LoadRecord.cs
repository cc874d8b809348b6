/*
 * Loads one company record into the company directory form and fills the grids and contact list
 * that depend on it. loadCompanyRecord has to run first, because it sets the shared company field
 * that every other method here reads for its Company_ID. It also rebuilds the customer and
 * supplier tabs and calls loadCompanyContacts, which then shows the first loaded contact through
 * loadCompanyContactInformation. The order, invoice, pro forma and quote loaders each run one SQL
 * query through Common.fillDataTable and bind the result to a grid; loadCommunications instead
 * gets its table from Communications.getCommunications. Contact and role lookups go through
 * companySession, while the quote batch prices use XPO's default session.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.Xpo;
using DevExpress.Data;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        #region Company Subroutines

        /// <summary>
        /// Fills every control on the form from one company record and rebuilds the customer and
        /// supplier tabs to match its flags. Company_ID must convert to an int, or the catch below
        /// shows a database error. The form is cleared first, so a record that is not found leaves
        /// the form empty.
        /// </summary>
        public void loadCompanyRecord(string Company_ID)
        {
            // This tag is set before the try block, so the form carries it even when the record is
            // missing or the load throws.
            this.Tag = "directoryAllCompanies";

            try
            {
                clearFormData();
                // Passing true makes XPO read the row from the database instead of reusing a
                // cached object, so values saved elsewhere are picked up.
                Database_Objects.tblCompanies foundCompany = companySession.GetObjectByKey<Database_Objects.tblCompanies>(Convert.ToInt32(Company_ID), true);

                // The method returns here before company is replaced, so the field still holds the
                // previously loaded record while the controls have already been cleared.
                if (foundCompany == null)
                {
                    MessageBox.Show("Record not found for Company with ID of " + Company_ID);
                    return;
                }

                // From here on, every read uses this field, and so do the grid loaders called
                // later for this form, which use it to build their SQL.
                company = foundCompany;

                // loadCompanyContacts, called further down, checks this text box, so it has to be
                // filled before that call.
                txtCompanyID.Text = company.Company_ID.ToString();
                txtCompanyName.Text = company.Company_Name;
                txtTelephoneNo.Text = company.Main_Telephone_No;
                // The delivery phone and fax use the Main fields, and the invoice phone and fax
                // use the Alt fields.
                txtDeliveryTelephoneNo.Text = company.Main_Telephone_No;
                txtDeliveryFaxNo.Text = company.Main_Fax_No;
                txtInvoiceTelephoneNo.Text = company.Alt_Telephone_No;
                txtInvoiceFaxNo.Text = company.Alt_Fax_No;
                txtDeliveryEmail.Text = company.Main_Email_Address;
                txtInvoiceEmail.Text = company.Alt_Email_Address;
                txtWebsiteAddress.Text = company.Website;

                // This passes the integer ID from the loaded record rather than the string
                // argument, so the same key is used for every lookup that follows.
                LoadContactMethods(company.Company_ID);

                LoadSupplierQuality(company.Company_ID);
                cbQAChecked.Checked = company.QA_Requirements_Checked;
                txtCheckedBy.Text = Common.getFormattedPersonnelName(company.QA_Requirements_Checked_By, false);
                txtDateChecked.Text = company.QA_Requirements_Checked_On ?? ""; // Mono's MaskedTextBox refuses null

                txtInvoiceAddressName.Text = company.Full_Name;
                txtInvoiceAddressDepartment.Text = company.Department;
                txtInvoiceAddressLine1.Text = company.Address_1;
                txtInvoiceAddressLine2.Text = company.Address_2;
                txtInvoiceAddressLine3.Text = company.Address_3;
                txtInvoiceAddressTownCity.Text = company.Town;
                txtInvoiceAddressCounty.Text = company.County;
                txtInvoiceAddressPostCode.Text = company.Postcode;
                txtInvoiceAddressCountry.Text = company.Country;

                txtDeliveryAddressName.Text = company.Delivery_Full_Name;
                txtDeliveryAddressDepartment.Text = company.Delivery_Department;
                txtDeliveryAddressLine1.Text = company.Delivery_Address_1;
                txtDeliveryAddressLine2.Text = company.Delivery_Address_2;
                txtDeliveryAddressLine3.Text = company.Delivery_Address_3;
                txtDeliveryAddressTownCity.Text = company.Delivery_Town;
                txtDeliveryAddressCounty.Text = company.Delivery_County;
                txtDeliveryAddressPostcode.Text = company.Delivery_Postcode;
                txtDeliveryAddressCountry.Text = company.Delivery_Country;

                txtAccountNo.Text = company.Accounts_ID;
                txtAbbreviation.Text = company.Abbreviation;
                // N2 formats with two decimals and the current culture's group separator; under
                // comma grouping, 5000 shows as 5,000.00.
                txtCreditAmount.Text = company.Credit_Amount.ToString("N2");

                // Credit_Used stays zero when the query fails or returns nothing, and available
                // credit then shows the full credit amount.
                double Credit_Used = 0.00;
                try
                {
                    // The sum covers this company's SI, SC, SA and SR transactions that are not
                    // yet fully paid as of today, meaning Date_Paid_In_Full is null or later than
                    // today's date as formatted by SqlDate.For. If no rows match, SUM yields NULL,
                    // and the null check or the empty catch then keeps Credit_Used at zero.
                    object creditObject = Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Company = " + company.Company_ID.ToString() + " AND (Type = 'SI' OR Type = 'SC' OR Type = 'SA' OR Type = 'SR') AND (Date_Paid_In_Full > '" + NORNEREN.Common_Code.SqlDate.For(DateTime.Now.Date) + "' OR Date_Paid_In_Full IS NULL)");
                    if (creditObject != null)
                        Credit_Used = Convert.ToDouble(creditObject);
                } catch (Exception)
                { }
                // For example, a credit amount of 5000.00 with 1234.567 used shows 3765.43. The
                // result goes negative when more than the limit is used.
                txtCreditAvailable.Text = Math.Round(company.Credit_Amount - Credit_Used, 2).ToString("N2");

                // These combo boxes are set by their text rather than by selected value.
                cmbEmployeeCount.Text = company.No_Of_Employees;
                cmbIndustry.Text = company.Industry;
                cmbRegion.Text = company.Region;
                cmbType.Text = company.Supplier_Type;
                cmbContactMethod.Text = company.Customer_Contact_Method;
                cbApproved.Checked = company.Approved;
                txtApprovedBy.Text = Common.getFormattedPersonnelName(company.Approved_By, false);
                // Tag keeps the raw personnel ID and Text keeps the formatted name. The accounts
                // contacts, estimator and sales rep further down use the same pairing.
                txtApprovedBy.Tag = company.Approved_By;
                // An unset date is held as the minimum DateTime and is shown blank rather than as
                // year 1.
                if (company.Date_Approved.Date.ToShortDateString() != "01/01/0001")
                    txtDateApproved.Text = company.Date_Approved.Date.ToShortDateString();
                else
                    txtDateApproved.Text = "";

                cbAccountActive.Checked = company.Account_Active;
                if (company.Date_Account_Active.Date.ToShortDateString() != "01/01/0001")
                    txtDateActive.Text = company.Date_Account_Active.Date.ToShortDateString();
                else
                    txtDateActive.Text = "";

                cbAccountCeased.Checked = company.Ceased_Trading;
                if (company.Date_Ceased_Trading.Date.ToShortDateString() != "01/01/0001")
                    txtDateCeased.Text = company.Date_Ceased_Trading.Date.ToShortDateString();
                else
                    txtDateCeased.Text = "";
                

                // These boxes only mirror the flags; the tab rebuild below reads
                // company.Is_Customer and company.Is_Supplier directly.
                cbIsCustomer.Checked = company.Is_Customer;
                cbIsSupplier.Checked = company.Is_Supplier;

                // A separate session is opened for the stop history and disposed once the history
                // has been read.
                Session companyStopSession = new Session();
                // The connection string comes from XpoDefault, so this session reads from the
                // default connection without going through companySession.
                companyStopSession.ConnectionString = XpoDefault.ConnectionString;
                XPCollection<Database_Objects.tblCompanyOnStopHistory> companyStopHistoryCollection = new XPCollection<Database_Objects.tblCompanyOnStopHistory>(companyStopSession);
                // A stop period is still open while Date_Off_Stop is null. Any open period marks
                // the company on stop.
                companyStopHistoryCollection.CriteriaString = "Company_ID = " + company.Company_ID.ToString() + " AND  isNULL(Date_Off_Stop)";
                using (companyStopHistoryCollection)
                {
                    companyStopHistoryCollection.Load();
                    // A count of zero means the company has no open stop period, so both the box
                    // and its date are cleared.
                    if (companyStopHistoryCollection.Count > 0)
                    {
                        cbOnStop.Checked = true;
                        // With more than one open period, the date shown comes from the last item
                        // in collection order.
                        txtDateOnStop.Text = companyStopHistoryCollection[companyStopHistoryCollection.Count - 1].Date_On_Stop.Date.ToShortDateString();
                    }
                    else
                    {
                        cbOnStop.Checked = false;
                        txtDateOnStop.Text = "";
                    }
                }
                companyStopSession.Dispose();

                txtNotes.Text = company.Notes;
                txtExternalQuoteNotes.Text = company.External_Quotation_Notes;
                txtCreatedBy.Text = Common.getFormattedPersonnelName(company.Created_By, false);
                txtLastModifiedBy.Text = Common.getFormattedPersonnelName(company.Last_Modified_By, false);
                // These two dates skip the minimum-date check used for the approval and trading
                // dates, so they are always written out as a short date.
                txtCreatedOn.Text = company.Created_On.ToShortDateString();
                txtLastModifiedOn.Text = company.Last_Modified_On.ToShortDateString();

                txtWebUsername.Text = company.Web_Username;
                txtWebPassword.Text = company.Web_Password;

                // Zoom scales the image to fit the box and keeps its proportions. SizeMode is set
                // only when a logo exists; with no logo, the mode is left unchanged.
                if (company.Company_Logo != null)
                {
                    pbCompanyLogo.SizeMode = PictureBoxSizeMode.Zoom;
                    pbCompanyLogo.Image = byteArrayToImage(company.Company_Logo);
                }
                else
                {
                    pbCompanyLogo.Image = null;
                }

                // The selected value is set by VAT code, and the text is then refreshed from the
                // matching item. If no item matches, the empty catch leaves the text as it was.
                cmbDefaultVATCode.SelectedValue = company.Default_Vat_Code;
                // Update repaints the combo box before its text is read back from the selected
                // item.
                cmbDefaultVATCode.Update();
                try
                {
                    cmbDefaultVATCode.Text = cmbDefaultVATCode.GetItemText(cmbDefaultVATCode.SelectedItem);
                }
                catch
                { }

                loadSalesCategorys();

                // Tabs tagged Customer or Supplier are removed and then re-added from the flags. A
                // company that is both gets both sets, and the custom fields tab always ends up
                // last.
                foreach (TabPage tp in tcCompanies.TabPages)
                { // clean up existing pages
                    if (tp.Tag != null)
                    {
                        // Tags are compared as text, so only pages tagged exactly Customer or
                        // Supplier are removed, and pages without a tag are kept.
                        if ((tp.Tag.ToString() == "Customer") || (tp.Tag.ToString() == "Supplier"))
                        {
                            tcCompanies.TabPages.Remove(tp);
                        }
                    }
                }

                // Pages are added in code order, so customer tabs come before supplier tabs when a
                // company is both.
                if (company.Is_Customer)
                {
                    tcCompanies.TabPages.Add(tpQuotes);
                    tcCompanies.TabPages.Add(tpProFormas);
                    tcCompanies.TabPages.Add(tpSalesOrders);
                    tcCompanies.TabPages.Add(tpSalesInvoices);
                    tcCompanies.TabPages.Add(tpAccountingCustomer);
                    tcCompanies.TabPages.Add(tpGEN_ISO_Customer);
                }
                if (company.Is_Supplier)
                {
                    tcCompanies.TabPages.Add(tpEnquiries);
                    tcCompanies.TabPages.Add(tpPurchaseOrders);
                    tcCompanies.TabPages.Add(tpAccountingSupplier);
                    tcCompanies.TabPages.Add(tpGEN_ISO_Supplier);
                    // The supplier approval details are loaded only when the supplier tabs are
                    // present.
                    loadLastSupplierISOApprovalDetails();
                }
                tcCompanies.TabPages.Add(tpCustomFeilds);
                
                // This runs after company is set and the tabs are rebuilt, because it reads
                // company for the contact lookups and role flags.
                loadCompanyContacts();

                cmbQuotesTransMethod.Text = company.Prefered_Quotes_Trans_Method;
                cmbSOTransMethod.Text = company.Prefered_SO_Trans_Method;
                cmbSITransMethod.Text = company.Prefered_SI_Trans_Method;
                cbUseExternalRef.Checked = company.Use_External_Ref;
                txtSpecialRequirements.Text = company.Special_Requirements;
                txtRouteCardNotes.Text = company.Route_Card_Notes;
                cmbCurrency.Text = company.Currency;
                txtCustomerNominalCode.Text = company.Default_Nominal_Sales_ID;
                bool missingNominal; // required but not used
                // The out flag is filled by both calls and never read afterwards.
                txtCustomerNominalDescription.Text = Common.getNominalDescription(company.Default_Nominal_Sales_ID, out missingNominal);
                txtDefaultSupplierNominalID.Text = company.Default_Nominal_Purchase_ID;
                txtSupplierNominalDescription.Text = Common.getNominalDescription(company.Default_Nominal_Purchase_ID, out missingNominal);

                cmbPreferedMethodRemittances.Text = company.Prefered_Remittance_Trans_Method;
                cmbPreferedMethodStatements.Text = company.Prefered_Statement_Trans_Method;
                // The terms length is written as plain ToString text with no padding, unlike the
                // delivery days.
                txtCustomerTermsLength.Text = company.Customer_Terms_Length.ToString();

                // Terms type and start are written only when present, so a null value keeps
                // whatever the combo box already shows.
                if (company.Customer_Terms_Type != null)
                    cmbCustomerTermsType.Text = company.Customer_Terms_Type.ToString();
                if (company.Customer_Terms_Start != null)
                    cmbCustomerTermsStart.Text = company.Customer_Terms_Start.ToString();

                txtSupplierTermsLength.Text = company.Supplier_Terms_Length.ToString();

                if (company.Supplier_Terms_Type != null)
                    cmbSupplierTermsType.Text = company.Supplier_Terms_Type.ToString();
                if (company.Supplier_Terms_Start != null)
                    cmbSupplierTermsStart.Text = company.Supplier_Terms_Start.ToString();

                cbConsoldatePOs.Checked = company.Consolidate_Customer_POs;
                // Each personnel field below stores the raw ID in Tag and the formatted name in
                // Text.
                txtSupplierAccountsContact.Text = Common.getFormattedPersonnelName(company.Our_Usual_Purchase_AC_Contact_ID, false);
                txtSupplierAccountsContact.Tag = company.Our_Usual_Purchase_AC_Contact_ID;
                txtCustomerAccountsContact.Text = Common.getFormattedPersonnelName(company.Our_Usual_Sales_AC_Contact_ID, false);
                txtCustomerAccountsContact.Tag = company.Our_Usual_Sales_AC_Contact_ID;
                txtDefaultEstimator.Text = Common.getFormattedPersonnelName(company.Our_Usual_Estimator_ID, false);
                txtDefaultEstimator.Tag = company.Our_Usual_Estimator_ID;
                txtDefaultSalesRep.Text = Common.getFormattedPersonnelName(company.Our_Usual_Sales_Rep_ID, false);
                txtDefaultSalesRep.Tag = company.Our_Usual_Sales_Rep_ID;
                // D2 pads the day count to two digits, so 5 is shown as 05.
                txtDeliveryDays.Text = company.Standard_Delivery_Days.ToString("D2");
                txtBACSReference.Text = company.Supplier_BACS_Reference;
                txtSupplierBankRef.Text = company.Payment_Account_Reference;
                txtSupplierBankAccountName.Text = company.Payment_Bank_Account_Name;
                txtSupplierBankAccountNo.Text = company.Payment_Bank_Account_No;
                txtSupplierBankSortCode.Text = company.Payment_Bank_Sort_Code ?? ""; // Mono's MaskedTextBox refuses null
                txtVATRegNo.Text = company.EU_VAT_No;
                cbOnTrial.Checked = company.Supplier_On_Trial;
                cbSupplierISOPreferred.Checked = company.Preferred_Supplier;
                cbSupplierISOApproved.Checked = company.ISO_Approval;
                cbSupplierISOCertStored.Checked = company.ISO_Certificate_Stored;
                // Pickers are set only for a real date. For the minimum date they keep their
                // current value.
                if (company.Date_ISO_Approved != new DateTime(1, 1, 1))
                {
                    dtpSupplierISOApproved.Value = company.Date_ISO_Approved;
                }
                if (company.Date_Preferred != new DateTime(1, 1, 1))
                {
                    dtpSupplierISOPreferred.Value = company.Date_Preferred;
                }
                // An empty risk rating defaults to Low and is written back straight away. Opening
                // a company can therefore save it.
                cmbSupplerRiskRating.Text = "Low";
                // Only an exact empty string counts as empty here; any other value, including
                // null, takes the first branch.
                if (company.Supplier_Risk_Rating != "")
                {
                    cmbSupplerRiskRating.Text = company.Supplier_Risk_Rating;
                }
                else
                {
                    company.Supplier_Risk_Rating = "Low";
                    company.Save();
                }

                cmbApprovalConfirmedBy.Text = company.Approval_Confirmed_By;

                txtSpecialRequirements.Text = company.Special_Requirements;
                cbExternalRefRequired.Checked = company.External_Ref_Required;
                cbCofCRequired.Checked = company.C_of_C_Required;
                cbCoCRequiredOMAP.Checked = company.C_of_C_Reqd_Mach_Proc;
                cbCoCRequiredOM.Checked = company.C_of_C_Reqd_Mat;
                cbCofARequired.Checked = company.C_of_A_Reqd_Mat;
                cbTestingReq.Checked = company.Testing_Required;
                cbFairRequired.Checked = company.FAIR_Reqd;
                txtOtherRequirements.Text = company.Other_Requirements;

                // Reset after all controls are filled, so the values just loaded do not count as
                // user changes.
                changesMade = false;
                
                // Custom fields are loaded after changesMade has been cleared.
                loadCustomFields();

            } catch(Exception ex)
            {
                // This is cleared here as well, so a failed load does not leave the form marked as
                // changed.
                changesMade = false;
                MessageBox.Show("Error reading from DB!" + Environment.NewLine + ex.Message);
            }
        }

        private void loadQuotes()
        {
            lblQuotes.Visible = true;
            // Lets the loading label paint before the blocking query runs.
            Application.DoEvents();

            try
            {
                DataTable dtQuotes = new DataTable();
                // Joining headers to details gives one row per quote line, newest quote first by
                // descending Quote_ID. Only quotes whose QuoteTo_Type is 'Company' for this
                // company are included.
                Common.fillDataTable(dtQuotes, "SELECT tblQuoteHeaders.Quote_ID, tblQuoteHeaders.Quote_Date, tblQuoteHeaders.PO_No, tblQuoteHeaders.Reference, tblQuoteDetails.* FROM tblQuoteHeaders INNER JOIN tblQuoteDetails ON tblQuoteDetails.Quote_ID = tblQuoteHeaders.Quote_ID WHERE tblQuoteHeaders.QuoteTo_Type = 'Company' AND tblQuoteHeaders.QuoteTo_ID = " + company.Company_ID.ToString() + " ORDER BY tblQuoteHeaders.Quote_ID DESC");
                    
                // Each quote line gets its batch quantities and prices, one per line, for example
                // "10.00 / 2.50" and then "50.00 / 2.10". A line with no batch enquiries gets an
                // empty string.
                dtQuotes.Columns.Add("Batch_Qtys", typeof(string));
                foreach (DataRow dr in dtQuotes.Rows)
                {
                    string batchQtys = "";
                    // With no session argument, the collection uses XPO's default session rather
                    // than companySession.
                    XPCollection<Database_Objects.tblQuoteBatchEnquiries> enquiryPricesCollection = new XPCollection<Database_Objects.tblQuoteBatchEnquiries>();
                    // Detail_ID comes from tblQuoteDetails.*, and a separate query runs for each
                    // quote line.
                    enquiryPricesCollection.CriteriaString = "Quote_Detail_ID =" + dr["Detail_ID"].ToString();
                    using (enquiryPricesCollection)
                    {
                        enquiryPricesCollection.Load();
                        foreach (Database_Objects.tblQuoteBatchEnquiries quote in enquiryPricesCollection)
                        {
                            // The first pair has no leading newline, and each later pair starts on
                            // a new line.
                            if (batchQtys == "")
                                batchQtys = quote.Batch_Qty.ToString("N2") + " / " + quote.Quoted_Price.ToString("N2");
                            else
                                batchQtys = batchQtys + Environment.NewLine + quote.Batch_Qty.ToString("N2") + " / " + quote.Quoted_Price.ToString("N2");
                        }
                    }
                    dr["Batch_Qtys"] = batchQtys;
                }
                // If anything above throws, the empty catch leaves the grid as it was, and the
                // label is still hidden afterwards.
                dgvQuotes.DataSource = dtQuotes;
                dgvQuotes.Update();
            }
            catch (Exception)
            { }

            lblQuotes.Visible = false;
        }

        private void loadContactCommunications(string contactID)
        {
            // The old rows are cleared before the table is replaced by a freshly built one.
            dtContactComms.Rows.Clear();
            // The contact ID text must convert to an int, and this method has no try block around
            // that conversion.
            dtContactComms = Communications.getCommunications(company.Company_ID, Convert.ToInt32(contactID), null, 0, false, null, null, false, 0);
            dgvContactCommunications.DataSource = dtContactComms;
        }

        private void loadCommunications()
        {
            lblLoadingComms.Visible = true;
            Application.DoEvents();

            dtComms.Rows.Clear();
            // Company-wide communications use contact 0 and also match on both company email
            // addresses.
            dtComms = Communications.getCommunications(company.Company_ID, 0, new String[] { company.Main_Email_Address, company.Alt_Email_Address }, 0, false, lblLoadingComms, null, true, 0);
            // The grid is rebound to the new table object, because the assignment above replaces
            // dtComms rather than refilling it.
            dgvCommunications.DataSource = dtComms;

            // Unlike the grid loaders, this method has no try block, so a failure inside
            // getCommunications reaches the caller.
            lblLoadingComms.Visible = false;
        }

        private void loadPurchaseOrders()
        {
            lblPurchaseOrders.Visible = true;
            Application.DoEvents();

            try
            {
                // Columns are not generated automatically, so only columns defined on the grid are
                // shown from the wide SELECT *.
                dgvPurchaseOrders.AutoGenerateColumns = false;
                DataTable dtOrders = new DataTable();
                // Headers are matched to the company on Company_No, and the join gives one row per
                // purchase order line, newest PO first.
                Common.fillDataTable(dtOrders, "SELECT tblPurchaseOrderHeaders.*, tblPurchaseOrderDetails.* FROM tblPurchaseOrderHeaders INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderDetails.PO_ID = tblPurchaseOrderHeaders.PO_ID WHERE tblPurchaseOrderHeaders.Company_No = " + company.Company_ID.ToString() + " ORDER BY tblPurchaseOrderHeaders.PO_ID DESC");
                dgvPurchaseOrders.DataSource = dtOrders;
                dgvPurchaseOrders.Update();
            }
            catch (Exception)
            { }
            // The label is hidden whether the query succeeded or the empty catch swallowed an
            // error.
            lblPurchaseOrders.Visible = false;
        }

        private void loadSalesOrders()
        {
            lblSalesOrders.Visible = true;
            Application.DoEvents();

            try
            {
                DataTable dtOrders = new DataTable();
                // Delivery_Dates holds the first required delivery date in dd/mm/yyyy form (style
                // 103) followed by ">>". CONCAT treats a missing date as empty, which gives just
                // ">>".
                Common.fillDataTable(dtOrders, "SELECT tblSalesOrderHeaders.SO_ID, tblSalesOrderHeaders.SO_Date, tblSalesOrderHeaders.PO_No, tblSalesOrderHeaders.Reference, tblSalesOrderDetails.*, CONCAT((SELECT TOP 1 CONVERT(varchar(10), tblSalesOrderRequiredDeliveries.Date_Required,103) FROM tblSalesOrderRequiredDeliveries WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID), '>>') as Delivery_Dates FROM tblSalesOrderHeaders INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID WHERE tblSalesOrderHeaders.InvoiceTo_Type = 'Company' AND tblSalesOrderHeaders.InvoiceTo_ID = " + company.Company_ID.ToString() + " ORDER BY tblSalesOrderHeaders.SO_ID DESC");
                    
                // Each row is one sales order line for orders invoiced to this company as a
                // 'Company', newest SO_ID first.
                dgvSalesOrders.DataSource = dtOrders;
                dgvSalesOrders.Update();
            }
            catch (Exception)
            { }

            lblSalesOrders.Visible = false;
        }

        private void loadSalesInvoices()
        {
            lblSalesInvoices.Visible = true;
            Application.DoEvents();

            try
            {
                DataTable dtInvoices = new DataTable();
                // Sales invoices are matched to the company on InvoiceTo_Type 'Company' and
                // InvoiceTo_ID, with one row per invoice line, newest first.
                Common.fillDataTable(dtInvoices, "SELECT tblSalesInvoiceHeaders.SI_ID, tblSalesInvoiceHeaders.SI_Date, tblSalesInvoiceHeaders.PO_No, tblSalesInvoiceHeaders.Reference, tblSalesInvoiceDetails.* FROM tblSalesInvoiceHeaders INNER JOIN tblSalesInvoiceDetails ON tblSalesInvoiceDetails.SI_ID = tblSalesInvoiceHeaders.SI_ID WHERE tblSalesInvoiceHeaders.InvoiceTo_Type = 'Company' AND tblSalesInvoiceHeaders.InvoiceTo_ID = " + company.Company_ID.ToString() + " ORDER BY tblSalesInvoiceHeaders.SI_ID DESC");
                dgvSalesInvoices.DataSource = dtInvoices;
                dgvSalesInvoices.Update();
            }
            catch (Exception)
            { }
            
            // The loading label is hidden after the query whatever its outcome.
            lblSalesInvoices.Visible = false;
        }

        /// <summary>
        /// Unlike the other grid loaders, this one shows no loading label and does not call
        /// DoEvents.
        /// </summary>
        private void loadProFormas()
        {
            try
            {
                DataTable dtProFormas = new DataTable();
                // Pro formas are matched on PFTo_Type 'Company' and PFTo_ID, with one row per
                // line, newest first.
                Common.fillDataTable(dtProFormas, "SELECT tblProFormaHeaders.PF_ID, tblProFormaHeaders.PF_Date, tblProFormaHeaders.PO_No, tblProFormaHeaders.Reference, tblProFormaDetails.* FROM tblProFormaHeaders INNER JOIN tblProFormaDetails ON tblProFormaDetails.PF_ID = tblProFormaHeaders.PF_ID WHERE tblProFormaHeaders.PFTo_Type = 'Company' AND tblProFormaHeaders.PFTo_ID = " + company.Company_ID.ToString() + " ORDER BY tblProFormaHeaders.PF_ID DESC");
                dgvProFormas.DataSource = dtProFormas;
                dgvProFormas.Update();
            }
            catch (Exception)
            { }
        }
            
        private void loadCompanyContacts()
        {
            try
            {
                if ((txtCompanyID.Text != "") || (txtCompanyID.Text != "NEW"))
                {
                    // Clears the contact detail fields before the list is rebuilt, so details from
                    // the previous company do not stay on screen.
                    selectedContactID = null;
                    txtContactTelephoneHome.Text = "";
                    txtContactTelephoneMobile.Text = "";
                    txtContactTelephoneWork.Text = "";
                    txtContactEmailPrivate.Text = "";
                    txtContactEmailWork.Text = "";
                    cbAccountsContact.Checked = false;
                    cbMainContact.Checked = false;
                    dtContacts.Rows.Clear();

                    // This collection uses companySession, the same session as the link table
                    // lookups inside the loop.
                    XPCollection<Database_Objects.tblContacts_Companies> companiesContactsCollection = new XPCollection<Database_Objects.tblContacts_Companies>(companySession);
                    companiesContactsCollection.CriteriaString = "Company_ID = " + company.Company_ID.ToString();
                    using (companiesContactsCollection)
                    {
                        companiesContactsCollection.Load();
                        foreach (Database_Objects.tblContacts_Companies cc in companiesContactsCollection)
                        {
                            DataRow dr = dtContacts.NewRow();
                            // cc.Contact_ID holds the linked contact object, so every field is
                            // read through it, and Contact_ID.Contact_ID is its integer key.
                            dr["Contact_ID"] = cc.Contact_ID.Contact_ID;
                            dr["Title"] = cc.Contact_ID.Title;
                            dr["Fornames"] = cc.Contact_ID.Fornames;
                            dr["Surname"] = cc.Contact_ID.Surname;
                            dr["Initials"] = cc.Contact_ID.Initials;
                            dr["Position"] = cc.Contact_ID.Position;
                            dr["Category_1"] = cc.Contact_ID.Category_1;
                            dr["Category_2"] = cc.Contact_ID.Category_2;

                            // Flag columns are only ever set to true here. When a contact lacks
                            // the item, the column keeps the new row's default value.
                            if (cc.Contact_ID.Tel_Number_Work != "")
                                dr["Tel"] = true;
                            if (cc.Contact_ID.Tel_Number_Mobile != "")
                                dr["Mob"] = true;
                            if (cc.Contact_ID.Email_Address_Work != "")
                                dr["Email"] = true;
                            if (cc.Contact_ID.Notes != "")
                                dr["Notes"] = true;
                            // Each role is stored on the company as a single contact ID, so at
                            // most one listed contact gets each of these six flags.
                            if (company.Main_Contact == cc.Contact_ID.Contact_ID)
                                dr["Main"] = true;
                            if (company.Usual_Buyer == cc.Contact_ID.Contact_ID)
                                dr["Usual_Buyer"] = true;
                            if (company.Usual_Seller == cc.Contact_ID.Contact_ID)
                                dr["Seller"] = true;
                            if (company.Remittance_Recipient == cc.Contact_ID.Contact_ID)
                                dr["Remittance"] = true;
                            if (company.Statement_Recipient == cc.Contact_ID.Contact_ID)
                                dr["Statement"] = true;
                            if (company.Invoice_Contact == cc.Contact_ID.Contact_ID)
                                dr["Invoice_Contact"] = true;
                            

                            // These link tables use a composite key written as
                            // "companyId,contactId", for example "12,34". A row being found sets
                            // the flag.
                            if (companySession.GetObjectByKey<Database_Objects.tblCompanies_AccountsContacts>(company.Company_ID.ToString() + "," + cc.Contact_ID.Contact_ID.ToString(), true) != null)
                                dr["Accounts"] = true;

                            Database_Objects.tblCompanies_LeaverContacts leaverCompanyContact = companySession.GetObjectByKey<Database_Objects.tblCompanies_LeaverContacts>(company.Company_ID.ToString() + "," + cc.Contact_ID.Contact_ID.ToString(), true);
                            bool leaver = false;
                            if (leaverCompanyContact != null)
                            {
                                dr["Leaver"] = true;
                                leaver = true;
                            }

                            if (companySession.GetObjectByKey<Database_Objects.tblCompanies_Buyers>(company.Company_ID.ToString() + "," + cc.Contact_ID.Contact_ID.ToString(), true) != null)
                                dr["Buyer"] = true;

                            // A leaver is left out unless Show Leavers is ticked. The leaver flag
                            // is still worked out for every contact.
                            if (!((!cbShowLeavers.Checked) && (leaver)))
                                dtContacts.Rows.Add(dr);
                        }
                    }

                    // Sorting changes only the view. The details loaded below come from row 0 of
                    // the table, in load order.
                    dtContacts.DefaultView.Sort = "Surname ASC";
                    // The DevExpress grid is bound to the table, so the Surname sort set on its
                    // default view applies to what is shown.
                    gridControl1.DataSource = dtContacts;
                    // If no contacts were loaded, or all were leavers filtered out, the detail
                    // fields stay as cleared above.
                    if (dtContacts.Rows.Count > 0)
                    {
                        try
                        {
                            // A failure while loading the first contact's details is swallowed, so
                            // the contact list still shows.
                            loadCompanyContactInformation(dtContacts.Rows[0]["Contact_ID"].ToString());
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors from building the list reach this message; errors from the first
                // contact's details are caught above.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + ex.Message + " From: " + ex.Source);
            }
        }

        /// <summary>
        /// Shows one contact's phone numbers, emails and notes, and ticks each role box where the
        /// company or a link table names this contact. An unknown ID shows a message and leaves the
        /// previous values in place.
        /// </summary>
        private void loadCompanyContactInformation(string Contact_ID)
        {
            // The key is converted to an int, so non-numeric text throws. No reload flag is passed
            // here, unlike the link table lookups, so XPO may return an object it already holds.
            Database_Objects.tblContacts contact = companySession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(Contact_ID));
            if (contact == null)
            {
                MessageBox.Show("Record not found for Contact with ID of " + Contact_ID);
                return;
            }

            // Kept as a string so that the full contact details button can pass it on.
            selectedContactID = contact.Contact_ID.ToString();
            txtContactTelephoneHome.Text = contact.Tel_Number_Home;
            txtContactTelephoneMobile.Text = contact.Tel_Number_Mobile;
            txtContactTelephoneWork.Text = contact.Tel_Number_Work;
            txtContactEmailPrivate.Text = contact.Email_Address_Private;
            txtContactEmailWork.Text = contact.Email_Address_Work;
            textBox54.Text = contact.Notes;
            cbMFR.Checked = contact.Marked_For_Removal;

            // The contact ID text goes straight into the composite key, so company 12 with contact
            // "34" looks up "12,34".
            if (companySession.GetObjectByKey<Database_Objects.tblCompanies_AccountsContacts>(company.Company_ID.ToString() + "," + Contact_ID, true) == null)
            {
                cbAccountsContact.Checked = false;
            }
            else
            {
                cbAccountsContact.Checked = true;
            }

            // A link row being found means the contact is a leaver for this company; the grid's
            // Leaver column is built the same way.
            if (companySession.GetObjectByKey<Database_Objects.tblCompanies_LeaverContacts>(company.Company_ID.ToString() + "," + Contact_ID, true) == null)
            {
                cbLeaver.Checked = false;
            }
            else
            {
                cbLeaver.Checked = true;
            }

            if (companySession.GetObjectByKey<Database_Objects.tblCompanies_Buyers>(company.Company_ID.ToString() + "," + Contact_ID, true) == null)
            {
                cbBuyer.Checked = false;
            }
            else
            {
                cbBuyer.Checked = true;
            }

            // Each of these eight role boxes is ticked only when the matching company field equals
            // this contact's ID, and cleared otherwise, so no box keeps a value from the previous
            // contact.
            if (company.Main_Contact == contact.Contact_ID) { cbMainContact.Checked = true; } else { cbMainContact.Checked = false; }
            if (company.Usual_Buyer == contact.Contact_ID) { cbUsualBuyer.Checked = true; } else { cbUsualBuyer.Checked = false; }
            if (company.Invoice_Contact == contact.Contact_ID) { cbInvoiceContact.Checked = true; } else { cbInvoiceContact.Checked = false; }
            if (company.Usual_Seller == contact.Contact_ID) { cbUsualSeller.Checked = true; } else { cbUsualSeller.Checked = false; }
            if (company.Remittance_Recipient == contact.Contact_ID) { cbRemittanceContact.Checked = true; } else { cbRemittanceContact.Checked = false; }
            if (company.Statement_Recipient == contact.Contact_ID) { cbStatementContact.Checked = true; } else { cbStatementContact.Checked = false; }
            // The advice note and C of C roles are shown here but have no matching column in the
            // contact grid.
            if (company.Advise_Note_Contact == contact.Contact_ID) { cbAdviceNoteContact.Checked = true; } else { cbAdviceNoteContact.Checked = false; }
            if (company.C_of_C_Contact == contact.Contact_ID) { cbCofCContact.Checked = true; } else { cbCofCContact.Checked = false; }
        }

        /// <summary>
        /// Opens the selected contact in its own window, under the same MDI parent as this form.
        /// </summary>
        private void btnShowFullContactDetails_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts newChild;

            // The same selectedContactID goes both to the constructor and to loadContactRecord.
            newChild = new frmDirectoryContacts(selectedContactID, false, 0);
            newChild.loadContactRecord(selectedContactID);
            
            // With the same MDI parent, the contact window opens beside this form inside the main
            // window. Its Tag is set to empty.
            newChild.MdiParent = this.MdiParent;
            newChild.Tag = "";
            newChild.Show();
        }

        #endregion Company Subroutines
    }
}

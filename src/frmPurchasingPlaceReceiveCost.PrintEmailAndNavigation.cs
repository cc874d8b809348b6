#region Using Directives

using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#region XpoPackages

using DevExpress.Xpo;
using Database_Objects;
using System.Linq;

#endregion XpoPackages

#endregion Using Directives

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
#if FIELDS_DECLARED_IN_MAIN_FILE // these fields are declared in frmPurchasingPlaceReceiveCost.cs
        #region privateVariables

        #region Database_ObjectDeclarations

        private tblPurchaseOrderHeaders currentPurchaseOrderHeader;

        private tblPurchaseOrderHeaders purchaseOrderHeader;

        #endregion Database_ObjectDeclarations

        private bool changesMade;

        private frmSearchPurchaseOrders searchPurchaseOrders;

        public int recordToLoad = 0;

        private int defaultVATCode;

        public bool overrideGridLayout = false;

        #region Components and SubForms

        private ComboBox cmbCurrency;
        private TextBox txtNo;
        private TextBox txtDeliveryAddress;
        private DataGridView dgvTransmissions;
        private TextBox txtSupplierAddress;
        private TextBox txtCompanysEmail;
        private TextBox txtCompanysTel;
        private ComboBox cmbToContact;
        private ComboBox cmbTo;
        private ToolTip toolTip1;
        private TextBox txtPurchaseAddress;
        private TextBox txtPaymentEmail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn Item_No;
        private GridColumn Product_Code;
        private GridColumn Issue_Level;
        private GridColumn Description;
        private GridColumn Order_Qty;
        private GridColumn Discount_Percent;
        private GridColumn Base_Price;
        private GridColumn Unit_Price;
        private GridColumn UOM;
        private GridColumn Discount_Value;
        private GridColumn Line_Total;
        private GridColumn VAT_Code;
        private GridColumn VAT_Total;
        private GridColumn Gross_Total;
        private GridColumn Nominal_ID;
        private GridColumn Nominal_Description;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DataGridViewTextBoxColumn transUser;
        private DataGridViewTextBoxColumn transType;
        private DataGridViewTextBoxColumn transDate;
        private DataGridViewTextBoxColumn transNotes;

        private Label lblQAStatus;
        private DataTable dtContacts;
        private DataTable dtTrans;
        private string defaultNominalCode;
        private string defaultNominalDescription;

        #endregion Components and SubForms

        #endregion privateVariables
        private Session purchaseSession;
#endif

        public void printPurchaseOrder()
        {
            // A save is tried first. If changesMade is still true after it, the save failed, and
            // nothing is printed, so the report never shows unsaved data.
            if (changesMade)
            {
                saveRecord();
            }
            // This re-checks the flag after saveRecord rather than using else. It proceeds only
            // when the save cleared it.
            if (!changesMade)
            {
                string companyName = " ";
                tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
                if (setting != null)
                {
                    companyName = setting.StringValue;
                }

                string contactGreet = "None";
                // Contact value "0" is the "None" row that loadSupplierAddress always adds first.
                // The greeting stays "None" for it.
                if (cmbToContact.SelectedValue != null && cmbToContact.SelectedValue.ToString() != "0")
                {
                    contactGreet = cmbToContact.Text;
                }

                frmReportViewer viewReport = new frmReportViewer(
                    "\\CrystalReportPurchaseOrder.rpt",
                    "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString(),
                    "Purchase Order",
                    txtPurchaseAddress.Text, txtDeliveryAddress.Text, companyName, contactGreet,
                    "Not Used", "Not Used"
                );
                viewReport.ShowDialog();
                viewReport.Dispose();
                frmYesNo yesNoForm = new frmYesNo("Did the Purchase Order Print OK?", "Purchase Order Printed?", "Question");
                yesNoForm.ShowDialog();
                // A "Printed" communication and its transmission row are logged only when the user
                // confirms the print worked. The history grid is then reloaded to show the new
                // row.
                if (yesNoForm.result)
                {
                    Communications sendingCommunication = new Communications();
                    sendingCommunication.type = "Printed";
                    sendingCommunication.sendingObjectType = "PurchaseOrder";
                    sendingCommunication.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
                    sendingCommunication.relatedCompany = currentPurchaseOrderHeader.Company_No;
                    sendingCommunication.subject = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " Printed";
                    sendingCommunication.content = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " was printed by " + frmShell.Username + " on " + System.DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();

                    sendingCommunication.createCommunication();
                    // The history is written before loadTransmissionHistory, so the reload picks
                    // up the new row.
                    sendingCommunication.createTransmissionHistory(0);
                    loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
                }
                yesNoForm.Dispose();
            }
        }

        public void emailPurchaseOrder()
        {
            if (changesMade)
            {
                saveRecord();
            }
            // Only authorised orders can be emailed. The save above still runs for unauthorised
            // orders.
            if (currentPurchaseOrderHeader.Authorised)
            {
                if (!changesMade)
                {
                    string companyName = " ";
                    tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
                    if (setting != null)
                    {
                        companyName = setting.StringValue;
                    }

                    string contactGreet = "None";
                    if (cmbToContact.SelectedValue != null && cmbToContact.SelectedValue.ToString() != "0")
                    {
                        contactGreet = cmbToContact.Text;
                    }

                    string attach = null;
                    frmReportViewer viewReport = new frmReportViewer(
                        "\\CrystalReportPurchaseOrder.rpt",
                        "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString(),
                        "PON" + currentPurchaseOrderHeader.PO_ID.ToString(),
                        txtPurchaseAddress.Text, txtDeliveryAddress.Text, companyName, contactGreet,
                        "Not Used", "Not Used"
                    );
                    // The load handler is called by hand because the viewer is never shown. The
                    // report must be loaded before exportReport can produce the attachment file.
                    viewReport.ReportViewer_Load(null, null);
                    attach = viewReport.exportReport();
                    viewReport.Dispose();

                    // An empty path means the export failed. A null return is not equal to "", so
                    // it would go down the send path.
                    if (attach != "")
                    {
                        frmSendEmail sendForm = new frmSendEmail();
                        sendForm.messageAttachments.Add(attach);
                        sendForm.messageTo = txtCompanysEmail.Text;
                        sendForm.messageSubject = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " Attached";
                        tblGlobalSettings defaultWordings = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Purchase Order Text");
                        if (defaultWordings != null && defaultWordings.StringValue != null)
                        {
                            // #ID# and #GREETING# in the stored template are replaced. With no
                            // template setting, the body is left unset.
                            sendForm.messageBody = defaultWordings.StringValue.Replace("#ID#", currentPurchaseOrderHeader.PO_ID.ToString()).Replace("#GREETING#", Common.getGreeting(0, 0, contactGreet));
                        }
                        sendForm.sendingObjectType = "PurchaseOrder";
                        sendForm.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
                        sendForm.relatedCompany = currentPurchaseOrderHeader.Company_No;
                        sendForm.ShowDialog();
                        // The email is linked to this order only when the send form reports it was
                        // sent. The history is reloaded either way.
                        if (sendForm.emailSent)
                        {
                            tblEmails_Objects emailObjects = new tblEmails_Objects();
                            emailObjects.Object_Type = "PurchaseOrder";
                            emailObjects.Object_ID = currentPurchaseOrderHeader.PO_ID;
                            emailObjects.Source_Table = "tblEmails";
                            emailObjects.Email_ID = sendForm.emailID;
                            emailObjects.Save();
                        }
                        loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
                    }
                    else
                    {
                        MessageBox.Show("Purchase Order failed to export!");
                    }
                }
            }
            else
            {
                MessageBox.Show("This order cannot be emailed until it has been Authorised.");
            }
        }

        private void loadTransmissionHistory(int IDin)
        {
            // The constructor filter is replaced by CriteriaString on the next line. The effective
            // filter is the object type plus this ID.
            XPCollection cols = new XPCollection(purchaseSession,
                typeof(tblTransmissionTransactions),
                new DevExpress.Data.Filtering.BinaryOperator("Transmission_Object",
                "PurchaseOrder",
                DevExpress.Data.Filtering.BinaryOperatorType.Equal)
                );
            cols.CriteriaString = "Transmission_Object = 'PurchaseOrder'" + " AND " + "Transmission_Object_ID = " + IDin;
            // Newest transactions are listed first.
            cols.Sorting.Add(new SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));

            using (cols)
            {
                cols.Load();
                // Rows are cleared on every load, so each call shows just the given order's
                // history.
                dtTrans.Rows.Clear();
                foreach (tblTransmissionTransactions values in cols)
                {
                    DataRow row = dtTrans.NewRow();
                    row["ID"] = values.Transmission_ID;
                    row["transUser"] = values.Transaction_By;
                    row["transDate"] = values.Transaction_Date.ToShortDateString();
                    row["transType"] = values.Transaction_Type;
                    // A non-empty document type is put in front of the notes as "Type: notes".
                    if (values.Document_Type != null && values.Document_Type != "")
                    {
                        row["transNotes"] = values.Document_Type + ": " + values.Transaction_Notes;
                    }
                    else
                    {
                        row["transNotes"] = values.Transaction_Notes;
                    }
                    dtTrans.Rows.Add(row);
                }
                dgvTransmissions.DataSource = dtTrans;
                dgvTransmissions.Update();
            }
        }

        /// <summary>
        /// The four move methods share one pattern: save pending changes, and move only if the save
        /// cleared the flag. A new search form is created if the old one was closed.
        /// </summary>
        public void moveNext()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (!changesMade)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.getNextID();
                // Nothing is reloaded when the ID found is empty, null, or already the order on
                // screen.
                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
        }

        public void movePrevious()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (!changesMade)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.getPreviousID();
                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
        }

        public void moveFirst()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (!changesMade)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.getFirstID();
                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
        }

        public void moveLast()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (!changesMade)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.getLastID();
                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
        }

        #region Form Level Code

        private void frmPurchasingPlaceReceiveCost_Shown(object sender, EventArgs e)
        {
            // A recordToLoad of zero means no order was asked for, so the search form's current ID
            // is used. This is done without showing the search form.
            if (recordToLoad == 0)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
            else
            {
                loadRecord(recordToLoad.ToString());
            }
            // Loading fills controls whose events set changesMade. Clearing it here stops a fresh
            // load from counting as an edit.
            changesMade = false;

            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, overrideGridLayout);
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView2.Name, this.Name, gridView2, false, overrideGridLayout);
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView3.Name, this.Name, gridView3, false, overrideGridLayout);
        }

        private void btnSearchForm_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (!changesMade)
            {
                if (searchPurchaseOrders == null || searchPurchaseOrders.IsDisposed)
                {
                    searchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
                }
                searchPurchaseOrders.ShowDialog();

                if (searchPurchaseOrders.PO_ID != txtNo.Text && searchPurchaseOrders.PO_ID != "" && searchPurchaseOrders.PO_ID != null)
                {
                    loadRecord(searchPurchaseOrders.PO_ID);
                }
            }
        }

        private void frmPurchasingPlaceReceiveCost_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            // Usage is released for this order even if the save failed and closing is cancelled
            // below.
            if (purchaseOrderHeader != null)
            {
                Common.setFormUsage(this.Name, purchaseOrderHeader.PO_ID, false);
            }

            // Close is cancelled while changes are unsaved, so edits are not lost. The session is
            // disposed only when the form really closes.
            if (changesMade)
            {
                MessageBox.Show("Data failed to save probably due to incorrect data types, please correct changes first before closing this form...");
                e.Cancel = true;
            }
            else
            {
                purchaseSession.Dispose();
            }
        }

        #endregion Form Level Code

        #region grid Support

        private void lookupProductCodes(int rowHandle, string column)
        {
            frmSearchRalvimexProducts searchProduct = new frmSearchRalvimexProducts("");
            // Product_Code is cleared before the dialog opens, so a cancelled search leaves the
            // cell unchanged.
            searchProduct.Product_Code = null;
            searchProduct.ShowDialog();
            if (searchProduct.Product_Code != null)
            {
                gridView1.SetRowCellValue(rowHandle, column, searchProduct.Product_Code);
            }
            searchProduct.Dispose();
        }

        private void loadProductInfo(int rowHandel)
        {
            Session productSess = Session.DefaultSession;
            // Products are keyed as code + "+" + issue level. A null cell in either column throws
            // on ToString.
            tblProducts product = productSess.GetObjectByKey<tblProducts>(gridView1.GetRowCellValue(rowHandel, Product_Code).ToString()
                + "+" + gridView1.GetRowCellValue(rowHandel, Issue_Level).ToString(),
                true
            );
            if (product != null)
            {
                gridView1.SetRowCellValue(rowHandel, Description, product.Full_Description);
                gridView1.SetRowCellValue(rowHandel, Unit_Price, product.Last_Cost_Price);
                gridView1.SetRowCellValue(rowHandel, Base_Price, product.Last_Cost_Price);
                gridView1.SetRowCellValue(rowHandel, UOM, product.Purchase_UOM);
                // The nominal code is replaced only when the product has one. Otherwise the row's
                // default nominal stays.
                if (product.Purchase_Nominal_Code != "")
                {
                    gridView1.SetRowCellValue(rowHandel, Nominal_ID, product.Purchase_Nominal_Code);
                    bool foundInCategories;
                    gridView1.SetRowCellValue(rowHandel, Nominal_Description,
                        Common.getNominalDescription(product.Purchase_Nominal_Code, out foundInCategories));
                }
            }
        }

        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            try
            {
                // A count of 1 means the new row is the only one, so it gets item 1. Otherwise it
                // takes the previous row's Item_No plus one, or 1 if that value does not parse.
                if (gridView1.RowCount == 1)
                {
                    gridView1.SetRowCellValue(e.RowHandle, Item_No, 1);
                }
                else
                {
                    int lineNumber = 0;
                    int.TryParse(gridView1.GetRowCellValue(gridView1.RowCount - 2, Item_No).ToString(), out lineNumber);
                    lineNumber++;
                    gridView1.SetRowCellValue(e.RowHandle, Item_No, lineNumber);
                }
                // New lines take the supplier defaults set by loadSupplierAddress, with quantity
                // 1, no discount and "Each" as the unit.
                gridView1.SetRowCellValue(e.RowHandle, VAT_Code, defaultVATCode);
                gridView1.SetRowCellValue(e.RowHandle, Nominal_ID, defaultNominalCode);
                gridView1.SetRowCellValue(e.RowHandle, Nominal_Description, defaultNominalDescription);
                gridView1.SetRowCellValue(e.RowHandle, Order_Qty, 1);
                gridView1.SetRowCellValue(e.RowHandle, Discount_Percent, 0);
                gridView1.SetRowCellValue(e.RowHandle, UOM, "Each");
                gridView1.SelectRow(e.RowHandle);
                // The row is committed so that GetDataRow can return a row for saving straight
                // away.
                gridView1.UpdateCurrentRow();

                DataRow row = gridView1.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    saveLineItem(row);
                }
                else
                {
                    MessageBox.Show("The new row is not yet saved.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion grid Support

        #region HeaderFieldsAndButtonSupport

        private void btnSelectSupplier_Click(object sender, EventArgs e)
        {
            // Only the "Lookup Supplier" type is handled. Any other type just shows a message.
            if (cmbTo.Text == "Lookup Supplier")
            {
                #region LookupSupplier

                frmSearchCompanies searchComps = new frmSearchCompanies("Suppliers", true);
                searchComps.ShowDialog();
                if (searchComps.company_ID != "" && searchComps.company_ID != null)
                {
                    loadSupplierAddress(Convert.ToInt32(searchComps.company_ID));
                    // The header is saved at once after a supplier is picked.
                    saveHeader();
                }
                searchComps.Dispose();

                #endregion LookupSupplier
            }
            else
            {
                MessageBox.Show("Lookup of other types of suppliers is a future feature");
            }
        }

        private void loadSupplierAddress(int sup)
        {
            // Contact email and phone are cleared first, text and Tag both. A failed lookup
            // therefore leaves no stale supplier contact details.
            cmbTo.Text = "Lookup Supplier";
            txtCompanysEmail.Text = "";
            txtCompanysEmail.Tag = "";
            txtCompanysTel.Text = "";
            txtCompanysTel.Tag = "";
            tblCompanies supplier = Session.DefaultSession.GetObjectByKey<tblCompanies>(sup);
            if (supplier != null)
            {
                txtSupplierAddress.Text = supplier.Full_Name;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Department;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Address_1;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Address_2;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Address_3;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Town;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.County;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Postcode;
                txtSupplierAddress.Text = txtSupplierAddress.Text + Environment.NewLine + supplier.Country;
                // Blank address parts leave doubled line breaks. Each pass halves a run, and four
                // passes collapse the longest gap that nine fields can leave.
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtSupplierAddress.Text = txtSupplierAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

                txtSupplierAddress.Tag = sup;
                txtCompanysEmail.Text = supplier.Main_Email_Address;
                // Tag keeps the supplier's main email and phone. cmbToContact falls back to these
                // when "None" is chosen.
                txtCompanysEmail.Tag = supplier.Main_Email_Address;
                txtCompanysTel.Text = supplier.Main_Telephone_No;
                txtCompanysTel.Tag = supplier.Main_Telephone_No;
                txtPurchaseAddress.Text = supplier.Delivery_Full_Name;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Department;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Address_1;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Address_2;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Address_3;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Town;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_County;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Postcode;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text + Environment.NewLine + supplier.Delivery_Country;
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Text = txtPurchaseAddress.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                txtPurchaseAddress.Tag = sup;
                // The status starts as "Not Approved" on a neutral colour. It is changed only for
                // ISO-approved or preferred suppliers.
                lblQAStatus.BackColor = txtPaymentEmail.BackColor;
                lblQAStatus.Text = "Not Approved";
                if (supplier.ISO_Approval == true || supplier.Preferred_Supplier == true)
                {
                    // Only the latest approval record, by Approval_No, decides the status.
                    object approvalObj = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Expiry_Date FROM tblCompaniesSupplierISOApprovalDetails WHERE Company_ID = " + supplier.Company_ID.ToString() + " ORDER BY Approval_No DESC");
                    if (approvalObj != null)
                    {
                        DateTime approvalDate;
                        // An expiry date in the past, or one that does not parse, counts as
                        // expired.
                        if (DateTime.TryParse(approvalObj.ToString(), out approvalDate) && approvalDate > DateTime.Now)
                        {
                            lblQAStatus.BackColor = frmShell.color7;
                            lblQAStatus.Text = "Approved";
                            toolTip1.SetToolTip(lblQAStatus, "Approved & records up to date.");
                        }
                        else
                        {
                            lblQAStatus.BackColor = frmShell.color6;
                            lblQAStatus.Text = "Approval Expired";
                            toolTip1.SetToolTip(lblQAStatus, "Supplier is marked as Approved, but approval documents have expired.");
                        }
                    }
                    else if (supplier.Preferred_Supplier == true)
                    {
                        lblQAStatus.BackColor = frmShell.color1;
                        lblQAStatus.Text = "Preferred / Not Approved";
                        toolTip1.SetToolTip(lblQAStatus, "Supplier is Preffered, but no supplier approval records exist.");
                    }
                    else
                    {
                        lblQAStatus.BackColor = frmShell.color10;
                        lblQAStatus.Text = "Do Not Use";
                        toolTip1.SetToolTip(lblQAStatus, "Supplier is marked as Approved. but no supplier approval records exist.");
                    }
                }
                defaultVATCode = supplier.Default_Vat_Code;
                cmbCurrency.Text = supplier.Currency;
                defaultNominalCode = supplier.Default_Nominal_Purchase_ID;
                // Single quotes are doubled so the ID can sit inside the SQL string literal.
                string nominalIdSql = (supplier.Default_Nominal_Purchase_ID ?? "").Replace("'", "''");
                object count = Session.DefaultSession.ExecuteScalar("SELECT count(*) FROM tblNominalAccounts WHERE Nominal_ID = '" + nominalIdSql + "'");
                // The user is warned when the default nominal is blank or not in
                // tblNominalAccounts. In that case defaultNominalDescription keeps its earlier
                // value.
                if (supplier.Default_Nominal_Purchase_ID == "" || count == null || ((int)count) == 0)
                {
                    MessageBox.Show("Please Note - The 'Default Nominal Purchase ID' is not set for supplier '" + supplier.Company_Name + "'!");
                }
                else
                {
                    bool found;
                    defaultNominalDescription = Common.getNominalDescription(supplier.Default_Nominal_Purchase_ID, out found);
                }
                dtContacts.Rows.Clear();
                XPCollection cols = new XPCollection(purchaseSession,
                    typeof(tblContacts_Companies),
                    new DevExpress.Data.Filtering.BinaryOperator("Company_ID.Company_ID",
                    sup,
                    DevExpress.Data.Filtering.BinaryOperatorType.Equal)
                    );
                cols.CriteriaString = "Company_ID.Company_ID = " + supplier.Company_ID.ToString();
                using (cols)
                {
                    cols.Load();
                    // Row 0 "None" is always first. The print, email and contact-change code read
                    // value 0 as no contact.
                    DataRow row = dtContacts.NewRow();
                    row["contactID"] = 0;
                    row["contactName"] = "None";
                    dtContacts.Rows.Add(row);
                    foreach (tblContacts_Companies values in cols)
                    {
                        // Links without a contact are skipped.
                        if (values.Contact_ID != null)
                        {
                            DataRow row1 = dtContacts.NewRow();
                            row1["contactID"] = values.Contact_ID.Contact_ID;
                            row1["contactName"] = Common.getFormattedContactName(values.Contact_ID.Contact_ID, false, null, "");
                            dtContacts.Rows.Add(row1);
                        }
                    }
                    cmbToContact.ValueMember = "contactID";
                    cmbToContact.DisplayMember = "contactName";
                    cmbToContact.DataSource = dtContacts;
                    cmbToContact.Update();
                    cmbToContact.Enabled = true;
                    // The supplier's main contact is preselected. This fires
                    // cmbToContact_SelectedIndexChanged, which overwrites the email and phone.
                    cmbToContact.SelectedValue = supplier.Main_Contact;
                }
                // Picking a supplier marks the order as changed, so it is saved before it is
                // printed, emailed or left.
                changesMade = true;
            }
            else
            {
                txtSupplierAddress.Text = " ";
                txtSupplierAddress.Tag = null;
                defaultVATCode = 0;
            }
            // A missing supplier passes 0.
            RememberSupplierRequirements(supplier == null ? 0 : sup); // This needs to happen regardless of changes.
        }

        private void calcLineTotals(DataRow row)
        {
            double newUnitPrice = 0;
            double unitPrice = 0;
            double newQty = 0;
            double dValue = 0;
            double discountPrec = 0;
            int vatID = 0;
            if (row["Base_Price"] != DBNull.Value)
            {
                double.TryParse(row["Base_Price"].ToString(), out unitPrice);
            }
            if (row["Unit_Price"] != DBNull.Value)
            {
                double.TryParse(row["Unit_Price"].ToString(), out newUnitPrice);
            }
            if (row["Order_Qty"] != DBNull.Value)
            {
                double.TryParse(row["Order_Qty"].ToString(), out newQty);
            }
            if (row["Discount_Percent"] != DBNull.Value)
            {
                double.TryParse(row["Discount_Percent"].ToString(), out discountPrec);
            }
            if (row["VAT_Code"] != DBNull.Value)
            {
                int.TryParse(row["VAT_Code"].ToString(), out vatID);
            }
            // Both totals use Unit_Price (the edited price), not Base_Price. Example: Unit_Price
            // 2.5, Order_Qty 3 gives a line total of 7.5 before VAT.
            double calcTotal = Math.Round(newUnitPrice * newQty, 4, MidpointRounding.AwayFromZero);
            // The discount value is the change from the base price times the quantity. Example:
            // Base_Price 10, Unit_Price 9, Order_Qty 4 gives -4, so a discount comes out negative.
            double dValueCalc = (newUnitPrice - unitPrice) * newQty;
            if (row["UOM"] != null)
            {
                // A UOM such as "/100" means the base price is for 100 units. The base is divided
                // by that number before comparing, so Base_Price 50 with "/100" compares against
                // 0.5 per unit. A UOM whose remainder does not parse as a number keeps the plain
                // difference.
                if (row["UOM"].ToString().StartsWith("/"))
                {
                    string removeStartString = row["UOM"].ToString().Remove(0, 1);
                    double per = 0;
                    if (double.TryParse(removeStartString, out per))
                    {
                        dValueCalc = ((newUnitPrice - (unitPrice / per)) * newQty);
                    }
                }
            }

            double newLineValue = calcTotal;
            // When the discount percent is zero, Discount_Value is forced to 0 even if the unit
            // price differs from the base price. The percent itself never enters the line total.
            if (discountPrec == 0)
            {
                row["Discount_Value"] = 0;
            }
            else
            {
                row["Discount_Value"] = Math.Round(dValueCalc, 2, MidpointRounding.AwayFromZero).ToString();
            }
            row["Line_Total"] = Math.Round(newLineValue, 4, MidpointRounding.AwayFromZero).ToString();
            // VAT is worked out on the total rounded to four places, so VAT_Total and Gross_Total
            // agree with the stored Line_Total.
            dValue = frmPurchasing.purchasingCode.calculateVAT(vatID, Math.Round(newLineValue, 4, MidpointRounding.AwayFromZero));
            row["VAT_Total"] = Math.Round(dValue, 4, MidpointRounding.AwayFromZero);
            row["Gross_Total"] = Math.Round(newLineValue + dValue, 4, MidpointRounding.AwayFromZero);
        }

        #endregion HeaderFieldsAndButtonSupport

        private void cmbToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            changesMade = true;
            // When a real contact is chosen, the work phone and email are loaded through a
            // separate short-lived session.
            if (cmbToContact.SelectedValue != null && Convert.ToInt32(cmbToContact.SelectedValue) != 0)
            {
                Session newSession = new Session();
                newSession.ConnectionString = XpoDefault.ConnectionString;
                tblContacts contact = newSession.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbToContact.SelectedValue));
                if (contact != null)
                {
                    txtCompanysTel.Text = contact.Tel_Number_Work;
                    txtCompanysEmail.Text = contact.Email_Address_Work;
                }
                newSession.Dispose();
            }
            else
            {
                // For "None" or no selection, the supplier's main details kept in Tag are
                // restored.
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
    }
}

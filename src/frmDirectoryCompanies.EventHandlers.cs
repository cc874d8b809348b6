/*
 * Event handlers for the company directory form, working on state this partial class shares: the
 * loaded `company`, the XPO `companySession`, the `changesMade` flag and the `selectedContactID`
 * string. Most field edits only set `changesMade`, and the record is then saved when the form
 * closes. Contact roles, custom field values, the on-stop history, approvals and communications
 * are written to the database as soon as the user acts. The history grids are filled the first
 * time their tab is opened for each company, and `clearFormData` resets them so the next company
 * loads fresh. The static communication and attachment helpers take a grid or a reference as
 * arguments, so other forms in the assembly can call them.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        /// <summary>
        /// One supplier ISO/Quality section: the all-work set (ForCompanyId 0) or the flow down
        /// set for one customer, with the controls that show it and the row that stores it.
        /// </summary>
        private class QualityBox
        {
            /// <summary>
            /// The group box that holds this section's controls.
            /// </summary>
            public GroupBox Box;
            public CheckBox CertificateOfConformity;
            public CheckBox CertificateOfAnalysisMaterial;
            public CheckBox MaterialTestCertificate;
            public CheckBox CertificateOfConformityMaterial;
            public CheckBox CertificateOfConformityMachiningAndProcessing;
            public CheckBox FirstArticleInspectionReport;
            public CheckBox Testing;
            public CheckBox ExternalReference;
            public TextBox SpecialRequirements;
            public TextBox OtherRequirements;
            public Label Summary;
            /// <summary>
            /// 0 for the all-work set; for a flow down set, the customer the requirements are
            /// passed on to.
            /// </summary>
            public int ForCompanyId;
            public bool IsFlowDown;
            /// <summary>
            /// The stored requirements row shown in these controls.
            /// </summary>
            public tblSupplierQualityRequirements Row;

            // The all-work set always applies; a flow down set only once its customer is known.
            public bool Applies
            {
                // Examples: the all-work set (IsFlowDown false) gives true; a flow down set with
                // ForCompanyId 0 gives false until a customer is chosen; with ForCompanyId 12 it
                // gives true.
                get { return !IsFlowDown || ForCompanyId > 0; }
            }
        }

        #region form
        /// <summary>
        /// Calls the search button's handler directly, so opening the form and pressing F3 take the
        /// same path into the search.
        /// </summary>
        private void frmDirectoryCompanies_Shown(object sender, EventArgs e)
        {
            // Callers that load a record themselves pass "nosearch"; the menu opens the search.
            if (searchType != "nosearch" && (company == null)) btnSearch_Click(sender, e);
        }

        private void frmDirectoryCompanies_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pending edits are saved without asking; `changesMade` is set by the edit handlers in
            // this class and `company` must be loaded for there to be a record to write.
            if (changesMade && company != null) saveCompanyRecord();
        }

        private void frmDirectoryCompanies_KeyUp(object sender, KeyEventArgs e)
        {
            // A form-level KeyUp only receives keys typed into child controls when the form's
            // KeyPreview is on.
            if (e.KeyCode == Keys.F3) btnSearch_Click(sender, e);
        }

        private void frmFileCompanies_Leave(object sender, EventArgs e) { }
        private void tcCompanies_TabIndexChanged(object sender, EventArgs e) { }
        private void tpCompaniesGeneral_Click(object sender, EventArgs e) { }
        private void label47_Click(object sender, EventArgs e) { }
        private void lblSalesOrders_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Setting ThrowException to false stops the grid from raising its default error dialog
        /// when a cell value cannot be shown or parsed.
        /// </summary>
        private void dgvQuotes_DataError(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }

        /// <summary>Empties every box of the form before a record is shown.</summary>
        private void clearFormData()
        {
            // Clears text and check boxes at every depth of the control tree, not only those
            // placed directly on the form.
            ClearBoxes(this);
            pbCompanyLogo.Image = null;
            dtContacts.Rows.Clear();
            dtCustomFields.Rows.Clear();
            companySalesCategories.Rows.Clear();
            // The history grids are reloaded for the next company when their tab is opened.
            foreach (DataGridView _grid in new DataGridView[] { dgvCommunications, dgvQuotes, dgvProFormas, dgvSalesOrders, dgvSalesInvoices, dgvPurchaseOrders })
            {
                // Setting Tag to "" means it no longer matches any company id, so `LoadOnce`
                // refills the grid the next time its tab is opened.
                _grid.DataSource = null;
                _grid.Tag = "";
            }
        }

        /// <summary>
        /// Recursive walk: each control is cleared and then its own children are visited, so boxes
        /// inside tab pages and group boxes are reached as well.
        /// </summary>
        private static void ClearBoxes(Control parent)
        {
            foreach (Control _c in parent.Controls)
            {
                // TextBoxBase covers TextBox, MaskedTextBox and RichTextBox; combo boxes, pictures
                // and grids are left as they are here.
                if (_c is TextBoxBase) _c.Text = "";
                else if (_c is CheckBox) ((CheckBox)_c).Checked = false;
                // Unticking a box here raises its CheckedChanged event; the date-stamping handlers
                // check Focused, so they do not clear or set dates during this reset.
                ClearBoxes(_c);
            }
        }

        private void tcCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no company loaded, switching tabs loads nothing and leaves the grids empty.
            if (company == null) return;
            TabPage _tab = tcCompanies.SelectedTab;
            // Each history grid is filled once per company; its Tag marks it loaded.
            if (_tab == tpQuotes) LoadOnce(dgvQuotes, loadQuotes);
            else if (_tab == tpProFormas) LoadOnce(dgvProFormas, loadProFormas);
            else if (_tab == tpSalesOrders) LoadOnce(dgvSalesOrders, loadSalesOrders);
            else if (_tab == tpSalesInvoices) LoadOnce(dgvSalesInvoices, loadSalesInvoices);
            else if (_tab == tpPurchaseOrders) LoadOnce(dgvPurchaseOrders, loadPurchaseOrders);
            else if (_tab == tpCommunications) LoadOnce(dgvCommunications, loadCommunications);
        }

        /// <summary>
        /// Example: with company 17 loaded and a grid whose Tag is "17", nothing is loaded; after
        /// `clearFormData` sets Tag to "", the grid is loaded and Tag becomes "17" again.
        /// </summary>
        private void LoadOnce(DataGridView grid, Action load)
        {
            string _key = company.Company_ID.ToString();
            // Convert.ToString turns a null Tag into "", which never equals an id, so a grid that
            // was never loaded is always filled.
            if (Convert.ToString(grid.Tag) == _key) return;
            load();
            // The Tag is set only after the load returns, so if the load throws, the next visit to
            // the tab tries again.
            grid.Tag = _key;
        }
        #endregion

        #region images, categories, custom fields, approval
        /// <summary>
        /// Image.FromStream needs its stream open for as long as the image is used; copying it into
        /// a new Bitmap detaches the result before the using block closes the stream.
        /// </summary>
        private static Image byteArrayToImage(byte[] bytes)
        {
            using (MemoryStream _ms = new MemoryStream(bytes))
                return new Bitmap(Image.FromStream(_ms));
        }

        private static byte[] imageToByteArray(Image image)
        {
            using (MemoryStream _ms = new MemoryStream())
            {
                // The image is always stored as PNG, whatever format it came from.
                image.Save(_ms, System.Drawing.Imaging.ImageFormat.Png);
                return _ms.ToArray();
            }
        }

        private void btnPasteCompanyLogo_Click(object sender, EventArgs e)
        {
            // Without an image on the clipboard the logo is left unchanged and only a message is
            // shown.
            if (!Clipboard.ContainsImage()) { MessageBox.Show("There is no picture on the clipboard."); return; }
            // Zoom scales the pasted picture to fit the box while keeping its proportions.
            pbCompanyLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pbCompanyLogo.Image = Clipboard.GetImage();
            changesMade = true;
        }

        private void btnDeleteCompanyLogo_Click(object sender, EventArgs e)
        {
            pbCompanyLogo.Image = null;
            changesMade = true;
        }

        // No table in the company database links companies to sales categories, so the grid
        // starts empty for each company.
        private void loadSalesCategorys()
        {
            // Only empties the table, so categories added with the add button last only until the
            // next company is loaded.
            companySalesCategories.Rows.Clear();
        }

        private void btnAddCompanyCategory_Click(object sender, EventArgs e)
        {
            if (company == null) return;
            // The new row carries only the company id; its other columns stay empty until edited
            // in the grid.
            DataRow _row = companySalesCategories.NewRow();
            _row["Company_ID"] = company.Company_ID;
            companySalesCategories.Rows.Add(_row);
        }

        private void dgvSalesCategories_CellEndEdit(object sender, DataGridViewCellEventArgs e) { changesMade = true; }
        private void dgvSalesCategories_UserAddedRow(object sender, DataGridViewRowEventArgs e) { changesMade = true; }
        private void dgvSalesCategories_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) { changesMade = true; }

        private void loadCustomFields()
        {
            dtCustomFields.Rows.Clear();
            if (company == null) return;
            DataTable _values = new DataTable();
            // The LEFT JOIN returns every defined field, with StringValue null where this company
            // has no value, so the grid lists all fields in name order.
            Common.fillDataTable(_values, "SELECT f.Field_ID, f.Field_Name, v.StringValue FROM tblCustomFields_Company f LEFT JOIN tblCustomFields_Company_Values v ON v.Field_ID = f.Field_ID AND v.Company_ID = " + company.Company_ID + " ORDER BY f.Field_Name");
            foreach (DataRow _v in _values.Rows)
            {
                // Rows are copied into `dtCustomFields` rather than replacing it, so anything
                // already bound to that table keeps its columns.
                DataRow _row = dtCustomFields.NewRow();
                _row["Field_ID"] = _v["Field_ID"];
                _row["Field_Name"] = _v["Field_Name"];
                _row["StringValue"] = _v["StringValue"];
                dtCustomFields.Rows.Add(_row);
            }
        }

        private void btnAddCustomFeild_Click(object sender, EventArgs e)
        {
            // InputBox returns "" when the user cancels, so cancelling and entering a blank name
            // both stop before anything is inserted.
            string _name = Microsoft.VisualBasic.Interaction.InputBox("Name of the new custom field:", "Custom Fields", "");
            if (_name.Trim() == "") return;
            Common.executeNonQuery("INSERT INTO tblCustomFields_Company (Field_Name) VALUES (@Field_Name)", new System.Data.SqlClient.SqlParameter("@Field_Name", _name.Trim()));
            // Reloading shows the new field as a row with no value for the current company.
            loadCustomFields();
        }

        private void dgvCustomFields_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The grid row index is used directly as the index into `dtCustomFields`; indexes
            // outside that table, or an edit with no company loaded, are ignored.
            if (company == null || e.RowIndex < 0 || e.RowIndex >= dtCustomFields.Rows.Count) return;
            DataRow _row = dtCustomFields.Rows[e.RowIndex];
            // The stored value is found by the field's name and the company id, not by the row's
            // Field_ID.
            tblCustomFields_Company_Values _value = NORNEREN.frmDirectory.CompanyCustomFields.GetCustomField(company.Company_ID, Convert.ToString(_row["Field_Name"]));
            // A Field_ID of 0 is taken to mean this company has no stored value yet, so a new
            // value row is created in the company session.
            if (_value.Field_ID == 0)
            {
                _value = new tblCustomFields_Company_Values(companySession) { Field_ID = Convert.ToInt32(_row["Field_ID"]), Company_ID = company.Company_ID };
            }
            _value.StringValue = Convert.ToString(_row["StringValue"]);
            // The value is saved as soon as the cell edit ends, independent of `changesMade` and
            // the save on closing.
            _value.Save();
        }

        private void loadLastSupplierISOApprovalDetails()
        {
            // TOP 1 with ORDER BY ID DESC reads the approval row with the highest ID; this method
            // does not check for a loaded company.
            object _no = Common.executeScalar("SELECT TOP 1 Approval_No FROM tblCompaniesSupplierISOApprovalDetails WHERE Company_ID = @Company_ID ORDER BY ID DESC",
                new System.Data.SqlClient.SqlParameter("@Company_ID", company.Company_ID));
            // executeScalar gives null when no row exists and DBNull when the column is null; both
            // show as an empty box.
            txtSupplierApprovalNo.Text = (_no == null || _no == DBNull.Value) ? "" : _no.ToString();
        }

        private void btnAddNewSupplierApproval_Click(object sender, EventArgs e)
        {
            if (company == null) return;
            string _no = Microsoft.VisualBasic.Interaction.InputBox("Approval number:", "New Supplier Approval", "");
            if (_no.Trim() == "") return;
            // The approval is inserted straight away as a new history row; earlier approval rows
            // are kept.
            Common.executeNonQuery("INSERT INTO tblCompaniesSupplierISOApprovalDetails (Approval_No, Company_ID) VALUES (@Approval_No, @Company_ID)",
                new System.Data.SqlClient.SqlParameter("@Approval_No", _no.Trim()),
                new System.Data.SqlClient.SqlParameter("@Company_ID", company.Company_ID));
            // Reading back the row with the highest ID puts the number just entered into the box.
            loadLastSupplierISOApprovalDetails();
        }

        private void btnViewSupplierISODocuments_Click(object sender, EventArgs e)
        {
            // ISO documents use the reference "Company <id> ISO Docs", separate from the "Company
            // <id>" reference used for general company attachments.
            if (company != null) ShowAttachments("Company " + company.Company_ID + " ISO Docs", "Company", "Supplier ISO Document");
        }

        private void cmbSupplerRiskRating_SelectedIndexChanged(object sender, EventArgs e) { changesMade = true; }
        #endregion

        #region contacts tab
        private int SelectedContactId()
        {
            int _id;
            // A null or non-numeric `selectedContactID` gives 0, which every contact handler in
            // this class treats as no contact selected.
            return int.TryParse(selectedContactID, out _id) ? _id : 0;
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Rows whose Contact_ID is null or DBNull are skipped, so the details on show stay
            // those of the last real contact.
            object _id = gridView1.GetFocusedRowCellValue("Contact_ID");
            if (_id != null && _id != DBNull.Value)
            {
                // Loads the contact's details first and then that contact's communications.
                loadCompanyContactInformation(_id.ToString());
                loadContactCommunications(_id.ToString());
            }
        }

        private void gridView1_Click(object sender, EventArgs e) { }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Opens the full details only once a contact id has been set.
            if (selectedContactID != null) btnShowFullContactDetails_Click(sender, e);
        }

        private void btnAddContact_Click(object sender, EventArgs e)
        {
            if (company == null) return;
            // The contacts screen is shown modally; afterwards `useSelected` and `contact` tell
            // whether and which contact was chosen.
            frmDirectoryContacts _pick = new frmDirectoryContacts(null, true);
            _pick.ShowDialog();
            if (!_pick.useSelected || _pick.contact == null) return;
            // A link is created only when none exists for this company/contact pair, so adding the
            // same contact twice adds one link.
            if (companySession.FindObject<tblContacts_Companies>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Company_ID = ? AND Contact_ID = ?", company.Company_ID, _pick.contact.Contact_ID)) == null)
            {
                tblContacts_Companies _link = new tblContacts_Companies(companySession)
                {
                    Company_ID = company,
                    Contact_ID = companySession.GetObjectByKey<tblContacts>(_pick.contact.Contact_ID),
                    Contact_Company = company.Company_ID + "," + _pick.contact.Contact_ID
                };
                // The link is saved at once; the company record itself is not saved here.
                _link.Save();
            }
            loadCompanyContacts();
        }

        private void btnRemoveContact_Click(object sender, EventArgs e)
        {
            if (company == null || SelectedContactId() == 0) return;
            if (MessageBox.Show("Remove this contact from the company?", "Contacts", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // Deletes every link row that matches the pair, after the user confirms.
            foreach (tblContacts_Companies _link in new XPCollection<tblContacts_Companies>(companySession, DevExpress.Data.Filtering.CriteriaOperator.Parse("Company_ID = ? AND Contact_ID = ?", company.Company_ID, SelectedContactId())))
                _link.Delete();
            loadCompanyContacts();
        }

        private void cbShowLeavers_Click(object sender, EventArgs e) { if (company != null) loadCompanyContacts(); }

        /// <summary>
        /// Makes the selected contact the company's contact for one role (or clears the role when
        /// the box is unticked) and saves the company at once.
        /// </summary>
        private void SetCompanyRole(CheckBox box, Action<int> set)
        {
            if (company == null || SelectedContactId() == 0) return;
            set(box.Checked ? SelectedContactId() : 0);
            // The company is saved through the session straight away, outside the
            // `changesMade`/close path. Example: ticking the main-contact box with contact 42
            // selected stores Main_Contact = 42; unticking stores 0.
            companySession.Save(company);
            loadCompanyContacts();
        }

        /// <summary>Adds or removes the company/contact row of one link table.</summary>
        private void SetLinkRole<T>(CheckBox box) where T : XPBaseObject
        {
            if (company == null || SelectedContactId() == 0) return;
            // The key has the same "<company id>,<contact id>" form; the second argument makes XPO
            // read the object from the database rather than only from the session's cache.
            T _row = companySession.GetObjectByKey<T>(company.Company_ID + "," + SelectedContactId(), true);
            // Only two cases act: ticked with no row creates one, unticked with a row deletes it;
            // any other combination changes nothing, so repeated clicks never add a second row.
            if (box.Checked && _row == null)
            {
                // T must have a public constructor that takes the session.
                _row = (T)Activator.CreateInstance(typeof(T), companySession);
                // The properties are set by name through reflection, so T must expose Company_ID
                // and Contact_ID properties that accept an int.
                typeof(T).GetProperty("Company_ID").SetValue(_row, company.Company_ID);
                typeof(T).GetProperty("Contact_ID").SetValue(_row, SelectedContactId());
                _row.Save();
            }
            else if (!box.Checked && _row != null)
            {
                _row.Delete();
            }
            loadCompanyContacts();
        }

        private void cbMainContact_Clicked(object sender, EventArgs e) { SetCompanyRole(cbMainContact, id => company.Main_Contact = id); }
        private void cbInvoiceContact_Click(object sender, EventArgs e) { SetCompanyRole(cbInvoiceContact, id => company.Invoice_Contact = id); }
        private void cbStatementContact_Click(object sender, EventArgs e) { SetCompanyRole(cbStatementContact, id => company.Statement_Recipient = id); }
        private void cbRemittanceContact_Click(object sender, EventArgs e) { SetCompanyRole(cbRemittanceContact, id => company.Remittance_Recipient = id); }
        private void cbAdviceNoteContact_Click(object sender, EventArgs e) { SetCompanyRole(cbAdviceNoteContact, id => company.Advise_Note_Contact = id); }
        private void cbCofCContact_Click(object sender, EventArgs e) { SetCompanyRole(cbCofCContact, id => company.C_of_C_Contact = id); }
        private void cbUsualBuyer_Clicked(object sender, EventArgs e) { SetCompanyRole(cbUsualBuyer, id => company.Usual_Buyer = id); }
        private void cbUsualSeller_Clicked(object sender, EventArgs e) { SetCompanyRole(cbUsualSeller, id => company.Usual_Seller = id); }
        /// <summary>
        /// These three roles are rows in their own link tables; the roles above are single contact
        /// ids held on the company.
        /// </summary>
        private void cbAccountsContact_Click(object sender, EventArgs e) { SetLinkRole<tblCompanies_AccountsContacts>(cbAccountsContact); }
        private void cbBuyer_Click(object sender, EventArgs e) { SetLinkRole<tblCompanies_Buyers>(cbBuyer); }
        private void cbLeaverContact_Click(object sender, EventArgs e) { SetLinkRole<tblCompanies_LeaverContacts>(cbLeaver); }

        private void cbMFR_Click(object sender, EventArgs e)
        {
            if (SelectedContactId() == 0) return;
            tblContacts _contact = companySession.GetObjectByKey<tblContacts>(SelectedContactId());
            // The flag lives on the contact record and is saved immediately.
            _contact.Marked_For_Removal = cbMFR.Checked;
            _contact.Save();
        }

        // The role boxes are also set while a contact is shown; only their Click events (above) write.
        private void cbMainContact_CheckedChanged(object sender, EventArgs e) { }
        /// <summary>
        /// Left empty so that showing a contact, which sets these boxes, writes nothing.
        /// </summary>
        private void cbInvoiceContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbStatementContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbRemittanceContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbAdviceNoteContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbCofCContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbUsualSeller_CheckedChanged(object sender, EventArgs e) { }
        private void cbAccountsContact_CheckedChanged(object sender, EventArgs e) { }
        private void cbMFR_CheckedChanged(object sender, EventArgs e) { }
        private void cbLeaver_CheckedChanged(object sender, EventArgs e) { }
        #endregion

        #region history grids
        private int RowValue(DataGridView grid, int row, string column)
        {
            // Returns 0 for an index outside the grid, a row not bound to a DataRowView, a missing
            // column or a value that is not an integer; "123" gives 123, "" gives 0.
            if (row < 0 || row >= grid.Rows.Count) return 0;
            DataRowView _drv = grid.Rows[row].DataBoundItem as DataRowView;
            int _id;
            return (_drv != null && _drv.Row.Table.Columns.Contains(column) && int.TryParse(Convert.ToString(_drv[column]), out _id)) ? _id : 0;
        }

        // A double-clicked history row opens its quote, sales order, invoice or purchase order.
        private void OpenRow(DataGridView grid, int row, string key, Func<int, Form> screen)
        {
            // A negative index comes from double-clicking a header; an unbound row, such as the
            // new-row placeholder, or a null key also returns without opening anything.
            if (row < 0 || !(grid.Rows[row].DataBoundItem is DataRowView _row) || _row[key] == DBNull.Value) return;
            // The factory receives the row's id and builds the screen with `recordToLoad` set to
            // it.
            Form _form = screen(Convert.ToInt32(_row[key]));
            // The opened screen shares this form's MDI parent.
            _form.MdiParent = this.MdiParent;
            _form.Show();
        }

        private void dgvQuotes_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenRow(dgvQuotes, e.RowIndex, "Quote_ID", id => new RalvimexCustomForms.frmQuotes { recordToLoad = id, Tag = "" }); }
        private void dgvSalesOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenRow(dgvSalesOrders, e.RowIndex, "SO_ID", id => new RalvimexCustomForms.frmSalesOrders { recordToLoad = id }); }
        private void dgvSalesOrders_CellContentClick(object sender, DataGridViewCellEventArgs e) { }
        private void dgvSalesInvoices_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenRow(dgvSalesInvoices, e.RowIndex, "SI_ID", id => new RalvimexCustomForms.frmPreviewReprintInvoices { recordToLoad = id, Tag = "" }); }
        private void dgvPurchaseOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenRow(dgvPurchaseOrders, e.RowIndex, "PO_ID", id => new frmPurchasingPlaceReceiveCost { recordToLoad = id }); }
        /// <summary>
        /// Both communication grids use the shared `OpenCommunication`, which decides from the
        /// row's type what to open.
        /// </summary>
        private void dgvCommunications_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenCommunication(dgvCommunications, e.RowIndex, this.MdiParent); }
        private void dgvCommunications_CellContentClick(object sender, DataGridViewCellEventArgs e) { }
        private void dgvContactCommunications_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OpenCommunication(dgvContactCommunications, e.RowIndex, this.MdiParent); }

        // The company's communications are reloaded after a change; the contact's with the contact shown.
        private void ReloadCommunications(bool changed)
        {
            // The helpers return true only after they have written something, so a cancelled edit
            // does not reload the grid.
            if (changed && company != null) loadCommunications();
        }

        private void ReloadContactCommunications(bool changed)
        {
            // Needs both a loaded company and a selected contact, since the reload is for that
            // contact's communications.
            if (changed && company != null && SelectedContactId() > 0) loadContactCommunications(selectedContactID);
        }

        private void changeSubjectToolStripMenuItem_Click(object sender, EventArgs e) { ReloadContactCommunications(ChangeCommunicationSubject(dgvContactCommunications)); }
        private void changeSubjectToolStripMenuItem1_Click(object sender, EventArgs e) { ReloadCommunications(ChangeCommunicationSubject(dgvCommunications)); }
        private void editToolStripMenuItem_Click(object sender, EventArgs e) { ReloadCommunications(EditCommunication(dgvCommunications)); }
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) { ReloadCommunications(DeleteCommunications(dgvCommunications, false)); }
        private void deleteSelectedToolStripMenuItem_Click(object sender, EventArgs e) { ReloadContactCommunications(DeleteCommunications(dgvContactCommunications, true)); }

        /// <summary>Writes the rows of a grid, as shown, to a CSV file the user names.</summary>
        private static void ExportGridToCSV(DataGridView grid, string name)
        {
            // The dialog offers the grid's name plus ".csv" as the file name.
            using (SaveFileDialog _dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = name + ".csv" })
            {
                if (_dlg.ShowDialog() != DialogResult.OK) return;
                // File.WriteAllText with no encoding argument writes UTF-8 without a byte order
                // mark, replacing any existing file.
                File.WriteAllText(_dlg.FileName, GridToCSV(grid));
            }
        }

        internal static string GridToCSV(DataGridView grid)
        {
            StringBuilder _sb = new StringBuilder();
            System.Collections.Generic.List<DataGridViewColumn> _cols = new System.Collections.Generic.List<DataGridViewColumn>();
            // Only visible columns are written, taken in the order of the Columns collection
            // rather than the on-screen display order.
            foreach (DataGridViewColumn _c in grid.Columns) if (_c.Visible) _cols.Add(_c);
            _sb.AppendLine(string.Join(",", _cols.ConvertAll(c => CsvField(c.HeaderText))));
            foreach (DataGridViewRow _r in grid.Rows)
            {
                // The new-row placeholder at the end of an editable grid is not written.
                if (_r.IsNewRow) continue;
                // FormattedValue gives the text as the grid shows it, so dates and numbers follow
                // the grid's formatting; a null value becomes "".
                _sb.AppendLine(string.Join(",", _cols.ConvertAll(c => CsvField(Convert.ToString(_r.Cells[c.Index].FormattedValue)))));
            }
            return _sb.ToString();
        }

        private static string CsvField(string value)
        {
            value = value ?? "";
            // A value containing a comma, quote or line break is wrapped in quotes with each inner
            // quote doubled; for example ab,"c" becomes "ab,""c""", while abc is written as it is.
            return (value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0) ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        private void btnExportQuotesGridCSV_Click(object sender, EventArgs e) { ExportGridToCSV(dgvQuotes, "Quotes"); }
        private void btnCSVSalesOrders_Click(object sender, EventArgs e) { ExportGridToCSV(dgvSalesOrders, "SalesOrders"); }
        private void btnCSVSalesInvoices_Click(object sender, EventArgs e) { ExportGridToCSV(dgvSalesInvoices, "SalesInvoices"); }
        private void btnCSVProFormas_Click(object sender, EventArgs e) { ExportGridToCSV(dgvProFormas, "ProFormas"); }
        #endregion

        #region communications
        /// <summary>The logged communication (tblCommunications ID) of a grid row; 0 for none, as a matched e-mail.</summary>
        internal static int CommunicationId(DataGridView grid, int row)
        {
            // Returns 0 for a row outside the grid, an unbound row or a null Communication_ID, so
            // callers need only test for 0.
            if (row < 0 || row >= grid.Rows.Count || !(grid.Rows[row].DataBoundItem is DataRowView _row) || _row["Communication_ID"] == DBNull.Value) return 0;
            return Convert.ToInt32(_row["Communication_ID"]);
        }

        private static int CurrentRowIndex(DataGridView grid)
        {
            // -1 when the grid has no current cell; `CommunicationId` turns that into 0.
            return grid.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex;
        }

        private static string RowText(DataGridView grid, int row, string column)
        {
            // Casts without checking; callers reach it only after `CommunicationId` has returned a
            // non-zero id, which proves the row is bound to a DataRowView.
            return Convert.ToString(((DataRowView)grid.Rows[row].DataBoundItem)[column]);
        }

        // As the personnel screen opens them: an attachment shows the files attached to the communication
        // ("Comm<ID>", CommAttachment), a Comm-In the communication itself.
        internal static void OpenCommunication(DataGridView grid, int row, Form mdiParent)
        {
            // Rows without a logged communication open nothing.
            int _id = CommunicationId(grid, row);
            if (_id == 0) return;
            string _type = RowText(grid, row, "Communication_Type");
            // Other types reach neither branch and open nothing.
            if (_type == "Attachment") ShowAttachments("Comm" + _id, "CommAttachment", "");
            else if (_type == "Comm-In") new frmMail.frmCommIn(_id) { MdiParent = mdiParent }.Show();
        }

        /// <summary>Retypes the subject of the communication on the current row; true when it changed.</summary>
        internal static bool ChangeCommunicationSubject(DataGridView grid)
        {
            // Both values come from the grid's current cell; no current cell gives row -1 and id
            // 0.
            int _row = CurrentRowIndex(grid), _id = CommunicationId(grid, _row);
            if (_id == 0) return false;
            // The box starts with the present subject, so the user edits rather than retypes it.
            string _subject = Microsoft.VisualBasic.Interaction.InputBox("Subject:", "Change Subject", RowText(grid, _row, "Communication_Subject"));
            // A cancelled or blank answer leaves the stored subject as it was.
            if (_subject.Trim() == "") return false;
            Common.executeNonQuery("UPDATE tblCommunications SET Communication_Subject = @Subject WHERE ID = @ID",
                new System.Data.SqlClient.SqlParameter("@Subject", _subject.Trim()), new System.Data.SqlClient.SqlParameter("@ID", _id));
            // Runs only after the update has been made, before reporting the change.
            Communications.refrshCommunicationsInDatatable("");
            return true;
        }

        /// <summary>Edits the text of the communication on the current row as it is added (frmMultiLineTextPopup).</summary>
        internal static bool EditCommunication(DataGridView grid)
        {
            int _row = CurrentRowIndex(grid), _id = CommunicationId(grid, _row);
            if (_id == 0) return false;
            // The using block disposes the popup after its modal use.
            using (frmPlanning.frmMultiLineTextPopup _note = new frmPlanning.frmMultiLineTextPopup(false) { Text = "Edit Communication" })
            {
                _note.textBox1.Text = RowText(grid, _row, "Communication_Content");
                // Cancelling returns false without writing; unlike the subject, the content is
                // stored as typed, untrimmed.
                if (_note.ShowDialog() != DialogResult.OK) return false;
                Common.executeNonQuery("UPDATE tblCommunications SET Communication_Content = @Content WHERE ID = @ID",
                    new System.Data.SqlClient.SqlParameter("@Content", _note.textBox1.Text), new System.Data.SqlClient.SqlParameter("@ID", _id));
            }
            Communications.refrshCommunicationsInDatatable("");
            return true;
        }

        /// <summary>Deletes, once confirmed, the communication on the current row or on every selected row.</summary>
        internal static bool DeleteCommunications(DataGridView grid, bool selected)
        {
            // The set starts with the current row's id, and with `selected` adds the id of each
            // selected cell's row; several cells in one row give one id. Example: current id 5,
            // selected cells in rows with ids 5, 5 and 8 and one matched e-mail row with 0, giving
            // {5, 8} after 0 is removed.
            System.Collections.Generic.HashSet<int> _ids = new System.Collections.Generic.HashSet<int> { CommunicationId(grid, CurrentRowIndex(grid)) };
            if (selected) foreach (DataGridViewCell _cell in grid.SelectedCells) _ids.Add(CommunicationId(grid, _cell.RowIndex));
            _ids.Remove(0);
            if (_ids.Count == 0) return false;
            // The count in the prompt is the number of distinct communications, 2 in the example
            // above.
            if (MessageBox.Show("Delete " + _ids.Count + " communication(s)?", "Communications", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            // One DELETE per id; the shared data is refreshed once, after all of them.
            foreach (int _id in _ids)
                Common.executeNonQuery("DELETE FROM tblCommunications WHERE ID = @ID", new System.Data.SqlClient.SqlParameter("@ID", _id));
            Communications.refrshCommunicationsInDatatable("");
            return true;
        }
        #endregion

        #region documents, attachments and diary
        private void btnCreateCompanyComDocument_Click(object sender, EventArgs e)
        {
            // Opens the documents screen for the company, alongside this form in the same MDI
            // parent.
            if (company != null) new frmComDocuments(company.Company_ID, CCPTypes.Company) { MdiParent = this.MdiParent }.Show();
        }

        /// <summary>
        /// Creating and viewing company documents open the same screen.
        /// </summary>
        private void btnViewComDocuments_Click(object sender, EventArgs e) { btnCreateCompanyComDocument_Click(sender, e); }

        private void btnCreateContactDocument_Click(object sender, EventArgs e)
        {
            // Contact documents need a selected contact; with none, nothing opens.
            if (SelectedContactId() > 0) new frmComDocuments(SelectedContactId(), CCPTypes.Contact) { MdiParent = this.MdiParent }.Show();
        }

        /// <summary>The attachments of one reference and type (frmAttachments), where more can be attached.</summary>
        internal static void ShowAttachments(string reference, string type, string description)
        {
            // The attachments screen is modal; it is disposed afterwards because a form closed
            // after ShowDialog is hidden rather than disposed.
            frmAttachments _attachments = new frmAttachments(reference, false, type, description, false);
            _attachments.ShowDialog();
            _attachments.Dispose();
        }

        // A contact's documents are the same from the company and the contacts screen.
        internal static void ShowContactAttachments(int contactId)
        {
            // With no contact selected (id 0) nothing is shown.
            if (contactId > 0) ShowAttachments("Contact " + contactId, "Contact", "Contact Attachment");
        }

        // "Attach Document" (btnAddCompanyAttachment) for the company; the contact box's pair for the contact.
        private void btnCreateLetter_Click(object sender, EventArgs e)
        {
            if (company != null) ShowAttachments("Company " + company.Company_ID, "Company", "Company Attachment");
        }

        private void btnCreateContactLetter_Click(object sender, EventArgs e) { ShowContactAttachments(SelectedContactId()); }

        // "View" beside the contact's "Attach Document".
        private void button16_Click(object sender, EventArgs e) { btnCreateContactLetter_Click(sender, e); }

        // A diary entry (frmEntryDetails) of the given type for the company, with the contact as attendee.
        private void OpenDiaryEntry(string type, int contactId = 0)
        {
            if (company == null) return;
            // A new diary entry of the given type, starting at the current time, opened alongside
            // this form.
            frmEntryDetails _entry = new frmEntryDetails("NEW", type, DateTime.Now) { MdiParent = this.MdiParent };
            _entry.Show();
            // The company is added, and then the contact, only after the entry form has been
            // shown; company-only entries pass contact id 0.
            _entry.addCompany(company.Company_ID);
            _entry.addContactAttendee(contactId);
        }

        private void btnAddReminder_Click(object sender, EventArgs e) { OpenDiaryEntry("Reminder"); }
        private void btnCreateAppointment_Click(object sender, EventArgs e) { OpenDiaryEntry("Appointment"); }
        private void btnCreateTask_Click(object sender, EventArgs e) { OpenDiaryEntry("Task"); }
        private void btnCreateTelephoneCall_Click(object sender, EventArgs e) { OpenDiaryEntry("Phonecall"); }
        private void btnCreateContactReminder_Click(object sender, EventArgs e) { OpenDiaryEntry("Reminder", SelectedContactId()); }
        private void btnCreateContactAppointment_Click(object sender, EventArgs e) { OpenDiaryEntry("Appointment", SelectedContactId()); }
        private void btnCreateContactPhonecall_Click(object sender, EventArgs e) { OpenDiaryEntry("Phonecall", SelectedContactId()); }

        // frmMail.frmCommIn only shows a logged communication, and nothing in the program imports an e-mail
        // or sends a survey, so these buttons do nothing.
        private void btnreateCompanyCommIn_Click(object sender, EventArgs e) { }
        private void btnCreateCommIn_Click(object sender, EventArgs e) { }
        private void btnImportEmail_Click(object sender, EventArgs e) { }
        private void btnSendCustomerSurvey_Click_1(object sender, EventArgs e) { }
        #endregion

        #region addresses
        /// <summary>
        /// Copies the nine address fields; telephone and e-mail boxes are not copied.
        /// </summary>
        private void btnUseInvoiceAddressForDeliveryAddress_Click(object sender, EventArgs e)
        {
            txtDeliveryAddressName.Text = txtInvoiceAddressName.Text;
            txtDeliveryAddressDepartment.Text = txtInvoiceAddressDepartment.Text;
            txtDeliveryAddressLine1.Text = txtInvoiceAddressLine1.Text;
            txtDeliveryAddressLine2.Text = txtInvoiceAddressLine2.Text;
            txtDeliveryAddressLine3.Text = txtInvoiceAddressLine3.Text;
            txtDeliveryAddressTownCity.Text = txtInvoiceAddressTownCity.Text;
            txtDeliveryAddressCounty.Text = txtInvoiceAddressCounty.Text;
            txtDeliveryAddressPostcode.Text = txtInvoiceAddressPostCode.Text;
            txtDeliveryAddressCountry.Text = txtInvoiceAddressCountry.Text;
            changesMade = true;
        }

        private void btnUseDeliveryAddressForInvoiceAddress_Click(object sender, EventArgs e)
        {
            txtInvoiceAddressName.Text = txtDeliveryAddressName.Text;
            txtInvoiceAddressDepartment.Text = txtDeliveryAddressDepartment.Text;
            txtInvoiceAddressLine1.Text = txtDeliveryAddressLine1.Text;
            txtInvoiceAddressLine2.Text = txtDeliveryAddressLine2.Text;
            txtInvoiceAddressLine3.Text = txtDeliveryAddressLine3.Text;
            txtInvoiceAddressTownCity.Text = txtDeliveryAddressTownCity.Text;
            txtInvoiceAddressCounty.Text = txtDeliveryAddressCounty.Text;
            txtInvoiceAddressPostCode.Text = txtDeliveryAddressPostcode.Text;
            txtInvoiceAddressCountry.Text = txtDeliveryAddressCountry.Text;
            changesMade = true;
        }

        private void LookupAddress(TextBox line1, TextBox line2, TextBox line3, TextBox town, TextBox county, TextBox postcode, TextBox country)
        {
            // The lookup starts from the first address line and the postcode already typed.
            DALSATOR.frmLookupAddress _lookup = new DALSATOR.frmLookupAddress(line1.Text, postcode.Text);
            _lookup.ShowDialog();
            // When the user does not accept an address, every box is left as it was.
            if (!_lookup.useAddress) return;
            // Name and department are not changed by a lookup.
            line1.Text = _lookup.addressLine1;
            line2.Text = _lookup.addressLine2;
            line3.Text = _lookup.addressLine3;
            town.Text = _lookup.Town;
            county.Text = _lookup.County;
            postcode.Text = _lookup.Postcode;
            country.Text = _lookup.Country;
            changesMade = true;
        }

        private void btnLookupInvoiceAddress_Click(object sender, EventArgs e)
        {
            LookupAddress(txtInvoiceAddressLine1, txtInvoiceAddressLine2, txtInvoiceAddressLine3, txtInvoiceAddressTownCity, txtInvoiceAddressCounty, txtInvoiceAddressPostCode, txtInvoiceAddressCountry);
        }

        private void btnLookupDeliveryAddress_Click(object sender, EventArgs e)
        {
            LookupAddress(txtDeliveryAddressLine1, txtDeliveryAddressLine2, txtDeliveryAddressLine3, txtDeliveryAddressTownCity, txtDeliveryAddressCounty, txtDeliveryAddressPostcode, txtDeliveryAddressCountry);
        }

        /// <summary>Picks one of the company's other addresses into an address block.</summary>
        private void SelectAddress(TextBox name, TextBox department, TextBox line1, TextBox line2, TextBox line3, TextBox town, TextBox county, TextBox postcode, TextBox country)
        {
            if (company == null) return;
            // Lists the addresses stored for this company; nothing opens while no company is
            // loaded.
            frmDirectoryAddresses _addresses = new frmDirectoryAddresses("Company", company.Company_ID);
            _addresses.ShowDialog();
            // Closing without a choice, or with no address selected, leaves every box unchanged.
            if (!_addresses.useSelected || _addresses.address == null) return;
            tblAddresses _a = _addresses.address;
            name.Text = _a.Full_Name; department.Text = _a.Department;
            line1.Text = _a.Address_1; line2.Text = _a.Address_2; line3.Text = _a.Address_3;
            town.Text = _a.Town; county.Text = _a.County; postcode.Text = _a.Postcode; country.Text = _a.Country;
            changesMade = true;
        }

        private void btnSelectInvoiceAddress_Click(object sender, EventArgs e)
        {
            SelectAddress(txtInvoiceAddressName, txtInvoiceAddressDepartment, txtInvoiceAddressLine1, txtInvoiceAddressLine2, txtInvoiceAddressLine3, txtInvoiceAddressTownCity, txtInvoiceAddressCounty, txtInvoiceAddressPostCode, txtInvoiceAddressCountry);
        }

        private void btnSelectDeliveryAddress_Click(object sender, EventArgs e)
        {
            SelectAddress(txtDeliveryAddressName, txtDeliveryAddressDepartment, txtDeliveryAddressLine1, txtDeliveryAddressLine2, txtDeliveryAddressLine3, txtDeliveryAddressTownCity, txtDeliveryAddressCounty, txtDeliveryAddressPostcode, txtDeliveryAddressCountry);
        }

        // No label report is shipped with the program; the label buttons do nothing.
        private void btnPrintInvoiceLabel_Click(object sender, EventArgs e) { }
        private void btnPrintDeliveryLabel_Click(object sender, EventArgs e) { }
        private void btnPrintContactLabel_Click(object sender, EventArgs e) { }
        #endregion

        #region e-mail, dial, web
        private void SendEmailTo(string address)
        {
            // Blank addresses are ignored; the e-mail window opens addressed to the trimmed
            // address.
            if (address.Trim() == "") return;
            frmSendEmail _email = new frmSendEmail();
            _email.messageTo = address.Trim();
            _email.Show();
        }

        private void CheckEmail(TextBox box)
        {
            // Only warns: the text stays in the box and the focus still moves on, so an invalid
            // address can still be saved.
            if (box.Text.Trim() != "" && !Communications.validateEmail(box.Text.Trim()))
                MessageBox.Show("'" + box.Text + "' is not a valid e-mail address.", "E-mail");
        }

        private void btnEmailInvoice_Click(object sender, EventArgs e) { SendEmailTo(txtInvoiceEmail.Text); }
        private void btnEmailDelivery_Click(object sender, EventArgs e) { SendEmailTo(txtDeliveryEmail.Text); }
        private void btnEmailContactWork_Click(object sender, EventArgs e) { SendEmailTo(txtContactEmailWork.Text); }
        private void btnEmailContactPrivate_Click(object sender, EventArgs e) { SendEmailTo(txtContactEmailPrivate.Text); }
        private void txtInvoiceEmail_Leave(object sender, EventArgs e) { CheckEmail(txtInvoiceEmail); }
        private void txtDeliveryEmail_Leave(object sender, EventArgs e) { CheckEmail(txtDeliveryEmail); }
        private void btnDialMainNumber_Click(object sender, EventArgs e) { Communications.dialNumber(txtTelephoneNo.Text); }
        private void button18_Click(object sender, EventArgs e) { Communications.dialNumber(txtDeliveryTelephoneNo.Text); }
        private void button19_Click(object sender, EventArgs e) { Communications.dialNumber(txtInvoiceTelephoneNo.Text); }
        private void btnDialContactHome_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneHome.Text); }
        private void btnDialContactWork_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneWork.Text); }
        private void btnDialContactMobile_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneMobile.Text); }

        private void btnVisitWebsite_Click(object sender, EventArgs e)
        {
            string _url = txtWebsiteAddress.Text.Trim();
            if (_url == "") return;
            if (!_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !_url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) _url = "http://" + _url;
            // Process.Start with a URL opens it in the user's default browser.
            System.Diagnostics.Process.Start(_url);
        }
        #endregion

        #region accounting
        private void PickNominal(TextBox code, TextBox description)
        {
            frmNominalAccounts _accounts = new frmNominalAccounts("");
            _accounts.ShowDialog();
            // An empty nominalID means no account was chosen, and the boxes are left unchanged.
            if (_accounts.nominalID == "") return;
            code.Text = _accounts.nominalID;
            description.Text = _accounts.description;
            changesMade = true;
        }

        private void PickPersonnel(TextBox box)
        {
            frmSearchPersonnel _search = new frmSearchPersonnel(false);
            _search.ShowDialog();
            int _id;
            // A personnel_ID that does not parse as an integer is taken as no choice and nothing
            // changes.
            if (!int.TryParse(_search.personnel_ID, out _id)) return;
            // The chosen id is kept in the box's Tag and the formatted name in its Text.
            box.Tag = _id;
            box.Text = Common.getFormattedPersonnelName(_id, false);
            changesMade = true;
        }

        private void btnLookupCustomerNominalCode_Click(object sender, EventArgs e) { PickNominal(txtCustomerNominalCode, txtCustomerNominalDescription); }
        private void btnLookupSupplierDefaultNominalCode_Click(object sender, EventArgs e) { PickNominal(txtDefaultSupplierNominalID, txtSupplierNominalDescription); }
        private void btnLookupCustomerAccountsContact_Click(object sender, EventArgs e) { PickPersonnel(txtCustomerAccountsContact); }
        private void btnLookupSupplierAccountsContact_Click(object sender, EventArgs e) { PickPersonnel(txtSupplierAccountsContact); }
        private void btnLookupEstimator_Click(object sender, EventArgs e) { PickPersonnel(txtDefaultEstimator); }
        private void btnLookupSalesRep_Click(object sender, EventArgs e) { PickPersonnel(txtDefaultSalesRep); }

        private void btnViewCustomerInvoices_Click(object sender, EventArgs e)
        {
            // The tab is selected only while its page is still in the tab control; selecting it
            // raises SelectedIndexChanged, which loads that grid through `LoadOnce`.
            if (tcCompanies.TabPages.Contains(tpSalesInvoices)) tcCompanies.SelectedTab = tpSalesInvoices;
        }

        private void btnViewSupplierInvoices_Click(object sender, EventArgs e)
        {
            if (tcCompanies.TabPages.Contains(tpPurchaseOrders)) tcCompanies.SelectedTab = tpPurchaseOrders;
        }

        private void btnViewTurnover_Click(object sender, EventArgs e)
        {
            if (company == null) return;
            // Sums quantity times unit price over every detail line of the invoices addressed to
            // this company; no other columns enter the total.
            object _total = Common.executeScalar("SELECT SUM(d.Qty * d.Unit_Price) FROM tblSalesInvoiceHeaders h INNER JOIN tblSalesInvoiceDetails d ON d.SI_ID = h.SI_ID WHERE h.InvoiceTo_Type = 'Company' AND h.InvoiceTo_ID = @Company_ID",
                new System.Data.SqlClient.SqlParameter("@Company_ID", company.Company_ID));
            // With no invoices SUM returns NULL, shown as 0; the total is shown with two decimals
            // and group separators in the current culture.
            MessageBox.Show("Invoiced turnover: " + ((_total == null || _total == DBNull.Value) ? 0m : Convert.ToDecimal(_total)).ToString("N2"), company.Company_Name);
        }

        // No statement report is shipped with the program; the button does nothing.
        private void btnPrintStatement_Click(object sender, EventArgs e) { }
        private void cbConsoldatePOs_Click(object sender, EventArgs e) { changesMade = true; }
        private void txtAccountNo_TextChanged(object sender, EventArgs e) { changesMade = true; }
        #endregion

        #region general tab
        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            string _password = Microsoft.VisualBasic.Interaction.InputBox("New web password:", "Web Password", "");
            // Cancelling or entering nothing leaves the password as it was; otherwise the text
            // goes into the box and is stored with the record.
            if (_password == "") return;
            txtWebPassword.Text = _password;
            changesMade = true;
        }

        private void btnUseDefaultExternalNotes_Click(object sender, EventArgs e)
        {
            // The stored default replaces whatever is in the external notes box.
            txtExternalQuoteNotes.Text = Common.getGlobalSetting("Default External Quote Notes").StringValue;
            changesMade = true;
        }

        private void cbOnStop_Click(object sender, EventArgs e)
        {
            if (company == null) return;
            // Going on stop opens a period in the on-stop history; coming off closes the open ones.
            if (cbOnStop.Checked)
            {
                // Going on stop writes and saves a new history row at once, with Date_On_Stop set
                // to now.
                new tblCompanyOnStopHistory(companySession) { Company_ID = company.Company_ID, Date_On_Stop = DateTime.Now }.Save();
                txtDateOnStop.Text = DateTime.Now.ToShortDateString();
            }
            else
            {
                // Coming off stop closes every open period for the company, so two open rows would
                // both get the same Date_Off_Stop.
                Common.executeNonQuery("UPDATE tblCompanyOnStopHistory SET Date_Off_Stop = @Now WHERE Company_ID = @Company_ID AND Date_Off_Stop IS NULL",
                    new System.Data.SqlClient.SqlParameter("@Now", DateTime.Now),
                    new System.Data.SqlClient.SqlParameter("@Company_ID", company.Company_ID));
                txtDateOnStop.Text = "";
            }
        }

        // cbOnStop_Click (above) writes the history; the box is also set while a company is shown.
        private void cbOnStop_CheckedChanged(object sender, EventArgs e) { }

        private void StampDate(CheckBox box, MaskedTextBox date)
        {
            // The Focused test means only a click by the user stamps or clears the date; boxes set
            // in code while a record is shown or cleared leave the dates alone.
            if (box.Focused) date.Text = box.Checked ? DateTime.Now.ToShortDateString() : "";
        }

        private void cbAccountActive_CheckedChanged(object sender, EventArgs e) { StampDate(cbAccountActive, txtDateActive); }
        private void cbAccountCeased_CheckedChanged(object sender, EventArgs e) { StampDate(cbAccountCeased, txtDateCeased); }

        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {
            // The same guard as `StampDate`: approval details change only when the user clicks the
            // box.
            if (!cbApproved.Focused) return;
            StampDate(cbApproved, txtDateApproved);
            int _user;
            // A User_ID that does not parse leaves `_user` at 0.
            int.TryParse(Convert.ToString(frmShell.User_ID), out _user);
            // The approver's id is kept in the Tag, 0 once approval is removed, and their
            // formatted name in the Text.
            txtApprovedBy.Tag = cbApproved.Checked ? _user : 0;
            txtApprovedBy.Text = cbApproved.Checked ? Common.getFormattedPersonnelName(_user, false) : "";
        }

        private void checkBox1_Click(object sender, EventArgs e)
        {
            // The QA-checked box records today's date.
            txtDateChecked.Text = cbQAChecked.Checked ? DateTime.Now.ToShortDateString() : "";
            // Unlike the approval box, this writes the date on every click and records no user.
            changesMade = true;
        }

        private void cmbDefaultVATCode_Format(object sender, ListControlConvertEventArgs e) { }

        private void txtCompanyName_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right-click opens the name prompt.
            if (e.Button != MouseButtons.Right) return;
            string _name = Microsoft.VisualBasic.Interaction.InputBox("Company name:", "Edit", txtCompanyName.Text);
            // Cancelling, or entering nothing, leaves the name as it was.
            if (_name != "") { txtCompanyName.Text = _name; changesMade = true; }
        }
        #endregion
    }
}

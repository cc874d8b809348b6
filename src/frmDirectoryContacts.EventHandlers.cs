using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    public partial class frmDirectoryContacts : Form
    {
        /// <summary>Opens one contact outside lookup mode (callers then call loadContactRecord).</summary>
        public frmDirectoryContacts(string lookupID) : this(lookupID, false)
        {
        }

        /// <summary>Empties the boxes of one group box.</summary>
        private void clearGrouboxControls(GroupBox box)
        {
            foreach (Control _c in box.Controls)
            {
                if (_c is TextBoxBase || _c is ComboBox) _c.Text = "";
                else if (_c is CheckBox) ((CheckBox)_c).Checked = false;
            }
        }

        private int ContactId()
        {
            return contact == null ? 0 : contact.Contact_ID;
        }

        private void frmDirectoryContacts_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade) saveContactRecord();
        }

        #region grid
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            object _id = gridView1.GetFocusedRowCellValue("Contact_ID");
            if (_id == null || _id == DBNull.Value) return;
            // The contact on screen is saved before another is shown.
            if (changesMade) saveContactRecord();
            loadContactRecord(_id.ToString());
            tabPage2.Tag = "";
            dgvSalesOrders.Tag = "";
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (islookup && contact != null) btnSelectContactForUse_Click(sender, e);
        }

        private void btnSelectContactForUse_Click(object sender, EventArgs e)
        {
            if (contact == null) return;
            if (changesMade) saveContactRecord();
            useSelected = true;
            Close();
        }

        private void btnNewContact_Click(object sender, EventArgs e)
        {
            if (changesMade) saveContactRecord();
            clearFormData();
            contact = null;
            txtContactIDNo.Text = "NEW";
            txtCustomDate.Text = "";
            tabControl1.SelectedTab = tabPage1;
            // Nothing is saved until something is typed into the new contact.
            changesMade = false;
            txtContactFornames.Focus();
        }

        private void exportListToCSVFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog _dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = "Contacts.csv" })
            {
                if (_dlg.ShowDialog() == DialogResult.OK) gridControl1.ExportToCsv(_dlg.FileName);
            }
        }

        private void showGridOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
            panel3.Dock = DockStyle.Fill;
        }

        private void showBottomPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panel3.Dock = DockStyle.Top;
            panel1.Visible = true;
        }

        private void deleteContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (contact == null) return;
            if (MessageBox.Show("Delete " + contact.Fornames + " " + contact.Surname + "?", "Delete Contact", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            foreach (tblContacts_Companies _link in new XPCollection<tblContacts_Companies>(Session.DefaultSession, DevExpress.Data.Filtering.CriteriaOperator.Parse("Contact_ID = ?", contact.Contact_ID)))
                _link.Delete();
            contact.Delete();
            contact = null;
            clearFormData();
            changesMade = false;
            btnRefresh_Click(sender, e);
        }
        #endregion

        #region related companies
        private void btnAddContactCompanyRelation_Click(object sender, EventArgs e)
        {
            if (contact == null) return;
            frmSearchCompanies _search = new frmSearchCompanies("All", false);
            _search.ShowDialog();
            int _companyId;
            if (!int.TryParse(_search.company_ID, out _companyId)) return;
            tblCompanies _company = Session.DefaultSession.GetObjectByKey<tblCompanies>(_companyId);
            if (_company == null) return;
            new tblContacts_Companies(Session.DefaultSession)
            {
                Company_ID = _company,
                Contact_ID = contact,
                Contact_Company = _companyId + "," + contact.Contact_ID
            }.Save();
            loadRelatedCompanies();
        }

        /// <summary>The company id at the start of a relation item ("12 - Acme").</summary>
        private static int RelationCompanyId(ListViewItem item)
        {
            int _id;
            return int.TryParse(item.Text.Split(' ')[0], out _id) ? _id : 0;
        }

        private void btnRemoveContactCompanyRelation_Click(object sender, EventArgs e)
        {
            if (contact == null || lbContactCompanyRelations.SelectedItems.Count == 0) return;
            int _companyId = RelationCompanyId(lbContactCompanyRelations.SelectedItems[0]);
            foreach (tblContacts_Companies _link in new XPCollection<tblContacts_Companies>(Session.DefaultSession, DevExpress.Data.Filtering.CriteriaOperator.Parse("Contact_ID = ? AND Company_ID = ?", contact.Contact_ID, _companyId)))
                _link.Delete();
            loadRelatedCompanies();
        }

        private void lbContactCompanyRelations_DoubleClick(object sender, EventArgs e)
        {
            if (lbContactCompanyRelations.SelectedItems.Count == 0) return;
            frmDirectoryCompanies _company = new frmDirectoryCompanies("nosearch") { MdiParent = this.MdiParent };
            _company.Show();
            _company.loadCompanyRecord(RelationCompanyId(lbContactCompanyRelations.SelectedItems[0]).ToString());
        }
        #endregion

        #region phone, e-mail, addresses
        private void btnDialContactHome_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneHome.Text); }
        private void btnDialContactMobile_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneMobile.Text); }
        private void btnDialContactWork_Click(object sender, EventArgs e) { Communications.dialNumber(txtContactTelephoneWork.Text); }

        private void SendEmailTo(string address)
        {
            if (address.Trim() == "") return;
            frmSendEmail _email = new frmSendEmail();
            _email.messageTo = address.Trim();
            _email.Show();
        }

        private void btnEmailContactWork_Click(object sender, EventArgs e) { SendEmailTo(txtContactEmailWork.Text); }
        private void btnEmailContactPrivate_Click(object sender, EventArgs e) { SendEmailTo(txtContactEmailPrivate.Text); }

        private void SelectAlternative(bool work, TextBox box)
        {
            if (contact == null) return;
            frmDirectory.frmSelectAlternativeEmail _alternatives = new frmDirectory.frmSelectAlternativeEmail(contact.Contact_ID, work, contact);
            _alternatives.ShowDialog();
            if (_alternatives.selectedEmail != "")
            {
                box.Text = _alternatives.selectedEmail;
                changesMade = true;
            }
        }

        private void btnSelectAlternativeWork_Click(object sender, EventArgs e) { SelectAlternative(true, txtContactEmailWork); }
        private void btnSelectAlternativePrivate_Click(object sender, EventArgs e) { SelectAlternative(false, txtContactEmailPrivate); }

        private void btnLookupAddress_Click(object sender, EventArgs e)
        {
            DALSATOR.frmLookupAddress _lookup = new DALSATOR.frmLookupAddress(txtContactAddress1.Text, txtContactPostcode.Text);
            _lookup.ShowDialog();
            if (!_lookup.useAddress) return;
            txtContactAddress1.Text = _lookup.addressLine1;
            txtContactAddress2.Text = _lookup.addressLine2;
            txtContactAddress3.Text = _lookup.addressLine3;
            txtContactTownCity.Text = _lookup.Town;
            txtContactCounty.Text = _lookup.County;
            txtContactPostcode.Text = _lookup.Postcode;
            txtContactCountry.Text = _lookup.Country;
            changesMade = true;
        }

        /// <summary>Picks one of the contact's other addresses into the address box.</summary>
        private void btnLookupContactAddress_Click(object sender, EventArgs e)
        {
            if (contact == null) return;
            frmDirectoryAddresses _addresses = new frmDirectoryAddresses("Contact", contact.Contact_ID);
            _addresses.ShowDialog();
            if (!_addresses.useSelected || _addresses.address == null) return;
            tblAddresses _a = _addresses.address;
            txtContactAddress1.Text = _a.Address_1;
            txtContactAddress2.Text = _a.Address_2;
            txtContactAddress3.Text = _a.Address_3;
            txtContactTownCity.Text = _a.Town;
            txtContactCounty.Text = _a.County;
            txtContactPostcode.Text = _a.Postcode;
            txtContactCountry.Text = _a.Country;
            changesMade = true;
        }

        private void btnViewOtherLinkedAddress_Click(object sender, EventArgs e)
        {
            if (contact != null) new frmDirectoryAddresses("Contact", contact.Contact_ID).ShowDialog();
        }
        #endregion

        #region tasks, documents, communications
        private void btnCreateContactDocument_Click(object sender, EventArgs e)
        {
            if (ContactId() > 0) new frmComDocuments(ContactId(), CCPTypes.Contact) { MdiParent = this.MdiParent }.Show();
        }

        private void btnAddContactAttachment_Click(object sender, EventArgs e) { frmDirectoryCompanies.ShowContactAttachments(ContactId()); }

        // A diary entry (frmEntryDetails) of the given type with the contact as attendee, as the company screen's.
        private void OpenDiaryEntry(string type)
        {
            if (ContactId() == 0) return;
            frmEntryDetails _entry = new frmEntryDetails("NEW", type, DateTime.Now) { MdiParent = this.MdiParent };
            _entry.Show();
            _entry.addContactAttendee(ContactId());
        }

        private void btnAddReminder_Click(object sender, EventArgs e) { OpenDiaryEntry("Reminder"); }
        private void btnAddApointment_Click(object sender, EventArgs e) { OpenDiaryEntry("Appointment"); }
        private void btnAddPhonecall_Click(object sender, EventArgs e) { OpenDiaryEntry("Phonecall"); }
        private void btnAddTask_Click(object sender, EventArgs e) { OpenDiaryEntry("Task"); }

        // frmMail.frmCommIn only shows a logged communication, and nothing in the program imports an
        // e-mail, exports to Outlook or says what product code this would change, so these do nothing.
        private void btnImportEmail_Click(object sender, EventArgs e) { }
        private void btnCreateContactCommIn_Click(object sender, EventArgs e) { }
        private void btnExportToOutlook_Click(object sender, EventArgs e) { }
        private void btnChangeProductCode_Click(object sender, EventArgs e) { }

        // The communications tab is read again after a change.
        private void ReloadCommunications(bool changed)
        {
            if (!changed) return;
            tabPage2.Tag = "";
            tabControl1_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void deleteCommunicationToolStripMenuItem_Click(object sender, EventArgs e) { ReloadCommunications(frmDirectoryCompanies.DeleteCommunications(dgvContactCommunications, true)); }
        private void changeSubjectToolStripMenuItem_Click(object sender, EventArgs e) { ReloadCommunications(frmDirectoryCompanies.ChangeCommunicationSubject(dgvContactCommunications)); }
        private void dgvContactCommunications_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { frmDirectoryCompanies.OpenCommunication(dgvContactCommunications, e.RowIndex, this.MdiParent); }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contact == null) return;
            // Each tab is filled once per contact; its Tag marks it loaded.
            if (tabControl1.SelectedTab == tabPage2 && Convert.ToString(tabPage2.Tag) == "")
            {
                dtContactComms = Communications.getCommunications(0, contact.Contact_ID, new string[] { contact.Email_Address_Work, contact.Email_Address_Private }, 0, false, null, null, false, 0);
                dgvContactCommunications.DataSource = dtContactComms;
                tabPage2.Tag = "loaded";
            }
            else if (tabControl1.SelectedTab == tabPage3 && Convert.ToString(dgvSalesOrders.Tag) == "")
            {
                lblSalesOrders.Visible = true;
                DataTable _orders = new DataTable();
                Common.fillDataTable(_orders, "SELECT h.SO_ID, h.SO_Date, h.PO_No, h.Reference, d.* FROM tblSalesOrderHeaders h INNER JOIN tblSalesOrderDetails d ON d.SO_ID = h.SO_ID WHERE h.InvoiceTo_Type = 'Contact' AND h.InvoiceTo_ID = @Contact_ID ORDER BY h.SO_ID DESC",
                    new System.Data.SqlClient.SqlParameter("@Contact_ID", contact.Contact_ID));
                dgvSalesOrders.DataSource = _orders;
                dgvSalesOrders.Tag = "loaded";
                lblSalesOrders.Visible = false;
            }
        }

        // A double-clicked order opens in the sales order screen, as from the company screen.
        private void dgvSalesOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(dgvSalesOrders.Rows[e.RowIndex].DataBoundItem is DataRowView _row) || _row["SO_ID"] == DBNull.Value) return;
            new RalvimexCustomForms.frmSalesOrders { recordToLoad = Convert.ToInt32(_row["SO_ID"]), MdiParent = this.MdiParent }.Show();
        }

        private void btnCSVSalesOrders_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog _dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = "SalesOrders.csv" })
            {
                if (_dlg.ShowDialog() == DialogResult.OK) File.WriteAllText(_dlg.FileName, frmDirectoryCompanies.GridToCSV(dgvSalesOrders));
            }
        }
        #endregion
    }
}

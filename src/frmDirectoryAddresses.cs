/*
 * Lists, edits and picks the address records that belong to one owner, given as an owner kind
 * string and an owner ID. The constructor sets up the search bar and fills the grid with records
 * whose CCP and CCPID match that owner. Clicking a row loads that record into the read-only detail
 * boxes, and the add and edit buttons unlock those boxes. The TextChanged handlers set the
 * changesMade flag, and leaving the form, closing it, selecting an address or moving to another
 * row saves pending edits first. A caller reads useSelected, addressID and address after the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmDirectoryAddresses : Form
    {
        /// <summary>
        /// Dirty flag. The designer wires every detail box's TextChanged to set it, so any code
        /// that fills or clears those boxes must reset it afterwards.
        /// </summary>
        bool changesMade = false;
        /// <summary>
        /// Owner ID used to filter the grid and written onto every saved record.
        /// </summary>
        public int ccpID = 0;
        /// <summary>
        /// Zero means the next save creates a new record; otherwise saveAddressRecord updates the
        /// object held in address.
        /// </summary>
        public int addressID = 0;
        public Database_Objects.tblAddresses address = null;
        /// <summary>
        /// Set to true only by btnSelectAddress_Click, just before closing, so the caller can tell
        /// a chosen address from a plain close.
        /// </summary>
        public bool useSelected = false;
        public string ccp = "Company";
        Boolean selectingAdd = false;

        public frmDirectoryAddresses(string CCP, int CCPID)
        {
            InitializeComponent();
            easySQLSearchStringBuilder1.removeAllSearchColumns();
            easySQLSearchStringBuilder1.addSearchColumn("Full Name", "Full_Name");
            easySQLSearchStringBuilder1.addSearchColumn("Department", "Department");
            easySQLSearchStringBuilder1.addSearchColumn("Address 1", "Address_1");
            easySQLSearchStringBuilder1.addSearchColumn("Address 2", "Address_2");
            easySQLSearchStringBuilder1.addSearchColumn("Address 3", "Address_3");
            easySQLSearchStringBuilder1.addSearchColumn("Town", "Town");
            easySQLSearchStringBuilder1.addSearchColumn("County", "County");
            easySQLSearchStringBuilder1.addSearchColumn("Postcode", "Postcode");
            easySQLSearchStringBuilder1.addSearchColumn("Country", "Country");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedIndex = 0;
            // Pressing the search bar's update action reuses the Refresh handler, so both rebuild
            // the grid the same way.
            easySQLSearchStringBuilder1.updateRequested += new EasySQLSearchControl.EasySQLSearchStringBuilder.UpdateRequested(btnRefresh_Click);
            // The owner must be stored before populateDataGridView runs, because the grid query is
            // built from these two fields.
            ccp = CCP;
            ccpID = CCPID;
            populateDataGridView(dgvAddresses);
        }

        private void frmAddresses_Load(object sender, EventArgs e)
        {

        }

        private void populateDataGridView(DataGridView dgView)
        {
            try
            {
                DevExpress.Xpo.XPCollection<Database_Objects.tblAddresses> addresses = new DevExpress.Xpo.XPCollection<Database_Objects.tblAddresses>();
                // The owner condition is passed to the search bar as the base filter for the XPO
                // criteria, with single quotes in ccp doubled. For example, ccp O'Neil with ccpID
                // 7 gives CCP = 'O''Neil' AND CCPID = 7.
                addresses.CriteriaString = easySQLSearchStringBuilder1.getString("CCP = '" + (ccp ?? "").Replace("'", "''") + "' AND CCPID = " + ccpID.ToString(), true);
                addresses.Load();
                dgView.DataSource = addresses;
                dgView.Update();
            }
            catch (Exception err)
            {
                // On failure the grid keeps its previous data source and only this message is
                // shown.
                MessageBox.Show("There has been an error reading the data from the database. The actual error was: " + err.Message + " From: " + err.Source);
            }
        }

        private void loadAddressRecord(string Address_ID)
        {
            // Clearing first means a record that is not found, or ID "0", leaves the detail boxes
            // blank.
            clearFormData();
            if (Address_ID != "0")
            {
                // Looks the record up by primary key in XPO's default session, the same session
                // used for saving.
                Database_Objects.tblAddresses tblA = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey(typeof(Database_Objects.tblAddresses), Convert.ToInt32(Address_ID)) as Database_Objects.tblAddresses;
                if (tblA == null)
                {
                    MessageBox.Show("Record not found for Address with ID of " + Address_ID);
                    return;
                }
                else
                {
                    // Keeping the loaded object lets a later save update this record instead of
                    // inserting a new one.
                    address = tblA;
                    addressID = address.Address_ID;
                    //Name and Dept
                    txtFullName.Text = address.Full_Name;
                    txtDepartment.Text = address.Department;

                    //Address for delivery etc.
                    txtAddressAddress1.Text = address.Address_1;
                    txtAddressAddress2.Text = address.Address_2;
                    txtAddressAddress3.Text = address.Address_3;
                    txtAddressTownCity.Text = address.Town;
                    txtAddressCounty.Text = address.County;
                    txtAddressPostcode.Text = address.Postcode;
                    cmbAddressCountry.Text = address.Country;

                    //Other info Box
                    txtCreatedBy.Text = address.Created_By;
                    txtCreatedOn.Text = address.Created_On;
                    txtLastModifiedBy.Text = address.Modified_By;
                    txtLastModifiedOn.Text = address.Modified_On;
                }
                // Filling the boxes above raised their TextChanged handlers and set the flag, so
                // it is reset here so a merely viewed record is not saved again.
                changesMade = false;
                lockControls();
            }
        }

        private void saveAddressRecord()
        {
            // A new object is made first. It is replaced by the loaded one when editing, so only a
            // new record gets Created_By and Created_On.
            Database_Objects.tblAddresses tblA = new Database_Objects.tblAddresses();
            if (addressID != 0)
            {
                //editing old record
                tblA = address;
            }
            else
            {
                tblA.Created_By = frmShell.Username;
                // Dates are stored as short date strings in the current culture, not as date
                // values.
                tblA.Created_On = DateTime.Now.ToShortDateString();
            }

            // This information is the same no matter if it is old or new record
            //Name and Dept
            tblA.Full_Name = txtFullName.Text;
            tblA.Department = txtDepartment.Text;

            //Address for delivery etc.
            tblA.Address_1 = txtAddressAddress1.Text;
            tblA.Address_2 = txtAddressAddress2.Text;
            tblA.Address_3 = txtAddressAddress3.Text;
            tblA.Town = txtAddressTownCity.Text;
            tblA.County = txtAddressCounty.Text;
            tblA.Postcode = txtAddressPostcode.Text;
            tblA.Country = cmbAddressCountry.Text;
            //Last Modified
            tblA.Modified_By = frmShell.Username;
            tblA.Modified_On = DateTime.Now.ToShortDateString();
            // Owner fields are written on every save, so a record cloned from another owner's view
            // still belongs to the current owner.
            tblA.CCP = ccp;
            tblA.CCPID = ccpID;

            //Now save the record
            try
            {
                DevExpress.Xpo.Session.DefaultSession.Save(tblA);
                address = tblA;
                // After a successful save the object carries its key, so a new record becomes the
                // current one and later saves update it.
                addressID = tblA.Address_ID;
                changesMade = false;
            }
            catch
            {
                // On failure changesMade stays true, so the next click, leave or close tries the
                // save again.
                MessageBox.Show("Record Not Updated!!!", "Error");
            }
        }

        public void clearFormData()
        {
            //runs through all groupboxes, textboxes etc on the form and resets them to be blank
            foreach (var tcntr in Controls)
            {
                // Each top-level control is cast to GroupBox. The designer adds only group boxes
                // to the form, and any other control here would make this cast throw.
                foreach (Control ctrl in ((GroupBox)tcntr).Controls)
                {
                    if (ctrl is TextBox)
                    {
                        ((TextBox)ctrl).Text = "";
                    }
                    if (ctrl is ComboBox)
                    {
                        ((ComboBox)ctrl).Text = "";
                    }
                    if (ctrl is CheckBox)
                    {
                        ((CheckBox)ctrl).Checked = false;
                    }
                    if (ctrl is PictureBox)
                    {
                        ((PictureBox)ctrl).Image = null;
                    }
                    // Clears only one level of nested group boxes; deeper nesting is not reached.
                    if (ctrl is GroupBox)
                    {
                        foreach (Control gbCtrl in ctrl.Controls)
                        {
                            if (gbCtrl is TextBox)
                            {
                                ((TextBox)gbCtrl).Text = "";
                            }
                            if (gbCtrl is ComboBox)
                            {
                                ((ComboBox)gbCtrl).Text = "";
                            }
                            if (gbCtrl is CheckBox)
                            {
                                ((CheckBox)gbCtrl).Checked = false;
                            }
                            if (gbCtrl is PictureBox)
                            {
                                ((PictureBox)gbCtrl).Image = null;
                            }
                        }
                    }
                }
            }

        }

        public void startNewRecord()
        {
            if (changesMade)
            {
                // Pending edits to the previous record are saved before the boxes are wiped, so
                // they are not lost.
                saveAddressRecord();
            }
            clearFormData();
            addressID = 0;
            // Reset after clearing, because blanking the boxes raised TextChanged and set the
            // flag.
            changesMade = false;
        }

        private void btnCloneAddress_Click(object sender, EventArgs e)
        {
            // With the ID at zero the save inserts a new record from the current box contents. The
            // clone then becomes the current record, with fresh created and modified stamps.
            addressID = 0;
            saveAddressRecord();
        }

        private void btnAddNewAddress_Click(object sender, EventArgs e)
        {
            // Starts a blank record and then unlocks the same controls that lockControls locks.
            startNewRecord();
            txtFullName.ReadOnly = false;
            txtDepartment.ReadOnly = false;
            txtAddressAddress1.ReadOnly = false;
            txtAddressAddress2.ReadOnly = false;
            txtAddressAddress3.ReadOnly = false;
            txtAddressCounty.ReadOnly = false;
            txtAddressPostcode.ReadOnly = false;
            txtAddressTownCity.ReadOnly = false;
            cmbAddressCountry.Enabled = true;
            btnLookupAddress.Enabled = true;
        }

        /// <summary>
        /// Unlocks the detail boxes on the current record; saving happens later, when the user
        /// changes row, leaves, selects or closes.
        /// </summary>
        private void btnEditAddress_Click(object sender, EventArgs e)
        {
            txtFullName.ReadOnly = false;
            txtDepartment.ReadOnly = false;
            txtAddressAddress1.ReadOnly = false;
            txtAddressAddress2.ReadOnly = false;
            txtAddressAddress3.ReadOnly = false;
            txtAddressCounty.ReadOnly = false;
            txtAddressPostcode.ReadOnly = false;
            txtAddressTownCity.ReadOnly = false;
            cmbAddressCountry.Enabled = true;
            btnLookupAddress.Enabled = true;
        }

        /// <summary>
        /// Reverses the unlocking done by the add and edit buttons. Name and department are
        /// included, but the created and modified boxes stay read-only.
        /// </summary>
        private void lockControls()
        {
            txtFullName.ReadOnly = true;
            txtDepartment.ReadOnly = true;
            txtAddressAddress1.ReadOnly = true;
            txtAddressAddress2.ReadOnly = true;
            txtAddressAddress3.ReadOnly = true;
            txtAddressCounty.ReadOnly = true;
            txtAddressPostcode.ReadOnly = true;
            txtAddressTownCity.ReadOnly = true;
            cmbAddressCountry.Enabled = false;
            btnLookupAddress.Enabled = false;

        }

        private void btnSelectAddress_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                // Saves first so the caller receives the record as edited, including a new
                // record's freshly assigned ID.
                saveAddressRecord();
            }
            // If no record has been loaded or saved, the form stays open and useSelected stays
            // false.
            if (address != null)
            {
                useSelected = true;
                addressID = address.Address_ID;
                this.Close();
            }
        }

        private void frmAddresses_Leave(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveAddressRecord();
            }
        }

        private void setChangesMadeTrue(object sender, EventArgs e)
        {
            changesMade = true;
        }

        private void txtPostcode_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text moves the caret to the start, so its position is kept and restored.
            // For example, typing ab1 with the caret at 3 gives AB1 with the caret back at 3.
            int caret = txtAddressPostcode.SelectionStart;
            txtAddressPostcode.Text = txtAddressPostcode.Text.ToUpper();
            txtAddressPostcode.SelectionStart = caret;
            changesMade = true;
        }

        private void btnLookupAddress_Click(object sender, EventArgs e)
        {
            // Opens the lookup dialog modally, seeded with the first address line and postcode.
            // Name and department are never overwritten by it.
            DALSATOR.frmLookupAddress frmA = new DALSATOR.frmLookupAddress(txtAddressAddress1.Text, txtAddressPostcode.Text);
            frmA.ShowDialog();
            if (frmA.useAddress)
            {
                //put everything back in!!
                txtAddressAddress1.Text = frmA.addressLine1;
                txtAddressAddress2.Text = frmA.addressLine2;
                txtAddressAddress3.Text = frmA.addressLine3;
                txtAddressTownCity.Text = frmA.Town;
                txtAddressCounty.Text = frmA.County;
                txtAddressPostcode.Text = frmA.Postcode;
                cmbAddressCountry.Text = frmA.Country;
                // Set explicitly, although the TextChanged handlers also fire, so an accepted
                // lookup is always saved later.
                changesMade = true;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            populateDataGridView(dgvAddresses);
        }

        private void dgvAddresses_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is a click on the column header, which has no record.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (changesMade)
            {
                // Save, lock, then load the clicked row. The row's ID is read before the grid is
                // reloaded so that it still refers to the clicked row. The grid then shows the
                // saved values.
                saveAddressRecord();
                lockControls();
                // Requires the grid to have a column named Address_ID, which comes from the bound
                // XPO property.
                loadAddressRecord(dgvAddresses.Rows[e.RowIndex].Cells["Address_ID"].Value.ToString());
                populateDataGridView(dgvAddresses);
            }
            else
            {
                loadAddressRecord(dgvAddresses.Rows[e.RowIndex].Cells["Address_ID"].Value.ToString());
            }
        }

        private void dgvAddresses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (selectingAdd)
            {
                // Null arguments are passed because neither handler reads its sender, and
                // btnSelectAddress_Click does not read its event args.
                dgvAddresses_CellClick(null, e);
                btnSelectAddress_Click(null, null);
            }
        }

        private void frmDirectoryAddresses_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade)
            {
                // Saves pending edits on every close, including the close done by
                // btnSelectAddress_Click, which has already cleared the flag after a successful
                // save.
                saveAddressRecord();
                lockControls();
            }
        }
    }
}

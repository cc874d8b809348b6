/*
 * Copies the personnel form's controls onto a tblPersonnel object and saves it through the default
 * XPO session. Field writes are gated by edit tracking, so an existing record only gets values
 * from controls the user changed. New records get every field. Navigation, search, leave and close
 * handlers save pending changes before moving on. The file also handles pasting and deleting the
 * photograph and signature images, and builds the permissions grid with a strip of clickable area
 * tabs that filters its rows.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using DevExpress.Xpo;
using sqlConnection = System.Data.SqlClient.SqlConnection;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmDirectoryPersonnel : Form
    {
        /// <summary>
        /// Returns the saved record's Personnel_ID, or 0 when nothing was saved (incomplete record,
        /// missing object, blank names or a save error). startNewRecord loads the record from this
        /// return value; the navigation and close handlers ignore it.
        /// </summary>
        private int savePersonnelRecord()
        {
            // An existing record that is not marked complete is left unsaved, and its pending
            // changes stay pending.
            if (txtPersonnelNo.Text != "NEW" && recordIsComplete == false)
            {
                return 0;
            }

            // While this is true, edited() answers true for every control, so a new record
            // receives every field below rather than only the touched ones.
            savingANewRecord = txtPersonnelNo.Text == "NEW";

            // save Personnel Record
            tblPersonnel thePersonnel = new tblPersonnel();

            if (txtPersonnelNo.Text == "NEW")
            {
                // Creation stamps are set only for a new object; an existing record keeps its
                // original values.
                thePersonnel.Created_By = Convert.ToInt32(frmShell.User_ID);
                thePersonnel.Created_On = DateTime.Now;
            }
            else
            {
                // For an existing record the loaded object itself is changed by the assignments
                // below, before any validation or save happens.
                thePersonnel = personnel;
            }

            if (thePersonnel == null)
            {
                return 0; // shouldn't happen anyway
            }


            // Non-numeric clock text is rewritten to "0" in the box before conversion, e.g. "A12"
            // becomes 0 on the record and "0" on screen.
            if (edited(txtClockNo)) { if (!Int32.TryParse(txtClockNo.Text, out _)) txtClockNo.Text = "0"; thePersonnel.Clock_No = Convert.ToInt32(txtClockNo.Text); }
            if (edited(cmbTitle)) { thePersonnel.Title = cmbTitle.Text; }
            if (edited(txtInitials)) { thePersonnel.Initials = txtInitials.Text; }
            if (edited(txtForenames)) { thePersonnel.Forenames = txtForenames.Text; }
            if (edited(txtSalutation)) { thePersonnel.Salutation = txtSalutation.Text; }
            if (edited(txtSurname)) { thePersonnel.Surname = txtSurname.Text; }
            if (edited(cmbSex)) { thePersonnel.Sex = cmbSex.Text; }
            if (edited(cmbMaritalStatus)) { thePersonnel.Marital_Status = cmbMaritalStatus.Text; }
            // When redactSensitiveDataForViewer is set, the date of birth and the address,
            // contact, bank, NI and next-of-kin groups below are skipped, so their stored values
            // stay as they were.
            if (!redactSensitiveDataForViewer && edited(txtDOB)) { thePersonnel.DOB = checkTextBoxDate(txtDOB); }
            if (edited(txtStartingDateP)) { thePersonnel.Starting_Date_P = checkTextBoxDate(txtStartingDateP); }
            if (edited(txtStartingDateT)) { thePersonnel.Starting_Date_T = checkTextBoxDate(txtStartingDateT); }
            if (edited(txtLeavingDate)) { thePersonnel.Leaving_Date = checkTextBoxDate(txtLeavingDate); }
            if (edited(txtSageNo)) { thePersonnel.Sage_ID = txtSageNo.Text; }
            if (edited(cbLeaver)) { thePersonnel.Leaver = cbLeaver.Checked; }
            if (edited(cbNonPersonnel)) { thePersonnel.Non_Personnel_Account = cbNonPersonnel.Checked; }
            // The reason-for-leaving combo may be null, so it is checked before edited() is
            // consulted.
            if (cmbReasonForLeaving != null && edited(cmbReasonForLeaving)) { thePersonnel.Reason_For_Leaving = ChosenReasonForLeaving(); }
            if (edited(cbPotentialEmployee)) { thePersonnel.Potential_Employee = cbPotentialEmployee.Checked; }
            if (edited(cbExportToOutlook)) { thePersonnel.Export_To_Outlook = cbExportToOutlook.Checked; }
            if (!redactSensitiveDataForViewer)
            {
                if (edited(txtAddress1)) { thePersonnel.Address_1 = txtAddress1.Text; }
                if (edited(txtAddress2)) { thePersonnel.Address_2 = txtAddress2.Text; }
                if (edited(txtAddress3)) { thePersonnel.Address_3 = txtAddress3.Text; }
                if (edited(txtTownCity)) { thePersonnel.Town_City = txtTownCity.Text; }
                if (edited(txtCounty)) { thePersonnel.County = txtCounty.Text; }
                if (edited(txtPostcode)) { thePersonnel.Postcode = txtPostcode.Text; }
                if (edited(cmbCountry)) { thePersonnel.Country = cmbCountry.Text; }
                if (edited(txtTelephoneHome)) { thePersonnel.Home_Tel_No = txtTelephoneHome.Text; }
                if (edited(txtTelephoneMobile)) { thePersonnel.Mobile_Tel_No = txtTelephoneMobile.Text; }
                if (edited(txtTelephoneWork)) { thePersonnel.Work_Tel_No = txtTelephoneWork.Text; }
                if (edited(txtEmailPrivate)) { thePersonnel.Email_Private = txtEmailPrivate.Text; }
                if (edited(txtEmailWork)) { thePersonnel.Email_Work = txtEmailWork.Text; }
                if (edited(txtFaxDirect)) { thePersonnel.Direct_Fax_No = txtFaxDirect.Text; }
            }
            if (edited(txtLogonName)) { thePersonnel.Logon_Name = txtLogonName.Text; }
            if (edited(cbBuying)) { thePersonnel.Buying = cbBuying.Checked; }
            if (edited(cbEstimating)) { thePersonnel.Estimating = cbEstimating.Checked; }
            if (edited(cbAdminAccounts)) { thePersonnel.Admin_Accounts = cbAdminAccounts.Checked; }
            if (edited(cbGoodsIn)) { thePersonnel.Goods_In = cbGoodsIn.Checked; }
            if (edited(cbInspecting)) { thePersonnel.Inspecting = cbInspecting.Checked; }
            if (edited(cbOutWorker)) { thePersonnel.Out_Worker = cbOutWorker.Checked; }
            if (edited(cbProduction)) { thePersonnel.Production = cbProduction.Checked; }
            if (edited(cbQuality)) { thePersonnel.Quality = cbQuality.Checked; }
            if (edited(cbSalesRep)) { thePersonnel.Sales_Rep = cbSalesRep.Checked; }
            if (edited(cbSending)) { thePersonnel.Sending = cbSending.Checked; }
            if (edited(cbTeamLeader)) { thePersonnel.Team_Leader = cbTeamLeader.Checked; }
            if (edited(cbDriver)) { thePersonnel.Driver = cbDriver.Checked; }
            // Images are not covered by edited(); the paste and delete handlers set
            // photographsEdited instead. When it is set, both images are written together, and an
            // empty picture box stores null.
            if ((photographsEdited || savingANewRecord))
            {
                if (pbPhotograph.Image != null)
                {
                    // Stored as JPEG bytes through imageToByteArray, so the image is re-encoded
                    // every time this branch runs.
                    thePersonnel.Photograph = imageToByteArray(pbPhotograph.Image);
                }
                else
                {
                    thePersonnel.Photograph = null;
                }

                if (pbFullSignature.Image != null)
                {
                    thePersonnel.SignaturePhoto = imageToByteArray(pbFullSignature.Image);
                }
                else
                {
                    thePersonnel.SignaturePhoto = null;
                }
            }

            if (edited(txtLicenceNo)) { thePersonnel.Driving_Licence_No = txtLicenceNo.Text; }
            if (edited(cmbLicenceType)) { thePersonnel.Driving_Licence_Type = cmbLicenceType.Text; }
            // A blank licence start date is stored as 1/1/0001, the same placeholder
            // checkTextBoxDate returns for unreadable dates.
            if (edited(txtStartDate)) { thePersonnel.Driving_Licence_Start_Date = txtStartDate.DateValue ?? new DateTime(1, 1, 1); }
            if (!redactSensitiveDataForViewer)
            {
                if (edited(txtBankAccountName)) { thePersonnel.Bank_Account_Name = txtBankAccountName.Text; }
                if (edited(txtBankAccountNo)) { thePersonnel.Bank_Account_No = txtBankAccountNo.Text; }
                if (edited(txtBankSortCode)) { thePersonnel.Bank_Account_Sort_Code = txtBankSortCode.Text; }
                if (edited(txtBankName)) { thePersonnel.Bank_Name = txtBankName.Text; }
                if (edited(txtBankAddress1)) { thePersonnel.Bank_Address_1 = txtBankAddress1.Text; }
                if (edited(txtBankAddress2)) { thePersonnel.Bank_Address_2 = txtBankAddress2.Text; }
                if (edited(txtBankAddress3)) { thePersonnel.Bank_Address_3 = txtBankAddress3.Text; }
                if (edited(txtBankTown)) { thePersonnel.Bank_Town = txtBankTown.Text; }
                if (edited(txtBankCounty)) { thePersonnel.Bank_County = txtBankCounty.Text; }
                if (edited(txtBankPostcode)) { thePersonnel.Bank_Postcode = txtBankPostcode.Text; }
                if (edited(cmbBankCountry)) { thePersonnel.Bank_Country = cmbBankCountry.Text; }
                if (edited(txtBankTelephone)) { thePersonnel.Bank_Telephone = txtBankTelephone.Text; }
            }
            if (!redactSensitiveDataForViewer && edited(txtNINo)) { thePersonnel.NI_No = txtNINo.Text; }
            // Stores the selected value as text, or an empty string when nothing is selected.
            if (edited(cmbUsualWorkCentre)) { thePersonnel.Usual_Work_Centre = cmbUsualWorkCentre.SelectedValue != null ? cmbUsualWorkCentre.SelectedValue.ToString() : ""; }
            if (edited(cbUseUsualWorkCentre)) { thePersonnel.Use_Usual_Work_Centre = cbUseUsualWorkCentre.Checked; }
            if (edited(txtHourlyPayRate)) { thePersonnel.Hourly_Pay_Rate = txtHourlyPayRate.Text; }
            if (edited(txtHourlyCostRate)) { thePersonnel.Hourly_Cost_Rate = txtHourlyCostRate.Text; }
            if (edited(txtHourlyChargeOutRate)) { thePersonnel.Hourly_Charge_Out_Rate = txtHourlyChargeOutRate.Text; }
            if (edited(txtDepartment)) { thePersonnel.Department = txtDepartment.Text; }
            if (edited(cbJoinedPensionScheme)) { thePersonnel.Joined_Pension_Scheme = cbJoinedPensionScheme.Checked; }
            if (edited(cbPaidSickness)) { thePersonnel.Paid_Sickness = cbPaidSickness.Checked; }
            SaveTaxAndNi(thePersonnel);
            if (edited(txtNotes)) { thePersonnel.Notes = txtNotes.Text; }

            if (!redactSensitiveDataForViewer)
            {
                if (edited(txtNOKName)) { thePersonnel.NOKName = txtNOKName.Text; }
                if (edited(txtNOKRelationship)) { thePersonnel.NOKRelationship = txtNOKRelationship.Text; }
                if (edited(txtNOKTelephone)) { thePersonnel.NOKTelephone = txtNOKTelephone.Text; }
            }
            // The e-mail signature is saved as the editor's HTML, only when signatureChanged
            // flagged a real change or the record is new.
            if ((signatureEdited || savingANewRecord)) { thePersonnel.EmailSignature = ucRichTextEditor1.richEditControl1.HtmlText; }
            if (edited(cbSFDC)) { thePersonnel.SFDC = cbSFDC.Checked; }
            if (edited(cbTA)) { thePersonnel.TA = cbTA.Checked; }
            if (edited(cbManualTimesheet)) { thePersonnel.Manual_Timesheet = cbManualTimesheet.Checked; }
            if (edited(cbBackFillSFDC)) { thePersonnel.Back_Fill_SFDC = cbBackFillSFDC.Checked; }
            if (edited(cbAssumedClockings)) { thePersonnel.Assumed_Clockings = cbAssumedClockings.Checked; }
            if (edited(cbFlexibleHours)) { thePersonnel.Flexible_Hours = cbFlexibleHours.Checked; }
            if (edited(txtFlexibleHoursFrom)) { thePersonnel.Flexible_Hours_From = ReadDate(txtFlexibleHoursFrom); }
            // With no selected value the stored default code is left unchanged, even if the combo
            // was edited.
            if (edited(cmbDefaultNonProductionCode) && cmbDefaultNonProductionCode.SelectedValue != null) { thePersonnel.Default_Non_Productive_Code = Convert.ToInt32(cmbDefaultNonProductionCode.SelectedValue); }

            // The team leader is written on every save, regardless of edit tracking. The Tag must
            // hold a boxed int; with no Tag the record gets 0.
            if (txtTeamLeaderName.Tag != null)
            {
                thePersonnel.Team_Leader_ID = (int)txtTeamLeaderName.Tag;
            }
            else
            {
                thePersonnel.Team_Leader_ID = 0;
            }

            // TryParse leaves 0 on failure, so "abc" stores 0 while "7.5" stores 7.5; the same
            // holds for the early-clock minutes below.
            if (edited(txtRoundingInterval)) { double roundingInterval = 0; Double.TryParse(txtRoundingInterval.Text, out roundingInterval); thePersonnel.Rounded_Clocking_Interval = roundingInterval; }

            if (edited(txtAECM)) { double aecm = 0; Double.TryParse(txtAECM.Text, out aecm); thePersonnel.Allowable_Early_Clock_Minutes = aecm; }
            // The role is written only while the combo is enabled; blank or whitespace text stores
            // null rather than an empty string.
            if (cmbRole != null && cmbRole.Enabled && edited(cmbRole)) { thePersonnel.Personnel_Role = string.IsNullOrWhiteSpace(cmbRole.Text) ? null : cmbRole.Text; }

            if (edited(txtUsername)) { thePersonnel.Logon_ID = txtUsername.Text; }
            if (edited(txtPassword)) { thePersonnel.Logon_Password = txtPassword.Text; }
            // Non-numeric security level or lock timeout text stores 0.
            if (edited(cmbPSL)) { int n; int.TryParse(cmbPSL.Text, out n); thePersonnel.Personnel_Security_Level = n; }
            if (edited(txtLockTimeout)) { int t; int.TryParse(txtLockTimeout.Text, out t); thePersonnel.Lock_Timeout = t; }

            // Modification stamps are set on every save attempt, including ones that then fail
            // validation.
            thePersonnel.Modified_By = Convert.ToInt32(frmShell.User_ID);
            thePersonnel.Modified_On = DateTime.Now;

            if (edited(txtEmailURL)) { thePersonnel.Webmail_URL = txtEmailURL.Text; }

            // The check reads the object, not the text boxes. An untouched existing record with
            // stored names passes, while blanked names fail. Because the object was already
            // changed above, failed edits remain on it in memory.
            if (string.IsNullOrWhiteSpace(thePersonnel.Forenames) || string.IsNullOrWhiteSpace(thePersonnel.Surname))
            {
                // The flag stops a second call (e.g. Leave or FormClosing firing while the box is
                // open) from stacking another message. That call still returns 0.
                if (!showingRequiredFieldsWarning)
                {
                    showingRequiredFieldsWarning = true;
                    try
                    {
                        MessageBox.Show("Forenames and Surname are required fields and cannot be blank.", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        showingRequiredFieldsWarning = false;
                    }
                }
                return 0;
            }

            try
            {
                // Persists through the shared default session; for a new object this is where
                // Personnel_ID gets its value.
                DevExpress.Xpo.Session.DefaultSession.Save(thePersonnel);

                // Only after a successful save are the dirty flag and edited set cleared, and
                // personnel repointed to the saved object. A failed save keeps them, so the next
                // attempt writes the same fields again.
                changesMade = false;
                nothingIsEditedNow();
                personnel = thePersonnel;

                return (thePersonnel.Personnel_ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Record Not Updated!!!" + Environment.NewLine + ex.Message, @"Error");
            }

            return 0;
        }

        /// <summary>
        /// Requires personnel to be set. Old rows are cleared, then the table is replaced by a
        /// fresh one from getCommunications, with the person's ID passed as the fourth argument.
        /// </summary>
        private void loadCommunicationHistory()
        {
            dtComms.Rows.Clear();
            dtComms = Communications.getCommunications(0, 0, null, personnel.Personnel_ID, false, null, null, false, 0);
            dgvCommunications.DataSource = dtComms;
        }

        private void loadTemplatedDocuments()
        {
            DataTable dt = new DataTable();
            // Lists this person's documents where CCP is 'Personnel'. The LEFT JOINs keep
            // documents that have no matching template or creator, with nulls in those columns.
            Common.fillDataTable(dt, string.Format("SELECT tblComDocuments.*, tblComDocumentTemplates.Template_Type, tblComDocumentTemplates.Identifier, tblPersonnel.Login_Name FROM tblComDocuments LEFt JOIN tblComDocumentTemplates ON tblComDocuments.Template_ID = tblComDocumentTemplates.Template_ID LEFt JOIN tblPersonnel ON tblComDocuments.Created_By = tblPersonnel.Personnel_ID WHERE (tblComDocuments.CCP = 'Personnel' AND tblComDocuments.Personnel_ID = {0})", personnel.Personnel_ID));
            dgvDocuments.DataSource = dt;
        }

        private void loadInternalCommunicationHistory()
        {
            dtCommsInt.Rows.Clear();
            // Same query as loadCommunicationHistory, but the person's ID is passed as the last
            // argument and the fourth is 0.
            dtCommsInt = Communications.getCommunications(0, 0, null, 0, false, null, null, false, personnel.Personnel_ID);
            dgvIntComms.DataSource = dtCommsInt;
        }

        /// <summary>
        /// The flag makes wiring run once. A second run would subscribe markEdited again to every
        /// control.
        /// </summary>
        private void wireUpEditTracking()
        {
            if (editTrackingWired) return;
            editTrackingWired = true;

            followEntryControls(tpGeneral);
            // Besides the General tab, only tabs returned by PersonnelTabPermissions with a
            // non-null Tab are followed. Controls elsewhere are never in followedControls.
            foreach (TabPermission perm in PersonnelTabPermissions())
            {
                if (perm.Tab != null) followEntryControls(perm.Tab);
            }
        }

        /// <summary>
        /// Recursively registers text boxes (any TextBoxBase, including masked and rich text
        /// boxes), combo boxes and check boxes. Other control types are not followed, so edited()
        /// always answers true for them.
        /// </summary>
        private void followEntryControls(Control container)
        {
            foreach (Control child in container.Controls)
            {
                if (child is TextBoxBase)
                {
                    followedControls.Add(child);
                    child.TextChanged += markEdited;
                }
                else if (child is ComboBox)
                {
                    // Combos listen to both text and selection changes, so typing and picking from
                    // the list both count as an edit.
                    followedControls.Add(child);
                    child.TextChanged += markEdited;
                    ((ComboBox)child).SelectedIndexChanged += markEdited;
                }
                else if (child is CheckBox)
                {
                    followedControls.Add(child);
                    ((CheckBox)child).CheckedChanged += markEdited;
                }

                // Recursion continues into every child that has children, so panels and group
                // boxes nested on a tab are covered.
                if (child.HasChildren) followEntryControls(child);
            }
        }

        private void markEdited(object sender, EventArgs e)
        {
            // Changes raised while a record is being loaded are ignored, so populating the form
            // does not mark fields edited.
            if (isLoading) return;
            Control c = sender as Control;
            if (c != null) editedControls.Add(c);
            changesMade = true;
        }

        private bool edited(Control ctrl)
        {
            // True for a new record, for any control that was never followed, or for a followed
            // control changed since the last save. Example: on an existing record an untouched
            // followed txtSurname gives false, and the stored surname is kept.
            return savingANewRecord || !followedControls.Contains(ctrl) || editedControls.Contains(ctrl);
        }

        private void nothingIsEditedNow()
        {
            // changesMade is not reset here; savePersonnelRecord clears it separately just before
            // calling this.
            editedControls.Clear();
            signatureEdited = false;
            photographsEdited = false;
        }

        /// <summary>
        /// Recursively empties text boxes, combos, check boxes and picture boxes. These assignments
        /// raise the change events markEdited listens to, so they count as edits unless isLoading
        /// is set while this runs.
        /// </summary>
        private void clearEntryControls(Control container)
        {
            foreach (Control child in container.Controls)
            {
                if (child is TextBoxBase)
                {
                    ((TextBoxBase)child).Text = "";
                }
                else if (child is ComboBox)
                {
                    ((ComboBox)child).SelectedIndex = -1;
                    ((ComboBox)child).Text = "";
                }
                else if (child is CheckBox)
                {
                    ((CheckBox)child).Checked = false;
                }
                else if (child is PictureBox)
                {
                    ((PictureBox)child).Image = null;
                }

                if (child.HasChildren) clearEntryControls(child);
            }
        }

        public void startNewRecord()
        {
            frmNewPersonnelEntry theNewPersonForm = new frmNewPersonnelEntry();

            // Cancelling the new-person dialog leaves the current record and form untouched.
            if (theNewPersonForm.ShowDialog() != DialogResult.OK) return;

            // Pending edits belong to the record still on screen, so they are saved before the
            // form is blanked.
            if (changesMade) { savePersonnelRecord(); }
            blankTheForm();
            // "NEW" is what savePersonnelRecord checks to create a new object and to bypass the
            // completeness check.
            txtPersonnelNo.Text = @"NEW";
            cmbTitle.Text = theNewPersonForm.Title;
            txtForenames.Text = theNewPersonForm.Forename;
            txtSurname.Text = theNewPersonForm.Surname;

            // The new record is saved immediately with only the title and names, and the returned
            // ID, as a string, is then loaded back into the form.
            loadPersonnelRecord(savePersonnelRecord().ToString());
            // Cleared so the freshly loaded record does not start out marked as having unsaved
            // changes.
            changesMade = false;
        }

        private void setChangesMadeAsTrue(object sender, EventArgs e)
        {
            if (isLoading) return;
            changesMade = true;
        }

        private void signatureChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            // Compared against the snapshot from rememberTheSignatureAsRead, so change events that
            // leave the HTML identical do not count as an edit.
            if (ucRichTextEditor1.richEditControl1.HtmlText == emailSignatureAsRead) return;
            signatureEdited = true;
            changesMade = true;
        }

        private void rememberTheSignatureAsRead()
        {
            try
            {
                emailSignatureAsRead = ucRichTextEditor1.richEditControl1.HtmlText;
            }
            catch
            {
                // A null snapshot makes any later non-null HTML count as an edit.
                emailSignatureAsRead = null;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (changesMade) { savePersonnelRecord(); }
            // The search form is kept between uses and recreated only when missing or disposed.
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
            {
                searchPersonnel = new frmSearchPersonnel(true, false);
            }
            searchPersonnel.ShowDialog();

            // A record is loaded only when the search returned a non-empty ID different from the
            // one on screen; cancelling or picking the same record changes nothing.
            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                loadPersonnelRecord(searchPersonnel.personnel_ID);
            }

        }

        /// <summary>
        /// Shares the searchPersonnel instance with the search button and the other move methods.
        /// Whichever constructor arguments created it first stay in effect until it is disposed.
        /// </summary>
        public void moveNext()
        {
            if (changesMade) { savePersonnelRecord(); }
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
            {
                searchPersonnel = new frmSearchPersonnel(false, false);
            }

            searchPersonnel.getNextPersonnel_ID();

            // No reload when the ID is unchanged (e.g. stepping past the end returns the current
            // ID), empty or null.
            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                loadPersonnelRecord(searchPersonnel.personnel_ID);
            }
        }

        public void movePrevious()
        {
            if (changesMade) { savePersonnelRecord(); }
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
            {
                searchPersonnel = new frmSearchPersonnel(false, false);
            }
            searchPersonnel.getPreviousPersonnel_ID();

            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                loadPersonnelRecord(searchPersonnel.personnel_ID);
            }
        }

        public void moveFirst()
        {
            if (changesMade) { savePersonnelRecord(); }
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
            {
                searchPersonnel = new frmSearchPersonnel(false, false);
            }

            searchPersonnel.getFirstPersonnel_ID();

            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                loadPersonnelRecord(searchPersonnel.personnel_ID);
            }
        }

        public void moveLast()
        {
            if (changesMade) { savePersonnelRecord(); }
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
            {
                searchPersonnel = new frmSearchPersonnel(false, false);
            }

            searchPersonnel.getLastPersonnel_ID();

            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                loadPersonnelRecord(searchPersonnel.personnel_ID);
            }
        }

        /// <summary>
        /// Leaving the form saves pending edits, the same as navigating away.
        /// </summary>
        private void frmFilePersonnel_Leave(object sender, EventArgs e)
        {
            if (changesMade == true) { savePersonnelRecord(); }
        }

        /// <summary>
        /// Unparsable text is cleared from the box and 1/1/0001 is returned, e.g. "31/02/2020"
        /// gives the placeholder. Valid dates lose their time part.
        /// </summary>
        private DateTime checkTextBoxDate(MaskedTextBox txtBox)
        {
            DateTime theDate;
            if (!DateTime.TryParse(txtBox.Text, out theDate))
            {
                txtBox.Text = "";
                return new DateTime(1, 1, 1);
            }
            else
            {
                return (theDate.Date);
            }
        }

        private void btnPastePhoto_Click(object sender, EventArgs e)
        {
            pasteImageToPictureBox(pbPhotograph);
        }

        private void pasteImageToPictureBox(PictureBox pb)
        {
            IDataObject theData = Clipboard.GetDataObject();
            // Only bitmap clipboard data is accepted; any other clipboard content leaves the
            // picture box unchanged.
            if (theData.GetDataPresent(DataFormats.Bitmap))
            {
                Image eventImage = (Image)theData.GetData(DataFormats.Bitmap, true);
                if (eventImage != null)
                {
                    pb.SizeMode = PictureBoxSizeMode.Zoom;
                    pb.Image = eventImage;

                    // Sets the flag that makes savePersonnelRecord write both the photograph and
                    // the signature image.
                    photographsEdited = true;
                    changesMade = true;
                }
            }
        }

        public byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // JPEG encoding is lossy and has no transparency, so the saved bytes differ from the
            // pasted image.
            imageIn.Save(ms, ImageFormat.Jpeg);
            return ms.ToArray();
        }

        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is not disposed here because GDI+ needs the source stream to stay open
            // for the lifetime of an Image created from it.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }

        private void btnDeletePhoto_Click(object sender, EventArgs e)
        {
            // The cleared picture box makes the next save store null for Photograph.
            pbPhotograph.Image = null;

            photographsEdited = true;
            changesMade = true;
        }

        private void btnPasteSignature_Click(object sender, EventArgs e)
        {
            pasteImageToPictureBox(pbFullSignature);
        }

        private void btnPasteInitials_Click(object sender, EventArgs e)
        {

        }

        private void btnDeleteSignature_Click(object sender, EventArgs e)
        {
            pbFullSignature.Image = null;

            photographsEdited = true;
            changesMade = true;
        }

        private void btnDeleteInitials_Click(object sender, EventArgs e)
        {

        }

        private void frmDirectoryPersonnel_Shown(object sender, EventArgs e)
        {
            // Clears changes flagged while the form was first being shown, so opening the form
            // alone does not trigger a save.
            changesMade = false;
        }

        private void btnEmailPrivate_Click(object sender, EventArgs e)
        {
            // With an empty address no e-mail window is opened.
            if (txtEmailPrivate.Text != "")
            {
                frmSendEmail shortMessageForm = new frmSendEmail() { messageTo = txtEmailPrivate.Text, messageSubject = "", messageBody = "", relatedCompany = 0 };
                shortMessageForm.ShowDialog();
            }
        }

        private void btnEmailWork_Click(object sender, EventArgs e)
        {
            if (txtEmailWork.Text != "")
            {
                frmSendEmail shortMessageForm = new frmSendEmail() { messageTo = txtEmailWork.Text, messageSubject = "", messageBody = "", relatedCompany = 0 };
                shortMessageForm.ShowDialog();
            }
        }

        private void cbShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowPassword.Checked)
            {
                // A null PasswordChar shows the password as plain text; '*' masks it again.
                txtPassword.PasswordChar = '\0';
            }
            else
            {
                txtPassword.PasswordChar = '*';
            }
        }

        private void frmDirectoryPersonnel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade) { savePersonnelRecord(); }
            // The pay-history grid layout is saved only once the grid has columns, after any
            // pending record save.
            if (dgvPayHistory.Columns.Count > 0) { DataGridViewFunctions.saveDataGridViewLayoutToDB(this.Name, dgvPayHistory); }
        }

        private static string AreaOf(string description)
        {
            return Common_Code.PermissionAreas.Of(description);
        }

        private void BuildPermissionAreaTabs()
        {
            // The strip is created only on the first call; later calls reuse it and only rebuild
            // the tab labels.
            if (permissionAreaStrip == null)
            {
                lblUserPermissions.Font = ModernTheme.TabFaceActive;
                lblUserPermissions.ForeColor = ModernTheme.HeadingText;
                lblUserPermissions.BackColor = Color.Transparent;
                lblUserPermissions.AutoSize = true;
                lblUserPermissions.Left = dgvPermissions.Left;

                permissionAreaStrip = new Panel()
                {
                    Location = new Point(dgvPermissions.Left, lblUserPermissions.Bottom + 6),
                    Width = dgvPermissions.Width,
                    Height = 30,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    BackColor = Color.White
                };
                permissionAreaStrip.Paint += new PaintEventHandler(PermissionAreaStrip_Paint);

                // Pushes the grid below the strip while keeping its bottom edge fixed. Example:
                // strip bottom 56 and grid top 40 give 56 + 6 - 40 = 22, so the grid top becomes
                // 62 and its height shrinks by 22.
                int shift = permissionAreaStrip.Bottom + 6 - dgvPermissions.Top;
                if (shift > 0)
                {
                    dgvPermissions.Top += shift;
                    dgvPermissions.Height -= shift;
                }
                dgvPermissions.Parent.Controls.Add(permissionAreaStrip);
                permissionAreaStrip.BringToFront();
            }

            permissionAreaStrip.Controls.Clear();

            // Tab order is "All", then each entry of PermissionAreas that has at least one row,
            // then OtherPermissionArea if any row is in the 'Other' area.
            List<string> areaOrder = new List<string> { "All" };
            foreach (string area in PermissionAreas)
            {
                if (dtPermissions.Select("Area = '" + area + "'").Length > 0) areaOrder.Add(area);
            }
            if (dtPermissions.Select("Area = 'Other'").Length > 0) areaOrder.Add(OtherPermissionArea);

            // If the previously selected area no longer has rows, the selection falls back to
            // "All".
            if (!areaOrder.Contains(selectedPermissionArea)) selectedPermissionArea = "All";

            int x = 8;
            foreach (string area in areaOrder)
            {
                Label tab = new Label()
                {
                    Text = area,
                    AutoSize = true,
                    Font = area == selectedPermissionArea ? AreaTabFontActive : AreaTabFont,
                    ForeColor = area == selectedPermissionArea ? ModernTheme.Accent : ModernTheme.LabelText,
                    BackColor = Color.Transparent,
                    Location = new Point(x, 6),
                    Cursor = Cursors.Hand,
                    Tag = area
                };
                // Clicking a tab stores its area and rebuilds the whole strip, which restyles the
                // tabs and reapplies the grid filter.
                tab.Click += (s, e) =>
                {
                    selectedPermissionArea = Convert.ToString(((Control)s).Tag);
                    BuildPermissionAreaTabs();
                };
                permissionAreaStrip.Controls.Add(tab);
                // Tabs are laid out left to right, each starting AreaTabGap pixels after the
                // previous one's right edge, beginning at x = 8.
                x = tab.Right + AreaTabGap;
            }

            // Forces a repaint so the accent underline moves to the newly selected tab.
            permissionAreaStrip.Invalidate();
            ApplyPermissionAreaFilter();
        }

        private void PermissionAreaStrip_Paint(object sender, PaintEventArgs e)
        {
            using (Pen rule = new Pen(ModernTheme.FieldEdge))
            {
                // Draws a one-pixel rule along the strip's bottom edge, then a two-pixel accent
                // bar under the selected tab only.
                e.Graphics.DrawLine(rule, 0, permissionAreaStrip.Height - 1, permissionAreaStrip.Width, permissionAreaStrip.Height - 1);
            }
            foreach (Control tab in permissionAreaStrip.Controls)
            {
                if (Convert.ToString(tab.Tag) != selectedPermissionArea) continue;
                using (SolidBrush accent = new SolidBrush(ModernTheme.Accent))
                {
                    e.Graphics.FillRectangle(accent, tab.Left, permissionAreaStrip.Height - 2, tab.Width, 2);
                }
            }
        }

        private void ApplyPermissionAreaFilter()
        {
            // "All" clears the filter. Other areas filter on the Area column, with single quotes
            // doubled so an area name containing an apostrophe stays a valid filter expression.
            dtPermissions.DefaultView.RowFilter = selectedPermissionArea == "All" ? string.Empty : "Area = '" + selectedPermissionArea.Replace("'", "''") + "'";
        }

        private void loadUserPermissions()
        {
            // Both tables are emptied before rebuilding, so calling this again does not duplicate
            // rows.
            dtPermissions.Rows.Clear();
            dtUnusedPermissions.Rows.Clear();

            XPCollection<tblPermissions> perms = new XPCollection<tblPermissions>();
            // Permissions are loaded in ascending Sort_Code order, which sets the grid's row
            // order.
            perms.Sorting = new DevExpress.Xpo.SortingCollection(new DevExpress.Xpo.SortProperty[] { new DevExpress.Xpo.SortProperty("Sort_Code", DevExpress.Xpo.DB.SortingDirection.Ascending) });

            using (perms)
            {
                perms.Load();

                // Individual overrides, role values and the role name are all refreshed before any
                // row is built.
                Dictionary<int, string> individual = IndividualPermissionValues();
                rolePermissionValues = RolePermissionValues();
                permissionRoleName = RecordRoleName();
                permissionDefaults.Clear();

                foreach (tblPermissions perm in perms)
                {
                    DataRow dr = dtPermissions.NewRow();
                    dr["Permission_ID"] = perm.Permission_ID;
                    dr["Object_Name"] = perm.Object_Name;
                    dr["Description"] = perm.Permission_Description;
                    dr["Area"] = AreaOf(perm.Permission_Description);
                    dr["Default"] = DefaultText(perm.Global_Value);
                    // The permission's default is recorded before InForceText is called for the
                    // same row.
                    permissionDefaults[perm.Permission_ID] = perm.Global_Value;

                    string value;
                    // Without an individual override the Value cell is an empty string.
                    dr["Value"] = individual.TryGetValue(perm.Permission_ID, out value) ? value : string.Empty;
                    dr["InForce"] = InForceText(perm.Permission_ID, Convert.ToString(dr["Value"]));
                    dtPermissions.Rows.Add(dr);
                }
            }

            dgvPermissions.DataSource = dtPermissions;
            dgvUnusedPermissions.DataSource = dtUnusedPermissions;

            // Rebuilding the tabs also reapplies the area filter to the freshly loaded rows.
            BuildPermissionAreaTabs();
        }

        private Dictionary<int, string> IndividualPermissionValues()
        {
            Dictionary<int, string> values = new Dictionary<int, string>();
            // With no record loaded, or when the query fails, the result is an empty dictionary,
            // so every permission shows no individual value.
            if (personnel == null) return values;

            DataTable dt = new DataTable();
            if (!Common.tryFillDataTable(dt, "SELECT Permission_ID, Permission_Value FROM tblPersonnelPermissions WHERE Personnel_ID = @Personnel_ID", new SqlParameter("@Personnel_ID", personnel.Personnel_ID))) return values;

            foreach (DataRow dr in dt.Rows)
            {
                // Rows with a null Permission_ID are skipped; if one ID appears twice, the later
                // row's value wins.
                if (dr["Permission_ID"] != DBNull.Value) values[Convert.ToInt32(dr["Permission_ID"])] = Convert.ToString(dr["Permission_Value"]);
            }
            return values;
        }
    }
}

/*
 * Shows one personnel record on the directory form and handles the form's buttons and grids.
 * loadPersonnelRecord finds the record by id, clears the form with blankTheForm, then fills the
 * controls while isLoading is true so that change handlers don't count the fill as an edit. For a
 * leaver whose viewer lacks the right, personal, bank and tax details are left blank. Some tabs
 * read their lists only when first selected, tracked in tabsLoaded, and two tabs are built in code
 * from shared layout helpers. Actions that write rows tied to the person first call RecordSaved,
 * which saves pending edits and stops the action when the save does not clear changesMade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Components;

namespace NORNEREN
{
    public partial class frmDirectoryPersonnel : Form
    {
        // Layout values the runtime-built groups share.
        private const int BasisCaptionLeft = 11;
        /// <summary>
        /// Row n of a basis group sits at 24 + n × 29 px, so row 3 is at 111 with its caption 3 px
        /// lower at 114.
        /// </summary>
        private const int BasisFirstRowTop = 24;
        private const int BasisRowHeight = 29;
        private const int AreaTabGap = 18;
        private const int DocumentDescriptionLength = 100;
        private const string OtherPermissionArea = "Other";
        private static readonly Font AreaTabFont = ModernTheme.TabFace;
        private static readonly Font AreaTabFontActive = ModernTheme.TabFaceActive;

        private static readonly string[] ReasonsForLeaving =
        {
            "Resigned", "Dismissed", "Redundancy", "Retired", "End of contract", "Deceased", "Other"
        };

        /// <summary>The module areas the permission list is split into.</summary>
        private static IEnumerable<string> PermissionAreas
        {
            get { return Common_Code.PermissionAreas.All; }
        }

        /// <summary>A Personnel_ID to open straight away instead of asking with the search.</summary>
        public int recordToLoad;

        /// <summary>
        /// The record on show. It is null while the form is blank, and RecordSaved returns false in
        /// that case.
        /// </summary>
        private tblPersonnel personnel;
        private frmSearchPersonnel searchPersonnel;
        /// <summary>
        /// Marks unsaved edits. RecordSaved saves while it is true and treats it still being true
        /// afterwards as a failed save.
        /// </summary>
        private bool changesMade;
        /// <summary>
        /// True while code itself fills or clears controls, so selection handlers such as
        /// cmbUsualWorkCentre_SelectedIndexChanged leave changesMade alone.
        /// </summary>
        private bool isLoading;
        private bool savingANewRecord;
        private bool photographsEdited;
        private bool signatureEdited;
        private string emailSignatureAsRead;
        /// <summary>
        /// Worked out for each record in loadPersonnelRecord. When true, the date of birth,
        /// contact, bank and next-of-kin boxes are left blank and the tax and NI fields are
        /// redacted.
        /// </summary>
        private bool redactSensitiveDataForViewer;
        /// <summary>
        /// False from blankTheForm until loadPersonnelRecord has run every step for the new record.
        /// </summary>
        private bool recordIsComplete;
        private bool showingRequiredFieldsWarning;
        private bool editTrackingWired;
        private bool ready;
        private DevExpress.Xpo.XPCollection<tblClockingPatterns> CPs;
        private Control passwordEye;
        private Panel permissionAreaStrip;
        private Common_Code.ucRichTextEditor ucRichTextEditor1;

        // Built at run time.
        private GroupBox gbLeavingDetails;
        private Label lblLeavingDate;
        private Label lblReasonForLeaving;
        private ComboBox cmbReasonForLeaving;
        private Label lblRole;
        private ComboBox cmbRole;
        private CheckBox cbFlexibleHours;
        private MaskedTextBox txtFlexibleHoursFrom;
        private Label lblFlexibleHoursNote;
        /// <summary>
        /// These tabs and their fields stay null until BuildTaxAndNiTab and
        /// BuildTimesheetAnalysisTab create them.
        /// </summary>
        private TabPage tpTaxAndNi;
        private TabPage tpTimesheetAnalysis;
        private DateTimePicker dtpTimesheetWeek;
        private DataGridView dgvTimesheetAnalysis;
        private TextBox txtTaxCode;
        private ComboBox cmbTaxBasis;
        private ComboBox cmbStarterDeclaration;
        private ComboBox cmbNiCategory;
        private CheckBox cbDirector;
        private MaskedTextBox txtDirectorAppointedOn;
        private ComboBox cmbDirectorNiMethod;
        private ComboBox cmbStudentLoanPlan;
        private CheckBox cbPostgraduateLoan;
        private ComboBox cmbPensionStatus;
        private MaskedTextBox txtPensionStatusFrom;
        private ComboBox cmbPensionContributionMethod;
        private TextBox txtPensionEmployeePercent;
        private TextBox txtPensionEmployerPercent;
        private TextBox txtPensionEmployeeAmount;
        private TextBox txtPensionAdditionalAmount;
        private ComboBox cmbHolidayPaid;
        private ComboBox cmbHolidayEnhancement;
        private TextBox txtP45PreviousPay;
        private TextBox txtP45PreviousTax;
        private Label lblTaxAndNiReview;
        private Label lblTaxCodeMeaning;
        private Label lblPensionSchemeState;

        /// <summary>The panel ReusableInput put around a field, or the field itself when it has none.</summary>
        private static Control HostOf(Control field)
        {
            if (field == null) return null;
            // The single-child test means a field sitting on a shared panel returns itself; the
            // parent panel is returned only when it holds this field alone.
            return field.Parent is Panel && field.Parent.Controls.Count == 1 ? field.Parent : field;
        }

        private void checkPermissionsExists()
        {
            // Registers the entry for editing the permissions grid with the default "D", then one
            // entry per tab permission with that permission's own default and description.
            Common.checkPermissionsExists("dgvPermissions", "frmDirectoryPersonnel", "D", "A.3.1 - Personnel: edit permissions");
            foreach (TabPermission permission in PersonnelTabPermissions())
                Common.checkPermissionsExists(permission.Name, "frmDirectoryPersonnel", permission.DefaultValue, permission.Description);
        }

        private void setUserPermissions()
        {
            // Tab and field permissions are applied first. The permissions grid is then read-only,
            // and its copy and key buttons disabled, unless the user holds the dgvPermissions
            // permission.
            ApplyTabPermissions();
            ApplyGeneralFieldPermissions();
            bool canEditPermissions = Common.getUserPermissionValue("dgvPermissions", "frmDirectoryPersonnel");
            dgvPermissions.ReadOnly = !canEditPermissions;
            btnCopyPermissionsFrom.Enabled = canEditPermissions;
            btnKeyPermissions.Enabled = canEditPermissions;
            // The subject access pack right also governs anonymising, and both click handlers
            // check it again when clicked.
            btnInformationHeld.Enabled = PersonnelRoles.CurrentUserCanProduceSubjectAccessPack();
            btnAnonymizeFormerEmployee.Enabled = PersonnelRoles.CurrentUserCanProduceSubjectAccessPack();
        }

        // ---------------------------------------------------------------
        // Loading a record
        // ---------------------------------------------------------------
        private void blankTheForm()
        {
            // Held true while controls are cleared, so the change events raised by clearing don't
            // mark the blank form as edited. The finally block restores it even if a clear throws.
            isLoading = true;
            try
            {
                personnel = null;
                recordIsComplete = false;
                clearEntryControls(pnlBody);
                clearEntryControls(pnlHeader);
                clearEntryControls(pnlCreatedBy);
                txtTeamLeaderName.Tag = null;
                ucRichTextEditor1.richEditControl1.HtmlText = "";
                dgvPayHistory.DataSource = null;
                dtHoliday.Rows.Clear();
                dgvCP.DataSource = null;
                dgvDocuments.DataSource = null;
                dgvCommunications.DataSource = null;
                dgvIntComms.DataSource = null;
                dgvTraning.DataSource = null;
                gcGroups.DataSource = null;
                dtPermissions.Rows.Clear();
                // Emptying tabsLoaded and setting the timesheet id to -1 forces every lazily read
                // tab to read again. -1 can never match a loaded person, because
                // loadPersonnelRecord rejects ids of 0 or below.
                tabsLoaded.Clear();
                timesheetAnalysisLoadedForPersonnelId = -1;
            }
            finally
            {
                isLoading = false;
            }
            nothingIsEditedNow();
        }

        /// <summary>
        /// Fetches the record by id, blanks the form, fills each control inside an isLoading block
        /// and then reads the visible tab. Tracking and baselines are reset last, so the loaded
        /// values count as unedited.
        /// </summary>
        private void loadPersonnelRecord(string personnelId)
        {
            int id;
            // Non-numeric, zero and negative ids return silently. For example, "abc" or "0" leaves
            // the current record on show.
            if (!int.TryParse(personnelId, out id) || id <= 0) return;

            // The true argument asks XPO to read the row from the database rather than reuse an
            // object it already holds in the session.
            tblPersonnel found = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblPersonnel>(id, true);
            if (found == null)
            {
                MessageBox.Show("Personnel record " + personnelId + " was not found.");
                return;
            }

            // Blanking happens only after the record is found, so an unknown id leaves the current
            // person displayed behind the message.
            blankTheForm();
            personnel = found;
            recordToLoad = id;
            // Record navigation steps on from the person shown.
            if (searchPersonnel != null && !searchPersonnel.IsDisposed) searchPersonnel.personnel_ID = id.ToString();
            // A former employee's personal details are only shown to those allowed to see them.
            redactSensitiveDataForViewer = personnel.Leaver && !PersonnelRoles.CurrentUserCanSeeFormerEmployeeSensitiveData();

            // Everything filled from here until the finally block is treated as loading, not
            // editing.
            isLoading = true;
            try
            {
                txtPersonnelNo.Text = personnel.Personnel_ID.ToString();
                // Forenames and surname are joined with a space and trimmed, so a missing forename
                // gives the surname alone.
                txtName.Text = (personnel.Forenames + " " + personnel.Surname).Trim();
                txtClockNo.Text = personnel.Clock_No.ToString();
                cmbTitle.Text = personnel.Title;
                txtInitials.Text = personnel.Initials;
                txtForenames.Text = personnel.Forenames;
                txtSalutation.Text = personnel.Salutation;
                txtSurname.Text = personnel.Surname;
                cmbSex.Text = personnel.Sex;
                cmbMaritalStatus.Text = personnel.Marital_Status;
                // The date of birth and the block below are skipped when redacting. blankTheForm
                // has already cleared them, so no earlier person's values remain in those boxes.
                txtDOB.Text = redactSensitiveDataForViewer ? "" : DateText(personnel.DOB);
                txtStartingDateP.Text = DateText(personnel.Starting_Date_P);
                txtStartingDateT.Text = DateText(personnel.Starting_Date_T);
                txtLeavingDate.Text = DateText(personnel.Leaving_Date);
                txtSageNo.Text = personnel.Sage_ID;
                cbLeaver.Checked = personnel.Leaver;
                cbNonPersonnel.Checked = personnel.Non_Personnel_Account;
                ShowReasonForLeaving(personnel.Reason_For_Leaving);
                cbPotentialEmployee.Checked = personnel.Potential_Employee;
                cbExportToOutlook.Checked = personnel.Export_To_Outlook;
                if (!redactSensitiveDataForViewer)
                {
                    txtAddress1.Text = personnel.Address_1;
                    txtAddress2.Text = personnel.Address_2;
                    txtAddress3.Text = personnel.Address_3;
                    txtTownCity.Text = personnel.Town_City;
                    txtCounty.Text = personnel.County;
                    txtPostcode.Text = personnel.Postcode;
                    cmbCountry.Text = personnel.Country;
                    txtTelephoneHome.Text = personnel.Home_Tel_No;
                    txtTelephoneMobile.Text = personnel.Mobile_Tel_No;
                    txtTelephoneWork.Text = personnel.Work_Tel_No;
                    txtEmailPrivate.Text = personnel.Email_Private;
                    txtEmailWork.Text = personnel.Email_Work;
                    txtFaxDirect.Text = personnel.Direct_Fax_No;
                    txtBankAccountName.Text = personnel.Bank_Account_Name;
                    txtBankAccountNo.Text = personnel.Bank_Account_No;
                    txtBankSortCode.Text = personnel.Bank_Account_Sort_Code;
                    txtBankName.Text = personnel.Bank_Name;
                    txtBankAddress1.Text = personnel.Bank_Address_1;
                    txtBankAddress2.Text = personnel.Bank_Address_2;
                    txtBankAddress3.Text = personnel.Bank_Address_3;
                    txtBankTown.Text = personnel.Bank_Town;
                    txtBankCounty.Text = personnel.Bank_County;
                    txtBankPostcode.Text = personnel.Bank_Postcode;
                    cmbBankCountry.Text = personnel.Bank_Country;
                    txtBankTelephone.Text = personnel.Bank_Telephone;
                    txtNINo.Text = personnel.NI_No ?? "";
                    txtNOKName.Text = personnel.NOKName;
                    txtNOKRelationship.Text = personnel.NOKRelationship;
                    txtNOKTelephone.Text = personnel.NOKTelephone;
                }
                txtLogonName.Text = personnel.Logon_Name;
                cbBuying.Checked = personnel.Buying;
                cbEstimating.Checked = personnel.Estimating;
                cbAdminAccounts.Checked = personnel.Admin_Accounts;
                cbGoodsIn.Checked = personnel.Goods_In;
                cbInspecting.Checked = personnel.Inspecting;
                cbOutWorker.Checked = personnel.Out_Worker;
                cbProduction.Checked = personnel.Production;
                cbQuality.Checked = personnel.Quality;
                cbSalesRep.Checked = personnel.Sales_Rep;
                cbSending.Checked = personnel.Sending;
                cbTeamLeader.Checked = personnel.Team_Leader;
                cbDriver.Checked = personnel.Driver;
                pbPhotograph.SizeMode = PictureBoxSizeMode.Zoom;
                // A null or zero-length byte array shows no picture instead of being passed to
                // byteArrayToImage. The same applies to the signature below.
                pbPhotograph.Image = personnel.Photograph != null && personnel.Photograph.Length > 0 ? byteArrayToImage(personnel.Photograph) : null;
                pbFullSignature.SizeMode = PictureBoxSizeMode.Zoom;
                pbFullSignature.Image = personnel.SignaturePhoto != null && personnel.SignaturePhoto.Length > 0 ? byteArrayToImage(personnel.SignaturePhoto) : null;
                txtLicenceNo.Text = personnel.Driving_Licence_No;
                cmbLicenceType.Text = personnel.Driving_Licence_Type;
                txtStartDate.Text = DateText(personnel.Driving_Licence_Start_Date);
                // The work centre is selected only when it is set and the combo has its list
                // bound; otherwise the combo stays as cleared.
                if (personnel.Usual_Work_Centre != null && cmbUsualWorkCentre.DataSource != null) cmbUsualWorkCentre.SelectedValue = personnel.Usual_Work_Centre;
                cbUseUsualWorkCentre.Checked = personnel.Use_Usual_Work_Centre;
                txtHourlyPayRate.Text = personnel.Hourly_Pay_Rate;
                txtHourlyCostRate.Text = personnel.Hourly_Cost_Rate;
                txtHourlyChargeOutRate.Text = personnel.Hourly_Charge_Out_Rate;
                txtDepartment.Text = personnel.Department;
                cbJoinedPensionScheme.Checked = personnel.Joined_Pension_Scheme;
                cbPaidSickness.Checked = personnel.Paid_Sickness;
                txtNotes.Text = personnel.Notes;
                ucRichTextEditor1.richEditControl1.HtmlText = personnel.EmailSignature ?? "";
                cbSFDC.Checked = personnel.SFDC;
                cbTA.Checked = personnel.TA;
                cbManualTimesheet.Checked = personnel.Manual_Timesheet;
                cbBackFillSFDC.Checked = personnel.Back_Fill_SFDC;
                cbAssumedClockings.Checked = personnel.Assumed_Clockings;
                cbFlexibleHours.Checked = personnel.Flexible_Hours;
                // Flexible hours are shown as dd/MM/yyyy, and an unset date gives empty text.
                txtFlexibleHoursFrom.Text = personnel.Flexible_Hours_From.HasValue ? personnel.Flexible_Hours_From.Value.ToString("dd/MM/yyyy") : "";
                // A code of 0 means there is no default, so the combo is left unselected.
                if (cmbDefaultNonProductionCode.DataSource != null && personnel.Default_Non_Productive_Code != 0)
                    cmbDefaultNonProductionCode.SelectedValue = personnel.Default_Non_Productive_Code;
                ShowTeamLeader(personnel.Team_Leader_ID);
                txtRoundingInterval.Text = personnel.Rounded_Clocking_Interval.ToString();
                txtAECM.Text = personnel.Allowable_Early_Clock_Minutes.ToString();
                // The stored role is trimmed before it is selected. A role that is not among the
                // combo's items leaves nothing selected.
                cmbRole.SelectedItem = string.IsNullOrEmpty(personnel.Personnel_Role) ? string.Empty : personnel.Personnel_Role.Trim();
                txtUsername.Text = personnel.Logon_ID;
                txtPassword.Text = personnel.Logon_Password;
                cmbPSL.Text = personnel.Personnel_Security_Level.ToString();
                txtLockTimeout.Text = personnel.Lock_Timeout.ToString();
                txtEmailURL.Text = personnel.Webmail_URL;
                txtCreatedBy.Text = PersonName(personnel.Created_By);
                // DateTime.MinValue marks an unset audit time and shows as empty. Set times show
                // as date plus 24-hour time.
                txtCreatedOn.Text = personnel.Created_On == DateTime.MinValue ? "" : personnel.Created_On.ToString("dd/MM/yyyy HH:mm");
                txtModifiedBy.Text = PersonName(personnel.Modified_By);
                txtModifiedOn.Text = personnel.Modified_On == DateTime.MinValue ? "" : personnel.Modified_On.ToString("dd/MM/yyyy HH:mm");

                // Tax and NI values are loaded first and redacted afterwards when required, so
                // redaction works on the values just shown.
                LoadTaxAndNi();
                if (redactSensitiveDataForViewer) RedactTaxAndNi();
                // Passing false lets loadPayHistory reuse the bound collection when it already
                // belongs to this person and is not empty.
                loadPayHistory(personnel.Personnel_ID, false);
                loadHoliday();
                loadClockingPatternDetails();
                loadGroups();
                loadUserPermissions();
            }
            finally
            {
                isLoading = false;
            }

            // Cleared again after the fill, then only the visible tab is read. The other lazily
            // read tabs load when the user selects them.
            tabsLoaded.Clear();
            loadSelectedTab();
            // Edit tracking is wired and the signature remembered only after the fill, so the
            // loaded values become the baseline. changesMade is reset after that, and
            // recordIsComplete is set last.
            wireUpEditTracking();
            rememberTheSignatureAsRead();
            nothingIsEditedNow();
            changesMade = false;
            recordIsComplete = true;
            Text = "Directory - Personnel - " + txtName.Text;
        }

        private static string DateText(DateTime value)
        {
            // Dates on or before the start of 1900 count as unset and show as empty, including
            // DateTime.MinValue and the year-1 date written by anonymising. Other dates show as
            // dd/MM/yyyy.
            return value <= new DateTime(1900, 1, 1) ? "" : value.ToString("dd/MM/yyyy");
        }

        private static string PersonName(int personnelId)
        {
            // Ids of 0 or below give empty text without a lookup. Convert.ToString turns a null
            // name into empty text as well.
            if (personnelId <= 0) return "";
            return Convert.ToString(Common.getFormattedPersonnelName(personnelId));
        }

        private void ShowTeamLeader(int teamLeaderId)
        {
            // The Tag carries the chosen leader's id, or null for none, next to the shown name.
            // Passing 0 clears both, as btnClearTeamLeader_Click does.
            txtTeamLeaderName.Tag = teamLeaderId > 0 ? teamLeaderId : null;
            txtTeamLeaderName.Text = PersonName(teamLeaderId);
        }

        /// <summary>Tabs whose lists are only read when the tab is first shown for the record.</summary>
        private void loadSelectedTab()
        {
            if (personnel == null || tcPersonnel.SelectedTab == null) return;
            TabPage tab = tcPersonnel.SelectedTab;
            // This tab is tracked by person id rather than through tabsLoaded, because it also
            // depends on the chosen week, and the week picker reloads it directly.
            if (tab == tpTimesheetAnalysis)
            {
                if (timesheetAnalysisLoadedForPersonnelId != personnel.Personnel_ID) loadTimesheetAnalysis();
                return;
            }
            // Add returns false for a name already recorded, so each of these tabs reads at most
            // once per record until its name is removed again.
            if (!tabsLoaded.Add(tab.Name)) return;
            if (tab == tpTraining) loadTrainingRecords();
            else if (tab == tpInternalCommunications) loadTemplatedDocuments();
            else if (tab == tpCommunications) loadCommunicationHistory();
            else if (tab == tabPage2) loadInternalCommunicationHistory();
        }

        private void tcPersonnel_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadSelectedTab();
        }

        private void loadPayHistory(int personnelId, bool reload)
        {
            // The collection is rebuilt when forced, when it has no session or rows, when no
            // record is shown, when it belongs to another id, or when the grid is unbound.
            // Otherwise the existing one is rebound.
            if (reload || payHistory.Session == null || payHistory.Count == 0 || personnel == null || personnelId != personnel.Personnel_ID || dgvPayHistory.DataSource == null)
            {
                payHistory = new DevExpress.Xpo.XPCollection<tblPersonnelPayHistory>();
                payHistory.CriteriaString = "Personnel_ID = " + personnelId;
                // Sorting ascending by From_Date puts the newest row last, and
                // btnAddPayHistoryRow_Click copies from that row.
                payHistory.Sorting.Add(new DevExpress.Xpo.SortProperty("From_Date", DevExpress.Xpo.DB.SortingDirection.Ascending));
                payHistory.Load();
            }
            // The caller's isLoading value is saved and restored rather than cleared, because
            // loadPersonnelRecord calls this while it is already loading.
            bool wasLoading = isLoading;
            isLoading = true;
            // The CellValueChanged handler is detached while the grid rebinds, so values set by
            // binding don't reach it. Detaching before attaching also keeps it from being attached
            // twice.
            dgvPayHistory.CellValueChanged -= dgvPayHistory_CellValueChanged;
            dgvPayHistory.DataSource = payHistory;
            dgvPayHistory.CellValueChanged += dgvPayHistory_CellValueChanged;
            isLoading = wasLoading;
        }

        private void loadGroups()
        {
            // Reads the groups this person belongs to through the link table, ordered by name,
            // into a new table bound to gcGroups. It needs personnel to be set.
            DataTable groups = new DataTable();
            Common.fillDataTable(groups, "SELECT g.Group_ID, g.Group_Name, g.Group_Description FROM tblPersonnelGroups g INNER JOIN tblPersonnelGroups_Personnel gp ON gp.Group_ID = g.Group_ID WHERE gp.Personnel = @Personnel ORDER BY g.Group_Name",
                new SqlParameter("@Personnel", personnel.Personnel_ID));
            gcGroups.DataSource = groups;
        }

        // ---------------------------------------------------------------
        // Runtime-built groups and tabs
        // ---------------------------------------------------------------
        private GroupBox BasisGroup(string caption, int left, int top, int width, int height)
        {
            // The group caption is blue. BasisRow sets each caption black, because child controls
            // otherwise take the GroupBox's ForeColor.
            return new GroupBox
            {
                Text = caption,
                ForeColor = Color.FromArgb(0, 0, 192),
                Location = new Point(left, top),
                Size = new Size(width, height)
            };
        }

        /// <summary>Puts a caption and its field on one row of a basis group; the field is wrapped like the designer's fields.</summary>
        private void BasisRow(Control box, string caption, Control field, int row, int fieldWidth)
        {
            // Row 5, for example, sits at 24 + 5 × 29 = 169, with its caption at y 172 and the
            // field at x 181.
            int top = BasisFirstRowTop + row * BasisRowHeight;
            Label label = new Label
            {
                Text = caption,
                AutoSize = true,
                ForeColor = Color.Black,
                Location = new Point(BasisCaptionLeft, top + 3)
            };
            field.Location = new Point(BasisCaptionLeft + 170, top);
            field.Width = fieldWidth;
            box.Controls.Add(label);
            box.Controls.Add(field);
            // Wrapping comes after the caption and field are both on the group. HostOf can then
            // return the panel placed around the field.
            ReusableInput.Wrap(field, label);
        }

        private TextBox BasisText()
        {
            // Each borderless basis text box reports its edits through NoteBasisChange, the same
            // as the combos and the Director box.
            TextBox box = new TextBox { BorderStyle = BorderStyle.None };
            box.TextChanged += NoteBasisChange;
            return box;
        }

        private void BuildTaxAndNiTab()
        {
            // AutoScroll lets the fixed layout, which reaches x 860 and y 482, scroll when the tab
            // is smaller than that.
            tpTaxAndNi = new TabPage { Name = "tpTaxAndNi", Text = "Tax & NI", UseVisualStyleBackColor = true, AutoScroll = true };

            GroupBox tax = BasisGroup("Tax", 6, 6, 420, 220);
            txtTaxCode = BasisText();
            // The tax code is normalised when the box loses focus, not on every keystroke.
            txtTaxCode.Leave += (s, e) => NormaliseTaxCode();
            BasisRow(tax, "Tax Code", txtTaxCode, 0, 120);
            // The meaning label takes the place of row 1, so Tax Basis starts at row 2.
            lblTaxCodeMeaning = new Label { AutoSize = false, Location = new Point(BasisCaptionLeft, BasisFirstRowTop + BasisRowHeight), Size = new Size(395, 30) };
            tax.Controls.Add(lblTaxCodeMeaning);
            cmbTaxBasis = BasisCombo(PayrollBasis.TaxBasis.Options);
            BasisRow(tax, "Tax Basis", cmbTaxBasis, 2, 205);
            cmbStarterDeclaration = BasisCombo(PayrollBasis.StarterDeclaration.Options);
            BasisRow(tax, "Starter Declaration", cmbStarterDeclaration, 3, 205);
            txtP45PreviousPay = BasisText();
            BasisRow(tax, "P45 Previous Pay", txtP45PreviousPay, 4, 120);
            txtP45PreviousTax = BasisText();
            BasisRow(tax, "P45 Previous Tax", txtP45PreviousTax, 5, 120);

            GroupBox ni = BasisGroup("National Insurance", 6, 232, 420, 150);
            cmbNiCategory = BasisCombo(PayrollBasis.NiCategory.Options);
            BasisRow(ni, "NI Category", cmbNiCategory, 0, 205);
            // The Director box sits where the row 1 caption would go. It feeds both change
            // tracking and ApplyDirectorFieldState, which sets up the two director rows under it.
            cbDirector = new CheckBox { Text = "Director", AutoSize = true, ForeColor = Color.Black, Location = new Point(BasisCaptionLeft, BasisFirstRowTop + BasisRowHeight + 3) };
            cbDirector.CheckedChanged += NoteBasisChange;
            cbDirector.CheckedChanged += (s, e) => ApplyDirectorFieldState();
            ni.Controls.Add(cbDirector);
            txtDirectorAppointedOn = BasisDate();
            BasisRow(ni, "Director Appointed On", txtDirectorAppointedOn, 2, 120);
            cmbDirectorNiMethod = BasisCombo(PayrollBasis.DirectorNiMethod.Options);
            BasisRow(ni, "Director NI Method", cmbDirectorNiMethod, 3, 205);

            GroupBox loan = BasisGroup("Student Loan", 6, 388, 420, 90);
            BuildStudentLoanGroup(loan);

            // Pension and Holiday Pay form a second column at x 440. The scheme state label takes
            // row 0, so Pension Status starts at row 1.
            GroupBox pension = BasisGroup("Pension", 440, 6, 420, 260);
            lblPensionSchemeState = new Label { AutoSize = false, Location = new Point(BasisCaptionLeft, BasisFirstRowTop), Size = new Size(395, 26) };
            pension.Controls.Add(lblPensionSchemeState);
            cmbPensionStatus = BasisCombo(PayrollBasis.PensionStatus.Options);
            BasisRow(pension, "Pension Status", cmbPensionStatus, 1, 205);
            txtPensionStatusFrom = BasisDate();
            BasisRow(pension, "Status From", txtPensionStatusFrom, 2, 120);
            cmbPensionContributionMethod = BasisCombo(PayrollBasis.PensionContributionMethod.Options);
            BasisRow(pension, "Contribution Method", cmbPensionContributionMethod, 3, 205);
            txtPensionEmployeePercent = BasisText();
            BasisRow(pension, "Employee %", txtPensionEmployeePercent, 4, 80);
            txtPensionEmployerPercent = BasisText();
            BasisRow(pension, "Employer %", txtPensionEmployerPercent, 5, 80);
            txtPensionEmployeeAmount = BasisText();
            BasisRow(pension, "Employee Amount", txtPensionEmployeeAmount, 6, 80);
            txtPensionAdditionalAmount = BasisText();
            BasisRow(pension, "Additional Amount", txtPensionAdditionalAmount, 7, 80);

            GroupBox holiday = BasisGroup("Holiday Pay", 440, 272, 420, 90);
            cmbHolidayPaid = BasisCombo(PayrollBasis.HolidayPaid.Options);
            BasisRow(holiday, "Holiday Paid", cmbHolidayPaid, 0, 205);
            cmbHolidayEnhancement = BasisCombo(PayrollBasis.HolidayEnhancement.Options);
            BasisRow(holiday, "Holiday Enhancement", cmbHolidayEnhancement, 1, 205);

            // The review label sits under the second column and is added straight to the tab
            // rather than to a group.
            lblTaxAndNiReview = new Label { AutoSize = false, Location = new Point(440, 372), Size = new Size(420, 110) };

            tpTaxAndNi.Controls.AddRange(new Control[] { tax, ni, loan, pension, holiday, lblTaxAndNiReview });
            tcPersonnel.TabPages.Add(tpTaxAndNi);
            // Run once after building so the director fields match the unchecked box before any
            // record is loaded.
            ApplyDirectorFieldState();
        }

        private void BuildTimesheetAnalysisTab()
        {
            tpTimesheetAnalysis = new TabPage { Name = "tpTimesheetAnalysis", Text = "Timesheet Analysis", UseVisualStyleBackColor = true };
            Panel top = new Panel { Dock = DockStyle.Top, Height = 36 };
            Label caption = new Label { Text = "Week starting", AutoSize = true, Location = new Point(8, 10) };
            dtpTimesheetWeek = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(95, 6), Width = 110 };
            DateTime today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so this gives the Sunday of the previous week. On a
            // Wednesday (3), for example, it steps back 3 + 7 = 10 days.
            dtpTimesheetWeek.Value = today.AddDays(-(int)today.DayOfWeek - 7);
            // A new week reloads at once for the shown record, since loadSelectedTab only compares
            // the person id.
            dtpTimesheetWeek.ValueChanged += (s, e) => { if (personnel != null) loadTimesheetAnalysis(); };
            top.Controls.Add(caption);
            top.Controls.Add(dtpTimesheetWeek);
            dgvTimesheetAnalysis = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 5 };
            // The grid is added before the top panel. Docking lays out the later-added Top panel
            // first, so the Fill grid takes the space left under it.
            tpTimesheetAnalysis.Controls.Add(dgvTimesheetAnalysis);
            tpTimesheetAnalysis.Controls.Add(top);
            tcPersonnel.TabPages.Add(tpTimesheetAnalysis);
        }

        /// <summary>This person's rows of the week's timesheet analysis.</summary>
        private void loadTimesheetAnalysis()
        {
            // The id is recorded before the build, so reselecting the tab does not retry a failed
            // build for the same person. Changing the week still reloads.
            timesheetAnalysisLoadedForPersonnelId = personnel.Personnel_ID;
            DateTime start = dtpTimesheetWeek.Value.Date;
            try
            {
                // Builds the seven days from start to start + 6 for everyone, then keeps only this
                // person's rows.
                TimesheetAnalysisWeek.Result result = TimesheetAnalysisWeek.Build(start, start.AddDays(6), new TimesheetAnalysisWeek.Options());
                // Clone copies the columns without rows, so each imported row lands in a table
                // with the same schema.
                DataTable rows = result.Rows.Clone();
                foreach (DataRow row in result.Rows.Select("Personnel_ID = " + personnel.Personnel_ID)) rows.ImportRow(row);
                dgvTimesheetAnalysis.DataSource = rows;
            }
            catch (Exception ex)
            {
                // A failed build shows the exception message and leaves the grid as it was.
                MessageBox.Show("Could not build the timesheet analysis." + Environment.NewLine + ex.Message);
            }
        }

        private void BuildDocumentsContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Open", null, (s, e) =>
            {
                // Open reuses the double-click handler with column 0 and the current row's index,
                // because that handler reads only the row.
                if (dgvDocuments.CurrentRow != null) dgvDocuments_CellDoubleClick(dgvDocuments, new DataGridViewCellEventArgs(0, dgvDocuments.CurrentRow.Index));
            });
            menu.Items.Add("Create Document...", null, btnCreateDocument_Click);
            dgvDocuments.ContextMenuStrip = menu;
        }

        // ---------------------------------------------------------------
        // Designer-wired handlers
        // ---------------------------------------------------------------

        /// <summary>Saves pending changes; false when the record has no id to hang anything on.</summary>
        private bool RecordSaved()
        {
            if (personnel == null) return false;
            // Success is judged by changesMade being false after the save, so every caller stops
            // when the save leaves it set.
            if (changesMade) savePersonnelRecord();
            return !changesMade;
        }

        private void btnAddCommunication_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            frmMultiLineTextPopup note = new frmMultiLineTextPopup(false);
            note.Text = "Add Communication";
            // A cancelled dialog or blank text adds nothing.
            if (note.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(note.textBox1.Text)) return;
            string text = note.textBox1.Text.Trim();
            // The subject is the first line of the trimmed text. For example, "Rang about
            // rota\nWill call back" gives the subject "Rang about rota" and keeps the whole text
            // as content.
            Communications communication = new Communications
            {
                type = "Note",
                sendingObjectType = "Personnel",
                sendingObjectID = personnel.Personnel_ID,
                subject = text.Split('\n')[0].Trim(),
                content = text
            };
            communication.createCommunication();
            Communications.refrshCommunicationsInDatatable("");
            // Both communications tabs are dropped from tabsLoaded. The one on show rereads now,
            // and the other rereads when it is next selected.
            tabsLoaded.Remove(tpCommunications.Name);
            tabsLoaded.Remove(tabPage2.Name);
            loadSelectedTab();
        }

        private void btnCreateDocument_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            using (frmComDocuments documents = new frmComDocuments(personnel.Personnel_ID, CCPTypes.Personnel))
            {
                documents.ShowDialog();
            }
            // The documents list is reread after the dialog closes, whether or not a document was
            // made.
            loadTemplatedDocuments();
        }

        private void dgvDocuments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvDocuments.Rows.Count) return;
            object id = dgvDocuments.Rows[e.RowIndex].Cells["Document_ID"].Value;
            // Rows with no Document_ID value are ignored, and so are header clicks, which arrive
            // with row index -1.
            if (id == null || id == DBNull.Value) return;
            frmMail.CommonDocumentOperations.OpenComDocument(Convert.ToInt32(id), DevExpress.Xpo.Session.DefaultSession);
        }

        private void dgvDocuments_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in the description column are written back, straight to tblComDocuments
            // by Document_ID. A null cell value is written as empty text.
            if (e.RowIndex < 0 || dgvDocuments.Columns[e.ColumnIndex] != dataGridViewTextBoxColumn24) return;
            object id = dgvDocuments.Rows[e.RowIndex].Cells["Document_ID"].Value;
            if (id == null || id == DBNull.Value) return;
            Common.executeNonQuery("UPDATE tblComDocuments SET Description = @Description WHERE Document_ID = @Document_ID",
                new SqlParameter[] { new SqlParameter("@Description", Convert.ToString(dgvDocuments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)), new SqlParameter("@Document_ID", Convert.ToInt32(id)) });
        }

        private void btnAddHolidayRow_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // The new year is one past the highest year listed, but never earlier than this year.
            // Rows for this year and next give the year after next, and an empty list gives this
            // year.
            int year = DateTime.Today.Year;
            foreach (DataRow row in dtHoliday.Rows)
            {
                int rowYear = ParsedYear(Convert.ToString(row["Year"]));
                if (rowYear >= year) year = rowYear + 1;
            }
            tblPersonnelHoliday holiday = new tblPersonnelHoliday { Personnel_ID = personnel.Personnel_ID, Year = year.ToString(), Notes = "" };
            holiday.Save();
            loadHoliday();
            persistHolidayChain();
        }

        private void btnCreateHoliday_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // Opens a new annual holiday entry. If it is saved, OpenDateKeeperEntry flags it in
            // Hol_Abs_Sick_Record and makes this person its owner.
            OpenDateKeeperEntry("NEW", "Holiday - Annual", "Hol_Abs_Sick_Record");
            loadHoliday();
            persistHolidayChain();
        }

        /// <summary>Opens a DateKeeper entry owned by this person; a new one is flagged with the given column (holiday or training record).</summary>
        private void OpenDateKeeperEntry(string eventId, string type, string flagColumn)
        {
            using (frmEntryDetails entry = new frmEntryDetails(eventId, type, DateTime.Today))
            {
                entry.ShowDialog();
                int saved;
                // Only new entries are updated, and only when the dialog reports a positive
                // numeric eventID. An existing entry opened by its id is left unflagged.
                if (eventId == "NEW" && int.TryParse(entry.eventID, out saved) && saved > 0)
                {
                    // flagColumn goes into the SQL text as a column name, so callers pass one of
                    // their own fixed column names.
                    Common.executeNonQuery("UPDATE tblDateKeeperEvents SET " + flagColumn + " = 1, Owner_ID = @Owner WHERE Event_ID = @Event_ID",
                        new SqlParameter[] { new SqlParameter("@Owner", personnel.Personnel_ID), new SqlParameter("@Event_ID", saved) });
                }
            }
        }

        private void btnAddPayHistoryRow_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // The new row starts today. When no earlier row exists, it starts with default pay
            // values.
            tblPersonnelPayHistory row = new tblPersonnelPayHistory { Personnel_ID = personnel.Personnel_ID, From_Date = DateTime.Today };
            // As with a row added in the grid, the new row starts from the one before it.
            tblPersonnelPayHistory last = payHistory.Count > 0 ? payHistory[payHistory.Count - 1] : null;
            if (last != null)
            {
                row.Amount = last.Amount;
                row.Per = last.Per;
                row.Contracted_Hrs = last.Contracted_Hrs;
                row.Payroll_Frequency = last.Payroll_Frequency;
                row.OT_1_Multipier = last.OT_1_Multipier;
                row.OT_2_Multipier = last.OT_2_Multipier;
                row.Job_Description = last.Job_Description;
                row.Department = last.Department;
            }
            // The row is saved first and then the collection is reloaded with reload set, so the
            // new row appears in From_Date order.
            row.Save();
            loadPayHistory(personnel.Personnel_ID, true);
        }

        private void dgvPayHistory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvPayHistory.Rows.Count) return;
            tblPersonnelPayHistory row = dgvPayHistory.Rows[e.RowIndex].DataBoundItem as tblPersonnelPayHistory;
            if (row == null) return;
            // A row added in the grid has no Personnel_ID yet, so it is tied to the shown person
            // before the save.
            if (row.Personnel_ID == 0 && personnel != null) row.Personnel_ID = personnel.Personnel_ID;
            // Each finished cell edit saves its row straight away, apart from the form's own Save.
            row.Save();
        }

        private void dgvPayHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the UpdateRate column act.
            if (e.RowIndex < 0 || e.ColumnIndex != UpdateRate.Index) return;
            tblPersonnelPayHistory row = dgvPayHistory.Rows[e.RowIndex].DataBoundItem as tblPersonnelPayHistory;
            // Hourly rows and rows with 0 contracted hours use Amount as it stands. Otherwise the
            // annual figure is spread over 52 weeks of contracted hours, so 26,000 a year on 40
            // hours gives 26000 / 52 / 40 = 12.50.
            if (row == null) return;
            // The chosen pay row becomes the record's current rate, job and department.
            txtHourlyPayRate.Text = row.Per == "/Hour" || row.Contracted_Hrs == 0
                ? row.Amount.ToString("0.00")
                : (row.Annual_Salary_Calc / 52 / row.Contracted_Hrs).ToString("0.00");
            if (!string.IsNullOrEmpty(row.Department)) txtDepartment.Text = row.Department;
            // Nothing is saved here. The record is marked as changed so the next save writes the
            // new rate.
            changesMade = true;
        }

        private void dgvPayHistory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || dgvPayHistory.CurrentRow == null) return;
            tblPersonnelPayHistory row = dgvPayHistory.CurrentRow.DataBoundItem as tblPersonnelPayHistory;
            if (row == null) return;
            if (MessageBox.Show("Delete this pay history row?", "Pay History", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // After the delete the collection is reloaded. Marking the key handled stops the grid
            // from also acting on the same Delete press.
            row.Delete();
            loadPayHistory(personnel.Personnel_ID, true);
            e.Handled = true;
        }

        private void btnAddToGroup_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            using (frmDirectory.frmPersonnelGroups groups = new frmDirectory.frmPersonnelGroups(true))
            {
                groups.ShowDialog();
                // Closing the dialog without picking a group changes nothing.
                if (!groups.GroupSelected) return;
                // The link is inserted only when none exists, so adding a person to the same group
                // twice keeps a single row.
                object already = Common.executeScalar("SELECT COUNT(*) FROM tblPersonnelGroups_Personnel WHERE Personnel = @Personnel AND Group_ID = @Group",
                    new SqlParameter("@Personnel", personnel.Personnel_ID), new SqlParameter("@Group", groups.SelectedGroupID));
                if (Convert.ToInt32(already) == 0)
                {
                    Common.executeNonQuery("INSERT INTO tblPersonnelGroups_Personnel (Personnel, Group_ID) VALUES (@Personnel, @Group)",
                        new SqlParameter[] { new SqlParameter("@Personnel", personnel.Personnel_ID), new SqlParameter("@Group", groups.SelectedGroupID) });
                }
            }
            loadGroups();
        }

        private void btnManageGroups_Click(object sender, EventArgs e)
        {
            using (frmDirectory.frmPersonnelGroups groups = new frmDirectory.frmPersonnelGroups(false))
            {
                groups.ShowDialog();
            }
            // No save is needed to manage groups. The list is reloaded only when a record is
            // shown, so renamed or removed groups are reflected.
            if (personnel != null) loadGroups();
        }

        private void btnAddTraining_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // A saved training entry is flagged in the Training column and owned by this person.
            OpenDateKeeperEntry("NEW", "Training", "Training");
            loadTrainingRecords();
        }

        private void dgvTraning_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvTraning.Rows.Count) return;
            object id = dgvTraning.Rows[e.RowIndex].Cells["TrEventID"].Value;
            if (id == null || id == DBNull.Value) return;
            // Opens the existing entry by its event id. The flag column is not used here, since
            // OpenDateKeeperEntry flags only "NEW" entries.
            OpenDateKeeperEntry(Convert.ToString(id), "", "Training");
            loadTrainingRecords();
        }

        private void dgvTraning_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The cell double-click opens the record; a double-click on the content raises both.
        }

        private void btnInformationHeld_Click(object sender, EventArgs e)
        {
            // The right is checked again when the button is clicked, not just through the button's
            // Enabled state.
            if (!PersonnelRoles.CurrentUserCanProduceSubjectAccessPack())
            {
                MessageBox.Show("You do not have permission to produce a subject access pack.");
                return;
            }
            // Pending edits are saved before the folder is chosen and the pack is written.
            if (!RecordSaved()) return;
            using (FolderBrowserDialog folder = new FolderBrowserDialog { Description = "Where should the pack be written?" })
            {
                if (folder.ShowDialog() != DialogResult.OK) return;
                try
                {
                    PersonalDataExport.Write(personnel.Personnel_ID, folder.SelectedPath);
                    MessageBox.Show("The information held on " + txtName.Text + " has been written to " + folder.SelectedPath + ".");
                }
                catch (Exception ex)
                {
                    // A failed export shows its message, titled Information Held, and leaves the
                    // form as it was.
                    MessageBox.Show(ex.Message, "Information Held");
                }
            }
        }

        private void btnAnonymizeFormerEmployee_Click(object sender, EventArgs e)
        {
            if (!PersonnelRoles.CurrentUserCanProduceSubjectAccessPack())
            {
                MessageBox.Show("You do not have permission to anonymise a former employee.");
                return;
            }
            if (!RecordSaved()) return;
            // Checked against the saved record, so ticking Leaver is saved before this test runs.
            if (!personnel.Leaver)
            {
                MessageBox.Show("Only a former employee (Leaver) can be anonymised.");
                return;
            }
            if (MessageBox.Show("Remove the personal details of " + txtName.Text + "? This cannot be undone.", "Anonymise", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            // The name becomes "Former Employee <id>". Id 42, for example, gives forenames
            // "Former" and surname "Employee 42", so anonymised records can still be told apart.
            personnel.Forenames = "Former";
            personnel.Surname = "Employee " + personnel.Personnel_ID;
            personnel.Initials = personnel.Salutation = personnel.Title = "";
            personnel.Address_1 = personnel.Address_2 = personnel.Address_3 = personnel.Town_City = personnel.County = personnel.Postcode = "";
            personnel.Home_Tel_No = personnel.Mobile_Tel_No = personnel.Work_Tel_No = personnel.Direct_Fax_No = "";
            personnel.Email_Private = personnel.Email_Work = "";
            personnel.NI_No = personnel.NOKName = personnel.NOKRelationship = personnel.NOKTelephone = "";
            personnel.Bank_Account_Name = personnel.Bank_Account_No = personnel.Bank_Account_Sort_Code = "";
            personnel.Driving_Licence_No = "";
            // The year-1 birth date counts as unset and shows as empty through DateText.
            personnel.DOB = new DateTime(1, 1, 1);
            personnel.Photograph = null;
            personnel.SignaturePhoto = null;
            personnel.Modified_By = Convert.ToInt32(frmShell.User_ID);
            personnel.Modified_On = DateTime.Now;
            personnel.Save();
            // The log row records the username and time, and is written only after the record
            // itself is saved.
            Common.executeNonQuery("INSERT INTO tblPersonnelAnonymizationLog (Personnel_ID, Anonymized_By, Anonymized_On) VALUES (@Personnel_ID, @By, @On)",
                new SqlParameter[] { new SqlParameter("@Personnel_ID", personnel.Personnel_ID), new SqlParameter("@By", frmShell.Username ?? ""), new SqlParameter("@On", DateTime.Now) });
            // Reloading from the database shows the cleared values and resets the form's tracking.
            loadPersonnelRecord(personnel.Personnel_ID.ToString());
        }

        private void btnKeyPermissions_Click(object sender, EventArgs e)
        {
            // The permissions are set on the Security tab.
            if (tcPersonnel.TabPages.Contains(tpSecurity)) tcPersonnel.SelectedTab = tpSecurity;
        }

        private void btnPrintClockCard_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // The selection formula limits the clock card report to this person's Personnel_ID.
            frmReportViewer report = new frmReportViewer("\\CrystalReportClockCard.rpt", "{tblPersonnel.Personnel_ID} = " + personnel.Personnel_ID, "");
            // The report opens non-modally inside the same MDI parent as this form.
            report.MdiParent = MdiParent;
            report.Show();
        }

        private void btnLookupTeamLeader_Click(object sender, EventArgs e)
        {
            // typeFilter narrows the search to team leaders.
            using (frmSearchPersonnel search = new frmSearchPersonnel(false, false) { typeFilter = " AND Team_Leader = 1" })
            {
                search.ShowDialog();
                int id;
                // Closing the search without a positive id leaves the current leader unchanged.
                if (!int.TryParse(search.personnel_ID, out id) || id <= 0) return;
                ShowTeamLeader(id);
                // The leader is saved with the rest of the record, not straight away.
                changesMade = true;
            }
        }

        private void btnClearTeamLeader_Click(object sender, EventArgs e)
        {
            ShowTeamLeader(0);
            changesMade = true;
        }

        private void btnClearClockingPattern_Click(object sender, EventArgs e)
        {
            if (personnel == null) return;
            // The clocking pattern is cleared and saved on the record at once, outside the
            // changesMade tracking.
            personnel.Current_Clocking_Code = "";
            personnel.Save();
            loadClockingPatternDetails();
        }

        private void btnSetNonProductiveOptions_Click(object sender, EventArgs e)
        {
            if (!RecordSaved()) return;
            // Saved first, so the options dialog always opens for a stored Personnel_ID.
            using (frmDirectory.frmPersonnelNonProductiveOptions options = new frmDirectory.frmPersonnelNonProductiveOptions(personnel.Personnel_ID))
            {
                options.ShowDialog();
            }
        }

        private void cmbDefaultNonProductionCode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Selections made while a record is loading are not counted as edits.
            if (!isLoading) changesMade = true;
        }

        private void cmbUsualWorkCentre_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoading) changesMade = true;
        }

        private void txtLogonName_Leave(object sender, EventArgs e)
        {
            // A blank name, or a form with no record, is not checked.
            if (personnel == null || string.IsNullOrWhiteSpace(txtLogonName.Text)) return;
            // Counts other records that use the trimmed name. A match only shows a warning and
            // leaves the typed text in place.
            object others = Common.executeScalar("SELECT COUNT(*) FROM tblPersonnel WHERE Logon_Name = @Name AND Personnel_ID <> @ID",
                new SqlParameter("@Name", txtLogonName.Text.Trim()), new SqlParameter("@ID", personnel.Personnel_ID));
            if (Convert.ToInt32(others) > 0)
                MessageBox.Show("Another personnel record already uses the logon name \"" + txtLogonName.Text.Trim() + "\".");
        }

        private void pnlCreatedBy_Paint(object sender, PaintEventArgs e)
        {
            using (Pen rule = new Pen(ModernTheme.FieldEdge))
            {
                // The default 1-pixel pen draws a rule along the top edge of the created/modified
                // panel.
                e.Graphics.DrawLine(rule, 0, 0, pnlCreatedBy.Width, 0);
            }
        }
    }
}

/*
 * Sets up the personnel directory form: the constructor builds and wraps the input controls, adds
 * the leaving details group and role field, defines the columns of the in-memory tables, and fills
 * the fixed lookup lists. On load it checks permissions, then either loads the record held in
 * recordToLoad or shows the personnel search dialog, which can also start a new record. Tab
 * permissions remove tab pages the user is not granted, and one extra permission hides the
 * sensitive General fields. Layout helpers size the window to the visible content of the selected
 * tab, capped to the screen or MDI client area, and centre it. The build steps depend on order,
 * because the role field is placed under a checkbox that the leaving group moves, and the split
 * between the two groups measures the role field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NORNEREN.CommonCode;
using Database_Objects;
using NORNEREN.Components;
using Xpo = DevExpress.Xpo;

namespace NORNEREN
{
    public partial class frmDirectoryPersonnel : Form
    {

        private readonly HashSet<Control> followedControls = new HashSet<Control>();
        private readonly HashSet<Control> editedControls = new HashSet<Control>();

        /// <summary>
        /// Gives the form the height its content needs, on any screen.
        /// </summary>
        private void LetTheWindowFitTheContent()
        {
            // MaximumSize is only a ceiling, but a maximum already
            // written on the form stops the minimum being raised
            // over it.
            MaximumSize = Size.Empty;

            // The bounds are written in client area, so the
            // non-client chrome is added on rather than forgotten.
            Size full = SizeFromClientSize(ClientSize);
            // The minimum is capped to the primary screen's working area. For example, a full size
            // of 1200x900 on a 1366x728 working area gives a minimum of 1200x728, and the tab
            // pages' AutoScroll reaches the rest.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            MinimumSize = new Size(
                Math.Min(full.Width, area.Width),
                Math.Min(full.Height, area.Height));

            // A tab page scrolls within itself, so whatever is on
            // it that still does not fit can be reached rather than
            // lost off the bottom.
            foreach (TabPage page in tcPersonnel.TabPages) page.AutoScroll = true;
        }

        /// <summary>
        /// Each table starts empty. The constructor adds fixed columns to the permissions, unused
        /// permissions, non-production, communications, holiday, day and custom field tables.
        /// </summary>
        private System.Data.DataTable dtPermissions = new System.Data.DataTable();
        private System.Data.DataTable dtUnusedPermissions = new System.Data.DataTable();
        private System.Data.DataTable dtComms = new System.Data.DataTable();
        private System.Data.DataTable dtCommsInt = new System.Data.DataTable();
        private System.Data.DataTable dtIntComms = new System.Data.DataTable();
        private System.Data.DataTable dtHoliday = new System.Data.DataTable();
        private System.Data.DataTable dtDays = new System.Data.DataTable();
        private System.Data.DataTable dtDiscipline = new System.Data.DataTable();
        private System.Data.DataTable dtNPCodes = new System.Data.DataTable();
        private System.Data.DataTable dtTraining = new System.Data.DataTable();
        private System.Data.DataTable dtAbsenceRecords = new System.Data.DataTable();
        private DevExpress.Xpo.XPCollection<Database_Objects.tblPersonnelPayHistory> payHistory = new DevExpress.Xpo.XPCollection<Database_Objects.tblPersonnelPayHistory>();
        private System.Data.DataTable combiWorkCentres = new System.Data.DataTable();
        private int timesheetAnalysisLoadedForPersonnelId = -1;

        private string selectedPermissionArea = "All";

        private Dictionary<int, string> rolePermissionValues = new Dictionary<int, string>();
        private readonly Dictionary<int, string> permissionDefaults = new Dictionary<int, string>();
        private string permissionRoleName = string.Empty;
        private System.Data.DataTable dtCustomFields = new System.Data.DataTable();

        /// <summary>
        /// The comparer ignores case, so tab names that differ only in case count as one entry.
        /// </summary>
        private readonly HashSet<string> tabsLoaded =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public frmDirectoryPersonnel()
        {
            // InitializeComponent must run first, because every later step reads or moves designer
            // controls.
            InitializeComponent();
            Common_Code.YearChooser.Fill(cmbAbsenceYear, null, Common_Code.YearChooser.DefaultYearsBack, Common_Code.YearChooser.DefaultYearsForward);
            LetTheWindowFitTheContent();
            ModernTheme.Apply(this);
            ReusableInput.WrapAll(tcPersonnel);

            // Each security input is wrapped in a host panel with its caption.
            // SpaceOutSecurityHeader later positions these hosts through HostOf, so the wrapping
            // must come before it.
            ReusableInput.Wrap(txtUsername, label70);
            Panel passwordHost = ReusableInput.Wrap(txtPassword, label71);
            passwordEye = ReusableInput.AddPasswordEye(passwordHost, txtPassword);
            // The checkbox is hidden, but its Enabled state still drives the eye. Code that
            // enables or disables the checkbox therefore shows or hides the eye through
            // UpdatePasswordEyeVisibility.
            cbShowPassword.Visible = false;
            cbShowPassword.EnabledChanged += (s, e) => UpdatePasswordEyeVisibility();
            UpdatePasswordEyeVisibility();
            ReusableInput.Wrap(txtLockTimeout, label79);
            ReusableInput.Wrap(txtLogonName, label67);
            ReusableInput.Wrap(cmbPSL, label66);

            // The name box keeps its own background, host included.
            Color nameBackColor = txtName.BackColor;
            Panel nameHost = ReusableInput.Wrap(txtName, lblName, false);
            txtName.BackColor = nameBackColor;
            if (nameHost != null) nameHost.BackColor = nameBackColor;

            ReusableInput.Wrap(txtCreatedBy, lblCreatedBy, false);
            ReusableInput.Wrap(txtCreatedOn, label63, false);
            ReusableInput.Wrap(txtModifiedBy, label68, false);
            ReusableInput.Wrap(txtModifiedOn, label64, false);

            // The order matters. BuildLeavingDetailsGroup moves cbExportToOutlook up,
            // BuildRoleField places the role field under its new position, and
            // PlaceLeavingDetailsGroup then measures the General group with the role field
            // included.
            BuildLeavingDetailsGroup();
            BuildRoleField();
            PlaceLeavingDetailsGroup();
            BuildDocumentsContextMenu();
            BuildTimesheetAnalysisTab();
            BuildTaxAndNiTab();
            BuildFlexibleHoursGroup();
            SpaceOutSecurityHeader();
            SpaceOutRecordFooter();
            ModernTheme.RoundBorder(panel1, 8);
            // Manual start position lets the Left and Top set by CentreInParent in OnLoad take
            // effect.
            StartPosition = FormStartPosition.Manual;

            ucRichTextEditor1 = new Common_Code.ucRichTextEditor
            {
                Dock = DockStyle.Fill,
                ForeColor = SystemColors.ActiveCaptionText,
                Location = new Point(3, 16),
                Margin = new Padding(4, 5, 4, 5),
                Name = "ucRichTextEditor1",
                Size = new Size(537, 524),
                TabIndex = 6
            };
            // The editor is created in code and hosted in the signature group. Its textChanged
            // event goes to signatureChanged.
            gbEmailSignature.Controls.Add(ucRichTextEditor1);
            ucRichTextEditor1.textChanged += signatureChanged;

            // With auto-generation off, only the columns defined on each grid appear, even when
            // the bound table has more columns.
            dgvCP.AutoGenerateColumns = false;
            dgvTraning.AutoGenerateColumns = false;
            dgvAbsence.AutoGenerateColumns = false;
            dgvDiscipline.AutoGenerateColumns = false;

            // These columns are added without a type, so they hold strings.
            foreach (string column in new[] { "Permission_ID", "Object_Name", "Description", "Value", "Area", "Default", "InForce" })
                dtPermissions.Columns.Add(column);
            foreach (string column in new[] { "Permission_ID", "Object_Name", "Description", "Value" })
                dtUnusedPermissions.Columns.Add(column);
            foreach (string column in new[] { "Routing_ID", "Code", "Description" })
                dtNPCodes.Columns.Add(column);

            // The three communications tables share one layout; the
            // internal one also names the personnel it relates to.
            foreach (DataTable comms in new[] { dtComms, dtCommsInt, dtIntComms })
            {
                comms.Columns.Add("Communication_ID", typeof(int));
                comms.Columns.Add("Sending_Object_Type", typeof(string));
                comms.Columns.Add("Sending_Object_ID", typeof(int));
                comms.Columns.Add("Related_Company", typeof(string));
                comms.Columns.Add("Related_Contact", typeof(string));
                if (comms == dtCommsInt) comms.Columns.Add("Related_Personnel", typeof(string));
                comms.Columns.Add("Communication_Subject", typeof(string));
                comms.Columns.Add("Communication_Content", typeof(string));
                comms.Columns.Add("Communication_Type", typeof(string));
                comms.Columns.Add("Date_Added", typeof(DateTime));
                comms.Columns.Add("Communication_Had_Attachment", typeof(bool));
                comms.Columns.Add("Communication_By", typeof(string));
            }

            dtHoliday.Columns.Add("Detail_ID", typeof(int));
            dtHoliday.Columns.Add("Year", typeof(string));
            // The day counts are doubles, so fractional values such as 0.5 are kept.
            foreach (string column in new[] { "Brought_Forward", "Annual_Entitlement", "Days_Entitlement", "Adjustment", "Taken_Booked", "Carried_Forward" })
                dtHoliday.Columns.Add(column, typeof(double));
            dtHoliday.Columns.Add("Notes", typeof(string));

            dtCustomFields.Columns.Add("Field_ID", typeof(int));
            dtCustomFields.Columns.Add("Field_Name", typeof(string));
            dtCustomFields.Columns.Add("StringValue", typeof(string));
            dtCustomFields.Columns.Add("DateValue", typeof(DateTime));
            dtCustomFields.Columns.Add("IntValue", typeof(int));
            dtCustomFields.Columns.Add("DoubleValue", typeof(double));
            dtCustomFields.Columns.Add("BoolValue", typeof(bool));

            // Lookup for the Setting grid column. It shows a word and stores a one-letter code,
            // the same letters used as DefaultValue in the tab permissions. "Not set" stores an
            // empty string.
            DataTable settings = new DataTable();
            settings.Columns.Add("Setting");
            settings.Columns.Add("Value");
            settings.Rows.Add("Not set", "");
            settings.Rows.Add("Enabled", "E");
            settings.Rows.Add("Disabled", "D");
            settings.Rows.Add("Hide", "H");
            Setting.DataSource = settings;
            Setting.ValueMember = "Value";
            Setting.DisplayMember = "Setting";

            dtDays.Columns.Add("Day", typeof(string));
            dtDays.Columns.Add("Value", typeof(int));
            // Index 0 is a blank entry, so each row's value equals its position: Sunday is 1 and
            // Saturday is 7, while 0 shows as blank.
            string[] dayNames = { "", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            for (int day = 0; day < dayNames.Length; day++)
                dtDays.Rows.Add(dayNames[day], day);
            Day.DataSource = dtDays;
            Day.DisplayMember = "Day";
            Day.ValueMember = "Value";

            try
            {
                // If loading fails, a message is shown and construction continues. The combo is
                // bound below only when rows came back, so an empty or failed result leaves it
                // unbound.
                CommonCode.Common.fillDataTable(combiWorkCentres, "SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Currently_Available = 1");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't load combi Work Centres!" + Environment.NewLine + ex.Message);
            }
            if (combiWorkCentres != null && combiWorkCentres.Rows.Count > 0)
            {
                cmbUsualWorkCentre.DataSource = combiWorkCentres;
                cmbUsualWorkCentre.DisplayMember = "CodeDescription";
                cmbUsualWorkCentre.ValueMember = "WC_Code";
            }

            dgvPayHistory.AutoGenerateColumns = false;
            dgvHolidayInformation.AutoGenerateColumns = false;
            dgvPermissions.AutoGenerateColumns = false;
            // The In force column is added in code and bound to the InForce column of
            // dtPermissions. It is read-only and cannot be sorted.
            dgvPermissions.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "InForce",
                HeaderText = "In force",
                DataPropertyName = "InForce",
                ReadOnly = true,
                Width = 200,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvDocuments.AutoGenerateColumns = false;

            CommonCode.Communications.refrshCommunicationsInDatatable("");
            CommonCode.Communications.refrshEmailsInDatatable("");
            // This is set only after every step above has finished.
            ready = true;
        }

        private void frmFilePersonnel_Load(object sender, EventArgs e)
        {
            // Permissions are checked and applied before any record is loaded or the search dialog
            // is shown.
            checkPermissionsExists();
            setUserPermissions();

            DataTable nonProductionCodes = new DataTable();
            CommonCode.Common.fillDataTable(nonProductionCodes, "SELECT tblProductionOrderHeaders.PRO_ID, Routing_ID, Non_Productive_Description,  (CONVERT(varchar(max), tblProductionOrderHeaders.PRO_ID) + ' - ' + Non_Productive_Description) as npc1 FROM tblProductionOrderHeaders INNER JOIN tblProductionOrderRoutingRoutings ON tblProductionOrderHeaders.PRO_ID = tblProductionOrderRoutingRoutings.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID < 100 ORDER BY tblProductionOrderHeaders.PRO_ID ASC");
            // The combo is bound only when both expected columns came back. Setting Text to empty
            // afterwards clears the first row that binding selects.
            if (nonProductionCodes.Columns.Contains("npc1") && nonProductionCodes.Columns.Contains("Routing_ID"))
            {
                cmbDefaultNonProductionCode.DataSource = nonProductionCodes;
                cmbDefaultNonProductionCode.DisplayMember = "npc1";
                cmbDefaultNonProductionCode.ValueMember = "Routing_ID";
            }
            cmbDefaultNonProductionCode.Text = "";
            Tag = "directoryPersonnel";

            // The search form is reused across loads unless it has been disposed.
            if (searchPersonnel == null || searchPersonnel.IsDisposed)
                searchPersonnel = new frmSearchPersonnel(false, false);

            // A record requested beforehand is loaded directly, and the search dialog is skipped.
            if (recordToLoad != 0)
            {
                loadPersonnelRecord(recordToLoad.ToString());
                return;
            }

            searchPersonnel.ShowDialog();
            if (searchPersonnel.addNewRequested)
            {
                // The flag is cleared so the next use of the search form does not start another
                // new record.
                searchPersonnel.addNewRequested = false;
                changesMade = false;
                startNewRecord();
                return;
            }
            // The record is loaded only when a different, non-empty ID came back. For example, if
            // "12" is shown and the search returns "12", nothing is reloaded.
            if (searchPersonnel.personnel_ID != txtPersonnelNo.Text && searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
                loadPersonnelRecord(searchPersonnel.personnel_ID);
        }

        public void updatePersonnelPayHistoryInformationOnly()
        {
            // The second argument asks XPO to read the object from the database rather than reuse
            // a cached copy. The key is recordToLoad, not the number shown in the text box.
            personnel = Xpo.Session.DefaultSession.GetObjectByKey<tblPersonnel>(recordToLoad, true);
            loadHoliday();
        }

        private List<TabPermission> PersonnelTabPermissions()
        {
            // Every entry defaults to "E". The last entry has no tab: ApplyTabPermissions skips
            // it, and ApplyGeneralFieldPermissions uses it for the DOB and address fields on the
            // General tab.
            return new List<TabPermission>
            {
                new TabPermission { Tab = tpPayroll, Name = "payroll", Description = "A.3.4 - Payroll", DefaultValue = "E" },
                new TabPermission { Tab = tpBank, Name = "tpBank", Description = "A.3.5 - Personnel tab: Bank", DefaultValue = "E" },
                new TabPermission { Tab = tpOther, Name = "tpOther", Description = "A.3.6 - Personnel tab: Other", DefaultValue = "E" },
                new TabPermission { Tab = tpTraining, Name = "tpTraining", Description = "A.3.7 - Personnel tab: Training", DefaultValue = "E" },
                new TabPermission { Tab = tpClockingPatterns, Name = "tpClockingPatterns", Description = "A.3.8 - Personnel tab: Clocking Patterns", DefaultValue = "E" },
                new TabPermission { Tab = tpInternalCommunications, Name = "tpInternalCommunications", Description = "A.3.9 - Personnel tab: Comm. Docs.", DefaultValue = "E" },
                new TabPermission { Tab = tpCommunications, Name = "tpCommunications", Description = "A.3.10 - Personnel tab: Ext. Comms.", DefaultValue = "E" },
                new TabPermission { Tab = tpAbsense, Name = "tpAbsense", Description = "A.3.11 - Personnel tab: Absence", DefaultValue = "E" },
                new TabPermission { Tab = tpDisiplineNotes, Name = "tpDisiplineNotes", Description = "A.3.12 - Personnel tab: Discipline / Notes", DefaultValue = "E" },
                new TabPermission { Tab = tpAccidents, Name = "tpAccidents", Description = "A.3.13 - Personnel tab: Accidents", DefaultValue = "E" },
                new TabPermission { Tab = tpSecurity, Name = "tpSecurity", Description = "A.3.14 - Personnel tab: Security", DefaultValue = "E" },
                new TabPermission { Tab = tpTimesheetAnalysis, Name = "tpTimesheetAnalysis", Description = "A.3.16 - Personnel tab: Timesheet Analysis", DefaultValue = "E" },
                new TabPermission { Tab = tpTaxAndNi, Name = "tpTaxAndNi", Description = "A.3.17 - Personnel tab: Tax & NI", DefaultValue = "E" },
                new TabPermission { Tab = null, Name = "generalSensitiveDetails", Description = "A.3.15 - Personnel tab: General - DOB, address and contact details", DefaultValue = "E" }
            };
        }

        private void ApplyGeneralFieldPermissions()
        {
            // When the permission is missing, the fields are only hidden, not removed; their
            // values stay on the form.
            if (TabIsGranted("generalSensitiveDetails")) return;

            gbAddressDetails.Visible = false;
            label7.Visible = false;
            txtDOB.Visible = false;
        }

        private void ApplyTabPermissions()
        {
            // Whoever may edit permissions keeps the Security tab.
            bool canEditPermissions = CommonCode.Common.getUserPermissionValue("dgvPermissions", "frmDirectoryPersonnel");
            // A tab that is already removed fails the Contains check, so repeat calls do nothing
            // more. The Security tab is kept for a user who can edit permissions, even when its
            // own permission is not granted.
            foreach (TabPermission permission in PersonnelTabPermissions())
            {
                if (permission.Tab == null || !tcPersonnel.TabPages.Contains(permission.Tab)) continue;
                if (permission.Tab == tpSecurity && canEditPermissions) continue;
                if (!TabIsGranted(permission.Name))
                    tcPersonnel.TabPages.Remove(permission.Tab);
            }
        }

        private bool TabIsGranted(string objectName)
        {
            return CommonCode.Common.permissionIsGranted("frmDirectoryPersonnel", objectName, true);
        }

        private void SpaceOutSecurityHeader()
        {
            Control[] captions = { label70, label71, label79, label67, label66 };
            Control[] hosts = { HostOf(txtUsername), HostOf(txtPassword), HostOf(txtLockTimeout), HostOf(txtLogonName), HostOf(cmbPSL) };
            // Pairs are laid out left to right. Each host starts 6 pixels after its caption, and
            // the next caption starts 26 pixels after that host. Pairs whose caption or host is
            // missing are skipped without moving the cursor.
            int left = 12;
            for (int i = 0; i < captions.Length; i++)
            {
                if (captions[i] == null || hosts[i] == null) continue;
                captions[i].Left = left;
                hosts[i].Left = captions[i].Right + 6;
                // The caption is centred on its host. For a 24-pixel host and a 15-pixel caption
                // the offset is 9/2 = 4. A host shorter than its caption gives 0.
                captions[i].Top = hosts[i].Top + Math.Max(0, (hosts[i].Height - captions[i].Height) / 2);
                left = hosts[i].Right + 26;
            }
        }

        private void SpaceOutRecordFooter()
        {
            Control[] captions = { lblCreatedBy, label63, label68, label64 };
            Control[] fields = { txtCreatedBy, txtCreatedOn, txtModifiedBy, txtModifiedOn };
            if (pnlCreatedBy == null) return;

            int[] widths = new int[fields.Length];
            // The first pass works out each field's width, the larger of its host and its text
            // plus 22. The needed width is 24, plus caption + 6 + width for each field, plus 22
            // between fields. For example, a 60-pixel caption and a 100-pixel host whose text
            // measures 120 give a width of 142 and add 208.
            int needed = 24;
            for (int i = 0; i < fields.Length; i++)
            {
                Control host = HostOf(fields[i]);
                if (captions[i] == null || host == null) continue;
                int textWidth = TextRenderer.MeasureText(fields[i].Text ?? string.Empty, fields[i].Font).Width + 22;
                widths[i] = Math.Max(host.Width, textWidth);
                needed += captions[i].Width + 6 + widths[i];
                if (i > 0) needed += 22;
            }
            // The panel only ever grows, and never beyond its parent's client width.
            if (needed > pnlCreatedBy.Width && pnlCreatedBy.Parent != null)
                pnlCreatedBy.Width = Math.Min(needed, pnlCreatedBy.Parent.ClientSize.Width);

            // Laid out from the right edge leftwards.
            int right = pnlCreatedBy.Width - 12;
            // The skip test matches the first pass, so every field placed here has its width from
            // widths.
            for (int i = fields.Length - 1; i >= 0; i--)
            {
                Control host = HostOf(fields[i]);
                if (captions[i] == null || host == null) continue;
                host.Width = widths[i];
                host.Left = right - host.Width;
                captions[i].Left = host.Left - 6 - captions[i].Width;
                captions[i].Top = host.Top + Math.Max(0, (host.Height - captions[i].Height) / 2);
                right = captions[i].Left - 22;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Sizing and centring run before base.OnLoad raises the Load event, so any Load
            // handler runs with the final size and position.
            GrowToFitContent();
            CentreInParent();
            base.OnLoad(e);
        }

        private void GrowToFitContent()
        {
            // A maximised or minimised form is left alone.
            if (WindowState != FormWindowState.Normal || tcPersonnel == null) return;

            TabPage page = tcPersonnel.SelectedTab ?? (tcPersonnel.TabPages.Count > 0 ? tcPersonnel.TabPages[0] : null);
            if (page == null) return;

            int contentRight = 0;
            int contentBottom = 0;
            foreach (Control control in page.Controls)
            {
                if (!control.Visible) continue;
                contentRight = Math.Max(contentRight, control.Right);
                contentBottom = Math.Max(contentBottom, control.Bottom);
            }
            // When no visible control was found, the current size is kept.
            if (contentRight == 0 && contentBottom == 0) return;

            // The chrome is everything in the form's client area outside the page, such as the tab
            // headers. Adding it turns page coordinates into a form client size.
            int chromeWidth = ClientSize.Width - page.ClientSize.Width;
            int chromeHeight = ClientSize.Height - page.ClientSize.Height;
            int wantedWidth = contentRight + 16 + chromeWidth;
            int wantedHeight = contentBottom + 16 + chromeHeight;
            Size available = AvailableArea();
            // The form only grows, never shrinks, and is capped by the available area. For
            // example, content bottom 600 and chrome 80 give a wanted height of 696. A current
            // height of 650 with 900 available becomes 696.
            ClientSize = new Size(
                Math.Min(Math.Max(ClientSize.Width, wantedWidth), available.Width),
                Math.Min(Math.Max(ClientSize.Height, wantedHeight), available.Height));
        }

        private Size AvailableArea()
        {
            // For an MDI child, the limit is the MdiClient's client area. Otherwise it is the
            // working area of the screen that holds the form.
            Control mdiClient = MdiParent == null ? null : MdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (mdiClient != null) return mdiClient.ClientSize;
            return Screen.FromControl(this).WorkingArea.Size;
        }

        private void CentreInParent()
        {
            if (MdiParent == null)
            {
                CenterToScreen();
                return;
            }
            Size available = AvailableArea();
            // The coordinates are relative to the MDI client. Clamping at 0 keeps a form larger
            // than the area pinned at the top left rather than pushed off screen.
            Left = Math.Max(0, (available.Width - Width) / 2);
            Top = Math.Max(0, (available.Height - Height) / 2);
        }

        private void UpdatePasswordEyeVisibility()
        {
            if (passwordEye == null) return;

            // The eye shows only when the hidden checkbox is enabled and the current user's role
            // may reveal passwords.
            bool enabled = cbShowPassword != null && cbShowPassword.Enabled;
            bool allowed = Common_Code.PersonnelRoles.CanRevealPasswords(Common_Code.PersonnelRoles.CurrentUserRole());
            passwordEye.Visible = enabled && allowed;
            // When the eye is hidden, masking is put back, so a password revealed earlier does not
            // stay readable.
            if (!passwordEye.Visible && txtPassword != null)
            {
                txtPassword.UseSystemPasswordChar = true;
                txtPassword.PasswordChar = '*';
            }
        }

        private void BuildRoleField()
        {
            if (gbGeneralDetails == null || cbExportToOutlook == null) return;

            // The role field sits under cbExportToOutlook. The combo is 97 pixels to the right and
            // 4 pixels higher than the caption, so the caption lines up with the combo's text.
            lblRole = new Label
            {
                Text = "Role",
                AutoSize = true,
                Location = new Point(cbExportToOutlook.Left, cbExportToOutlook.Bottom + 16)
            };
            cmbRole = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(cbExportToOutlook.Left + 97, cbExportToOutlook.Bottom + 12),
                Width = 129
            };
            // The empty first item stands for no role.
            cmbRole.Items.Add(string.Empty);
            cmbRole.Items.AddRange(Common_Code.PersonnelRoles.All);
            cmbRole.SelectedIndexChanged += (s, e) =>
            {
                // Changes made while isLoading is set come from loading a record, so they do not
                // count as edits.
                if (!isLoading) changesMade = true;
            };
            gbGeneralDetails.Controls.Add(lblRole);
            gbGeneralDetails.Controls.Add(cmbRole);
            // Only users who may assign roles can change the field; others see it disabled.
            cmbRole.Enabled = Common_Code.PersonnelRoles.CurrentUserCanAssignRoles();
        }

        private void BuildLeavingDetailsGroup()
        {
            // If any control involved is missing, the layout is left exactly as designed.
            if (gbGeneralDetails == null || cbLeaver == null || txtLeavingDate == null || cbNonPersonnel == null || cbPotentialEmployee == null || cbExportToOutlook == null)
                return;

            // The remaining checkboxes move up into the row the leaver
            // checkbox leaves behind.
            cbNonPersonnel.Location = new Point(cbPotentialEmployee.Right + 13, cbPotentialEmployee.Top);
            // The shift is the gap between the leaver row and the row below it. For example, with
            // cbPotentialEmployee at Top 50 and cbLeaver at 26, the shift is 24. cbNonPersonnel is
            // placed beside cbPotentialEmployee before the shift, so both end on the same row.
            int shift = cbPotentialEmployee.Top - cbLeaver.Top;
            cbPotentialEmployee.Top -= shift;
            cbNonPersonnel.Top -= shift;
            cbExportToOutlook.Top -= shift;

            gbLeavingDetails = new GroupBox
            {
                Text = "Leaving Details",
                ForeColor = gbGeneralDetails.ForeColor,
                Left = gbGeneralDetails.Left,
                Width = gbGeneralDetails.Width
            };
            gbGeneralDetails.Controls.Remove(cbLeaver);
            gbGeneralDetails.Controls.Remove(txtLeavingDate);

            // From here on, locations are relative to the new group, not the General group.
            cbLeaver.Location = new Point(BasisCaptionLeft, 20);
            lblLeavingDate = new Label
            {
                Text = "Leaving Date",
                AutoSize = true,
                ForeColor = Color.Black,
                Location = new Point(cbLeaver.Right + 22, cbLeaver.Top + 1)
            };
            txtLeavingDate.Location = new Point(lblLeavingDate.Left + 75, cbLeaver.Top - 2);
            lblReasonForLeaving = new Label
            {
                Text = "Reason For Leaving",
                AutoSize = true,
                ForeColor = Color.Black,
                Location = new Point(cbLeaver.Left, cbLeaver.Top + BasisRowHeight)
            };
            cmbReasonForLeaving = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(cbLeaver.Left + 110, cbLeaver.Top + 26),
                Width = 129
            };
            // The empty first item stands for no reason given.
            cmbReasonForLeaving.Items.Add(string.Empty);
            cmbReasonForLeaving.Items.AddRange(ReasonsForLeaving);
            cmbReasonForLeaving.SelectedIndexChanged += (s, e) =>
            {
                if (!isLoading) changesMade = true;
            };

            gbLeavingDetails.Controls.Add(cbLeaver);
            gbLeavingDetails.Controls.Add(lblLeavingDate);
            gbLeavingDetails.Controls.Add(txtLeavingDate);
            gbLeavingDetails.Controls.Add(lblReasonForLeaving);
            gbLeavingDetails.Controls.Add(cmbReasonForLeaving);
            // The group goes beside the General group in the same parent. Its Top and Height are
            // left for PlaceLeavingDetailsGroup.
            gbGeneralDetails.Parent.Controls.Add(gbLeavingDetails);
        }

        private void PlaceLeavingDetailsGroup()
        {
            if (gbLeavingDetails == null || gbGeneralDetails == null) return;

            int originalBottom = gbGeneralDetails.Bottom;
            int contentBottom = LowestEdge(gbGeneralDetails);
            // If the General content fills less than half of the group's height, nothing is moved
            // and the leaving group keeps its default position.
            if (contentBottom < gbGeneralDetails.Height / 2) return;

            // The general group shrinks to its content and the leaving
            // group takes the space it gave up.
            gbGeneralDetails.Height = contentBottom + 8;
            gbLeavingDetails.Top = gbGeneralDetails.Bottom + 4;
            // The leaving group fills the space down to the old bottom of the General group. For
            // example, a group at Top 10 with height 400 and content bottom 300 shrinks to 308 and
            // ends at 318. The leaving group starts at 322 and is 88 tall, unless its own controls
            // need more.
            gbLeavingDetails.Height = originalBottom - gbLeavingDetails.Top;
            int neededHeight = LowestEdge(gbLeavingDetails) + 8;
            if (gbLeavingDetails.Height < neededHeight)
                gbLeavingDetails.Height = neededHeight;
        }

        private static int LowestEdge(Control container)
        {
            // Hidden controls count too. An empty container gives 0.
            int lowest = 0;
            foreach (Control control in container.Controls)
            {
                if (control.Bottom > lowest) lowest = control.Bottom;
            }
            return lowest;
        }

        private void ShowReasonForLeaving(string stored)
        {
            if (cmbReasonForLeaving == null) return;

            string reason = (stored ?? string.Empty).Trim();
            // The blank entry is selected first, so an empty or unrecognised stored value shows as
            // blank.
            cmbReasonForLeaving.SelectedIndex = 0;
            if (reason.Length == 0) return;

            foreach (string known in ReasonsForLeaving)
            {
                // A stored value that differs only in case or in surrounding spaces still matches.
                // The list's own spelling is selected.
                if (string.Equals(known, reason, StringComparison.OrdinalIgnoreCase))
                {
                    cmbReasonForLeaving.SelectedItem = known;
                    return;
                }
            }
        }

        private string ChosenReasonForLeaving()
        {
            if (cmbReasonForLeaving != null)
                return Convert.ToString(cmbReasonForLeaving.SelectedItem);
            return string.Empty;
        }
    }
}

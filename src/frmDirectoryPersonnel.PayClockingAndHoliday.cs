/*
 * Backs the personnel form's permissions, communications, pay history, clocking pattern, flexible
 * hours, clock number, holiday and training tabs, reading and writing the database through XPO
 * sessions and shared helper SQL calls. Role permission values are read into a dictionary,
 * combined with each individual setting and a default to give the in-force text, and that text
 * drives the row colours on every paint. Holiday rows are loaded into dtHoliday sorted by year,
 * then chained: each year's carried-forward figure, net of holiday hours booked in the diary,
 * becomes the next year's brought-forward, and edits save the row and write the whole chain back.
 * Handlers share the loaded personnel record, the changesMade flag and the isLoading flag, and
 * several actions save the main record first and carry on only if changesMade has been cleared.
 */
using System;
using System.Windows.Forms;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmDirectoryPersonnel : Form
    {
        /// <summary>Permission values held against this person's Role, by Permission_ID.</summary>
        private System.Collections.Generic.Dictionary<int, string> RolePermissionValues()
        {
            // The result is never null: with no record, no role table or a failed read, it comes
            // back empty, so later TryGetValue calls find no role value.
            var values = new System.Collections.Generic.Dictionary<int, string>();

            // Both conditions end the lookup early, so a database without tblRolePermissions
            // simply shows no role values at all.
            if (personnel == null || !NORNEREN.CommonCode.Common.RolePermissionsTableExists())
            {
                return values;
            }

            var rolePermissions = new System.Data.DataTable();

            // The join picks out this person's own row and matches its Personnel_Role against the
            // role rows, so only permissions for that one role come back.
            if (!NORNEREN.CommonCode.Common.tryFillDataTable(rolePermissions,
                    "SELECT rp.Permission_ID, rp.Permission_Value FROM tblRolePermissions rp INNER JOIN tblPersonnel per ON per.Personnel_ID = " + personnel.Personnel_ID + " WHERE rp.Personnel_Role = per.Personnel_Role",
                    new System.Data.SqlClient.SqlParameter[] { }))
            {
                return values;
            }

            foreach (System.Data.DataRow row in rolePermissions.Rows)
            {
                // Rows with a null Permission_ID are skipped because they cannot be converted to a
                // key; the indexer assignment means a repeated ID keeps the last row read instead
                // of throwing as Add would.
                if (row["Permission_ID"] != System.DBNull.Value)
                {
                    values[System.Convert.ToInt32(row["Permission_ID"])] = System.Convert.ToString(row["Permission_Value"]);
                }
            }

            return values;
        }

        /// <summary>The Role this record works to, or an empty string where there is none.</summary>
        private string RecordRoleName()
        {
            // A null or empty role gives an empty string, and a role of only spaces also ends up
            // empty once trimmed.
            if (personnel == null || string.IsNullOrEmpty(personnel.Personnel_Role))
            {
                return string.Empty;
            }

            return personnel.Personnel_Role.Trim();
        }

        /// <summary>What a switch works to, after Role value and the default have both been taken into account. See <see cref="NORNEREN.Common_Code.PermissionInForce"/>.</summary>
        private string InForceText(int permissionId, string individualValue)
        {
            string roleValue;

            // A permission with no role row leaves roleValue null, and one with no default leaves
            // defaultValue null, so Describe is handed null for any level that has nothing set.
            rolePermissionValues.TryGetValue(permissionId, out roleValue);

            string defaultValue;

            permissionDefaults.TryGetValue(permissionId, out defaultValue);

            // The individual value, the role value, the role name and the default all go in
            // together, so the wording reflects every level at once.
            return NORNEREN.Common_Code.PermissionInForce.Describe(individualValue, roleValue, permissionRoleName, defaultValue);
        }

        /// <summary>Maps a permission value to the words shown beside the switch.</summary>
        private static string DefaultText(string globalValue)
        {
            return NORNEREN.Common_Code.PermissionInForce.Wording(globalValue);
        }

        /// <summary>
        /// Colours each permission row by the leading word of its InForce cell: green for Enabled,
        /// red for Disabled and gray for anything else.
        /// </summary>
        private void colorUserPermissions()
        {
            // Before the grid has an InForce column there is nothing to read, so it returns
            // instead of failing on the cell lookup.
            if (!dgvPermissions.Columns.Contains("InForce")) return;

            foreach (DataGridViewRow row in dgvPermissions.Rows)
            {
                // Convert.ToString turns a null cell into an empty string, which matches neither
                // prefix and so falls through to gray.
                string inForce = System.Convert.ToString(row.Cells["InForce"].Value);

                // The check is on the prefix and ignores case, so text such as "enabled by role"
                // still colours the row green.
                if (inForce.StartsWith("Enabled", System.StringComparison.OrdinalIgnoreCase))
                {
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
                }
                else if (inForce.StartsWith("Disabled", System.StringComparison.OrdinalIgnoreCase))
                {
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }

        /// <summary>
        /// Opens the item behind a double-clicked communications row, choosing by the type held in
        /// column 6; types other than Attachment and Comm-In do nothing.
        /// </summary>
        private void dgvCommunications_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The current row is read, not e.RowIndex, so the action follows the row that
            // currently holds focus.
            if (dgvCommunications.CurrentRow.Cells["dataGridViewTextBoxColumn6"].Value.ToString() == "Attachment")
            {
                try
                {
                    using (DevExpress.Xpo.XPCollection<tblAttachments> cAttachment = new DevExpress.Xpo.XPCollection<tblAttachments>())
                    {
                        // The reference is "Comm" followed by the row's ID from column 4; a row
                        // with ID 42, for example, looks for Attachment_Reference 'Comm42'.
                        cAttachment.CriteriaString = "Attachment_Type = 'CommAttachment' AND Attachment_Reference = 'Comm" + dgvCommunications.CurrentRow.Cells["dataGridViewTextBoxColumn4"].Value.ToString() + "'";
                        cAttachment.Load();

                        // Only the first match is opened; with no match nothing happens and no
                        // message appears.
                        if (cAttachment.Count > 0)
                        {
                            //Make sure external storage settings exist in tblGlobalSettings
                            bool externalFiles = false;
                            string externalDir = "";

                            // When the External_Attachments setting is missing, it is created with
                            // storage off and an empty folder, so this open goes ahead using the
                            // file bytes held in the database.
                            tblGlobalSettings globalSetting = DevExpress.Xpo.XpoDefault.Session.GetObjectByKey<tblGlobalSettings>("External_Attachments");
                            if(globalSetting != null) 
                            {
                                externalFiles = globalSetting.BoolValue;
                                externalDir = globalSetting.StringValue;
                            } 
                            else {
                                //create the required db entry
                                globalSetting = new tblGlobalSettings();
                                globalSetting.Setting = "External_Attachments";
                                globalSetting.StringValue = "";
                                globalSetting.BoolValue = false;
                                DevExpress.Xpo.XpoDefault.Session.Save(globalSetting);
                            }
                            //Create temp folder if it doesn't exist
                            if (!System.IO.Directory.Exists(Application.UserAppDataPath + "\\temp\\"))
                            {
                                // Every attachment is written or copied into this temp folder
                                // before it is opened, so the folder must exist first.
                                System.IO.Directory.CreateDirectory(Application.UserAppDataPath + "\\temp\\");
                            }

                            if (!externalFiles)
                            {
                                // GetFileName strips any folder held in the stored name so the
                                // file always lands in the temp folder, and FileMode.Create
                                // replaces an earlier copy with the same name.
                                string fileName = Application.UserAppDataPath + "\\temp\\" + System.IO.Path.GetFileName(cAttachment[0].Attachment_Filename);
                                System.IO.FileStream fileStream = System.IO.File.Open(fileName, System.IO.FileMode.Create);
                                fileStream.Write(cAttachment[0].Attachment_File, 0, cAttachment[0].Attachment_File.Length);
                                fileStream.Close();
                                System.Diagnostics.Process.Start(fileName);    // Open the attachment
                            }
                            else
                            {
                                // If the configured folder is not reachable, nothing is copied and
                                // the user is told instead.
                                if (System.IO.Directory.Exists(externalDir))
                                {
                                    string fileName = Application.UserAppDataPath + "\\temp\\" + System.IO.Path.GetFileName(cAttachment[0].Attachment_Filename);
                                    // Externally stored files are named "(Attachment_ID) filename"
                                    // in the configured folder. A trailing backslash on the folder
                                    // is trimmed so that a folder ending in a backslash still joins
                                    // correctly.
                                    System.IO.File.Copy($"{externalDir.TrimEnd('\\')}\\({cAttachment[0].Attachment_ID}) {cAttachment[0].Attachment_Filename}", fileName, true);
                                    System.Diagnostics.Process.Start(fileName);    // Open the attachment
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!"); ;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure while loading, writing, copying or starting the file is reported
                    // as its message instead of being thrown.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            else if (dgvCommunications.CurrentRow.Cells["dataGridViewTextBoxColumn6"].Value.ToString() == "Comm-In")
            {
                try
                {
                    // The cell must hold a boxed int for this cast; any failure here or while
                    // building the form shows "Communication not found!". The new form opens
                    // beside this one under the same MDI parent.
                    frmMail.frmCommIn newForm = new frmMail.frmCommIn((int)dgvCommunications.CurrentRow.Cells["dataGridViewTextBoxColumn4"].Value);
                    newForm.MdiParent = this.MdiParent;
                    newForm.Show();
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Communication not found!");
                }
            }
        }

        /// <summary>
        /// Colours are reapplied on every paint so they stay in step with InForce text changed by
        /// edits.
        /// </summary>
        private void dgvPermissions_Paint(object sender, PaintEventArgs e)
        {
            colorUserPermissions();
        }

        /// <summary>
        /// Saves the edited Setting of a permission row as this person's individual value, then
        /// refreshes that row's InForce text.
        /// </summary>
        private void dgvPermissions_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is saved without a loaded record or for a header or out-of-range row index.
            if (personnel == null || e.RowIndex < 0 || e.RowIndex >= dgvPermissions.Rows.Count) return;

            DataGridViewRow row = dgvPermissions.Rows[e.RowIndex];
            int permissionId;

            // Rows whose Permission_ID is not a whole number are left alone.
            if (!int.TryParse(System.Convert.ToString(row.Cells["Permission_ID"].Value), out permissionId)) return;

            string permVal = System.Convert.ToString(row.Cells["Setting"].Value);

            // An empty setting removes the individual value altogether, leaving the role value and
            // the default to decide.
            if (string.IsNullOrEmpty(permVal))
            {
                DevExpress.Xpo.XpoDefault.Session.ExecuteNonQuery("DELETE FROM tblPersonnelPermissions WHERE Personnel_ID = " + personnel.Personnel_ID + " AND Permission_ID = " + permissionId);
            }
            else
            {
                // ExecuteScalar gives null when no link row exists, which selects the insert
                // branch; otherwise the existing row is updated by its Link_ID.
                object linkId = DevExpress.Xpo.XpoDefault.Session.ExecuteScalar("SELECT Link_ID FROM tblPersonnelPermissions WHERE Personnel_ID = " + personnel.Personnel_ID + " AND Permission_ID = " + permissionId);

                if (linkId != null)
                {
                    NORNEREN.CommonCode.Common.executeNonQuery(
                        "UPDATE tblPersonnelPermissions SET Permission_Value = @PermissionValue WHERE Link_ID = " + linkId.ToString(),
                        new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@PermissionValue", permVal) });
                }
                else
                {
                    NORNEREN.CommonCode.Common.executeNonQuery(
                        "INSERT INTO tblPersonnelPermissions (Personnel_ID,Permission_ID,Permission_Value) VALUES (" + personnel.Personnel_ID + "," + permissionId + ",@PermissionValue)",
                        new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@PermissionValue", permVal) });
                }
            }

            // The InForce cell is refreshed after the write so the shown result and the colour on
            // the next paint match what was stored.
            row.Cells["InForce"].Value = InForceText(permissionId, permVal);
        }

        /// <summary>
        /// Recalculates the age box from the typed date of birth and marks the record changed.
        /// </summary>
        private void txtDOB_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that does not parse as a date leaves txtAge as it was.
                if (System.DateTime.TryParse(txtDOB.Text, out System.DateTime dob))
                {
                    System.TimeSpan age = System.DateTime.Now - dob;
                    // Age is whole days divided by 365 with integer division: 9,131 days gives 25.
                    txtAge.Text = (age.Days / 365).ToString();
                }
            }
            catch
            {
                txtAge.Text = "-";
            }

            // The record is marked changed on any edit, whether or not the date parsed.
            changesMade = true;
        }

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Copies the previous pay row's terms into a newly added row, saves the main record if
        /// needed, and stamps this person's ID onto unlinked pay rows.
        /// </summary>
        private void dgvPayHistory_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // The first row has nothing above it, so only rows from index 1 onward are pre-filled
            // from the row before.
            if (e.Row.Index >= 1)
            {
                dgvPayHistory.CurrentRow.Cells[Amount.Name].Value = dgvPayHistory.Rows[e.Row.Index - 1].Cells[Amount.Name].Value;
                dgvPayHistory.CurrentRow.Cells[Contracted_Hrs.Name].Value = dgvPayHistory.Rows[e.Row.Index - 1].Cells[Contracted_Hrs.Name].Value;
                dgvPayHistory.CurrentRow.Cells[PayrollFrequency.Name].Value = dgvPayHistory.Rows[e.Row.Index - 1].Cells[PayrollFrequency.Name].Value;
                dgvPayHistory.CurrentRow.Cells[Job_Description.Name].Value = dgvPayHistory.Rows[e.Row.Index - 1].Cells[Job_Description.Name].Value;
                dgvPayHistory.CurrentRow.Cells[Department.Name].Value = dgvPayHistory.Rows[e.Row.Index - 1].Cells[Department.Name].Value;

            }

            // savePersonnelRecord is expected to clear changesMade when it succeeds, so the flag
            // is tested again below to learn the outcome.
            if (changesMade)
            {
                savePersonnelRecord();
            }

            if (!changesMade)
            {
                foreach (DataGridViewRow row in dgvPayHistory.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        // Rows with no Personnel_ID, or with 0, are linked to the loaded person so
                        // they belong to this record.
                        if (row.Cells["Personnel_ID"].Value == null || row.Cells["Personnel_ID"].Value.ToString() == "0")
                        {
                            row.Cells["Personnel_ID"].Value = personnel.Personnel_ID;
                        }
                    }
                }
            }
            else
            {
                // changesMade still being set after the save attempt means the main record did not
                // save, so pay rows are not linked.
                System.Windows.Forms.MessageBox.Show("Unable to save changes to the Pay History table as the main record failed to save");
            }

        }

        private void dgvPayHistory_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        /// <summary>
        /// Binds dgvCP to the clocking pattern rows for one code, read through a separate session
        /// built on the default connection string.
        /// </summary>
        private void loadCP(string CP_Code)
        {
            DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
            sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            CPs = new DevExpress.Xpo.XPCollection<tblClockingPatterns>(sess);
            // A null or empty code becomes CP_Code = '' rather than an unfinished criterion; code
            // WK1, for example, gives CP_Code = 'WK1'.
            CPs.CriteriaString = string.IsNullOrEmpty(CP_Code) ? "CP_Code = ''" : "CP_Code = '" + CP_Code + "'";
            CPs.Load();

            dgvCP.DataSource = CPs;
        }

        /// <summary>
        /// Shows the current clocking pattern's caption, per-day and overall hour totals and rows,
        /// or "0 - None" when there is no pattern.
        /// </summary>
        private void loadClockingPatternDetails()
        {
            // A null code is not equal to "", so it takes this branch and the criterion becomes
            // CP_Code = '' because concatenating null adds nothing.
            if (personnel.Current_Clocking_Code != "")
            {
                DevExpress.Xpo.XPCollection<tblClockingPatterns> currentCP = new DevExpress.Xpo.XPCollection<tblClockingPatterns>();
                // Sorting by Day and then by Clock_In_Time makes the first row the earliest entry
                // on the lowest day, and that row supplies the caption.
                currentCP.Sorting.Add(new DevExpress.Xpo.SortProperty("Day", DevExpress.Xpo.DB.SortingDirection.Ascending));
                currentCP.Sorting.Add(new DevExpress.Xpo.SortProperty("Clock_In_Time", DevExpress.Xpo.DB.SortingDirection.Ascending));
                currentCP.CriteriaString = "CP_Code = '" + personnel.Current_Clocking_Code + "'";
                currentCP.Load();

                if (currentCP.Count > 0)
                {
                    txtClockingPatternsInfo.Text = currentCP[0].CP_Code + " - " + currentCP[0].Description;
                    //Calc totals
                    double totalSunday = 0;
                    double totalMonday = 0;
                    double totalTuesday = 0;
                    double totalWednesday = 0;
                    double totalThursday = 0;
                    double totalFriday = 0;
                    double totalSaturday = 0;
                    double totalDays = 0;

                    // Days 1 to 7 run Sunday to Saturday; a row with any other Day counts only
                    // toward the overall total. Two Monday rows of 4 and 3.5 hours show Monday as
                    // 7.50.
                    foreach (tblClockingPatterns cp in currentCP)
                    {
                        totalDays += cp.Hrs;
                        switch (cp.Day)
                        {
                            case 1:
                                totalSunday += cp.Hrs;
                                break;
                            case 2:
                                totalMonday += cp.Hrs;
                                break;
                            case 3:
                                totalTuesday += cp.Hrs;
                                break;
                            case 4:
                                totalWednesday += cp.Hrs;
                                break;
                            case 5:
                                totalThursday += cp.Hrs;
                                break;
                            case 6:
                                totalFriday += cp.Hrs;
                                break;
                            case 7:
                                totalSaturday += cp.Hrs;
                                break;
                        }
                    }

                    // N2 shows two decimal places with the current culture's separators.
                    txtSundayTotal.Text = totalSunday.ToString("N2");
                    txtMondayTotal.Text = totalMonday.ToString("N2");
                    txtTuesdayTotal.Text = totalTuesday.ToString("N2");
                    txtWednesdayTotal.Text = totalWednesday.ToString("N2");
                    txtThursdayTotal.Text = totalThursday.ToString("N2");
                    txtFridayTotal.Text = totalFriday.ToString("N2");
                    txtSaturdayTotal.Text = totalSaturday.ToString("N2");
                    txtDaysTotal.Text = totalDays.ToString("N2");
                }
                else
                {
                    // A code is set but no pattern rows exist for it, so the caption reads as if
                    // there were none; the totals keep what they last showed.
                    txtClockingPatternsInfo.Text = "0 - None";
                }

                // The grid is bound even when the collection is empty, which clears rows left over
                // from an earlier pattern.
                dgvCP.DataSource = currentCP;
            }
            else
            {
                txtClockingPatternsInfo.Text = "0 - None";
                dgvCP.DataSource = null;
            }

            // The flexible hours note depends on whether a clocking code exists, so it is
            // refreshed after every reload.
            ShowFlexibleHoursNote();
        }

        /// <summary>Builds the basis group on the Clocking Patterns tab, shown before the pattern's own weeks.</summary>
        private void BuildFlexibleHoursGroup()
        {
            // With no Clocking Patterns tab nothing is built, the flexible hours fields stay null
            // and ShowFlexibleHoursNote returns early.
            if (tpClockingPatterns == null) return;

            System.Windows.Forms.GroupBox gbBasis = BasisGroup("Flexible Hours", 910, 56, 276, 310);

            cbFlexibleHours = new System.Windows.Forms.CheckBox { Text = "Works flexible hours", AutoSize = true, Location = new System.Drawing.Point(BasisCaptionLeft, BasisFirstRowTop) };
            // isLoading keeps programmatic changes during a load from marking the record changed,
            // while the note is refreshed either way.
            cbFlexibleHours.CheckedChanged += (s, e) =>
            {
                if (!isLoading) changesMade = true;
                ShowFlexibleHoursNote();
            };
            gbBasis.Controls.Add(cbFlexibleHours);

            gbBasis.Controls.Add(new System.Windows.Forms.Label
            {
                AutoSize = false,
                Location = new System.Drawing.Point(BasisCaptionLeft, 50),
                Size = new System.Drawing.Size(gbBasis.Width - 22 - 4, 96),
                ForeColor = System.Drawing.SystemColors.GrayText,
                Text = "Their timekeeping is then judged on the hours they complete over a week rather than on what time they arrive. "
                    + "A late start in a week that came to its hours is not counted against them. A week that came up short counts it as it would for anybody else."
            });

            System.Windows.Forms.Label lblFrom = new System.Windows.Forms.Label
            {
                Text = "Applies from",
                AutoSize = true,
                ForeColor = System.Drawing.Color.Black,
                Location = new System.Drawing.Point(BasisCaptionLeft, 154)
            };

            // The mask allows digits only with fixed slashes, and ValidatingType asks the box to
            // check the entry as a DateTime.
            txtFlexibleHoursFrom = new System.Windows.Forms.MaskedTextBox
            {
                Mask = "00/00/0000",
                ValidatingType = typeof(System.DateTime),
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Location = new System.Drawing.Point(101, 151),
                Width = 110
            };
            // Each keystroke in the date refreshes the note, so the user sees at once whether it
            // reads as a date, as blank or as invalid.
            txtFlexibleHoursFrom.TextChanged += (s, e) =>
            {
                if (!isLoading) changesMade = true;
                ShowFlexibleHoursNote();
            };

            gbBasis.Controls.Add(lblFrom);
            gbBasis.Controls.Add(txtFlexibleHoursFrom);
            NORNEREN.Components.ReusableInput.Wrap(txtFlexibleHoursFrom, lblFrom);

            // Left empty here; ShowFlexibleHoursNote fills it in and colours it.
            lblFlexibleHoursNote = new System.Windows.Forms.Label
            {
                AutoSize = false,
                Location = new System.Drawing.Point(BasisCaptionLeft, 186),
                Size = new System.Drawing.Size(gbBasis.Width - 22 - 4, 112),
                ForeColor = System.Drawing.SystemColors.GrayText
            };
            gbBasis.Controls.Add(lblFlexibleHoursNote);

            tpClockingPatterns.Controls.Add(gbBasis);
            // The note is written once the controls exist so the group does not open with a blank
            // label.
            ShowFlexibleHoursNote();
        }

        /// <summary>Restates what this record's flexible hours switch now means, so changing it produces a message rather than a silence.</summary>
        private void ShowFlexibleHoursNote()
        {
            // lblFlexibleHoursNote is assigned last in BuildFlexibleHoursGroup, so once it is set
            // the date box exists as well.
            if (lblFlexibleHoursNote == null || cbFlexibleHours == null) return;

            // The start date can only be edited while flexible hours are switched on.
            txtFlexibleHoursFrom.Enabled = cbFlexibleHours.Checked;

            if (!cbFlexibleHours.Checked)
            {
                lblFlexibleHoursNote.ForeColor = System.Drawing.SystemColors.GrayText;
                lblFlexibleHoursNote.Text = "Off. Their arrival time is judged against their clocking pattern's start time, with the grace set on the Attendance and Timekeeping report.";
                return;
            }

            var parts = new System.Collections.Generic.List<string>();
            bool attention = false;

            // from holds a value only when ReadDate yields a date from the box.
            System.DateTime? from = ReadDate(txtFlexibleHoursFrom);
            // An untouched masked box shows only spaces and slashes, for example "  /  /", which
            // trims to nothing and so counts as blank.
            bool leftBlank = txtFlexibleHoursFrom.Text.Trim(' ', '/').Length == 0;

            // Exactly one of three messages is chosen: a valid start date, a blank date, or text
            // that is not a date; the last two call for attention.
            if (from != null)
            {
                parts.Add("On from " + from.Value.ToString("dd MMM yyyy") + ". A late start before that date is still counted, so turning this on does not clear the months behind it.");
            }
            else if (leftBlank)
            {
                parts.Add("On, with no start date. The report applies it to the whole of whatever period it is showing, which includes any months before the arrangement began.");
                attention = true;
            }
            else
            {
                parts.Add("That is not a date, so it will be saved as no date at all - see below.");
                attention = true;
            }

            // Without a loaded record this check is skipped; with one but no clocking code a
            // further warning is added.
            if (personnel != null && string.IsNullOrEmpty(personnel.Current_Clocking_Code))
            {
                parts.Add("There is no clocking pattern on this record, so there is no week to measure and nothing will be judged either way.");
                attention = true;
            }

            // Any warning switches the note to a warning colour; otherwise it stays in the normal
            // gray.
            lblFlexibleHoursNote.ForeColor = attention
                ? System.Drawing.Color.FromArgb(0x8A, 0x53, 0x00)
                : System.Drawing.SystemColors.GrayText;
            // The chosen sentences are joined with two spaces into one paragraph.
            lblFlexibleHoursNote.Text = string.Join("  ", parts);
        }

        private void btnSelectCreateNewCP_Click(object sender, EventArgs e)
        {
            NORNEREN.CommonCode.Common.checkPermissionsExists("frmDirectoryEditClockingPattern", "frmDirectoryEditClockingPattern", "E", "A.1.X Allow user to see\\edit clocking patterns.");

            // A user without the permission gets a message, and the pattern editor is never
            // opened.
            if (!NORNEREN.CommonCode.Common.getUserPermissionValue("frmDirectoryEditClockingPattern", "frmDirectoryEditClockingPattern"))
            {
                System.Windows.Forms.MessageBox.Show("You do not have the correct permissions to use this form.");
                return;
            }

            using (NORNEREN.frmDirectory.frmDirectoryEditClockingPattern newForm = new NORNEREN.frmDirectory.frmDirectoryEditClockingPattern())
            {
                newForm.ShowDialog();

                // An empty CP_To_Use after the dialog closes means nothing was chosen, so the
                // record is left unchanged.
                if (newForm.CP_To_Use == "")
                {
                    return;
                }

                // The new code is saved on the record straight away instead of waiting on
                // changesMade, then the tab is reloaded from it.
                personnel.Current_Clocking_Code = newForm.CP_To_Use;
                personnel.Save();
                loadClockingPatternDetails();
            }
        }

        private void btnEditCP_Click(object sender, EventArgs e)
        {
            // The history form opens modeless as a child of the same MDI parent.
            frmViewPersonnelClockingHistory newForm = new frmViewPersonnelClockingHistory(personnel.Personnel_ID);
            newForm.MdiParent = this.MdiParent;
            newForm.Show();
        }

        /// <summary>
        /// Fills the clock number box with one more than the highest Clock_No, leaving out flagged
        /// non-personnel accounts where that column exists.
        /// </summary>
        private void btnGetNextClockNumber_Click(object sender, EventArgs e)
        {
            try
            {
                //Check for any Non_Personnel_Account flag
                string maxClockSql = "SELECT MAX(Clock_No) FROM tblPersonnel";

                // COALESCE counts rows with a null flag as ordinary personnel, so only rows set to
                // a non-zero value are left out.
                if (NonPersonnelAccountColumnExists())
                {
                    maxClockSql += " WHERE COALESCE(Non_Personnel_Account, 0) = 0";
                }

                object val = DevExpress.Xpo.XpoDefault.Session.ExecuteScalar(maxClockSql);

                // An empty table gives DBNull, so the box is left as it was; a highest number of
                // 1047 fills in 1048.
                if (val != null && val != System.DBNull.Value)
                {
                    txtClockNo.Text = (System.Convert.ToInt32(val) + 1).ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>True where tblPersonnel carries the Non_Personnel_Account flag.</summary>
        private static bool NonPersonnelAccountColumnExists()
        {
            try
            {
                // MSSQL is probed through sys.columns; any other mode goes through
                // INFORMATION_SCHEMA, with DATABASE() naming the current schema in MySQL syntax.
                string sql = frmShell.SQL_Mode == "MSSQL"
                    ? "SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('tblPersonnel') AND name = 'Non_Personnel_Account'"
                    : "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'tblPersonnel' AND COLUMN_NAME = 'Non_Personnel_Account'";

                object val = DevExpress.Xpo.XpoDefault.Session.ExecuteScalar(sql);
                // A count above zero means the column is present.
                return val != null && val != System.DBNull.Value && System.Convert.ToInt32(val) > 0;
            }
            catch
            {
                //Treat a failed probe as absent and fall back to the unfiltered query
                return false;
            }
        }

        private void btnDialHome_Click(object sender, EventArgs e)
        {
            NORNEREN.CommonCode.Communications.dialNumber(txtTelephoneHome.Text);
        }

        private void btnDailMobile_Click(object sender, EventArgs e)
        {
            NORNEREN.CommonCode.Communications.dialNumber(txtTelephoneMobile.Text);
        }

        private void btnDialWork_Click(object sender, EventArgs e)
        {
            NORNEREN.CommonCode.Communications.dialNumber(txtTelephoneWork.Text);
        }

        private void txtEmailPrivate_Leave(object sender, EventArgs e)
        {
            // The message does not stop focus from leaving or clear the text, so the address is
            // kept as typed.
            if (!NORNEREN.CommonCode.Communications.validateEmail(txtEmailPrivate.Text))
            {
                System.Windows.Forms.MessageBox.Show("Email address is not valid! Please make sure you enter a valid email address!");
            }
        }

        private void txtEmailWork_Leave(object sender, EventArgs e)
        {
            if (!NORNEREN.CommonCode.Communications.validateEmail(txtEmailWork.Text))
            {
                System.Windows.Forms.MessageBox.Show("Email address is not valid! Please make sure you enter a valid email address!");
            }
        }

        private void dgvPayHistory_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any change to a pay cell reloads the whole pay history for the loaded person.
            if (personnel != null)
            {
                loadPayHistory(personnel.Personnel_ID, true);
            }
        }

        private void frmDirectoryPersonnel_KeyUp(object sender, KeyEventArgs e)
        {
            // F12 runs the same search as the Search button, passing no sender or event data.
            if (e.KeyCode == Keys.F12)
            {
                btnSearch_Click(null, null);
            }
        }

        private void dgvPayHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only data cells in the Reason_For_Change column open the popup; header clicks give
            // row -1 and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvPayHistory.Columns["Reason_For_Change"].Index)
            {
                frmMultiLineTextPopup newForm = new frmMultiLineTextPopup(false);

                if (dgvPayHistory.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    newForm.textBox1.Text = dgvPayHistory.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }

                newForm.ShowDialog();
                // The popup's text is written back however the dialog was closed.
                dgvPayHistory.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newForm.textBox1.Text;
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops DataGridView from showing its default error
        /// dialog for bad cell values.
        /// </summary>
        private void dgvPayHistory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void btnDVLAAttachments_Click(object sender, EventArgs e)
        {
            // Same pattern as pay history: attachments open only when the main record has no
            // unsaved changes left after the save attempt.
            if (changesMade)
            {
                savePersonnelRecord();
            }

            if (!changesMade)
            {
                // Documents are grouped under a reference built from the person's ID; person 57,
                // for example, uses "Personnel 57 DVLA Docs".
                frmAttachments dvlaDocs = new frmAttachments("Personnel " + personnel.Personnel_ID.ToString() + " DVLA Docs", false, "DVLA-100", "", false);
                dvlaDocs.ShowDialog();
            }
        }

        private void btnCheckedThisYear_Click(object sender, EventArgs e)
        {
            // The licence history opens modal for the loaded person.
            frmDirectory.frmDrivingLicenceHistory auditHistory = new frmDirectory.frmDrivingLicenceHistory(personnel.Personnel_ID);
            auditHistory.ShowDialog();
        }

        private void loadHoliday()
        {
            // dtHoliday is cleared first so a reload does not add the years a second time.
            dtHoliday.Rows.Clear();
            DevExpress.Xpo.Session sess = new DevExpress.Xpo.Session();
            sess.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            // A dedicated session is used for this read and disposed once the rows have been
            // copied out.
            DevExpress.Xpo.XPCollection<tblPersonnelHoliday> holiday = new DevExpress.Xpo.XPCollection<tblPersonnelHoliday>(sess);

            holiday.CriteriaString = "Personnel_ID = " + personnel.Personnel_ID;
            // Years are loaded in ascending order because calcPayHistoryTotals chains the balance
            // in row order, and an out-of-order year would pick up the wrong brought-forward.
            holiday.Sorting.Add(new DevExpress.Xpo.SortProperty("Year", DevExpress.Xpo.DB.SortingDirection.Ascending));

            using (holiday)
            {
                holiday.Load();

                foreach (tblPersonnelHoliday holi in holiday)
                {
                    System.Data.DataRow newrow = dtHoliday.NewRow();
                    newrow["Detail_ID"] = holi.Detail_ID;
                    newrow["Year"] = holi.Year;
                    newrow["Brought_Forward"] = holi.Brought_Forward;
                    newrow["Annual_Entitlement"] = holi.Annual_Entitlement;
                    newrow["Days_Entitlement"] = holi.Days_Entitlement;
                    newrow["Adjustment"] = holi.Adjustment;
                    newrow["Notes"] = holi.Notes;
                    dtHoliday.Rows.Add(newrow);
                }
            }

            sess.Dispose();

            // Totals are worked out before binding so the grid first appears with chained
            // brought-forward, taken and carried-forward figures.
            calcPayHistoryTotals();

            dgvHolidayInformation.DataSource = dtHoliday;
        }

        private void calcPayHistoryTotals()
        {
            // remainder holds the previous dated year's Carried_Forward, which becomes the next
            // year's Brought_Forward.
            double remainder = 0;

            // The first row in the datatable is always the one where the user set the "Brought_Forward" Value
            bool first = true;

            foreach (System.Data.DataRow row in dtHoliday.Rows)
            {
                // Rows without a Year are skipped entirely; they neither use up the first row's
                // stored value nor move the chain on.
                if (row["Year"] != System.DBNull.Value && row["Year"].ToString() != "")
                {
                    double broughtForward = 0;
                    // Only the first dated row keeps its stored Brought_Forward; every later row
                    // is overwritten with the running remainder, so a typed value on a later row
                    // is replaced.
                    if (first)
                    {
                        double.TryParse(row["Brought_Forward"].ToString(), out broughtForward);
                        first = false;
                    }
                    else
                    {
                        // Get the value from the remainder
                        broughtForward = remainder;
                    }
                    row["Brought_Forward"] = broughtForward;
                    double annualAllowance = 0;
                    double adjustment = 0;
                    double.TryParse(row["Annual_Entitlement"].ToString(), out annualAllowance);
                    double.TryParse(row["Adjustment"].ToString(), out adjustment);
                    int intYear = 0;
                    int.TryParse(row["Year"].ToString(), out intYear);
                    double taken_booked = 0;
                    System.Data.DataTable dt = new System.Data.DataTable();
                    // Diary events flagged as holiday, absence or sickness records for this person
                    // are read for the calendar year, from 1 January of the year up to but not
                    // including 1 January of the next.
                    NORNEREN.CommonCode.Common.fillDataTable(dt, "SELECT tblDateKeeperEvents.* FROM tblDateKeeperEvents WHERE (Date >= '01/01/" + intYear + "' AND Date < '01/01/" + (intYear + 1) + "') AND Hol_Abs_Sick_Record = 1 AND Owner_ID = " + personnel.Personnel_ID + " ORDER BY Date ASC");

                    foreach (System.Data.DataRow rw in dt.Rows)
                    {
                        System.DateTime starttme, endtme, date;
                        double hours = 0;
                        if (System.DateTime.TryParse(rw["Date"].ToString(), out date))
                        {
                            if (System.DateTime.TryParse(rw["Start_Time"].ToString(), out starttme))
                            {
                                if (System.DateTime.TryParse(rw["End_Time"].ToString(), out endtme))
                                {
                                    // Start and end times are placed on the event's own date with
                                    // seconds dropped; 09:00 to 17:30 gives 510 minutes, which is
                                    // 8.5 hours.
                                    starttme = new System.DateTime(date.Year, date.Month, date.Day, starttme.Hour, starttme.Minute, 0);
                                    endtme = new System.DateTime(date.Year, date.Month, date.Day, endtme.Hour, endtme.Minute, 0);

                                    TimeSpan ts = endtme.Subtract(starttme);
                                    // Hours are rounded to two decimals; an end time earlier than
                                    // the start gives a negative figure.
                                    hours = System.Math.Round(ts.TotalMinutes / 60, 2);
                                    // Only annual, bank and shutdown holidays add to taken_booked;
                                    // sickness and any other event type add nothing.
                                    switch (rw["Event_Type"].ToString())
                                    {
                                        case "Sickness - Paid":
                                            break;
                                        case "Sickness - Unpaid":
                                            break;
                                        case "Holiday - Annual":
                                            taken_booked += hours;
                                            break;
                                        case "Holiday - Bank":
                                            taken_booked += hours;
                                            break;
                                        case "Holiday - Shutdown":
                                            taken_booked += hours;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    row["Taken_Booked"] = taken_booked;
                    // Brought forward 2, entitlement 25, adjustment 1 and 20 taken leave 8 carried
                    // forward, which becomes the next year's brought-forward.
                    remainder = broughtForward + annualAllowance + adjustment - taken_booked;
                    row["Carried_Forward"] = remainder;
                }
            }
        }

        /// <summary>
        /// Non-numeric or empty text yields 0 instead of throwing.
        /// </summary>
        private static int ParsedYear(string text)
        {
            int year;

            return int.TryParse(text, out year) ? year : 0;
        }

        /// <summary>
        /// Writes the chained Brought Forward of every year back to its own record.
        /// </summary>
        private void persistHolidayChain()
        {
            // Only rows that already have a non-zero Detail_ID are written; rows not yet saved
            // have no record to update.
            foreach (System.Data.DataRow row in dtHoliday.Rows)
            {
                int detailId = 0;

                if (row["Detail_ID"] != System.DBNull.Value && int.TryParse(row["Detail_ID"].ToString(), out detailId) && detailId != 0)
                {
                    double broughtForward = 0;
                    // The value written is the one calcPayHistoryTotals placed in the row, so this
                    // must run after the recalculation.
                    double.TryParse(row["Brought_Forward"].ToString(), out broughtForward);

                    NORNEREN.CommonCode.Common.executeNonQuery(
                        "UPDATE tblPersonnelHoliday SET Brought_Forward = @BroughtForward WHERE Detail_ID = @DetailID",
                        new System.Data.SqlClient.SqlParameter[]
                        {
                            new System.Data.SqlClient.SqlParameter("@BroughtForward", System.Data.SqlDbType.Float) { Value = broughtForward },
                            new System.Data.SqlClient.SqlParameter("@DetailID", System.Data.SqlDbType.Int) { Value = detailId }
                        });
                }
            }
        }

        /// <summary>
        /// Creates or updates the holiday record behind one grid row from its cell values and
        /// writes the record's ID back into the row.
        /// </summary>
        private void saveHolidayRow(DataGridViewRow row)
        {
            int currentID = 0;

            // A null ID cell leaves currentID at 0; when no record is found for the ID, a new one
            // is created below.
            if (row.Cells["Holiday_Detail_ID"].Value != null)
            {
                int.TryParse(row.Cells["Holiday_Detail_ID"].Value.ToString(), out currentID);
            }

            Database_Objects.tblPersonnelHoliday updatedHoliday = DevExpress.Xpo.XpoDefault.Session.GetObjectByKey<tblPersonnelHoliday>(currentID);

            if (updatedHoliday == null)
            {
                updatedHoliday = new tblPersonnelHoliday();
            }

            // Year and Notes are stored as the cells' text.
            updatedHoliday.Year = row.Cells["Holiday_Year"].Value.ToString();
            updatedHoliday.Notes = row.Cells["Holiday_Notes"].Value.ToString();
            double broughtForward = 0;
            // Non-numeric figures are saved as 0 rather than rejected.
            double.TryParse(row.Cells["Holiday_Brought_Forward"].Value.ToString(), out broughtForward);
            updatedHoliday.Brought_Forward = broughtForward;
            double annualEntitlement = 0;
            double.TryParse(row.Cells["Holiday_Annual_Entitlement"].Value.ToString(), out annualEntitlement);
            updatedHoliday.Annual_Entitlement = annualEntitlement;
            double adjustment = 0;
            double.TryParse(row.Cells["Holiday_Adjustment"].Value.ToString(), out adjustment);
            updatedHoliday.Adjustment = adjustment;
            updatedHoliday.Personnel_ID = personnel.Personnel_ID;
            updatedHoliday.Save();
            // Writing the ID back makes the next edit of this row update the same record instead
            // of creating another.
            row.Cells["Holiday_Detail_ID"].Value = updatedHoliday.Detail_ID;
        }

        /// <summary>
        /// Deletes the holiday record behind a row as the user removes it; rows whose ID does not
        /// parse are removed from the grid without any database delete.
        /// </summary>
        private void dgvHolidayInformation_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int rowID = 0;
            if (int.TryParse(e.Row.Cells["Holiday_Detail_ID"].Value.ToString(), out rowID))
            {
                DevExpress.Xpo.XpoDefault.Session.ExecuteNonQuery("DELETE FROM tblPersonnelHoliday WHERE Detail_ID = " + rowID);
            }
        }

        /// <summary>
        /// Order matters: the recalculation updates the chained figures first, then this row is
        /// saved with them, then every year's brought-forward is written back; without the last
        /// step, later years would keep stale balances in the database.
        /// </summary>
        private void dgvHolidayInformation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Recalculate the holidays and update the datagrid
            calcPayHistoryTotals();

            //Save the values of the row
            saveHolidayRow(dgvHolidayInformation.Rows[e.RowIndex]);

            //And chain that figure forward to every year after this one
            persistHolidayChain();
        }

        /// <summary>
        /// Loads diary events marked as training for this person; a failed read is swallowed and
        /// the grid is bound to the empty table created just before it.
        /// </summary>
        private void loadTrainingRecords()
        {
            try
            {
                dtTraining = new System.Data.DataTable();
                NORNEREN.CommonCode.Common.fillDataTable(dtTraining, "SELECT * FROM tblDateKeeperEvents WHERE Training = 1 AND Owner_ID = " + personnel.Personnel_ID);
            }
            catch
            {
            }

            dgvTraning.DataSource = dtTraining;
        }
    }
}

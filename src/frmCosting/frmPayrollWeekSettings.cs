/*
 * Lets a user view and save the two stored dates that payroll week numbering rests on: the start
 * of payroll week 1 and a Sunday that starts a fortnightly pay period. Load reads both dates
 * through PayrollWeeks, and every later change to a picker or tick box reruns Describe, which
 * states what the chosen dates make of one reference week, weekInQuestion. Load, SnapToSunday and
 * Describe share the loading flag, so values set in code neither snap nor describe partway
 * through. Save writes only the ticked dates, asks before week 1 moves, and sets SettingsSaved for
 * the caller.
 */
using System;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmCosting {
    public class frmPayrollWeekSettings : Form {
        /// <summary>
        /// weekToDescribe may be any day; it is taken to its SundayOf value, and with no argument
        /// the week before the current one is used.
        /// </summary>
        public frmPayrollWeekSettings(DateTime? weekToDescribe = null) {
            InitializeComponent();
            //the week the explanation under each date is written against - the
            //last one that is complete unless someone is correcting an older
            //week, because a date only ever means something relative to a week
            weekInQuestion = PayrollWeeks.SundayOf(weekToDescribe ?? LastCompleteWeek());
        }

        private readonly DateTime weekInQuestion;
        /// <summary>
        /// True while code is setting control values; Describe and SnapToSunday both return at once
        /// while it is set, so the events those assignments raise do nothing.
        /// </summary>
        private bool loading;

        /// <summary>
        /// Lets the opener tell after the dialog closes whether Save wrote anything; it stays false
        /// on Close or when a week 1 change is declined.
        /// </summary>
        public bool SettingsSaved { get; private set; }

        private static DateTime LastCompleteWeek() {
            // Steps back seven days from the current week's Sunday, so a form opened midweek
            // describes the week just finished rather than the one still running.
            return PayrollWeeks.SundayOf(DateTime.Today).AddDays(-7);
        }

        private void frmPayrollWeekSettings_Load(object sender, EventArgs e) {
            loading = true;

            lblWeekDescribed.Text = "Dates below are described against the week ending "
                + weekInQuestion.AddDays(6).ToString("dd/MM/yyyy") + ".";

            DateTime? weekOne = PayrollWeeks.WeekOneStart();
            DateTime? fortnight = PayrollWeeks.FortnightStart();

            cbWeekOneSet.Checked = weekOne.HasValue;
            // An unset date leaves the picker on weekInQuestion, so ticking the box starts from
            // the described week.
            dtpWeekOne.Value = weekOne ?? weekInQuestion;

            cbFortnightSet.Checked = fortnight.HasValue;
            dtpFortnight.Value = fortnight ?? weekInQuestion;

            // Set directly because assigning false to an already unticked box raises no
            // CheckedChanged, so the handler would not disable the picker.
            dtpWeekOne.Enabled = cbWeekOneSet.Checked;
            dtpFortnight.Enabled = cbFortnightSet.Checked;

            loading = false;
            // Called once here after loading is cleared, because every Describe triggered by the
            // assignments above returned early.
            Describe();
        }

        private void dtpWeekOne_ValueChanged(object sender, EventArgs e) {
            SnapToSunday(dtpWeekOne);
            Describe();
        }

        private void dtpFortnight_ValueChanged(object sender, EventArgs e) {
            SnapToSunday(dtpFortnight);
            Describe();
        }

        //the picker has no reliable way to stop itself landing on any other day,
        //so the Sunday is taken in code rather than hoped for
        private void SnapToSunday(DateTimePicker picker) {
            // Skipped during Load, so stored values are shown exactly as read.
            if (loading) { return; }
            DateTime sunday = PayrollWeeks.SundayOf(picker.Value);
            // Returning when already on the Sunday ends the chain: the reassignment below raises
            // ValueChanged again, and loading keeps that nested call from snapping or describing,
            // so the outer handler's Describe then sees the snapped value.
            if (picker.Value.Date == sunday) { return; }

            loading = true;
            picker.Value = sunday;
            loading = false;
        }

        private void cbWeekOneSet_CheckedChanged(object sender, EventArgs e) {
            dtpWeekOne.Enabled = cbWeekOneSet.Checked;
            Describe();
        }

        private void cbFortnightSet_CheckedChanged(object sender, EventArgs e) {
            dtpFortnight.Enabled = cbFortnightSet.Checked;
            Describe();
        }

        //What each date ACTUALLY DOES, restated out loud in the second line of
        //its control. Working out which fortnight a date makes is the part worth
        //saying back
        private void Describe() {
            if (loading) { return; }

            if (!cbWeekOneSet.Checked) {
                lblWeekOneMeans.Text = "Not set. Week numbers cannot be worked out, so the payroll journal and the hours email will both refuse to run.";
                lblFortnightMeans.Text = "The fortnight cannot be described until payroll week 1 is set above.";
                return;
            }

            DateTime weekOne = PayrollWeeks.SundayOf(dtpWeekOne.Value);
            // Counted from the picker's Sunday rather than the stored date, so the label previews
            // a choice that is not yet saved.
            int weekNumber = PayrollWeeks.WeekNumber(weekInQuestion, weekOne);

            lblWeekOneMeans.Text = "Makes the week ending " + weekInQuestion.AddDays(6).ToString("dd/MM/yyyy")
                + " payroll week " + weekNumber + ".";

            // This only warns; nothing on the form stops an out-of-range week 1 from being saved.
            if (weekNumber < 1 || weekNumber > PayrollWeeks.LastWeekOfPayrollYear) {
                lblWeekOneMeans.Text += " A payroll year does not run past week "
                    + PayrollWeeks.LastWeekOfPayrollYear + ", so this date looks wrong.";
            }

            if (!cbFortnightSet.Checked) {
                lblFortnightMeans.Text = "Not set. The payroll journal will refuse to run for a fortnightly pay period, and the hours email will not know which two weeks make a fortnight.";
                return;
            }

            // Asks for the two-week period containing weekInQuestion, counted with weekOne and
            // anchored at the fortnight picker's Sunday; the reference week is the first week when
            // its own number equals the period's FirstWeek.
            PayrollWeeks.Period fortnight = PayrollWeeks.PeriodContaining(
                weekInQuestion, weekOne, 2, PayrollWeeks.SundayOf(dtpFortnight.Value));

            bool firstWeek = PayrollWeeks.WeekNumber(weekInQuestion, weekOne) == fortnight.FirstWeek;
            lblFortnightMeans.Text = "Makes the week ending " + weekInQuestion.AddDays(6).ToString("dd/MM/yyyy")
                + (firstWeek ? " the FIRST" : " the SECOND")
                + " week of its fortnight, so the pay fortnight is "
                + PayrollWeeks.Describe(fortnight) + ".";
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // With both boxes unticked nothing is written, SettingsSaved stays false and the form
            // stays open.
            if (!cbWeekOneSet.Checked && !cbFortnightSet.Checked) {
                MessageBox.Show("Neither date is ticked, so there is nothing to save.",
                    "Payroll Week Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The stored value is read before anything is saved, so the picker is compared against
            // what is currently in effect.
            DateTime? from = PayrollWeeks.WeekOneStart();

            if (cbWeekOneSet.Checked) {
                DateTime to = PayrollWeeks.SundayOf(dtpWeekOne.Value);

                //week one is the number *every* week in DataHub is counted from, and numbers
                //are never stored - PayrollWeeks.WeekNumber is just arithmetic, so weeks that
                //are already reconciled, authorised, emailed to employees and posted to the
                //journal all change number the moment this is saved
                if (from != to && !ConfirmWeekOneChange(from, to)) {
                    // A null stored value also differs from to, so setting week 1 for the first
                    // time asks as well; declining returns before either date is saved, even a
                    // ticked fortnight.
                    return;
                }

                PayrollWeeks.SaveWeekOneStart(to);
            }

            if (cbFortnightSet.Checked) {
                //stored as the Sunday, so it only ever compares against Sundays
                PayrollWeeks.SaveFortnightStart(PayrollWeeks.SundayOf(dtpFortnight.Value));
            }

            // Saved() reads both dates back through PayrollWeeks rather than from the pickers, so
            // the message reports what is stored, with "not set" for a date never saved.
            SettingsSaved = true;
            MessageBox.Show(Saved(), "Payroll Week Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private string Saved() {
            DateTime? weekOne = PayrollWeeks.WeekOneStart();
            DateTime? fortnight = PayrollWeeks.FortnightStart();

            return "Saved."
                + Environment.NewLine + Environment.NewLine
                + "Payroll week 1 starts: " + (weekOne.HasValue ? weekOne.Value.ToString("dd/MM/yyyy") : "not set")
                + Environment.NewLine
                + "Fortnightly pay period starts: " + (fortnight.HasValue ? fortnight.Value.ToString("dd/MM/yyyy") : "not set");
        }

        //spelled out rather than "are you sure" - the consequence in this case is
        //not recoverable and is not visible anywhere else
        private bool ConfirmWeekOneChange(DateTime? from, DateTime to) {
            string before = from.HasValue
                ? "Payroll week 1 is currently " + from.Value.ToString("dd/MM/yyyy") + " and would become " + to.ToString("dd/MM/yyyy") + "."
                : "Payroll week 1 has not been set before. Setting it to " + to.ToString("dd/MM/yyyy") + " gives every week in DataHub its number.";

            // The number weekInQuestion would get under the new week 1, shown so the user can
            // check it against a payroll run before the stored date moves.
            int after = PayrollWeeks.WeekNumber(weekInQuestion, PayrollWeeks.SundayOf(to));

            return MessageBox.Show(
                    before + Environment.NewLine + Environment.NewLine
                    + "Every payroll week number comes from this one date - there is no stored list of weeks, so a week's number is worked out from it every time it is shown. "
                    + "Changing it does not apply from now on: it renumbers weeks that have already been reconciled, authorised, emailed to employees and posted to journals, and nothing records that they moved."
                    + Environment.NewLine + Environment.NewLine
                    + "After this, the week ending " + weekInQuestion.AddDays(6).ToString("dd/MM/yyyy")
                    + " is payroll week " + after + ". Check that against the payroll run before saying yes."
                    + Environment.NewLine + Environment.NewLine
                    + "Change it?",
                    "Payroll Week 1", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private void btnClose_Click(object sender, EventArgs e) {
            Close();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblWeekDescribed;
        private System.Windows.Forms.GroupBox grpWeekOne;
        private System.Windows.Forms.CheckBox cbWeekOneSet;
        private System.Windows.Forms.DateTimePicker dtpWeekOne;
        private System.Windows.Forms.Label lblWeekOneWhat;
        private System.Windows.Forms.Label lblWeekOneMeans;
        private System.Windows.Forms.GroupBox grpFortnight;
        private System.Windows.Forms.CheckBox cbFortnightSet;
        private System.Windows.Forms.DateTimePicker dtpFortnight;
        private System.Windows.Forms.Label lblFortnightWhat;
        private System.Windows.Forms.Label lblFortnightMeans;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached here, before Load runs, so the assignments made in Load raise
        /// them; both tick boxes start unticked.
        /// </summary>
        private void InitializeComponent() {
            this.lblWeekDescribed = new System.Windows.Forms.Label();
            this.grpWeekOne = new System.Windows.Forms.GroupBox();
            this.cbWeekOneSet = new System.Windows.Forms.CheckBox();
            this.dtpWeekOne = new System.Windows.Forms.DateTimePicker();
            this.lblWeekOneWhat = new System.Windows.Forms.Label();
            this.lblWeekOneMeans = new System.Windows.Forms.Label();
            this.grpFortnight = new System.Windows.Forms.GroupBox();
            this.cbFortnightSet = new System.Windows.Forms.CheckBox();
            this.dtpFortnight = new System.Windows.Forms.DateTimePicker();
            this.lblFortnightWhat = new System.Windows.Forms.Label();
            this.lblFortnightMeans = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpWeekOne.SuspendLayout();
            this.grpFortnight.SuspendLayout();
            this.SuspendLayout();

            this.lblWeekDescribed.AutoSize = true;
            this.lblWeekDescribed.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblWeekDescribed.Location = new System.Drawing.Point(14, 12);
            this.lblWeekDescribed.Name = "lblWeekDescribed";
            this.lblWeekDescribed.Size = new System.Drawing.Size(200, 13);
            this.lblWeekDescribed.TabIndex = 0;
            this.lblWeekDescribed.Text = "Dates are described against a week.";

            this.grpWeekOne.Controls.Add(this.cbWeekOneSet);
            this.grpWeekOne.Controls.Add(this.dtpWeekOne);
            this.grpWeekOne.Controls.Add(this.lblWeekOneWhat);
            this.grpWeekOne.Controls.Add(this.lblWeekOneMeans);
            this.grpWeekOne.Location = new System.Drawing.Point(12, 34);
            this.grpWeekOne.Name = "grpWeekOne";
            this.grpWeekOne.Size = new System.Drawing.Size(560, 136);
            this.grpWeekOne.TabIndex = 1;
            this.grpWeekOne.TabStop = false;
            this.grpWeekOne.Text = "Payroll week 1 starts";

            this.cbWeekOneSet.AutoSize = true;
            this.cbWeekOneSet.Location = new System.Drawing.Point(16, 26);
            this.cbWeekOneSet.Name = "cbWeekOneSet";
            this.cbWeekOneSet.Size = new System.Drawing.Size(240, 17);
            this.cbWeekOneSet.TabIndex = 0;
            this.cbWeekOneSet.Text = "Set this date (untick to leave it unchanged)";
            this.cbWeekOneSet.UseVisualStyleBackColor = true;
            this.cbWeekOneSet.CheckedChanged += new System.EventHandler(this.cbWeekOneSet_CheckedChanged);

            this.dtpWeekOne.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpWeekOne.Location = new System.Drawing.Point(272, 23);
            this.dtpWeekOne.Name = "dtpWeekOne";
            this.dtpWeekOne.Size = new System.Drawing.Size(120, 20);
            this.dtpWeekOne.TabIndex = 1;
            this.dtpWeekOne.ValueChanged += new System.EventHandler(this.dtpWeekOne_ValueChanged);

            this.lblWeekOneWhat.Location = new System.Drawing.Point(16, 54);
            this.lblWeekOneWhat.Name = "lblWeekOneWhat";
            this.lblWeekOneWhat.Size = new System.Drawing.Size(528, 32);
            this.lblWeekOneWhat.TabIndex = 2;
            this.lblWeekOneWhat.Text = "The Sunday payroll week 1 of the current payroll year begins on. Every week number in DataHub is counted from it, so it only needs setting once a payroll year. Any day of that week will do - it is stored as the Sunday.";

            this.lblWeekOneMeans.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblWeekOneMeans.Location = new System.Drawing.Point(16, 92);
            this.lblWeekOneMeans.Name = "lblWeekOneMeans";
            this.lblWeekOneMeans.Size = new System.Drawing.Size(528, 32);
            this.lblWeekOneMeans.TabIndex = 3;
            this.lblWeekOneMeans.Text = "-";

            this.grpFortnight.Controls.Add(this.cbFortnightSet);
            this.grpFortnight.Controls.Add(this.dtpFortnight);
            this.grpFortnight.Controls.Add(this.lblFortnightWhat);
            this.grpFortnight.Controls.Add(this.lblFortnightMeans);
            this.grpFortnight.Location = new System.Drawing.Point(12, 180);
            this.grpFortnight.Name = "grpFortnight";
            this.grpFortnight.Size = new System.Drawing.Size(560, 136);
            this.grpFortnight.TabIndex = 2;
            this.grpFortnight.TabStop = false;
            this.grpFortnight.Text = "Fortnightly pay period starts";

            this.cbFortnightSet.AutoSize = true;
            this.cbFortnightSet.Location = new System.Drawing.Point(16, 26);
            this.cbFortnightSet.Name = "cbFortnightSet";
            this.cbFortnightSet.Size = new System.Drawing.Size(240, 17);
            this.cbFortnightSet.TabIndex = 0;
            this.cbFortnightSet.Text = "Set this date (untick to leave it unchanged)";
            this.cbFortnightSet.UseVisualStyleBackColor = true;
            this.cbFortnightSet.CheckedChanged += new System.EventHandler(this.cbFortnightSet_CheckedChanged);

            this.dtpFortnight.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFortnight.Location = new System.Drawing.Point(272, 23);
            this.dtpFortnight.Name = "dtpFortnight";
            this.dtpFortnight.Size = new System.Drawing.Size(120, 20);
            this.dtpFortnight.TabIndex = 1;
            this.dtpFortnight.ValueChanged += new System.EventHandler(this.dtpFortnight_ValueChanged);

            this.lblFortnightWhat.Location = new System.Drawing.Point(16, 54);
            this.lblFortnightWhat.Name = "lblFortnightWhat";
            this.lblFortnightWhat.Size = new System.Drawing.Size(528, 32);
            this.lblFortnightWhat.TabIndex = 2;
            this.lblFortnightWhat.Text = "Any Sunday that STARTS a fortnightly pay period. The fortnightly cycle is not in step with counting from week 1, so it needs its own date - but only the first of the two weeks matters, so this never needs maintaining once it is right.";

            this.lblFortnightMeans.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFortnightMeans.Location = new System.Drawing.Point(16, 92);
            this.lblFortnightMeans.Name = "lblFortnightMeans";
            this.lblFortnightMeans.Size = new System.Drawing.Size(528, 32);
            this.lblFortnightMeans.TabIndex = 3;
            this.lblFortnightMeans.Text = "-";

            this.btnSave.Location = new System.Drawing.Point(390, 328);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            this.btnClose.Location = new System.Drawing.Point(486, 328);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 368);
            this.Controls.Add(this.lblWeekDescribed);
            this.Controls.Add(this.grpWeekOne);
            this.Controls.Add(this.grpFortnight);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayrollWeekSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Payroll Week Settings";
            this.Load += new System.EventHandler(this.frmPayrollWeekSettings_Load);
            this.grpWeekOne.ResumeLayout(false);
            this.grpWeekOne.PerformLayout();
            this.grpFortnight.ResumeLayout(false);
            this.grpFortnight.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

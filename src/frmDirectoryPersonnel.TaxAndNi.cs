/*
 * Builds the tax, National Insurance, student loan, pension and holiday controls for a personnel
 * record, fills them from the record, shows a live check of what they hold, and copies edited
 * values back on save. Stored codes pass through SelectOption and OptionCode, and numbers and
 * dates through Figure, ShortDate, ReadFigure and ReadDate, so the same text forms are written and
 * read back. Every built control reports edits to NoteBasisChange, which sets changesMade and
 * rebuilds the review from CurrentPayrollBasis unless isLoading is set. Saving is skipped entirely
 * for a redacted view, so the blanks RedactTaxAndNi puts on screen are never written back.
 */
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Globalization;

namespace NORNEREN
{
    public partial class frmDirectoryPersonnel : System.Windows.Forms.Form
    {
        // ---------------------------------------------------------------
        // Student loan is a select, not a yes/no.
        // ---------------------------------------------------------------
        private void BuildStudentLoanGroup(System.Windows.Forms.GroupBox box)
        {
            // No blank option.
            cmbStudentLoanPlan = BasisCombo(PayrollBasis.StudentLoanPlan.Options, false);
            // The caption row holds the combo, and the checkbox below is placed at the caption's
            // left edge so the two line up.
            BasisRow(box, "Student Loan Plan", cmbStudentLoanPlan, 0, 205);

            cbPostgraduateLoan = new System.Windows.Forms.CheckBox()
            {
                Text = "Also repaying a postgraduate loan",
                AutoSize = true,
                ForeColor = System.Drawing.Color.Black,
                Location = new System.Drawing.Point(BasisCaptionLeft, 57)
            };
            // The checkbox shares the handler used by the combos and date boxes, so ticking it
            // marks the form changed and refreshes the review.
            cbPostgraduateLoan.CheckedChanged += NoteBasisChange;
            box.Controls.Add(cbPostgraduateLoan);
        }

        // --------------------------------------------------------------
        // Choices
        //
        // A blank entry, where offered, reads as 'not recorded'.
        // --------------------------------------------------------------
        private System.Windows.Forms.ComboBox BasisCombo(PayrollBasis.Option[] options)
        {
            // Offers the 'not recorded' entry by default; only the student loan plan opts out of
            // it.
            return BasisCombo(options, true);
        }

        /// <summary>
        /// Each combo lists PayrollBasis.Option items, so SelectOption and OptionCode can match and
        /// read them by Code rather than by display text.
        /// </summary>
        private System.Windows.Forms.ComboBox BasisCombo(PayrollBasis.Option[] options, bool withBlank)
        {
            var combo = new System.Windows.Forms.ComboBox()
            {
                DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList
            };
            if (withBlank)
            {
                // The blank entry has an empty code, so OptionCode returns the same empty string
                // for it as for no selection at all.
                combo.Items.Add(new PayrollBasis.Option(string.Empty, "not recorded"));
            }
            foreach (var option in options)
            {
                combo.Items.Add(option);
            }
            // Measured here, after all items are added, using the combo's font at this moment; an
            // item added later by SelectOption is not measured.
            WidenDropDown(combo);
            // Selecting during load also raises this event, which is why NoteBasisChange checks
            // isLoading first.
            combo.SelectedIndexChanged += NoteBasisChange;
            return combo;
        }

        // Size the drop-down to the widest entry, capped so a very long
        // line cannot throw half the screen across.
        private static void WidenDropDown(System.Windows.Forms.ComboBox combo)
        {
            if (combo == null) { return; }
            // Starting from the control's own width means the list is never narrower than the
            // closed box.
            var widest = combo.Width;
            foreach (var item in combo.Items)
            {
                if (item == null) { continue; }
                var wanted = System.Windows.Forms.TextRenderer
                    .MeasureText(item.ToString(), combo.Font).Width;
                if (wanted > widest) { widest = wanted; }
            }
            // Example: a box 150 px wide with a longest item of 300 px and a 17 px scrollbar gives
            // 300 + 17 + 8 = 325 px; a 700 px item would give 725, cut to 600.
            combo.DropDownWidth = System.Math.Min(
                widest + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8, 600);
        }

        /// <summary>
        /// The two-digit, two-digit, four-digit mask matches what ShortDate writes under a culture
        /// whose short date has that shape, and ReadDate parses the result back.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox BasisDate()
        {
            var box = new System.Windows.Forms.MaskedTextBox()
            {
                Mask = "00/00/0000",
                ValidatingType = typeof(System.DateTime),
                BorderStyle = System.Windows.Forms.BorderStyle.None
            };
            box.TextChanged += NoteBasisChange;
            return box;
        }

        // Select the option for a stored code; if the code is not one this
        // version offers, add it so the review names it rather than the
        // form quietly displaying something else.
        private void SelectOption(System.Windows.Forms.ComboBox combo, string stored)
        {
            if (combo == null) { return; }
            // A null code is treated the same as an empty one, and surrounding spaces are ignored
            // before comparing.
            var wanted = stored == null ? string.Empty : stored.Trim();
            foreach (var item in combo.Items)
            {
                var option = item as PayrollBasis.Option;
                // Codes match without regard to case, so a stored lower-case code still selects
                // the option whose code is upper-case.
                if (option != null && string.Equals(option.Code, wanted, StringComparison.OrdinalIgnoreCase))
                {
                    // Selecting the stored item itself, not an index, keeps the match right even
                    // after unknown entries have been appended.
                    combo.SelectedItem = item;
                    return;
                }
            }
            if (wanted.Length == 0)
            {
                // With no stored code and no match, the first item is chosen: the 'not recorded'
                // entry in a combo that has one, but the first real plan in the student loan
                // combo, which has none.
                combo.SelectedIndex = combo.Items.Count > 0 ? 0 : -1;
                return;
            }
            // The entry keeps the stored code, so OptionCode hands the same code back and an
            // untouched value saves unchanged. A second call with the same code finds this entry
            // in the loop above rather than adding another.
            var unknown = new PayrollBasis.Option(wanted, "not a value this version recognises");
            combo.Items.Add(unknown);
            combo.SelectedItem = unknown;
        }

        private string OptionCode(System.Windows.Forms.ComboBox combo)
        {
            if (combo == null) { return string.Empty; }
            // Returns an empty string when nothing is selected, as well as for the blank entry.
            var option = combo.SelectedItem as PayrollBasis.Option;
            return option != null ? option.Code : string.Empty;
        }

        // --------------------------------------------------------------
        // Tax code
        //
        // Normalised, and its plain-English meaning shown, so staff read
        // back what the code they typed means before they save it.
        // --------------------------------------------------------------
        private void NormaliseTaxCode()
        {
            if (txtTaxCode == null) { return; }
            var parsed = TaxCode.Parse(txtTaxCode.Text);
            // The box is rewritten only when the parse succeeds and the text actually differs, so
            // an invalid code stays exactly as typed for the user to correct.
            if (parsed.IsValid && !string.Equals(txtTaxCode.Text, parsed.Normalised))
            {
                txtTaxCode.Text = parsed.Normalised;
            }
            // A non-cumulative marker in the code selects Week 1 / Month 1.
            if (parsed.NonCumulativeMarker)
            {
                // Selection goes through SelectOption, which matches on option code and appends an
                // entry if no option carries this one.
                SelectOption(cmbTaxBasis, "Week 1 / Month 1");
            }
            ShowTaxAndNiReview();
        }

        // Director's NI details are only worth keeping for a director.
        private void ApplyDirectorFieldState()
        {
            // With no director checkbox the fields below are treated as not applicable.
            bool isDirector = cbDirector != null && cbDirector.Checked;
            if (txtDirectorAppointedOn != null)
            {
                // The date box is made read-only rather than disabled, and the NI method combo is
                // disabled; neither has its value cleared, so earlier entries stay visible and are
                // still saved if edited.
                txtDirectorAppointedOn.ReadOnly = !isDirector;
                PaintBasisField(txtDirectorAppointedOn, isDirector);
            }
            if (cmbDirectorNiMethod != null)
            {
                cmbDirectorNiMethod.Enabled = isDirector;
                PaintBasisField(cmbDirectorNiMethod, isDirector);
            }
        }

        // Colour the field, and the panel around it so its outline
        // matches the fill.
        private static void PaintBasisField(System.Windows.Forms.Control field, bool editable)
        {
            if (field == null) { return; }
            var fill = editable ? ModernTheme.FieldFill : ModernTheme.Surface;
            field.BackColor = fill;
            field.ForeColor = editable ? ModernTheme.FieldText : ModernTheme.LabelText;
            // Fields sit inside bordered panels; colouring only the field would leave the panel's
            // fill around it in the old colour.
            var cell = field.Parent as System.Windows.Forms.Panel;
            if (cell != null)
            {
                cell.BackColor = fill;
                cell.Invalidate();
            }
        }

        private void NoteBasisChange(object sender, System.EventArgs e)
        {
            // Load fills controls programmatically; without this check, opening a record would
            // mark it changed.
            if (isLoading) { return; }
            changesMade = true;
            ShowTaxAndNiReview();
        }

        // --------------------------------------------------------------
        // Load
        // --------------------------------------------------------------
        private void LoadTaxAndNi()
        {
            // The tab may not have been built, and without a record there is nothing to show.
            if (tpTaxAndNi == null || personnel == null) { return; }
            txtTaxCode.Text = personnel.Tax_Code;
            SelectOption(cmbTaxBasis, personnel.Tax_Basis);
            SelectOption(cmbStarterDeclaration, personnel.Starter_Declaration);
            SelectOption(cmbNiCategory, personnel.NI_Category);
            SelectOption(cmbDirectorNiMethod, personnel.Director_NI_Method);
            SelectOption(cmbStudentLoanPlan, personnel.Student_Loan_Plan);
            SelectOption(cmbPensionStatus, personnel.Pension_Status);
            SelectOption(cmbPensionContributionMethod, personnel.Pension_Contribution_Method);
            // Holiday flags are stored as values and shown as yes/no codes; YesNo.Write turns the
            // stored value into the option code the combo matches.
            SelectOption(cmbHolidayPaid, PayrollBasis.YesNo.Write(personnel.Holiday_Paid));
            SelectOption(cmbHolidayEnhancement, PayrollBasis.YesNo.Write(personnel.Holiday_Enhancement));
            // N2 gives two decimals with group separators in the current culture, e.g. 1234.5
            // becomes "1,234.50" under a UK culture, which ReadFigure accepts back.
            txtP45PreviousPay.Text = Figure(personnel.P45_Previous_Pay, "N2");
            txtP45PreviousTax.Text = Figure(personnel.P45_Previous_Tax, "N2");
            // Percentages drop trailing zeros: 5 shows as "5" and 5.5 as "5.5".
            txtPensionEmployeePercent.Text = Figure(personnel.Pension_Employee_Percent, "0.##");
            txtPensionEmployerPercent.Text = Figure(personnel.Pension_Employer_Percent, "0.##");
            txtPensionEmployeeAmount.Text = Figure(personnel.Pension_Employee_Amount, "N2");
            txtPensionAdditionalAmount.Text = Figure(personnel.Pension_Additional_Amount, "N2");
            cbDirector.Checked = personnel.Director;
            cbPostgraduateLoan.Checked = personnel.Postgraduate_Loan;
            txtDirectorAppointedOn.Text = ShortDate(personnel.Director_Appointed_On);
            txtPensionStatusFrom.Text = ShortDate(personnel.Pension_Status_From);
            // Runs after cbDirector is set so the director fields take the state of the loaded
            // record.
            ApplyDirectorFieldState();
            // Called last so the review reflects every loaded value.
            ShowTaxAndNiReview();
        }

        private static string ShortDate(DateTime? value)
        {
            return value.HasValue ? value.Value.ToShortDateString() : string.Empty;
        }

        // --------------------------------------------------------------
        // Save
        // --------------------------------------------------------------
        private void SaveTaxAndNi(tblPersonnel newPerson)
        {
            // A redacted viewer returns here, so the blanked tax code, NI category and P45 figures
            // never overwrite the record.
            if (tpTaxAndNi == null || newPerson == null || redactSensitiveDataForViewer) { return; }
            // Each field is copied only when edited reports a change, so untouched fields keep
            // whatever newPerson already holds.
            if (edited(txtTaxCode)) { newPerson.Tax_Code = TaxCode.ToStored(txtTaxCode.Text); }
            if (edited(cmbTaxBasis)) { newPerson.Tax_Basis = OptionCode(cmbTaxBasis); }
            if (edited(cmbStarterDeclaration)) { newPerson.Starter_Declaration = OptionCode(cmbStarterDeclaration); }
            if (edited(cmbNiCategory)) { newPerson.NI_Category = OptionCode(cmbNiCategory); }
            if (edited(cmbStudentLoanPlan)) { newPerson.Student_Loan_Plan = OptionCode(cmbStudentLoanPlan); }
            if (edited(txtP45PreviousPay)) { newPerson.P45_Previous_Pay = ReadFigure(txtP45PreviousPay); }
            if (edited(txtP45PreviousTax)) { newPerson.P45_Previous_Tax = ReadFigure(txtP45PreviousTax); }
            if (edited(txtPensionEmployeePercent)) { newPerson.Pension_Employee_Percent = ReadFigure(txtPensionEmployeePercent); }
            if (edited(txtPensionEmployerPercent)) { newPerson.Pension_Employer_Percent = ReadFigure(txtPensionEmployerPercent); }
            if (edited(txtPensionEmployeeAmount)) { newPerson.Pension_Employee_Amount = ReadFigure(txtPensionEmployeeAmount); }
            if (edited(txtPensionAdditionalAmount)) { newPerson.Pension_Additional_Amount = ReadFigure(txtPensionAdditionalAmount); }
            if (edited(cmbPensionStatus)) { newPerson.Pension_Status = OptionCode(cmbPensionStatus); }
            if (edited(cmbPensionContributionMethod)) { newPerson.Pension_Contribution_Method = OptionCode(cmbPensionContributionMethod); }
            if (edited(txtPensionStatusFrom)) { newPerson.Pension_Status_From = ReadDate(txtPensionStatusFrom); }
            // YesNo.Read turns the selected option code back into the stored flag, the reverse of
            // YesNo.Write during load.
            if (edited(cmbHolidayPaid)) { newPerson.Holiday_Paid = PayrollBasis.YesNo.Read(OptionCode(cmbHolidayPaid)); }
            if (edited(cmbHolidayEnhancement)) { newPerson.Holiday_Enhancement = PayrollBasis.YesNo.Read(OptionCode(cmbHolidayEnhancement)); }
            if (edited(cbDirector)) { newPerson.Director = cbDirector.Checked; }
            if (edited(cbPostgraduateLoan)) { newPerson.Postgraduate_Loan = cbPostgraduateLoan.Checked; }
            if (edited(txtDirectorAppointedOn)) { newPerson.Director_Appointed_On = ReadDate(txtDirectorAppointedOn); }
            if (edited(cmbDirectorNiMethod)) { newPerson.Director_NI_Method = OptionCode(cmbDirectorNiMethod); }
        }

        // --------------------------------------------------------------
        // Review
        //
        // A reading of what is recorded. A problem colours the line so it
        // cannot be read past.
        // --------------------------------------------------------------
        private void ShowTaxAndNiReview()
        {
            if (lblTaxAndNiReview == null) { return; }
            ShowTaxCodeMeaning();
            ShowPensionSchemeState();
            // The review is built from what the controls hold now, not from the saved record, so
            // unsaved edits are checked too.
            var review = PayrollBasis.Check(CurrentPayrollBasis());
            lblTaxAndNiReview.Text = review.Summary();
            // Problems outrank gaps: any problem turns the line red even when items are also
            // missing, amber marks gaps only, and green means neither.
            if (review.Problems.Count > 0)
            {
                lblTaxAndNiReview.ForeColor = Color.Firebrick;
            }
            else if (review.Missing.Count > 0)
            {
                lblTaxAndNiReview.ForeColor = Color.FromArgb(166, 97, 0);
            }
            else
            {
                lblTaxAndNiReview.ForeColor = Color.FromArgb(0, 112, 60);
            }
        }

        private void ShowTaxCodeMeaning()
        {
            if (lblTaxCodeMeaning == null) { return; }
            var parsed = TaxCode.Parse(txtTaxCode.Text);
            // A blank code clears the meaning without showing a problem.
            if (parsed.IsBlank)
            {
                lblTaxCodeMeaning.Text = string.Empty;
                return;
            }
            if (!parsed.IsValid)
            {
                lblTaxCodeMeaning.Text = parsed.Problem;
                // Each branch sets its own colour, so a fixed code returns to label text after
                // being shown in red.
                lblTaxCodeMeaning.ForeColor = Color.Firebrick;
                return;
            }
            lblTaxCodeMeaning.Text = parsed.Meaning;
            lblTaxCodeMeaning.ForeColor = ModernTheme.LabelText;
        }

        // The pension toggle belongs to the Payroll tab; say here whether
        // it is set.
        private void ShowPensionSchemeState()
        {
            if (lblPensionSchemeState == null) { return; }
            // A missing checkbox reads as not in the scheme.
            var inScheme = cbJoinedPensionScheme != null && cbJoinedPensionScheme.Checked;
            lblPensionSchemeState.Text = (inScheme
                ? "In the pension scheme - set on the Payroll tab."
                : "Not in the pension scheme - set on the Payroll tab.")
                + "  Amounts are " + PerPayPeriod() + ".";
        }

        // Name the pay cycle the figures relate to.
        private string PerPayPeriod()
        {
            // Reads the saved record's pay frequency, not a control on the form. Example: "
            // Monthly " gives "per pay period (monthly)"; a null or blank frequency gives "per pay
            // period".
            var freq = personnel == null || personnel.Payroll_Freq == null
                ? string.Empty : personnel.Payroll_Freq.Trim();
            return freq.Length == 0
                ? "per pay period"
                : "per pay period (" + freq.ToLowerInvariant() + ")";
        }

        private PayrollBasis.Employee CurrentPayrollBasis()
        {
            // Every read goes through a helper or a null check, so a control that was never built
            // contributes an empty code, null figure or false flag.
            return new PayrollBasis.Employee
            {
                TaxCode = txtTaxCode == null ? null : txtTaxCode.Text,
                TaxBasis = OptionCode(cmbTaxBasis),
                NiCategory = OptionCode(cmbNiCategory),
                StarterDeclaration = OptionCode(cmbStarterDeclaration),
                P45PreviousPay = ReadFigure(txtP45PreviousPay),
                P45PreviousTax = ReadFigure(txtP45PreviousTax),
                IsDirector = cbDirector != null && cbDirector.Checked,
                DirectorAppointedOn = ReadDate(txtDirectorAppointedOn),
                DirectorNiMethod = OptionCode(cmbDirectorNiMethod),
                InPensionScheme = cbJoinedPensionScheme != null && cbJoinedPensionScheme.Checked,
                PensionEmployeePercent = ReadFigure(txtPensionEmployeePercent),
                PensionEmployerPercent = ReadFigure(txtPensionEmployerPercent),
                PensionEmployeeAmount = ReadFigure(txtPensionEmployeeAmount),
                PensionAdditionalAmount = ReadFigure(txtPensionAdditionalAmount),
                PensionStatus = OptionCode(cmbPensionStatus),
                PensionStatusFrom = ReadDate(txtPensionStatusFrom),
                PensionContributionMethod = OptionCode(cmbPensionContributionMethod),
                StudentLoanPlan = OptionCode(cmbStudentLoanPlan),
                PostgraduateLoan = cbPostgraduateLoan != null && cbPostgraduateLoan.Checked,
                HolidayPaid = PayrollBasis.YesNo.Read(OptionCode(cmbHolidayPaid)),
                HolidayEnhancement = PayrollBasis.YesNo.Read(OptionCode(cmbHolidayEnhancement))
            };
        }

        // --------------------------------------------------------------
        // Figures
        // --------------------------------------------------------------
        private static string Figure(double? value, string format)
        {
            // Formats with the current culture; a null value shows as an empty box.
            return value.HasValue ? value.Value.ToString(format) : string.Empty;
        }

        private static double? ReadFigure(System.Windows.Forms.TextBox box)
        {
            // Blank or whitespace-only text means no figure, rather than zero.
            if (box == null || box.Text == null || box.Text.Trim().Length == 0) { return null; }
            double figure;
            // Accepts group separators, a currency symbol and a leading or trailing sign in the
            // current culture, so under a UK culture "£1,234.50" reads as 1234.5 and "12-" as -12.
            // Exponents and bracketed negatives are not allowed, and text that fails to parse
            // gives null, just as a blank does.
            return double.TryParse(box.Text.Trim(),
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign
                | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol,
                CultureInfo.CurrentCulture, out figure)
                ? figure : null;
        }

        private static DateTime? ReadDate(System.Windows.Forms.MaskedTextBox box)
        {
            if (box == null) { return null; }
            DateTime day;
            // Parses with the current culture and keeps only the day; an incomplete or invalid
            // entry gives null.
            return DateTime.TryParse(box.Text, out day) ? day.Date : null;
        }

        // Money and identifiers off a read-only view.
        private void RedactTaxAndNi()
        {
            // Only the tax code, NI category and P45 figures are blanked; the review then reflects
            // the blanked view.
            if (tpTaxAndNi == null) { return; }
            txtTaxCode.Text = string.Empty;
            // An empty code selects the combo's 'not recorded' entry.
            SelectOption(cmbNiCategory, string.Empty);
            txtP45PreviousPay.Text = string.Empty;
            txtP45PreviousTax.Text = string.Empty;
            ShowTaxAndNiReview();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not during finalisation.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Shows a fixed-size modal dialog that asks for a reason for declining one person's timesheet
 * week. Each edit re-checks the text with TimesheetDecline, enabling Decline only for an accepted
 * reason and showing a character count. Clicking Decline stores the tidied text in Reason before
 * the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmCosting
{
	public class frmDeclineTimesheetReason : Form
	{
		private readonly TextBox txtReason;
		private readonly Button btnOk;
		private readonly Label lblCount;

		public string Reason { get; private set; }

		public frmDeclineTimesheetReason(string personName, DateTime weekStart)
		{
			// Starts empty, so a cancelled dialog reports an empty string rather than null.
			Reason = "";
			Text = "Decline Timesheet";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(520, 250);

			var lblWho = new Label
			{
				AutoSize = false,
				Location = new Point(12, 12),
				Size = new Size(496, 32),
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold),
				Text = (string.IsNullOrWhiteSpace(personName) ? "This timesheet" : personName)
					   + Environment.NewLine + "Week beginning " + weekStart.ToString("dd/MM/yyyy")
			};

			var lblIntro = new Label
			{
				AutoSize = false,
				Location = new Point(12, 50),
				Size = new Size(496, 30),
				Text = "Why are you declining it? Whoever has to correct the week will see what you type here and nothing else."
			};

			txtReason = new TextBox
			{
				Location = new Point(12, 84),
				Size = new Size(496, 90),
				Multiline = true,
				ScrollBars = ScrollBars.Vertical,
				MaxLength = TimesheetDecline.ReasonMaxLength
			};

			lblCount = new Label
			{
				AutoSize = false,
				Location = new Point(12, 180),
				Size = new Size(300, 16),
				ForeColor = SystemColors.GrayText
			};

			btnOk = new Button
			{
				Text = "Decline",
				Location = new Point(332, 208),
				Size = new Size(85, 28),
				DialogResult = DialogResult.OK,
				Enabled = false
			};

			var btnCancel = new Button
			{
				Text = "Cancel",
				Location = new Point(423, 208),
				Size = new Size(85, 28),
				DialogResult = DialogResult.Cancel
			};

			txtReason.TextChanged += (s, e) => ReasonChanged();
			// Click runs before the OK result closes the form, so Reason is set by the time
			// ShowDialog returns OK.
			btnOk.Click += (s, e) => Reason = TimesheetDecline.Tidy(txtReason.Text);

			Controls.Add(lblWho);
			Controls.Add(lblIntro);
			Controls.Add(txtReason);
			Controls.Add(lblCount);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			CancelButton = btnCancel;

			// Sets the counter and button state for the initially empty box.
			ReasonChanged();
		}

		private void ReasonChanged()
		{
			string why;
			// Only the verdict is used; the explanation in why is discarded.
			bool valid = TimesheetDecline.IsAReason(txtReason.Text, out why);
			btnOk.Enabled = valid;

			// Counts the tidied text, so the shown count can differ from the raw length, and a
			// result of zero leaves the label blank.
			int typed = TimesheetDecline.Tidy(txtReason.Text).Length;
			lblCount.Text = typed == 0
				? ""
				: typed + " of " + TimesheetDecline.ReasonMaxLength + " characters";
		}
	}
}

// Shows a plain "PAID" / "UNPAID" word beside the invoice number on the sales
// screens, read from the invoice's E410 nominal's Date_Paid_In_Full.

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace NORNEREN.Components
{
    /// <summary>
    /// Static helpers that add a paid-status word to a group box and keep it in step with the
    /// invoice number typed beside it.
    /// </summary>
    public static class InvoicePaidStatus
    {
        private static Color Unpaid
        {
            get { return ModernTheme.ShellDarkMode ? Color.FromArgb(232, 106, 106) : Color.FromArgb(178, 24, 24); }
        }

        public enum State { NotPosted, Paid, Unpaid }

        public static Label AddTo(GroupBox box, TextBox invoiceNumber)
        {
            if (box == null || invoiceNumber == null) return null;

            // The word sits under the lowest control already in the box, in
            // line with the leftmost one.
            int contentBottom = 0;
            // Starts at the box's width so any child sits further left; an empty box leaves the
            // word at x = box.Width and y = 6.
            int contentLeft = box.Width;
            foreach (Control c in box.Controls)
            {
                if (c == null) continue;
                if (c.Bottom > contentBottom) contentBottom = c.Bottom;
                if (c.Left < contentLeft) contentLeft = c.Left;
            }
            // Measured before the label is added, so the margin is the box's original gap below
            // its lowest control.
            int bottomMargin = box.Height - contentBottom;

            Label label = new Label
            {
                Name = "lblPaidStatus",
                AutoSize = true,
                Location = new Point(contentLeft, contentBottom + 6),
                Text = "UNPAID"
            };
            ModernTheme.KeepOut(label);

            box.Controls.Add(label);

            // Grow the box so the word fits inside it, keeping its old bottom margin.
            int previousBottom = box.Bottom;
            // E.g. the label ends at 70 and the old margin was 10, so the box becomes 80 high.
            box.Height = label.Bottom + bottomMargin;

            // Move whatever sat below the box down by the same amount.
            if (box.Parent != null)
            {
                foreach (Control sibling in box.Parent.Controls)
                {
                    if (sibling == null || ReferenceEquals(sibling, box)) continue;
                    // Only siblings starting at or below the box's old bottom move. If the box
                    // grew from bottom 120 to 140, one at Top 130 goes to 150.
                    if (sibling.Top >= previousBottom) sibling.Top += box.Bottom - previousBottom;
                }
            }

            // Runs a ledger query on every text change, so each keystroke re-reads the status.
            invoiceNumber.TextChanged += delegate { Show(label, Of(invoiceNumber.Text)); };
            // Sets the word for whatever number is already present, since TextChanged has not
            // fired yet.
            Show(label, Of(invoiceNumber.Text));

            return label;
        }

        public static void Show(Label label, State state)
        {
            if (label == null) return;

            switch (state)
            {
                case State.Paid:
                    label.Text = "PAID";
                    label.ForeColor = CogPalette.BodyInk;
                    break;
                case State.Unpaid:
                    label.Text = "UNPAID";
                    label.ForeColor = Unpaid;
                    break;
                default:
                    // ForeColor is left as it was; only the text is cleared.
                    label.Text = string.Empty;
                    break;
            }
        }

        // An invoice is paid only once Date_Paid_In_Full is set on its E410
        // nominal; where there is more than one, the newest one decides.
        public static State Of(string invoiceNumber)
        {
            int number;
            // Leading and trailing spaces are trimmed, and "0042" reads as 42. Blank, zero,
            // negative or non-numeric input counts as not posted and never reaches the database.
            if (!int.TryParse((invoiceNumber ?? string.Empty).Trim(), out number) || number <= 0)
                return State.NotPosted;

            try
            {
                object paidInFull = Session.DefaultSession.ExecuteScalar(
                    "SELECT TOP 1 CASE WHEN Date_Paid_In_Full IS NULL THEN 'UNPAID' ELSE 'PAID' END " +
                    "FROM tblNominalTransactions " +
                    "WHERE Account_ID = 'E410' AND Reference = '" + number.ToString() + "' AND ISNULL(Cancelled, 0) = 0 " +
                    "ORDER BY ID DESC");

                // No matching, uncancelled E410 row means the invoice has not been posted.
                if (paidInFull == null || paidInFull == DBNull.Value) return State.NotPosted;

                return Convert.ToString(paidInFull) == "PAID" ? State.Paid : State.Unpaid;
            }
            catch
            {
                // Any failure shows nothing rather than guessing paid or unpaid.
                return State.NotPosted;
            }
        }
    }
}

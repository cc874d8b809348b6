using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// The update messages that need someone to answer, such as that an update
    /// is ready or that one cannot be installed.
    ///
    /// Themed like the other message windows - borderless, rounded, an accent
    /// stripe down the left edge and the shared fonts - and draggable by its
    /// background and labels.
    /// </summary>
    public class UpdateDialog : Form
    {
        private const int StripeWidth = 6;
        private const int LeftMargin = 44;
        private const int RightMargin = 36;
        /// <summary>
        /// The heading and meta line sit above BodyTop, and the rule and buttons take up the
        /// BelowBody strip under the body.
        /// </summary>
        private const int BodyTop = 112;
        private const int BelowBody = 90;
        private const int LeastBody = 70;

        private Point dragAnchor;
        private bool dragging;

        private UpdateDialog(string heading, string meta, string body, string primary, string secondary)
        {
            Text = "DataHub";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = ModernTheme.Surface;
            Width = 760;
            // With the width fixed at 760, the body gets 760 - 44 - 36 = 680 pixels.
            int bodyWidth = Width - LeftMargin - RightMargin;
            Font bodyFont = ModernTheme.At(10.0f);
            // Measured before Height is set, because the window height is derived from it: for a
            // 40-pixel body, 112 + 70 + 90 = 272.
            int bodyHeight = BodyHeight(body, bodyFont, bodyWidth);
            Height = BodyTop + bodyHeight + BelowBody;

            // The accent stripe down the left edge.
            Panel stripe = new Panel();
            stripe.BackColor = ModernTheme.Accent;
            stripe.Location = new Point(0, 0);
            stripe.Size = new Size(StripeWidth, Height);
            Controls.Add(stripe);

            Label heading1 = new Label();
            heading1.AutoSize = true;
            heading1.Font = ModernTheme.At(17.0f, true);
            heading1.ForeColor = ModernTheme.HeadingText;
            heading1.Text = heading;
            // RightMargin is reused here as the heading's top offset of 36.
            heading1.Location = new Point(LeftMargin, RightMargin);
            Controls.Add(heading1);

            Label meta1 = new Label();
            meta1.AutoSize = true;
            meta1.Font = ModernTheme.At(9.5f);
            meta1.ForeColor = ModernTheme.LabelText;
            meta1.Text = meta ?? "";
            meta1.Location = new Point(LeftMargin, 76);
            Controls.Add(meta1);

            Label bodyLabel = new Label();
            bodyLabel.AutoSize = false;
            bodyLabel.Font = bodyFont;
            bodyLabel.ForeColor = ModernTheme.FieldText;
            bodyLabel.Text = body ?? "";
            bodyLabel.Location = new Point(LeftMargin, BodyTop);
            bodyLabel.Size = new Size(bodyWidth, bodyHeight);
            Controls.Add(bodyLabel);

            Panel rule = new Panel();
            rule.BackColor = ModernTheme.FieldEdge;
            // Kept 76 pixels above the bottom edge, so it clears the buttons that start 58 pixels
            // above it.
            rule.Location = new Point(StripeWidth, Height - 76);
            rule.Size = new Size(Width - StripeWidth, 1);
            Controls.Add(rule);

            Button primaryButton = new Button();
            primaryButton.Text = primary;
            primaryButton.Size = new Size(160, 40);
            // Right-aligned: its left edge is 760 - 36 - 160 = 564.
            primaryButton.Location = new Point(Width - RightMargin - 160, Height - 58);
            primaryButton.DialogResult = DialogResult.OK;
            Controls.Add(primaryButton);
            ModernTheme.MakePrimary(primaryButton);
            AcceptButton = primaryButton;

            if (secondary != null)
            {
                Button secondaryButton = new Button();
                secondaryButton.Text = secondary;
                secondaryButton.Size = new Size(130, 40);
                // Sits 12 pixels left of the primary button, at 564 - 12 - 130 = 422.
                secondaryButton.Location = new Point(primaryButton.Left - 12 - 130, Height - 58);
                secondaryButton.DialogResult = DialogResult.Cancel;
                secondaryButton.FlatStyle = FlatStyle.Flat;
                secondaryButton.BackColor = ModernTheme.Surface;
                secondaryButton.ForeColor = ModernTheme.LabelText;
                secondaryButton.Font = ModernTheme.At(8.5f);
                secondaryButton.FlatAppearance.BorderColor = ModernTheme.FieldEdge;
                secondaryButton.FlatAppearance.BorderSize = 1;
                secondaryButton.FlatAppearance.MouseOverBackColor = ModernTheme.FieldFill;
                Controls.Add(secondaryButton);
                CancelButton = secondaryButton;
            }
            else
            {
                // With only one button, Esc gives the same result as the primary button,
                // DialogResult.OK.
                CancelButton = primaryButton;
            }

            // Called after every control is added and the size is final, so the rounding is based
            // on the finished window.
            ModernTheme.RoundBorder(this, 10);

            MouseDown += DragDown;
            MouseMove += DragMove;
            MouseUp += DragUp;
            // Clicks on labels never reach the form, so each label gets the same handlers or
            // dragging would only work on bare background.
            foreach (Label part in new Label[] { heading1, meta1, bodyLabel })
            {
                part.MouseDown += DragDown;
                part.MouseMove += DragMove;
                part.MouseUp += DragUp;
            }
        }

        /// <returns>True when the user chose the primary button.</returns>
        public static bool Ask(string heading, string meta, string body, string primary, string secondary)
        {
            try
            {
                return Show(heading, meta, body, primary, secondary) == DialogResult.OK;
            }
            catch
            {
                // A dialog that cannot be shown counts as declined, so the caller never goes ahead
                // on a failure.
                return false;
            }
        }

        public static void Tell(string heading, string meta, string body, string primary = "Close")
        {
            try
            {
                Show(heading, meta, body, primary, null);
            }
            catch
            {
                // Swallowed deliberately - a window that cannot be drawn must not
                // turn into a second failure on top of the one being reported.
            }
        }

        private static DialogResult Show(string heading, string meta, string body, string primary, string secondary)
        {
            // The host is looked up on whatever thread asks, and only the showing
            // moves to the host's message loop.
            Form host = Host();
            // Invoke blocks the calling thread until the modal dialog closes, so a background
            // caller still gets the real answer.
            if (host != null && host.InvokeRequired)
            {
                return (DialogResult)host.Invoke(new Func<DialogResult>(delegate { return ShowOver(host, heading, meta, body, primary, secondary); }));
            }
            // With no host, the dialog is shown on the calling thread without an owner.
            return ShowOver(host, heading, meta, body, primary, secondary);
        }

        private static DialogResult ShowOver(Form owner, string heading, string meta, string body, string primary, string secondary)
        {
            // ShowDialog does not dispose the form, so the using block releases it whatever button
            // is pressed.
            using (UpdateDialog dialog = new UpdateDialog(heading, meta, body, primary, secondary))
            {
                // Records which owner the window ended up with.
                dialog.Shown += delegate { Owned(dialog, heading); };
                // Owned by the DataHub window when there is one, so it does not
                // open behind the application.
                return owner != null && !owner.IsDisposed
                    ? dialog.ShowDialog(owner)
                    : dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The window to hang a message over, and the one whose thread the
        /// message must be shown on.
        ///
        /// Only visible, top-level windows with a handle count. An MDI container
        /// is the main window and wins at once; otherwise the largest one wins.
        /// </summary>
        internal static Form Host()
        {
            Form host = null;
            try
            {
                foreach (Form candidate in Application.OpenForms)
                {
                    // Windows without a handle cannot take Invoke, and hidden or child windows
                    // make a poor owner, so only visible top-level windows are considered.
                    if (candidate == null || candidate.IsDisposed
                        || !candidate.IsHandleCreated || !candidate.Visible || !candidate.TopLevel)
                    {
                        continue;
                    }
                    // The MDI container is the main window, and the child screens
                    // live inside it - so it is preferred over any of them.
                    if (candidate.IsMdiContainer)
                    {
                        return candidate;
                    }
                    // Strictly greater, so when two windows are the same size the first one in
                    // OpenForms is kept.
                    if (host == null || Area(candidate) > Area(host))
                    {
                        host = candidate;
                    }
                }
            }
            catch
            {
            }
            // Null when no window qualifies, for example during start-up, and callers then show
            // the message without an owner.
            return host;
        }

        /// <summary>Height the body needs at the given width - word wrapped, so a
        /// sentence never runs off the right-hand edge.</summary>
        private static int BodyHeight(string body, Font font, int width)
        {
            try
            {
                Size measured = TextRenderer.MeasureText(body ?? "", font, new Size(width, 0), TextFormatFlags.WordBreak);
                // The 4 extra pixels stop the last line being clipped, and the result is never
                // below LeastBody (70).
                return Math.Max(LeastBody, measured.Height + 4);
            }
            catch
            {
                return LeastBody;
            }
        }

        private static long Area(Form form)
        {
            try
            {
                // Cast to long before multiplying so a large width times height cannot overflow
                // int.
                return (long)form.Width * form.Height;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Records the owner an update window actually got.
        /// </summary>
        private static void Owned(UpdateDialog dialog, string heading)
        {
            try
            {
                Form owner = dialog.Owner;
                Common_Code.UpdateRelaunch.Note("Update window \"" + heading + "\" opened "
                    + (owner == null
                        ? "with no owner, so it can fall behind DataHub."
                        : "owned by " + owner.GetType().Name + ", visible=" + owner.Visible + ", MDI container=" + owner.IsMdiContainer + "."));
            }
            catch
            {
            }
        }

        private void DragDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            dragging = true;
            // The offset from the window's top-left corner is stored in screen coordinates, so it
            // stays valid while the window moves under the cursor.
            dragAnchor = new Point(Cursor.Position.X - Left, Cursor.Position.Y - Top);
        }

        private void DragMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                return;
            }
            // Screen coordinates are used rather than e.Location, because e.Location is relative
            // to the control being dragged, which moves with it.
            Location = new Point(Cursor.Position.X - dragAnchor.X, Cursor.Position.Y - dragAnchor.Y);
        }

        private void DragUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }
    }
}

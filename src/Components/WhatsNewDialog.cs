/*
 * Shows a borderless, draggable sheet of release notes at most once per deployed build.
 * ShowOnceFor compares the deployed version with the one stored in user settings, stores the new
 * one, fetches the sections and opens the dialog modally. The constructor lays out a fixed 820 by
 * 640 window. FillBody stacks a heading and bulleted entries for each section inside a scrolling
 * panel. Any exception along the way is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.Components
{
    /// <summary>
    /// Shows the release sheet as bullets - once, and only once per build.
    /// </summary>
    public class WhatsNewDialog : Form
    {
        private WhatsNewDialog(List<ReleaseNotes.Section> sections, string version)
        {
            Text = "What's new";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = ModernTheme.Surface;

            int width = 820;
            int height = 640;
            // Content width between the margins: 820 - 44 - 36 = 740 pixels, used for the body
            // panel and its labels.
            int indent = width - LeftMargin - RightMargin;

            this.Width = width;
            this.Height = height;

            Panel bar = new Panel();
            bar.BackColor = ModernTheme.Accent;
            bar.Location = new Point(0, 0);
            bar.Size = new Size(StripeWidth, height);
            Controls.Add(bar);

            Label heading = new Label();
            heading.AutoSize = true;
            heading.Font = ModernTheme.At(17, true);
            heading.ForeColor = ModernTheme.HeadingText;
            heading.Text = "What's new";
            // The right margin also serves as the heading's top offset, 36 pixels.
            heading.Location = new Point(LeftMargin, RightMargin);
            Controls.Add(heading);

            Label sub = new Label();
            sub.AutoSize = true;
            sub.Font = ModernTheme.At(9.5f);
            sub.ForeColor = ModernTheme.LabelText;
            sub.Text = version.Length > 0 ? "DataHub " + version : "This version";
            sub.Location = new Point(LeftMargin, 76);
            Controls.Add(sub);

            Panel body = new Panel();
            body.Location = new Point(LeftMargin, 112);
            // The body fills the space between the subtitle and the footer: 640 - 112 - 92 = 436
            // pixels high, scrolling when the notes run longer.
            body.Size = new Size(indent, height - 112 - 92);
            body.AutoScroll = true;
            body.BackColor = ModernTheme.Surface;
            Controls.Add(body);
            FillBody(body, sections, indent);

            Panel rule = new Panel();
            rule.BackColor = ModernTheme.FieldEdge;
            // Footer rule at y = 564, starting right of the accent stripe. The Close button sits
            // below it at x = 820 - 36 - 160 = 624, y = 582.
            rule.Location = new Point(StripeWidth, height - 76);
            rule.Size = new Size(width - StripeWidth, 1);
            Controls.Add(rule);

            Button close = new Button();
            close.Text = "Close";
            close.Size = new Size(160, 40);
            close.Location = new Point(width - RightMargin - 160, height - 58);
            close.DialogResult = DialogResult.OK;
            Controls.Add(close);
            ModernTheme.MakePrimary(close);
            AcceptButton = close;
            // Close is both the accept and the cancel button, so Enter and Escape each dismiss the
            // dialog with OK.
            CancelButton = close;

            ModernTheme.RoundBorder(this, 10);

            // Dragging works from the form's own surface, the heading and the subtitle; the body
            // panel and the stripe are not bound.
            BindDrag(this);
            BindDrag(heading);
            BindDrag(sub);
        }

        private const int StripeWidth = 6;
        private const int LeftMargin = 44;
        private const int RightMargin = 36;

        /// <summary>
        /// Words kept in capitals when a heading is put into sentence case.
        /// </summary>
        private static readonly string[] Initialisms = new string[]
        {
            "GBP", "GP", "OT", "WIP", "PRO", "BOM", "XS", "SFDC", "CSV", "PDF", "HR", "PO", "DH"
        };

        private static void FillBody(Panel body, List<ReleaseNotes.Section> sections, int contentWidth)
        {
            // Leaves room for the vertical scroll bar plus 8 pixels, so wrapped text is not
            // covered when the body scrolls. With 740 and a 17-pixel bar the labels are 715 wide.
            int pad = contentWidth - SystemInformation.VerticalScrollBarWidth - 8;
            int y = 0;

            Font heading = ModernTheme.At(10.5f, true);
            Font bullet = ModernTheme.At(9.5f);

            foreach (ReleaseNotes.Section section in sections)
            {
                Label heads = new Label();
                heads.AutoSize = false;
                heads.Font = heading;
                heads.ForeColor = ModernTheme.Accent;
                heads.Text = Sentence(section.Heading);
                heads.Location = new Point(0, y);
                // Labels are fixed-size, with heights measured for wrapping at the given width,
                // because AutoSize labels grow sideways instead of wrapping.
                heads.Size = new Size(pad, Measure(heads.Text, heading, pad));
                body.Controls.Add(heads);
                y += heads.Height + 8;

                foreach (string entry in section.Entries)
                {
                    Label dot = new Label();
                    dot.AutoSize = false;
                    dot.Font = bullet;
                    dot.ForeColor = ModernTheme.LabelText;
                    dot.Text = "•";
                    dot.Location = new Point(2, y);
                    dot.Size = new Size(14, bullet.Height + 2);
                    body.Controls.Add(dot);

                    Label text = new Label();
                    text.AutoSize = false;
                    text.Font = bullet;
                    text.ForeColor = ModernTheme.FieldText;
                    text.Text = entry;
                    // Entry text starts at x = 18, just right of the 14-pixel bullet column that
                    // starts at x = 2.
                    text.Location = new Point(18, y);
                    text.Size = new Size(pad - 18, Measure(entry, bullet, pad - 18));
                    body.Controls.Add(text);

                    y += text.Height + 6;
                }

                // Extra 18-pixel gap before the next section's heading.
                y += 18;
            }
        }

        private static int Measure(string text, Font face, int width)
        {
            // An unbounded height with word breaks gives the wrapped block's height, and 2 pixels
            // are added on top.
            return TextRenderer.MeasureText(text, face, new Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height + 2;
        }

        /// <summary>
        /// Puts a heading into sentence case: plain words are lowered, initialisms and words
        /// with digits or punctuation are left as they are, and the first letter is raised.
        /// </summary>
        private static string Sentence(string heading)
        {
            if (string.IsNullOrEmpty(heading)) return "";

            // Splitting on single spaces leaves empty strings where spaces are doubled.
            // IsPlainWord rejects those, so the original spacing survives the join.
            string[] w = heading.Split(' ');
            for (int i = 0; i < w.Length; i++)
            {
                // Array.IndexOf compares exactly, so only upper-case initialisms are kept. "NEW
                // CSV EXPORT" becomes "new CSV export" and then "New CSV export", while "V2" keeps
                // its case because it contains a digit.
                if (IsPlainWord(w[i]) && Array.IndexOf(Initialisms, w[i]) < 0)
                    w[i] = w[i].ToLowerInvariant();
            }

            string s = string.Join(" ", w);
            return s.Length == 0 ? s : (char.ToUpperInvariant(s[0]) + s.Substring(1));
        }

        private static bool IsPlainWord(string word)
        {
            if (word.Length == 0) return false;
            foreach (char c in word)
            {
                if (!char.IsLetter(c)) return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the sheet once for this build, then remembers it.  A blank
        /// <see cref="BuildVersion.Deployed"/> shows nothing and remembers nothing.
        /// </summary>
        public static void ShowOnceFor(IWin32Window owner)
        {
            try
            {
                string version = BuildVersion.Deployed;
                if (string.IsNullOrEmpty(version)) return;

                // Same version as last time, so nothing is shown.
                if (Properties.Settings.Default.LastWhatsNewVersion == version) return;

                // The version is saved before the notes are loaded, so a build with no sections,
                // or a dialog that throws, is not tried again on the next start.
                Properties.Settings.Default.LastWhatsNewVersion = version;
                Properties.Settings.Default.Save();

                List<ReleaseNotes.Section> sections = ReleaseNotes.Current();

                if (sections.Count == 0) return;

                using (WhatsNewDialog dialog = new WhatsNewDialog(sections, version))
                {
                    dialog.ShowDialog(owner);
                }
            }
            catch
            {
                // The banner must never stop the app starting.
            }
        }

        private Point dragAnchor;
        private bool dragging;

        private void BindDrag(Control target)
        {
            target.MouseDown += DragDown;
            target.MouseMove += DragMove;
            target.MouseUp += DragUp;
        }

        private void DragDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            dragging = true;
            // Offset of the cursor from the form's top-left corner in screen coordinates. With the
            // cursor at (500, 300) and the form at (400, 200) it is (100, 100), and moving the
            // cursor to (520, 310) then puts the form at (420, 210).
            dragAnchor = new Point(Cursor.Position.X - this.Left, Cursor.Position.Y - this.Top);
        }

        private void DragMove(object sender, MouseEventArgs e)
        {
            if (!dragging) return;
            this.Location = new Point(Cursor.Position.X - dragAnchor.X, Cursor.Position.Y - dragAnchor.Y);
        }

        private void DragUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }
    }
}

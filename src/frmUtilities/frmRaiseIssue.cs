/*
 * Two dialogs that send issue reports through IssuesClient: frmRaiseIssue raises a new one and
 * frmEditIssue corrects an existing one. frmRaiseIssue lays out its controls from the top down,
 * with each Add step taking the current top edge and returning the next one. Each image you paste
 * or pick is kept in a list, and a numbered "[image n]" marker goes into the description at the
 * caret. On Send the title and description are checked for length; WithImages then uploads every
 * held image and swaps its marker for a markdown image link, or removes it, before
 * IssuesClient.Raise is called. frmEditIssue fills its boxes with a report's current text, applies
 * the same length checks, closes with Cancel if nothing changed, and otherwise calls
 * IssuesClient.Edit.
 */
using NORNEREN.Common_Code;
using NORNEREN.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NORNEREN.frmUtilities
{
    /// <summary>
    /// Raise a fault or a request for a change, sent to the DataHub web API.
    ///
    /// What you send can carry images: pasted with Ctrl+V or chosen from a file, sent as
    /// description attachments and shown where they fell in what you wrote.
    /// </summary>
    public class frmRaiseIssue : Form
    {
        /// <summary>
        /// Types[0] is "Fault", compared without regard to case; a null or empty type is not equal
        /// to it either, so it also counts as an enhancement.
        /// </summary>
        private static bool IsEnhancement(string type)
        {
            // An enhancement is whatever is not a fault - 'Modification' and
            // 'New Feature' both land under Enhancements, while only 'Fault' lands under Faults.
            return !string.Equals(type, Types[0], StringComparison.OrdinalIgnoreCase);
        }
        readonly TextBox txtForm = new TextBox();
        readonly ComboBox cmbType = new ComboBox();
        readonly ComboBox cmbPriority = new ComboBox();
        readonly TextBox txtTitle = new TextBox();
        readonly TextBox txtDescription = new TextBox();
        readonly Button btnInsertImage = new Button();
        readonly Label lblImages = new Label();
        readonly Button btnSend = new Button();
        readonly Button btnCancel = new Button();
        readonly Label lblHint = new Label();
        /// <summary>
        /// Images in the order they were added; each one's marker number is its place in this list
        /// plus one, and the list is never emptied while the dialog is open.
        /// </summary>
        readonly List<PendingImage> images = new List<PendingImage>();

        /// <summary>
        /// The screen name prefills the Form box, and enhancement chooses the window title and
        /// which type starts selected.
        /// </summary>
        public frmRaiseIssue(string screen = "", bool enhancement = false)
        {
            Text = enhancement ? "Request something new" : "Raise an issue";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(640, 560);
            BackColor = ModernTheme.Surface;
            Font = ModernTheme.Body;

            // Each Add step takes a top edge and returns the next: from 16, the form field ends at
            // 74, type and priority at 114, and the title at 172. The footer does not use this
            // value; it sits at fixed positions.
            var top = 16;
            top = AddFormField(screen, top);
            top = AddTypeAndPriority(enhancement, top);
            top = AddTitle(top);
            top = AddDescription(top);
            AddFooter();
            ReusableInput.WrapAll(this);
        }

        int AddFormField(string screen, int y)
        {
            Controls.Add(Caption("Form:", 16, y)); y += 20;
            txtForm.SetBounds(16, y, 608, 23);
            txtForm.MaxLength = 200;
            txtForm.Text = screen;
            Controls.Add(txtForm);
            return y + 38;
        }

        int AddTypeAndPriority(bool enhancement, int y)
        {
            var typeLabel = Caption("Type:", 16, y + 3);
            Controls.Add(typeLabel);
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Items.AddRange(Types);
            // Types[1] is "Modification", so an enhancement starts as a modification and anything
            // else starts as a fault.
            cmbType.SelectedItem = enhancement ? Types[1] : Types[0];
            cmbType.SetBounds(62, y, 150, 23);
            Controls.Add(cmbType);

            var priorityLabel = Caption("Priority:", 248, y + 3);
            Controls.Add(priorityLabel);
            cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPriority.Items.AddRange(Priorities);
            cmbPriority.SelectedItem = "Medium";
            cmbPriority.SetBounds(306, y, 110, 23);
            Controls.Add(cmbPriority);

            return y + 40;
        }

        int AddTitle(int y)
        {
            Controls.Add(Caption("Title (please give this issue a title):", 16, y)); y += 20;
            txtTitle.SetBounds(16, y, 608, 23);
            txtTitle.MaxLength = 200;
            Controls.Add(txtTitle);
            return y + 38;
        }

        int AddDescription(int y)
        {
            var descLabel = Caption("Description - describe the issue and the sequence of events that caused it. Images can be pasted from the clipboard into this box:", 16, y);
            // A height of 0 leaves the height free, so this auto-sized label wraps at 608 pixels
            // and grows downward.
            descLabel.MaximumSize = new Size(608, 0);
            Controls.Add(descLabel);
            // The height is read after wrapping, so the box starts below however many lines the
            // long caption took.
            y += descLabel.Height + 4;
            txtDescription.SetBounds(16, y, 608, 230);
            txtDescription.Multiline = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.MaxLength = 20000;
            // Ctrl+V is caught here so that an image on the clipboard can be held instead of
            // pasted as text.
            txtDescription.KeyDown += DescriptionKeyDown;
            Controls.Add(txtDescription);
            // The 230-pixel box plus an 8-pixel gap.
            y += 238;

            // Paste with Ctrl+V, or pick a file - same thing, in whatever is easier to hand.
            btnInsertImage.Text = "Insert image...";
            btnInsertImage.SetBounds(16, y, 120, 26);
            btnInsertImage.Click += InsertImage;
            Controls.Add(btnInsertImage);
            // Set 5 pixels lower so the text lines up with the middle of the 26-pixel button
            // beside it.
            lblImages.SetBounds(146, y + 5, 300, 18);
            lblImages.ForeColor = ModernTheme.LabelText;
            Controls.Add(lblImages);
            SayHowManyImages();
            return y + 34;
        }

        void AddFooter()
        {
            lblHint.Text = "This goes to the DataHub developers, with your name and company.";
            // Fixed near the bottom of the 560-pixel client area, whatever height the description
            // caption ended up taking.
            lblHint.SetBounds(16, 520, 420, 18);
            lblHint.ForeColor = ModernTheme.LabelText;
            Controls.Add(lblHint);
            btnSend.Text = "Send"; btnSend.SetBounds(452, 514, 80, 26);
            btnSend.Click += Send;
            Controls.Add(btnSend);
            btnCancel.Text = "Cancel"; btnCancel.SetBounds(542, 514, 80, 26);
            // With a DialogResult set, Cancel closes a modal dialog by itself; CancelButton makes
            // Esc do the same.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        Label Caption(string text, int left, int top)
        {
            // Returns a new label each time; the caller adds it to Controls.
            return new Label { Text = text, AutoSize = true, Left = left, Top = top, ForeColor = ModernTheme.HeadingText, Font = ModernTheme.Body };
        }

        // --- Images ---

        void DescriptionKeyDown(object sender, KeyEventArgs e)
        {
            // Only the Control flag and the V key are checked, so Ctrl+Shift+V is handled the same
            // way.
            if (!e.Control || e.KeyCode != Keys.V)
                return;

            Image pasted = null;
            // Any exception leaves pasted null, so the key falls through as an ordinary paste.
            try { if (Clipboard.ContainsImage()) pasted = Clipboard.GetImage(); }
            catch { /* the clipboard was busy - paste as text instead */ }

            // Returning without setting Handled lets the text box do its usual text paste.
            if (pasted == null)
                return;

            // Both flags are set so the text box does not also paste on top of the marker that
            // Hold writes.
            e.SuppressKeyPress = true;
            e.Handled = true;
            // Only the PNG bytes are kept, so the clipboard image is disposed once they are taken.
            using (pasted)
                Hold(ToPng(pasted), "image/png");
        }

        void InsertImage(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Insert an image";
                dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp|All files|*.*";
                // On Cancel or close, nothing is held and the description stays as it was.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    // The bytes are held as read from disk, and the content type comes only from
                    // the file extension.
                    Hold(File.ReadAllBytes(dialog.FileName), ContentTypeOf(dialog.FileName));
                }
                catch (Exception exc)
                {
                    MessageBox.Show("That image could not be read." + Environment.NewLine + Environment.NewLine + exc.Message,
                                    Text);
                }
                return;
            }
        }

        /// <summary>
        /// Remembered, with a place in the description where you can see which go with what -
        /// captions are added as the attachments are sent, when there is somewhere to say them.
        /// </summary>
        void Hold(byte[] bytes, string contentType)
        {
            // An empty file, or a null or empty conversion, adds no image and no marker.
            if (bytes == null || bytes.Length == 0)
                return;

            // The number is the count plus one, so the third image becomes "[image 3]". The
            // closing bracket keeps "[image 1]" from matching inside "[image 10]" when WithImages
            // replaces markers.
            var pasted = new PendingImage
            {
                Token = "[image " + (images.Count + 1) + "]",
                Bytes = bytes,
                ContentType = contentType,
            };
            images.Add(pasted);

            // Where the caret was - so [image 2] lands where you thought you were pasting into,
            // not out the bottom of the box.
            var at = txtDescription.SelectionStart;
            var text = txtDescription.Text;
            // Any selected text is replaced by the marker and a line break. With "abcd", the caret
            // at 2 and nothing selected, the result is "ab[image 1]" + newline + "cd".
            txtDescription.Text = text.Substring(0, at)
                                + pasted.Token + Environment.NewLine
                                + text.Substring(at + txtDescription.SelectionLength);
            // Setting Text resets the caret, so it is put back after the marker. In the example
            // above it goes to 2 + 9 + 2 = 13, taking a Windows newline as two characters.
            txtDescription.SelectionStart = at + pasted.Token.Length + Environment.NewLine.Length;
            // After the button is clicked, focus would otherwise stay on the button instead of
            // returning to the box.
            txtDescription.Focus();
            SayHowManyImages();
        }

        void SayHowManyImages()
        {
            lblImages.Text = images.Count == 0
                ? "No images yet - paste one in with Ctrl+V."
                : images.Count + (images.Count == 1 ? " image will be sent." : " images will be sent.");
        }

        /// <summary>
        /// Re-encodes whatever the clipboard held as PNG, which is why pasted images are always
        /// sent as image/png.
        /// </summary>
        static byte[] ToPng(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The extension is matched without regard to case; ".png", no extension or any other
        /// extension all give image/png.
        /// </summary>
        static string ContentTypeOf(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".bmp": return "image/bmp";
                default: return "image/png";
            }
        }

        void Send(object sender, EventArgs e)
        {
            // The checks apply to trimmed text, and markers count toward the length: "[image 1]"
            // on its own is 9 characters, which is one short of a valid description.
            var theTitle = txtTitle.Text.Trim();
            var theDescription = txtDescription.Text.Trim();
            if (theTitle.Length < 5)
            {
                MessageBox.Show("Give it a short title first - a few words saying what is wrong.",
                                Text);
                txtTitle.Focus();
                return;
            }
            if (theDescription.Length < 10)
            {
                MessageBox.Show("Describe what happened, and what you expected instead. The more of it you write now, the less likely somebody has to come back and ask.",
                                Text);
                txtDescription.Focus();
                return;
            }

            // The calls below run on the UI thread; the finally block restores the button and
            // cursor on both success and failure.
            btnSend.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                int lost;
                // Images are uploaded before the issue is raised. If Raise then fails, the next
                // Send uploads every image again, because the held list is never emptied.
                var description = WithImages(theDescription, out lost);
                var theType = Convert.ToString(cmbType.SelectedItem);
                // The enhancement flag is derived from the selected type, and the type text is
                // sent along with it.
                var issueNumber = IssuesClient.Raise(theTitle, description,
                    txtForm.Text.Trim(), IsEnhancement(theType),
                    theType, Convert.ToString(cmbPriority.SelectedItem));
                MessageBox.Show("Sent, as issue #" + issueNumber + "." +
                                (lost == 0 ? "" : Environment.NewLine + Environment.NewLine +
                                    lost + (lost == 1 ? " image could not be sent and is not on it." : " images could not be sent and are not on it.")) +
                                Environment.NewLine + Environment.NewLine +
                                "It will show under Faults once somebody has looked at it.",
                                Text);
                // Setting OK before Close lets the code that opened the dialog see that an issue
                // was raised.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exc)
            {
                // WithImages works on a copy, so the box still holds the "[image n]" markers and
                // another Send can rebuild the links.
                MessageBox.Show("It was not sent." + Environment.NewLine + Environment.NewLine + exc.Message +
                                Environment.NewLine + Environment.NewLine + "What you have written is still here - try Send again in a moment.",
                                Text);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnSend.Enabled = true;
            }
        }

        /// <summary>
        /// Sends what has been pasted behind the description, then puts the links it gets back
        /// where the "[image n]" markers are. Markers whose image could not be sent are taken
        /// out rather than left pointing at nothing.
        /// </summary>
        string WithImages(string description, out int lost)
        {
            // Images go up one at a time in list order. A thrown exception or a blank URL both
            // count as lost, and that image's marker is removed.
            lost = 0;
            var result = new StringBuilder(description);
            foreach (var pasted in images)
            {
                string link = null;
                try
                {
                    var url = IssuesClient.SendAttachment(pasted.Bytes, pasted.ContentType);
                    if (!string.IsNullOrWhiteSpace(url))
                    {
                        // "[image 2]" becomes the caption "image 2", so the link reads "![image
                        // 2](url)".
                        var caption = pasted.Token.Trim('[', ']');
                        link = "![" + caption + "](" + url + ")";
                    }
                }
                catch { /* this one did not go - leave nothing in its place */ }

                if (link == null)
                    lost++;

                // Replaces every occurrence of this marker, so a marker typed twice gets the link
                // or removal twice.
                result.Replace(pasted.Token, link ?? string.Empty);
            }
            return result.ToString();
        }

        /// <summary>
        /// The order matters: index 0 is taken as the fault type, and index 1 is the type
        /// preselected for enhancements.
        /// </summary>
        static readonly string[] Types = { "Fault", "Modification", "New Feature" };
        static readonly string[] Priorities = { "Low", "Medium", "High" };

        /// <summary>
        /// One held image: the marker written into the description, the bytes to upload and their
        /// content type.
        /// </summary>
        sealed class PendingImage
        {
            public string Token;
            public byte[] Bytes;
            public string ContentType;
        }
    }

    /// <summary>
    /// Edit an issue that has already been reported - the title and what happens.
    ///
    /// Only the report itself can be changed. Who reported it, the screen and the build
    /// are kept as they were.
    /// </summary>
    public class frmEditIssue : Form
    {
        /// <summary>
        /// The report number and the ownCompanyOnly flag are passed unchanged to IssuesClient.Edit.
        /// </summary>
        readonly int number;
        readonly bool ownCompanyOnly;
        /// <summary>
        /// The starting text, with null turned into empty; it fills the boxes and is later compared
        /// to tell whether anything was changed.
        /// </summary>
        readonly string wasTitle;
        readonly string wasDescription;
        readonly TextBox txtTitle = new TextBox();
        readonly TextBox txtDescription = new TextBox();
        readonly Button btnSave = new Button();
        readonly Button btnCancel = new Button();

        public frmEditIssue(int number, string title, string description, bool ownCompanyOnly)
        {
            this.number = number;
            this.ownCompanyOnly = ownCompanyOnly;
            wasTitle = title ?? string.Empty;
            wasDescription = description ?? string.Empty;
            Text = "Edit report #" + number;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(560, 400);

            var y = 12;
            // Each label or box moves y down by its own height plus a small gap. The buttons use
            // fixed positions near the bottom of the 400-pixel client area.
            Controls.Add(new Label { Text = "Correct what this report says. It replaces the words on the report itself.", Left = 12, Top = y, Width = 532, Height = 32 });
            y += 36;
            Controls.Add(new Label { Text = "Title", Left = 12, Top = y, AutoSize = true });
            y += 20;
            txtTitle.SetBounds(12, y, 532, 23);
            txtTitle.MaxLength = 200;
            txtTitle.Text = wasTitle;
            Controls.Add(txtTitle);
            y += 32;
            Controls.Add(new Label { Text = "What happens", Left = 12, Top = y, AutoSize = true });
            y += 20;
            txtDescription.SetBounds(12, y, 532, 220);
            txtDescription.Multiline = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.MaxLength = 20000;
            txtDescription.Text = wasDescription;
            Controls.Add(txtDescription);
            y += 228;
            Controls.Add(new Label { Text = "Your name is recorded against the change. Who reported it, the screen and the build are kept as they were.", Left = 12, Top = y, Width = 420, Height = 32, ForeColor = SystemColors.GrayText });

            btnSave.Text = "Save"; btnSave.SetBounds(372, 362, 80, 26);
            btnSave.Click += Save;
            Controls.Add(btnSave);
            btnCancel.Text = "Cancel"; btnCancel.SetBounds(462, 362, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        void Save(object sender, EventArgs e)
        {
            var theTitle = txtTitle.Text.Trim();
            var theDescription = txtDescription.Text.Trim();
            // The same minimum lengths as raising an issue: 5 characters for the title and 10 for
            // the description, after trimming.
            if (theTitle.Length < 5)
            {
                MessageBox.Show("Please give this report a title.", "Edit report");
                txtTitle.Focus();
                return;
            }
            if (theDescription.Length < 10)
            {
                MessageBox.Show("Please say what happens.", "Edit report");
                txtDescription.Focus();
                return;
            }

            // Nothing changed - nothing to send.
            if (string.Equals(theTitle, wasTitle.Trim(), StringComparison.Ordinal) &&
                string.Equals(theDescription, wasDescription.Trim(), StringComparison.Ordinal))
            {
                // Closing with Cancel rather than OK tells the caller no edit was sent. Both sides
                // are trimmed and compared ordinally, so a change of case alone is still sent, but
                // spaces added at either end alone are not.
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            btnSave.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The trimmed text replaces the report's title and description; on success the
                // dialog closes with OK.
                IssuesClient.Edit(number, theTitle, theDescription, ownCompanyOnly);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exc)
            {
                // The dialog stays open with the edits in place, so Save can be tried again.
                MessageBox.Show("That could not be saved." + Environment.NewLine + Environment.NewLine + exc.Message,
                                "Edit report");
            }
            finally
            {
                Cursor = Cursors.Default;
                btnSave.Enabled = true;
            }
        }
    }
}

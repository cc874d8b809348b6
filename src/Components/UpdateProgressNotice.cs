using System.Drawing;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.Components
{
    /// <summary>
    /// The non-modal 'we are installing, please wait' notice shown while an
    /// update is being installed.
    /// </summary>
    internal class UpdateProgressNotice : Form
    {
        private const int StripeWidth = 6;
        private const int LeftMargin = 44;
        private const int RightMargin = 36;

        /// <summary>
        /// At most one notice at a time; UI-thread code assigns it and Close clears it.
        /// </summary>
        private static UpdateProgressNotice showing;

        private UpdateProgressNotice(string heading, string body)
        {
            Text = "DataHub";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = ModernTheme.Surface;
            Width = 760;
            Height = 212;

            Panel stripe = new Panel();
            stripe.BackColor = ModernTheme.Accent;
            stripe.Location = new Point(0, 0);
            stripe.Size = new Size(StripeWidth, Height);
            Controls.Add(stripe);

            Label heading1 = new Label();
            heading1.AutoSize = true;
            heading1.Font = ModernTheme.At(17.0f, true);
            heading1.ForeColor = ModernTheme.HeadingText;
            heading1.Text = heading ?? "";
            heading1.Location = new Point(LeftMargin, 40);
            Controls.Add(heading1);

            Label bodyLabel = new Label();
            bodyLabel.AutoSize = false;
            bodyLabel.Font = ModernTheme.At(10.0f);
            bodyLabel.ForeColor = ModernTheme.FieldText;
            bodyLabel.Text = body ?? "";
            bodyLabel.Location = new Point(LeftMargin, 90);
            bodyLabel.Size = new Size(Width - LeftMargin - RightMargin, 86);
            Controls.Add(bodyLabel);
        }

        /// <summary>
        /// Shows the notice over the DataHub window, from a background thread.
        /// Called on the window thread itself it does nothing.
        ///
        /// Refuses to open once no install is underway, which closes a race:
        /// Down is sent to the form thread, so an Up still queued behind it can
        /// land afterwards and would otherwise leave the notice up on its own.
        /// Only one notice is shown at a time.
        /// </summary>
        internal static void Up(string heading, string body)
        {
            try
            {
                Form host = UpdateDialog.Host();
                // Up shows the notice only from a background thread: with no host, or on the
                // host's own thread, nothing is shown.
                if (host == null || !host.InvokeRequired)
                {
                    return;
                }
                // BeginInvoke does not wait, so the installing thread is never held up by the UI.
                host.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        // Checked on the UI thread when the queued call runs, not when it was
                        // queued, so a Down that was queued first still wins.
                        if (!UpdateRelaunch.Installing)
                        {
                            return;
                        }
                        // A second Up while a notice is open keeps the first notice and drops the
                        // new text.
                        if (showing != null && !showing.IsDisposed)
                        {
                            return;
                        }
                        showing = new UpdateProgressNotice(heading, body);
                        showing.Show(host);
                    }
                    catch
                    {
                    }
                }));
            }
            catch
            {
                // A missing notice must not stop the install itself running.
            }
        }

        internal static void Down()
        {
            try
            {
                Form host = UpdateDialog.Host();
                if (host == null)
                {
                    // With no host left there is no thread to marshal to, so the notice is closed
                    // right here.
                    Close(showing);
                    return;
                }
                if (host.InvokeRequired)
                {
                    // showing is read when the queued delegate runs on the UI thread, not when
                    // Down is called.
                    host.BeginInvoke(new MethodInvoker(delegate { Close(showing); }));
                }
                else
                {
                    Close(showing);
                }
            }
            catch
            {
            }
        }

        private static void Close(UpdateProgressNotice notice)
        {
            // Cleared before closing, so a later Up can open a new notice even if this Close
            // throws.
            showing = null;
            try
            {
                if (notice != null && !notice.IsDisposed)
                {
                    notice.Close();
                }
            }
            catch
            {
            }
        }
    }
}

/*
 * Shows progress in place of a half-built surface while a long fill runs. Begin hides the surface
 * and replaces the status text. Step is called once per item and updates the count at most every
 * 150 ms. Dispose restores the saved visibility and text, and it does so only once.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// Hides a surface while it is being filled and shows a "please wait" message with a running
    /// count in a status label; disposing puts both back as they were.
    /// </summary>
    public sealed class ScreenLoad : IDisposable
    {
        private const int RefreshEveryMs = 150;

        private readonly Control surface;
        private readonly Label status;
        private readonly string message;
        private readonly bool surfaceWasVisible;
        private readonly bool statusWasVisible;
        private readonly string statusWasText;
        private int done;
        private bool finished;
        private readonly Stopwatch sinceRefresh = Stopwatch.StartNew();

        private ScreenLoad(Control surface, Label status, string message)
        {
            this.surface = surface;
            this.status = status;
            // A null or empty message falls back to "Loading".
            this.message = string.IsNullOrEmpty(message) ? "Loading" : message;

            if (surface != null)
            {
                surfaceWasVisible = surface.Visible;
                surface.Visible = false;
            }

            if (status != null)
            {
                statusWasVisible = status.Visible;
                statusWasText = status.Text;
                status.Text = this.message + ", please wait...";
                status.Visible = true;
            }

            // Pumps pending messages so the hidden surface and the new status text show before the
            // caller's work starts blocking the thread.
            Application.DoEvents();
        }

        public static ScreenLoad Begin(Control surface, Label status, string message)
        {
            return new ScreenLoad(surface, status, message);
        }

        public void Step(int total)
        {
            done++;
            // Every call counts, but the label only changes once 150 ms have passed since the last
            // update or since construction. A total of zero or less drops the "/total" part. The
            // numbers use the current culture's group separators, e.g. "Loading, please wait...
            // 1,250/4,000".
            if (status == null || sinceRefresh.ElapsedMilliseconds < RefreshEveryMs) return;

            sinceRefresh.Restart();
            status.Text = total > 0
                ? message + ", please wait... " + done.ToString("N0") + "/" + total.ToString("N0")
                : message + ", please wait... " + done.ToString("N0");
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Later calls do nothing, so the saved state is restored only once.
            if (finished) return;
            finished = true;

            if (status != null)
            {
                status.Text = statusWasText;
                status.Visible = statusWasVisible;
            }
            if (surface != null)
                surface.Visible = surfaceWasVisible;
        }
    }
}

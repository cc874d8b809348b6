using System;
using System.Globalization;

namespace NORNEREN.Common_Code
{
    /// <summary>Dates written into SQL text in a culture-invariant form.</summary>
    public static class SqlDate
    {
        /// <summary>A CALENDAR date as SQL text, for example 20260930.
        /// Culture-invariant and independent of the server's language settings.</summary>
        public static string For(DateTime date)
        {
            // SQL Server reads the unseparated yyyyMMdd form the same way under any SET DATEFORMAT
            // or LANGUAGE. The time of day is dropped: 30 Sep 2026 at 14:05 becomes 20260930.
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>A MOMENT as SQL text, for range predicates: O_TIMESTAMP &gt;= {...} AND O_TIMESTAMP &lt;= {...}.</summary>
        public static string ForMoment(DateTime moment)
        {
            // This is ISO 8601 with a literal T, precise to the second. DateTime.Kind and any
            // offset are not written, and fractional seconds are dropped: 14:05:09.750 becomes
            // 2026-09-30T14:05:09.
            return moment.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Installs an update that the update check has reported as waiting, when the application is closed.
    /// </summary>
    internal static class UpdateOnClose
    {
        private static Version waiting;
        private static readonly object gate = new object();
        /// <summary>The only close reasons behind which a waiting update may be installed. Every other close reason
        /// leaves the update waiting.</summary>
        private static readonly string[] OurMoment = new[] { "UserClosing", "ApplicationExitCall" };

        /// <summary>The version the check asked for, or null when nothing is waiting.</summary>
        internal static Version WantedVersion { get { lock (gate) { return waiting; } } }

        /// <summary>Whether an update is waiting to settle at the next close.</summary>
        internal static bool Pending { get { return WantedVersion != null; } }

        /// <summary>Record the version the check asked for, when the check has asked for one.
        /// The highest one asked for is kept.</summary>
        internal static void Waiting(Version version)
        {
            if (version == null) return;
            lock (gate) { if (waiting == null || version > waiting) waiting = version; }
        }

        /// <summary>Give up on the pending update.</summary>
        internal static void Forget()
        {
            lock (gate) { waiting = null; }
        }

        /// <summary>Whether this close is one that an update waiting for it may settle behind.</summary>
        internal static bool WorthInstalling(string closeReason, bool anUpdateIsWaiting)
        {
            if (!anUpdateIsWaiting || string.IsNullOrEmpty(closeReason)) return false;
            foreach (string ourMoment in OurMoment)
                if (string.Equals(ourMoment, closeReason.Trim(), StringComparison.Ordinal)) return true;
            return false;
        }

        /// <summary>Installs the waiting update, if any, as the application closes, and notes the outcome.</summary>
        internal static void InstallBeforeClosing(string closeReason)
        {
            // The version is read once so that the check and every message below use the same
            // value, even if Waiting runs meanwhile.
            Version waiting = WantedVersion;
            if (!WorthInstalling(closeReason, waiting != null)) return;
            // The pending version is cleared before the attempt, so a failed install is not
            // retried within this close. Only a later Waiting call records it again.
            Forget();

            // Said to the person for the part that takes a while, so that a close with nothing on the screen does not
            // read as a crash.
            frmOnscreenMessage notice = null;

            // The hold is taken before the try so that the finally releases it on every path,
            // early returns included.
            bool held = UpdateRelaunch.TakeHold();

            try
            {
                // When the application is not network deployed, this returns with the pending
                // version already forgotten and no notice shown.
                if (!System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed) return;

                System.Deployment.Application.ApplicationDeployment deployment = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;
                notice = Notice("Installing DataHub " + waiting + ". Please wait...");

                // The server is asked again because what it offers now may differ from the waiting
                // version. From here on, messages use AvailableVersion rather than waiting.
                System.Deployment.Application.UpdateCheckInfo info = deployment.CheckForDetailedUpdate();
                if (info == null || !info.UpdateAvailable)
                {
                    UpdateRelaunch.Note("DataHub was closing with " + waiting + " waiting to go in, and the server now has nothing newer than " + deployment.CurrentVersion + ". Nothing has been installed.");
                    return;
                }

                Say(notice, "Installing DataHub " + info.AvailableVersion + ". Please wait...");
                if (!deployment.Update())
                {
                    UpdateRelaunch.Note("ClickOnce was asked for version " + info.AvailableVersion + " as DataHub closed and said there was nothing to install after all, having just said there was. Nothing has been changed and this machine is still on " + deployment.CurrentVersion + ".");
                    return;
                }

                // The expected version is recorded only after Update has returned true.
                UpdateRelaunch.Expect(info.AvailableVersion);
                UpdateRelaunch.Note("Version " + info.AvailableVersion + " was installed as DataHub closed, over " + deployment.CurrentVersion + ". Nothing was reopened - the next start-up is the new version.");
                return; // the close in progress finishes; the next run is the new version
            }
            catch (System.Deployment.Application.DeploymentDownloadException exception)
            {
                UpdateRelaunch.Note("Version " + waiting + " could not be downloaded as DataHub closed (" + exception.Message + "), so nothing has been changed and the next start-up is on the version it was already running. It will be found again and go in on a later close.");
            }
            catch (System.Deployment.Application.InvalidDeploymentException exception)
            {
                UpdateRelaunch.Note("Version " + waiting + " is on the server but does not read as a deployment (" + exception.Message + "), so nothing has been changed. This one is the publish to look at, not the machine.");
            }
            catch (Exception exception)
            {
                UpdateRelaunch.Note("Version " + waiting + " could not be installed as DataHub closed (" + exception + "), so nothing has been changed and the whole installation is deliberately not being replaced on a close. " + (UpdateRelaunch.LooksLikeADamagedInstall(exception) ? "That signature says this machine's installation is damaged rather than that the server is away, so it will not come right on its own - the repair is offered from the update check, not from here." : "It will be found again and go in on a later close."));
            }
            finally
            {
                UpdateRelaunch.LetGo(held);
                // The notice is disposed after the hold is released, on success and on every
                // failure.
                Shut(notice);
            }
        }

        /// <summary>The notice, or null if it cannot be shown: a close has more to do than say what it is doing.</summary>
        private static frmOnscreenMessage Notice(string text)
        {
            // Any failure to show the notice yields null. Say and Shut both accept null, so the
            // install carries on without it.
            try
            {
                var message = new frmOnscreenMessage(text);
                message.Show();
                // Pumping messages lets the notice paint before the blocking deployment calls that
                // follow.
                System.Windows.Forms.Application.DoEvents();
                return message;
            }
            catch { return null; }
        }

        private static void Say(frmOnscreenMessage notice, string text)
        {
            try
            {
                if (notice != null) notice.updateText(text);
            }
            catch { }
        }

        private static void Shut(frmOnscreenMessage notice)
        {
            try
            {
                if (notice != null) notice.Dispose();
            }
            catch { }
        }

    }
}

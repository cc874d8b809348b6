using System;
using System.Deployment.Application;
using NORNEREN.Components;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Update driver for a ClickOnce-deployed DataHub.
    ///
    /// An ordinary release is left to go in when DataHub closes. A required release, or one
    /// the user has asked for, is installed now and DataHub closes and opens again.
    /// </summary>
    class ClickOnceUpdateInstaller
    {
        /// <summary>
        /// Set by Enter and cleared by Leave under the gate lock, so a start-up check, an on-demand
        /// install and an on-demand repair never run at the same time.
        /// </summary>
        private static bool busy;

        /// <summary>After this many damaged checks in a row the repair is offered.</summary>
        private const int DamagedChecksBeforeOffering = 3;
        /// <summary>
        /// Reset to zero by any successful check or by any failure that does not look like a
        /// damaged install, so only an unbroken run of damaged checks counts towards the offer.
        /// </summary>
        private static int damagedChecks;
        /// <summary>
        /// Static and never cleared, so the automatic repair offer is made at most once per run of
        /// DataHub; an on-demand repair also sets it.
        /// </summary>
        private static bool repairOffered;

        /// <summary>
        /// The start-up check:
        ///
        ///  - Nothing newer  → nothing was done, so the caller raises no flag and simply
        ///    carries on.
        ///  - Something newer → an ordinary release is left for when DataHub closes, a
        ///    required one is installed now; the flag is resolved inside Run.
        /// </summary>
        public static void InstallUpdateSyncWithInfo(ref bool updateFlag)
        {
            // A second call while another asking is in progress returns at once without touching
            // the flag.
            if (!Enter()) return;
            try { Run(ref updateFlag, askedFor: null, askedByHand: false); }
            finally { Leave(); }
        }

        /// <summary>
        /// The later-release line for the dialog, or null when it should not be said.
        /// </summary>
        internal static string LaterReleaseNote(Version askedFor, Version available)
        {
            if (askedFor == null || available == null || askedFor >= available) return null;
            return "You asked for " + askedFor + ", and " + available
                 + " has come out since - so " + available + " is what will be installed. The newest is always the one you get.";
        }

        /// <summary>
        /// Asking about one release the user has been told about – the same install, brought
        /// forward to that moment rather than waiting for a close.
        ///
        /// Run asks the server again, so what gets offered is whatever is there <i>now</i> –
        /// the release acted on can be newer, which is said rather than hidden.
        /// </summary>
        public static void InstallOnDemand(Version askedFor)
        {
            // The user asked on purpose, so unlike the start-up check this tells them why nothing
            // happens.
            if (!Enter())
            {
                UpdateDialog.Tell("That update is already in hand", "",
                    "DataHub is either asking about it or installing it right now - look for the window it has already opened.");
                return;
            }
            // Starts true so that any path in Run that does not clear it leaves it as it was.
            bool updateFlag = true;
            try { Run(ref updateFlag, askedFor, askedByHand: true); }
            finally { Leave(); }
        }

        /// <summary>One asking at a time.</summary>
        private static readonly object gate = new object();

        /// <summary>
        /// Test and set happen under one lock, so two callers can never both see busy as false.
        /// </summary>
        private static bool Enter() { lock (gate) { if (busy) return false; busy = true; return true; } }
        private static void Leave() { lock (gate) busy = false; }

        private static void Run(ref bool updateFlag, Version askedFor, bool askedByHand)
        {
            UpdateCheckInfo info = null;
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                if (askedByHand) UpdateDialog.Tell("This copy cannot update itself", "",
                    "It is being run from a folder rather than installed from the server, which is usually a developer's machine. Install it from the usual link and it will update itself from then on.");
                // CurrentDeployment is only usable for a network-deployed application, so the rest
                // of Run cannot go ahead here.
                return; // running from a folder (a developer's machine) - nothing to do
            }

            ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
            // A throw here is counted towards the damaged-install offer; a null result is treated
            // like no update.
            try { info = ad.CheckForDetailedUpdate(); }
            catch (Exception ex)
            {
                UpdateRelaunch.Note("The update check failed: " + ex);

                // Several damaged checks in a row point at this machine's installation rather
                // than at the server - offer the repair once.
                damagedChecks = UpdateRelaunch.LooksLikeADamagedInstall(ex) ? damagedChecks + 1 : 0;
                // With DamagedChecksBeforeOffering at 3, the third damaged failure in a row makes
                // the offer, provided it has not been made already in this run.
                if (TimeToOfferRepair(damagedChecks, repairOffered))
                {
                    OfferRepair(ad);
                    return;
                }
                if (askedByHand) UpdateDialog.Tell("The update could not be checked",
                    "DataHub is still on version " + ad.CurrentVersion,
                    "Nothing has been changed. " + ex.Message + Environment.NewLine + Environment.NewLine
                    + "The whole of it is written to the log beside your DataHub settings.");
                return;
            }
            // A check that succeeds breaks the run of damaged checks.
            damagedChecks = 0;

            if (info == null || !info.UpdateAvailable)
            {
                if (askedByHand) UpdateDialog.Tell("There is nothing to install",
                    "DataHub is on version " + ad.CurrentVersion,
                    "The server has nothing newer than the version this machine is registered as running. If a notification says otherwise, it is the notification that is out of date - it was raised by whichever machine saw the release first, not by this one.");
                return;
            }
            try
            {
                // Once, here, on whichever machine saw it first.
                AnnounceOnce(info);

                // The start-up check on an ordinary release leaves updateFlag as the caller passed
                // it; it is cleared only where an install is started or put off by the user.
                if (!info.IsUpdateRequired && !askedByHand)
                {
                    // Nothing is asked on an ordinary release - the install goes in when
                    // DataHub closes, and nothing the user has open is pulled apart for it.
                    UpdateOnClose.Waiting(info.AvailableVersion);
                    return;
                }

                bool doInstall = true;
                if (!info.IsUpdateRequired)
                {
                    // Asked about now, so today's - and possibly a later one than was announced.
                    string later = LaterReleaseNote(askedFor, info.AvailableVersion);
                    // False means the user chose to wait for the close, which is handled just
                    // below.
                    doInstall = UpdateDialog.Ask("An update is ready", VersionLine(ad, info),
                        (later == null ? "" : later + Environment.NewLine + Environment.NewLine)
                        + "DataHub will install it, then close and open again. Anything you have open will be closed, so save your work first." + Environment.NewLine + Environment.NewLine
                        + "It usually takes a few seconds. If the update will not go in, DataHub fetches the whole release instead, which takes a minute or two." + Environment.NewLine + Environment.NewLine
                        + "There is no hurry about it: left alone, it goes in by itself when you close DataHub, and nothing you have open is touched." + Environment.NewLine + Environment.NewLine
                        + "What changed is on the landing page under What's new.",
                        "Install now", "When I close DataHub");
                    if (!doInstall)
                    {
                        // Left for when DataHub closes.
                        updateFlag = false;
                        UpdateOnClose.Waiting(info.AvailableVersion);
                        UpdateDialog.Tell("It will go in when you close DataHub", VersionLine(ad, info),
                            "Carry on as you were. Nothing you have open will be touched, and the next time you open DataHub you will be on version "
                            + info.AvailableVersion + ".");
                    }
                }
                else
                {
                    // A required release gets no choice, so doInstall stays true and the install
                    // follows.
                    UpdateDialog.Tell("This update has to be installed", VersionLine(ad, info),
                        "DataHub cannot carry on using version " + ad.CurrentVersion + ". It will install version " + info.MinimumRequiredVersion + ", then close and open again.",
                        "Install now");
                }

                if (doInstall)
                {
                    // Cleared before the install, so the flag stays down whatever the outcome.
                    updateFlag = false;
                    InstallOutcome installed = UpdateRelaunch.InstallUpdate(ad, info.AvailableVersion);
                    // Any outcome not listed here gets no message, because DataHub is expected to
                    // be closing and reopening.
                    if (installed == InstallOutcome.InstalledNotYetOn)
                        UpdateDialog.Tell("The update is installed", VersionLine(ad, info),
                            "DataHub could not close and open itself just now, so it is still running version " + ad.CurrentVersion
                            + ". Close it and open it again whenever you are ready and you will be on version "
                            + info.AvailableVersion + ".");
                    else if (installed == InstallOutcome.CouldNotFetch)
                        UpdateDialog.Tell("The update could not be installed", "DataHub is still on version " + ad.CurrentVersion,
                            "Nothing has been changed. Check your network connection and it will be offered again. If your connection is fine, the reason is written to the log beside your DataHub settings.");
                    else if (installed == InstallOutcome.ScreenObjected)
                        UpdateDialog.Tell("One of your screens is not ready to close", "DataHub is still on version " + ad.CurrentVersion,
                            "Nothing has been changed. Finish or save what that screen was asking about, and the update will be offered again.");
                    else if (installed == InstallOutcome.CouldNotStart)
                        UpdateDialog.Tell("The update could not be started", "DataHub is still on version " + ad.CurrentVersion,
                            "Nothing has been changed, so carry on as you were - it will be offered again. If it keeps happening, the reason is written to the log beside your DataHub settings.");
                }
            }
            catch (Exception ex) // any mid-install failure is swallowed so the user's app still loads
            {
                UpdateRelaunch.Note("The update failed after the check: " + ex);
                // A start-up check fails silently apart from the log, so DataHub still opens.
                if (askedByHand) UpdateDialog.Tell("The update could not be installed",
                    "DataHub is still on version " + ad.CurrentVersion,
                    "Nothing has been changed. " + ex.Message + Environment.NewLine + Environment.NewLine
                    + "The whole of it is written to the log beside your DataHub settings.");
            }
        }

        /// <summary>
        /// Whether enough damaged checks have come in a row to offer the repair. It is offered
        /// once per run of DataHub, which is what <see cref="repairOffered"/> is for.
        /// </summary>
        internal static bool TimeToOfferRepair(int consecutiveDamaged, bool alreadyOffered)
        {
            // For example, 3 damaged checks with alreadyOffered false gives true; the same 3
            // checks with alreadyOffered true gives false.
            return !alreadyOffered && consecutiveDamaged >= DamagedChecksBeforeOffering;
        }

        private static void OfferRepair(ApplicationDeployment ad)
        {
            // Set before asking, so declining or failing still counts as the one offer for this
            // run.
            repairOffered = true;

            string machine = Environment.MachineName;
            UpdateRelaunch.Note("The update check has failed " + damagedChecks
                + " times in a row in a way that says this installation is damaged rather than that the server is away, so a repair has been offered on " + machine + ".");
            // Administrators are notified whether or not the user goes on to repair.
            AnnounceDamageOnce(machine);
            AskAndRepair(ad == null ? null : ad.CurrentVersion, machine);
        }

        /// <summary>
        /// Offers the repair when the user asks for it, on the computer it is about.
        /// </summary>
        internal static void OfferRepairOnDemand(string machine)
        {
            try
            {
                // Repairing here would repair this computer and leave the damaged one as it is.
                if (!string.IsNullOrWhiteSpace(machine)
                    && !string.Equals(machine, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    UpdateDialog.Tell("This one is about another computer", machine,
                        "DataHub's installation on " + machine + " cannot check for updates, and it has to be repaired on that computer - opening this from here would repair this one instead, which has nothing wrong with it."
                        + Environment.NewLine + Environment.NewLine
                        + "Whoever uses " + machine + " will be offered the repair the next time they have DataHub open.");
                    return;
                }

                // Checked only after the machine test, so a notification about another computer is
                // answered even during an update.
                if (!Enter())
                {
                    UpdateDialog.Tell("DataHub is busy with an update", Environment.MachineName,
                        "An update is being asked about or installed right now - look for the window it has already opened. The repair can be started once that has finished.");
                    return;
                }
                try
                {
                    // A repair offered by hand also stops the automatic offer later in this run.
                    repairOffered = true;

                    Version version = null;
                    // The version is only for the dialog line, so failing to read it still lets
                    // the repair be offered.
                    try { if (ApplicationDeployment.IsNetworkDeployed) version = ApplicationDeployment.CurrentDeployment.CurrentVersion; }
                    catch { }

                    AskAndRepair(version, Environment.MachineName);
                }
                finally { Leave(); }
            }
            catch (Exception ex)
            {
                UpdateRelaunch.Note("The repair offer could not be made: " + ex);
            }
        }

        private static void AskAndRepair(Version version, string machine)
        {
            // With no version the line reads "DataHub  on NAME", with two spaces.
            string word = "DataHub " + (version == null ? "" : version.ToString()) + " on " + machine;
            if (!UpdateDialog.Ask("DataHub cannot check for updates on this computer", word,
                "Windows' record of this installation is damaged, so DataHub cannot tell whether there is a new version. It is not a problem with the release and nothing is wrong with your data - this computer has lost track of what it has installed."
                + Environment.NewLine + Environment.NewLine
                + "Repairing fetches the whole release again and puts the record back. It closes DataHub while it does, and takes a minute or two. Anything you have open will be closed, so save your work first." + Environment.NewLine + Environment.NewLine
                + "Until it is repaired this computer will stay on the version it is running. Everything else about DataHub works as usual.",
                "Repair now", "Not now"))
            {
                UpdateDialog.Tell("Left as it is", word,
                    "DataHub will not ask again until you next open it, and the Notification Centre keeps this for whenever you are ready.");
                return;
            }

            InstallOutcome outcome = UpdateRelaunch.RepairInstall();
            if (outcome == InstallOutcome.ScreenObjected)
            {
                UpdateDialog.Tell("One of your screens is not ready to close", word,
                    "Nothing has been changed. Finish or save what that screen was asking about, and the repair will be offered again the next time you open DataHub.");
                return;
            }
            // The two ways the attempt can go wrong are not the same thing and should not be told as one.
            if (outcome != InstallOutcome.Initiated)
                UpdateDialog.Tell("The repair could not be started", word,
                    "Nothing has been changed, so carry on as you were. The reason is written to the log beside your DataHub settings, and the installation can also be put back by uninstalling DataHub and installing it again from the usual link.");
            // Otherwise DataHub is already closing to do it, and there is nothing left to say.
        }

        private static void AnnounceDamageOnce(string machine)
        {
            try
            {
                // Keyed by machine name, so each damaged computer raises one notification however
                // many machines see it.
                if (Notifications.RaisedFor("InstallDamaged", machine)) return;
                Notifications.Raise("InstallDamaged", "Administrators",
                    "DataHub cannot check for updates on " + machine,
                    "Windows' record of the installation on that computer is damaged, so it will stay on the version it is running until it is repaired. Whoever uses it has been offered the repair; it can also be put right by uninstalling DataHub there and installing it again from the usual link. Nothing is wrong with the release or with any data.",
                    machine);
            }
            catch { }
        }

        /// <summary>
        /// One notification per release, so the same release does not turn up many times and
        /// hide everything else that belongs in the Notification Centre.
        /// </summary>
        private static void AnnounceOnce(UpdateCheckInfo info)
        {
            try
            {
                if (info == null || info.AvailableVersion == null) return;
                string release = info.AvailableVersion.ToString();
                // Keyed by version string, so the first machine to see a release raises it and
                // later machines find it already there.
                if (Notifications.RaisedFor("UpdateAvailable", release)) return;
                Notifications.Raise("UpdateAvailable", "Everybody",
                    "DataHub " + release + " is ready to install",
                    "There is nothing to do. It goes in by itself when you close DataHub, so nothing you have open is touched and nothing will interrupt you - the next time you open DataHub you will be on it. Opening this notification puts it on this machine now instead. What changed is on the landing page under What's new.",
                    release);
            }
            catch { }
        }

        private static string VersionLine(ApplicationDeployment ad, UpdateCheckInfo info)
        {
            string line = "DataHub " + ad.CurrentVersion;
            if (info != null && info.AvailableVersion != null) line += "   →   " + info.AvailableVersion;
            return line;
        }
    }
}

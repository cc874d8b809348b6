using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NORNEREN.Components;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Installs a new version of DataHub and makes sure a copy is running on it afterwards. The version
    /// being installed is written to a marker before anything can fail. The next start compares it with
    /// the running version and, if the update did not take, either activates it again or starts
    /// Repair-DataHubInstall.ps1, which replaces the whole installation from the server.
    ///
    /// The copy that asked for the update only closes once the new copy is seen to stay up, or once the
    /// repair has said it has started.
    /// </summary>
    internal static class UpdateRelaunch
    {
        /// <summary>
        /// A marker older than this is ignored rather than acted on, so a deployment that cannot be
        /// activated does not restart DataHub forever.
        /// </summary>
        public const int GiveUpAfterHours = 168;

        // How many goes a pending version gets before DataHub leaves it alone. The count lives in the
        // marker, together with the time it was written.
        public const int MostAttempts = 2;

        // How long the old copy will wait for the repair to say it has started before it gives up on
        // it, and how often it looks.
        private const int WaitForStartMs = 15000;
        /// <summary>
        /// This is the interval between looks at the sentinel, used as the WaitForExit timeout.
        /// </summary>
        private const int PollMs = 100;

        // How long the old copy will wait for the new version to come up after asking Windows to, and how
        // often it looks.
        private const int WaitForReturnMs = 45000;
        /// <summary>
        /// This is both the gap between searches while waiting and the poll interval while a copy
        /// settles.
        /// </summary>
        private const int ReturnPollMs = 250;

        // How long a returned copy has to still be there before it is believed. An answer taken the
        // instant one first appears cannot tell a running copy from one that is about to stop.
        private const int SettleMs = 5000;

        // How many lines one wait may write to the record.
        private const int TraceLines = 12;

        private const string MarkerName = "pending-update.txt";
        private const string SentinelName = "repair-started.txt";
        private const string ScriptName = "Repair-DataHubInstall.ps1";
        private const string ScriptResource = "NORNEREN.Repair.Repair-DataHubInstall.ps1";

        // How long the thread is held once an install is on the way.
        internal static readonly TimeSpan InstallHold = TimeSpan.FromMinutes(5);

        private static readonly object installGate = new object();
        /// <summary>
        /// MinValue means no hold, because every real instant is later than it.
        /// </summary>
        private static DateTime holdingUntil = DateTime.MinValue;

        /// True while DataHub is holding its thread for an install.
        internal static bool Installing { get { return StillHolding(HoldingUntilUtc, DateTime.UtcNow); } }

        /// <summary>The instant the hold runs out.</summary>
        internal static DateTime HoldingUntilUtc { get { lock (installGate) return holdingUntil; } }

        /// The rule the hold is based on.
        internal static bool StillHolding(DateTime holdingUntilUtc, DateTime nowUtc) { return nowUtc < holdingUntilUtc; }

        /// <summary>
        /// Record what is about to be installed, before any of it can fail, so the next start knows there
        /// was an update in flight and what it was.
        /// </summary>
        public static void Expect(Version version)
        {
            Write(version?.ToString(), DateTime.UtcNow, 0);
        }

        /// <summary>
        /// On start-up, checks whether an update that was in flight actually arrived, and if it did not,
        /// tries again: first by activating it again, then by replacing the installation.
        /// </summary>
        public static void CheckOnStartUp()
        {
            try
            {
                string pending;
                DateTime writtenAt;
                int attempts;
                if (!ReadMarker(out pending, out writtenAt, out attempts)) { return; }
                // A copy that is not network deployed cannot activate or replace anything, so the
                // marker is simply removed.
                if (!ApplicationDeployment.IsNetworkDeployed) { Forget(); return; }

                // The installed version is only known here, so Judge receives it already turned
                // into text.
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                RelaunchVerdict verdict = Judge(pending, ad.CurrentVersion?.ToString(), attempts, writtenAt, DateTime.UtcNow);

                if (verdict == RelaunchVerdict.GaveUp)
                {
                    // GaveUp removes the marker after recording, so the next start behaves as if
                    // no update was ever asked for.
                    Record("Still on " + ad.CurrentVersion + " after " + attempts + " attempts at " + pending +
                        ". Leaving it alone - this needs looking at by hand.");
                    Forget();
                    return;
                }
                if (verdict != RelaunchVerdict.Failed && verdict != RelaunchVerdict.FailedAgain)
                {
                    Forget();
                    return;
                }

                // The raised count is saved before acting, because ActivateAgain and Reinstall can
                // end this process through StandDown. The original writtenAt is kept so that
                // retries never restart the GiveUpAfterHours clock.
                Write(pending, writtenAt, attempts + 1);
                if (verdict == RelaunchVerdict.Failed) { ActivateAgain(pending, ad); }
                else { Reinstall(pending, ad); }
            }
            catch
            {
                // A start that cannot read its own marker should carry on as it always did rather than
                // fail at the first thing it does.
            }
        }

        /// <summary>
        /// What a copy's startup should do about an update that asked it to restart.
        /// </summary>
        internal static RelaunchVerdict Judge(string pending, string running, int attempts, DateTime writtenAt, DateTime now)
        {
            if (string.IsNullOrEmpty(pending)) { return RelaunchVerdict.Nothing; }
            // The age check comes before any parsing, so a marker older than GiveUpAfterHours is
            // dropped as Stale even when its version text would not parse. Judge returns Stale for
            // 169 hours and acts normally for 168 hours exactly, because the test is strictly
            // greater.
            if ((now - writtenAt).TotalHours > GiveUpAfterHours) { return RelaunchVerdict.Stale; }
            Version wanted, got;
            // A pending or running version that will not parse counts as Nothing, and
            // CheckOnStartUp then deletes the marker. An unreadable marker therefore never leads
            // to a retry.
            if (!Version.TryParse(pending, out wanted) || !Version.TryParse(running, out got)) { return RelaunchVerdict.Nothing; }
            // Running a version newer than the one asked for also counts as arrived, so a later
            // publish installed in the meantime clears the marker.
            if (got >= wanted) { return RelaunchVerdict.Succeeded; }
            if (attempts >= MostAttempts) { return RelaunchVerdict.GaveUp; }
            // With MostAttempts at 2, a marker with 0 goes gives Failed (activate again), 1 gives
            // FailedAgain (reinstall), and 2 or more gives GaveUp. Success is tested first, so a
            // version that arrived on its last go still reads as Succeeded.
            return attempts < 1 ? RelaunchVerdict.Failed : RelaunchVerdict.FailedAgain;
        }

        /// <summary>Runs an install on the thread that owns the windows when there is one, so an update
        /// driven from anywhere behaves the same as the prompt does.</summary>
        public static InstallOutcome InstallUpdate(ApplicationDeployment ad, Version version)
        {
            if (ad == null) { return InstallOutcome.CouldNotStart; }

            System.Windows.Forms.Form host = UpdateDialog.Host();
            // A host on the same thread needs no hand-over, and with no host there is nowhere to
            // hand it to. In both cases Held runs right here.
            if (HandOverWanted(host != null, host != null && host.InvokeRequired))
            {
                bool got = false;
                // got separates two cases. If Invoke failed before the delegate ran, falling back
                // to this thread is sound. If the exception came out of Held itself on the window
                // thread, the install has already been tried, so it is rethrown rather than run
                // twice.
                try { return (InstallOutcome)host.Invoke(new Func<InstallOutcome>(delegate { got = true; return Held(ad, version); })); }
                catch (Exception ex)
                {
                    // The hand-over can refuse before the work has been given anywhere; falling back to
                    // doing it here is then all there is, and the record says which route was taken.
                    if (got) { throw; }
                    Note("The update could not be handed to the thread that owns the windows, so it is being installed on the thread that asked: " + ex.Message);
                }
            }
            return Held(ad, version);
        }

        /// The hand-over rule, with a host alone not being enough to apply it.
        internal static bool HandOverWanted(bool haveAHost, bool differentThread)
        {
            return haveAHost && differentThread;
        }

        /// <summary>Stops DataHub closing while an install is on the way, installs, and then puts the
        /// thread back how it found it.</summary>
        private static InstallOutcome Held(ApplicationDeployment ad, Version version)
        {
            // A foreground thread keeps the process alive if the last window goes while the
            // install is running. Release in finally puts the thread back even when Install
            // throws.
            bool wasBackground = TakeHold();
            try
            {
                Announce(version);
                return Install(ad, version);
            }
            finally
            {
                Release(wasBackground);
            }
        }

        private static InstallOutcome Install(ApplicationDeployment ad, Version version)
        {
            // The two specific ClickOnce exceptions must stay ahead of the general catch.
            // Otherwise a download or manifest failure would fall through to ReplaceInstall, which
            // deletes the working copy first.
            try { ad.Update(); }
            catch (System.Deployment.Application.DeploymentDownloadException dlEx)
            {
                // A fetch that found nothing changed nothing, so it is only recorded.
                Record("Version " + version + " could not be downloaded (" + dlEx.Message + "), so nothing has been changed and " +
                    "this machine is still on " + ad.CurrentVersion + ". The installation is deliberately not being replaced " +
                    "over it: that deletes what is here before fetching what is not, and the server has just said it cannot be reached.");
                return InstallOutcome.CouldNotFetch;
            }
            catch (System.Deployment.Application.InvalidDeploymentException idEx)
            {
                Record("Version " + version + " is on the server but does not read as a deployment (" + idEx.Message + "), so nothing has been " +
                    "changed and this machine is still on " + ad.CurrentVersion + ". The installation is deliberately not being replaced " +
                    "over it: that would delete the copy that works and then fetch the same bad manifest again. This one is the publish " +
                    "to look at, not the machine.");
                return InstallOutcome.CouldNotFetch;
            }
            catch (Exception ex)
            {
                // Upgrade in place cannot be trusted once anything has gone wrong, so the whole
                // installation is put back from the server instead.
                Record("Version " + version + " would not install in place (" + ex.Message + "), so the whole installation is " +
                    "being replaced instead.");
                return ReplaceInstall(version);
            }

            // The new version is installed on disk whatever happens from here.
            Expect(version);

            // A screen that asks not to be closed keeps this copy on the old version until DataHub is
            // next opened.
            if (!EverythingClosed())
            {
                Record("Version " + version + " is installed, but a screen asked not to be closed, so DataHub is carrying on as " +
                    ad.CurrentVersion + ". It will be on " + version + " the next time it opens.");
                return InstallOutcome.InstalledNotYetOn;
            }

            // Both reopening and replacing need an update location. A deployment without one stays
            // on the old version.
            Uri install = ad.UpdateLocation;
            if (install == null)
            {
                Record("Version " + version + " is installed, but this deployment has no update location to be opened again from, " +
                    "so this copy is staying open on " + ad.CurrentVersion + ". The update takes effect the next time DataHub is opened.");
                return InstallOutcome.InstalledNotYetOn;
            }

            return Reopen(ad, version, install);
        }

        /// <summary>
        /// Asks ClickOnce to open the installation again, waits to see the copy it starts stay open, and
        /// only closes this one then. If it does not come back, this copy stays open on the old version
        /// rather than leaving nothing running.
        /// </summary>
        private static InstallOutcome Reopen(ApplicationDeployment ad, Version version, Uri install)
        {
            Record("Version " + version + " is installed. Asking ClickOnce to open " + install + " and waiting up to " +
                (WaitForReturnMs / 1000).ToString() + " seconds to see it come up. Every window is already closed, so this " +
                "copy looks finished while it waits. If there is no line after this one, it was closed before it could say what happened.");

            // This copy closes only after a new one is seen to stay up. Every window is already
            // closed by now, so nothing shows while it waits.
            if (!CameBack(install, WaitForReturnMs))
            {
                Record("Version " + version + " is installed, but DataHub did not come back up when it was asked to within " + (WaitForReturnMs / 1000).ToString() + " seconds, " +
                    "so this copy is staying open on " + ad.CurrentVersion + " rather than closing and leaving nothing running. " +
                    "The update takes effect the next time DataHub is opened.");
                return InstallOutcome.InstalledNotYetOn;
            }

            Record("Version " + version + " is installed and DataHub has opened again from " + install + ". Closing this one.");
            StandDown();
            return InstallOutcome.Started;
        }

        // What the person is told while this runs.
        private static void Announce(Version version)
        {
            UpdateProgressNotice.Up("Installing version " + version,
                "DataHub is fetching the new version, and will then close your screens and open itself again. It usually takes a few seconds." +
                Environment.NewLine + Environment.NewLine +
                "Please leave it until it comes back. It will not let itself be closed while this is going on, because closing it " +
                "part way through is what breaks an installation.");
        }

        /// <summary>
        /// Takes the notice down and puts the thread back exactly as it was found.
        /// </summary>
        private static void Release(bool wasBackground)
        {
            UpdateProgressNotice.Down();
            LetGo(wasBackground);
        }

        /// <summary>Marks DataHub as mid-install for as long as the bound, and returns whether the
        /// thread had to be taken into the foreground to say so.</summary>
        internal static bool TakeHold()
        {
            return TakeHold(InstallHold);
        }

        internal static bool TakeHold(TimeSpan hold)
        {
            lock (installGate)
            {
                holdingUntil = DateTime.UtcNow.Add(hold);
            }
            bool wasBackground = false;
            try
            {
                // Reading or setting IsBackground can throw. In that case this reports false, so
                // LetGo does not later flip the thread to background.
                wasBackground = Thread.CurrentThread.IsBackground;
                if (wasBackground) { Thread.CurrentThread.IsBackground = false; }
            }
            catch { }
            return wasBackground;
        }

        internal static void LetGo(bool wasBackground)
        {
            lock (installGate)
            {
                // The hold is cleared outright rather than put back to an earlier value. A release
                // inside an overlapping hold therefore ends both.
                holdingUntil = DateTime.MinValue;
            }
            try { if (wasBackground) { Thread.CurrentThread.IsBackground = true; } }
            catch { }
        }

        // ------------------------------------------------------------------
        // What the thread exception handler decides with
        // ------------------------------------------------------------------

        /// <summary>
        /// Whether a failed auto-update points at a damaged installation rather than at the server not
        /// being reachable.
        /// </summary>
        internal static bool LooksLikeADamagedInstall(Exception ex)
        {
            // The chain is walked from the outermost exception inwards, and the first level that
            // decides wins. A download or web failure wrapped inside an exception that already
            // looks like damage is therefore never reached.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                string typeName = inner.GetType().FullName ?? "";
                if (typeName == "System.Deployment.Application.DeploymentDownloadException" || typeName == "System.Net.WebException")
                {
                    return false;
                }

                string stack = inner.StackTrace ?? "";
                // Any access refusal anywhere in the chain counts as damage.
                if (inner is UnauthorizedAccessException) { return true; }
                if (inner is NullReferenceException && stack.IndexOf("BindCoreWithAppId", StringComparison.OrdinalIgnoreCase) >= 0) { return true; }
                if (inner is ArgumentException &&
                    (inner.Message ?? "").IndexOf("does not fall within the expected range", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                // These are matched against stack text, not exception types, so they depend on the
                // frame names Windows reports.
                if (stack.IndexOf("Internal.Isolation", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    stack.IndexOf("ComponentStore", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes this version's installation and puts it back from the server. Anything that stops the
        /// repair is said in the record before this returns.
        /// </summary>
        internal static InstallOutcome RepairInstall()
        {
            try
            {
                if (!ApplicationDeployment.IsNetworkDeployed)
                {
                    return InstallOutcome.CouldNotStart;
                }
                return ReplaceInstall(ApplicationDeployment.CurrentDeployment.CurrentVersion);
            }
            catch (Exception ex)
            {
                Record("The repair could not be started: " + ex.Message);
                return InstallOutcome.CouldNotStart;
            }
        }

        /// <summary>
        /// Closes the open screens, starts the repair script that replaces the whole installation from
        /// the server, and stands this copy down once the repair has said it has started.
        /// </summary>
        public static InstallOutcome ReplaceInstall(Version version)
        {
            try
            {
                if (!ApplicationDeployment.IsNetworkDeployed) { return InstallOutcome.CouldNotStart; }

                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                Uri install = ad.UpdateLocation;
                if (install == null) { return InstallOutcome.CouldNotStart; }

                if (!EverythingClosed())
                {
                    Record("A screen asked not to be closed, so " + version + " has been left for another time. Nothing was changed.");
                    return InstallOutcome.ScreenObjected;
                }

                string script = WriteScript();
                if (script == null) { return InstallOutcome.CouldNotStart; }

                // The marker is written before the repair starts, so the next start can see
                // whether it worked. If the repair never announces itself, the marker is forgotten
                // again so no retry is driven by it.
                Expect(version);
                Record("Installing " + version + " over " + ad.CurrentVersion + " by replacing the whole installation from " + install +
                    ". Closing DataHub so the files can be replaced.");

                // ReplaceInstall writes a fresh marker with 0 goes. A reinstall reached from
                // Install therefore starts its own count.
                if (!StartRepair(script, install))
                {
                    Forget();
                    return InstallOutcome.CouldNotStart;
                }

                StandDown();
                return InstallOutcome.Started;
            }
            catch
            {
                return InstallOutcome.CouldNotStart;
            }
        }

        /// <summary>
        /// Whether every window that could hold a save is closed. frmShell stays, because it is this
        /// loop's own host; the update notice stays, because it is what is saying this is in hand.
        /// </summary>
        private static bool EverythingClosed()
        {
            try
            {
                Form first = null;
                // The first open form is only borrowed to reach the thread that owns the windows,
                // where every Close has to happen.
                foreach (Form open in Application.OpenForms) { first = open; break; }
                if (first == null) { return true; }

                // Every window is asked, not only the first that objects.
                bool allWent = true;
                MethodInvoker takeThem = delegate
                {
                    // The forms are copied to a list first, because closing a form removes it from
                    // Application.OpenForms while it is being walked.
                    List<Form> held = new List<Form>();
                    foreach (Form open in Application.OpenForms) { held.Add(open); }
                    foreach (Form open in held)
                    {
                        if (open is frmShell) { continue; }
                        if (open is UpdateProgressNotice) { continue; }
                        if (open.IsDisposed) { continue; }
                        open.Close();
                        // A form whose closing was cancelled is still not disposed afterwards, and a
                        // modal one is left with no dialog result. That is how an objecting screen is detected.
                        if (!open.IsDisposed && !(open.Modal && open.DialogResult != DialogResult.None)) { allWent = false; }
                    }
                };
                if (first.InvokeRequired) { first.Invoke(takeThem); }
                else { takeThem(); }
                return allWent;
            }
            catch (Exception ex)
            {
                Record("The open screens could not be closed the ordinary way (" + ex.Message + "), so the update is going ahead as the prompt said it would.");
                // If the screens cannot be closed at all, the update goes ahead as though they had
                // all closed.
                return true;
            }
        }

        private static bool OpenAgain(Uri install)
        {
            try
            {
                string target = "rundll32.exe";
                string verb = "dfshim.dll,ShOpenVerbApplication " + install;
                // Only starting rundll32 is checked here. Whether the application then opens is
                // decided by CameBack.
                return Hidden(target, verb) != null;
            }
            catch
            {
                // Any failure here counts as the request not having been taken.
                return false;
            }
        }

        /// <summary>
        /// True once the copy this asks for has come up and, watched over the settling period,
        /// still is up.
        /// </summary>
        private static bool CameBack(Uri install, int waitMs)
        {
            // This uses local time, not UTC, because Process.StartTime is reported in local time
            // and the two are compared directly in Returned.
            DateTime asked = DateTime.Now;
            int us;
            // If this copy's own id cannot be read, us falls back to 0. Then any process with the
            // right name that started after asked is counted.
            try { us = Process.GetCurrentProcess().Id; }
            catch { us = 0; }
            if (!OpenAgain(install))
            {
                Record("Windows would not take the request to open " + install + " at all, so there is nothing to wait for.");
                return false;
            }

            DateTime deadline = DateTime.UtcNow.AddMilliseconds(waitMs);
            // The name has its extension removed because GetProcessesByName matches names without
            // ".exe".
            string name = Path.GetFileNameWithoutExtension(OurExeName());
            Action<string> note = Tracer(DateTime.UtcNow);
            while (DateTime.UtcNow < deadline)
            {
                // Stayed can block for a whole SettleMs once a copy appears. A single pass can
                // therefore run up to about 5 seconds past the deadline. Example: a copy seen at
                // 44 seconds is still being watched until about 49 seconds.
                if (Stayed(name, asked, us, SettleMs, ReturnPollMs, note)) { return true; }
                try { Thread.Sleep(ReturnPollMs); }
                catch { break; }
            }
            // One last look at the instant it falls due.
            return Stayed(name, asked, us, SettleMs, ReturnPollMs, note);
        }

        /// <summary>
        /// What the wait said while it was running, written out afterwards. Up to a fixed number of
        /// lines and then silence.
        /// </summary>
        private static Action<string> Tracer(DateTime from)
        {
            // written is captured by this one delegate, so each CameBack call gets its own budget
            // of TraceLines lines. The twelfth line carries the closing remark.
            int written = 0;
            return delegate(string said)
            {
                if (written >= TraceLines) { return; }
                written++;
                Record("Waiting for the new version, " + Elapsed(from) + "s in: " + said +
                    (written == TraceLines ? " (That is as much as will be written about this attempt.)" : string.Empty));
            };
        }

        private static string Elapsed(DateTime from)
        {
            return (DateTime.UtcNow - from).TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture);
        }

        private static void Say(Action<string> note, string said)
        {
            if (note == null) { return; }
            try { note(said); }
            catch { }
        }

        /// <summary>
        /// Whether the copy that was asked for looks as though it is really running: it has to be there
        /// when first seen and still be there once the settling period has passed.
        /// </summary>
        internal static bool Stayed(string name, DateTime asked, int us, int settleMs, int pollMs)
        {
            return Stayed(name, asked, us, settleMs, pollMs, null);
        }

        /// <summary>
        /// <paramref name="note"/> is given what this wait is doing, in words, the moment it is doing it.
        /// </summary>
        internal static bool Stayed(string name, DateTime asked, int us, int settleMs, int pollMs, Action<string> note)
        {
            if (!Returned(name, asked, us)) { return false; }

            DateTime seenAt = DateTime.UtcNow;
            DateTime settleUntil = seenAt.AddMilliseconds(settleMs);
            Say(note, "a new copy has appeared. Watching it for " + (settleMs / 1000) + " seconds to see whether it stays.");
            while (DateTime.UtcNow < settleUntil)
            {
                // A poll of zero or less is raised to 1 ms, so the loop always sleeps and does not
                // spin.
                try { Thread.Sleep(pollMs < 1 ? 1 : pollMs); }
                catch
                {
                    // Cannot wait out the settling period means cannot prove it is really there.
                    Say(note, "this copy was not allowed to wait, so it cannot say whether the new one stayed. Treating that as no.");
                    return false;
                }
                // Every poll must still find the copy. A single miss ends this settling attempt,
                // and the caller starts looking again from nothing.
                if (!Returned(name, asked, us))
                {
                    // The returned copy went away again inside the period, which is what a copy
                    // that dies straight away looks like, so it does not prove anything.
                    Say(note, "the new copy went away again after " + Elapsed(seenAt) + "s of the " + (settleMs / 1000) + ". Back to waiting.");
                    return false;
                }
            }
            if (!Returned(name, asked, us)) { Say(note, "the new copy went away on the last look. Back to waiting."); return false; }

            Say(note, "the new copy is still there. Taking that as a real one.");
            return true;
        }

        internal static bool Returned(string name, DateTime asked, int us)
        {
            try
            {
                if (string.IsNullOrEmpty(name)) { return false; }
                foreach (Process p in Process.GetProcessesByName(name))
                {
                    try
                    {
                        try
                        {
                            // StartTime can throw for a process this user may not inspect. Such a
                            // process is skipped instead of ending the whole search.
                            if (p.Id != us && p.StartTime >= asked) { return true; }
                        }
                        catch { }
                    }
                    finally
                    {
                        // Each Process from GetProcessesByName holds a handle, so it is disposed
                        // even when it matched and the method returns from inside the loop.
                        try { p.Dispose(); } catch { }
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// First failure: ask ClickOnce to activate this version again and close this copy for the one it
        /// starts, but only once it is seen to open. If it does not come back, this copy stays up on the
        /// version it has.
        /// </summary>
        private static void ActivateAgain(string pending, ApplicationDeployment ad)
        {
            Uri install = ad.UpdateLocation;
            if (install == null)
            {
                // Without an update location there is nothing to activate. The marker keeps its
                // raised count, so the next start moves on to the reinstall.
                return;
            }

            Record("The restart into " + pending + " did not take - still on " + ad.CurrentVersion + ". Activating " + install +
                " again and waiting up to " + (WaitForReturnMs / 1000).ToString() + " seconds to see it open before closing this one. Nothing is on screen while it waits. " +
                "If there is no line after this one, this copy was stopped before it could say what happened.");

            if (!CameBack(install, WaitForReturnMs))
            {
                Record("It did not come back, so DataHub is carrying on as " + ad.CurrentVersion + " rather than closing and leaving " +
                    "nothing running. The install link is the way out: " + install);
                return;
            }

            StandDown();
        }

        /// <summary>
        /// Second failure on the same pending version: the whole installation is deleted and fetched
        /// again, and only once that repair is seen to have begun does this copy let go.
        /// </summary>
        private static void Reinstall(string pending, ApplicationDeployment ad)
        {
            Uri install = ad.UpdateLocation;
            if (install == null)
            {
                return;
            }

            string script = WriteScript();
            if (script == null)
            {
                // Without a script, the second failure falls back to the first-failure action. The
                // count written by CheckOnStartUp still moves on, so the next start gives up.
                Record("The reinstall script could not be written, so falling back to activating again.");
                ActivateAgain(pending, ad);
                return;
            }

            Record("Still on " + ad.CurrentVersion + " after activating " + pending + " again, so the installation is damaged rather " +
                "than stale. Clearing the cache and fetching it from " + install + ". Closing this one so the files can be deleted.");

            if (!StartRepair(script, install))
            {
                // Nothing else was done to the machine, so carrying on as this version is no worse than
                // the failure that asked for the rest.
                Record("Carrying on as " + ad.CurrentVersion + " rather than closing and leaving nothing running. The install link is the way out: " + install);
                return;
            }

            StandDown();
        }

        private static bool StartRepair(string script, Uri install)
        {
            // The repair says it has started by writing a token to a file as its very first act, and
            // this copy waits for that word rather than for the process merely being alive.
            string sentinel = Path.Combine(Folder(), SentinelName);
            // A fresh token on every call means a sentinel left behind by an earlier repair cannot
            // be mistaken for this one. The old file is deleted as well, and a failed delete is
            // ignored because the token check still covers it.
            string token = Guid.NewGuid().ToString("N");
            try { File.Delete(sentinel); } catch { }

            Process repair;
            try
            {
                // The script, exe name, install location and sentinel are placed inside quotes.
                // The token is hex only, in "N" format, so it needs none.
                repair = Hidden("powershell.exe",
                    "-NoProfile -NonInteractive -ExecutionPolicy Bypass -WindowStyle Hidden -File \"" + script +
                    "\" -Remove -Reinstall -ExeName \"" + OurExeName() + "\" -InstallUrl \"" + install +
                    "\" -StartedFile \"" + sentinel + "\" -StartedToken " + token);
            }
            catch (Exception ex)
            {
                Record("The repair could not be started at all: " + ex.Message + ". Nothing changed.");
                return false;
            }

            // If the sentinel never shows the token within WaitForStartMs, the repair is killed
            // and this copy carries on.
            if (Announced(repair, sentinel, token, WaitForStartMs))
            {
                return true;
            }

            // Stop it rather than leaving it to carry out work whose purpose is gone.
            Record("The repair never said it had started, so it has been stopped and nothing has been changed. " +
                "PowerShell barred by policy looks like this, and so does a script file that is not the one this build meant to run.");
            Stop(repair);
            return false;
        }

        /// <summary>True once the repair in charge has said it is in charge.</summary>
        internal static bool Announced(Process repair, string sentinel, string token, int waitMs)
        {
            if (repair == null) { return false; }
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(waitMs);
            while (DateTime.UtcNow < deadline)
            {
                if (Wrote(sentinel, token)) { return true; }
                bool exited;
                // WaitForExit with PollMs doubles as the sleep between looks at the sentinel.
                try { exited = repair.WaitForExit(PollMs); }
                catch { return false; }
                if (exited)
                {
                    // The script can write the token and exit within one poll. An exited process
                    // is therefore still judged by the file, not by its exit.
                    return Wrote(sentinel, token);
                }
            }
            // One final read at the deadline catches a token written during the last poll.
            return Wrote(sentinel, token);
        }

        /// <summary>Whether the sentinel shows the repair this copy asked for started, rather than an
        /// earlier one.</summary>
        internal static bool Wrote(string sentinel, string token)
        {
            try
            {
                // An empty sentinel path or token is always a no, so an empty token can never
                // match every file.
                if (string.IsNullOrEmpty(sentinel) || string.IsNullOrEmpty(token) || !File.Exists(sentinel)) { return false; }
                return File.ReadAllText(sentinel).IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch { return false; }
        }

        private static void Stop(Process worker)
        {
            try { if (worker != null && !worker.HasExited) { worker.Kill(); } } catch { }
        }

        private static Process Hidden(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }

        private static void StandDown()
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Writes the repair script out from the embedded resource, so the script that runs is the one
        /// this build shipped.
        /// </summary>
        private static string WriteScript()
        {
            try
            {
                string body ;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ScriptResource))
                {
                    if (stream == null)
                    {
                        Record("This build does not carry " + ScriptResource + ", so there is no repair script to run.");
                        return null;
                    }
                    using (var reader = new StreamReader(stream)) { body = reader.ReadToEnd(); }
                }

                Directory.CreateDirectory(Folder());
                string path = Path.Combine(Folder(), ScriptName);
                File.WriteAllText(path, body);

                // Read back before the script is trusted: a write that reports success is not evidence
                // that the file now holds the same text.
                if (File.ReadAllText(path) != body)
                {
                    Record("The repair script was written to " + path + " but reading it back gave something else, so it is not being run. " +
                        "Something is standing between DataHub and that folder.");
                    return null;
                }
                return path;
            }
            catch (Exception ex)
            {
                Record("The repair script could not be written out: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes a line to the same record as the rest of the update.
        /// </summary>
        internal static void Note(string line)
        {
            Record(line);
        }

        private static string OurExeName()
        {
            return Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        }

        // ------------------------------------------------------------------
        // Marker: what was asked for, when it was asked for, and how many goes it has had.
        // ------------------------------------------------------------------

        /// <summary>
        /// Line three is the count, and a marker written without one is read as having had no goes yet.
        /// </summary>
        private static void Write(string pending, DateTime writtenAt, int attempts)
        {
            try
            {
                // A null or empty version writes nothing, so Expect(null) leaves any existing
                // marker as it was.
                if (string.IsNullOrEmpty(pending)) { return; }
                Directory.CreateDirectory(Folder());
                File.WriteAllText(MarkerPath(), pending + Environment.NewLine +
                    writtenAt.ToString("o", CultureInfo.InvariantCulture) + Environment.NewLine +
                    attempts.ToString(CultureInfo.InvariantCulture) + Environment.NewLine);
            }
            catch { }
        }

        private static bool ReadMarker(out string pending, out DateTime writtenAt, out int attempts)
        {
            pending = null; writtenAt = DateTime.MinValue; attempts = 0;
            string path = MarkerPath();
            if (!File.Exists(path)) { return false; }
            string[] lines = File.ReadAllLines(path);
            // A file with fewer than two lines counts as no marker, but it is left on disk and
            // read again on every start.
            if (lines.Length < 2) { return false; }
            pending = lines[0].Trim();
            // A missing or unparsable third line leaves attempts at 0, so such a marker is treated
            // as never tried.
            if (lines.Length > 2) { int.TryParse(lines[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out attempts); }
            // RoundtripKind keeps the UTC kind written by the "o" format, so the age comparison in
            // Judge is UTC against UTC.
            return DateTime.TryParse(lines[1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out writtenAt);
        }

        private static void Forget()
        {
            try { File.Delete(MarkerPath()); } catch { }
        }

        // ------------------------------------------------------------------
        // Plain text record, so what happened around an install is written down even when nothing
        // else is allowed to report it.
        // ------------------------------------------------------------------
        private static void Record(string line)
        {
            try
            {
                Directory.CreateDirectory(Folder());
                // Each entry is appended to one shared log under a ruled line and a local
                // timestamp. A failure to write is ignored, so recording never stops an update.
                File.AppendAllText(Path.Combine(Folder(), "fatal-errors.log"),
                    new string('-', 78) + Environment.NewLine +
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + Environment.NewLine +
                    line + Environment.NewLine + Environment.NewLine);
            }
            catch { }
        }

        private static string Folder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DataHub");
        }

        private static string MarkerPath()
        {
            return Path.Combine(Folder(), MarkerName);
        }
    }
}

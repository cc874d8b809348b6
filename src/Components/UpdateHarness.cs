/*
 * A test window that raises each update window through the same calls the update code uses, one
 * button per step. The constructor lays out one button and one explanation label for each step
 * yielded by Steps. A click goes through Fire, which runs the step's delegate and writes a header
 * and any exception it throws to the read-only log on the right. Every log line goes through Say,
 * which moves the write onto the log's own thread, so steps that start background threads can log
 * too. Steps flagged Real are drawn in red and call code that acts for real.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.Components
{
    /// <summary>
    /// Shows every window the update mechanism can raise, without needing an update.
    ///
    /// One button per step, each with a line explaining it, and a log of what
    /// happened on the right. The steps in red do real work: the repair offer
    /// and the real check for a release.
    /// </summary>
    internal class UpdateHarness : Form
    {
        /// <summary>
        /// Edge is both the outer margin and the spacing unit, and ButtonWidth fixes the left
        /// column; the log's position and size are worked out from both.
        /// </summary>
        private const int Edge = 20;
        private const int ButtonWidth = 300;
        private const int ButtonHeight = 34;
        /// <summary>
        /// Written only through Say, which handles calls from other threads.
        /// </summary>
        private TextBox log;

        internal UpdateHarness()
        {
            Text = "Update mechanism - harness";
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = ModernTheme.Surface;
            Width = 1000;
            Height = 660;
            MinimumSize = new Size(820, 520);

            Label heading = new Label();
            heading.AutoSize = true;
            heading.Font = ModernTheme.At(15.0f, true);
            heading.ForeColor = ModernTheme.HeadingText;
            heading.Text = "Update mechanism";
            heading.Location = new Point(Edge, Edge);
            Controls.Add(heading);

            Label standing = new Label();
            standing.AutoSize = false;
            standing.Font = ModernTheme.At(9.5f);
            standing.ForeColor = ModernTheme.LabelText;
            standing.Text = "Every window here is the real one, raised through the same call the mechanism uses. Nothing is faked. The two in red do real work.";
            standing.Location = new Point(Edge, 50);
            // With the form at 1000 wide this line is 940 px, sized from the fixed width set above
            // rather than anchored.
            standing.Size = new Size(Width - 60, ButtonHeight);
            Controls.Add(standing);

            log = new TextBox();
            log.Multiline = true;
            log.ReadOnly = true;
            log.ScrollBars = ScrollBars.Vertical;
            log.Font = new Font(FontFamily.GenericMonospace, 8.5f);
            log.BackColor = Color.White;
            log.ForeColor = ModernTheme.FieldText;
            // The log starts right of the button column: x = 300 + 20 * 2 + 4 = 344, width = 1000
            // - 300 - 60 - 24 = 616 and height = 660 - 150 = 510. It is anchored on all four
            // sides, so it takes up any resizing while the buttons stay put.
            log.Location = new Point(ButtonWidth + Edge * 2 + 4, 92);
            log.Size = new Size(Width - ButtonWidth - Edge * 3 - 24, Height - 150);
            log.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(log);

            // Starts level with the log's top edge. Each step takes 66 px: a 34 px button, a 1 px
            // gap, a 26 px explanation and 5 px to spare. The eighth button therefore sits at 92 +
            // 7 * 66 = 554.
            int top = 92;
            foreach (Step step in Steps())
            {
                Button button = new Button();
                button.Text = step.Caption;
                button.Size = new Size(ButtonWidth, ButtonHeight);
                button.Location = new Point(Edge, top);
                button.FlatStyle = FlatStyle.Flat;
                button.BackColor = ModernTheme.Surface;
                button.ForeColor = step.Real ? Color.FromArgb(176, 42, 42) : ModernTheme.FieldText;
                button.TextAlign = ContentAlignment.MiddleLeft;
                button.Padding = new Padding(10, 0, 0, 0);
                // A local copy, so each click handler closes over its own step and not over the
                // loop variable.
                Step captured = step;
                button.Click += delegate { Fire(captured); };
                Controls.Add(button);

                Label explains = new Label();
                explains.AutoSize = false;
                explains.Font = ModernTheme.At(8.0f);
                explains.ForeColor = ModernTheme.LabelText;
                explains.Text = step.Explains;
                explains.Location = new Point(Edge + 4, top + ButtonHeight + 1);
                explains.Size = new Size(ButtonWidth - 4, ButtonHeight - 8);
                Controls.Add(explains);

                top += 66;
            }

            // These lines come last because Say needs the log to exist already.
            Say("Ready. Nothing has been changed.");
            Say("Running " + BuildVersion.Current);
        }

        /// <summary>
        /// The blank line and the caption mark where each run starts in the log. An exception that
        /// Run throws synchronously is logged here instead of reaching the message loop. Exceptions
        /// on threads a step starts are not caught here.
        /// </summary>
        private void Fire(Step step)
        {
            Say("");
            Say("--- " + step.Caption);
            try
            {
                step.Run();
            }
            catch (Exception ex)
            {
                Say("threw: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// When called off the log's thread, Say re-posts itself with BeginInvoke and returns
        /// without waiting, so lines from background threads show up later, in the order they were
        /// posted. Any exception is swallowed, so a line can be lost but logging never throws into
        /// its caller.
        /// </summary>
        private void Say(string line)
        {
            try
            {
                if (log.InvokeRequired)
                {
                    log.BeginInvoke(new MethodInvoker(delegate { Say(line); }));
                    return;
                }
                // Gives lines such as "14:05:09  --- The install prompt", with two spaces after
                // the time.
                log.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + line + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The order of the yields is the order of the buttons from top to bottom. Only the repair
        /// offer and the real check pass true for Real.
        /// </summary>
        private IEnumerable<Step> Steps()
        {
            yield return new Step(
                "The install prompt",
                "The window a release raises. Answering it installs nothing here.",
                false,
                ShowThePrompt);

            yield return new Step(
                "The notice, and the refusal to close",
                "Holds for 20 seconds on a background thread, as only the start-up fall-back now does. Try to close DataHub while it is up.",
                false,
                HoldAndRefuse);

            yield return new Step(
                "The repair offer",
                "What three damaged checks in a row now raise. Answering Repair now really repairs.",
                true,
                OfferTheRepair);

            yield return new Step(
                "Which thread an install would run on",
                "The one difference between the two routes. Both should now answer the same way.",
                false,
                ShowWhichThread);

            yield return new Step(
                "Every way a check or install can end",
                "The six windows the outcomes produce, one after another.",
                false,
                ShowEveryOutcome);

            yield return new Step(
                "How the real failures are classified",
                "Feeds the classifier the five shapes that actually arrived and shows its verdicts.",
                false,
                ClassifyTheRealFailures);

            yield return new Step(
                "What the notes panel is carrying",
                "The sections in the file against the week it is showing, with their dates.",
                false,
                ShowTheNotesWindow);

            yield return new Step(
                "Check for updates now",
                "The real check. If there is a release it will offer it and install it.",
                true,
                CheckNow);
        }

        private void ShowThePrompt()
        {
            // True only for the primary button. Not now, Escape (the dialog's cancel button) or a
            // dialog that throws all come back as false.
            bool install = UpdateDialog.Ask(
                "An update is ready",
                "DataHub " + BuildVersion.Current + "   →   (harness)",
                "This is the window a release raises, with the wording it really uses. Nothing will be installed whichever you press." +
                    Environment.NewLine + Environment.NewLine +
                    "On a real update, Install now closes every screen, fetches the new version, and opens DataHub again.",
                "Install now",
                "Not now");
            Say(install ? "Install now was pressed. Nothing installed - this is the harness." : "Not now was pressed.");
        }

        /// <summary>
        /// Asks HandOverWanted the same question from the window thread and from a new background
        /// thread, and logs both answers side by side.
        /// </summary>
        private void ShowWhichThread()
        {
            int windowThread = Thread.CurrentThread.ManagedThreadId;
            Form host = UpdateDialog.Host();
            Say("The window the prompt belongs to: " + (host == null ? "none - this is what start-up looks like" : host.GetType().Name));
            Say("This button is on thread " + windowThread + ", which is the thread that owns the windows. A tile in the Notification Centre is pressed here too.");
            // The arguments are whether a host window exists and whether touching it needs a
            // thread switch. On this thread InvokeRequired is false.
            Say("From here, hand over wanted: " + UpdateRelaunch.HandOverWanted(host != null, host != null && host.InvokeRequired)
                + "  (false is right - it is already on the window thread)");

            // Host is looked up again inside the thread. From there the host's InvokeRequired is
            // true, because its handle belongs to the button's thread. The thread's log lines
            // reach the log through Say's BeginInvoke.
            Thread poller = new Thread(delegate()
            {
                Form showOver = UpdateDialog.Host();
                Say("A background thread is " + Thread.CurrentThread.ManagedThreadId
                    + ", and this is where the fifteen-second poller answers the prompt from.");
                Say("From there, hand over wanted: " + UpdateRelaunch.HandOverWanted(showOver != null, showOver != null && showOver.InvokeRequired)
                    + "  (true is right - the install is moved to thread " + windowThread + ")");
                Say("So both routes install on thread " + windowThread + ". That is the change.");
            });
            poller.IsBackground = true;
            // Apartment state has to be set before Start, or the call throws.
            poller.SetApartmentState(ApartmentState.STA);
            poller.Start();
        }

        private void HoldAndRefuse()
        {
            Say("Taking the hold for 20 seconds on a background STA thread, as the polling thread is.");
            Say("Try to close DataHub now - it should refuse, and say so in fatal-errors.log.");
            Thread background = new Thread(delegate()
            {
                // The hold is taken before Up because the delegate Up queues checks
                // UpdateRelaunch.Installing and opens nothing without an install underway. The
                // returned flag goes back to LetGo, so only a hold that was actually taken is
                // released.
                bool taken = UpdateRelaunch.TakeHold(TimeSpan.FromSeconds(20));
                try
                {
                    // Called from this background thread on purpose, because Up does nothing on
                    // the window thread.
                    UpdateProgressNotice.Up(
                        "Installing version (harness)",
                        "This is the notice a real update shows while it fetches the new version. Nothing is being installed." +
                            Environment.NewLine + Environment.NewLine +
                            "DataHub will refuse to close for the next twenty seconds. That is the point of it - closing part way through an install is what breaks one.");
                    Say("hold taken; Installing is " + UpdateRelaunch.Installing);
                    // The sleep keeps the hold for the whole 20 seconds on this thread while the
                    // window thread stays free to take the close attempt.
                    Thread.Sleep(TimeSpan.FromSeconds(20));
                }
                finally
                {
                    // Down runs before LetGo. If an Up is still queued behind the close it lands
                    // after Installing has gone false, so it opens nothing and no notice is left
                    // up on its own.
                    UpdateProgressNotice.Down();
                    UpdateRelaunch.LetGo(taken);
                    Say("hold released; Installing is " + UpdateRelaunch.Installing);
                    Say("DataHub will close normally again.");
                }
            });
            background.IsBackground = true;
            background.SetApartmentState(ApartmentState.STA);
            background.Start();
        }

        private void OfferTheRepair()
        {
            Say("Raising the window that three damaged checks in a row now raise.");
            Say("Repair now will really close DataHub and fetch the whole release again.");
            // A step that does real work. The line logged after it treats any return from this
            // call as declined or not started.
            ClickOnceUpdateInstaller.OfferRepairOnDemand(Environment.MachineName);
            Say("back from the offer - so it was declined, or could not start.");
        }

        /// <summary>
        /// Tell shows each window modally, so the six come up one at a time, each after the
        /// previous one is closed. With no secondary button, Close is also the cancel button, so
        /// Escape dismisses each one.
        /// </summary>
        private void ShowEveryOutcome()
        {
            string version = "DataHub " + BuildVersion.Current;
            UpdateDialog.Tell("The update could not be checked", version,
                "What a failed check says when somebody asked for it by hand. The reason goes to the log either way.",
                "Close");
            UpdateDialog.Tell("There is nothing to install", version,
                "What an up-to-date machine says when somebody clicks an older notification.",
                "Close");
            UpdateDialog.Tell("The update is installed", version,
                "Installed, and still on the old version until DataHub next opens. Not a failure.",
                "Close");
            UpdateDialog.Tell("The update could not be installed", version,
                "The release could not be fetched. Nothing was changed, and the installation is deliberately not replaced over it.",
                "Close");
            UpdateDialog.Tell("One of your screens is not ready to close", version,
                "A screen refused. Nothing was changed and it will be offered again.",
                "Close");
            UpdateDialog.Tell("The update could not be started", version,
                "The last one. Nothing was changed.",
                "Close");
            Say("all six shown.");
        }

        /// <summary>
        /// Each case passes an exception to LooksLikeADamagedInstall and checks the answer. The
        /// first three are expected to count as damaged installs and the last two not.
        /// </summary>
        private void ClassifyTheRealFailures()
        {
            // This one is really thrown and caught, so its stack trace names BindCoreWithAppId.
            // The other four are only constructed, so they carry no stack trace.
            Verdict("NullReferenceException at BindCoreWithAppId (04/11, eight times)",
                Thrown(BindCoreWithAppId), true);
            Verdict("UnauthorizedAccessException 0x80070005 from the store (04/11, 13:07)",
                new UnauthorizedAccessException("Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))"), true);
            Verdict("ArgumentException, value out of range (3.0.5.113, twice)",
                new ArgumentException("Value does not fall within the expected range."), true);
            Verdict("WebException, manifest timed out (04/11, 13:09)",
                new System.Net.WebException("The request was aborted: The operation has timed out."), false);
            Verdict("InvalidOperationException, something else entirely",
                new InvalidOperationException("nothing to do with the store"), false);
        }

        /// <summary>
        /// A matching answer logs a line such as "  ok    damaged  " plus the case. A mismatch logs
        /// "  WRONG " instead. Both columns are padded to fixed widths so the cases line up.
        /// </summary>
        private void Verdict(string what, Exception ex, bool expected)
        {
            bool said = UpdateRelaunch.LooksLikeADamagedInstall(ex);
            Say((said == expected ? "  ok    " : "  WRONG ")
                + (said ? "damaged  " : "not it   ")
                + what);
        }

        private static void BindCoreWithAppId()
        {
            // Stands in for the frame the store code fails in, so the exception
            // carries that method in its stack trace.
            throw new NullReferenceException("Object reference not set to an instance of an object.");
        }

        /// <summary>
        /// Returns whatever work throws. When it throws nothing, a plain Exception comes back
        /// instead, so the caller never gets null.
        /// </summary>
        private static Exception Thrown(Action work)
        {
            try
            {
                work();
            }
            catch (Exception caught)
            {
                return caught;
            }
            return new Exception("it did not throw");
        }

        private void ShowTheNotesWindow()
        {
            // Current is what the panel shows, and Parse(Shipped()) is every section in the file.
            // Each section in the file is logged as shown or aged out.
            List<ReleaseNotes.Section> shown = ReleaseNotes.Current();
            List<ReleaseNotes.Section> all = ReleaseNotes.Parse(ReleaseNotes.Shipped());
            Say("the file carries " + all.Count + " sections; the panel is showing " + shown.Count + ".");
            foreach (ReleaseNotes.Section section in all)
            {
                // The two lists hold different objects, so a section is matched by its heading,
                // version and date.
                bool isShown = shown.Exists(delegate(ReleaseNotes.Section s) { return s.Heading == section.Heading && s.Version == section.Version && s.Released == section.Released; });
                // "undated   " is padded to ten characters, the length of a yyyy-MM-dd date, so
                // the headings stay in one column.
                Say((isShown ? "  shown   " : "  aged out")
                    + "  " + (section.Released.HasValue ? section.Released.Value.ToString("yyyy-MM-dd") : "undated   ")
                    + "  " + (string.IsNullOrEmpty(section.Version) ? "" : section.Version + "  ")
                    + section.Heading);
            }
        }

        private void CheckNow()
        {
            Say("asking the server, through the same call the notification uses.");
            // The real check, the one the red flag marks. It runs on the button's thread, and the
            // next line is logged only once the call returns.
            ClickOnceUpdateInstaller.InstallOnDemand(null);
            Say("back from the check.");
        }

        /// <summary>
        /// Immutable once built: the setters are private and are set only in this constructor.
        /// </summary>
        private class Step
        {
            public Step(string caption, string explains, bool real, Action run)
            {
                Caption = caption;
                Explains = explains;
                Real = real;
                Run = run;
            }

            public string Caption { get; private set; }
            public string Explains { get; private set; }
            public bool Real { get; private set; }
            public Action Run { get; private set; }
        }
    }
}

// Tabbed host, update dialog, install notice, what's new, update harness
// (its last step runs the update check).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using NORNEREN.Properties;
using Xunit;

namespace NORNEREN.Tests
{
    public class UpdateAndTabScreenTests
    {
        private class OrdersScreen : Form
        {
            public readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill };

            public OrdersScreen()
            {
                Text = "Orders list";
                Controls.Add(Grid);
            }
        }

        private class StockScreen : OrdersScreen
        {
        }

        // Lets queued calls and timers run until done says so, or for the time given.
        private static void Pump(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs work on its own thread while the test thread keeps pumping messages, so a call the
        /// work sends back to the window thread can complete and cannot deadlock. It waits up to 20
        /// seconds, then asserts that the thread has ended. The thread is a background thread, so a
        /// hung one does not keep the test process alive.
        /// </summary>
        private static void OnBackgroundThread(Action work)
        {
            Thread thread = new Thread(() => work()) { IsBackground = true };
            // The apartment state has to be set before Start, because setting it on a started
            // thread throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Pump(() => !thread.IsAlive, 20000);
            Assert.False(thread.IsAlive);
        }

        // Runs a test with the tabbed-screen switches and the host put back as they were.
        private static void WithTabs(Action<frmShell> test)
        {
            // The persisted switch list is saved and then emptied, so the test starts with no
            // screen marked for tabs.
            string before = Settings.Default.TabbedScreens;
            Settings.Default.TabbedScreens = "";
            using (frmShell shell = new frmShell())
            {
                // The shell is shown and pumped so it has a handle before screens are parented to
                // it.
                shell.Show();
                Application.DoEvents();
                try
                {
                    test(shell);
                }
                finally
                {
                    // TurnOffEverywhere empties the switch list (the release test expects ""
                    // afterwards). The earlier value is therefore restored and saved only after it
                    // runs.
                    TabbedHost.TurnOffEverywhere();
                    Settings.Default.TabbedScreens = before;
                    Settings.Default.Save();
                    shell.Close();
                }
            }
        }

        [Fact]
        public void ToggleTakesAGridScreenIntoAReadOnlyTabOfTheShellsHostAndBack()
        {
            // Toggle turns tabs on and off for one screen. It returns true when the screen ends up
            // in a tab and false otherwise.
            WithTabs(shell =>
            {
                OrdersScreen screen = new OrdersScreen();
                screen.Show();
                // said counts raises of ScreenInFrontChanged. The event is reached through the
                // type, so the handler is removed in finally, where it cannot outlive this test.
                int said = 0;
                EventHandler count = (s, e) => said++;
                TabbedHost.ScreenInFrontChanged += count;
                try
                {
                    using (Form noGrid = new Form())
                    {
                        // A bare form with no grid is refused: Toggle returns false and nothing is
                        // written to the switch list.
                        Assert.False(TabbedHost.Toggle(noGrid, shell));
                    }
                    Assert.Equal("", Settings.Default.TabbedScreens ?? "");

                    // Once hosted, the screen is the only page of a TabbedHost that is itself an
                    // MDI child of the shell. The screen is in front, its grid is read-only, its
                    // type name is stored, and the front-screen event has fired.
                    Assert.True(TabbedHost.Toggle(screen, shell));
                    Form host = TabbedHost.WindowFor(screen);
                    Assert.IsType<TabbedHost>(host);
                    Assert.Same(shell, host.MdiParent);
                    Assert.Equal(new Form[] { screen }, TabbedHost.PagesIn(host));
                    Assert.Same(screen, TabbedHost.ScreenIn(host));
                    Assert.True(screen.Grid.ReadOnly);
                    Assert.Equal("OrdersScreen", Settings.Default.TabbedScreens);
                    Assert.True(said > 0);

                    // A second Toggle on the same screen releases it and returns false. The screen
                    // goes back to the shell, its grid becomes editable again and its name leaves
                    // the list.
                    Assert.False(TabbedHost.Toggle(screen, shell));
                    Assert.False(TabbedHost.IsHosted(screen));
                    Assert.Same(shell, screen.MdiParent);
                    Assert.False(screen.Grid.ReadOnly);
                    Assert.Equal("", Settings.Default.TabbedScreens);
                    // Releasing the last tab closes the host.
                    Assert.True(host.IsDisposed);
                }
                finally
                {
                    TabbedHost.ScreenInFrontChanged -= count;
                }
            });
        }

        /// <summary>
        /// Closes a tab as the user would. It reaches two non-public instance methods by name:
        /// TabFor finds the screen's tab in its host, and CloseTab closes that tab. If either
        /// method is renamed, GetMethod returns null and Invoke fails with a NullReferenceException
        /// rather than an assertion.
        /// </summary>
        private static void CloseTab(Form screen)
        {
            Form host = TabbedHost.WindowFor(screen);
            object tab = typeof(TabbedHost).GetMethod("TabFor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, new object[] { screen });
            typeof(TabbedHost).GetMethod("CloseTab", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, new[] { tab });
        }

        [Fact]
        public void ClosingATabClosesItsScreenUnlessItRefusesAndTheEmptyHostCloses()
        {
            WithTabs(shell =>
            {
                OrdersScreen screen = new OrdersScreen();
                screen.Show();
                // Adopt hosts the screen directly, without going through Toggle.
                TabbedHost.Adopt(screen, shell);
                Form host = TabbedHost.WindowFor(screen);

                // While this handler cancels FormClosing, closing the tab must leave the screen
                // hosted. Once the handler is removed, the same close disposes the screen, unhosts
                // it, and disposes the host that is now empty.
                FormClosingEventHandler refuse = (s, e) => e.Cancel = true;
                screen.FormClosing += refuse;
                CloseTab(screen);
                Assert.True(TabbedHost.IsHosted(screen));

                screen.FormClosing -= refuse;
                CloseTab(screen);
                Assert.True(screen.IsDisposed);
                Assert.False(TabbedHost.IsHosted(screen));
                Assert.True(host.IsDisposed);
            });
        }

        [Fact]
        public void ClosingATabLeftOfTheOneInFrontKeepsThatOneInFront()
        {
            WithTabs(shell =>
            {
                // The three screens are adopted in order, and the last one adopted ends up in
                // front.
                OrdersScreen[] screens = { new OrdersScreen(), new OrdersScreen(), new OrdersScreen() };
                foreach (OrdersScreen screen in screens)
                {
                    screen.Show();
                    TabbedHost.Adopt(screen, shell);
                }
                Form host = TabbedHost.WindowFor(screens[2]);
                Assert.Same(screens[2], TabbedHost.ScreenIn(host));

                // Removing page 0 moves screens[2] from index 2 to index 1, yet it must still be
                // the screen in front.
                CloseTab(screens[0]);
                Assert.Same(screens[2], TabbedHost.ScreenIn(host));
                Assert.Equal(new Form[] { screens[1], screens[2] }, TabbedHost.PagesIn(host));
            });
        }

        [Fact]
        public void TurningTabsOffEverywhereReleasesEveryScreenWithoutTheShellTakingThemBack()
        {
            WithTabs(shell =>
            {
                OrdersScreen orders = new OrdersScreen();
                StockScreen stock = new StockScreen();
                orders.Show();
                stock.Show();
                // Screens of two different types are both tabbed into the shell's single host,
                // which then holds two pages.
                Assert.True(TabbedHost.Toggle(orders, shell));
                Assert.True(TabbedHost.Toggle(stock, shell));
                Assert.Equal(2, TabbedHost.PagesIn(TabbedHost.WindowFor(stock)).Count);

                // The shell adopts an activated child whose switch is on; a released screen must find it off.
                List<bool> switchedOnWhenActivated = new List<bool>();
                // On every MDI activation during the release, this records whether the newly
                // active child's switch is still on. Any true would mean a screen came back to the
                // shell while still enabled.
                shell.MdiChildActivate += (s, e) => switchedOnWhenActivated.Add(TabbedHost.IsEnabledFor(shell.ActiveMdiChild));
                TabbedHost.TurnOffEverywhere();

                Assert.DoesNotContain(true, switchedOnWhenActivated);
                foreach (OrdersScreen screen in new[] { orders, stock })
                {
                    Assert.False(TabbedHost.IsHosted(screen));
                    Assert.Same(shell, screen.MdiParent);
                    Assert.False(screen.Grid.ReadOnly);
                }
                Assert.Equal("", Settings.Default.TabbedScreens);
            });
        }

        [Fact]
        public void UpdateDialogAsksOverTheShellAndAnswersWhichButtonWasPressed()
        {
            // No WithTabs here: only the update dialog's owner and answers are checked.
            using (frmShell shell = new frmShell())
            {
                shell.Show();
                Application.DoEvents();
                string press = "Install now";
                // The lambda reads press when each dialog appears, so setting press between calls
                // chooses the answer for the next dialog. Forms that are not an UpdateDialog get
                // null.
                using (DialogWatch watch = new DialogWatch(f => f is UpdateDialog ? press : null))
                {
                    // Ask returns true only when its first button text ("Install now") is pressed.
                    Assert.True(UpdateDialog.Ask("An update is ready", "DataHub 1.0", "Install it?", "Install now", "Not now"));
                    press = "Not now";
                    Assert.False(UpdateDialog.Ask("An update is ready", "DataHub 1.0", "Install it?", "Install now", "Not now"));
                    // Closed any other way (Esc, Alt+F4) counts as declined.
                    press = null;
                    Assert.False(UpdateDialog.Ask("An update is ready", "DataHub 1.0", "Install it?", "Install now", "Not now"));
                    press = "Close";
                    // Tell offers only a Close button and returns nothing. Its record joins the
                    // three texts and the button with " | ".
                    UpdateDialog.Tell("The update is installed", "DataHub 1.0", "It takes effect next time.");

                    // Closed lists the dialogs in the order they closed, with the button pressed,
                    // null when none was. Every dialog is owned by the shell although no owner is
                    // passed in, so UpdateDialog finds its owner by itself.
                    Assert.Equal(new[] { "Install now", "Not now", null, "Close" }, watch.Closed.Select(c => c.Pressed).ToArray());
                    Assert.All(watch.Closed, c => Assert.Same(shell, c.Owner));
                    Assert.Equal("The update is installed | DataHub 1.0 | It takes effect next time. | Close", watch.Closed[3].Words);
                }
                shell.Close();
            }
        }

        [Fact]
        public void UpdateDialogAskedFromABackgroundThreadIsShownOnTheWindowThreadAndGivesTheAnswer()
        {
            using (frmShell shell = new frmShell())
            {
                shell.Show();
                Application.DoEvents();
                // This watch presses "Install now" on whatever form appears.
                using (DialogWatch watch = new DialogWatch(f => "Install now"))
                {
                    bool answer = false;
                    // answer is written on the worker thread. It is read only after
                    // OnBackgroundThread has asserted that the thread ended.
                    OnBackgroundThread(() => answer = UpdateDialog.Ask("An update is ready", "", "Install it?", "Install now", "Not now"));
                    Assert.True(answer);
                    Assert.Same(shell, watch.Closed.Single().Owner);
                }
                shell.Close();
            }
        }

        [Fact]
        public void UpdateHostIsTheVisibleMdiContainerElseTheLargestVisibleWindow()
        {
            // hidden is the largest form but is never shown, so it is never chosen. The MDI
            // container wins whenever it is visible, although it is the smallest.
            using (Form small = new Form { Width = 300, Height = 200 })
            using (Form large = new Form { Width = 1270, Height = 1000 })
            using (Form hidden = new Form { Width = 1280, Height = 1024 })
            using (Form container = new Form { IsMdiContainer = true, Width = 200, Height = 150 })
            {
                small.Show();
                large.Show();
                Application.DoEvents();
                // With no container visible, the larger of the two shown forms is taken.
                Assert.Same(large, UpdateDialog.Host());
                container.Show();
                Application.DoEvents();
                Assert.Same(container, UpdateDialog.Host());
                container.Hide();
                // Once the container is hidden again, the choice falls back to the largest visible
                // form.
                Assert.Same(large, UpdateDialog.Host());
            }
        }

        [Fact]
        public void InstallNoticeComesUpFromTheInstallThreadOnlyWhileInstallingAndGoesDown()
        {
            using (frmShell shell = new frmShell())
            {
                shell.Show();
                Application.DoEvents();
                // The open notices are re-read from Application.OpenForms on every call, so each
                // check sees the current state.
                Func<List<UpdateProgressNotice>> notices = () => Application.OpenForms.OfType<UpdateProgressNotice>().ToList();

                // On the window thread itself, or with no install under way, nothing comes up.
                bool taken = UpdateRelaunch.TakeHold(TimeSpan.FromMinutes(1));
                try
                {
                    UpdateProgressNotice.Up("Installing version 2", "Please wait.");
                    // A 500 ms wait gives a posted notice time to appear. Since none is expected,
                    // the wait simply runs out.
                    Pump(() => notices().Count > 0, 500);
                    Assert.Empty(notices());

                    OnBackgroundThread(() =>
                    {
                        // Two Up calls in a row leave a single notice that still shows the first
                        // call's texts, as Single and the "version 2" prefix check.
                        UpdateProgressNotice.Up("Installing version 2", "Please wait.");
                        UpdateProgressNotice.Up("Installing version 3", "Please wait.");
                    });
                    Pump(() => notices().Count > 0);
                    UpdateProgressNotice notice = notices().Single();
                    Assert.True(notice.Visible);
                    Assert.Same(shell, notice.Owner);
                    // WordsOf joins the notice's texts with " | ". StartsWith is used because more
                    // text may follow.
                    Assert.StartsWith("Installing version 2 | Please wait.", DialogWatch.WordsOf(notice));

                    // Down is also called off the window thread. The notice is disposed on the
                    // window thread, and Pump waits for that.
                    OnBackgroundThread(UpdateProgressNotice.Down);
                    Pump(() => notice.IsDisposed);
                    Assert.True(notice.IsDisposed);
                }
                finally
                {
                    UpdateRelaunch.LetGo(taken);
                }

                // After LetGo no install is under way, so Up from another thread shows nothing.
                OnBackgroundThread(() => UpdateProgressNotice.Up("Installing version 4", "Please wait."));
                Pump(() => notices().Count > 0, 500);
                Assert.Empty(notices());
                shell.Close();
            }
        }

        [Fact]
        public void WhatsNewShowsNothingAndRemembersNothingWithoutADeployedVersion()
        {
            // The setting is changed and restored in memory only; nothing here calls Save.
            string before = Settings.Default.LastWhatsNewVersion;
            Settings.Default.LastWhatsNewVersion = "1.2.3.4";
            try
            {
                using (DialogWatch watch = new DialogWatch())
                {
                    // The test needs a run with no deployed version. Pump with a condition that is
                    // never true waits the full 300 ms for any dialog that might open.
                    Assert.True(string.IsNullOrEmpty(BuildVersion.Deployed));
                    WhatsNewDialog.ShowOnceFor(null);
                    Pump(() => false, 300);
                    Assert.Empty(watch.Closed);
                }
                Assert.Equal("1.2.3.4", Settings.Default.LastWhatsNewVersion);
            }
            finally
            {
                Settings.Default.LastWhatsNewVersion = before;
            }
        }

        [Theory]
        [InlineData("NEW CSV Export", "New CSV export")]
        [InlineData("faster WIP report (v2)", "Faster WIP report (v2)")]
        [InlineData("PO and GRN", "PO and grn")]
        public void WhatsNewHeadingsAreInSentenceCaseKeepingInitialisms(string heading, string shown)
        {
            // Sentence is a private static method reached by reflection. Each row gives a heading
            // and the exact text expected, such as a lower-case first letter raised and "(v2)"
            // kept as written.
            Assert.Equal(shown, typeof(WhatsNewDialog).GetMethod("Sentence", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { heading }));
        }

        [Fact]
        public void HarnessStepsRaiseTheRealUpdateWindowsAndLogWhatHappened()
        {
            using (frmShell shell = new frmShell())
            {
                shell.Show();
                Application.DoEvents();
                UpdateHarness harness = new UpdateHarness();
                harness.Show(shell);
                Application.DoEvents();
                // The harness has exactly one TextBox, which is its log.
                TextBox log = harness.Controls.OfType<TextBox>().Single();
                // The repair offer is declined: nothing is repaired.
                using (DialogWatch watch = new DialogWatch(f => DialogWatch.WordsOf(f).Contains("Not now") ? "Not now" : "Close"))
                {
                    // Each step is a button found by its text. The steps are clicked in this
                    // order, and the last one starts the check.
                    foreach (string step in new[] { "The install prompt", "Every way a check or install can end", "How the real failures are classified",
                        "What the notes panel is carrying", "Which thread an install would run on", "The repair offer", "Check for updates now" })
                    {
                        harness.Controls.OfType<Button>().Single(b => b.Text == step).PerformClick();
                    }
                    // Some of the log is written after the clicks return, so this waits up to the
                    // default 5 seconds for the thread step's closing line.
                    Pump(() => log.Text.Contains("So both routes install on thread"));

                    // Each record's heading is the text before the first " | ". Ten dialogs are
                    // expected, in this order.
                    Assert.Equal(new[] { "An update is ready", "The update could not be checked", "There is nothing to install", "The update is installed",
                        "The update could not be installed", "One of your screens is not ready to close", "The update could not be started",
                        "DataHub cannot check for updates on this computer", "Left as it is", "This copy cannot update itself" },
                        watch.Closed.Select(c => c.Words.Split(new[] { " | " }, StringSplitOptions.None)[0]).ToArray());
                    Assert.All(watch.Closed, c => Assert.Same(shell, c.Owner));
                }

                string[] lines = log.Lines;
                Assert.Contains(lines, l => l.EndsWith("Not now was pressed."));
                Assert.Contains(lines, l => l.EndsWith("all six shown."));
                // The step that classifies failures writes five lines marked "  ok    " and none
                // marked "WRONG".
                Assert.Equal(5, lines.Count(l => l.Contains("  ok    ")));
                Assert.DoesNotContain(lines, l => l.Contains("WRONG"));
                // The notes step writes one "  shown   " line for each section that
                // ReleaseNotes.Current returns.
                Assert.Equal(ReleaseNotes.Current().Count, lines.Count(l => l.Contains("  shown   ")));
                Assert.Contains(lines, l => l.Contains("From here, hand over wanted: False"));
                Assert.Contains(lines, l => l.Contains("From there, hand over wanted: True"));
                Assert.Contains(lines, l => l.EndsWith("back from the check."));
                harness.Close();
                shell.Close();
            }
        }
    }
}

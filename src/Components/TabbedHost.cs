using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORNEREN.Properties;

namespace NORNEREN.Components
{
    /*
     * Early access
     *
     * Your windows can show as tabs instead of floating separately.
     * Off by default — nothing changes until you turn it on.
     *
     * There is one Form that can be a window, and the tabs hold the screens
     * themselves, not copies. When you turn a switch on, the screen is taken
     * out of its own window and put inside this one.
     *
     * While tabbed, the screen's grids are #Read-only#. That is shown on the tab.
     */
    public class TabbedHost : Form
    {
        /// <summary>
        /// When the screen in front changes we say so.
        /// </summary>
        public static event EventHandler ScreenInFrontChanged;

        private static void SayScreenInFrontChanged()
        {
            // Copying the event to a local first means a handler removed on another thread between
            // the check and the call cannot leave a null to invoke.
            var said = ScreenInFrontChanged;
            if (said != null) said(null, EventArgs.Empty);
        }
        private readonly ScreenTabStrip strip;
        private readonly Panel page;
        private readonly Dictionary<ScreenTabStrip.Item, Form> screens = new Dictionary<ScreenTabStrip.Item, Form>();
        /// <summary>
        /// Only one host exists at a time; it is made again on demand once the old one is closed or
        /// disposed.
        /// </summary>
        private static TabbedHost instance;

        public TabbedHost()
        {
            Text = "Early access";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = CogPalette.Page;

            page = new Panel { Dock = DockStyle.Fill, BackColor = CogPalette.Page };
            strip = new ScreenTabStrip();

            strip.SelectedChanged += (a, b) => ShowSelected();
            strip.CloseRequested += (sender, e) => CloseTab(e.Item);

            Controls.Add(page);
            Controls.Add(strip);

            ModernTheme.ShellThemeChanged += delegate
            {
                BackColor = CogPalette.Page;
                page.BackColor = CogPalette.Page;
            };
        }

        /// <summary>
        /// The host is made as an MDI child of the shell, shown, and only then maximized; it is
        /// cleared on close so the next call makes a fresh one.
        /// </summary>
        private static TabbedHost For(Form shell)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new TabbedHost { MdiParent = shell };
                instance.FormClosed += (a, b) => instance = null;
                instance.Show();
                instance.WindowState = FormWindowState.Maximized;
            }
            return instance;
        }

        /// <summary>
        /// Whether #this screen# should be in the host, going by the switch
        /// for its own type.
        /// </summary>
        public static bool IsEnabledFor(Form screen)
        {
            // The switch is kept per type name, not per open form, so two open screens of one type
            // share it; the match ignores case.
            return screen != null
                && EnabledNames().Contains(screen.GetType().Name, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>What is switched on, as their screens' names.</summary>
        private static List<string> EnabledNames()
        {
            // An unset setting reads as no screens switched on. For example " Orders, ,Stock,"
            // gives ["Orders", "Stock"].
            string text = Settings.Default.TabbedScreens ?? "";
            return text
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(delegate(string name) { return name.Trim(); })
                .Where(delegate(string name) { return name.Length > 0; })
                .ToList();
        }

        /// <summary>Switch a screen's name on or off, and remember it.</summary>
        private static void SetEnabled(string typeName, bool on)
        {
            List<string> names = EnabledNames();
            // Any copy of the name in any case is removed first, so switching on twice never
            // stores it twice.
            names.RemoveAll(delegate(string name)
            {
                return string.Equals(name, typeName, StringComparison.OrdinalIgnoreCase);
            });
            if (on) names.Add(typeName);
            Settings.Default.TabbedScreens = string.Join(",", names.ToArray());
            Settings.Default.Save();
        }

        /// <summary>
        /// Whether a screen can be put in a tab. A form with no grid in it is
        /// not put in a tab, and neither is the host itself.
        /// </summary>
        public static bool CanHost(Form screen)
        {
            if (screen == null || screen is TabbedHost) return false;
            return HasGrid(screen);
        }

        /// <summary>What is switched on, for the Early access page to show.</summary>
        public static IList<string> EnabledScreenNames()
        {
            List<string> names = EnabledNames();
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names;
        }

        /// <summary>
        /// Puts every screen in a tab back as a window, and turns every
        /// switch off.
        /// </summary>
        public static void TurnOffEverywhere()
        {
            // The switches are cleared first, even when no host is open, so the shell does not
            // adopt a released screen again when it activates it.
            Settings.Default.TabbedScreens = "";
            Settings.Default.Save();

            if (instance != null && !instance.IsDisposed)
            {
                // Release removes from the screens dictionary, so the loop runs over a copy of the
                // values.
                foreach (Form screen in new List<Form>(instance.screens.Values))
                    Release(screen);
            }
        }

        /// <summary>Whether the control, or anything inside it, is a grid.</summary>
        private static bool HasGrid(Control control)
        {
            // Only the form's own control tree is searched; any form with no XtraGrid or
            // DataGridView in it is refused by CanHost.
            if (control is DevExpress.XtraGrid.GridControl || control is DataGridView) return true;
            foreach (Control child in control.Controls)
            {
                if (HasGrid(child)) return true;
            }
            return false;
        }

        /// <summary>
        /// Whether what the screen has here is #Read-only#. It always is here,
        /// and is held as a behaviour of the screen rather than as an option.
        /// </summary>
        public static bool WouldBeReadOnly(Form screen)
        {
            // This is true for every screen that is not null, so each hosted screen is locked and
            // its tab shows the padlock.
            return screen != null;
        }

        /// <summary>Turn one screen's tab on or off, according to its own switch.</summary>
        public static bool Toggle(Form screen, Form shell)
        {
            if (!CanHost(screen)) return false;

            // The stored switch is flipped first; if the screen then fails to land in the host, it
            // is switched back off and false is returned, so the setting never claims a tab that
            // is not there.
            bool on = !IsEnabledFor(screen);
            SetEnabled(screen.GetType().Name, on);

            if (on)
            {
                Adopt(screen, shell);
                if (!IsHosted(screen))
                {
                    SetEnabled(screen.GetType().Name, false);
                    return false;
                }
            }
            else Release(screen);

            return on;
        }

        /// <summary>
        /// Put a screen inside the host, as something that can become read-only.
        /// </summary>
        public static void Adopt(Form screen, Form shell)
        {
            // A screen already in a tab is left as it is, so calling this twice adds no second
            // tab.
            if (screen == null || shell == null || IsHosted(screen)) return;
            TabbedHost host = For(shell);

            bool readOnly = WouldBeReadOnly(screen);
            var item = new ScreenTabStrip.Item
            {
                Text = TitleOf(screen),
                ReadOnly = readOnly,
                Tag = screen
            };

            // The MDI parent has to be cleared before TopLevel is set to false, because a form
            // cannot be a child control while it is still an MDI child. The screen is hidden first,
            // as Release does: Mono remakes a visible form's window when its MDI parent is cleared
            // and waits for it to show, which never happens. Mono also leaves the old MDI window
            // manager's handlers on the form, and they fail on the MDI parent it no longer has.
            screen.Hide();
            screen.MdiParent = null;
            DropMdiHandlers(screen);
            screen.TopLevel = false;
            screen.FormBorderStyle = FormBorderStyle.None;
            screen.Dock = DockStyle.Fill;
            host.page.Controls.Add(screen);
            // The tab item is the key. One screen maps to one item, and TabFor finds it by
            // searching the values.
            host.screens[item] = screen;

            // The close handler is hooked before anything below can throw, so Release can always
            // unhook it.
            screen.FormClosed += host.ScreenClosed;

            try
            {
                if (readOnly) Lock(screen);
                ScreenRestyle.Apply(screen);
                screen.Show();
                host.strip.Add(item);
                host.ShowSelected();
                host.Activate();
            }
            catch (Exception)
            {
                // Any failure while locking, styling or showing puts the screen straight back as a
                // window; Toggle then sees it is not hosted.
                Release(screen);
            }
        }

        /// <summary>Takes Mono's MDI window manager handlers off a form that has left the MDI.</summary>
        private static void DropMdiHandlers(Form screen)
        {
            EventHandlerList events = (EventHandlerList)typeof(Component)
                .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen, null);
            foreach (Type type in new[] { typeof(Control), typeof(Form) })
            {
                foreach (FieldInfo key in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                {
                    Delegate handlers = key.FieldType == typeof(object) ? events[key.GetValue(null)] : null;
                    if (handlers == null) continue;
                    foreach (Delegate handler in handlers.GetInvocationList())
                    {
                        if (handler.Target != null && handler.Target.GetType().Name == "MdiWindowManager")
                            events.RemoveHandler(key.GetValue(null), handler);
                    }
                }
            }
        }

        /// <summary>
        /// Put a screen back as a sizable window of the shell.
        /// </summary>
        public static void Release(Form screen)
        {
            if (screen == null || instance == null || instance.IsDisposed) return;
            ScreenTabStrip.Item item = instance.TabFor(screen);
            if (item == null) return;

            // The shell is read from the host before the host may close itself in CloseIfEmpty.
            Form shell = instance.MdiParent;
            screen.FormClosed -= instance.ScreenClosed;
            ScreenRestyle.Undo(screen);
            Unlock(screen);

            bool wasVisible = screen.Visible;
            // The screen is hidden while its TopLevel and border change, and then shown again as a
            // window, also when its tab was not in front; only a screen that was in front is
            // activated.
            screen.Visible = false;

            instance.page.Controls.Remove(screen);
            instance.screens.Remove(item);
            instance.strip.Remove(item);

            screen.TopLevel = true;
            screen.FormBorderStyle = FormBorderStyle.Sizable;
            screen.Dock = DockStyle.None;
            screen.MdiParent = shell;
            screen.Show();
            if (wasVisible) screen.Activate();

            // Releasing the last tab closes the host.
            instance.CloseIfEmpty();
        }

        /// <summary>The tab holding a screen, whether or not it is in front.</summary>
        private ScreenTabStrip.Item TabFor(Form screen)
        {
            // When there is no match, FirstOrDefault gives a default pair whose Key is null.
            return screens.FirstOrDefault(delegate(KeyValuePair<ScreenTabStrip.Item, Form> pair)
            {
                return pair.Value == screen;
            }).Key;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab shortcuts are checked before the hosted screen's own key handling, so Ctrl+Tab
            // and Ctrl+W reach the strip even while a grid has focus.
            if (strip != null && strip.HandleShortcut(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CloseTab(ScreenTabStrip.Item tab)
        {
            Form screen;
            // Closing the form sets off ScreenClosed, which removes the tab; nothing is removed
            // here, so a screen that cancels its close keeps its tab.
            if (screens.TryGetValue(tab, out screen)) screen.Close();
        }

        private void ScreenClosed(object sender, FormClosedEventArgs e)
        {
            Form screen = sender as Form;
            if (screen == null) return;
            ScreenTabStrip.Item item = TabFor(screen);
            if (item == null) return;

            // The grid locks are dropped without being undone, because the screen is closing.
            unlockers.Remove(screen);
            ScreenRestyle.Forget(screen);
            screens.Remove(item);
            strip.Remove(item);
            CloseIfEmpty();
        }

        private void CloseIfEmpty()
        {
            // The IsDisposed check stops Close from running again on a host that has already gone.
            if (screens.Count == 0 && !IsDisposed) Close();
        }

        /// <summary>
        /// The screens the host is holding, in the order their tabs are in.
        /// </summary>
        /// <param name="candidate">
        /// Anything on the MDI window's children list; not a TabbedHost, this
        /// answers the empty list.
        /// </param>
        public static IList<Form> PagesIn(Form candidate)
        {
            var pages = new List<Form>();
            TabbedHost host = candidate as TabbedHost;
            if (host == null || host.IsDisposed) return pages;
            foreach (ScreenTabStrip.Item item in host.strip.Items)
            {
                Form screen;
                // The order follows the strip, not the dictionary, and disposed screens are
                // skipped.
                if (host.screens.TryGetValue(item, out screen) && screen != null && !screen.IsDisposed)
                    pages.Add(screen);
            }
            return pages;
        }

        /// <summary>Bring a hosted screen forward and select its tab.</summary>
        public static bool BringToFront(Form screen)
        {
            if (!IsHosted(screen)) return false;
            ScreenTabStrip.Item item = instance.TabFor(screen);
            if (item == null) return false;

            instance.strip.Select(item);
            instance.ShowSelected();
            // Minimized is the only state changed back; a host that is already normal keeps its
            // size.
            if (instance.WindowState == FormWindowState.Minimized) instance.WindowState = FormWindowState.Maximized;
            instance.Activate();
            return true;
        }

        /// <summary>
        /// The form in charge of a screen: the host, if the screen is in one,
        /// otherwise the screen itself.
        /// </summary>
        public static Form WindowFor(Form screen)
        {
            return IsHosted(screen) ? instance : screen;
        }

        public static bool IsHosted(Form screen)
        {
            return instance != null && !instance.IsDisposed && instance.screens.ContainsValue(screen);
        }

        /// <summary>
        /// The screen that is in front, or the candidate itself when the front
        /// window is an ordinary screen.
        /// </summary>
        public static Form ScreenIn(Form candidate)
        {
            TabbedHost host = candidate as TabbedHost;
            if (host == null || host.strip.Selected == null) return candidate;
            Form screen;
            return host.screens.TryGetValue(host.strip.Selected, out screen) ? screen : candidate;
        }

        /// <summary>
        /// Whether a screen is the one in front, whether it is in the file's
        /// window or in a tab of the host.
        /// </summary>
        public static bool IsScreenInFront(Form screen)
        {
            if (screen == null) return false;
            if (!IsHosted(screen))
            {
                // A screen with no MDI parent counts as in front only when it is the active form.
                // An MDI child counts only when it is the active child and its shell is the active
                // form.
                return screen.MdiParent == null
                    ? Form.ActiveForm == screen
                    : screen.MdiParent.ActiveMdiChild == screen && Form.ActiveForm == screen.MdiParent;
            }

            Form shell = instance.MdiParent;
            // A hosted screen is in front only when the host is the shell's active child, the
            // shell is the active form, and this screen's tab is selected.
            return shell != null
                && shell.ActiveMdiChild == instance
                && Form.ActiveForm == shell
                && ScreenIn(instance) == screen;
        }

        private static string TitleOf(Form screen)
        {
            // An untitled screen is labelled with its type name, so a tab never has empty text.
            return !string.IsNullOrEmpty(screen.Text) ? screen.Text : screen.GetType().Name;
        }

        /// <summary>
        /// Changes made to a screen while it is in a tab, so that they can be
        /// taken back when it is put in its own window again.
        /// </summary>
        private static readonly Dictionary<Form, List<Action>> unlockers = new Dictionary<Form, List<Action>>();

        private static void Lock(Form screen)
        {
            var undo = new List<Action>();
            LockIn(screen, undo);
            // A later Lock on the same screen replaces the earlier undo list instead of adding to
            // it.
            unlockers[screen] = undo;
        }

        private static void LockIn(Control control, List<Action> undo)
        {
            // A grid's children are not searched once the grid is locked. Only a GridView main
            // view is made read-only; other view kinds are left as they are.
            if (control is DevExpress.XtraGrid.GridControl grid)
            {
                var view = grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null)
                {
                    bool was = view.OptionsBehavior.Editable;
                    view.OptionsBehavior.Editable = false;
                    // The earlier value is captured, so Unlock restores it and does not force
                    // grids to become editable.
                    undo.Add(delegate { view.OptionsBehavior.Editable = was; });
                }
            }
            else if (control is DataGridView dgv)
            {
                bool wasReadOnly = dgv.ReadOnly;
                dgv.ReadOnly = true;
                undo.Add(delegate { dgv.ReadOnly = wasReadOnly; });
            }
            else
            {
                foreach (Control child in control.Controls) LockIn(child, undo);
            }
        }

        private static void Unlock(Form screen)
        {
            List<Action> undo;
            if (!unlockers.TryGetValue(screen, out undo)) return;
            foreach (Action step in undo)
            {
                // Each step is tried on its own, so one that fails, for example on a disposed
                // control, does not stop the rest.
                try { step(); }
                catch (Exception) { }
            }
            unlockers.Remove(screen);
        }

        private void ShowSelected()
        {
            Form current = ScreenIn(this);
            foreach (Form screen in screens.Values)
            {
                // Only the selected screen is visible; all the others are hidden, not closed.
                screen.Visible = screen == current;
            }
            if (current != null && current != this) current.BringToFront();

            SayScreenInFrontChanged();
        }
    }
}

/*
 * Shows walkthrough pages in a WebView2 view and lets the user attach a picture of the main
 * application window to each step. It uses the same handshake as the guide: a string-loaded shell,
 * a "ready" message that sets pageReady, then "search", "open", "capture" and "uncapture" messages
 * answered through window.__wt functions. openKey remembers which walkthrough is on screen, so
 * capturing or removing a picture can re-render that walkthrough afterwards. Render asks
 * WalkthroughCaptures which step slots already hold a stored picture and puts either the picture
 * or a placeholder in each slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using NORNEREN.Components;

namespace NORNEREN.frmHelp
{
    /// <summary>
    /// "Walkthroughs & Tutorials" - the User Guide's pages laid out for reading a step at
    /// a time, with a screen capture for each step.
    /// </summary>
    public class frmWalkthroughs : Form
    {
        private Microsoft.Web.WebView2.WinForms.WebView2 view;
        /// <summary>
        /// Key of the walkthrough on screen. Only a successful Open sets it, so it stays null until
        /// the first walkthrough is opened, and Capture and Uncapture use it to reopen the page.
        /// </summary>
        private string openKey;
        private System.ComponentModel.IContainer components;
        private List<UserGuide.Page> showing = new List<UserGuide.Page>();

        public frmWalkthroughs()
        {
            InitializeComponent();
            Text = "Walkthroughs & Tutorials";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(1080, 680);
            MinimumSize = new System.Drawing.Size(720, 460);

            view = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Controls.Add(view);
            Start();
        }

        /// <summary>
        /// Runs from the constructor without being awaited. A failed core creation, or disposal
        /// before it finishes, swaps in the fallback label.
        /// </summary>
        private async void Start()
        {
            try { await view.EnsureCoreWebView2Async(); }
            catch { Fallback(); return; }

            if (IsDisposed || view.CoreWebView2 == null) { Fallback(); return; }

            // It is a page of this application rather than somewhere to be carried to.
            view.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            view.CoreWebView2.Settings.AreDevToolsEnabled = false;
            view.CoreWebView2.Settings.IsStatusBarEnabled = false;
            view.CoreWebView2.Settings.AreHostObjectsAllowed = false;
            view.CoreWebView2.WebMessageReceived += OnMessage;
            // Only data: and about: URIs may load; any other navigation is cancelled, so the shell
            // cannot be replaced.
            view.CoreWebView2.NavigationStarting += (s, e) =>
            {
                var u = e.Uri ?? string.Empty;
                if (!u.StartsWith("data:", StringComparison.OrdinalIgnoreCase)
                    && !u.StartsWith("about:", StringComparison.OrdinalIgnoreCase)) e.Cancel = true;
            };

            view.NavigateToString(WalkthroughHtml.Shell(Dark));
        }

        private void Fallback()
        {
            Controls.Remove(view);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Walkthroughs need the Microsoft Edge WebView2 Runtime, which is not "
                       + "installed on this machine."
            });
        }

        private void OnMessage(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs e)
        {
            Request req;
            // Messages that are not strings or not valid JSON are dropped; missing fields stay "".
            try { req = Newtonsoft.Json.JsonConvert.DeserializeObject<Request>(e.TryGetWebMessageAsString()); }
            catch { return; }
            if (req == null) return;

            switch (req.action)
            {
                case "ready":
                    // Until the page is there there is nothing to put a message into.
                    pageReady = true;
                    // Every walkthrough is listed before the welcome article is shown.
                    Results(Walkthroughs.All());

                    // Somewhere to start rather than to hunt from.
                    Article(WalkthroughHtml.Welcome(Dark, Walkthroughs.All().Count), null);
                    break;

                case "search":    Results(Walkthroughs.Search(req.text)); break;
                case "open":      Open(req.key);                          break;
                // For these two actions, key carries a step's slot name, not a page key.
                case "capture":   Capture(req.key);                       break;
                case "uncapture": Uncapture(req.key);                     break;
            }
        }

        private static bool Dark => ModernTheme.ShellDarkMode;

        private void Results(List<UserGuide.Page> found)
        {
            showing = found ?? new List<UserGuide.Page>();

            // Null results were already turned into an empty list, so the page always gets an
            // array.
            var list = showing.Select(p => new { key = p.Key, title = p.Title, summary = p.Summary });
            Call("window.__wt.results("
                 + Newtonsoft.Json.JsonConvert.SerializeObject(list) + ","
                 + Walkthroughs.All().Count + ")");
        }

        private void Open(string key)
        {
            // Tried as a page key first, then as a case-insensitive title; an unmatched key leaves
            // openKey and the view unchanged.
            var page = Walkthroughs.ByKey(key)
                       ?? Walkthroughs.All().FirstOrDefault(p => string.Equals(p.Title, key,
                                                            StringComparison.OrdinalIgnoreCase));
            if (page == null) return;

            openKey = page.Key;
            Article(Render(page), page.Key);
        }

        /// <summary>
        /// Renders a walkthrough page, putting each step's capture in place, or a
        /// placeholder where the step has none yet.
        /// </summary>
        private string Render(UserGuide.Page page)
        {
            // Slot names are collected from the page, and WalkthroughCaptures reports which of
            // them have stored pictures. The callback passed to Body turns a slot name and caption
            // into HTML. A slot reported as filled whose DataUri comes back null still gets the
            // placeholder.
            var slots = Walkthroughs.SlotsIn(page);
            var filled = WalkthroughCaptures.Filled(slots.Select(s => s.Name));
            return UserGuideHtml.Body(page.Markdown, (slot, caption) =>
            {
                if (!filled.Contains(slot)) return WalkthroughHtml.Empty(slot, caption);

                string uri = WalkthroughCaptures.DataUri(slot);
                return uri == null ? WalkthroughHtml.Empty(slot, caption)
                                   : WalkthroughHtml.Filled(slot, caption, uri);
            });
        }

        /// <summary>
        /// Takes a picture of the DataHub window and files it as this step's capture.
        /// This window would cover it, so it steps aside for a moment, lets the
        /// window behind come up, and photographs that.
        /// </summary>
        private void Capture(string slot)
        {
            // A blank slot name means there is nothing to file the picture under.
            if (string.IsNullOrWhiteSpace(slot)) return;

            // Looks for the window to photograph in this order: Owner, MdiParent, ParentForm, then
            // the first open frmShell.
            var main = Owner ?? MdiParent ?? ParentForm;
            if (main == null)
                main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmShell);
            if (main == null) { Note("There is no DataHub window to photograph."); return; }

            byte[] png;
            // Records whether this form was visible, so it is hidden and restored only in that
            // case; the finally block restores it even if the grab throws.
            bool seen = Visible;
            try
            {
                if (seen)
                {
                    Hide();

                    // Without this the window has not begun to repaint when it is taken
                    // from, and this window's own colours come out in it.
                    Application.DoEvents();
                }
                png = ScreenGrab.OfWindow(main);
            }
            finally
            {
                if (seen)
                {
                    Show();
                    Activate();
                }
            }

            // Null or empty picture data is reported on the page, and nothing is asked or saved.
            if (png == null || png.Length == 0) { Note("The picture could not be taken."); return; }

            // The step's caption is found among the slots of the open walkthrough, matched
            // case-insensitively. The prompt falls back to the slot name when no step matches.
            var step = Walkthroughs.SlotsIn(Walkthroughs.ByKey(openKey))
                                   .FirstOrDefault(s => string.Equals(s.Name, slot,
                                                                      StringComparison.OrdinalIgnoreCase));
            string what = step == null ? null : step.Caption;

            // The user confirms before anything is stored; Cancel discards the picture.
            if (System.Windows.Forms.MessageBox.Show(
                    "Add this picture of DataHub to the walkthrough?" + Environment.NewLine
                    + Environment.NewLine + (what ?? slot) + Environment.NewLine + Environment.NewLine
                    + ScreenGrab.Describe(png),
                    "Add a screen capture", System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                return;

            // Save returns null on success, or text describing the failure, which is appended to
            // the note.
            string error = WalkthroughCaptures.Save(slot, png, what);

            // Back to the walkthrough it was taken from.
            Note(error == null ? "Screen capture added." : "It could not be saved. " + error);
            // Reopening re-renders the walkthrough, so the new picture replaces its placeholder.
            Open(openKey);
        }

        private void Uncapture(string slot)
        {
            if (string.IsNullOrWhiteSpace(slot)) return;

            if (System.Windows.Forms.MessageBox.Show(
                    "Remove this screen capture from the walkthrough?",
                    "Remove a screen capture", System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                return;

            // Like Save, Remove returns null on success or an error text; the page is re-rendered
            // either way.
            string error = WalkthroughCaptures.Remove(slot);
            Note(error == null ? "Screen capture removed." : "It could not be removed. " + error);
            Open(openKey);
        }

        private void Article(string html, string key)
        {
            // Full documents are reduced to their article content before being sent with the key
            // (null becomes "").
            string body = html.StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase)
                ? Between(html, "<article>", "</article>") : html;
            Call("window.__wt.show(" + Newtonsoft.Json.JsonConvert.SerializeObject(body) + ","
                 + Newtonsoft.Json.JsonConvert.SerializeObject(key ?? string.Empty) + ")");
        }

        /// <summary>What was just done, shown on the page rather than in a dialog box.</summary>
        private void Note(string message)
        {
            // Serialized as a JSON string, so quotes or line breaks in the message cannot break
            // the script.
            Call("window.__wt.note(" + Newtonsoft.Json.JsonConvert.SerializeObject(message ?? string.Empty) + ")");
        }

        private static string Between(string text, string from, string to)
        {
            // a is the first opening tag and z the last closing tag. Without both tags, or when z
            // comes before a, the text is returned unchanged.
            int a = text.IndexOf(from, StringComparison.OrdinalIgnoreCase);
            int z = text.LastIndexOf(to, StringComparison.OrdinalIgnoreCase);
            return a >= 0 && z >= a ? text.Substring(a + from.Length, z - a - from.Length) : text;
        }

        // Until the page says it is there, a message would land in nothing.
        private bool pageReady;
        private void Call(string script)
        {
            // Scripts sent before "ready", after disposal, or without a core are silently dropped.
            if (!pageReady || IsDisposed || view.CoreWebView2 == null) return;
            view.CoreWebView2.ExecuteScriptAsync(script);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmWalkthroughs";
            this.Text = "Walkthroughs & Tutorials";
            this.ResumeLayout(false);
        }

        private sealed class Request
        {
            /// <summary>
            /// Incoming message shape; JSON property names bind to these fields without regard to
            /// case.
            /// </summary>
            public string action = "", text = "", key = "";
        }
    }
}

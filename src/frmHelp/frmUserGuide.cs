/*
 * Hosts the application's user guide in a WebView2 view. The constructor resolves the guide page
 * for the window it was opened from, then starts an un-awaited setup that loads a generated HTML
 * shell. From then on the page drives everything with JSON web messages ("ready", "search",
 * "open", "ask") handled in OnMessage. The form answers by running window.__guide functions
 * through Call, which drops every script until the page's "ready" message has set pageReady.
 * Questions go to the assistant on a pool thread, and the reply is posted back to the UI thread
 * before it is shown.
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
    /// The whole-application User Guide: a searchable reference of screen-by-screen pages
    /// plus a chat-style assistant that answers questions about DataHub.
    /// </summary>
    public class frmUserGuide : Form
    {
        private Microsoft.Web.WebView2.WinForms.WebView2 view;
        /// <summary>
        /// Guide page for the opening window, from UserGuide.ForWindow. When null, "ready" shows
        /// the welcome article and the assistant is asked without a screen key.
        /// </summary>
        private readonly UserGuide.Page cameFrom;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The list most recently sent to the page; each Results call replaces it.
        /// </summary>
        private List<UserGuide.Page> showing = new List<UserGuide.Page>();

        public frmUserGuide(Form openedFrom)
        {
            InitializeComponent();
            cameFrom = UserGuide.ForWindow(openedFrom);

            Text = "User Guide";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(1080, 680);
            MinimumSize = new System.Drawing.Size(720, 460);

            // The sheet is built first and shown when WebView2 has it.
            view = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Controls.Add(view);
            Start();
        }

        /// <summary>
        /// Runs from the constructor without being awaited, so the form appears while WebView2
        /// starts. If creating the core fails, or the form was disposed meanwhile, the view is
        /// swapped for the fallback label.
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
            // Only data: and about: URIs may load, so the string-loaded shell works while any
            // other navigation, such as an http link in an article, is cancelled.
            view.CoreWebView2.NavigationStarting += (s, e) =>
            {
                var u = e.Uri ?? string.Empty;
                if (!u.StartsWith("data:", StringComparison.OrdinalIgnoreCase)
                    && !u.StartsWith("about:", StringComparison.OrdinalIgnoreCase)) e.Cancel = true;
            };

            // The shell learns the theme and whether the assistant is available. It replies with
            // "ready", which starts the exchange.
            view.NavigateToString(UserGuideHtml.Shell(ModernTheme.ShellDarkMode,
                                                      UserGuideAssistant.IsConfigured));
        }

        private void Fallback()
        {
            Controls.Remove(view);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "The guide needs the Microsoft Edge WebView2 Runtime, which is not installed on this machine."
            });
        }

        private void OnMessage(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs e)
        {
            Request req;
            // A message that is not a string or not valid JSON is ignored. Fields missing from the
            // JSON keep their empty-string defaults, and unknown actions fall through the switch.
            try { req = Newtonsoft.Json.JsonConvert.DeserializeObject<Request>(e.TryGetWebMessageAsString()); }
            catch { return; }
            if (req == null) return;

            switch (req.action)
            {
                case "ready":
                    // It has been built, so it can be shown.
                    pageReady = true;
                    // The list side starts with every page before any article is chosen.
                    Results(UserGuide.All());

                    // The page the guide was opened from is the one on screen the first time -
                    // not a list to go hunting for it in.
                    if (cameFrom != null) Open(cameFrom.Key);
                    else Article(UserGuideHtml.Welcome(Dark, UserGuide.All().Count),
                                 null);
                    break;

                case "search": Results(UserGuide.Search(req.text)); break;
                case "open":   Open(req.key);                        break;
                case "ask":    Ask(req.text);                        break;
            }
        }

        private static bool Dark => ModernTheme.ShellDarkMode;

        private void Results(List<UserGuide.Page> found)
        {
            // A null result becomes an empty list, so the page receives [] rather than null.
            showing = found ?? new List<UserGuide.Page>();

            var list = showing.Select(p => new
            {
                key = p.Key, title = p.Title, module = p.Module, summary = p.Summary
            });
            // Both values are JSON-serialized, so they arrive as valid script literals. For
            // example, 3 matches out of 40 pages becomes results([...],40).
            Call("window.__guide.results("
                 + Newtonsoft.Json.JsonConvert.SerializeObject(list) + ","
                 + UserGuide.All().Count + ")");
        }

        private void Open(string key)
        {
            // The key is tried as a page key first, then as a case-insensitive title, so a key
            // that is really a title still opens its page. An unmatched key does nothing.
            var page = UserGuide.ByKey(key)
                       ?? UserGuide.All().FirstOrDefault(p => string.Equals(p.Title, key,
                                                        StringComparison.OrdinalIgnoreCase));
            if (page == null) return;

            Article(UserGuideHtml.Body(page.Markdown), page.Key);
        }

        private void Article(string html, string key)
        {
            // A full document (starting with <!DOCTYPE) is cut down to its article content;
            // anything else is sent whole. A null key is sent as "".
            string body = html.StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase)
                ? Between(html, "<article>", "</article>") : html;
            Call("window.__guide.show(" + Newtonsoft.Json.JsonConvert.SerializeObject(body) + ","
                 + Newtonsoft.Json.JsonConvert.SerializeObject(key ?? string.Empty) + ")");
        }

        private static string Between(string text, string from, string to)
        {
            // Takes the first opening tag and the last closing tag. For
            // "<x><article>Hi</article>": a=3, z=14, so Substring(12, 14-3-9=2) gives "Hi". If
            // either tag is missing, the whole text comes back.
            int a = text.IndexOf(from, StringComparison.OrdinalIgnoreCase);
            int z = text.LastIndexOf(to, StringComparison.OrdinalIgnoreCase);
            return a >= 0 && z >= a ? text.Substring(a + from.Length, z - a - from.Length) : text;
        }

        // Until the page says it is there, a message would land in nothing.
        private bool pageReady;
        private void Call(string script)
        {
            // The task from ExecuteScriptAsync is not awaited, so script errors on the page are
            // not seen here.
            if (!pageReady || IsDisposed || view.CoreWebView2 == null) return;
            view.CoreWebView2.ExecuteScriptAsync(script);
        }

        private void Ask(string typed)
        {
            // Null or whitespace-only questions are ignored before the page is told anything.
            string question = (typed ?? string.Empty).Trim();
            if (question.Length == 0) return;

            Call("window.__guide.asking(true)");
            // Read on the UI thread, before the work item, so the worker only sees copies.
            string screen = cameFrom == null ? null : cameFrom.Key;

            // Off the UI thread - a reply can take seconds and must not hold the window.
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                string text;
                try
                {
                    var answer = UserGuideAssistant.Ask(question, screen);
                    // The question becomes the heading. Pages the answer cites follow as [[Title]]
                    // links, deduplicated, and any key with no matching page is skipped.
                    text = "# " + question + "\n\n" + answer.Markdown;
                    if (answer.Pages.Count > 0)
                    {
                        text += "\n\n## From these pages\n\n";
                        foreach (var key in answer.Pages.Distinct())
                        {
                            var p = UserGuide.ByKey(key);
                            if (p != null) text += "- [[" + p.Title + "]]\n";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure becomes an article of its own, so the posted block below still
                    // runs and asking(false) clears the busy state.
                    text = "# Could not ask\n\n" + ex.Message
                           + "\n\nThe guide itself still works - search it on the left.";
                }

                if (IsDisposed) return;
                // Rendering happens on the worker thread; only showing the result and clearing the
                // busy state are posted to the UI thread.
                string body = UserGuideHtml.Body(text);
                try { BeginInvoke(new Action(() =>
                {
                    Article(body, null);
                    Call("window.__guide.asking(false)");
                })); }
                // The form can still close between the check above and the post.
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            });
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
            this.Name = "frmUserGuide";
            this.Text = "User Guide";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shape of each web message. Newtonsoft matches these field names to JSON properties
        /// without regard to case.
        /// </summary>
        private sealed class Request
        {
            public string action = "", text = "", key = "";
        }
    }
}

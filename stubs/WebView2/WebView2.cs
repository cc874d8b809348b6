// Stand-in for Microsoft.Web.WebView2 (Microsoft.Web.WebView2.WinForms and .Core). The control
// hosts the Microsoft Edge WebView2 Runtime, which exists only for Windows and which this stand-in
// does not host; EnsureCoreWebView2Async fails the way the real control does where no runtime is
// found, and the program's own fallback takes the view's place.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
        public WebView2RuntimeNotFoundException(string message) : base(message)
        {
        }
    }

    public class CoreWebView2Settings
    {
        public bool AreDefaultContextMenusEnabled { get; set; } = true;
        public bool AreDevToolsEnabled { get; set; } = true;
        public bool IsStatusBarEnabled { get; set; } = true;
        public bool AreHostObjectsAllowed { get; set; } = true;
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string message;

        public CoreWebView2WebMessageReceivedEventArgs(string message)
        {
            this.message = message;
        }

        public string TryGetWebMessageAsString()
        {
            return message;
        }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public CoreWebView2NavigationStartingEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>The runtime's browser. Never made here, since no runtime is ever found.</summary>
    public class CoreWebView2
    {
        private CoreWebView2()
        {
        }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            throw new InvalidOperationException("CoreWebView2 is not available.");
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        /// <summary>Null until a runtime has been found and started, which here is never.</summary>
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            string reason = "No WebView2 Runtime can be hosted on " + Environment.OSVersion.Platform + ".";
            TaskCompletionSource<bool> failed = new TaskCompletionSource<bool>();
            failed.SetException(new WebView2RuntimeNotFoundException("Couldn't find a compatible WebView2 Runtime installation to host WebViews. " + reason));
            return failed.Task;
        }

        public void NavigateToString(string htmlContent)
        {
            if (CoreWebView2 == null)
            {
                throw new InvalidOperationException("CoreWebView2 is not ready; call EnsureCoreWebView2Async first.");
            }
        }
    }
}

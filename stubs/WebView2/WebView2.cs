// Stand-in for Microsoft Edge WebView2 for WinForms (not Microsoft's code): the members the project calls.
// There is no browser engine here: the control keeps the page it is given and shows its text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>
    /// Initialization succeeds at once, and a navigated page's raw text is shown in a read-only
    /// text box.
    /// </summary>
    public class CoreWebView2CreationProperties
    {
        public string UserDataFolder { get; set; }
        public string BrowserExecutableFolder { get; set; }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public CoreWebView2InitializationCompletedEventArgs(Exception exception) { InitializationException = exception; }
        public bool IsSuccess => InitializationException == null;
        public Exception InitializationException { get; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control, ISupportInitialize
    {
        private readonly TextBox view = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private bool initialized;

        public WebView2() { Controls.Add(view); }

        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; } = Color.White;
        public double ZoomFactor { get; set; } = 1d;
        /// <summary>The page last navigated to.</summary>
        public string DocumentText { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Task EnsureCoreWebView2Async()
        {
            if (!initialized)
            {
                initialized = true;
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null));
            }
            return Task.FromResult(0);
        }

        public void NavigateToString(string htmlContent)
        {
            if (!initialized) throw new InvalidOperationException("CoreWebView2 is not initialized.");
            DocumentText = htmlContent;
            view.Text = htmlContent;
        }

        /// <summary>
        /// Stop has an empty body here, while the real control stops the current navigation and
        /// pending resource fetches.
        /// </summary>
        public void Stop() { }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

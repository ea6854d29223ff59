/*
 * Dialog that shows an HTML string in a browser filling the form. The page is loaded only on Load,
 * once EnsureCoreWebView2Async has completed, because NavigateToString needs the initialised core.
 */
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls;

namespace PELSANIA.RALSAVEL.Common.UI.Forms
{
    /// <summary>An HTML page given as text, shown in the browser (027 ShowHtmlPreview).</summary>
    public class HtmlViewerForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly WebView2Extended browser;

        /// <summary>
        /// Kept so that the Load handler can navigate to it once the browser is ready.
        /// </summary>
        public string HtmlContent { get; }

        public HtmlViewerForm(string htmlContent)
        {
            HtmlContent = htmlContent;
            browser = new WebView2Extended { Dock = DockStyle.Fill };
            Controls.Add(browser);
            Text = "Podgląd";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(1024, 768);
            Load += async (s, e) =>
            {
                await browser.EnsureCoreWebView2Async();
                browser.NavigateToString(HtmlContent);
            };
        }
    }
}

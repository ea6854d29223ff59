namespace PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls
{
    /// <summary>The browser of the attachment preview: a WebView2 that tells when its core is initialised.</summary>
    public class WebView2Extended : Microsoft.Web.WebView2.WinForms.WebView2
    {
        public bool IsInitialized { get; private set; }

        public WebView2Extended()
        {
            CoreWebView2InitializationCompleted += (s, e) => IsInitialized = e.IsSuccess;
        }
    }
}

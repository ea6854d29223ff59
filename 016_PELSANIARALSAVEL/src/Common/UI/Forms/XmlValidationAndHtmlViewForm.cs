/*
 * A maximized viewer for an XML attachment. It can also show validation results and an HTML
 * rendering in a WebView2 tab. Each constructor chains into the previous one. The first loads the
 * XML and hides the validation panel. The second attaches a validation collector and shows the
 * panel only when the collector has items. The third stores HTML, then shows and selects the
 * hidden graphic tab. On Load, the browser is set up only when that tab is visible, then the HTML
 * is shown. Closing stops the browser, and disposal is guarded against running twice.
 */
using PELSANIA.RALSAVEL.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace PELSANIA.RALSAVEL.Common.UI.Forms
{
    public class XmlValidationAndHtmlViewForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageXml;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStyle;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;
        private PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls.WebView2Extended browser;
        private PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls.XmlAndValidationResultViewer xmlAndValidationResultViewer;

        /// <summary>
        /// Private: it only builds the controls, which the public constructors chain through.
        /// </summary>
        private XmlValidationAndHtmlViewForm()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Makes Dispose(bool) run its body only once.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Get-only, so it can only be assigned in a constructor; set only by the four-argument
        /// one.
        /// </summary>
        private string HtmlContent { get; }

        public XmlValidationAndHtmlViewForm(string attachmentName, byte[] fileContent) : this()
        {
            // Uses the designer's title "Podgląd załącznika - {0}" as the format string, so the
            // attachment name fills the placeholder.
            this.Text = String.Format(Text, attachmentName);
            this.xmlAndValidationResultViewer.LoadDocument(fileContent);
            this.xmlAndValidationResultViewer.ValidationPanelVisible = false;
        }

        public XmlValidationAndHtmlViewForm(string attachmentName, byte[] fileContent, XmlValidationCollector xmlValidationCollector) : this(attachmentName, fileContent)
        {
            this.xmlAndValidationResultViewer.Collector = xmlValidationCollector;
            // A null collector throws NullReferenceException here.
            this.xmlAndValidationResultViewer.ValidationPanelVisible = xmlValidationCollector.HasItems();

            // Jeżeli widać panel z wynikami walidacji to poprawiam nazwę zakładki
            if (xmlAndValidationResultViewer.ValidationPanelVisible)
                this.xtraTabPageXml.Text += " i walidacji";

        }


        public XmlValidationAndHtmlViewForm(string attachmentName, byte[] fileContent, string htmlContent, XmlValidationCollector xmlValidationCollector) : this(attachmentName, fileContent, xmlValidationCollector)
        {
            HtmlContent = htmlContent;

            // Pokazuję zakładkę z wyświetleniem pliku jako strony WEB i ustawiam, żeby była pokazywana
            this.xtraTabPageStyle.PageVisible = true;
            // Selecting the tab here overrides the designer's choice of the XML tab whenever HTML
            // is supplied.
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageStyle;
        }

        /// <summary>
        /// Calls Dispose(true), which the isDisposed flag turns into a no-op on repeat calls, then
        /// skips finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Turns off DevExpress advanced title painting for this form.
        /// </summary>
        protected override bool SupportAdvancedTitlePainting => false;

        private async System.Threading.Tasks.Task InitializeControls()
        {
            // WebView2 reads CreationProperties only when its core is created, so they must be set
            // before EnsureCoreWebView2Async. The cache folder is created under the user's
            // AppData, and the runtime is taken from a fixed folder under Common Program Files
            // (x86).
            this.browser.CreationProperties = new CoreWebView2CreationProperties()
            {
                UserDataFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "RALSAVEL", "RALSAVEL Businesslink Browser Cache"),
                BrowserExecutableFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), "RALSAVEL", "RALSAVEL WebView2", "Application")
            };
            await this.WaitForEndInitialize();
        }

        private async Task WaitForEndInitialize()
        {
            await this.browser.EnsureCoreWebView2Async();
            while (!this.browser.IsInitialized)
            {
            }
            // HtmlContent is set only by the four-argument constructor, and that is the only path
            // that makes this tab visible.
            this.browser.NavigateToString(this.HtmlContent);
        }

        private void XmlValidationAndHtmlViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The browser was only initialized when the graphic tab was visible, so Stop is called
            // only in that case.
            if (this.xtraTabPageStyle.PageVisible)
                this.browser.Stop();
        }

        /// <summary>
        /// An async void event handler: an exception from browser setup is raised on the UI thread,
        /// not returned to a caller.
        /// </summary>
        private async void XmlValidationAndHtmlViewForm_Load(object sender, EventArgs e)
        {
            if (xtraTabPageStyle.PageVisible)
                await this.InitializeControls();
        }

        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so neither components nor the base class is disposed
            // twice.
            if (isDisposed)
                return;

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);

            isDisposed = true;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageStyle = new DevExpress.XtraTab.XtraTabPage();
            this.browser = new PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls.WebView2Extended();
            this.xtraTabPageXml = new DevExpress.XtraTab.XtraTabPage();
            this.xmlAndValidationResultViewer = new PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls.XmlAndValidationResultViewer();
            this.skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browser)).BeginInit();
            this.xtraTabPageXml.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Margin = new System.Windows.Forms.Padding(29, 31, 29, 31);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageStyle;
            this.xtraTabControl.Size = new System.Drawing.Size(1348, 860);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageStyle,
            this.xtraTabPageXml});
            // 
            // xtraTabPageStyle
            // 
            this.xtraTabPageStyle.Controls.Add(this.browser);
            this.xtraTabPageStyle.Margin = new System.Windows.Forms.Padding(24, 23, 24, 23);
            this.xtraTabPageStyle.Name = "xtraTabPageStyle";
            this.xtraTabPageStyle.PageVisible = false;
            this.xtraTabPageStyle.Size = new System.Drawing.Size(1346, 824);
            this.xtraTabPageStyle.Text = "Podgląd graficzny";
            // 
            // browser
            // 
            this.browser.CreationProperties = null;
            this.browser.DefaultBackgroundColor = System.Drawing.Color.White;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(1346, 824);
            this.browser.TabIndex = 2;
            this.browser.ZoomFactor = 1D;
            // 
            // xtraTabPageXml
            // 
            this.xtraTabPageXml.Controls.Add(this.xmlAndValidationResultViewer);
            this.xtraTabPageXml.Margin = new System.Windows.Forms.Padding(24, 23, 24, 23);
            this.xtraTabPageXml.Name = "xtraTabPageXml";
            this.xtraTabPageXml.Size = new System.Drawing.Size(1346, 824);
            this.xtraTabPageXml.Text = "Podgląd pliku XML";
            // 
            // xmlAndValidationResultViewer
            // 
            this.xmlAndValidationResultViewer.Collector = null;
            this.xmlAndValidationResultViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmlAndValidationResultViewer.Location = new System.Drawing.Point(0, 0);
            this.xmlAndValidationResultViewer.Name = "xmlAndValidationResultViewer";
            this.xmlAndValidationResultViewer.Size = new System.Drawing.Size(1346, 824);
            this.xmlAndValidationResultViewer.TabIndex = 0;
            this.xmlAndValidationResultViewer.ValidationPanelVisible = false;
            // 
            // XmlValidationAndHtmlViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1348, 860);
            this.Controls.Add(this.xtraTabControl);
            this.IconOptions.Image = global::PELSANIA.RALSAVEL.Common.UI.Properties.Resources.erp_5;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XmlValidationAndHtmlViewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podgląd załącznika - {0}";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XmlValidationAndHtmlViewForm_FormClosing);
            this.Load += new System.EventHandler(this.XmlValidationAndHtmlViewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.browser)).EndInit();
            this.xtraTabPageXml.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

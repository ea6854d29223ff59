/*
 * A user control that fills itself with a DevExpress PdfViewer and shows a PDF passed in as a byte
 * array.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.UI.Controls
{
    public class PDFViewerControl : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer;
        private System.ComponentModel.IContainer components = null;

        public PDFViewerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream for the viewer; a null array makes the MemoryStream
        /// constructor throw ArgumentNullException. The stream is not disposed here.
        /// </summary>
        public void LoadDocument(byte[] fileContent)
        {
            this.pdfViewer.LoadDocument(new MemoryStream(fileContent));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.SuspendLayout();
            // 
            // pdfViewer
            // 
            this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer.Location = new System.Drawing.Point(0, 0);
            this.pdfViewer.Name = "pdfViewer";
            this.pdfViewer.Size = new System.Drawing.Size(829, 759);
            this.pdfViewer.TabIndex = 0;
            // 
            // PDFViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pdfViewer);
            this.Name = "PDFViewerControl";
            this.Size = new System.Drawing.Size(829, 759);
            this.ResumeLayout(false);

        }
    }
}

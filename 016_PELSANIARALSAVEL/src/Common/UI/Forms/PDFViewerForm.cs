/*
 * A dialog that shows a PDF attachment from a byte array in a docked viewer, with a close button
 * in a bottom panel. The public constructor sets the title from the file name and loads the bytes.
 * KeyPreview lets the form see keys first, so Escape can close it through the button's shortcut.
 */
using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.UI.Forms
{
    public class PDFViewerForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private PELSANIA.RALSAVEL.Common.UI.Controls.PDFViewerControl pdfViewerControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private PELSANIA.RALSAVEL.Controls.OperationButton btnZamknij;
        /// <summary>
        /// Private: callers must use the constructor that supplies a file name and content.
        /// </summary>
        private PDFViewerForm()
        {
            InitializeComponent();

            // Registers Escape as the shortcut key of the close button.
            btnZamknij.SetProperties(new PELSANIA.RALSAVEL.Classes.MenuOperationItem() { ItemShortcutKey = Keys.Escape, OperationName = "Zamknij" });
        }

        /// <summary>
        /// Returns whether the close button consumed the key.
        /// </summary>
        public bool HandleOnKeyDown(KeyEventArgs e)
        {
            return btnZamknij.HandleOnKeyDown(e);
        }

        /// <summary>
        /// With KeyPreview on, this sees keys before the focused viewer; unhandled keys go on to
        /// the base class.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!HandleOnKeyDown(e))
                base.OnKeyDown(e);
        }

        public PDFViewerForm(string fileName, byte[] fileContent) : this()
        {
            Text = "Podgląd załącznika - " + fileName;

            // Runs after the chained constructor has built the controls, so pdfViewerControl
            // exists.
            this.pdfViewerControl.LoadDocument(fileContent);

        }


        private void btnZamknij_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnZamknij = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.pdfViewerControl = new PELSANIA.RALSAVEL.Common.UI.Controls.PDFViewerControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnZamknij);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 464);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(662, 73);
            this.panelControl1.TabIndex = 1;
            // 
            // pdfViewerControl
            // 
            this.pdfViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewerControl.Location = new System.Drawing.Point(0, 0);
            this.pdfViewerControl.Name = "pdfViewerControl";
            this.pdfViewerControl.Size = new System.Drawing.Size(662, 464);
            this.pdfViewerControl.TabIndex = 0;
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZamknij.ButtonText = "Zamknij";
            this.btnZamknij.ButtonToolTip = "";
            this.btnZamknij.Location = new System.Drawing.Point(563, 13);
            this.btnZamknij.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(87, 47);
            this.btnZamknij.TabIndex = 0;
            this.btnZamknij.ButtonClick += new System.EventHandler(this.btnZamknij_ButtonClick);
            // 
            // PDFViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 537);
            this.Controls.Add(this.pdfViewerControl);
            this.Controls.Add(this.panelControl1);
            this.IconOptions.Image = global::PELSANIA.RALSAVEL.Common.UI.Properties.Resources.erp_5;
            this.KeyPreview = true;
            this.Name = "PDFViewerForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

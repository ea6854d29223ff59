/*
 * Maximized window that fills itself with a DocumentBufferControl for the Fakturka product.
 * Through the base form it connects the control to a new unit of work of the database and
 * disconnects it again. Key presses pass through the control before normal form handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Controls;

namespace PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Forms
{
    /// <summary>
    /// Window showing the document buffer for the Fakturka product.
    /// </summary>
    public class DocumentBufferForm : BaseXPOForm
    {
        private System.ComponentModel.IContainer components = null;

        private DocumentBufferControl documentBufferControl;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;

        public DocumentBufferForm(RalsavelXPDatabase ralsavelXPDatabase)
            : base(ralsavelXPDatabase)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When HandleOnKeyDown returns false, base.OnKeyDown is skipped, so KeyDown subscribers
        /// never see that key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The control gets the key first (F4, Del, Esc); KeyPreview is on, so keys pressed in
            // child controls pass through here too.
            if (documentBufferControl.HandleOnKeyDown(e))
                base.OnKeyDown(e);
        }

        public override void ConnectToDatabase(RalsavelXPDatabase db)
        {
            try
            {
                // Each connect opens a fresh unit of work. A failure is shown as a message box and
                // the form stays open with the control unconnected.
                documentBufferControl.Connect(db.GetNewUnitOfWork(), ProductCodeId.Fakturka, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public override void DisconnectFromDatabase(RalsavelXPDatabase db)
        {
            documentBufferControl.Disconnect();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentBufferForm));
            this.documentBufferControl = new PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Controls.DocumentBufferControl();
            this.skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.SuspendLayout();
            // 
            // documentBufferControl
            // 
            this.documentBufferControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentBufferControl.Location = new System.Drawing.Point(0, 0);
            this.documentBufferControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.documentBufferControl.MinimumSize = new System.Drawing.Size(551, 316);
            this.documentBufferControl.Name = "documentBufferControl";
            this.documentBufferControl.Size = new System.Drawing.Size(1289, 675);
            this.documentBufferControl.TabIndex = 0;
            // 
            // DocumentBufferForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1289, 675);
            this.Controls.Add(this.documentBufferControl);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DocumentBufferForm";
            this.Text = "Bufor dokumentów";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
    }
}

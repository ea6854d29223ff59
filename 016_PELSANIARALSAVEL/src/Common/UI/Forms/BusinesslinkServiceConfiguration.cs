/*
 * A fixed-size dialog, with its maximize and minimize buttons off, that holds the Businesslink
 * service configuration control. The control fills the whole client area. All setup happens in
 * InitializeComponent, and any behaviour comes from the hosted control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.UI.Forms
{
    public class BusinesslinkServiceConfiguration : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Docked to Fill, so it resizes with the 979x465 client area.
        /// </summary>
        private PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls.BusinesslinkServiceConfigurationControl businesslinkServiceConfigurationControl1;
        /// <summary>
        /// Created in InitializeComponent but not added to Controls.
        /// </summary>
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;
        private System.ComponentModel.IContainer components = null;

        public BusinesslinkServiceConfiguration()
        {
            InitializeComponent();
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.businesslinkServiceConfigurationControl1 = new PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls.BusinesslinkServiceConfigurationControl();
            this.skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.SuspendLayout();
            // 
            // businesslinkServiceConfigurationControl1
            // 
            this.businesslinkServiceConfigurationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.businesslinkServiceConfigurationControl1.Location = new System.Drawing.Point(0, 0);
            this.businesslinkServiceConfigurationControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.businesslinkServiceConfigurationControl1.Name = "businesslinkServiceConfigurationControl1";
            this.businesslinkServiceConfigurationControl1.Size = new System.Drawing.Size(979, 465);
            this.businesslinkServiceConfigurationControl1.TabIndex = 0;
            // 
            // BusinesslinkServiceConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 465);
            this.Controls.Add(this.businesslinkServiceConfigurationControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BusinesslinkServiceConfiguration";
            this.Text = "Konfiguracja usługi Businesslink";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

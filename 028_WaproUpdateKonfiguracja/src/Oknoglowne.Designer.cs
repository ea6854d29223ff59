namespace WaproUpdateKonfiguracja
{
    partial class Oknoglowne
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Oknoglowne));
            this.labelOpis = new DevExpress.XtraEditors.LabelControl();
            this.skinManager1 = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.SuspendLayout();
            // 
            // labelOpis
            // 
            this.labelOpis.Appearance.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelOpis.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.labelOpis.Appearance.Options.UseFont = true;
            this.labelOpis.Appearance.Options.UseForeColor = true;
            this.labelOpis.Appearance.Options.UseTextOptions = true;
            this.labelOpis.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelOpis.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelOpis.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelOpis.LineVisible = true;
            this.labelOpis.Location = new System.Drawing.Point(37, 28);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(433, 18);
            this.labelOpis.TabIndex = 1;
            this.labelOpis.Text = "Trwa ładowanie konfiguracji...";
            // 
            // Oknoglowne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 76);
            this.ControlBox = false;
            this.Controls.Add(this.labelOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("Oknoglowne.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("Oknoglowne.IconOptions.Image")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Oknoglowne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konfiguracja WAPRO Update";
            this.Shown += new System.EventHandler(this.Oknoglowne_Shown);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelOpis;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager1;
    }
}

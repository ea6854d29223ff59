namespace zarzadzanieUslugamiBase
{
    partial class WyborSerwera
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przypadku przeciwnym.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WyborSerwera));
            this.textpass = new DevExpress.XtraEditors.TextEdit();
            this.textuser = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelserwer = new DevExpress.XtraEditors.LabelControl();
            this.serwernazwa = new System.Windows.Forms.Label();
            this.bpolacz = new DevExpress.XtraEditors.SimpleButton();
            this.bzamknij = new DevExpress.XtraEditors.SimpleButton();
            this.skinManager1 = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.ch_uwierzytelnianie = new DevExpress.XtraEditors.CheckEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textSerwer = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textpass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textuser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_uwierzytelnianie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSerwer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textpass
            // 
            this.textpass.Location = new System.Drawing.Point(125, 144);
            this.textpass.Name = "textpass";
            this.textpass.Properties.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.textpass.Properties.Appearance.Options.UseFont = true;
            this.textpass.Properties.PasswordChar = '*';
            this.textpass.Size = new System.Drawing.Size(306, 24);
            this.textpass.TabIndex = 8;
            // 
            // textuser
            // 
            this.textuser.Location = new System.Drawing.Point(125, 114);
            this.textuser.Name = "textuser";
            this.textuser.Properties.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.textuser.Properties.Appearance.Options.UseFont = true;
            this.textuser.Size = new System.Drawing.Size(306, 24);
            this.textuser.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11F);
            this.label1.Location = new System.Drawing.Point(33, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "Hasło";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(36, 117);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 17);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Użytkownik";
            // 
            // labelserwer
            // 
            this.labelserwer.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.labelserwer.Appearance.Options.UseFont = true;
            this.labelserwer.Location = new System.Drawing.Point(36, 87);
            this.labelserwer.Name = "labelserwer";
            this.labelserwer.Size = new System.Drawing.Size(48, 17);
            this.labelserwer.TabIndex = 1;
            this.labelserwer.Text = "Serwer";
            // 
            // serwernazwa
            // 
            this.serwernazwa.Font = new System.Drawing.Font("Arial", 18F);
            this.serwernazwa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.serwernazwa.Location = new System.Drawing.Point(31, 21);
            this.serwernazwa.Name = "serwernazwa";
            this.serwernazwa.Size = new System.Drawing.Size(420, 49);
            this.serwernazwa.TabIndex = 0;
            this.serwernazwa.Text = "Logowanie do serwera SQL SERVER";
            this.serwernazwa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bpolacz
            // 
            this.bpolacz.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bpolacz.Appearance.Options.UseFont = true;
            this.bpolacz.Location = new System.Drawing.Point(318, 232);
            this.bpolacz.Name = "bpolacz";
            this.bpolacz.Size = new System.Drawing.Size(113, 23);
            this.bpolacz.TabIndex = 5;
            this.bpolacz.Text = "Połącz z serwerem";
            this.bpolacz.Click += new System.EventHandler(this.bpolacz_Click);
            // 
            // bzamknij
            // 
            this.bzamknij.Appearance.Font = new System.Drawing.Font("Arial Nova", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bzamknij.Appearance.Options.UseFont = true;
            this.bzamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bzamknij.Location = new System.Drawing.Point(640, 346);
            this.bzamknij.Name = "bzamknij";
            this.bzamknij.Size = new System.Drawing.Size(60, 23);
            this.bzamknij.TabIndex = 2;
            this.bzamknij.Text = "Zamknij";
            // 
            // ch_uwierzytelnianie
            // 
            this.ch_uwierzytelnianie.Location = new System.Drawing.Point(125, 188);
            this.ch_uwierzytelnianie.Name = "ch_uwierzytelnianie";
            this.ch_uwierzytelnianie.Properties.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.ch_uwierzytelnianie.Properties.Appearance.Options.UseFont = true;
            this.ch_uwierzytelnianie.Properties.Caption = "Uwierzytelnianie Windows";
            this.ch_uwierzytelnianie.Size = new System.Drawing.Size(232, 21);
            this.ch_uwierzytelnianie.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(437, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(275, 341);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // textSerwer
            // 
            this.textSerwer.Location = new System.Drawing.Point(125, 84);
            this.textSerwer.Name = "textSerwer";
            this.textSerwer.Properties.Appearance.Font = new System.Drawing.Font("Arial", 11F);
            this.textSerwer.Properties.Appearance.Options.UseFont = true;
            this.textSerwer.Size = new System.Drawing.Size(306, 24);
            this.textSerwer.TabIndex = 10;
            // 
            // WyborSerwera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bzamknij;
            this.ClientSize = new System.Drawing.Size(712, 385);
            this.Controls.Add(this.textSerwer);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.serwernazwa);
            this.Controls.Add(this.ch_uwierzytelnianie);
            this.Controls.Add(this.textuser);
            this.Controls.Add(this.textpass);
            this.Controls.Add(this.bzamknij);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bpolacz);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelserwer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("WyborSerwera.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("WyborSerwera.IconOptions.Image")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborSerwera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WyborSerwera_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.logowanie_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.textpass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textuser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_uwierzytelnianie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSerwer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textpass;
        private DevExpress.XtraEditors.TextEdit textuser;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelserwer;
        private DevExpress.XtraEditors.SimpleButton bpolacz;
        private DevExpress.XtraEditors.SimpleButton bzamknij;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager1;
        private System.Windows.Forms.Label serwernazwa;
        private DevExpress.XtraEditors.CheckEdit ch_uwierzytelnianie;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.TextEdit textSerwer;
    }
}

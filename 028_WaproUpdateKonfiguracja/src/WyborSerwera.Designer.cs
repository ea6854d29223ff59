namespace WaproUpdateKonfiguracja
{
    partial class WyborSerwera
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WyborSerwera));
            this.labelwait = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxServers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelserwer = new DevExpress.XtraEditors.LabelControl();
            this.serwernazwa = new System.Windows.Forms.Label();
            this.bpolacz = new DevExpress.XtraEditors.SimpleButton();
            this.bzamknij = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.skinManager1 = new PELSANIA.RALSAVEL.Classes.SkinManager();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxServers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelwait
            // 
            this.labelwait.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelwait.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.labelwait.Appearance.Options.UseFont = true;
            this.labelwait.Appearance.Options.UseForeColor = true;
            this.labelwait.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelwait.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelwait.LineVisible = true;
            this.labelwait.Location = new System.Drawing.Point(147, 156);
            this.labelwait.Name = "labelwait";
            this.labelwait.Size = new System.Drawing.Size(168, 14);
            this.labelwait.TabIndex = 3;
            this.labelwait.Text = "Trwa odświeżanie listy serwerów";
            this.labelwait.Visible = false;
            // 
            // comboBoxServers
            // 
            this.comboBoxServers.Location = new System.Drawing.Point(147, 128);
            this.comboBoxServers.Name = "comboBoxServers";
            this.comboBoxServers.Properties.Appearance.Font = new System.Drawing.Font("Arial", 10F);
            this.comboBoxServers.Properties.Appearance.Options.UseFont = true;
            this.comboBoxServers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxServers.Properties.Sorted = true;
            this.comboBoxServers.Size = new System.Drawing.Size(198, 22);
            this.comboBoxServers.TabIndex = 2;
            this.comboBoxServers.SelectedIndexChanged += new System.EventHandler(this.comboBoxServers_SelectedIndexChanged);
            this.comboBoxServers.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBoxServers_ButtonPressed);
            // 
            // labelserwer
            // 
            this.labelserwer.Appearance.Font = new System.Drawing.Font("Arial", 10F);
            this.labelserwer.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.labelserwer.Appearance.Options.UseFont = true;
            this.labelserwer.Appearance.Options.UseForeColor = true;
            this.labelserwer.Location = new System.Drawing.Point(53, 131);
            this.labelserwer.Name = "labelserwer";
            this.labelserwer.Size = new System.Drawing.Size(88, 16);
            this.labelserwer.TabIndex = 1;
            this.labelserwer.Text = "Nazwa serwera";
            // 
            // serwernazwa
            // 
            this.serwernazwa.AutoSize = true;
            this.serwernazwa.Font = new System.Drawing.Font("Arial", 13F);
            this.serwernazwa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.serwernazwa.Location = new System.Drawing.Point(49, 65);
            this.serwernazwa.Name = "serwernazwa";
            this.serwernazwa.Size = new System.Drawing.Size(309, 21);
            this.serwernazwa.TabIndex = 0;
            this.serwernazwa.Text = "Logowanie do serwera SQL SERVER";
            this.serwernazwa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bpolacz
            // 
            this.bpolacz.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bpolacz.Appearance.Options.UseFont = true;
            this.bpolacz.Location = new System.Drawing.Point(227, 188);
            this.bpolacz.Name = "bpolacz";
            this.bpolacz.Size = new System.Drawing.Size(118, 23);
            this.bpolacz.TabIndex = 5;
            this.bpolacz.Text = "Połącz z serwerem";
            this.bpolacz.Click += new System.EventHandler(this.bpolacz_Click);
            // 
            // bzamknij
            // 
            this.bzamknij.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bzamknij.Appearance.Options.UseFont = true;
            this.bzamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bzamknij.Location = new System.Drawing.Point(612, 383);
            this.bzamknij.Name = "bzamknij";
            this.bzamknij.Size = new System.Drawing.Size(75, 23);
            this.bzamknij.TabIndex = 2;
            this.bzamknij.Text = "Zamknij";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WaproUpdateKonfiguracja.Properties.Resources.log;
            this.pictureBox1.Location = new System.Drawing.Point(370, -4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(331, 364);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // WyborSerwera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bzamknij;
            this.ClientSize = new System.Drawing.Size(699, 418);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelwait);
            this.Controls.Add(this.serwernazwa);
            this.Controls.Add(this.comboBoxServers);
            this.Controls.Add(this.labelserwer);
            this.Controls.Add(this.bzamknij);
            this.Controls.Add(this.bpolacz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("WyborSerwera.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("WyborSerwera.IconOptions.Image")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborSerwera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.WyborSerwera_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.logowanie_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxServers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelserwer;
        private DevExpress.XtraEditors.SimpleButton bpolacz;
        private DevExpress.XtraEditors.SimpleButton bzamknij;
        private System.Windows.Forms.Label serwernazwa;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxServers;
        private DevExpress.XtraEditors.LabelControl labelwait;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}

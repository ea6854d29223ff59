namespace PELSANIA.RALSAVEL.Services
{
    partial class EditServiceForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditServiceForm));
            this.txtSciezkaPlikuPolaczen = new DevExpress.XtraEditors.TextEdit();
            this.sBtnWybierzPlik = new DevExpress.XtraEditors.SimpleButton();
            this.lblSciezka = new DevExpress.XtraEditors.LabelControl();
            this.lblNazwaUslugi = new DevExpress.XtraEditors.LabelControl();
            this.txtNazwaUslugi = new DevExpress.XtraEditors.TextEdit();
            this.sBtnUtworzUsluge = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.lblAnuluj = new DevExpress.XtraEditors.LabelControl();
            this.lblUtworz = new DevExpress.XtraEditors.LabelControl();
            this.txtSerwer = new DevExpress.XtraEditors.TextEdit();
            this.lblSerwer = new DevExpress.XtraEditors.LabelControl();
            this.txtBaza = new DevExpress.XtraEditors.TextEdit();
            this.lblBaza = new DevExpress.XtraEditors.LabelControl();
            this.lblUwierzytelnianie = new DevExpress.XtraEditors.LabelControl();
            this.cmbUwierzytelnianie = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblOstrzezenie = new DevExpress.XtraEditors.LabelControl();
            this.lblPlikExeUslugi = new DevExpress.XtraEditors.LabelControl();
            this.txtPlikExeUslugi = new DevExpress.XtraEditors.TextEdit();
            this.skinManager1 = new PELSANIA.RALSAVEL.Classes.SkinManager();
            ((System.ComponentModel.ISupportInitialize)(this.txtSciezkaPlikuPolaczen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaUslugi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerwer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaza.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUwierzytelnianie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlikExeUslugi.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSciezkaPlikuPolaczen
            // 
            this.txtSciezkaPlikuPolaczen.Location = new System.Drawing.Point(98, 58);
            this.txtSciezkaPlikuPolaczen.Name = "txtSciezkaPlikuPolaczen";
            this.txtSciezkaPlikuPolaczen.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtSciezkaPlikuPolaczen.Properties.Appearance.Options.UseFont = true;
            this.txtSciezkaPlikuPolaczen.Properties.ReadOnly = true;
            this.txtSciezkaPlikuPolaczen.Size = new System.Drawing.Size(380, 20);
            this.txtSciezkaPlikuPolaczen.TabIndex = 11;
            this.txtSciezkaPlikuPolaczen.TabStop = false;
            // 
            // sBtnWybierzPlik
            // 
            this.sBtnWybierzPlik.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.sBtnWybierzPlik.Enabled = false;
            this.sBtnWybierzPlik.ImageOptions.Image = global::PELSANIA.RALSAVEL.Services.Properties.Resources.wybor;
            this.sBtnWybierzPlik.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sBtnWybierzPlik.Location = new System.Drawing.Point(484, 58);
            this.sBtnWybierzPlik.Name = "sBtnWybierzPlik";
            this.sBtnWybierzPlik.Size = new System.Drawing.Size(21, 20);
            this.sBtnWybierzPlik.TabIndex = 0;
            this.sBtnWybierzPlik.Click += new System.EventHandler(this.sBtnWybierzPlik_Click);
            // 
            // lblSciezka
            // 
            this.lblSciezka.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSciezka.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblSciezka.Appearance.Options.UseFont = true;
            this.lblSciezka.Appearance.Options.UseForeColor = true;
            this.lblSciezka.Location = new System.Drawing.Point(30, 64);
            this.lblSciezka.Name = "lblSciezka";
            this.lblSciezka.Size = new System.Drawing.Size(62, 14);
            this.lblSciezka.TabIndex = 8;
            this.lblSciezka.Text = "Plik połączeń";
            // 
            // lblNazwaUslugi
            // 
            this.lblNazwaUslugi.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblNazwaUslugi.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblNazwaUslugi.Appearance.Options.UseFont = true;
            this.lblNazwaUslugi.Appearance.Options.UseForeColor = true;
            this.lblNazwaUslugi.Location = new System.Drawing.Point(26, 12);
            this.lblNazwaUslugi.Name = "lblNazwaUslugi";
            this.lblNazwaUslugi.Size = new System.Drawing.Size(66, 14);
            this.lblNazwaUslugi.TabIndex = 9;
            this.lblNazwaUslugi.Text = "Nazwa usługi";
            // 
            // txtNazwaUslugi
            // 
            this.txtNazwaUslugi.EditValue = "";
            this.txtNazwaUslugi.Location = new System.Drawing.Point(98, 6);
            this.txtNazwaUslugi.Name = "txtNazwaUslugi";
            this.txtNazwaUslugi.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtNazwaUslugi.Properties.Appearance.Options.UseFont = true;
            this.txtNazwaUslugi.Properties.ReadOnly = true;
            this.txtNazwaUslugi.Size = new System.Drawing.Size(295, 20);
            this.txtNazwaUslugi.TabIndex = 7;
            this.txtNazwaUslugi.TabStop = false;
            // 
            // sBtnUtworzUsluge
            // 
            this.sBtnUtworzUsluge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnUtworzUsluge.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sBtnUtworzUsluge.Appearance.Options.UseFont = true;
            this.sBtnUtworzUsluge.Location = new System.Drawing.Point(327, 239);
            this.sBtnUtworzUsluge.Name = "sBtnUtworzUsluge";
            this.sBtnUtworzUsluge.Size = new System.Drawing.Size(86, 25);
            this.sBtnUtworzUsluge.TabIndex = 4;
            this.sBtnUtworzUsluge.Text = "Utwórz usługę";
            this.sBtnUtworzUsluge.Click += new System.EventHandler(this.sBtnUtworzUsluge_Click);
            // 
            // sBtnAnuluj
            // 
            this.sBtnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAnuluj.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sBtnAnuluj.Appearance.Options.UseFont = true;
            this.sBtnAnuluj.Location = new System.Drawing.Point(419, 239);
            this.sBtnAnuluj.Name = "sBtnAnuluj";
            this.sBtnAnuluj.Size = new System.Drawing.Size(86, 25);
            this.sBtnAnuluj.TabIndex = 5;
            this.sBtnAnuluj.Text = "Anuluj";
            this.sBtnAnuluj.Click += new System.EventHandler(this.sBtnAnuluj_Click);
            // 
            // lblAnuluj
            // 
            this.lblAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAnuluj.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblAnuluj.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblAnuluj.Appearance.Options.UseFont = true;
            this.lblAnuluj.Appearance.Options.UseForeColor = true;
            this.lblAnuluj.Location = new System.Drawing.Point(419, 219);
            this.lblAnuluj.Name = "lblAnuluj";
            this.lblAnuluj.Size = new System.Drawing.Size(18, 14);
            this.lblAnuluj.TabIndex = 9;
            this.lblAnuluj.Text = "Esc";
            // 
            // lblUtworz
            // 
            this.lblUtworz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUtworz.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblUtworz.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblUtworz.Appearance.Options.UseFont = true;
            this.lblUtworz.Appearance.Options.UseForeColor = true;
            this.lblUtworz.Location = new System.Drawing.Point(327, 219);
            this.lblUtworz.Name = "lblUtworz";
            this.lblUtworz.Size = new System.Drawing.Size(18, 14);
            this.lblUtworz.TabIndex = 9;
            this.lblUtworz.Text = "F10";
            // 
            // txtSerwer
            // 
            this.txtSerwer.EditValue = "";
            this.txtSerwer.Location = new System.Drawing.Point(98, 84);
            this.txtSerwer.Name = "txtSerwer";
            this.txtSerwer.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtSerwer.Properties.Appearance.Options.UseFont = true;
            this.txtSerwer.Properties.ReadOnly = true;
            this.txtSerwer.Size = new System.Drawing.Size(295, 20);
            this.txtSerwer.TabIndex = 1;
            // 
            // lblSerwer
            // 
            this.lblSerwer.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSerwer.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblSerwer.Appearance.Options.UseFont = true;
            this.lblSerwer.Appearance.Options.UseForeColor = true;
            this.lblSerwer.Location = new System.Drawing.Point(54, 90);
            this.lblSerwer.Name = "lblSerwer";
            this.lblSerwer.Size = new System.Drawing.Size(38, 14);
            this.lblSerwer.TabIndex = 9;
            this.lblSerwer.Text = "Serwer";
            // 
            // txtBaza
            // 
            this.txtBaza.EditValue = "";
            this.txtBaza.Location = new System.Drawing.Point(98, 110);
            this.txtBaza.Name = "txtBaza";
            this.txtBaza.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtBaza.Properties.Appearance.Options.UseFont = true;
            this.txtBaza.Properties.ReadOnly = true;
            this.txtBaza.Size = new System.Drawing.Size(295, 20);
            this.txtBaza.TabIndex = 2;
            // 
            // lblBaza
            // 
            this.lblBaza.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblBaza.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblBaza.Appearance.Options.UseFont = true;
            this.lblBaza.Appearance.Options.UseForeColor = true;
            this.lblBaza.Location = new System.Drawing.Point(67, 113);
            this.lblBaza.Name = "lblBaza";
            this.lblBaza.Size = new System.Drawing.Size(25, 14);
            this.lblBaza.TabIndex = 9;
            this.lblBaza.Text = "Baza";
            // 
            // lblUwierzytelnianie
            // 
            this.lblUwierzytelnianie.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblUwierzytelnianie.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblUwierzytelnianie.Appearance.Options.UseFont = true;
            this.lblUwierzytelnianie.Appearance.Options.UseForeColor = true;
            this.lblUwierzytelnianie.Location = new System.Drawing.Point(12, 139);
            this.lblUwierzytelnianie.Name = "lblUwierzytelnianie";
            this.lblUwierzytelnianie.Size = new System.Drawing.Size(80, 14);
            this.lblUwierzytelnianie.TabIndex = 9;
            this.lblUwierzytelnianie.Text = "Uwierzytelnianie";
            // 
            // cmbUwierzytelnianie
            // 
            this.cmbUwierzytelnianie.EditValue = "SQL";
            this.cmbUwierzytelnianie.Location = new System.Drawing.Point(98, 136);
            this.cmbUwierzytelnianie.Name = "cmbUwierzytelnianie";
            this.cmbUwierzytelnianie.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmbUwierzytelnianie.Properties.Appearance.Options.UseFont = true;
            this.cmbUwierzytelnianie.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbUwierzytelnianie.Properties.DropDownRows = 2;
            this.cmbUwierzytelnianie.Properties.Items.AddRange(new object[] {
            "SQL",
            "Windows"});
            this.cmbUwierzytelnianie.Properties.ReadOnly = true;
            this.cmbUwierzytelnianie.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbUwierzytelnianie.Size = new System.Drawing.Size(193, 20);
            this.cmbUwierzytelnianie.TabIndex = 3;
            this.cmbUwierzytelnianie.SelectedIndexChanged += new System.EventHandler(this.cmbUwierzytelnianie_SelectedIndexChanged);
            // 
            // lblOstrzezenie
            // 
            this.lblOstrzezenie.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOstrzezenie.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblOstrzezenie.Appearance.Options.UseFont = true;
            this.lblOstrzezenie.Appearance.Options.UseForeColor = true;
            this.lblOstrzezenie.Appearance.Options.UseTextOptions = true;
            this.lblOstrzezenie.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblOstrzezenie.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOstrzezenie.Location = new System.Drawing.Point(12, 162);
            this.lblOstrzezenie.Name = "lblOstrzezenie";
            this.lblOstrzezenie.Size = new System.Drawing.Size(493, 50);
            this.lblOstrzezenie.TabIndex = 15;
            this.lblOstrzezenie.Text = resources.GetString("lblOstrzezenie.Text");
            // 
            // lblPlikExeUslugi
            // 
            this.lblPlikExeUslugi.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblPlikExeUslugi.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblPlikExeUslugi.Appearance.Options.UseFont = true;
            this.lblPlikExeUslugi.Appearance.Options.UseForeColor = true;
            this.lblPlikExeUslugi.Location = new System.Drawing.Point(25, 38);
            this.lblPlikExeUslugi.Name = "lblPlikExeUslugi";
            this.lblPlikExeUslugi.Size = new System.Drawing.Size(67, 14);
            this.lblPlikExeUslugi.TabIndex = 8;
            this.lblPlikExeUslugi.Text = "Plik exe usługi";
            // 
            // txtPlikExeUslugi
            // 
            this.txtPlikExeUslugi.Location = new System.Drawing.Point(98, 32);
            this.txtPlikExeUslugi.Name = "txtPlikExeUslugi";
            this.txtPlikExeUslugi.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtPlikExeUslugi.Properties.Appearance.Options.UseFont = true;
            this.txtPlikExeUslugi.Properties.ReadOnly = true;
            this.txtPlikExeUslugi.Size = new System.Drawing.Size(380, 20);
            this.txtPlikExeUslugi.TabIndex = 11;
            this.txtPlikExeUslugi.TabStop = false;
            // 
            // EditServiceForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 276);
            this.Controls.Add(this.lblOstrzezenie);
            this.Controls.Add(this.cmbUwierzytelnianie);
            this.Controls.Add(this.sBtnAnuluj);
            this.Controls.Add(this.sBtnUtworzUsluge);
            this.Controls.Add(this.txtPlikExeUslugi);
            this.Controls.Add(this.txtSciezkaPlikuPolaczen);
            this.Controls.Add(this.lblPlikExeUslugi);
            this.Controls.Add(this.sBtnWybierzPlik);
            this.Controls.Add(this.lblSciezka);
            this.Controls.Add(this.lblUtworz);
            this.Controls.Add(this.lblAnuluj);
            this.Controls.Add(this.lblUwierzytelnianie);
            this.Controls.Add(this.lblBaza);
            this.Controls.Add(this.lblSerwer);
            this.Controls.Add(this.lblNazwaUslugi);
            this.Controls.Add(this.txtBaza);
            this.Controls.Add(this.txtSerwer);
            this.Controls.Add(this.txtNazwaUslugi);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("EditServiceForm.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditServiceForm.IconOptions.Image")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditServiceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usługa";
            this.Shown += new System.EventHandler(this.EditServiceForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSciezkaPlikuPolaczen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaUslugi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaza.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUwierzytelnianie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlikExeUslugi.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtSciezkaPlikuPolaczen;
        private DevExpress.XtraEditors.SimpleButton sBtnWybierzPlik;
        private DevExpress.XtraEditors.LabelControl lblSciezka;
        private DevExpress.XtraEditors.LabelControl lblNazwaUslugi;
        private DevExpress.XtraEditors.TextEdit txtNazwaUslugi;
        private DevExpress.XtraEditors.SimpleButton sBtnUtworzUsluge;
        private DevExpress.XtraEditors.SimpleButton sBtnAnuluj;
        private DevExpress.XtraEditors.LabelControl lblAnuluj;
        private DevExpress.XtraEditors.LabelControl lblUtworz;
        private DevExpress.XtraEditors.TextEdit txtSerwer;
        private DevExpress.XtraEditors.LabelControl lblSerwer;
        private DevExpress.XtraEditors.TextEdit txtBaza;
        private DevExpress.XtraEditors.LabelControl lblBaza;
        private DevExpress.XtraEditors.LabelControl lblUwierzytelnianie;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUwierzytelnianie;
        private DevExpress.XtraEditors.LabelControl lblOstrzezenie;
        private DevExpress.XtraEditors.LabelControl lblPlikExeUslugi;
        private DevExpress.XtraEditors.TextEdit txtPlikExeUslugi;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager1;
    }
}

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    partial class Operacje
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Operacje));
            this.panelGorny = new DevExpress.XtraEditors.PanelControl();
            this.grdControlOperacje = new DevExpress.XtraGrid.GridControl();
            this.grViewOperacje = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ID_SESJI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ADRESAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TYTUL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DATA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.STATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelDolny = new DevExpress.XtraEditors.PanelControl();
            this.lbPokaz = new DevExpress.XtraEditors.LabelControl();
            this.sBtnPokaz = new DevExpress.XtraEditors.SimpleButton();
            this.lbWybierz = new DevExpress.XtraEditors.LabelControl();
            this.sBtnWybierz = new DevExpress.XtraEditors.SimpleButton();
            this.lblDel = new DevExpress.XtraEditors.LabelControl();
            this.sBtnUsun = new DevExpress.XtraEditors.SimpleButton();
            this.panelDolnyKreska = new System.Windows.Forms.Panel();
            this.lblEsc = new DevExpress.XtraEditors.LabelControl();
            this.sBtnZamknij = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelGorny)).BeginInit();
            this.panelGorny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlOperacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grViewOperacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDolny)).BeginInit();
            this.panelDolny.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGorny
            // 
            this.panelGorny.Controls.Add(this.grdControlOperacje);
            this.panelGorny.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGorny.Location = new System.Drawing.Point(0, 0);
            this.panelGorny.Name = "panelGorny";
            this.panelGorny.Size = new System.Drawing.Size(984, 497);
            this.panelGorny.TabIndex = 0;
            // 
            // grdControlOperacje
            // 
            this.grdControlOperacje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdControlOperacje.Location = new System.Drawing.Point(2, 2);
            this.grdControlOperacje.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.grdControlOperacje.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdControlOperacje.MainView = this.grViewOperacje;
            this.grdControlOperacje.Name = "grdControlOperacje";
            this.grdControlOperacje.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.grdControlOperacje.Size = new System.Drawing.Size(980, 493);
            this.grdControlOperacje.TabIndex = 0;
            this.grdControlOperacje.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grViewOperacje});
            this.grdControlOperacje.DoubleClick += new System.EventHandler(this.grdControlOperacje_DoubleClick);
            // 
            // grViewOperacje
            // 
            this.grViewOperacje.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ID_SESJI,
            this.LP,
            this.ADRESAT,
            this.TYTUL,
            this.DATA,
            this.STATUS});
            this.grViewOperacje.CustomizationFormBounds = new System.Drawing.Rectangle(729, 250, 216, 183);
            this.grViewOperacje.GridControl = this.grdControlOperacje;
            this.grViewOperacje.Name = "grViewOperacje";
            this.grViewOperacje.OptionsView.ShowGroupPanel = false;
            // 
            // ID_SESJI
            // 
            this.ID_SESJI.Caption = "ID_SESJI";
            this.ID_SESJI.FieldName = "ID_SESJI";
            this.ID_SESJI.Name = "ID_SESJI";
            this.ID_SESJI.OptionsColumn.AllowEdit = false;
            // 
            // LP
            // 
            this.LP.AppearanceCell.Options.UseTextOptions = true;
            this.LP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LP.AppearanceHeader.Options.UseTextOptions = true;
            this.LP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LP.Caption = "Lp.";
            this.LP.FieldName = "LP";
            this.LP.Name = "LP";
            this.LP.OptionsColumn.AllowEdit = false;
            this.LP.Visible = true;
            this.LP.VisibleIndex = 0;
            this.LP.Width = 50;
            // 
            // ADRESAT
            // 
            this.ADRESAT.Caption = "Adresat";
            this.ADRESAT.FieldName = "ADRESAT";
            this.ADRESAT.Name = "ADRESAT";
            this.ADRESAT.OptionsColumn.AllowEdit = false;
            this.ADRESAT.Visible = true;
            this.ADRESAT.VisibleIndex = 1;
            this.ADRESAT.Width = 180;
            // 
            // TYTUL
            // 
            this.TYTUL.Caption = "Tytuł";
            this.TYTUL.FieldName = "TYTUL";
            this.TYTUL.Name = "TYTUL";
            this.TYTUL.OptionsColumn.AllowEdit = false;
            this.TYTUL.Visible = true;
            this.TYTUL.VisibleIndex = 2;
            this.TYTUL.Width = 430;
            // 
            // DATA
            // 
            this.DATA.Caption = "Data";
            this.DATA.DisplayFormat.FormatString = "dd-MM-yyyy HH:mm";
            this.DATA.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DATA.FieldName = "DATA";
            this.DATA.Name = "DATA";
            this.DATA.OptionsColumn.AllowEdit = false;
            this.DATA.Visible = true;
            this.DATA.VisibleIndex = 3;
            this.DATA.Width = 100;
            // 
            // STATUS
            // 
            this.STATUS.AppearanceCell.Options.UseTextOptions = true;
            this.STATUS.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.STATUS.AppearanceHeader.Options.UseTextOptions = true;
            this.STATUS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.STATUS.Caption = "Status";
            this.STATUS.FieldName = "STATUS";
            this.STATUS.Name = "STATUS";
            this.STATUS.OptionsColumn.AllowEdit = false;
            this.STATUS.Visible = true;
            this.STATUS.VisibleIndex = 4;
            this.STATUS.Width = 130;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(1)), ((int)(0)))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // panelDolny
            // 
            this.panelDolny.Controls.Add(this.lbPokaz);
            this.panelDolny.Controls.Add(this.sBtnPokaz);
            this.panelDolny.Controls.Add(this.lbWybierz);
            this.panelDolny.Controls.Add(this.sBtnWybierz);
            this.panelDolny.Controls.Add(this.lblDel);
            this.panelDolny.Controls.Add(this.sBtnUsun);
            this.panelDolny.Controls.Add(this.panelDolnyKreska);
            this.panelDolny.Controls.Add(this.lblEsc);
            this.panelDolny.Controls.Add(this.sBtnZamknij);
            this.panelDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDolny.Location = new System.Drawing.Point(0, 498);
            this.panelDolny.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.panelDolny.Name = "panelDolny";
            this.panelDolny.Size = new System.Drawing.Size(984, 63);
            this.panelDolny.TabIndex = 1;
            // 
            // lbPokaz
            // 
            this.lbPokaz.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPokaz.Location = new System.Drawing.Point(12, 9);
            this.lbPokaz.Name = "lbPokaz";
            this.lbPokaz.Size = new System.Drawing.Size(42, 13);
            this.lbPokaz.TabIndex = 57;
            this.lbPokaz.Text = "Shift+F2";
            // 
            // sBtnPokaz
            // 
            this.sBtnPokaz.Location = new System.Drawing.Point(12, 28);
            this.sBtnPokaz.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnPokaz.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPokaz.Name = "sBtnPokaz";
            this.sBtnPokaz.Size = new System.Drawing.Size(77, 23);
            this.sBtnPokaz.TabIndex = 56;
            this.sBtnPokaz.Text = "Pokaż";
            this.sBtnPokaz.Click += new System.EventHandler(this.sBtnPokaz_Click);
            // 
            // lbWybierz
            // 
            this.lbWybierz.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbWybierz.Location = new System.Drawing.Point(97, 9);
            this.lbWybierz.Name = "lbWybierz";
            this.lbWybierz.Size = new System.Drawing.Size(26, 13);
            this.lbWybierz.TabIndex = 55;
            this.lbWybierz.Text = "Enter";
            // 
            // sBtnWybierz
            // 
            this.sBtnWybierz.Location = new System.Drawing.Point(97, 28);
            this.sBtnWybierz.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnWybierz.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnWybierz.Name = "sBtnWybierz";
            this.sBtnWybierz.Size = new System.Drawing.Size(77, 23);
            this.sBtnWybierz.TabIndex = 54;
            this.sBtnWybierz.Text = "Wybierz";
            // 
            // lblDel
            // 
            this.lblDel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDel.Location = new System.Drawing.Point(182, 9);
            this.lblDel.Name = "lblDel";
            this.lblDel.Size = new System.Drawing.Size(15, 13);
            this.lblDel.TabIndex = 52;
            this.lblDel.Text = "Del";
            // 
            // sBtnUsun
            // 
            this.sBtnUsun.Location = new System.Drawing.Point(182, 28);
            this.sBtnUsun.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnUsun.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnUsun.Name = "sBtnUsun";
            this.sBtnUsun.Size = new System.Drawing.Size(77, 23);
            this.sBtnUsun.TabIndex = 51;
            this.sBtnUsun.Text = "Usuń";
            this.sBtnUsun.Click += new System.EventHandler(this.sBtnUsun_Click);
            // 
            // panelDolnyKreska
            // 
            this.panelDolnyKreska.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDolnyKreska.BackColor = System.Drawing.Color.Gainsboro;
            this.panelDolnyKreska.ForeColor = System.Drawing.Color.Black;
            this.panelDolnyKreska.Location = new System.Drawing.Point(-1, 1);
            this.panelDolnyKreska.Name = "panelDolnyKreska";
            this.panelDolnyKreska.Size = new System.Drawing.Size(988, 1);
            this.panelDolnyKreska.TabIndex = 50;
            // 
            // lblEsc
            // 
            this.lblEsc.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblEsc.Location = new System.Drawing.Point(895, 9);
            this.lblEsc.Name = "lblEsc";
            this.lblEsc.Size = new System.Drawing.Size(16, 13);
            this.lblEsc.TabIndex = 1;
            this.lblEsc.Text = "Esc";
            // 
            // sBtnZamknij
            // 
            this.sBtnZamknij.Location = new System.Drawing.Point(895, 28);
            this.sBtnZamknij.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnZamknij.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnZamknij.Name = "sBtnZamknij";
            this.sBtnZamknij.Size = new System.Drawing.Size(77, 23);
            this.sBtnZamknij.TabIndex = 0;
            this.sBtnZamknij.Text = "Zamknij";
            this.sBtnZamknij.Click += new System.EventHandler(this.sBtnZamknij_Click);
            // 
            // Operacje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.panelDolny);
            this.Controls.Add(this.panelGorny);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Operacje";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historia operacji";
            this.Load += new System.EventHandler(this.Operacje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGorny)).EndInit();
            this.panelGorny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlOperacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grViewOperacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDolny)).EndInit();
            this.panelDolny.ResumeLayout(false);
            this.panelDolny.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelGorny;
        private DevExpress.XtraGrid.GridControl grdControlOperacje;
        private DevExpress.XtraGrid.Views.Grid.GridView grViewOperacje;
        private DevExpress.XtraEditors.PanelControl panelDolny;
        private DevExpress.XtraEditors.SimpleButton sBtnZamknij;
        private DevExpress.XtraEditors.LabelControl lblEsc;
        private DevExpress.XtraGrid.Columns.GridColumn ID_SESJI;
        private DevExpress.XtraGrid.Columns.GridColumn ADRESAT;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn LP;
        private System.Windows.Forms.Panel panelDolnyKreska;
        private DevExpress.XtraGrid.Columns.GridColumn TYTUL;
        private DevExpress.XtraGrid.Columns.GridColumn DATA;
        private DevExpress.XtraGrid.Columns.GridColumn STATUS;
        private DevExpress.XtraEditors.SimpleButton sBtnUsun;
        private DevExpress.XtraEditors.LabelControl lblDel;
        private DevExpress.XtraEditors.SimpleButton sBtnWybierz;
        private DevExpress.XtraEditors.LabelControl lbPokaz;
        private DevExpress.XtraEditors.SimpleButton sBtnPokaz;
        private DevExpress.XtraEditors.LabelControl lbWybierz;
    }
}
